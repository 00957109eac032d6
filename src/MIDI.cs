/*
 * Writes the current score as a single-track Standard MIDI File. ExportMIDI writes the header and
 * meta events, WritePattern turns score rows into note-on and note-off events, and the track
 * length is patched in at the end. The event writers share two pieces of static state: DeltaTime
 * holds ticks waiting to be attached to the next event, and NotesOnList holds notes currently
 * sounding. Each writer takes the pending delta and then resets or advances it. Integers are
 * written either as big-endian fixed-width fields or as MIDI variable-length quantities built by
 * UintToByteArray.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace KalimbaScore
{
    public static class MIDI
    {
        public const byte NoteNumberMax = 127;
        public const byte NoteNumberMin = 0;
        /// <summary>
        /// Ticks accumulated since the last written event. The next event takes its delta from
        /// here, and the value is then reset to 0, or to 1 after a run of note-offs.
        /// </summary>
        private static uint DeltaTime = 0;
        /// <summary>
        /// Microseconds per quarter note for the tempo meta event; ExportMIDI replaces the initial
        /// 100 before it is written.
        /// </summary>
        private static uint MIDItempo = 100;
        /// <summary>
        /// Note numbers with an open note-on, in order of first sounding. NoteOn adds a number only
        /// if it is absent, and NoteOff with RemoveFromList removes it.
        /// </summary>
        private static List<byte> NotesOnList = new List<byte>();

        /// <summary>
        /// Emits a note-off for every sounding note; only the first carries dt, so all of them stop
        /// at the same tick.
        /// </summary>
        public static void AllNotesOff(uint dt, Stream file)
        {
            for (int i = 0; i < NotesOnList.Count; i++)
            {
                if (i > 0)
                    dt = 0;

                // False is passed because removing while indexing forward would skip entries; the
                // list is cleared once after the loop instead.
                NoteOff(dt, file, NotesOnList[i], false);
            }

            NotesOnList.Clear();
        }

        /// <summary>
        /// Returns an empty string on success, or a message naming the file if any exception occurs
        /// while creating or writing it.
        /// </summary>
        public static string ExportMIDI(string fn)
        {
            string res = "";
            byte[] HeaderChunk = StringToByteArray("MThd");
            byte[] TrackChunk = StringToByteArray("MTrk");
            byte[] info;
            uint tclen = 0;
            long trackpos = 0L;
            string Title = "";
            string Copyright = "";
            res = "";
            // Resets the shared state so pending ticks or held notes from an earlier export are
            // not carried into this file.
            NotesOnList.Clear();
            DeltaTime = 0;
            try
            {
                using (var file = File.Create(fn))
                {
                    // Header chunk: length 6, format 0, one track, and a division of 480 ticks per
                    // quarter note, all big-endian.
                    file.Write(HeaderChunk, 0, 4);
                    file.Write(Uint4ToByteArray(6), 0, 4);
                    file.Write(Uint2ToByteArray(0), 0, 2);
                    file.Write(Uint2ToByteArray(1), 0, 2);
                    file.Write(Uint2ToByteArray(480), 0, 2);
                    file.Write(TrackChunk, 0, 4);
                    // Remembers where the track length field sits; it is written as 0 now and
                    // overwritten once the track size is known.
                    trackpos = file.Position;
                    file.Write(Uint4ToByteArray(0), 0, 4);
                    // Each meta event starts with a zero delta, then FF and the event type,
                    // written together as one big-endian 16-bit value (65283 is FF 03, the track
                    // name).
                    info = UintToByteArray(0);
                    file.Write(info, 0, info.Length);
                    file.Write(Uint2ToByteArray(65283), 0, 2);
                    Title = Glob.GetMusicTitle() + " [KalimbaScore " + Glob.AppVersion() + "-" + Glob.UserNumber + "]";
                    // The length is written as a variable-length quantity. ASCII encoding gives
                    // one byte per character, so the character count equals the byte count, and a
                    // length of 250 takes two quantity bytes.
                    if (Title.Length > 250)
                        Title = Title.Substring(0, 250);
                    info = UintToByteArray((uint)Title.Length);
                    file.Write(info, 0, info.Length);
                    info = StringToByteArray(Title);
                    file.Write(info, 0, info.Length);
                    info = UintToByteArray(0);
                    file.Write(info, 0, info.Length);
                    file.Write(Uint2ToByteArray(65282), 0, 2);
                    Copyright = "(C) " + DateTime.Now.Year.ToString() + " " + Glob.Composer;
                    info = UintToByteArray((uint)Copyright.Length);
                    file.Write(info, 0, info.Length);
                    info = StringToByteArray(Copyright);
                    file.Write(info, 0, info.Length);
                    WriteTimeSignature(file);
                    info = UintToByteArray(0);
                    file.Write(info, 0, info.Length);
                    // 65361 is FF 51, set tempo, which has a three-byte payload.
                    file.Write(Uint2ToByteArray(65361), 0, 2);
                    info = UintToByteArray(3);
                    file.Write(info, 0, info.Length);
                    // Converts Glob.Tempo into microseconds per quarter note, scaling 60,000,000
                    // by the beat unit that matches the denominator exponent written by
                    // WriteTimeSignature. Example: case 1 at tempo 120 gives 500000, and case 0 at
                    // tempo 120 gives 250000.
                    switch (Glob.TimeSignature2)
                    {
                        case 0:
                            {
                                MIDItempo = (uint)(30000000 / Glob.Tempo);
                                break;
                            }

                        case 1:
                            {
                                MIDItempo = (uint)(60000000 / Glob.Tempo);
                                break;
                            }

                        case 2:
                            {
                                MIDItempo = (uint)(120000000 / Glob.Tempo);
                                break;
                            }

                        case 3:
                            {
                                MIDItempo = (uint)(240000000 / Glob.Tempo);
                                break;
                            }

                        default:
                            {
                                MIDItempo = (uint)(60000000 / Glob.Tempo);
                                break;
                            }
                    }

                    // Writes only the low three bytes of the big-endian value, as the tempo
                    // payload is 24 bits.
                    file.Write(Uint4ToByteArray(MIDItempo), 1, 3);
                    info = UintToByteArray(0);
                    file.Write(info, 0, info.Length);
                    // 192 is 0xC0, a program change on channel 1; the instrument number follows.
                    file.WriteByte(192);
                    file.WriteByte((byte)Glob.MIDIinstrument);
                    WritePattern(file);
                    // End of track (FF 2F 00) follows whatever delta WritePattern left pending, so
                    // the last row's length still takes up time.
                    info = UintToByteArray(DeltaTime);
                    file.Write(info, 0, info.Length);
                    file.Write(Uint2ToByteArray(65327), 0, 2);
                    file.WriteByte(0);
                    // The track length counts only the bytes after the 4-byte length field.
                    tclen = (uint)(file.Position - (trackpos + 4));
                    file.Position = trackpos;
                    file.Write(Uint4ToByteArray(tclen), 0, 4);
                    file.Close();
                }
            }
            catch (Exception)
            {
                res = "Error writing " + fn;
            }

            return res;
        }

        /// <summary>
        /// Writes the delta, then 0x80 (note-off on channel 1), the note and a release velocity of
        /// 0.
        /// </summary>
        public static void NoteOff(uint dt, Stream file, byte NoteNumber, bool RemoveFromList)
        {
            int loc = 0;
            byte[] dtbytes = UintToByteArray(dt);
            file.Write(dtbytes, 0, dtbytes.Length);
            file.WriteByte(128);
            file.WriteByte(NoteNumber);
            file.WriteByte(0);
            // Only the first match is removed; NoteOn never adds duplicates, so it is the only
            // entry.
            if (RemoveFromList)
            {
                loc = NotesOnList.IndexOf(NoteNumber);
                if (loc >= 0)
                    NotesOnList.RemoveAt(loc);
            }
        }

        /// <summary>
        /// Writes the delta, then 0x90 (note-on on channel 1), the note and the velocity.
        /// </summary>
        public static void NoteOn(uint dt, Stream file, byte NoteNumber, byte Velocity)
        {
            byte[] dtbytes;
            dtbytes = UintToByteArray(dt);
            file.Write(dtbytes, 0, dtbytes.Length);
            file.WriteByte(144);
            file.WriteByte(NoteNumber);
            file.WriteByte(Velocity);
            // The duplicate check keeps one entry per note, so a single note-off ends a note that
            // was struck repeatedly.
            if (NotesOnList.IndexOf(NoteNumber) < 0)
                NotesOnList.Add(NoteNumber);
        }

        /// <summary>
        /// Treats the last character as the octave digit and the rest as a note name with an
        /// optional sharp or flat, then computes (octave + 1) * 12 + semitone. For example, "C4"
        /// gives 60, "A4" gives 69 and "Bb3" gives 58. Unknown names and strings shorter than two
        /// characters give -1, and int.Parse throws if the last character is not a digit.
        /// </summary>
        public static int NoteToMIDI(string Note)
        {
            int NoteNum = 0;
            int OctNum = 0;
            int MIDINoteNum = 0;
            string NoteStr = "";
            MIDINoteNum = -1;
            if (Note.Length > 1)
            {
                OctNum = int.Parse(Note.Substring(Note.Length - 1, 1));
                NoteStr = Note.Substring(0, Note.Length - 1);
                switch (NoteStr)
                {
                    case "C":
                        {
                            NoteNum = 0;
                            break;
                        }

                    case "C#":
                        {
                            NoteNum = 1;
                            break;
                        }

                    case "Db":
                        {
                            NoteNum = 1;
                            break;
                        }

                    case "D":
                        {
                            NoteNum = 2;
                            break;
                        }

                    case "D#":
                        {
                            NoteNum = 3;
                            break;
                        }

                    case "Eb":
                        {
                            NoteNum = 3;
                            break;
                        }

                    case "E":
                        {
                            NoteNum = 4;
                            break;
                        }

                    case "F":
                        {
                            NoteNum = 5;
                            break;
                        }

                    case "F#":
                        {
                            NoteNum = 6;
                            break;
                        }

                    case "Gb":
                        {
                            NoteNum = 6;
                            break;
                        }

                    case "G":
                        {
                            NoteNum = 7;
                            break;
                        }

                    case "G#":
                        {
                            NoteNum = 8;
                            break;
                        }

                    case "Ab":
                        {
                            NoteNum = 8;
                            break;
                        }

                    case "A":
                        {
                            NoteNum = 9;
                            break;
                        }

                    case "A#":
                        {
                            NoteNum = 10;
                            break;
                        }

                    case "Bb":
                        {
                            NoteNum = 10;
                            break;
                        }

                    case "B":
                        {
                            NoteNum = 11;
                            break;
                        }

                    default:
                        {
                            NoteNum = -1;
                            break;
                        }
                }

                if (NoteNum >= 0)
                {
                    MIDINoteNum = (OctNum + 1) * 12 + NoteNum;
                }
            }

            return MIDINoteNum;
        }

        /// <summary>
        /// Encoding.ASCII turns each non-ASCII character into a single '?', keeping one byte per
        /// character.
        /// </summary>
        public static byte[] StringToByteArray(string value)
        {
            return System.Text.Encoding.ASCII.GetBytes(value);
        }

        /// <summary>
        /// Encodes value as a MIDI variable-length quantity: 7 bits per byte, most significant
        /// group first, with the high bit set on every byte except the last. It builds the result
        /// as a string of binary digits.
        /// </summary>
        public static byte[] UintToByteArray(uint value)
        {
            bool first = true;
            int ai = 0;
            int bytes = 0;
            string rs = "";
            string nrs = "";
            rs = Convert.ToString(value, 2);
            nrs = "";
            ai = 0;
            first = true;
            // Walks the binary digits from the least significant end. After each 7 digits it
            // prepends a flag bit: 0 for the lowest group, which becomes the final byte, and 1 for
            // every higher group.
            for (int rsi = rs.Length - 1; rsi >= 0; rsi--)
            {
                nrs = rs[rsi].ToString() + nrs;
                ai++;
                if (ai == 7)
                {
                    ai = 0;
                    if (first)
                    {
                        nrs = "0" + nrs;
                    }
                    else
                    {
                        nrs = "1" + nrs;
                    }

                    first = false;
                }
            }

            // Pads the leftover partial group to a full byte with zeros, plus a top flag of 0 if
            // this is the only byte and 1 otherwise. Example: 200 is 11001000; its low group
            // becomes 01001000, the leftover 1 pads to 10000001, and the result is 0x81 0x48. A
            // value of 0 gives the single byte 0x00.
            bytes = nrs.Length % 8;
            if (bytes != 0)
            {
                bytes = 8 - bytes;
                for (int i = bytes - 1; i >= 0; i--)
                {
                    if (i == 0)
                    {
                        if (nrs.Length < 8)
                        {
                            nrs = "0" + nrs;
                        }
                        else
                        {
                            nrs = "1" + nrs;
                        }
                    }
                    else
                    {
                        nrs = "0" + nrs;
                    }
                }
            }

            // The digit string is now a multiple of 8 long, and each 8 characters become one byte.
            bytes = nrs.Length / 8;
            var res = new byte[bytes];
            for (int i = 0; i < bytes; i++)
                res[i] = Convert.ToByte(nrs.Substring(8 * i, 8), 2);
            return res;
        }

        /// <summary>
        /// Returns two bytes, most significant first, on any platform.
        /// </summary>
        public static byte[] Uint2ToByteArray(ushort value)
        {
            byte[] vB = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(vB);
            }

            return vB;
        }

        public static byte[] Uint4ToByteArray(uint value)
        {
            byte[] vB = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(vB);
            }

            return vB;
        }

        /// <summary>
        /// Walks the score rows and writes their note events, advancing DeltaTime by each row's
        /// note value. Rows are read from the last index to the first, so row r+1 is the row
        /// handled just before row r.
        /// </summary>
        public static void WritePattern(Stream file)
        {
            bool soundplayed = false;
            bool nextistriplet = false;
            bool currentistriplet = false;
            int note = 0;
            int table = 12;
            int ticktable = 0;
            int notevalue = 0;
            uint dt = 0;
            string Chord = "";
            string nextchord = "";
            string curchord = "";
            // 480 / 12 = 40 ticks, so one NoteValue unit is a twelfth of a quarter note; a value
            // of 12 spans 480 ticks.
            ticktable = 480 / table;
            for (int r = Glob.ScoreData.Count - 1; r >= 0; r--)
            {
                // Rows whose RowValueData is not positive are skipped and add no time.
                if (Glob.RowValueData(r) > 0)
                {
                    notevalue = 0;
                    curchord = "";
                    nextistriplet = false;
                    // Whether the previously handled row ends in "T" decides below whether a note
                    // continuing into this row is held instead of struck again.
                    if ((r + 1) < Glob.ScoreData.Count)
                    {
                        nextistriplet = Glob.ScoreData[r + 1].Substring(Glob.ScoreData[r + 1].Length - 1, 1) == "T";
                    }

                    currentistriplet = Glob.IsTriplet(Glob.ScoreData[r].Substring(0, 1));
                    soundplayed = false;
                    // Note-offs are placed one tick before this row's onsets, and DeltaTime then
                    // becomes 1 so the first NoteOn lands on the row's own tick. Example: with 480
                    // pending, the note-offs go out at delta 479 and the note-on at delta 1.
                    dt = DeltaTime - 1u;
                    // Columns 1 to Length-2 map to Glob.Notes[c-1]; the first and last characters
                    // are the markers read above.
                    for (int c = 1; c <= Glob.ScoreData[r].Length - 2; c++)
                    {
                        Chord = Glob.ScoreData[r].Substring(c, 1);
                        note = NoteToMIDI(Glob.Notes[c - 1]);
                        if (NotesOnList.IndexOf((byte)note) >= 0)
                        {
                            // A sounding note is stopped unless the previous row ended in "T" and
                            // this row's cell also holds a note character; in that case it keeps
                            // sounding.
                            if (!nextistriplet || !Glob.NoteChars.Contains(Chord))
                            {
                                NoteOff(dt, file, (byte)note, true);
                                soundplayed = true;
                                dt = 0;
                            }
                        }
                    }

                    if (soundplayed)
                    {
                        DeltaTime = 1u;
                    }

                    for (int c = 1; c <= Glob.ScoreData[r].Length - 2; c++)
                    {
                        Chord = Glob.ScoreData[r].Substring(c, 1);
                        nextchord = "-";
                        if ((r + 1) < Glob.ScoreData.Count)
                        {
                            nextchord = Glob.ScoreData[r + 1].Substring(c, 1);
                        }

                        // curchord ends up as the rightmost cell that is not "-", and that cell
                        // sets the row's duration.
                        if (Chord != "-")
                        {
                            curchord = Chord;
                        }

                        if (Glob.NoteChars.Contains(Chord))
                        {
                            // Mirrors the note-off rule: after a row ending in "T", a note whose
                            // cell in that row also held a note character is not struck again.
                            if (!nextistriplet || !Glob.NoteChars.Contains(nextchord))
                            {
                                note = NoteToMIDI(Glob.Notes[c - 1]);
                                if (note >= 0)
                                {
                                    NoteOn(DeltaTime, file, (byte)note, (byte)Glob.MIDIvelocity);
                                    // A zero delta makes the row's remaining notes sound at the
                                    // same tick.
                                    DeltaTime = 0;
                                }
                            }
                        }
                    }

                    notevalue = Glob.NoteValue(curchord, currentistriplet);
                    // Any 1 left over from the note-offs stays in the total, so the one tick they
                    // borrowed is still counted.
                    DeltaTime = DeltaTime + (uint)(ticktable * notevalue);
                }
            }

            // Sounding notes end one tick before the pending end, leaving a delta of 1 for the
            // end-of-track event in ExportMIDI.
            if (NotesOnList.Count > 0)
            {
                AllNotesOff(DeltaTime - 1u, file);
                DeltaTime = 1u;
            }
        }

        /// <summary>
        /// Writes the FF 58 time-signature event: numerator TimeSignature1 + 2, a power-of-two
        /// denominator exponent of TimeSignature2 + 1, 24 MIDI clocks per click and 8 thirty-second
        /// notes per quarter. Example: values 2 and 1 give 4/4.
        /// </summary>
        public static void WriteTimeSignature(Stream file)
        {
            byte[] dt = UintToByteArray(DeltaTime);
            file.Write(dt, 0, dt.Length);
            file.Write(Uint2ToByteArray(65368), 0, 2);
            dt = UintToByteArray(4);
            file.Write(dt, 0, dt.Length);
            file.WriteByte((byte)(Glob.TimeSignature1 + 2));
            file.WriteByte((byte)(Glob.TimeSignature2 + 1));
            file.WriteByte(24);
            file.WriteByte(8);
            // The pending delta was used by this event, so it starts again from 0.
            DeltaTime = 0;
        }
    }
}

/*
 * Checks MIDI export: that File > Export MIDI shows the message from
 * Glob.Reverse(Glob.MsgRegisteredCommand), and, for a score entered through the window, the bytes
 * of the written file. The file is parsed by hand as a standard MIDI file with one track, reading
 * delta times with Number and turning each event into a text line with its absolute tick.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace KalimbaScore.Tests {
    public class MidiTests : WindowTests {

        [Fact]
        public void ExportMIDIIsRefusedUnregistered() {
            string message = null;
            Ui.Answer(() => Ui.Click(Ui.Field<ToolStripMenuItem>(main, "miExportMIDI")), box => {
                // Reads the text from the message box's private msgbox_text field before closing
                // it.
                message = Ui.Field<string>(box, "msgbox_text");
                box.Close();
            });
            Assert.Equal(Glob.Reverse(Glob.MsgRegisteredCommand), message);
        }

        /// <summary>
        /// Reads a MIDI variable-length number at i and moves i past it: seven bits per byte, high
        /// bit set while more bytes follow, so 0x83 0x60 gives 3 &lt;&lt; 7 | 0x60 = 480.
        /// </summary>
        private static int Number(byte[] d, ref int i) {
            int n = 0;
            do n = (n << 7) | (d[i] & 0x7F); while ((d[i++] & 0x80) != 0);
            return n;
        }

        /// <summary>
        /// A score with a tied chord, a rest, a triplet, a half note and a trailing rest, entered
        /// through the window, exports as one track with its events at their ticks.
        /// </summary>
        [Fact]
        public void AScoreExportsItsEventsAtTheirTicks() {
            // Enters a C4 and E4 chord with a tie on row 15, C4 again on row 14, quarter rests on
            // rows 13 and 8, a triplet of eighths D4, G4, C5 on rows 12 to 10 and a half-note D5
            // on row 9.
            MainTests.NewPreset(main, 0);
            Glob.PlayNoteWhenEnteringIt = false;
            Glob.MIDIinstrument = 108;
            Glob.MIDIvelocity = 100;
            var noteValue = Ui.Field<ComboBox>(main, "cbNoteValue");
            var rest = Ui.Field<CheckBox>(main, "cbRest");
            noteValue.SelectedIndex = Glob.NoteChars.IndexOf('q');
            main.EditCell(15, 4, false);
            main.EditCell(15, 5, false);
            main.EditCell(15, 8, false);
            main.EditCell(14, 4, false);
            rest.Checked = true;
            main.EditCell(13, 1, false);
            main.EditCell(8, 1, false);
            rest.Checked = false;
            noteValue.SelectedIndex = Glob.NoteChars.IndexOf('e');
            main.EditCell(12, 3, false);
            main.EditCell(11, 2, false);
            main.EditCell(10, 1, false);
            main.EditCell(12, 0, false);
            noteValue.SelectedIndex = Glob.NoteChars.IndexOf('h');
            main.EditCell(9, 7, false);

            string name = Path.Combine(Path.GetTempPath(), "score.mid");
            Assert.Equal("", MIDI.ExportMIDI(name));
            byte[] d = File.ReadAllBytes(name);
            // Header chunk: format 0, one track, 0x01E0 = 480 ticks a quarter, then the MTrk
            // chunk, whose four-byte big-endian length must equal the bytes after byte 22.
            Assert.Equal(new byte[] { 0x4D, 0x54, 0x68, 0x64, 0, 0, 0, 6, 0, 0, 0, 1, 0x01, 0xE0, 0x4D, 0x54, 0x72, 0x6B }, d.Take(18));
            Assert.Equal(d.Length - 22, (d[18] << 24) | (d[19] << 16) | (d[20] << 8) | d[21]);

            var events = new List<string>();
            int tick = 0;
            // A status byte is read for every event; anything but meta (0xFF) or program change
            // (0xC0) is taken as a note event with two data bytes, named on only for 0x90.
            for (int i = 22; i < d.Length;) {
                tick += Number(d, ref i);
                int status = d[i++];
                if (status == 0xFF) {
                    int type = d[i++];
                    int length = Number(d, ref i);
                    // Only time-signature, tempo and end-of-track metas are kept; any other meta
                    // is skipped by its length.
                    if (type == 0x51 || type == 0x58 || type == 0x2F) events.Add($"{tick} meta {type:X2} {string.Join("-", d.Skip(i).Take(length).Select(b => b.ToString("X2")))}");
                    i += length;
                } else if (status == 0xC0) {
                    events.Add($"{tick} program {d[i++]}");
                } else {
                    events.Add($"{tick} {(status == 0x90 ? "on" : "off")} {d[i]} {d[i + 1]}");
                    i += 2;
                }
            }
            // At 480 ticks a quarter the tied C4 lasts two quarters (off at 959) while E4 ends at
            // 479; the rest moves the triplet to 1440, each of its eighths lasting 480 / 2 * 2 / 3
            // = 160 ticks; the half note runs from 1920 to 2879 and the trailing rest puts end of
            // track at 3360. Each note-off falls one tick before the next start, and tempo
            // 0x0927C0 is 600000 microseconds a quarter.
            Assert.Equal(new[] {
                "0 meta 58 04-02-18-08",
                "0 meta 51 09-27-C0",
                "0 program 108",
                "0 on 60 100", "0 on 64 100",
                "479 off 64 0",
                "959 off 60 0",
                "1440 on 62 100",
                "1599 off 62 0", "1600 on 67 100",
                "1759 off 67 0", "1760 on 72 100",
                "1919 off 72 0", "1920 on 74 100",
                "2879 off 74 0",
                "3360 meta 2F " }, events);
        }
    }
}

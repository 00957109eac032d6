/*
 * Holds the shared state of one kalimba score and the helpers that read it: the score rows in
 * ScoreData, the tine notes in Notes, the time signature, tempo and beam settings, and the
 * playback and display options. Durations are whole numbers on a grid where 'q' is 12 and 'w' is
 * 48. NoteValue and RowValueData turn row characters into these units, MeasureValue gives the
 * length of a bar, and GetBeamInfo combines them with BeamGrouping to decide which beams join a
 * row to its neighbours. LoadScore and SaveScore move the score fields to and from a UTF-16 text
 * file in a fixed line order, and the Load/Save option, kalimba and registration helpers use keys
 * under the current user's registry hive. Every member is static, so all callers read and change
 * the same fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Win32;
using System.Windows.Forms;

namespace KalimbaScore
{
    public static class Glob
    {
        public static bool AlwaysPlayFromBeginning = false;
        public static bool AppError = false;
        public static bool AutoBeaming = false;
        /// <summary>
        /// Digits 1 to 4, each the size of one beam group in beats, summing to the beats per bar
        /// (see CheckBeamGrouping). GetBeamInfo draws no automatic beams while this is empty.
        /// </summary>
        public static string BeamGrouping = "";
        public static List<string> CopyData = new List<string>();
        public static int CountOff = 0;
        public static int CountOffBars = 0;
        public static string Composer = "";
        public static int CurrentPosition = 0;

        public static System.Drawing.Pen penBlack = new System.Drawing.Pen(Brushes.Black);
        public static System.Drawing.Pen penGray = new System.Drawing.Pen(Brushes.LightGray);
        public static System.Drawing.Pen penWhite = new System.Drawing.Pen(Brushes.White);

        public static int LastKalimba = 0;
        public static bool MarkLowestTone = true;
        public static int MIDIinstrument = 0;
        public static int MIDIvelocity = 0;
        public const string MsgRegisteredCommand = "sresu deretsiger rof elbaliava ylno si dnammoc sihT";
        public const string MsgRegistrationCompleted = "detelpmoc noitartsigeR";
        public static string KalimbaScoreFileName = "";
        public static string MusicTitle = "";
        /// <summary>
        /// Each entry is a note name followed by a single octave digit, such as "A4". LowestTone
        /// parses entries in this form.
        /// </summary>
        public static List<string> Notes = new System.Collections.Generic.List<string>();
        public static List<string> NoteListWithSharps = new System.Collections.Generic.List<string>();
        public static List<string> NoteListWithFlats = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Duration letters in the order NoteValue maps them, from 48 units for 'w' down to 3 for
        /// 's'.
        /// </summary>
        public const string NoteChars = "w:dh;jqies";
        public static string PrgName = "rekaM elpmaxE";
        public static bool Playing = false;
        public static int PictureScale = 100;
        public static bool PlayNoteWhenEnteringIt = true;
        public static bool PlayNotesWhenSelectingRow = true;
        public static int PlayingVolume = 0;
        public static int PlayScoreInterval = 500;
        /// <summary>
        /// Filled by GeneratePitchTables with 25 values in hundredths. NoteToPitch indexes into it,
        /// so it must be filled before any pitch lookup.
        /// </summary>
        public static List<int> PitchTableChromaticScale = new System.Collections.Generic.List<int>();
        public const string RegistrationData = "REGISTRATION_DATA_PLACEHOLDER";
        /// <summary>
        /// Uppercase forms of the duration letters that mark a rest. NoteValue lowercases its
        /// input, so a rest gets the same length as the matching note; ':' and ';' have no rest
        /// form here.
        /// </summary>
        public const string RestChars = "WDHJQIES";
        public static readonly object LockCurrentPosition = new object();
        /// <summary>
        /// Row layout: index 0 holds a triplet marker ("┌", "3", "└") or something else, the middle
        /// characters are duration letters or "-", and RowValueData and IsRest skip the final
        /// character.
        /// </summary>
        public static List<string> ScoreData = new System.Collections.Generic.List<string>();
        public static int ScrollMode = 0;
        public static bool ShowComposer = false;
        public static bool ShowMusicTitle = false;
        public static bool ShowTempo = false;
        public static string Shading = "";
        public static bool Stop = false;
        public static bool SuperUser = false;
        public static int Tempo = 100;
        /// <summary>
        /// Stored as beats per bar minus 2. Every reader adds 2, so Init's value of 2 means four
        /// beats.
        /// </summary>
        public static int TimeSignature1 = 0;
        /// <summary>
        /// Index of the beat unit: MeasureValue maps 0, 1, 2 and 3 to 24, 12, 6 and 3 units per
        /// beat.
        /// </summary>
        public static int TimeSignature2 = 0;
        public static int TineShadingColor = 0;
        public static bool UseC5wavAlsoForC4scale = true;
        /// <summary>
        /// Saved to and loaded from the score file, from format version 3 on.
        /// </summary>
        public static string UserBeamGrouping = "";
        public static string UserNumber = "";

        /// <summary>
        /// Trims trailing whitespace, then appends one separator unless the path already ends in
        /// one. Throws ArgumentNullException on null.
        /// </summary>
        public static string AddBackslash(string path)
        {
            // This local function captures path, so once path is reassigned below it tests the
            // trimmed value.
            bool PathEndsWithDirectorySeparator()
            {
                if (path.Length == 0)
                    return false;

                char lastChar = path[path.Length - 1];
                return lastChar == Path.DirectorySeparatorChar || lastChar == Path.AltDirectorySeparatorChar;
            }

            // Reuses '/' if the path already contains it, so a path written with forward slashes
            // keeps that style.
            char GetDirectorySeparatorUsedInPath()
            {
                if (path.Contains(Path.AltDirectorySeparatorChar))
                    return Path.AltDirectorySeparatorChar;

                return Path.DirectorySeparatorChar;
            }

            // Checked before either local function runs, since both dereference path.
            if (path == null)
                throw new ArgumentNullException(nameof(path));

            path = path.TrimEnd();
            if (PathEndsWithDirectorySeparator())
                return path;

            // "C:/data " becomes "C:/data/", and "C:\data" becomes "C:\data\". An empty string
            // comes back as the primary separator alone.
            return path + GetDirectorySeparatorUsedInPath();
        }

        public static string AppVersion()
        {
            var r = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            return r;
        }

        /// <summary>
        /// An empty grouping counts as valid. Otherwise every character must be a digit from 1 to 4
        /// and the digits must sum to the beats per bar. With TimeSignature1 = 4 (six beats), "33"
        /// and "42" pass, while "5" and "3a3" fail.
        /// </summary>
        public static bool CheckBeamGrouping(string Grouping)
        {
            bool r = true;
            int s = 0;
            int i = 0;

            r = true;
            if (Grouping.Length > 0)
            {
                s = 0;
                for (int y = 0; y < Grouping.Length; y++)
                {
                    if (int.TryParse(Grouping.Substring(y, 1), out i))
                    {
                        if (i < 1 || i > 4) { r = false; }
                        else { s += i; }
                    }
                    else { r = false; }
                }
                // Sum check against TimeSignature1 + 2, the actual number of beats in a bar.
                if (s != TimeSignature1 + 2) { r = false; }
            }

            return r;
        }

        /// <summary>
        /// Returns false and shows an error box when the extension differs, ignoring case, or when
        /// the file is missing on a load. Saving (Save true) does not require the file to exist.
        /// </summary>
        public static bool CheckFile(bool Save, string Filename, string RequiredExtension)
        {
            bool r = true;
            string fileExtension = "";
            string msg = "";

            if (msg == "")
            {
                fileExtension = System.IO.Path.GetExtension(Filename);
                // Path.GetExtension includes the leading dot, so RequiredExtension must include it
                // as well.
                if (fileExtension.ToUpper() != RequiredExtension.ToUpper()) { msg = "Invalid file extension " + fileExtension; }
            }
            if (msg == "" && !Save && !File.Exists(Filename)) { msg = "File " + Filename + " not found"; }

            if (msg != "")
            {
                r = false;
                System.Windows.Forms.MessageBox.Show(msg, "Error");
            }

            return r;
        }

        /// <summary>
        /// SuperUser passes at once and leaves UserNumber as it was. Otherwise the registry value
        /// must be longer than RegistrationData and begin with its reversed text. The characters
        /// after that prefix become UserNumber.
        /// </summary>
        public static bool CheckRegistration()
        {
            bool r = false;
            Microsoft.Win32.RegistryKey key;
            string UserData = "";

            r = false;
            UserData = "";
            if (SuperUser) { r = true; }
            else
            {
                // Cleared first, so a failed check never leaves an earlier number in place.
                UserNumber = "";
                try
                {
                    key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\RFGHBKS");
                    if (key != null)
                    {
                        if (key.GetValue("Data01") != null) { UserData = key.GetValue("Data01").ToString(); }
                        key.Close();
                    }
                }
                catch (Exception) { }

                // Matches the layout that WriteRegistration stores. The Length test keeps
                // Substring in range and requires at least one character after the prefix.
                if (UserData.Length > RegistrationData.Length && UserData.Substring(0, RegistrationData.Length) == Reverse(RegistrationData))
                {
                    r = true;
                    UserNumber = UserData.Substring(RegistrationData.Length);
                }
            }

            return r;
        }

        /// <summary>
        /// Only a row that starts with "└" and has two rows before it is checked. Every other row,
        /// including out-of-range ones, returns true.
        /// </summary>
        public static bool CheckTripletData(int row)
        {
            bool r = false;
            int v = 0;
            int v1 = 0;
            int v2 = 0;
            string s = "";

            if (row >= 2 && row < ScoreData.Count)
            {
                s = "";
                if (ScoreData[row].Length > 0) { s = ScoreData[row].Substring(0, 1); }
                if (s == "└")
                {
                    v = RowValueData(row);
                    v1 = RowValueData(row - 1);
                    v2 = RowValueData(row - 2);
                    // Rows row-2 to row must have three equal values (8, 8, 8), or an empty middle
                    // row with the end row twice the first (v2 = 4, v1 = 0, v = 8), or an empty
                    // first row with the middle row twice the end row.
                    if ((v != 0 && v1 == v && v2 == v) ||
                        (v != 0 && v1 == 0 && v == 2 * v2) ||
                        (v != 0 && v2 == 0 && v1 == 2 * v))
                    { r = true; }
                }
                else { r = true; }
            }
            else { r = true; }

            return r;
        }

        /// <summary>
        /// Rebuilds the table from scratch, so repeated calls do not add duplicates. Entries 0 to
        /// 11, 12 and 13 to 24 run from -100 through 0 up to 100.
        /// </summary>
        public static void GeneratePitchTables()
        {
            PitchTableChromaticScale.Clear();
            PitchTableChromaticScale.Add(-100);
            PitchTableChromaticScale.Add(-92);
            PitchTableChromaticScale.Add(-83);
            PitchTableChromaticScale.Add(-75);
            PitchTableChromaticScale.Add(-67);
            PitchTableChromaticScale.Add(-58);
            PitchTableChromaticScale.Add(-50);
            PitchTableChromaticScale.Add(-41);
            PitchTableChromaticScale.Add(-33);
            PitchTableChromaticScale.Add(-25);
            PitchTableChromaticScale.Add(-16);
            PitchTableChromaticScale.Add(-8);
            // Index 12 is the zero point. NoteToPitch reads indexes 12 to 23 normally and 0 to 11
            // when shifted down.
            PitchTableChromaticScale.Add(0);
            PitchTableChromaticScale.Add(9);
            PitchTableChromaticScale.Add(17);
            PitchTableChromaticScale.Add(26);
            PitchTableChromaticScale.Add(34);
            PitchTableChromaticScale.Add(42);
            PitchTableChromaticScale.Add(51);
            PitchTableChromaticScale.Add(59);
            PitchTableChromaticScale.Add(68);
            PitchTableChromaticScale.Add(75);
            PitchTableChromaticScale.Add(84);
            PitchTableChromaticScale.Add(93);
            PitchTableChromaticScale.Add(100);
        }

        /// <summary>
        /// Returns which beams link this row to its neighbours. value is a position inside the bar.
        /// The Beam*right flags pair the row with row - 1 and the Beam*left flags pair it with row
        /// + 1. All flags stay false when auto beaming is off, error is set, the grouping is empty,
        /// or value falls outside the bar.
        /// </summary>
        public static BeamInfo GetBeamInfo(int value, int row, bool error)
        {
            bool b2 = false;
            bool b3 = false;
            bool b4 = false;
            int m = 0;
            int m1 = 0;
            int m2 = 0;
            int m3 = 0;
            int digit = 0;
            int v = 0;
            int v1 = 0;
            int beat1f = -1;
            int beat1t = -1;
            int beat2f = -1;
            int beat2t = -1;
            int v2 = 0;
            int t = 0;
            int n = 0;
            BeamInfo s = new BeamInfo();
            List<int> times = new List<int>();

            s.Beam1left = false;
            s.Beam1right = false;
            s.Beam2left = false;
            s.Beam2right = false;
            s.ShortBeam2left = false;
            s.ShortBeam2right = false;
            if (AutoBeaming && !error && BeamGrouping != "")
            {
                // With TimeSignature1 = 2 and TimeSignature2 = 1, t = 4, m = 48 and n = 12 units
                // per beat.
                t = TimeSignature1 + 2;

                m = MeasureValue();
                n = m / t;
                if (value >= 0 && value < m)
                {
                    m1 = 0;
                    m2 = 0;
                    m3 = 0;
                    if (row >= 0 && row < ScoreData.Count)
                    {
                        // Substring(0, 1) throws on an empty row, so rows passed here must have at
                        // least their marker character.
                        v1 = TripletPos(ScoreData[row].Substring(0, 1));
                        b3 = IsRest(row);
                        m2 = RowValueData(row);
                        // A rest has no beam, so its length counts as 0 in every comparison below.
                        if (b3) { m2 = 0; }

                        if (row + 1 < ScoreData.Count)
                        {
                            v = TripletPos(ScoreData[row + 1].Substring(0, 1));
                            b2 = IsRest(row + 1);
                            m1 = RowValueData(row + 1);
                            if (b2) { m1 = 0; }
                        }
                        if (row - 1 >= 0)
                        {
                            v2 = TripletPos(ScoreData[row - 1].Substring(0, 1));
                            b4 = IsRest(row - 1);
                            m3 = RowValueData(row - 1);
                            if (b4) { m3 = 0; }
                        }

                        // beat1f and beat1t bracket the beam group that contains value. For "22"
                        // with n = 12 the bounds are 0, 24 and 48, so value 30 gives [24, 48). m
                        // is reused here as a running total.
                        times.Clear();
                        times.Add(0);
                        m = 0;
                        beat1f = -1;
                        beat1t = -1;
                        for (int y = 0; y < BeamGrouping.Length; y++)
                        {
                            digit = int.Parse(BeamGrouping.Substring(y, 1));
                            m += digit * n;
                            times.Add(m);
                            if (value >= times[y] && value < times[y + 1] && beat1f == -1) { beat1f = times[y]; beat1t = times[y + 1]; }
                        }

                        // beat2f and beat2t bracket the single beat that contains value. With n =
                        // 12, value 30 gives [24, 36).
                        times.Clear();
                        times.Add(0);
                        m = 0;
                        beat2f = -1;
                        beat2t = -1;
                        for (int y = 0; y < TimeSignature1 + 2; y++)
                        {
                            m += n;
                            times.Add(m);
                            if (value >= times[y] && value < times[y + 1] && beat2f == -1)
                            {
                                beat2f = times[y];
                                beat2t = times[y + 1];
                            }
                        }

                        // Branch for sixteenths (3 units), used when this row or either neighbour
                        // has one. Otherwise only eighths within a group are beamed.
                        if (m3 == 3 || m2 == 3 || m1 == 3)
                        {
                            // For groupings made of threes, sixteenths beam across the whole group
                            // instead of a single beat.
                            if (BeamGrouping == "33" || BeamGrouping == "333" || BeamGrouping == "3333")
                            {
                                beat2f = beat1f;
                                beat2t = beat1t;
                            }
                            if (beat2f >= 0 && beat2t > beat2f)
                            {
                                // value + m2 is the boundary shared with row - 1. Both rows need
                                // lengths 3, 6 or 9 for the main beam and both must be 3 for the
                                // second beam. Neither row may be a triplet.
                                if (value + m2 >= beat2f && value + m2 < beat2t && v1 == 0 && v2 == 0)
                                {
                                    if ((m2 == 3 || m2 == 6 || m2 == 9) && (m3 == 3 || m3 == 6 || m3 == 9))
                                    { s.Beam1right = true; }
                                    if (m2 == 3 && m3 == 3) { s.Beam2right = true; }
                                }
                                // Mirror test toward row + 1, using the boundary at value - m1.
                                if (value - m1 >= beat2f && value - m1 < beat2t && v == 0 && v1 == 0)
                                {
                                    if ((m1 == 3 || m1 == 6 || m1 == 9) && (m2 == 3 || m2 == 6 || m2 == 9))
                                    { s.Beam1left = true; }
                                    if (m1 == 3 && m2 == 3) { s.Beam2left = true; }
                                }

                                // A sixteenth beamed on one side only, with no second beam there,
                                // gets a short second-level stub on that side.
                                if (m2 == 3)
                                {
                                    if (s.Beam1left && !s.Beam1right && !s.Beam2left) { s.ShortBeam2left = true; }
                                    if (s.Beam1right && !s.Beam1left && !s.Beam2right) { s.ShortBeam2right = true; }
                                }
                            }
                        }
                        else if (beat1f >= 0 && beat1t > beat1f)
                        {
                            // Outside the sixteenth case, only two eighths (6 and 6) inside the
                            // same group are beamed.
                            if (value + m2 >= beat1f && value + m2 < beat1t && v1 == 0 && v2 == 0 && m2 == 6 && m3 == 6) { s.Beam1right = true; }
                            if (value - m1 >= beat1f && value - m1 < beat1t && v == 0 && v1 == 0 && m1 == 6 && m2 == 6) { s.Beam1left = true; }
                        }

                        // Triplet rows use TripletPos: 1 for "└", 2 for "3" and 3 for "┌". Triplet
                        // eighths are 4 units and triplet sixteenths 2, as NoteValue computes.
                        if (v1 > 0)
                        {
                            // This row and row - 1 are consecutive members of the same triplet.
                            // Pairs of 4 get one beam and pairs of 2 get two.
                            if ((v1 == 1 && v2 == 2) || (v1 == 2 && v2 == 3))
                            {
                                if (m2 == 4 && m3 == 4) { s.Beam1right = true; }
                                if (m2 == 2 && m3 == 2) { s.Beam1right = true; s.Beam2right = true; }
                            }
                            // The same test toward row + 1.
                            if ((v == 1 && v1 == 2) || (v == 2 && v1 == 3))
                            {
                                if (m1 == 4 && m2 == 4) { s.Beam1left = true; }
                                if (m1 == 2 && m2 == 2) { s.Beam1left = true; s.Beam2left = true; }
                            }
                            // Rules for triplet members with a value of 0, such as rows made only
                            // of dashes, but not rests (b3, b4), so the beam still spans the
                            // group.
                            if (m2 == 4 && m3 == 0 && !b4 && v1 == 1 && v2 == 2)
                            { s.Beam1right = true; }
                            if (m1 == 4 && m2 == 0 && !b3 && v == 1 && v1 == 2)
                            { s.Beam1right = true; s.Beam1left = true; }
                            if (m1 == 0 && !b2 && m2 == 2 && v == 2 && v1 == 3)
                            { s.Beam1left = true; s.ShortBeam2left = true; }
                        }
                    }
                }
            }

            return s;
        }

        /// <summary>
        /// Default grouping for the beats per bar. For 6 beats (TimeSignature1 = 4) it returns
        /// "33". Counts with no case, such as 8, return an empty string.
        /// </summary>
        public static string GetDefaultBeamGrouping()
        {
            int m = 0;
            string m1 = "";

            m = TimeSignature1 + 2;

            switch (m)
            {
                case 2: m1 = "11"; break;
                case 3: m1 = "111"; break;
                case 4: m1 = "22"; break;
                case 5: m1 = "32"; break;
                case 6: m1 = "33"; break;
                case 7: m1 = "322"; break;
                case 9: m1 = "333"; break;
                case 12: m1 = "3333"; break;
            }

            return m1;
        }

        /// <summary>
        /// Falls back to the score file name without its folder or extension when the title is
        /// blank.
        /// </summary>
        public static string GetMusicTitle()
        {
            string r = "";

            r = MusicTitle.Trim();
            if (r == "") { r = Path.GetFileNameWithoutExtension(KalimbaScoreFileName); }

            return r;
        }

        /// <summary>
        /// Finds the last row of the triplet ("└" row, or 1 or 2 rows further for "3" and "┌") and
        /// returns the integer mean of that row and the two before it. Returns 0 for non-triplet or
        /// out-of-range rows.
        /// </summary>
        public static int GetTripletNoteValue(int row)
        {
            int r = 0;
            int v = 0;
            int v1 = 0;
            int s = 0;
            int m = 0;
            string m1 = "";

            m = row;
            r = 0;
            s = 0;
            if (m >= 0 && m < ScoreData.Count && ScoreData[m].Length > 1)
            {
                m1 = ScoreData[m].Substring(0, 1);
                switch (m1)
                {
                    case "└": s = 1; break;
                    case "3": s = 2; m += 1; break;
                    case "┌": s = 3; m += 2; break;
                }
            }
            if (s > 0 && m >= 2 && m < ScoreData.Count)
            {
                v = RowValueData(m);
                v1 = RowValueData(m - 1);
                // Values 8, 8 and 8 give 8. Values 8, 0 and 4 give 12 / 3 = 4.
                s = (v + v1 + RowValueData(m - 2)) / 3;
                r = s;
            }

            return r;
        }

        /// <summary>
        /// Resets only the document fields. Options, BeamGrouping and the note lists are left as
        /// they were. The default time signature gives a 48-unit bar.
        /// </summary>
        public static void Init()
        {
            CopyData.Clear();
            Composer = "";
            KalimbaScoreFileName = "";
            MusicTitle = "";
            Notes.Clear();
            ScoreData.Clear();
            Shading = "";
            Tempo = 100;
            TimeSignature1 = 2;
            TimeSignature2 = 1;
            UserBeamGrouping = "";
        }

        public static void InitNoteLists()
        {
            // Notes with sharps:
            NoteListWithSharps.Clear();
            NoteListWithSharps.Add("C");    // index 0
            NoteListWithSharps.Add("C#");   // index 1
            NoteListWithSharps.Add("D");    // index 2
            NoteListWithSharps.Add("D#");   // index 3
            NoteListWithSharps.Add("E");    // index 4
            NoteListWithSharps.Add("F");    // index 5
            NoteListWithSharps.Add("F#");   // index 6
            NoteListWithSharps.Add("G");    // index 7
            NoteListWithSharps.Add("G#");   // index 8
            NoteListWithSharps.Add("A");    // index 9
            NoteListWithSharps.Add("A#");   // index 10
            NoteListWithSharps.Add("B");    // index 11

            // Notes with flats:
            NoteListWithFlats.Clear();
            NoteListWithFlats.Add("C");     // index 0
            NoteListWithFlats.Add("Db");    // index 1
            NoteListWithFlats.Add("D");     // index 2
            NoteListWithFlats.Add("Eb");    // index 3
            NoteListWithFlats.Add("E");     // index 4
            NoteListWithFlats.Add("F");     // index 5
            NoteListWithFlats.Add("Gb");    // index 6
            NoteListWithFlats.Add("G");     // index 7
            NoteListWithFlats.Add("Ab");    // index 8
            NoteListWithFlats.Add("A");     // index 9
            NoteListWithFlats.Add("Bb");    // index 10
            NoteListWithFlats.Add("B");     // index 11
        }

        /// <summary>
        /// True if any middle character of the row is in RestChars. The marker at index 0 and the
        /// final character are not examined.
        /// </summary>
        public static bool IsRest(int row)
        {
            bool r = false;
            string s = "";
            r = false;
            if (row >= 0 && row < ScoreData.Count)
            {
                for (int x = 1; x < ScoreData[row].Length - 1; x++)
                {
                    s = ScoreData[row].Substring(x, 1);
                    if (RestChars.Contains(s)) { r = true; }
                }
            }

            return r;
        }

        public static bool IsTriplet(string s)
        {
            bool r = false;

            r = false;
            if (s == "┌" || s == "3" || s == "└") { r = true; }

            return r;
        }

        /// <summary>
        /// Falls back to 7 when the key or value is missing or cannot be parsed.
        /// </summary>
        public static void LoadLastKalimba()
        {
            Microsoft.Win32.RegistryKey key;
            LastKalimba = 7;
            try
            {
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\KalimbaScore");
                if (key != null)
                {
                    if (key.GetValue("LastKalimba") != null) { LastKalimba = int.Parse(key.GetValue("LastKalimba").ToString()); }
                    key.Close();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Line order: version, then title and composer (version 2 and up), two time signature
        /// lines, beam grouping (version 3 and up), tempo, a note count with that many notes,
        /// shading, a row count with that many rows. A missing file or read error shows a message
        /// box.
        /// </summary>
        public static void LoadScore(string filename)
        {
            System.IO.StreamReader f;
            int version = 0;
            int j = 0;
            string s = "";

            if (System.IO.File.Exists(filename))
            {
                try
                {
                    using (f = new System.IO.StreamReader(filename, Encoding.Unicode))
                    {
                        s = f.ReadLine();
                        version = int.Parse(s);

                        // Init runs only after the version line parses, so a bad first line leaves
                        // the current score untouched. A failure later leaves whatever was read up
                        // to that point.
                        Init();
                        if (version >= 2)
                        {
                            MusicTitle = f.ReadLine();
                            Composer = f.ReadLine();
                        }

                        s = f.ReadLine();
                        TimeSignature1 = int.Parse(s);
                        s = f.ReadLine();
                        TimeSignature2 = int.Parse(s);

                        if (version >= 3) { UserBeamGrouping = f.ReadLine(); }

                        s = f.ReadLine();
                        Tempo = int.Parse(s);
                        s = f.ReadLine();
                        j = int.Parse(s);
                        for (int x = 0; x < j; x++)
                        {
                            s = f.ReadLine();
                            Notes.Add(s);
                        }

                        Shading = f.ReadLine();

                        s = f.ReadLine();
                        j = int.Parse(s);
                        for (int x = 0; x < j; x++)
                        {
                            s = f.ReadLine();
                            // Files older than version 4 lack the trailing character on each row,
                            // so one "-" is appended to match the layout that RowValueData and
                            // IsRest expect.
                            if (version >= 4) ScoreData.Add(s);
                            else ScoreData.Add(s + "-");
                        }

                        f.Close();
                    }
                }
                catch (Exception) { MessageBox.Show("Error while reading file " + filename, "Error"); }
            }
            else { MessageBox.Show("File " + filename + " not found", "Error"); }
        }

        /// <summary>
        /// Sets defaults first, then overrides them with any registry values. A value that fails to
        /// parse ends the loading, leaving every later option at its default.
        /// </summary>
        public static void LoadOptions()
        {
            Microsoft.Win32.RegistryKey key;
            AlwaysPlayFromBeginning = false;
            CountOffBars = 0;
            MIDIinstrument = 108;
            MIDIvelocity = 100;
            PlayingVolume = 70;
            PlayNoteWhenEnteringIt = true;
            PlayNotesWhenSelectingRow = true;
            ScrollMode = 0;
            ShowComposer = false;
            ShowMusicTitle = false;
            ShowTempo = true;
            TineShadingColor = 2;
            UseC5wavAlsoForC4scale = true;

            try
            {
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\KalimbaScore\\Options");
                if (key != null)
                {
                    // SaveOptions stores a bool as its text "True" or "False", which the uppercase
                    // comparison reads back.
                    if (key.GetValue("AlwaysPlayFromBeginning") != null) { AlwaysPlayFromBeginning = (key.GetValue("AlwaysPlayFromBeginning").ToString().ToUpper() == "TRUE"); }
                    if (key.GetValue("CountOffBars") != null) { CountOffBars = int.Parse(key.GetValue("CountOffBars").ToString()); }
                    if (key.GetValue("MIDIinstrument") != null) { MIDIinstrument = int.Parse(key.GetValue("MIDIinstrument").ToString()); }
                    if (key.GetValue("MIDIvelocity") != null) { MIDIvelocity = int.Parse(key.GetValue("MIDIvelocity").ToString()); }
                    if (key.GetValue("PlayingVolume") != null) { PlayingVolume = int.Parse(key.GetValue("PlayingVolume").ToString()); }
                    if (key.GetValue("PlayNoteWhenEnteringIt") != null) { PlayNoteWhenEnteringIt = (key.GetValue("PlayNoteWhenEnteringIt").ToString().ToUpper() == "TRUE"); }
                    if (key.GetValue("PlayNotesWhenSelectingRow") != null) { PlayNotesWhenSelectingRow = (key.GetValue("PlayNotesWhenSelectingRow").ToString().ToUpper() == "TRUE"); }
                    if (key.GetValue("ScrollMode") != null) { ScrollMode = int.Parse(key.GetValue("ScrollMode").ToString()); }
                    if (key.GetValue("ShowComposer") != null) { ShowComposer = (key.GetValue("ShowComposer").ToString().ToUpper() == "TRUE"); }
                    if (key.GetValue("ShowMusicTitle") != null) { ShowMusicTitle = (key.GetValue("ShowMusicTitle").ToString().ToUpper() == "TRUE"); }
                    if (key.GetValue("ShowTempo") != null) { ShowTempo = (key.GetValue("ShowTempo").ToString().ToUpper() == "TRUE"); }
                    if (key.GetValue("TineShadingColor") != null) { TineShadingColor = int.Parse(key.GetValue("TineShadingColor").ToString()); }
                    if (key.GetValue("UseC5wavAlsoForC4scale") != null) { UseC5wavAlsoForC4scale = (key.GetValue("UseC5wavAlsoForC4scale").ToString().ToUpper() == "TRUE"); }

                    key.Close();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns the index in Notes of the lowest note, or -1 when none match the note lists.
        /// Ties keep the first one.
        /// </summary>
        public static int LowestTone()
        {
            int r = -1;
            int i = 0;
            int i1 = 0;
            int i2 = 0;
            string n = "";

            r = -1;
            i1 = 0;
            i2 = 10000;
            if (Notes.Count > 0)
            {
                for (int x = 0; x < Notes.Count; x++)
                {
                    n = Notes[x].Substring(0, Notes[x].Length - 1);
                    i = NoteListWithSharps.IndexOf(n);
                    if (i < 0) { i = NoteListWithFlats.IndexOf(n); }
                    if (i >= 0)
                    {
                        // Rank = (octave - 2) * 12 + semitone index. "A4" gives 2 * 12 + 9 = 33
                        // and "C5" gives 36, so "A4" wins. The last character must be a digit, or
                        // int.Parse throws.
                        i1 = ((int.Parse(Notes[x].Substring(Notes[x].Length - 1, 1))) - 2) * 12 + i;
                        if (i1 < i2)
                        {
                            r = x;
                            i2 = i1;
                        }
                    }
                }
            }

            return r;
        }

        /// <summary>
        /// Mode 0 scrolls so the row sits mid-view. Mode 1 scrolls only when the row is near the
        /// top or past the bottom, then shows it as the last visible row. Other modes and
        /// out-of-range rows change nothing.
        /// </summary>
        public static void MakeVisible(System.Windows.Forms.DataGridView dgv, int row, int mode)
        {
            int i = 0;
            if (row >= 0 && row < dgv.RowCount)
            {
                // Counts only fully visible rows.
                int i1 = dgv.DisplayedRowCount(false);
                int i2 = dgv.FirstDisplayedScrollingRowIndex;
                if (mode == 0)
                {
                    if (i1 > 1)
                    {
                        // With 20 visible rows, row 50 becomes first at 40. Row 5 would give -5,
                        // which is clamped to 0.
                        i = row - i1 / 2;
                        if (i < 0) { i = 0; }
                        dgv.FirstDisplayedScrollingRowIndex = i;
                    }
                    else { dgv.FirstDisplayedScrollingRowIndex = row; }
                }
                else if (mode == 1)
                {
                    // The row counts as in view only when it is at least 3 rows below the top.
                    // With first = 30 and 20 visible, row 32 scrolls to first = 13 and row 55 to
                    // first = 36.
                    if (row - 3 < i2 || row >= i2 + i1)
                    {
                        if (i1 > 1)
                        {
                            i = row - i1 + 1;
                            if (i < 0) { i = 0; }

                            dgv.FirstDisplayedScrollingRowIndex = i;
                        }
                        else { dgv.FirstDisplayedScrollingRowIndex = row; }
                    }
                }
            }
        }

        /// <summary>
        /// Bar length in units: units per beat from TimeSignature2 times the beats. An unknown
        /// TimeSignature2 gives 0.
        /// </summary>
        public static int MeasureValue()
        {
            int r = 0;

            if (TimeSignature2 == 0) { r = 24; }
            if (TimeSignature2 == 1) { r = 12; }
            if (TimeSignature2 == 2) { r = 6; }
            if (TimeSignature2 == 3) { r = 3; }

            // TimeSignature2 = 1 and TimeSignature1 = 2 give 12 * 4 = 48. TimeSignature2 = 2 and
            // TimeSignature1 = 4 give 6 * 6 = 36.
            r *= TimeSignature1 + 2;

            return r;
        }

        /// <summary>
        /// Maps a note name, sharp or flat spelling, case-sensitive, to its table entry divided by
        /// 100. A name that matches none gives 0, the same as "C".
        /// </summary>
        public static float NoteToPitch(string Note, bool UseLowerNotes)
        {
            int r = 0;
            int i = 0;
            r = 0;
            if (UseLowerNotes) { r = 12; }
            if (Note == "C") { i = PitchTableChromaticScale[12 - r]; }
            if (Note == "C#" || Note == "Db") { i = PitchTableChromaticScale[13 - r]; }
            if (Note == "D") { i = PitchTableChromaticScale[14 - r]; }
            if (Note == "D#" || Note == "Eb") { i = PitchTableChromaticScale[15 - r]; }
            if (Note == "E") { i = PitchTableChromaticScale[16 - r]; }
            if (Note == "F") { i = PitchTableChromaticScale[17 - r]; }
            if (Note == "F#" || Note == "Gb") { i = PitchTableChromaticScale[18 - r]; }
            if (Note == "G") { i = PitchTableChromaticScale[19 - r]; }
            if (Note == "G#" || Note == "Ab") { i = PitchTableChromaticScale[20 - r]; }
            if (Note == "A") { i = PitchTableChromaticScale[21 - r]; }
            if (Note == "A#" || Note == "Bb") { i = PitchTableChromaticScale[22 - r]; }
            if (Note == "B") { i = PitchTableChromaticScale[23 - r]; }

            // "A" reads index 21 (68) and returns 0.68. With UseLowerNotes it reads index 9 (-25)
            // and returns -0.25.
            return (float)i / 100;
        }

        /// <summary>
        /// Only the first character counts, and case is ignored, so rests share their note lengths.
        /// Unknown characters and an empty string give 0.
        /// </summary>
        public static int NoteValue(string Note, bool Triplet)
        {
            int r = 0;

            r = 0;
            if (Note != "")
            {
                Note = Note.ToLower();
                switch (Note[0])
                {
                    case 'w': r = 48; break;
                    case ':': r = 42; break;
                    case 'd': r = 36; break;
                    case 'h': r = 24; break;
                    case ';': r = 21; break;
                    case 'j': r = 18; break;
                    case 'q': r = 12; break;
                    case 'i': r = 9; break;
                    case 'e': r = 6; break;
                    case 's': r = 3; break;
                    default: r = 0; break;
                }
                // Integer division comes first: 'q' 12 becomes 8, 'e' 6 becomes 4, 's' 3 becomes
                // 2, 'i' 9 becomes 6.
                if (Triplet) { r = r / 3 * 2; }
            }

            return r;
        }

        /// <summary>
        /// Index into the shading colours kept in TineShadingColor. Any value outside 0 to 4 falls
        /// back to light blue.
        /// </summary>
        public static System.Drawing.Color NumberToShadingColor(int n)
        {
            System.Drawing.Color r;

            switch (n)
            {
                case 0: r = Color.LightBlue; break;
                case 1: r = Color.LightGray; break;
                case 2: r = Color.LightGreen; break;
                case 3: r = Color.LightPink; break;
                case 4: r = Color.LightYellow; break;
                default: r = Color.LightBlue; break;
            }

            return r;
        }

        /// <summary>
        /// Used to build and check the registration prefix from RegistrationData.
        /// </summary>
        public static string Reverse(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        /// <summary>
        /// Duration of a row: the value of the last character from index 1 onward that is not "-".
        /// The final character is skipped, and a triplet marker at index 0 scales the value by two
        /// thirds. Any other non-dash character also replaces the result, with 0 if NoteValue does
        /// not know it.
        /// </summary>
        public static int RowValueData(int row)
        {
            bool b = false;
            int r = 0;
            string s = "";

            r = 0;
            b = false;
            if (row >= 0 && row < ScoreData.Count)
            {
                for (int x = 0; x < ScoreData[row].Length - 1; x++)
                {
                    s = ScoreData[row].Substring(x, 1);

                    // character at index 0 indicates a triplet
                    if (x == 0 && IsTriplet(s)) { b = true; }

                    if (x > 0 && s != "-") { r = NoteValue(s, b); }
                }
            }
            return r;
        }

        /// <summary>
        /// Registry errors are ignored, so a failed save leaves the stored value unchanged.
        /// </summary>
        public static void SaveLastKalimba()
        {
            Microsoft.Win32.RegistryKey key;

            try
            {
                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\KalimbaScore");
                key.SetValue("LastKalimba", LastKalimba);
                key.Close();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Writes format version 4 in the line order that LoadScore reads, after first moving any
        /// existing file to a backup.
        /// </summary>
        public static void SaveScore(string filename)
        {
            System.IO.StreamWriter f;
            string bakFile = "";

            if (System.IO.File.Exists(filename))
            {
                // Backup old file:
                try
                {
                    // The last three characters are replaced, so "song.abc" backs up to
                    // "song.bak". An older backup is deleted first because File.Move does not
                    // overwrite.
                    bakFile = filename.Substring(0, filename.Length - 3) + "bak";
                    if (System.IO.File.Exists(bakFile)) { System.IO.File.Delete(bakFile); }
                    System.IO.File.Move(filename, bakFile);
                }
                catch (Exception) { MessageBox.Show("Error while making a backup of " + filename, "Error"); }
            }

            // Runs even if the backup failed; the writer replaces the file's contents.
            try
            {
                using (f = new System.IO.StreamWriter(filename, false, Encoding.Unicode))
                {

                    f.WriteLine(4.ToString());
                    f.WriteLine(MusicTitle);
                    f.WriteLine(Composer);
                    f.WriteLine(TimeSignature1.ToString());
                    f.WriteLine(TimeSignature2.ToString());
                    f.WriteLine(UserBeamGrouping);
                    f.WriteLine(Tempo.ToString());
                    f.WriteLine(Notes.Count.ToString());
                    for (int x = 0; x < Notes.Count; x++)
                    {
                        f.WriteLine(Notes[x]);
                    }

                    f.WriteLine(Shading);

                    f.WriteLine(ScoreData.Count.ToString());
                    for (int x = 0; x < ScoreData.Count; x++)
                    {
                        f.WriteLine(ScoreData[x]);
                    }

                    f.Close();
                }
            }
            catch (Exception) { MessageBox.Show("Error while writing to file " + filename, "Error"); }
        }

        /// <summary>
        /// Ints are stored as numbers and bools as their text, matching the parsing in LoadOptions.
        /// </summary>
        public static void SaveOptions()
        {
            Microsoft.Win32.RegistryKey key;

            try
            {
                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\KalimbaScore\\Options");
                key.SetValue("AlwaysPlayFromBeginning", AlwaysPlayFromBeginning);
                key.SetValue("CountOffBars", CountOffBars);
                key.SetValue("MIDIinstrument", MIDIinstrument);
                key.SetValue("MIDIvelocity", MIDIvelocity);
                key.SetValue("PlayingVolume", PlayingVolume);
                key.SetValue("PlayNoteWhenEnteringIt", PlayNoteWhenEnteringIt);
                key.SetValue("PlayNotesWhenSelectingRow", PlayNotesWhenSelectingRow);
                key.SetValue("ScrollMode", ScrollMode);
                key.SetValue("ShowComposer", ShowComposer);
                key.SetValue("ShowMusicTitle", ShowMusicTitle);
                key.SetValue("ShowTempo", ShowTempo);
                key.SetValue("TineShadingColor", TineShadingColor);
                key.SetValue("UseC5wavAlsoForC4scale", UseC5wavAlsoForC4scale);
                key.Close();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Position of a triplet marker counted from the group's last row: "└" 1, "3" 2, "┌" 3,
        /// anything else 0.
        /// </summary>
        public static int TripletPos(string s)
        {
            int r = 0;

            switch (s)
            {
                case "└": r = 1; break;
                case "3": r = 2; break;
                case "┌": r = 3; break;
                default: r = 0; break;
            }

            return r;
        }

        /// <summary>
        /// Sum of the character codes of the uppercased name plus its length. "ab" gives 65 + 66 +
        /// 2 = 133, and an empty name gives 0.
        /// </summary>
        public static int UserToNumber(string User)
        {
            int r = 0;
            string s = "";

            s = User.ToUpper();
            r = 0;
            for (int i = 0; i < s.Length; i++)
            {
                r += s[i];
            }
            r += s.Length;

            return r;
        }

        /// <summary>
        /// Stores the reversed RegistrationData followed by the user's number, the layout that
        /// CheckRegistration accepts. Registry errors are ignored.
        /// </summary>
        public static void WriteRegistration(string User)
        {
            string s = "";
            Microsoft.Win32.RegistryKey key;

            s = Reverse(RegistrationData) + UserToNumber(User).ToString();
            try
            {
                key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\RFGHBKS");
                key.SetValue("Data01", s);
                key.Close();
            }
            catch (Exception) { }
        }

    }
}

/*
 * A kalimba score editor in Windows Forms: Main shows Glob.ScoreData in a virtual grid, changes it
 * through clicks and menus, and plays it with Sound. Each row string holds a triplet mark, one
 * char per tine in Glob.Notes order, and a tie flag; the last row is the first in time and row 0
 * the last. Playback runs on a background thread that walks the rows and writes CurrentPosition
 * under LockCurrentPosition, while the tmPlay timer on the UI thread reads it to select the
 * sounding row. Sound loads one WAV sample and plays each note as an instance whose volume a
 * thread of its own steps through an envelope.
 */
namespace KalimbaScore {
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    public class PageInfo {
        public int Row;
        public int Bar;

        public PageInfo(int StartRow, int StartBar) {
            this.Row = StartRow;
            this.Bar = StartBar;
        }
    }

    internal static class Program {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for its dialogs and
        /// clipboard.
        /// </summary>
        [STAThread]
        private static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }
    }

    public partial class Main : Form {
        /// <summary>
        /// The notes of each NewForm preset, ascending.
        /// </summary>
        private static readonly Dictionary<string, string> Presets = new Dictionary<string, string> {
            { "7-Cp", "C4 D4 E4 G4 A4 C5 D5" },
            { "8-D", "D4 E4 F#4 G4 A4 B4 C#5 D5" },
            { "9-KA9", "C4 D4 E4 F4 G4 A4 B4 C5 D5" },
            { "10-C", "C4 D4 E4 F4 G4 A4 B4 C5 D5 E5" },
            { "11-G", "G4 A4 B4 C5 D5 E5 F#5 G5 A5 B5 C6" },
            { "11-Gp", "G4 A4 B4 D5 E5 G5 A5 B5 D6 E6 G6" },
            { "15-G", "G3 A3 B3 C4 D4 E4 F#4 G4 A4 B4 C5 D5 E5 F#5 G5" },
            { "17-C", "C4 D4 E4 F4 G4 A4 B4 C5 D5 E5 F5 G5 A5 B5 C6 D6 E6" },
            { "17-A", "A3 B3 C#4 D4 E4 F#4 G#4 A4 B4 C#5 D5 E5 F#5 G#5 A5 B5 C#6" },
            { "17-B", "B3 C#4 D#4 E4 F#4 G#4 A#4 B4 C#5 D#5 E5 F#5 G#5 A#5 B5 C#6 D#6" },
            { "17-Cm", "C4 D4 Eb4 F4 G4 Ab4 Bb4 C5 D5 Eb5 F5 G5 Ab5 Bb5 C6 D6 Eb6" },
            { "17-EME", "C4 D4 E4 F4 G#4 A4 B4 C5 D5 E5 F5 G#5 A5 B5 C6 D6 E6" },
            { "20-C", "G3 A3 B3 C4 D4 E4 F4 G4 A4 B4 C5 D5 E5 F5 G5 A5 B5 C6 D6 E6" },
            { "21-C", "F3 G3 A3 B3 C4 D4 E4 F4 G4 A4 B4 C5 D5 E5 F5 G5 A5 B5 C6 D6 E6" },
            { "21-F", "F3 G3 A3 Bb3 C4 D4 E4 F4 G4 A4 Bb4 C5 D5 E5 F5 G5 A5 Bb5 C6 D6 E6" }
        };

        /// <summary>
        /// The samples C2.wav to C6.wav, one an octave.
        /// </summary>
        private readonly Sound[] Sounds = new Sound[5];
        /// <summary>
        /// As Sound.Play reads it: T1 = 0 starts each note at full level (L1 100%), it falls to 60%
        /// at step T2 * 2 = 100 and to 0 at step T3 * 2 = 200, and then the instance is stopped.
        /// Each step lasts the sample's Duration / 200 ms, so a note fades out over about one
        /// sample length.
        /// </summary>
        private readonly Envelope EG = new Envelope { T1 = 0, L1 = 100, T2 = 50, L2 = 60, T3 = 100, L3 = 0 };

        public Main() {
            InitializeComponent();
            // Sound checks a relative name from the current folder, and TitleContainer opens it
            // from the program's folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // Sounds[i] holds C(i + 2).wav, so a note's index is its octave minus 2: Sounds[0] is
            // C2.wav and Sounds[4] is C6.wav.
            for (int i = 0; i < Sounds.Length; i++) {
                Sounds[i] = new Sound(Path.Combine("Sounds", "C" + (i + 2) + ".wav"));
            }
            // cbNoteValue's items must follow the order of Glob.NoteChars, since EditCell also
            // maps the selected index back through NoteChars.
            cbNoteValue.SelectedIndex = Glob.NoteChars.IndexOf('q');
            Glob.InitNoteLists();
            Glob.GeneratePitchTables();
            // SetVolume comes after LoadOptions, so it uses PlayingVolume as it stands once the
            // options are loaded.
            Glob.LoadOptions();
            Sound.SetVolume(Glob.PlayingVolume);
            Glob.Init();
            ShowScore();
        }

        private void Main_FormClosed(object sender, FormClosedEventArgs e) {
            // Stop makes the playback thread leave its loops; each Dispose then blocks until that
            // sample's instance threads have removed their instances.
            Glob.Stop = true;
            foreach (Sound Sample in Sounds) {
                Sample.Dispose();
            }
        }

        /// <summary>
        /// Plays a note such as "D#5" on its octave's sample. A note in octave 4 may use C5.wav an
        /// octave lower.
        /// </summary>
        private void PlayNote(string Note) {
            // "D#5" gives Name "D#" and Octave 5 and plays on Sounds[3], C5.wav; "G3" plays on
            // Sounds[1], C3.wav. Only the last char is read as the octave, so octaves 2 to 6 map
            // onto the five samples.
            string Name = Note.Substring(0, Note.Length - 1);
            int Octave = Note[Note.Length - 1] - '0';
            // With Lower set, an octave-4 note plays on Sounds[3] (C5.wav) instead of Sounds[2],
            // and NoteToPitch is told so through its flag.
            bool Lower = Octave == 4 && Glob.UseC5wavAlsoForC4scale;
            Sounds[(Lower ? 5 : Octave) - 2].Play(1, 0, Glob.NoteToPitch(Name, Lower), EG);
        }

        /// <summary>
        /// Strikes the notes of a row. When SkipTied is set, a note tied from the row before in
        /// time (the tie flag of Row + 1) keeps sounding, as MIDI.WritePattern has it.
        /// </summary>
        private void PlayRow(int Row, bool SkipTied) {
            string Data = Glob.ScoreData[Row];
            // Row + 1 is the row before in time; when it carries the tie flag, its notes run on
            // into this row.
            bool Tied = SkipTied && Row + 1 < Glob.ScoreData.Count && Glob.ScoreData[Row + 1].EndsWith("T");
            // Index 0 is the triplet mark and the last index the tie flag, so c runs over the
            // tines only, and tine c is Glob.Notes[c - 1].
            for (int c = 1; c < Data.Length - 1; c++) {
                // A note is skipped only when the tie applies and the same tine also holds a note
                // in Row + 1; any other note in the row is struck again.
                if (Glob.NoteChars.IndexOf(Data[c]) >= 0 && !(Tied && Glob.NoteChars.IndexOf(Glob.ScoreData[Row + 1][c]) >= 0)) {
                    PlayNote(Glob.Notes[c - 1]);
                }
            }
        }

        private void miPlay_Click(object sender, EventArgs e) {
            // A second click while playing only asks the running thread to stop.
            if (Glob.Playing) {
                Glob.Stop = true;
                return;
            }
            List<int> Selected = SelectedRows();
            // Playback starts from the last row, the first in time, or from the highest selected
            // index, the earliest selected row in time.
            int Start = Glob.AlwaysPlayFromBeginning || Selected.Count == 0 ? Glob.ScoreData.Count - 1 : Selected.Last();
            // The start row is written before the thread and the timer start, so the first tick
            // already selects it.
            lock (Glob.LockCurrentPosition) {
                Glob.CurrentPosition = Start;
            }
            Glob.Stop = false;
            // Playing is set here and not in the thread, so a tick that comes before the thread
            // runs does not stop the timer.
            Glob.Playing = true;
            // A background thread does not keep the process alive once the form has closed.
            new Thread(() => PlayScore(Start)) { IsBackground = true }.Start();
            tmPlay.Start();
        }

        /// <summary>
        /// Counts off, then plays from Start up to row 0, the last row in time.
        /// </summary>
        private void PlayScore(int Start) {
            // TimeSignature1 is a combo index, so index 0 means 2 beats a bar and index 2 means 4.
            // At tempo 120, BeatMs is 500.
            int Beats = Glob.TimeSignature1 + 2;
            double BeatMs = 60000.0 / Glob.Tempo;
            Stopwatch Clock = Stopwatch.StartNew();
            double Time = 0;
            // Time is a target counted from the clock's start rather than a delay, so the
            // overshoot of Thread.Sleep does not add up from row to row. A Stop ends the wait at
            // once.
            void Wait(double Ms) {
                Time += Ms;
                while (Clock.Elapsed.TotalMilliseconds < Time && !Glob.Stop) {
                    Thread.Sleep(1);
                }
            }
            // The count-off strikes C6.wav at its own pitch CountOffBars * Beats times, one beat
            // apart.
            for (Glob.CountOff = Glob.CountOffBars * Beats; Glob.CountOff > 0 && !Glob.Stop; Glob.CountOff--) {
                Sounds[4].Play(1, 0, 0, EG);
                Wait(BeatMs);
            }
            for (int r = Start; r >= 0 && !Glob.Stop; r--) {
                lock (Glob.LockCurrentPosition) {
                    Glob.CurrentPosition = r;
                }
                int Value = Glob.RowValueData(r);
                // A row whose RowValueData is 0 is passed at once, without striking anything.
                if (Value > 0) {
                    PlayRow(r, true);
                    // MeasureValue() / Beats is the value of one beat, in integer division. If
                    // MeasureValue() were 48 with 4 beats, a beat would be 12, so a row of value 6
                    // waits 6 * 500 / 12 = 250 ms at tempo 120.
                    Wait(Value * BeatMs / (Glob.MeasureValue() / Beats));
                }
            }
            foreach (Sound Sample in Sounds) {
                // After a Stop, sounding notes fade in 1 ms steps; at the natural end they get the
                // slower 5 ms release.
                if (Glob.Stop) Sample.StopFast();
                else Sample.Stop();
            }
            // Playing is cleared last, so the timer's final read of CurrentPosition comes after
            // the thread's last write.
            Glob.Playing = false;
        }

        private void tmPlay_Tick(object sender, EventArgs e) {
            // Playing is read first: once it is false, the position read after it is the last.
            bool Done = !Glob.Playing;
            int Position;
            lock (Glob.LockCurrentPosition) {
                Position = Glob.CurrentPosition;
            }
            // The selection is changed only when it differs from the row being played. Position <
            // RowCount keeps a row deleted during playback from being indexed.
            if (Position < dgvScore.RowCount && !(dgvScore.SelectedRows.Count == 1 && dgvScore.SelectedRows[0].Index == Position)) {
                dgvScore.ClearSelection();
                dgvScore.Rows[Position].Selected = true;
                Glob.MakeVisible(dgvScore, Position, Glob.ScrollMode);
            }
            // The timer stops only after one more selection update past the end, so the last row
            // played stays selected.
            if (Done) tmPlay.Stop();
        }

        private void dgvScore_SelectionChanged(object sender, EventArgs e) {
            // tmPlay.Enabled is true during playback; this keeps the selection changes made by
            // tmPlay_Tick from striking rows a second time.
            if (Glob.PlayNotesWhenSelectingRow && !tmPlay.Enabled && dgvScore.SelectedRows.Count == 1) {
                PlayRow(dgvScore.SelectedRows[0].Index, false);
            }
        }

        private void ShowTitle() {
            Text = Glob.Reverse(Glob.PrgName);
            // An empty name means the score has not been loaded from or saved to a file.
            if (Glob.KalimbaScoreFileName != "") {
                Text += " - " + Path.GetFileName(Glob.KalimbaScoreFileName);
            }
        }

        /// <summary>
        /// Rebuilds the grid from Glob: the triplet column, one column per tine and the tie
        /// column, so that a column's index is the index of its char in a row string.
        /// </summary>
        private void ShowScore() {
            ShowTitle();
            dgvScore.RowCount = 0;
            dgvScore.Columns.Clear();
            // The column count is Notes.Count + 2, matching the length of the row strings that
            // miNew, miInsertRow and miPaste create.
            dgvScore.Columns.Add("Triplet", "");
            foreach (string Note in Glob.Notes) {
                dgvScore.Columns.Add(Note, Note);
            }
            dgvScore.Columns.Add("Tie", "Tie");
            foreach (DataGridViewColumn Column in dgvScore.Columns) {
                Column.Width = 36;
                Column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // DataGridView refuses a nonzero RowCount while it has no columns, so the rows are set
            // only after the columns are built. The cell text then comes from CellValueNeeded.
            dgvScore.RowCount = Glob.ScoreData.Count;
            ShowShading();
            dgvScore.ClearSelection();
            tbMusicTitle.Text = Glob.MusicTitle;
            tbComposer.Text = Glob.Composer;
            tbTempo.Text = Glob.Tempo.ToString();
            // The combos' indexes hold the signature values themselves, as PlayScore's Beats
            // shows.
            cbTimeSignature1.SelectedIndex = Glob.TimeSignature1;
            cbTimeSignature2.SelectedIndex = Glob.TimeSignature2;
        }

        private void ShowRows() {
            dgvScore.RowCount = Glob.ScoreData.Count;
            // In virtual mode the values are read on paint, so a redraw shows the changed
            // ScoreData.
            dgvScore.Invalidate();
        }

        /// <summary>
        /// The rows at which a bar is complete, in time order: the sum of RowValueData from the
        /// last row upward reaches a multiple of MeasureValue there.
        /// </summary>
        internal static List<int> BarEnds() {
            List<int> Ends = new List<int>();
            int Sum = 0;
            // Rows are scanned from the last one, the first in time. If MeasureValue() were 48 and
            // the rows from the bottom had the values 24, 24 and 12, the sum would reach 48 at the
            // second row, so that row would end the first bar.
            for (int r = Glob.ScoreData.Count - 1; r >= 0; r--) {
                int Value = Glob.RowValueData(r);
                Sum += Value;
                // The Value > 0 test keeps the zero-value rows that follow a bar end from marking
                // bar ends as well.
                if (Value > 0 && Sum % Glob.MeasureValue() == 0) {
                    Ends.Add(r);
                }
            }
            return Ends;
        }

        private List<int> SelectedRows() {
            return dgvScore.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(r => r).ToList();
        }

        private void dgvScore_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
            if (BarEnds().Contains(e.RowIndex)) {
                // The line goes on the row's top edge, because the rows above it come later in
                // time; it separates this bar's last row from the next bar. Its length covers the
                // row header and every column.
                int Right = e.RowBounds.Left + dgvScore.RowHeadersWidth + dgvScore.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width);
                e.Graphics.DrawLine(Pens.Black, e.RowBounds.Left, e.RowBounds.Top, Right, e.RowBounds.Top);
            }
        }

        private void dgvScore_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0) {
                // The group's └ row lies TripletPos - 1 rows below.
                int Pos = Glob.TripletPos(Glob.ScoreData[e.RowIndex].Substring(0, 1));
                // A mark's TripletPos of 0 means no mark; any other value leads to the group's └
                // row, whose data CheckTripletData judges.
                if (Pos > 0 && !Glob.CheckTripletData(e.RowIndex + Pos - 1)) {
                    e.CellStyle.BackColor = Color.Red;
                }
            }
        }

        private void dgvScore_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.Button == MouseButtons.Left && e.RowIndex >= 0 && e.ColumnIndex >= 0) {
                // Alt held with the click makes EditCell keep the note value already in the row.
                EditCell(e.RowIndex, e.ColumnIndex, (ModifierKeys & Keys.Alt) == Keys.Alt);
            }
        }

        private void SetTripletMark(int Row, char Mark) {
            // The bounds check lets a group near either end of the score be cleared or marked
            // without going out of range.
            if (Row >= 0 && Row < Glob.ScoreData.Count) {
                Glob.ScoreData[Row] = Mark + Glob.ScoreData[Row].Substring(1);
            }
        }

        /// <summary>
        /// A left click in a cell, as TipsForm tells it. A row holds a chord or one rest.
        /// </summary>
        internal void EditCell(int Row, int Column, bool Alt) {
            char[] Data = Glob.ScoreData[Row].ToCharArray();
            int Last = Data.Length - 1;
            // Column 0 toggles a triplet group of three rows. For a mark with TripletPos 2 on row
            // 5, the loop clears rows 6, 5 and 4, the └ row and the two above it.
            if (Column == 0) {
                int Pos = Glob.TripletPos(Data[0].ToString());
                if (Pos > 0) {
                    for (int r = Row + Pos - 1; r > Row + Pos - 4; r--) {
                        SetTripletMark(r, '-');
                    }
                } else if (Row >= 2) {
                    SetTripletMark(Row, '└');
                    SetTripletMark(Row - 1, '3');
                    SetTripletMark(Row - 2, '┌');
                }
                dgvScore.Invalidate();
                return;
            }
            if (Column == Last) {
                // The last column toggles the tie flag between T and -.
                Data[Last] = Data[Last] == 'T' ? '-' : 'T';
            } else if (Data[Column] != '-') {
                // A click on a filled cell clears it, whether it holds a note or a rest.
                Data[Column] = '-';
            } else if (cbRest.Checked) {
                // A rest's char is the upper case of the note value's char.
                char Rest = char.ToUpper(Glob.NoteChars[cbNoteValue.SelectedIndex]);
                // The double-dotted values have no rest.
                if (Glob.RestChars.IndexOf(Rest) < 0) return;
                // A rest fills the whole row, so every tine cell is cleared first.
                for (int c = 1; c < Last; c++) {
                    Data[c] = '-';
                }
                Data[Column] = Rest;
            } else {
                char Note = Glob.NoteChars[cbNoteValue.SelectedIndex];
                // With Alt, Note takes the value of a note already in the row in place of the
                // combo's value.
                for (int c = 1; c < Last && Alt; c++) {
                    if (Glob.NoteChars.IndexOf(Data[c]) >= 0) Note = Data[c];
                }
                for (int c = 1; c < Last; c++) {
                    // Every note in the row is set to the same value, and any other char, such as
                    // a rest, is cleared, so a chord keeps one value and never mixes with a rest.
                    if (Data[c] != '-') Data[c] = Glob.NoteChars.IndexOf(Data[c]) >= 0 ? Note : '-';
                }
                Data[Column] = Note;
                if (Glob.PlayNoteWhenEnteringIt) PlayNote(Glob.Notes[Column - 1]);
            }
            Glob.ScoreData[Row] = new string(Data);
            dgvScore.Invalidate();
        }

        /// <summary>
        /// A double click on a tine's column header toggles its shading. Mono raises no
        /// ColumnHeaderMouseDoubleClick, so this hit-tests the grid's own double click.
        /// </summary>
        private void dgvScore_MouseDoubleClick(object sender, MouseEventArgs e) {
            DataGridView.HitTestInfo Hit = dgvScore.HitTest(e.X, e.Y);
            if (Hit.Type == DataGridViewHitTestType.ColumnHeader && Hit.ColumnIndex >= 1 && Hit.ColumnIndex <= Glob.Notes.Count) {
                char[] Shading = Glob.Shading.ToCharArray();
                // Glob.Shading holds one char per tine, and column c is tine c - 1; any char other
                // than '1' becomes '1'.
                Shading[Hit.ColumnIndex - 1] = Shading[Hit.ColumnIndex - 1] == '1' ? '0' : '1';
                Glob.Shading = new string(Shading);
                ShowShading();
            }
        }

        private void miInsertRow_Click(object sender, EventArgs e) {
            // With no row selected, FirstOrDefault gives 0. The blank row goes in at the first
            // selected index, above that row and so after it in time.
            Glob.ScoreData.Insert(SelectedRows().FirstOrDefault(), new string('-', Glob.Notes.Count + 2));
            ShowRows();
        }

        private void miDeleteRow_Click(object sender, EventArgs e) {
            // Rows are removed from the highest index down, so each removal leaves the indexes
            // still to be removed unchanged.
            foreach (int Row in SelectedRows().OrderByDescending(r => r)) {
                Glob.ScoreData.RemoveAt(Row);
            }
            dgvScore.ClearSelection();
            ShowRows();
        }

        private void miCopy_Click(object sender, EventArgs e) {
            // The copy holds the row strings in ascending index order.
            Glob.CopyData = SelectedRows().Select(r => Glob.ScoreData[r]).ToList();
        }

        private void miPaste_Click(object sender, EventArgs e) {
            // Only copies of the current row length are pasted, which drops rows copied from a
            // score with a different tine count. They go in at the first selected index, or 0.
            Glob.ScoreData.InsertRange(SelectedRows().FirstOrDefault(), Glob.CopyData.Where(d => d.Length == Glob.Notes.Count + 2));
            ShowRows();
        }

        private void tbMusicTitle_TextChanged(object sender, EventArgs e) {
            Glob.MusicTitle = tbMusicTitle.Text;
        }

        private void tbComposer_TextChanged(object sender, EventArgs e) {
            Glob.Composer = tbComposer.Text;
        }

        private void tbTempo_TextChanged(object sender, EventArgs e) {
            // Text that does not parse, or a value of 0 or below, keeps the old tempo, so
            // PlayScore never divides by a zero tempo.
            if (int.TryParse(tbTempo.Text, out int Tempo) && Tempo > 0) {
                Glob.Tempo = Tempo;
            }
        }

        private void cbTimeSignature1_SelectedIndexChanged(object sender, EventArgs e) {
            Glob.TimeSignature1 = cbTimeSignature1.SelectedIndex;
            // The repaint makes RowPostPaint redraw the bar lines from BarEnds.
            dgvScore.Invalidate();
        }

        private void cbTimeSignature2_SelectedIndexChanged(object sender, EventArgs e) {
            Glob.TimeSignature2 = cbTimeSignature2.SelectedIndex;
            dgvScore.Invalidate();
        }

        private void ShowShading() {
            for (int c = 1; c <= Glob.Notes.Count; c++) {
                // Column c shows tine c - 1. Shaded tines take the colour from TineShadingColor,
                // and the header of LowestTone is marked orange when MarkLowestTone is set.
                dgvScore.Columns[c].DefaultCellStyle.BackColor = Glob.Shading[c - 1] == '1' ? Glob.NumberToShadingColor(Glob.TineShadingColor) : Color.Empty;
                dgvScore.Columns[c].HeaderCell.Style.BackColor = Glob.MarkLowestTone && Glob.LowestTone() == c - 1 ? Color.Orange : Color.Empty;
            }
            dgvScore.Invalidate();
        }

        private void dgvScore_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
            // A grid column's index is its char's index in the row string, and '-' shows as an
            // empty cell.
            char c = Glob.ScoreData[e.RowIndex][e.ColumnIndex];
            e.Value = c == '-' ? "" : c.ToString();
        }

        private void miNew_Click(object sender, EventArgs e) {
            using (NewForm Form = new NewForm()) {
                if (Form.ShowDialog() == DialogResult.OK) {
                    Glob.Init();
                    if (Form.configure) {
                        Glob.Notes.AddRange(Form.NoteList);
                    } else {
                        // n1 goes in the middle, then n2 to its left, n3 to its right, and so on.
                        string[] Notes = Presets[Form.preset].Split(' ');
                        for (int i = 0; i < Notes.Length; i++) {
                            if (i % 2 == 1) Glob.Notes.Insert(0, Notes[i]);
                            else Glob.Notes.Add(Notes[i]);
                        }
                    }
                    // A new score starts with 16 blank rows and no tine shaded.
                    for (int r = 0; r < 16; r++) {
                        Glob.ScoreData.Add(new string('-', Glob.Notes.Count + 2));
                    }
                    Glob.Shading = new string('0', Glob.Notes.Count);
                    ShowScore();
                }
            }
        }

        private void miOpen_Click(object sender, EventArgs e) {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "KalimbaScore files (*.kss)|*.kss";
            if (ofd.ShowDialog() == DialogResult.OK) {
                OpenScore(ofd.FileName);
            }
        }

        internal void OpenScore(string FileName) {
            // CheckFile is asked first, and only on success is the score loaded and the name
            // taken.
            if (Glob.CheckFile(false, FileName, ".kss")) {
                Glob.LoadScore(FileName);
                // LoadScore's Init clears the name.
                Glob.KalimbaScoreFileName = FileName;
                ShowScore();
            }
        }

        private void miSave_Click(object sender, EventArgs e) {
            if (Glob.KalimbaScoreFileName == "") {
                // A score with no file name is saved through Save As.
                miSaveAs_Click(sender, e);
            } else {
                Glob.SaveScore(Glob.KalimbaScoreFileName);
            }
        }

        private void miSaveAs_Click(object sender, EventArgs e) {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "KalimbaScore files (*.kss)|*.kss";
            if (sfd.ShowDialog() == DialogResult.OK) {
                SaveScoreAs(sfd.FileName);
            }
        }

        internal void SaveScoreAs(string FileName) {
            if (Glob.CheckFile(true, FileName, ".kss")) {
                Glob.SaveScore(FileName);
                // The name is taken only after a successful save.
                Glob.KalimbaScoreFileName = FileName;
                ShowTitle();
            }
        }

        private void miExportMIDI_Click(object sender, EventArgs e) {
            if (!Glob.CheckRegistration()) {
                MessageBox.Show(Glob.Reverse(Glob.MsgRegisteredCommand));
                return;
            }
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "MIDI files (*.mid)|*.mid";
            if (sfd.ShowDialog() == DialogResult.OK && Glob.CheckFile(true, sfd.FileName, ".mid")) {
                // An empty result means the export succeeded; any other text is shown as the
                // error.
                string Result = MIDI.ExportMIDI(sfd.FileName);
                if (Result != "") MessageBox.Show(Result, "Error");
            }
        }

        private void miPrint_Click(object sender, EventArgs e) {
            using (PrintForm Form = new PrintForm()) {
                Form.ShowDialog();
            }
        }

        private void miExit_Click(object sender, EventArgs e) {
            Close();
        }

        private void miOptions_Click(object sender, EventArgs e) {
            using (OptionsForm Form = new OptionsForm()) {
                if (Form.ShowDialog() == DialogResult.OK) {
                    // The volume is set again, since the dialog may have changed PlayingVolume.
                    Sound.SetVolume(Glob.PlayingVolume);
                    // The shading colour may have changed.
                    ShowShading();
                }
            }
        }

        private void miTips_Click(object sender, EventArgs e) {
            using (TipsForm Form = new TipsForm()) {
                Form.ShowDialog();
            }
        }
    }

    /// <summary>
    /// Reads a WAV file by a fixed header layout, skipping the RIFF and fmt chunk headers and a
    /// cbSize extension when the fmt chunk is 18 bytes long, then takes the next chunk as the
    /// sample data. The data goes to SoundEffect, which takes 16-bit PCM, together with the channel
    /// count and sample rate. If the file is missing or SoundEffect rejects the data, soundEffect
    /// stays null and every Play of this Sound is silent.
    /// </summary>
    internal class Sound {
        private SoundEffect soundEffect = null;
        private List<SoundEffectInstanceFGHB> SoundEffectInstances = new List<SoundEffectInstanceFGHB>();
        private readonly object LockInstanceList = new object();

        public Sound(string fileName) {
            if ((fileName != "") && (File.Exists(fileName))) {
                int SampleRate;
                int Channel;
                byte[] Buffer;
                int Size;
                BinaryReader Reader = new BinaryReader(TitleContainer.OpenStream(fileName));
                Reader.ReadInt32();
                Reader.ReadInt32();
                Reader.ReadInt32();
                Reader.ReadInt32();
                int FmtLength = Reader.ReadInt32();
                Reader.ReadInt16();
                Channel = Reader.ReadInt16();
                SampleRate = Reader.ReadInt32();
                Reader.ReadInt32();
                Reader.ReadInt16();
                Reader.ReadInt16();
                if (FmtLength == 18) {
                    int ExtraSize = Reader.ReadInt16();
                    Reader.ReadBytes(ExtraSize);
                }
                Reader.ReadInt32();
                Size = Reader.ReadInt32();
                Buffer = Reader.ReadBytes(Size);
                Reader.Close();
                try {
                    soundEffect = new SoundEffect(Buffer, SampleRate, (AudioChannels)Channel);
                } catch (Exception) {
                }
            }
        }

        ~Sound() {
            bool Empty = false;
            // StopFast makes every instance fade, then the loop waits until every instance thread
            // has removed an entry, and only then is the SoundEffect disposed.
            StopFast();
            while (!Empty) {
                lock (LockInstanceList) {
                    Empty = SoundEffectInstances.Count == 0;
                }
                Thread.Sleep(10);
            }
            if (soundEffect != null) {
                soundEffect.Dispose();
                soundEffect = null;
            }
        }

        public void Dispose() {
            bool Empty = false;
            StopFast();
            // With no instances listed, as when soundEffect is null, the loop ends after one 10 ms
            // sleep.
            while (!Empty) {
                lock (LockInstanceList) {
                    Empty = SoundEffectInstances.Count == 0;
                }
                Thread.Sleep(10);
            }
            if (soundEffect != null) {
                soundEffect.Dispose();
                soundEffect = null;
            }
        }

        public static int GetVolume() {
            // MasterVolume runs from 0 to 1 and is returned as a percent, 0 to 100.
            return (int)(SoundEffect.MasterVolume * 100);
        }

        public int NumberOfInstances() {
            return SoundEffectInstances.Count;
        }

        public void Play(float Volume, float Pan, float Pitch, Envelope EG ) {
            // The instance is listed before the thread starts, so that Stop, StopFast and Dispose
            // called right after Play find it and Dispose waits for it.
            SoundEffectInstanceFGHB Instance = new SoundEffectInstanceFGHB(soundEffect);
            if (soundEffect != null) {
                lock (LockInstanceList) {
                    SoundEffectInstances.Add(Instance);
                }
            }
            Thread Th = new Thread(() => {
                bool Removed = false;
                bool Flag = false;
                int Index,Step,Stage;
                // Stages: 1 rises to L1 by step T1 * 2, 2 moves to L2 by step T2 * 2, 3 moves to
                // L3 by step T3 * 2, 4 holds L3, 5 is Stop and 6 is StopFast. E1 to E3 spread each
                // level change evenly over the steps of its stage.
                double Interval = 10;
                double VS = 0;
                double E1 = 0;
                double E2 = 0;
                double E3 = 0;
                double LV1 = 0;
                double LV2 = 0;
                double LV3 = 0;
                double FV = 1;
                double SV = 1;
                if (soundEffect != null) {
                    LV1 = Volume * ((float)EG.L1 / 100);
                    LV2 = Volume * ((float)EG.L2 / 100);
                    LV3 = Volume * ((float)EG.L3 / 100);
                    if (EG.T1 > 0) {
                        E1 = LV1 / (EG.T1 * 2);
                    } else {
                        E1 = 0;
                    }
                    if (EG.T2 > EG.T1) {
                        E2 = (LV2 - LV1) / ((EG.T2 - EG.T1) * 2);
                    } else {
                        E2 = 0;
                    }
                    if (EG.T3 > EG.T2) {
                        E3 = (LV3 - LV2) / ((EG.T3 - EG.T2) * 2);
                    } else {
                        E3 = 0;
                    }
                    SV = 0;
                    if (EG.T1 == 0) {
                        SV = LV1;
                    }
                    // Each step lasts 1/200 of the sample's duration, so a stage's T counts units
                    // of two steps.
                    Interval = soundEffect.Duration.TotalMilliseconds / 200;
                    Instance.SND.Volume = (float)SV;
                    Instance.SND.Pan = Pan;
                    Instance.SND.Pitch = Pitch;
                    Instance.SND.Play();
                    FV = SV;
                    VS = E1;
                    Step = 0;
                    Stage = 1;
                    while (Instance.SND.State == SoundState.Playing) {
                        Flag = false;
                        if (Instance.Stop) {
                            // StopFast is tested after Stop, so when both are set the fast fade
                            // wins. Stages 5 and 6 match none of the stage-change tests, so they
                            // last until the volume reaches 0.
                            Stage = 5;
                        }
                        if (Instance.StopFast) {
                            Stage = 6;
                        }
                        // On step 1 and on each stage change the level is not advanced, so a new
                        // stage starts exactly at its target level.
                        if (Step == 1) {
                            Flag = true;
                        }
                        // With T1 = 0 this fires on step 0, and the note skips the rise and starts
                        // at L1.
                        if ((Step == EG.T1 * 2) && (Stage == 1)) {
                            FV = LV1;
                            VS = E2;
                            Stage = 2;
                            Flag = true;
                        }
                        if ((Step == EG.T2 * 2) && (Stage == 2)) {
                            FV = LV2;
                            VS = E3;
                            Stage = 3;
                            Flag = true;
                        }
                        if ((Step == EG.T3 * 2) && (Stage == 3)) {
                            FV = LV3;
                            VS = 0;
                            Stage = 4;
                            Flag = true;
                        }
                        if (Stage == 5) {
                            // A fade falls 0.01 a step: from full volume that is 100 steps, about
                            // 500 ms for Stop and about 100 ms for StopFast, plus sleep overshoot.
                            VS = -0.01f;
                            Interval = 5;
                        }
                        if (Stage == 6) {
                            VS = -0.01f;
                            Interval = 1;
                        }
                        if (!Flag) {
                            FV = FV + VS;
                        }
                        Thread.Sleep((int)Math.Round(Interval));
                        // The level is kept between 0 and 1 before it is applied to the instance.
                        if (FV < 0) {
                            FV = 0;
                        }
                        if (FV > 1) {
                            FV = 1;
                        }
                        Instance.SND.Volume = (float)FV;
                        Step++;
                        // From stage 4 on, a level of 0 stops the instance and ends the loop. A
                        // nonzero L3 leaves the note sounding until the sample ends.
                        if (Stage > 3 && FV == 0 && Instance.SND.State != SoundState.Stopped) {
                            Instance.SND.Stop();
                        }
                    }
                    Instance.SND.Dispose();
                    Instance.SND = null;
                    // Each thread marks its own instance Ready and then removes the first Ready
                    // entry it finds, which need not be its own; one entry goes per finished
                    // thread, so the list still empties.
                    Instance.Ready = true;
                    Index = 0;
                    Removed = false;
                    lock (LockInstanceList) {
                        while (!Removed && Index < SoundEffectInstances.Count) {
                            if (SoundEffectInstances[Index].Ready) {
                                SoundEffectInstances.RemoveAt(Index);
                                Removed = true;
                            }
                            Index++;
                        }
                    }
                }
            });
            Th.Start();
        }

        public static void SetVolume(int vol) {
            // MasterVolume applies to all SoundEffects at once, so this sets the volume of every
            // Sound.
            SoundEffect.MasterVolume = (float)vol / 100;
        }

        public void Stop() {
            lock (LockInstanceList) {
                for (int i = 0; i < SoundEffectInstances.Count; i++) {
                    // The flag is read by each instance's thread at its next step; Stop returns at
                    // once without waiting for the fade.
                    SoundEffectInstances[i].Stop = true;
                }
            }
        }

        public void StopFast() {
            lock (LockInstanceList) {
                for (int i = 0; i < SoundEffectInstances.Count; i++) {
                    // As in Stop, only the flag is set here; the instance threads carry out the
                    // fade.
                    SoundEffectInstances[i].StopFast = true;
                }
            }
        }
    }

    /// <summary>
    /// Holds one playing instance and its flags, shared by Sound and the thread that plays it. Stop
    /// and StopFast are written under Sound's lock and read by the thread without it; Ready marks
    /// the instance as finished, so that an entry can be removed from the list.
    /// </summary>
    public class SoundEffectInstanceFGHB {
        public SoundEffectInstance SND = null;
        public bool Ready = false;
        public bool Stop = false;
        public bool StopFast = false;

        // Constructor
        public SoundEffectInstanceFGHB(SoundEffect SE) {
            if (SE != null) {
                SND = SE.CreateInstance();
            }
        }

        // Method
        public void Dispose() {
            SND.Dispose();
        }
    }
}

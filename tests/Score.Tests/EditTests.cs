/*
 * Drives the score window's editing paths directly and checks Glob.ScoreData and the grid after
 * each step. Each test starts from preset 0 through File > New, so the score holds 16 rows of nine
 * characters: position 0 is the triplet column, 1 to 7 the tines and 8 the tie, matching grid
 * columns 0 to 8. Cell edits go through main.EditCell after Select sets the note value and rest
 * box, menu commands act on the rows Menu selects, and private grid handlers are reached by
 * reflection through MethodInvoke.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace KalimbaScore.Tests {
    public class EditTests : WindowTests {
        private readonly DataGridView grid;

        public EditTests() {
            MainTests.NewPreset(main, 0);
            grid = Ui.Field<DataGridView>(main, "dgvScore");
        }

        /// <summary>
        /// A note value is chosen by its position in Glob.NoteChars; with rest true the edit is
        /// stored as a rest, which the data holds as the upper-case letter.
        /// </summary>
        private void Select(char note, bool rest = false) {
            Ui.Field<ComboBox>(main, "cbNoteValue").SelectedIndex = Glob.NoteChars.IndexOf(note);
            Ui.Field<CheckBox>(main, "cbRest").Checked = rest;
        }

        /// <summary>
        /// The selection is cleared first so the command acts on exactly the given rows.
        /// </summary>
        private void Menu(string item, params int[] rows) {
            grid.ClearSelection();
            foreach (int r in rows) grid.Rows[r].Selected = true;
            Ui.Click(Ui.Field<ToolStripMenuItem>(main, item));
        }

        [Fact]
        public void ANoteMakesTheRowAChordOfItsValueAndAFullCellClears() {
            // A rest fills its cell in upper case; a note then replaces the whole row, so the rest
            // is gone.
            Select('q', rest: true);
            main.EditCell(15, 2, false);
            Assert.Equal("--Q------", Glob.ScoreData[15]);
            Select('q');
            main.EditCell(15, 1, false);
            Assert.Equal("-q-------", Glob.ScoreData[15]);
            // An eighth beside the quarter turns the row into a chord of eighths, and editing a
            // cell that already holds a note clears only that cell.
            Select('e');
            main.EditCell(15, 3, false);
            Assert.Equal("-e-e-----", Glob.ScoreData[15]);
            main.EditCell(15, 1, false);
            Assert.Equal("---e-----", Glob.ScoreData[15]);
            Assert.Equal("e", grid.Rows[15].Cells[3].Value);
            Assert.Equal("", grid.Rows[15].Cells[1].Value);
        }

        [Fact]
        public void AltTakesTheRowsNoteAndARestClearsTheRow() {
            Select('e');
            main.EditCell(15, 1, false);
            // With the third argument true the selected h is not used: the new note takes the
            // row's eighth.
            Select('h');
            main.EditCell(15, 4, true);
            Assert.Equal("-e--e----", Glob.ScoreData[15]);
            // A ':' rest leaves the row as it was, while an h rest on a row of notes clears it
            // down to that rest.
            Select(':', rest: true);
            main.EditCell(15, 2, false);
            Assert.Equal("-e--e----", Glob.ScoreData[15]);
            Select('h', rest: true);
            main.EditCell(15, 2, false);
            Assert.Equal("--H------", Glob.ScoreData[15]);
        }

        [Fact]
        public void TheTripletColumnMarksAndClearsAGroupAndTheTieColumnToggles() {
            // Clicking row 1's triplet cell leaves it '-', while row 15 marks rows 13 to 15 with
            // the group signs, read in row order.
            main.EditCell(1, 0, false);
            Assert.Equal('-', Glob.ScoreData[1][0]);
            main.EditCell(15, 0, false);
            Assert.Equal("┌3└", new string(Glob.ScoreData.Skip(13).Select(r => r[0]).ToArray()));
            // The group is red while its rows are empty and loses that colour once all three hold
            // eighths; clicking its middle row then removes the whole group.
            Assert.Equal(System.Drawing.Color.Red, TripletColour(14));
            Select('e');
            for (int r = 13; r <= 15; r++) main.EditCell(r, 1, false);
            Assert.NotEqual(System.Drawing.Color.Red, TripletColour(14));
            main.EditCell(14, 0, false);
            Assert.All(Glob.ScoreData, r => Assert.Equal('-', r[0]));
            main.EditCell(15, 8, false);
            Assert.Equal('T', Glob.ScoreData[15][8]);
            main.EditCell(15, 8, false);
            Assert.Equal('-', Glob.ScoreData[15][8]);
        }

        /// <summary>
        /// Runs the CellFormatting handler for a row's triplet cell with a fresh style and returns
        /// the back colour it set.
        /// </summary>
        private System.Drawing.Color TripletColour(int row) {
            var e = new DataGridViewCellFormattingEventArgs(0, row, "", typeof(string), new DataGridViewCellStyle());
            MethodInvoke("dgvScore_CellFormatting", e);
            return e.CellStyle.BackColor;
        }

        [Fact]
        public void BarLinesFallWhereTheSumReachesAMeasure() {
            // Three halves, then two quarters: the preset's signature ends bars at row 14 (two
            // halves) and row 11 (half plus two quarters); time-signature index 0 makes one half a
            // full bar, so rows 15, 14 and 13 each end one and the quarters end the last at 11.
            Select('h');
            main.EditCell(15, 1, false);
            main.EditCell(14, 1, false);
            main.EditCell(13, 1, false);
            Select('q');
            main.EditCell(12, 1, false);
            main.EditCell(11, 1, false);
            Assert.Equal(new[] { 14, 11 }, Main.BarEnds());
            Ui.Field<ComboBox>(main, "cbTimeSignature1").SelectedIndex = 0;
            Assert.Equal(new[] { 15, 14, 13, 11 }, Main.BarEnds());
        }

        [Fact]
        public void TheEditMenuInsertsDeletesCopiesAndPastesRows() {
            // Pasting rows 14 and 15 at row 0 inserts them there in row order and pushes the rest
            // down, so the grid grows from 16 to 18 rows.
            Glob.ScoreData[15] = "-q-------";
            Glob.ScoreData[14] = "--e------";
            Menu("miCopy", 14, 15);
            Menu("miPaste", 0);
            Assert.Equal(new[] { "--e------", "-q-------", "---------" }, Glob.ScoreData.Take(3));
            Assert.Equal(18, grid.RowCount);
            // With a three-character entry added to CopyData the next paste still grows the score
            // by only two rows, to 20.
            Glob.CopyData.Add("-q-");
            Menu("miPaste", 1);
            Assert.Equal(20, Glob.ScoreData.Count);
            // Inserting at row 1 adds a blank row there; deleting rows 0 and 2 leaves 19 rows with
            // that blank row first.
            Menu("miInsertRow", 1);
            Assert.Equal(new[] { "--e------", "---------", "--e------" }, Glob.ScoreData.Take(3));
            Menu("miDeleteRow", 0, 2);
            Assert.Equal(19, Glob.ScoreData.Count);
            Assert.Equal("---------", Glob.ScoreData[0]);
            Assert.Equal(19, grid.RowCount);
        }

        [Fact]
        public void DoubleClickingATineHeaderTogglesItsShading() {
            // Grid column 3 is the third tine, so a double-click on its header sets the third of
            // the seven shading digits and paints the column; a second double-click clears it.
            var header = grid.GetCellDisplayRectangle(3, -1, false);
            MethodInvoke("dgvScore_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, header.X + 5, header.Y + 5, 0));
            Assert.Equal("0010000", Glob.Shading);
            Assert.Equal(Glob.NumberToShadingColor(Glob.TineShadingColor), grid.Columns[3].DefaultCellStyle.BackColor);
            MethodInvoke("dgvScore_MouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, header.X + 5, header.Y + 5, 0));
            Assert.Equal("0000000", Glob.Shading);
        }

        /// <summary>
        /// Calls a private instance handler of the window with the grid as sender, as the event
        /// itself would.
        /// </summary>
        private void MethodInvoke(string handler, EventArgs e) {
            main.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(main, new object[] { grid, e });
        }

        [Fact]
        public void TheScoreFieldsWriteToGlob() {
            Ui.Field<TextBox>(main, "tbMusicTitle").Text = "Song";
            Ui.Field<TextBox>(main, "tbComposer").Text = "Me";
            Ui.Field<TextBox>(main, "tbTempo").Text = "140";
            Ui.Field<ComboBox>(main, "cbTimeSignature1").SelectedIndex = 1;
            Ui.Field<ComboBox>(main, "cbTimeSignature2").SelectedIndex = 2;
            Assert.Equal(("Song", "Me", 140, 1, 2), (Glob.MusicTitle, Glob.Composer, Glob.Tempo, Glob.TimeSignature1, Glob.TimeSignature2));
            Assert.Equal(18, Glob.MeasureValue());
        }
    }
}

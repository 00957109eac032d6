/*
 * Tests the File, Options and Tips menus of the main window by clicking menu items and answering
 * the dialogs they open through Ui.Answer. New and NewPreset are also used by the other test
 * classes to start each test from a fresh score.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace KalimbaScore.Tests {
    public class MainTests : WindowTests {

        /// <summary>
        /// Opens File > New and answers the dialog with OK after the given choice.
        /// </summary>
        internal static void New(Main main, Action<Form> choose) {
            Ui.Answer(() => Ui.Click(Ui.Field<ToolStripMenuItem>(main, "miNew")), f => {
                choose(f);
                Ui.Click(f, "btOK");
            });
        }

        /// <summary>
        /// The index picks a kalimba preset in the dialog's cbKalimba list.
        /// </summary>
        internal static void NewPreset(Main main, int index) {
            New(main, f => Ui.Find<ComboBox>(f, "cbKalimba").SelectedIndex = index);
        }

        private string[] Headers() {
            return Ui.Field<DataGridView>(main, "dgvScore").Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray();
        }

        [Fact]
        public void NewWithPresetPlacesTheNotesOutwardFromTheMiddle() {
            // Preset 0 puts C4 in the middle column and alternates outward, right then left; the
            // grid adds a blank triplet column and a Tie column around the seven tines, with 16
            // blank rows and no shading.
            NewPreset(main, 0);
            Assert.Equal(new[] { "C5", "G4", "D4", "C4", "E4", "A4", "D5" }, Glob.Notes);
            Assert.Equal(new[] { "", "C5", "G4", "D4", "C4", "E4", "A4", "D5", "Tie" }, Headers());
            Assert.Equal(16, Ui.Field<DataGridView>(main, "dgvScore").RowCount);
            Assert.All(Glob.ScoreData, r => Assert.Equal("---------", r));
            Assert.Equal("0000000", Glob.Shading);
        }

        [Fact]
        public void NewWithAConfiguredListKeepsItsOrder() {
            New(main, f => {
                // Notes added by hand keep the order they were added in, E4 then C4, not sorted.
                Ui.Find<ComboBox>(f, "cbNote").SelectedIndex = 4;
                Ui.Click(f, "btAdd");
                Ui.Find<ComboBox>(f, "cbNote").SelectedIndex = 0;
                Ui.Click(f, "btAdd");
            });
            Assert.Equal(new[] { "E4", "C4" }, Glob.Notes);
            Assert.Equal(new[] { "", "E4", "C4", "Tie" }, Headers());
        }

        [Fact]
        public void ASavedScoreOpensTheSame() {
            // Opening over a different preset must restore the data, the saved preset's notes,
            // title, tempo, shading and file name; saving puts the file name at the end of the
            // window title.
            NewPreset(main, 0);
            Glob.MusicTitle = "Song";
            Glob.Tempo = 90;
            Glob.Shading = "0010000";
            Glob.ScoreData[15] = "└--q----T";
            string name = Path.Combine(Path.GetTempPath(), "saved.kss");
            main.SaveScoreAs(name);
            Assert.EndsWith("saved.kss", main.Text);
            string[] saved = Glob.ScoreData.ToArray();

            NewPreset(main, 1);
            main.OpenScore(name);
            Assert.Equal(saved, Glob.ScoreData);
            Assert.Equal(new[] { "C5", "G4", "D4", "C4", "E4", "A4", "D5" }, Glob.Notes);
            Assert.Equal(("Song", 90, "0010000", name), (Glob.MusicTitle, Glob.Tempo, Glob.Shading, Glob.KalimbaScoreFileName));
            // The tie mark of the saved row shows again in grid column 8.
            Assert.Equal("T", Ui.Field<DataGridView>(main, "dgvScore").Rows[15].Cells[8].Value);
        }

        [Fact]
        public void OptionsRefusesAVolumeOutOfRangeAndChangesNothing() {
            Glob.PlayingVolume = 70;
            // The handlers answer in turn the options form with 150 entered, the message box that
            // follows OK, and the form again, which is cancelled.
            Ui.Answer(() => Ui.Click(Ui.Field<ToolStripMenuItem>(main, "miOptions")),
                f => {
                    Ui.Find<TextBox>(f, "tbPlayingVolume").Text = "150";
                    Ui.Click(f, "btOK");
                },
                box => box.Close(),
                f => Ui.Click(f, "btCancel"));
            Assert.Equal(70, Glob.PlayingVolume);
        }

        [Fact]
        public void TipsShowsTheTips() {
            string text = "";
            Ui.Answer(() => Ui.Click(Ui.Field<ToolStripMenuItem>(main, "miTips")), f => {
                text = Ui.Find<TextBox>(f, "tbTips").Text;
                f.Close();
            });
            Assert.StartsWith("Inserting Notes", text);
        }
    }
}

/*
 * Exercises the print form opened from File > Print: paging of exported pictures, checking of the
 * beam grouping field and automatic beaming. Each test starts from a preset-0 score and works
 * inside the form through InPrintForm, calling ApplySettings before reading results.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace KalimbaScore.Tests {
    public class PrintTests : WindowTests {

        public PrintTests() {
            MainTests.NewPreset(main, 0);
        }

        /// <summary>
        /// Opens File > Print / Export pictures and runs the step in it, then closes it.
        /// </summary>
        private void InPrintForm(Action<PrintForm> step, params Action<Form>[] more) {
            // With no extra handlers the step runs and the form closes at once; with some, only
            // the first answers the window the step opens, such as a message box, and the form is
            // closed after it.
            Ui.Answer(() => Ui.Click(Ui.Field<ToolStripMenuItem>(main, "miPrint")), more.Length == 0
                ? new Action<Form>[] { f => { step((PrintForm)f); f.Close(); } }
                : new Action<Form>[] { f => step((PrintForm)f), more[0], f => f.Close() });
        }

        [Fact]
        public void PicturesHoldWholeBarsAtTheirScale() {
            // Eighty quarter rows make 20 bars; at scale 50 a page holds nine bars (36 rows), so
            // pages start at rows 79, 43 and 7 with bars 1, 10 and 19.
            Glob.ScoreData.Clear();
            for (int r = 0; r < 80; r++) Glob.ScoreData.Add("-q-------");
            string name = Path.Combine(Path.GetTempPath(), "page.png");
            InPrintForm(f => {
                Ui.Find<NumericUpDown>(f, "nudScale").Value = 50;
                Assert.True(f.ApplySettings());
                f.ExportPictures(name);
                Assert.Equal(new[] { (79, 1), (43, 10), (7, 19) }, f.Pages.ConvertAll(p => (p.Row, p.Bar)));
            });
            // Pages are saved under the given name with _1, _2 and _3 added, each 397 by 561
            // pixels, and no fourth file appears.
            for (int i = 1; i <= 3; i++) {
                using (Image page = Image.FromFile(Path.Combine(Path.GetTempPath(), "page_" + i + ".png"))) {
                    Assert.Equal(new Size(397, 561), page.Size);
                }
            }
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "page_4.png")));
        }

        [Fact]
        public void ABadBeamGroupingIsRefusedAndAnEmptyOneTakesTheDefault() {
            // A grouping of 5 is refused with a message and the old value stays; an empty field is
            // accepted and stored empty, while BeamGrouping still reads 22.
            Glob.UserBeamGrouping = "22";
            InPrintForm(f => {
                Ui.Find<TextBox>(f, "tbBeamGrouping").Text = "5";
                Assert.False(f.ApplySettings());
                Assert.Equal("22", Glob.UserBeamGrouping);
            }, box => box.Close());
            InPrintForm(f => {
                Ui.Find<TextBox>(f, "tbBeamGrouping").Text = "";
                Assert.True(f.ApplySettings());
            });
            Assert.Equal(("", "22"), (Glob.UserBeamGrouping, Glob.BeamGrouping));
        }

        [Fact]
        public void TwoEighthsInOneBeatGetABeamAndTwoInDifferentBeatsDoNot() {
            // Rows 15 to 10 read quarter, four eighths, quarter: the first two eighths share the
            // second beat and are beamed, the next pair starts the third beat so no beam joins
            // rows 13 and 12, and without auto beaming row 14 has no beam.
            string[] rows = { "-q-------", "-e-------", "-e-------", "-e-------", "-e-------", "-q-------" };
            for (int i = 0; i < rows.Length; i++) Glob.ScoreData[15 - i] = rows[i];
            InPrintForm(f => {
                Ui.Find<CheckBox>(f, "cbAutoBeaming").Checked = true;
                Assert.True(f.ApplySettings());
                Assert.True(f.RowBeam(14, Main.BarEnds()).Beam1right);
                Assert.True(f.RowBeam(13, Main.BarEnds()).Beam1left);
                Assert.False(f.RowBeam(13, Main.BarEnds()).Beam1right);
                Assert.False(f.RowBeam(12, Main.BarEnds()).Beam1left);
                Ui.Find<CheckBox>(f, "cbAutoBeaming").Checked = false;
                Assert.True(f.ApplySettings());
                Assert.False(f.RowBeam(14, Main.BarEnds()).Beam1right);
            });
        }
    }
}

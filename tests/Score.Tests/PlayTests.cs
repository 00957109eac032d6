/*
 * Plays scores through the window's Play menu item in real time and watches the shared Glob state
 * while it runs: the current row, the count-off value and whether playing goes on. Play polls that
 * state, pumping window messages between reads, until Glob.Playing turns false or ten seconds
 * pass. The tests then check the rows visited, where the selection ends and how many instances
 * each octave's Sound holds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace KalimbaScore.Tests {
    /// <summary>
    /// Plays through OpenAL; the README's test command gives it a silent device that plays in real time.
    /// </summary>
    public class PlayTests : WindowTests {
        private readonly DataGridView grid;

        /// <summary>
        /// Tempo 600 keeps each run short, with no count-off, and play starts from the selected row
        /// unless a test turns AlwaysPlayFromBeginning on.
        /// </summary>
        public PlayTests() {
            MainTests.NewPreset(main, 0);
            grid = Ui.Field<DataGridView>(main, "dgvScore");
            Glob.AlwaysPlayFromBeginning = false;
            Glob.CountOffBars = 0;
            Glob.Tempo = 600;
        }

        /// <summary>
        /// Plays from the given selected row and records the positions and count-off values seen.
        /// </summary>
        private (List<int> Positions, List<int> CountOff) Play(int? selected, int stopAfterMs = -1) {
            var positions = new List<int>();
            var countOff = new List<int>();
            grid.ClearSelection();
            if (selected != null) grid.Rows[selected.Value].Selected = true;
            Ui.Click(Ui.Field<ToolStripMenuItem>(main, "miPlay"));
            Stopwatch clock = Stopwatch.StartNew();
            bool playing = true;
            // A value is recorded only when it differs from the last one, so each list holds each
            // change once; CurrentPosition is read under Glob.LockCurrentPosition.
            while (playing && clock.ElapsedMilliseconds < 10000) {
                playing = Glob.Playing;
                lock (Glob.LockCurrentPosition) {
                    if (positions.Count == 0 || positions[positions.Count - 1] != Glob.CurrentPosition) positions.Add(Glob.CurrentPosition);
                }
                if (countOff.Count == 0 || countOff[countOff.Count - 1] != Glob.CountOff) countOff.Add(Glob.CountOff);
                // Clicks btPlay once after stopAfterMs, then sets it to -1 so the button is not
                // pressed again.
                if (stopAfterMs >= 0 && clock.ElapsedMilliseconds > stopAfterMs) {
                    Ui.Field<Button>(main, "btPlay").PerformClick();
                    stopAfterMs = -1;
                }
                Application.DoEvents();
                Thread.Sleep(2);
            }
            // A last pause and DoEvents let the window catch up before the caller asserts on the
            // grid.
            Thread.Sleep(200);
            Application.DoEvents();
            return (positions, countOff);
        }

        /// <summary>
        /// Sounds holds one entry per octave starting at octave 2, so octave 5 is index 3.
        /// </summary>
        private int Instances(int octave) {
            return Ui.Field<Sound[]>(main, "Sounds")[octave - 2].NumberOfInstances();
        }

        [Fact]
        public void PlayCountsOffThenWalksFromTheStartRowToRowZero() {
            // One count-off bar counts 4 down to 0 before the rows play; positions then fall
            // strictly from 15 to 0 and the selection ends on row 0.
            Glob.CountOffBars = 1;
            for (int r = 12; r <= 15; r++) Glob.ScoreData[r] = "-e-------";
            var (positions, countOff) = Play(null);
            Assert.Equal(new[] { 4, 3, 2, 1, 0 }, countOff.SkipWhile(c => c == 0));
            Assert.Equal(15, positions[0]);
            Assert.Equal(0, positions[positions.Count - 1]);
            for (int i = 1; i < positions.Count; i++) Assert.True(positions[i] < positions[i - 1]);
            Assert.False(Glob.Playing);
            Assert.Equal(0, grid.SelectedRows[0].Index);
        }

        [Fact]
        public void PlayStartsAtTheSelectedRowUnlessAlwaysFromBeginning() {
            Glob.ScoreData[15] = Glob.ScoreData[5] = "-e-------";
            Assert.Equal(5, Play(5).Positions[0]);
            Glob.AlwaysPlayFromBeginning = true;
            Assert.Equal(15, Play(5).Positions[0]);
        }

        [Fact]
        public void ATiedNoteIsNotStruckAgainAndARestIsSilent() {
            // Row 15's tie carries its C5 into row 14, so octave 5 is struck once; the rest on row
            // 13 adds nothing and D4 on row 12 gives one octave-4 instance, and selecting rows
            // plays nothing here.
            Glob.PlayNotesWhenSelectingRow = false;
            Glob.UseC5wavAlsoForC4scale = false;
            Glob.ScoreData[15] = "-q------T";
            Glob.ScoreData[14] = "-q-------";
            Glob.ScoreData[13] = "-Q-------";
            Glob.ScoreData[12] = "---q-----";
            Play(null);
            Assert.Equal(1, Instances(5));
            Assert.Equal(1, Instances(4));
        }

        [Fact]
        public void StopEndsPlayingEarly() {
            // At tempo 60 sixteen whole notes run far past 2 s, so the stop after 300 ms must end
            // play while still on row 15 and leave no octave-5 instance.
            Glob.Tempo = 60;
            for (int r = 0; r <= 15; r++) Glob.ScoreData[r] = "-w-------";
            Stopwatch clock = Stopwatch.StartNew();
            var (positions, _) = Play(null, 300);
            Assert.True(clock.ElapsedMilliseconds < 2000);
            Assert.Equal(15, positions[positions.Count - 1]);
            Assert.Equal(0, Instances(5));
        }

        [Fact]
        public void ANoteStoppedAsItIsStruckEndsAtOnce() {
            // StopFast straight after Play must leave no instance half a second later.
            Sound sound = new Sound("Sounds/C5.wav");
            sound.Play(1, 0, 0, new Envelope { T1 = 0, L1 = 100, T2 = 50, L2 = 60, T3 = 100, L3 = 0 });
            sound.StopFast();
            Thread.Sleep(500);
            Assert.Equal(0, sound.NumberOfInstances());
        }

        [Fact]
        public void AMissingSampleIsSilent() {
            // A sample file that does not exist plays nothing and throws nothing.
            Sound sound = new Sound("Sounds/None.wav");
            sound.Play(1, 0, 0, new Envelope());
            Thread.Sleep(100);
            Assert.Equal(0, sound.NumberOfInstances());
        }
    }
}

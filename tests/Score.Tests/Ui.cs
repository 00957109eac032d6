using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KalimbaScore.Tests {
    /// <summary>
    /// Drives the program's own windows as a user would.
    /// </summary>
    internal static class Ui {
        /// <summary>
        /// Runs a command that opens modal windows, and gives each window that comes on top to
        /// the next step, in order. A window that comes after the last step is closed, and fails
        /// the test.
        /// </summary>
        public static void Answer(Action command, params Action<Form>[] steps) {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            Form last = null;
            bool extra = false;
            Exception failure = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (top != null && top != last && top.Modal) {
                    last = top;
                    extra = queue.Count == 0;
                    Action<Form> step = extra ? f => f.Close() : queue.Dequeue();
                    top.BeginInvoke((Action)(() => {
                        try {
                            step(top);
                        } catch (Exception ex) {
                            failure = failure ?? ex;
                            top.Close();
                        }
                    }));
                }
            };
            timer.Start();
            try {
                command();
            } finally {
                timer.Stop();
            }
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
            Assert.Empty(queue);
            Assert.False(extra);
        }

        public static T Find<T>(Control parent, string name) where T : Control {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Form form, string button) {
            Find<Button>(form, button).PerformClick();
        }

        public static void Click(ToolStripMenuItem item) {
            item.PerformClick();
        }

        public static T Field<T>(object owner, string name) {
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
        }

        public static Main NewMain() {
            Main main = new Main();
            main.Show();
            Application.DoEvents();
            return main;
        }
    }

    /// <summary>
    /// A test of the main window, which it opens first and closes last.
    /// </summary>
    public abstract class WindowTests : IDisposable {
        protected readonly Main main = Ui.NewMain();

        public void Dispose() {
            main.Close();
        }
    }
}

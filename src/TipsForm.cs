/*
 * Shows a resizable, read-only help window. Each time the form is shown, its text is built by
 * appending paragraphs to a string and placed in a multiline text box.
 */
using System;
using System.Windows.Forms;

namespace KalimbaScore {
    public partial class TipsForm : Form {
        public TipsForm() {
            InitializeComponent();
        }

        /// <summary>
        /// The text is rebuilt on every Shown event, so the box never keeps leftover content
        /// between showings.
        /// </summary>
        private void TipsForm_Shown(object sender, EventArgs e) {
            string s = "";
            s = s + "Inserting Notes" + Environment.NewLine;
            s += Environment.NewLine;
            s += "Make sure that Rest is unchecked. If you click with the left mouse button in a cell, the selected note from the note menu will be entered and " +
                 "all notes in the row will change into the last entered note. If the cell in which you click is not empty, it will be cleared and other notes in " +
                 "that row will not change." + Environment.NewLine;
            s += "If you hold the Alt button while clicking, the entered note will be the same as the other notes (if exist) in the row." + Environment.NewLine;
            // Two line breaks after a paragraph leave a blank line before the next heading.
            s += Environment.NewLine + Environment.NewLine;
            s += "Note Beaming" + Environment.NewLine;
            s += Environment.NewLine;
            // Each sample grouping adds up to the time signature's numerator, for example 3+2+2+2
            // = 9 for 9/8.
            s += "Enable Auto beaming in the Print / Export pictures window, if you want to connect notes with less rhythmic value than a quarter note. " +
                 "The beam grouping depends on the time signature. For a time signature there can be more possible groupings. Therefore you can enter a beam grouping. " +
                 "Valid groupings for a 9/8 time signature are 333, 3222, 2322, 2232 and 2223. If you leave Beam grouping empty, 333 will be used.";
            tbTips.Text = s;
        }
    }
}

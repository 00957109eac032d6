/*
 * Lets the user view and edit the program's playback, MIDI export and display options, which live
 * as static values on Glob. When the form is shown, each control is loaded from Glob. Default only
 * resets the controls, so nothing changes until OK. OK checks the three numeric text boxes in
 * order and stops at the first bad one with an error box, leaving the form open. Otherwise it
 * copies every control back to Glob, calls Glob.SaveOptions and sets DialogResult to OK. Cancel
 * closes through its own DialogResult and never touches Glob.
 */
using System;
using System.Windows.Forms;

namespace KalimbaScore {
    public partial class OptionsForm : Form {
        public OptionsForm() {
            InitializeComponent();
        }

        /// <summary>
        /// The checks form a chain, and each one runs only while Msg is still empty, so only the
        /// first bad field is reported. For example, an instrument of "200" sets the instrument
        /// message, and velocity and volume are never parsed.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e) {
            bool Invalid = false;
            int MIDIinstrument = 0;
            int MIDIvelocity = 0;
            int PlayingVolume = 0;
            string Msg = "";
            Msg = "";
            if (Msg == "") {
                Invalid = false;
                // TryParse fails on empty text, non-numeric text or a number too large for an int.
                // Any of these, or a parsed value outside 0–127, marks the field invalid.
                if (int.TryParse(tbMIDIinstrument.Text, out MIDIinstrument))
                {
                    if (MIDIinstrument < 0 || MIDIinstrument > 127) Invalid = true;
                }
                else
                {
                    Invalid = true;
                }
                if (Invalid) Msg = "Invalid value for MIDI instrument";
            }
            if (Msg == "") {
                Invalid = false;
                if (int.TryParse(tbMIDIvelocity.Text, out MIDIvelocity))
                {
                    if (MIDIvelocity < 0 || MIDIvelocity > 127) Invalid = true;
                }
                else
                {
                    Invalid = true;
                }
                if (Invalid) Msg = "Invalid value for MIDI velocity";
            }
            if (Msg == "") {
                Invalid = false;
                // Volume is a percentage, so its allowed range is 0–100, not the MIDI range 0–127.
                if (int.TryParse(tbPlayingVolume.Text, out PlayingVolume))
                {
                    if (PlayingVolume < 0 || PlayingVolume > 100) Invalid = true;
                }
                else
                {
                    Invalid = true;
                }
                if (Invalid) Msg = "Invalid value for Playing volume";
            }
            if (Msg == "") {
                // Combo boxes are stored by index, not by item text. Shading index 2 is "Green",
                // scroll mode index 0 displays "1", and count-off index n displays n.
                Glob.TineShadingColor = cbTineShadingColor.SelectedIndex;
                Glob.PlayNoteWhenEnteringIt = cbPlayNoteWhenEnteringIt.Checked;
                Glob.PlayNotesWhenSelectingRow = cbPlayNotesWhenSelectingRow.Checked;
                Glob.AlwaysPlayFromBeginning = cbAlwaysPlayFromBeginning.Checked;
                Glob.UseC5wavAlsoForC4scale = cbUseC5wavAlsoForC4scale.Checked;
                Glob.PlayingVolume = PlayingVolume;
                Glob.ScrollMode = cbScrollMode.SelectedIndex;
                Glob.CountOffBars = cbCountOffBars.SelectedIndex;
                Glob.MIDIinstrument = MIDIinstrument;
                Glob.MIDIvelocity = MIDIvelocity;
                Glob.ShowMusicTitle = cbShowMusicTitle.Checked;
                Glob.ShowComposer = cbShowComposer.Checked;
                Glob.ShowTempo = cbShowTempo.Checked;
                Glob.SaveOptions();
                DialogResult = DialogResult.OK;
            }
            else {
                // DialogResult is not set on this path, so the form stays open and the user can
                // correct the named field.
                MessageBox.Show(Msg, "Error");
            }
        }

        /// <summary>
        /// Every Glob index must fall within its combo box's item range (0–4, 0–1, 0–4), because
        /// SelectedIndex rejects values outside it.
        /// </summary>
        private void OptionsForm_Shown(object sender, EventArgs e) {
            cbTineShadingColor.SelectedIndex = Glob.TineShadingColor;
            cbPlayNoteWhenEnteringIt.Checked = Glob.PlayNoteWhenEnteringIt;
            cbPlayNotesWhenSelectingRow.Checked = Glob.PlayNotesWhenSelectingRow;
            cbAlwaysPlayFromBeginning.Checked = Glob.AlwaysPlayFromBeginning;
            cbUseC5wavAlsoForC4scale.Checked = Glob.UseC5wavAlsoForC4scale;
            tbPlayingVolume.Text = Glob.PlayingVolume.ToString();
            cbScrollMode.SelectedIndex = Glob.ScrollMode;
            cbCountOffBars.SelectedIndex = Glob.CountOffBars;
            tbMIDIinstrument.Text = Glob.MIDIinstrument.ToString();
            tbMIDIvelocity.Text = Glob.MIDIvelocity.ToString();
            cbShowMusicTitle.Checked = Glob.ShowMusicTitle;
            cbShowComposer.Checked = Glob.ShowComposer;
            cbShowTempo.Checked = Glob.ShowTempo;
        }

        /// <summary>
        /// Only the controls change here, and the values reach Glob only if the user then presses
        /// OK and validation passes. The defaults are green shading, 70% volume, instrument 108
        /// (labelled Kalimba) and velocity 100.
        /// </summary>
        private void btDefault_Click(object sender, EventArgs e) {
            cbTineShadingColor.SelectedIndex = 2;
            cbPlayNoteWhenEnteringIt.Checked = true;
            cbPlayNotesWhenSelectingRow.Checked = true;
            cbAlwaysPlayFromBeginning.Checked = false;
            cbUseC5wavAlsoForC4scale.Checked = true;
            tbPlayingVolume.Text = "70";
            cbScrollMode.SelectedIndex = 0;
            cbCountOffBars.SelectedIndex = 0;
            tbMIDIinstrument.Text = "108";
            tbMIDIvelocity.Text = "100";
            cbShowMusicTitle.Checked = false;
            cbShowComposer.Checked = false;
            cbShowTempo.Checked = true;
        }
    }
}

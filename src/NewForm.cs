/*
 * Shows a modal setup dialog in which the user either picks one of fifteen preset kalimba layouts
 * from a drop-down or builds a custom list of notes, ordered top to bottom, from a note name and
 * an octave. The custom list can be edited in place and saved to or loaded from a .kst text file.
 * On OK the caller reads preset, configure and NoteList. The chosen drop-down index is stored
 * through Glob, and NewForm_Shown restores it each time the dialog opens.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

namespace KalimbaScore
{
    /// <summary>
    /// This is the class for the New form.
    /// </summary>
    public class NewForm : Form
    {
        /// <summary>
        /// Preset code passed back to the caller. It keeps this default until OK maps the drop-down
        /// index to a code.
        /// </summary>
        public string preset = "17-C";
        /// <summary>
        /// Set on OK to whether the Configure radio button was checked, which tells the caller to
        /// use NoteList instead of the preset.
        /// </summary>
        public bool configure;
        /// <summary>
        /// Filled only by SaveNotes when OK is accepted, in the listbox's top-to-bottom order.
        /// </summary>
        public List<string> NoteList = new List<string>();

        private System.ComponentModel.IContainer components;
        private Label lKalimba;
        private ComboBox cbKalimba;
        private Button btCancel;
        private Button btOK;
        private RadioButton rbChoose;
        private RadioButton rbConfigure;
        private ListBox lbNotes;
        private Button btAdd;
        private ComboBox cbNote;
        private ComboBox cbOctave;
        private CheckBox cbUseFlat;
        private Button btChange;
        private TextBox tbInfo;
        private Button btInsert;
        private Button btDeleteSelected;
        private Button btDeleteAll;
        private Button btDown;
        private Button btUp;
        private GroupBox gbNew;
        private Button btWriteToFile;
        private Button btLoadFromFile;

        public NewForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This function returns the current combination of note and octaves
        /// that has been chosen in the Configure section.
        /// </summary>
        private string NoteString()
        {
            // Builds a note such as "Eb4" from the two combo boxes. Indices 0 to 11 walk the
            // chromatic scale from C. The five black keys are written as a flat or a sharp
            // depending on cbUseFlat. An index outside 0 to 11, such as -1 when nothing is
            // selected, falls back to "C".
            string noteStr = "";

            switch (cbNote.SelectedIndex)
            {
                case 0:
                    noteStr = "C";
                    break;
                case 1:
                    if (cbUseFlat.Checked)
                    {
                        noteStr = "Db";
                    }
                    else
                    {
                        noteStr = "C#";
                    }
                    break;
                case 2:
                    noteStr = "D";
                    break;
                case 3:
                    if (cbUseFlat.Checked)
                    {
                        noteStr = "Eb";
                    }
                    else
                    {
                        noteStr = "D#";
                    }
                    break;
                case 4:
                    noteStr = "E";
                    break;
                case 5:
                    noteStr = "F";
                    break;
                case 6:
                    if (cbUseFlat.Checked)
                    {
                        noteStr = "Gb";
                    }
                    else
                    {
                        noteStr = "F#";
                    }
                    break;
                case 7:
                    noteStr = "G";
                    break;
                case 8:
                    if (cbUseFlat.Checked)
                    {
                        noteStr = "Ab";
                    }
                    else
                    {
                        noteStr = "G#";
                    }
                    break;
                case 9:
                    noteStr = "A";
                    break;
                case 10:
                    if (cbUseFlat.Checked)
                    {
                        noteStr = "Bb";
                    }
                    else
                    {
                        noteStr = "A#";
                    }
                    break;
                case 11:
                    noteStr = "B";
                    break;
                default:
                    noteStr = "C";
                    break;
            }
            // cbOctave lists "2" to "6", so the index plus 2 gives the octave number. For example,
            // note index 3 with the flat box checked and octave index 2 gives "Eb" + 4 = "Eb4".
            noteStr = noteStr + (cbOctave.SelectedIndex + 2).ToString();
            return (noteStr);
        }

        /// <summary>
        /// This function saves the contents of the ListBox with the notes
        /// to the NoteList.
        /// </summary>
        private void SaveNotes()
        {
            string s = "";

            // Clearing first makes NoteList an exact copy of the listbox rather than an
            // accumulation.
            NoteList.Clear();
            if (lbNotes.Items.Count > 0)
            {
                for (int i = 0; i < lbNotes.Items.Count; i++)
                {
                    s = lbNotes.Items[i].ToString();
                    NoteList.Add(s);
                }
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Only Configure mode needs notes. In Choose mode an empty list is accepted.
            if (rbConfigure.Checked && lbNotes.Items.Count < 1)
            {
                MessageBox.Show("There are no notes in the list.", "Error");
                return;
            }

            configure = rbConfigure.Checked;
            // The cases follow the order of the items added to cbKalimba in InitializeComponent,
            // so a new drop-down entry needs a matching case here. Any unmatched index, including
            // -1, gives "17-C".
            switch (cbKalimba.SelectedIndex)
            {
                case 0:
                    preset = "7-Cp";
                    break;
                case 1:
                    preset = "8-D";
                    break;
                case 2:
                    preset = "9-KA9";
                    break;
                case 3:
                    preset = "10-C";
                    break;
                case 4:
                    preset = "11-G";
                    break;
                case 5:
                    preset = "11-Gp";
                    break;
                case 6:
                    preset = "15-G";
                    break;
                case 7:
                    preset = "17-C";
                    break;
                case 8:
                    preset = "17-A";
                    break;
                case 9:
                    preset = "17-B";
                    break;
                case 10:
                    preset = "17-Cm";
                    break;
                case 11:
                    preset = "17-EME";
                    break;
                case 12:
                    preset = "20-C";
                    break;
                case 13:
                    preset = "21-C";
                    break;
                case 14:
                    preset = "21-F";
                    break;
                default:
                    preset = "17-C";
                    break;
            }
            // This runs in Choose mode too, so NoteList carries whatever the listbox holds either
            // way.
            SaveNotes();

            // Stored so that NewForm_Shown can preselect the same kalimba the next time the dialog
            // opens.
            Glob.LastKalimba = cbKalimba.SelectedIndex;
            Glob.SaveLastKalimba();

            // Setting DialogResult closes the modal dialog with OK. Cancel closes through the
            // DialogResult set on btCancel in the designer.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Runs every time the dialog is shown, so a second use starts fresh: the note list is
        /// emptied, Choose mode is selected and the editor controls get their defaults.
        /// </summary>
        private void NewForm_Shown(object sender, EventArgs e)
        {
            Glob.LoadLastKalimba();
            NoteList.Clear();
            rbChoose.Checked = true;
            cbKalimba.SelectedIndex = Glob.LastKalimba;
            lbNotes.Items.Clear();
            cbNote.SelectedIndex = 0;
            // Octave index 2 is octave 4, so pressing Add straight away gives "C4".
            cbOctave.SelectedIndex = 2;
            cbUseFlat.Checked = false;
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            lbNotes.Items.Add(NoteString());
            // Each editing handler switches to Configure mode, since editing notes implies a
            // custom layout.
            rbConfigure.Checked = true;
        }

        private void btInsert_Click(object sender, EventArgs e)
        {
            if (lbNotes.SelectedIndex >= 0)
            {
                // The new note goes before the selected item. With nothing selected nothing is
                // inserted, but the mode still switches.
                lbNotes.Items.Insert(lbNotes.SelectedIndex, NoteString());
            }
            rbConfigure.Checked = true;
        }

        private void btChange_Click(object sender, EventArgs e)
        {
            if (lbNotes.SelectedIndex >= 0)
            {
                // Replaces the selected note with the current note and octave choice.
                lbNotes.Items[lbNotes.SelectedIndex] = NoteString();
            }
            rbConfigure.Checked = true;
        }

        private void btDeleteSelected_Click(object sender, EventArgs e)
        {
            if (lbNotes.SelectedIndex >= 0)
            {
                lbNotes.Items.RemoveAt(lbNotes.SelectedIndex);
            }
            rbConfigure.Checked = true;
        }

        private void btDeleteAll_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Delete all notes?", "Question",
              MessageBoxButtons.YesNo, MessageBoxIcon.Question)
              == DialogResult.Yes)
            {
                lbNotes.Items.Clear();
            }
            rbConfigure.Checked = true;
        }

        private void btUp_Click(object sender, EventArgs e)
        {
            string NoteStr1 = "";
            string NoteStr2 = "";

            // The top item (index 0) cannot move up. The two strings are swapped and the selection
            // moves with the item. For example, with ["C4","D4","E4"] and index 2 selected, the
            // list becomes ["C4","E4","D4"] with index 1 selected.
            if (lbNotes.SelectedIndex > 0)
            {
                NoteStr1 = lbNotes.Items[lbNotes.SelectedIndex - 1].ToString();
                NoteStr2 = lbNotes.Items[lbNotes.SelectedIndex].ToString();
                lbNotes.Items[lbNotes.SelectedIndex - 1] = NoteStr2;
                lbNotes.Items[lbNotes.SelectedIndex] = NoteStr1;
                lbNotes.SelectedIndex--;
            }
            rbConfigure.Checked = true;
        }

        private void btDown_Click(object sender, EventArgs e)
        {
            string NoteStr1 = "";
            string NoteStr2 = "";

            // Requires a selection that is not the last item, so index + 1 always exists.
            if (lbNotes.SelectedIndex >= 0 &&
                lbNotes.SelectedIndex < lbNotes.Items.Count - 1)
            {
                NoteStr1 = lbNotes.Items[lbNotes.SelectedIndex].ToString();
                NoteStr2 = lbNotes.Items[lbNotes.SelectedIndex + 1].ToString();
                lbNotes.Items[lbNotes.SelectedIndex] = NoteStr2;
                lbNotes.Items[lbNotes.SelectedIndex + 1] = NoteStr1;
                lbNotes.SelectedIndex++;
            }
            rbConfigure.Checked = true;
        }

        private void cbKalimba_Click(object sender, EventArgs e)
        {
            // Opening the kalimba drop-down switches back to Choose mode.
            rbChoose.Checked = true;
        }

        private void btWriteToFile_Click(object sender, EventArgs e)
        {
            string fileName = "";
            StreamWriter sw;
            SaveFileDialog sfd = new SaveFileDialog();

            // An empty list is not written. The user gets the same error as on OK.
            if (lbNotes.Items.Count > 0)
            {
                sfd.Filter = "KalimbaScore template files (*.kst)|*.kst";
                sfd.FilterIndex = 1;
                sfd.RestoreDirectory = true;

                // Show the Dialog.
                // If the user clicked OK in the dialog and
                // a .kst file was selected, write it.
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    fileName = sfd.FileName;
                    // The file is written only when Glob.CheckFile, called with true, accepts the
                    // name for the .kst extension.
                    if (Glob.CheckFile(true, fileName, ".kst"))
                    {
                        try
                        {
                            // Overwrites the file as UTF-16 (Encoding.Unicode). The first line
                            // holds the note count and each note follows on its own line, which is
                            // the layout btLoadFromFile_Click expects.
                            sw = new StreamWriter(fileName, false, Encoding.Unicode);
                            sw.WriteLine(lbNotes.Items.Count.ToString()); // Number of notes
                            for (int i = 0; i < lbNotes.Items.Count; i++)
                            {
                                sw.WriteLine(lbNotes.Items[i].ToString()); // A note (C#4, Eb3, etc.)
                            }
                            sw.Close();
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Error while writing to file " + fileName, "Error");
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("There are no notes in the list.", "Error");
            }
        }

        private void btLoadFromFile_Click(object sender, EventArgs e)
        {
            int count = 0;
            string fileName = "";
            string line = "";
            StreamReader sr;
            OpenFileDialog ofd = new OpenFileDialog();

            // Set filters to .kst
            ofd.Filter = "KalimbaScore template files (*.kst)|*.kst";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;

            // Show the Dialog.
            // If the user clicked OK in the dialog and
            // a .kst file was selected, open it.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                fileName = ofd.FileName;
                // Loading uses the same check with false, for reading.
                if (Glob.CheckFile(false, fileName, ".kst"))
                {
                    // The list is cleared before reading starts. If reading fails partway, the
                    // notes read so far stay in the list.
                    lbNotes.Items.Clear();
                    rbConfigure.Checked = true;
                    try
                    {
                        using (sr = new StreamReader(fileName, Encoding.Unicode))
                        {
                            line = sr.ReadLine();
                            // A first line that is not an integer throws here and ends in the
                            // error message below. If the file has fewer note lines than the
                            // count, ReadLine returns null, Trim throws, and the same message
                            // appears.
                            count = Int32.Parse(line);
                            for (int i = 0; i < count; i++)
                            {
                                line = sr.ReadLine();
                                // Trim removes surrounding whitespace, so padded lines load as
                                // bare note names.
                                line = line.Trim();
                                lbNotes.Items.Add(line);
                            }
                            sr.Close();
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Error while reading file " + fileName, "Error");
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not from a finalizer, and
            // only if the designer created it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, positions and wires every control. The order of the cbKalimba items fixes the
        /// index mapping in btOK_Click, and cbNote and cbOctave fix the indices NoteString relies
        /// on. Cancel closes the dialog through its DialogResult property, while OK goes through
        /// btOK_Click so the input can be checked first.
        /// </summary>
        private void InitializeComponent()
        {
            this.lKalimba = new System.Windows.Forms.Label();
            this.cbKalimba = new System.Windows.Forms.ComboBox();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.rbChoose = new System.Windows.Forms.RadioButton();
            this.rbConfigure = new System.Windows.Forms.RadioButton();
            this.lbNotes = new System.Windows.Forms.ListBox();
            this.btAdd = new System.Windows.Forms.Button();
            this.cbNote = new System.Windows.Forms.ComboBox();
            this.cbOctave = new System.Windows.Forms.ComboBox();
            this.cbUseFlat = new System.Windows.Forms.CheckBox();
            this.btChange = new System.Windows.Forms.Button();
            this.tbInfo = new System.Windows.Forms.TextBox();
            this.btInsert = new System.Windows.Forms.Button();
            this.btDeleteSelected = new System.Windows.Forms.Button();
            this.btDeleteAll = new System.Windows.Forms.Button();
            this.btDown = new System.Windows.Forms.Button();
            this.btUp = new System.Windows.Forms.Button();
            this.gbNew = new System.Windows.Forms.GroupBox();
            this.btWriteToFile = new System.Windows.Forms.Button();
            this.btLoadFromFile = new System.Windows.Forms.Button();
            this.gbNew.SuspendLayout();
            this.SuspendLayout();
            // 
            // lKalimba
            // 
            this.lKalimba.AutoSize = true;
            this.lKalimba.Location = new System.Drawing.Point(3, 52);
            this.lKalimba.Name = "lKalimba";
            this.lKalimba.Size = new System.Drawing.Size(44, 13);
            this.lKalimba.TabIndex = 4;
            this.lKalimba.Text = "Kalimba";
            // 
            // cbKalimba
            // 
            this.cbKalimba.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKalimba.FormattingEnabled = true;
            this.cbKalimba.Items.AddRange(new object[] {
            "7 keys, C major pentatonic",
            "8 keys, D major",
            "9 keys (MEINL KA9-M)",
            "10 keys, C major",
            "11 keys, G major",
            "11 keys, G major pentatonic",
            "15 keys, G major",
            "17 keys, C major",
            "17 keys, A major",
            "17 keys, B major",
            "17 keys, C minor",
            "17 keys, E Middle Eastern",
            "20 keys, C major (Muspor)",
            "21 keys, C major",
            "21 keys, F major"});
            this.cbKalimba.Location = new System.Drawing.Point(53, 49);
            this.cbKalimba.Name = "cbKalimba";
            this.cbKalimba.Size = new System.Drawing.Size(501, 21);
            this.cbKalimba.TabIndex = 3;
            this.cbKalimba.Click += new System.EventHandler(this.cbKalimba_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(517, 443);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(62, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(449, 443);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(62, 23);
            this.btOK.TabIndex = 1;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // rbChoose
            // 
            this.rbChoose.AutoSize = true;
            this.rbChoose.Location = new System.Drawing.Point(6, 19);
            this.rbChoose.Name = "rbChoose";
            this.rbChoose.Size = new System.Drawing.Size(109, 17);
            this.rbChoose.TabIndex = 1;
            this.rbChoose.TabStop = true;
            this.rbChoose.Text = "Choose a kalimba";
            this.rbChoose.UseVisualStyleBackColor = true;
            // 
            // rbConfigure
            // 
            this.rbConfigure.AutoSize = true;
            this.rbConfigure.Location = new System.Drawing.Point(6, 93);
            this.rbConfigure.Name = "rbConfigure";
            this.rbConfigure.Size = new System.Drawing.Size(118, 17);
            this.rbConfigure.TabIndex = 2;
            this.rbConfigure.TabStop = true;
            this.rbConfigure.Text = "Configure a kalimba";
            this.rbConfigure.UseVisualStyleBackColor = true;
            // 
            // lbNotes
            // 
            this.lbNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbNotes.FormattingEnabled = true;
            this.lbNotes.Location = new System.Drawing.Point(6, 120);
            this.lbNotes.Name = "lbNotes";
            this.lbNotes.Size = new System.Drawing.Size(91, 290);
            this.lbNotes.TabIndex = 7;
            // 
            // btAdd
            // 
            this.btAdd.Location = new System.Drawing.Point(103, 211);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(62, 23);
            this.btAdd.TabIndex = 12;
            this.btAdd.Text = "Add";
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // cbNote
            // 
            this.cbNote.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNote.FormattingEnabled = true;
            this.cbNote.Items.AddRange(new object[] {
            "C",
            "C# / Db",
            "D",
            "D# / Eb",
            "E",
            "F",
            "F# / Gb",
            "G",
            "G# / Ab",
            "A",
            "A# / Bb",
            "B"});
            this.cbNote.Location = new System.Drawing.Point(103, 184);
            this.cbNote.Name = "cbNote";
            this.cbNote.Size = new System.Drawing.Size(68, 21);
            this.cbNote.TabIndex = 9;
            // 
            // cbOctave
            // 
            this.cbOctave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOctave.FormattingEnabled = true;
            this.cbOctave.Items.AddRange(new object[] {
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.cbOctave.Location = new System.Drawing.Point(177, 184);
            this.cbOctave.Name = "cbOctave";
            this.cbOctave.Size = new System.Drawing.Size(42, 21);
            this.cbOctave.TabIndex = 10;
            // 
            // cbUseFlat
            // 
            this.cbUseFlat.AutoSize = true;
            this.cbUseFlat.Location = new System.Drawing.Point(225, 186);
            this.cbUseFlat.Name = "cbUseFlat";
            this.cbUseFlat.Size = new System.Drawing.Size(189, 17);
            this.cbUseFlat.TabIndex = 11;
            this.cbUseFlat.Text = "Use a flat (b) instead of a sharp (#)";
            this.cbUseFlat.UseVisualStyleBackColor = true;
            // 
            // btChange
            // 
            this.btChange.Location = new System.Drawing.Point(239, 211);
            this.btChange.Name = "btChange";
            this.btChange.Size = new System.Drawing.Size(62, 23);
            this.btChange.TabIndex = 14;
            this.btChange.Text = "Change";
            this.btChange.UseVisualStyleBackColor = true;
            this.btChange.Click += new System.EventHandler(this.btChange_Click);
            // 
            // tbInfo
            // 
            this.tbInfo.Location = new System.Drawing.Point(103, 120);
            this.tbInfo.Multiline = true;
            this.tbInfo.Name = "tbInfo";
            this.tbInfo.ReadOnly = true;
            this.tbInfo.Size = new System.Drawing.Size(368, 40);
            this.tbInfo.TabIndex = 8;
            this.tbInfo.Text = "Top to bottom corresponds to left to right on the kalimba. You can change the ti" +
    "ne shading by double clicking on the columnheaders in the score.";
            // 
            // btInsert
            // 
            this.btInsert.Location = new System.Drawing.Point(171, 211);
            this.btInsert.Name = "btInsert";
            this.btInsert.Size = new System.Drawing.Size(62, 23);
            this.btInsert.TabIndex = 13;
            this.btInsert.Text = "Insert";
            this.btInsert.UseVisualStyleBackColor = true;
            this.btInsert.Click += new System.EventHandler(this.btInsert_Click);
            // 
            // btDeleteSelected
            // 
            this.btDeleteSelected.Location = new System.Drawing.Point(103, 240);
            this.btDeleteSelected.Name = "btDeleteSelected";
            this.btDeleteSelected.Size = new System.Drawing.Size(96, 23);
            this.btDeleteSelected.TabIndex = 15;
            this.btDeleteSelected.Text = "Delete selected";
            this.btDeleteSelected.UseVisualStyleBackColor = true;
            this.btDeleteSelected.Click += new System.EventHandler(this.btDeleteSelected_Click);
            // 
            // btDeleteAll
            // 
            this.btDeleteAll.Location = new System.Drawing.Point(205, 240);
            this.btDeleteAll.Name = "btDeleteAll";
            this.btDeleteAll.Size = new System.Drawing.Size(96, 23);
            this.btDeleteAll.TabIndex = 16;
            this.btDeleteAll.Text = "Delete all";
            this.btDeleteAll.UseVisualStyleBackColor = true;
            this.btDeleteAll.Click += new System.EventHandler(this.btDeleteAll_Click);
            // 
            // btDown
            // 
            this.btDown.Location = new System.Drawing.Point(171, 269);
            this.btDown.Name = "btDown";
            this.btDown.Size = new System.Drawing.Size(62, 23);
            this.btDown.TabIndex = 18;
            this.btDown.Text = "Down";
            this.btDown.UseVisualStyleBackColor = true;
            this.btDown.Click += new System.EventHandler(this.btDown_Click);
            // 
            // btUp
            // 
            this.btUp.Location = new System.Drawing.Point(103, 269);
            this.btUp.Name = "btUp";
            this.btUp.Size = new System.Drawing.Size(62, 23);
            this.btUp.TabIndex = 17;
            this.btUp.Text = "Up";
            this.btUp.UseVisualStyleBackColor = true;
            this.btUp.Click += new System.EventHandler(this.btUp_Click);
            // 
            // gbNew
            // 
            this.gbNew.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbNew.Controls.Add(this.btWriteToFile);
            this.gbNew.Controls.Add(this.btLoadFromFile);
            this.gbNew.Controls.Add(this.rbChoose);
            this.gbNew.Controls.Add(this.btDown);
            this.gbNew.Controls.Add(this.lKalimba);
            this.gbNew.Controls.Add(this.btUp);
            this.gbNew.Controls.Add(this.cbKalimba);
            this.gbNew.Controls.Add(this.btDeleteAll);
            this.gbNew.Controls.Add(this.rbConfigure);
            this.gbNew.Controls.Add(this.btDeleteSelected);
            this.gbNew.Controls.Add(this.lbNotes);
            this.gbNew.Controls.Add(this.btInsert);
            this.gbNew.Controls.Add(this.btAdd);
            this.gbNew.Controls.Add(this.tbInfo);
            this.gbNew.Controls.Add(this.cbNote);
            this.gbNew.Controls.Add(this.btChange);
            this.gbNew.Controls.Add(this.cbOctave);
            this.gbNew.Controls.Add(this.cbUseFlat);
            this.gbNew.Location = new System.Drawing.Point(12, 12);
            this.gbNew.Name = "gbNew";
            this.gbNew.Size = new System.Drawing.Size(568, 416);
            this.gbNew.TabIndex = 3;
            this.gbNew.TabStop = false;
            this.gbNew.Text = "Setup";
            // 
            // btWriteToFile
            // 
            this.btWriteToFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btWriteToFile.Location = new System.Drawing.Point(205, 371);
            this.btWriteToFile.Name = "btWriteToFile";
            this.btWriteToFile.Size = new System.Drawing.Size(96, 23);
            this.btWriteToFile.TabIndex = 20;
            this.btWriteToFile.Text = "Write to file";
            this.btWriteToFile.UseVisualStyleBackColor = true;
            this.btWriteToFile.Click += new System.EventHandler(this.btWriteToFile_Click);
            // 
            // btLoadFromFile
            // 
            this.btLoadFromFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btLoadFromFile.Location = new System.Drawing.Point(103, 371);
            this.btLoadFromFile.Name = "btLoadFromFile";
            this.btLoadFromFile.Size = new System.Drawing.Size(96, 23);
            this.btLoadFromFile.TabIndex = 19;
            this.btLoadFromFile.Text = "Load from file";
            this.btLoadFromFile.UseVisualStyleBackColor = true;
            this.btLoadFromFile.Click += new System.EventHandler(this.btLoadFromFile_Click);
            // 
            // NewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 478);
            this.Controls.Add(this.gbNew);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "NewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New";
            this.Shown += new System.EventHandler(this.NewForm_Shown);
            this.gbNew.ResumeLayout(false);
            this.gbNew.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}

namespace KalimbaScore {
    partial class OptionsForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.cbTineShadingColor = new System.Windows.Forms.ComboBox();
            this.lTineShadingColor = new System.Windows.Forms.Label();
            this.cbAlwaysPlayFromBeginning = new System.Windows.Forms.CheckBox();
            this.cbPlayNoteWhenEnteringIt = new System.Windows.Forms.CheckBox();
            this.lMIDIinstrument = new System.Windows.Forms.Label();
            this.tbMIDIinstrument = new System.Windows.Forms.TextBox();
            this.lMIDIinstrument2 = new System.Windows.Forms.Label();
            this.btDefault = new System.Windows.Forms.Button();
            this.cbShowTempo = new System.Windows.Forms.CheckBox();
            this.cbShowMusicTitle = new System.Windows.Forms.CheckBox();
            this.cbShowComposer = new System.Windows.Forms.CheckBox();
            this.lPlayingVolume2 = new System.Windows.Forms.Label();
            this.tbPlayingVolume = new System.Windows.Forms.TextBox();
            this.lPlayingVolume1 = new System.Windows.Forms.Label();
            this.tbMIDIvelocity = new System.Windows.Forms.TextBox();
            this.lMIDIvelocity = new System.Windows.Forms.Label();
            this.cbPlayNotesWhenSelectingRow = new System.Windows.Forms.CheckBox();
            this.cbUseC5wavAlsoForC4scale = new System.Windows.Forms.CheckBox();
            this.lScrollMode = new System.Windows.Forms.Label();
            this.cbScrollMode = new System.Windows.Forms.ComboBox();
            this.cbCountOffBars = new System.Windows.Forms.ComboBox();
            this.lCountOffBars = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(312, 271);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(62, 23);
            this.btCancel.TabIndex = 24;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(244, 271);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(62, 23);
            this.btOK.TabIndex = 23;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // cbTineShadingColor
            // 
            this.cbTineShadingColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTineShadingColor.FormattingEnabled = true;
            this.cbTineShadingColor.Items.AddRange(new object[] {
            "Blue",
            "Gray",
            "Green",
            "Pink",
            "Yellow"});
            this.cbTineShadingColor.Location = new System.Drawing.Point(112, 12);
            this.cbTineShadingColor.Name = "cbTineShadingColor";
            this.cbTineShadingColor.Size = new System.Drawing.Size(149, 21);
            this.cbTineShadingColor.TabIndex = 2;
            // 
            // lTineShadingColor
            // 
            this.lTineShadingColor.AutoSize = true;
            this.lTineShadingColor.Location = new System.Drawing.Point(12, 15);
            this.lTineShadingColor.Name = "lTineShadingColor";
            this.lTineShadingColor.Size = new System.Drawing.Size(94, 13);
            this.lTineShadingColor.TabIndex = 1;
            this.lTineShadingColor.Text = "Tine shading color";
            // 
            // cbAlwaysPlayFromBeginning
            // 
            this.cbAlwaysPlayFromBeginning.AutoSize = true;
            this.cbAlwaysPlayFromBeginning.Location = new System.Drawing.Point(15, 97);
            this.cbAlwaysPlayFromBeginning.Name = "cbAlwaysPlayFromBeginning";
            this.cbAlwaysPlayFromBeginning.Size = new System.Drawing.Size(153, 17);
            this.cbAlwaysPlayFromBeginning.TabIndex = 5;
            this.cbAlwaysPlayFromBeginning.Text = "Always play from beginning";
            this.cbAlwaysPlayFromBeginning.UseVisualStyleBackColor = true;
            // 
            // cbPlayNoteWhenEnteringIt
            // 
            this.cbPlayNoteWhenEnteringIt.AutoSize = true;
            this.cbPlayNoteWhenEnteringIt.Location = new System.Drawing.Point(15, 51);
            this.cbPlayNoteWhenEnteringIt.Name = "cbPlayNoteWhenEnteringIt";
            this.cbPlayNoteWhenEnteringIt.Size = new System.Drawing.Size(148, 17);
            this.cbPlayNoteWhenEnteringIt.TabIndex = 3;
            this.cbPlayNoteWhenEnteringIt.Text = "Play note when entering it";
            this.cbPlayNoteWhenEnteringIt.UseVisualStyleBackColor = true;
            // 
            // lMIDIinstrument
            // 
            this.lMIDIinstrument.AutoSize = true;
            this.lMIDIinstrument.Location = new System.Drawing.Point(11, 153);
            this.lMIDIinstrument.Name = "lMIDIinstrument";
            this.lMIDIinstrument.Size = new System.Drawing.Size(164, 13);
            this.lMIDIinstrument.TabIndex = 14;
            this.lMIDIinstrument.Text = "MIDI instrument for export (0-127)";
            // 
            // tbMIDIinstrument
            // 
            this.tbMIDIinstrument.Location = new System.Drawing.Point(181, 150);
            this.tbMIDIinstrument.Name = "tbMIDIinstrument";
            this.tbMIDIinstrument.Size = new System.Drawing.Size(49, 20);
            this.tbMIDIinstrument.TabIndex = 15;
            this.tbMIDIinstrument.Text = "0";
            // 
            // lMIDIinstrument2
            // 
            this.lMIDIinstrument2.AutoSize = true;
            this.lMIDIinstrument2.Location = new System.Drawing.Point(236, 153);
            this.lMIDIinstrument2.Name = "lMIDIinstrument2";
            this.lMIDIinstrument2.Size = new System.Drawing.Size(68, 13);
            this.lMIDIinstrument2.TabIndex = 16;
            this.lMIDIinstrument2.Text = "108=Kalimba";
            // 
            // btDefault
            // 
            this.btDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDefault.Location = new System.Drawing.Point(176, 271);
            this.btDefault.Name = "btDefault";
            this.btDefault.Size = new System.Drawing.Size(62, 23);
            this.btDefault.TabIndex = 22;
            this.btDefault.Text = "Default";
            this.btDefault.UseVisualStyleBackColor = true;
            this.btDefault.Click += new System.EventHandler(this.btDefault_Click);
            // 
            // cbShowTempo
            // 
            this.cbShowTempo.AutoSize = true;
            this.cbShowTempo.Location = new System.Drawing.Point(15, 235);
            this.cbShowTempo.Name = "cbShowTempo";
            this.cbShowTempo.Size = new System.Drawing.Size(85, 17);
            this.cbShowTempo.TabIndex = 21;
            this.cbShowTempo.Text = "Show tempo";
            this.cbShowTempo.UseVisualStyleBackColor = true;
            // 
            // cbShowMusicTitle
            // 
            this.cbShowMusicTitle.AutoSize = true;
            this.cbShowMusicTitle.Location = new System.Drawing.Point(15, 212);
            this.cbShowMusicTitle.Name = "cbShowMusicTitle";
            this.cbShowMusicTitle.Size = new System.Drawing.Size(102, 17);
            this.cbShowMusicTitle.TabIndex = 19;
            this.cbShowMusicTitle.Text = "Show music title";
            this.cbShowMusicTitle.UseVisualStyleBackColor = true;
            // 
            // cbShowComposer
            // 
            this.cbShowComposer.AutoSize = true;
            this.cbShowComposer.Location = new System.Drawing.Point(137, 212);
            this.cbShowComposer.Name = "cbShowComposer";
            this.cbShowComposer.Size = new System.Drawing.Size(102, 17);
            this.cbShowComposer.TabIndex = 20;
            this.cbShowComposer.Text = "Show composer";
            this.cbShowComposer.UseVisualStyleBackColor = true;
            // 
            // lPlayingVolume2
            // 
            this.lPlayingVolume2.AutoSize = true;
            this.lPlayingVolume2.Location = new System.Drawing.Point(352, 52);
            this.lPlayingVolume2.Name = "lPlayingVolume2";
            this.lPlayingVolume2.Size = new System.Drawing.Size(15, 13);
            this.lPlayingVolume2.TabIndex = 9;
            this.lPlayingVolume2.Text = "%";
            // 
            // tbPlayingVolume
            // 
            this.tbPlayingVolume.Location = new System.Drawing.Point(297, 49);
            this.tbPlayingVolume.Name = "tbPlayingVolume";
            this.tbPlayingVolume.Size = new System.Drawing.Size(49, 20);
            this.tbPlayingVolume.TabIndex = 8;
            this.tbPlayingVolume.Text = "0";
            // 
            // lPlayingVolume1
            // 
            this.lPlayingVolume1.AutoSize = true;
            this.lPlayingVolume1.Location = new System.Drawing.Point(213, 52);
            this.lPlayingVolume1.Name = "lPlayingVolume1";
            this.lPlayingVolume1.Size = new System.Drawing.Size(78, 13);
            this.lPlayingVolume1.TabIndex = 7;
            this.lPlayingVolume1.Text = "Playing volume";
            // 
            // tbMIDIvelocity
            // 
            this.tbMIDIvelocity.Location = new System.Drawing.Point(122, 176);
            this.tbMIDIvelocity.Name = "tbMIDIvelocity";
            this.tbMIDIvelocity.Size = new System.Drawing.Size(49, 20);
            this.tbMIDIvelocity.TabIndex = 18;
            this.tbMIDIvelocity.Text = "0";
            // 
            // lMIDIvelocity
            // 
            this.lMIDIvelocity.AutoSize = true;
            this.lMIDIvelocity.Location = new System.Drawing.Point(11, 179);
            this.lMIDIvelocity.Name = "lMIDIvelocity";
            this.lMIDIvelocity.Size = new System.Drawing.Size(105, 13);
            this.lMIDIvelocity.TabIndex = 17;
            this.lMIDIvelocity.Text = "MIDI velocity (0-127)";
            // 
            // cbPlayNotesWhenSelectingRow
            // 
            this.cbPlayNotesWhenSelectingRow.AutoSize = true;
            this.cbPlayNotesWhenSelectingRow.Location = new System.Drawing.Point(15, 74);
            this.cbPlayNotesWhenSelectingRow.Name = "cbPlayNotesWhenSelectingRow";
            this.cbPlayNotesWhenSelectingRow.Size = new System.Drawing.Size(184, 17);
            this.cbPlayNotesWhenSelectingRow.TabIndex = 4;
            this.cbPlayNotesWhenSelectingRow.Text = "Play note(s) when selecting a row";
            this.cbPlayNotesWhenSelectingRow.UseVisualStyleBackColor = true;
            // 
            // cbUseC5wavAlsoForC4scale
            // 
            this.cbUseC5wavAlsoForC4scale.AutoSize = true;
            this.cbUseC5wavAlsoForC4scale.Location = new System.Drawing.Point(14, 120);
            this.cbUseC5wavAlsoForC4scale.Name = "cbUseC5wavAlsoForC4scale";
            this.cbUseC5wavAlsoForC4scale.Size = new System.Drawing.Size(165, 17);
            this.cbUseC5wavAlsoForC4scale.TabIndex = 6;
            this.cbUseC5wavAlsoForC4scale.Text = "Use C5.wav also for C4 scale";
            this.cbUseC5wavAlsoForC4scale.UseVisualStyleBackColor = true;
            // 
            // lScrollMode
            // 
            this.lScrollMode.AutoSize = true;
            this.lScrollMode.Location = new System.Drawing.Point(213, 78);
            this.lScrollMode.Name = "lScrollMode";
            this.lScrollMode.Size = new System.Drawing.Size(62, 13);
            this.lScrollMode.TabIndex = 10;
            this.lScrollMode.Text = "Scroll mode";
            // 
            // cbScrollMode
            // 
            this.cbScrollMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScrollMode.FormattingEnabled = true;
            this.cbScrollMode.Items.AddRange(new object[] {
            "1",
            "2"});
            this.cbScrollMode.Location = new System.Drawing.Point(297, 75);
            this.cbScrollMode.Name = "cbScrollMode";
            this.cbScrollMode.Size = new System.Drawing.Size(49, 21);
            this.cbScrollMode.TabIndex = 11;
            // 
            // cbCountOffBars
            // 
            this.cbCountOffBars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCountOffBars.FormattingEnabled = true;
            this.cbCountOffBars.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4"});
            this.cbCountOffBars.Location = new System.Drawing.Point(297, 102);
            this.cbCountOffBars.Name = "cbCountOffBars";
            this.cbCountOffBars.Size = new System.Drawing.Size(49, 21);
            this.cbCountOffBars.TabIndex = 13;
            // 
            // lCountOffBars
            // 
            this.lCountOffBars.AutoSize = true;
            this.lCountOffBars.Location = new System.Drawing.Point(213, 105);
            this.lCountOffBars.Name = "lCountOffBars";
            this.lCountOffBars.Size = new System.Drawing.Size(73, 13);
            this.lCountOffBars.TabIndex = 12;
            this.lCountOffBars.Text = "Count off bars";
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(386, 306);
            this.Controls.Add(this.cbCountOffBars);
            this.Controls.Add(this.lCountOffBars);
            this.Controls.Add(this.cbScrollMode);
            this.Controls.Add(this.lScrollMode);
            this.Controls.Add(this.cbUseC5wavAlsoForC4scale);
            this.Controls.Add(this.cbPlayNotesWhenSelectingRow);
            this.Controls.Add(this.tbMIDIvelocity);
            this.Controls.Add(this.lMIDIvelocity);
            this.Controls.Add(this.lPlayingVolume2);
            this.Controls.Add(this.tbPlayingVolume);
            this.Controls.Add(this.lPlayingVolume1);
            this.Controls.Add(this.cbShowComposer);
            this.Controls.Add(this.cbShowMusicTitle);
            this.Controls.Add(this.cbShowTempo);
            this.Controls.Add(this.btDefault);
            this.Controls.Add(this.lMIDIinstrument2);
            this.Controls.Add(this.tbMIDIinstrument);
            this.Controls.Add(this.lMIDIinstrument);
            this.Controls.Add(this.cbPlayNoteWhenEnteringIt);
            this.Controls.Add(this.cbAlwaysPlayFromBeginning);
            this.Controls.Add(this.lTineShadingColor);
            this.Controls.Add(this.cbTineShadingColor);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.Shown += new System.EventHandler(this.OptionsForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.ComboBox cbTineShadingColor;
        private System.Windows.Forms.Label lTineShadingColor;
        private System.Windows.Forms.CheckBox cbAlwaysPlayFromBeginning;
        private System.Windows.Forms.CheckBox cbPlayNoteWhenEnteringIt;
        private System.Windows.Forms.Label lMIDIinstrument;
        private System.Windows.Forms.TextBox tbMIDIinstrument;
        private System.Windows.Forms.Label lMIDIinstrument2;
        private System.Windows.Forms.Button btDefault;
        private System.Windows.Forms.CheckBox cbShowTempo;
        private System.Windows.Forms.CheckBox cbShowMusicTitle;
        private System.Windows.Forms.CheckBox cbShowComposer;
        private System.Windows.Forms.Label lPlayingVolume2;
        private System.Windows.Forms.TextBox tbPlayingVolume;
        private System.Windows.Forms.Label lPlayingVolume1;
        private System.Windows.Forms.TextBox tbMIDIvelocity;
        private System.Windows.Forms.Label lMIDIvelocity;
        private System.Windows.Forms.CheckBox cbPlayNotesWhenSelectingRow;
        private System.Windows.Forms.CheckBox cbUseC5wavAlsoForC4scale;
        private System.Windows.Forms.Label lScrollMode;
        private System.Windows.Forms.ComboBox cbScrollMode;
        private System.Windows.Forms.ComboBox cbCountOffBars;
        private System.Windows.Forms.Label lCountOffBars;
    }
}

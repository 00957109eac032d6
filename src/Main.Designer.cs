namespace KalimbaScore {
    partial class Main {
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
            this.components = new System.ComponentModel.Container();
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.miSave = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.miExportMIDI = new System.Windows.Forms.ToolStripMenuItem();
            this.miPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeleteRow = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.miPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.miOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.miTips = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvScore = new System.Windows.Forms.DataGridView();
            this.pnTools = new System.Windows.Forms.Panel();
            this.lNoteValue = new System.Windows.Forms.Label();
            this.cbNoteValue = new System.Windows.Forms.ComboBox();
            this.cbRest = new System.Windows.Forms.CheckBox();
            this.btPlay = new System.Windows.Forms.Button();
            this.tmPlay = new System.Windows.Forms.Timer(this.components);
            this.lMusicTitle = new System.Windows.Forms.Label();
            this.tbMusicTitle = new System.Windows.Forms.TextBox();
            this.lComposer = new System.Windows.Forms.Label();
            this.tbComposer = new System.Windows.Forms.TextBox();
            this.lTempo = new System.Windows.Forms.Label();
            this.tbTempo = new System.Windows.Forms.TextBox();
            this.lTimeSignature = new System.Windows.Forms.Label();
            this.cbTimeSignature1 = new System.Windows.Forms.ComboBox();
            this.cbTimeSignature2 = new System.Windows.Forms.ComboBox();
            this.msMain.SuspendLayout();
            this.pnTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvScore)).BeginInit();
            this.SuspendLayout();
            // 
            // msMain
            // 
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miEdit,
            this.miPlay,
            this.miOptions,
            this.miTips});
            this.msMain.Location = new System.Drawing.Point(0, 0);
            this.msMain.Name = "msMain";
            this.msMain.Size = new System.Drawing.Size(800, 24);
            this.msMain.TabIndex = 0;
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNew,
            this.miOpen,
            this.miSave,
            this.miSaveAs,
            this.miExportMIDI,
            this.miPrint,
            this.miExit});
            this.miFile.Name = "miFile";
            this.miFile.Text = "File";
            // 
            // miNew
            // 
            this.miNew.Name = "miNew";
            this.miNew.Text = "New";
            this.miNew.Click += new System.EventHandler(this.miNew_Click);
            // 
            // miOpen
            // 
            this.miOpen.Name = "miOpen";
            this.miOpen.Text = "Open";
            this.miOpen.Click += new System.EventHandler(this.miOpen_Click);
            // 
            // miSave
            // 
            this.miSave.Name = "miSave";
            this.miSave.Text = "Save";
            this.miSave.Click += new System.EventHandler(this.miSave_Click);
            // 
            // miSaveAs
            // 
            this.miSaveAs.Name = "miSaveAs";
            this.miSaveAs.Text = "Save as";
            this.miSaveAs.Click += new System.EventHandler(this.miSaveAs_Click);
            // 
            // miExportMIDI
            // 
            this.miExportMIDI.Name = "miExportMIDI";
            this.miExportMIDI.Text = "Export MIDI";
            this.miExportMIDI.Click += new System.EventHandler(this.miExportMIDI_Click);
            // 
            // miPrint
            // 
            this.miPrint.Name = "miPrint";
            this.miPrint.Text = "Print / Export pictures";
            this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.Text = "Exit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // miEdit
            // 
            this.miEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miInsertRow,
            this.miDeleteRow,
            this.miCopy,
            this.miPaste});
            this.miEdit.Name = "miEdit";
            this.miEdit.Text = "Edit";
            // 
            // miInsertRow
            // 
            this.miInsertRow.Name = "miInsertRow";
            this.miInsertRow.Text = "Insert row";
            this.miInsertRow.Click += new System.EventHandler(this.miInsertRow_Click);
            // 
            // miDeleteRow
            // 
            this.miDeleteRow.Name = "miDeleteRow";
            this.miDeleteRow.Text = "Delete row";
            this.miDeleteRow.Click += new System.EventHandler(this.miDeleteRow_Click);
            // 
            // miCopy
            // 
            this.miCopy.Name = "miCopy";
            this.miCopy.Text = "Copy";
            this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
            // 
            // miPaste
            // 
            this.miPaste.Name = "miPaste";
            this.miPaste.Text = "Paste";
            this.miPaste.Click += new System.EventHandler(this.miPaste_Click);
            // 
            // miPlay
            // 
            this.miPlay.Name = "miPlay";
            this.miPlay.Text = "Play";
            this.miPlay.Click += new System.EventHandler(this.miPlay_Click);
            // 
            // miOptions
            // 
            this.miOptions.Name = "miOptions";
            this.miOptions.Text = "Options";
            this.miOptions.Click += new System.EventHandler(this.miOptions_Click);
            // 
            // miTips
            // 
            this.miTips.Name = "miTips";
            this.miTips.Text = "Tips";
            this.miTips.Click += new System.EventHandler(this.miTips_Click);
            // 
            // dgvScore
            // 
            this.dgvScore.AllowUserToAddRows = false;
            this.dgvScore.AllowUserToDeleteRows = false;
            this.dgvScore.AllowUserToResizeRows = false;
            this.dgvScore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvScore.EnableHeadersVisualStyles = false;
            this.dgvScore.Location = new System.Drawing.Point(0, 60);
            this.dgvScore.Name = "dgvScore";
            this.dgvScore.ReadOnly = true;
            this.dgvScore.RowHeadersWidth = 24;
            this.dgvScore.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvScore.Size = new System.Drawing.Size(800, 540);
            this.dgvScore.TabIndex = 1;
            this.dgvScore.VirtualMode = true;
            this.dgvScore.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvScore_CellValueNeeded);
            this.dgvScore.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvScore_CellFormatting);
            this.dgvScore.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvScore_CellMouseClick);
            this.dgvScore.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgvScore_MouseDoubleClick);
            this.dgvScore.SelectionChanged += new System.EventHandler(this.dgvScore_SelectionChanged);
            this.dgvScore.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvScore_RowPostPaint);
            // 
            // pnTools
            // 
            this.pnTools.Controls.Add(this.lNoteValue);
            this.pnTools.Controls.Add(this.cbNoteValue);
            this.pnTools.Controls.Add(this.cbRest);
            this.pnTools.Controls.Add(this.btPlay);
            this.pnTools.Controls.Add(this.lMusicTitle);
            this.pnTools.Controls.Add(this.tbMusicTitle);
            this.pnTools.Controls.Add(this.lComposer);
            this.pnTools.Controls.Add(this.tbComposer);
            this.pnTools.Controls.Add(this.lTempo);
            this.pnTools.Controls.Add(this.tbTempo);
            this.pnTools.Controls.Add(this.lTimeSignature);
            this.pnTools.Controls.Add(this.cbTimeSignature1);
            this.pnTools.Controls.Add(this.cbTimeSignature2);
            this.pnTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnTools.Location = new System.Drawing.Point(0, 24);
            this.pnTools.Name = "pnTools";
            this.pnTools.Size = new System.Drawing.Size(800, 60);
            this.pnTools.TabIndex = 2;
            // 
            // lNoteValue
            // 
            this.lNoteValue.AutoSize = true;
            this.lNoteValue.Location = new System.Drawing.Point(6, 9);
            this.lNoteValue.Name = "lNoteValue";
            this.lNoteValue.Text = "Note";
            // 
            // cbNoteValue
            // 
            this.cbNoteValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNoteValue.Items.AddRange(new object[] {
            "Whole (w)",
            "Double-dotted half (:)",
            "Dotted half (d)",
            "Half (h)",
            "Double-dotted quarter (;)",
            "Dotted quarter (j)",
            "Quarter (q)",
            "Dotted eighth (i)",
            "Eighth (e)",
            "Sixteenth (s)"});
            this.cbNoteValue.Location = new System.Drawing.Point(50, 6);
            this.cbNoteValue.Name = "cbNoteValue";
            this.cbNoteValue.Size = new System.Drawing.Size(160, 21);
            this.cbNoteValue.TabIndex = 0;
            // 
            // cbRest
            // 
            this.cbRest.AutoSize = true;
            this.cbRest.Location = new System.Drawing.Point(220, 8);
            this.cbRest.Name = "cbRest";
            this.cbRest.TabIndex = 1;
            this.cbRest.Text = "Rest";
            // 
            // btPlay
            // 
            this.btPlay.Location = new System.Drawing.Point(300, 4);
            this.btPlay.Name = "btPlay";
            this.btPlay.Size = new System.Drawing.Size(90, 23);
            this.btPlay.TabIndex = 7;
            this.btPlay.Text = "Play / Stop";
            this.btPlay.UseVisualStyleBackColor = true;
            this.btPlay.Click += new System.EventHandler(this.miPlay_Click);
            // 
            // tmPlay
            // 
            this.tmPlay.Interval = 50;
            this.tmPlay.Tick += new System.EventHandler(this.tmPlay_Tick);
            // 
            // lMusicTitle
            // 
            this.lMusicTitle.AutoSize = true;
            this.lMusicTitle.Location = new System.Drawing.Point(6, 36);
            this.lMusicTitle.Name = "lMusicTitle";
            this.lMusicTitle.Text = "Title";
            // 
            // tbMusicTitle
            // 
            this.tbMusicTitle.Location = new System.Drawing.Point(50, 33);
            this.tbMusicTitle.Name = "tbMusicTitle";
            this.tbMusicTitle.Size = new System.Drawing.Size(200, 20);
            this.tbMusicTitle.TabIndex = 2;
            this.tbMusicTitle.TextChanged += new System.EventHandler(this.tbMusicTitle_TextChanged);
            // 
            // lComposer
            // 
            this.lComposer.AutoSize = true;
            this.lComposer.Location = new System.Drawing.Point(260, 36);
            this.lComposer.Name = "lComposer";
            this.lComposer.Text = "Composer";
            // 
            // tbComposer
            // 
            this.tbComposer.Location = new System.Drawing.Point(330, 33);
            this.tbComposer.Name = "tbComposer";
            this.tbComposer.Size = new System.Drawing.Size(160, 20);
            this.tbComposer.TabIndex = 3;
            this.tbComposer.TextChanged += new System.EventHandler(this.tbComposer_TextChanged);
            // 
            // lTempo
            // 
            this.lTempo.AutoSize = true;
            this.lTempo.Location = new System.Drawing.Point(500, 36);
            this.lTempo.Name = "lTempo";
            this.lTempo.Text = "Tempo";
            // 
            // tbTempo
            // 
            this.tbTempo.Location = new System.Drawing.Point(550, 33);
            this.tbTempo.Name = "tbTempo";
            this.tbTempo.Size = new System.Drawing.Size(40, 20);
            this.tbTempo.TabIndex = 4;
            this.tbTempo.TextChanged += new System.EventHandler(this.tbTempo_TextChanged);
            // 
            // lTimeSignature
            // 
            this.lTimeSignature.AutoSize = true;
            this.lTimeSignature.Location = new System.Drawing.Point(600, 36);
            this.lTimeSignature.Name = "lTimeSignature";
            this.lTimeSignature.Text = "Time";
            // 
            // cbTimeSignature1
            // 
            this.cbTimeSignature1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimeSignature1.Items.AddRange(new object[] {
            "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12"});
            this.cbTimeSignature1.Location = new System.Drawing.Point(640, 33);
            this.cbTimeSignature1.Name = "cbTimeSignature1";
            this.cbTimeSignature1.Size = new System.Drawing.Size(45, 21);
            this.cbTimeSignature1.TabIndex = 5;
            this.cbTimeSignature1.SelectedIndexChanged += new System.EventHandler(this.cbTimeSignature1_SelectedIndexChanged);
            // 
            // cbTimeSignature2
            // 
            this.cbTimeSignature2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimeSignature2.Items.AddRange(new object[] {
            "2", "4", "8", "16"});
            this.cbTimeSignature2.Location = new System.Drawing.Point(690, 33);
            this.cbTimeSignature2.Name = "cbTimeSignature2";
            this.cbTimeSignature2.Size = new System.Drawing.Size(45, 21);
            this.cbTimeSignature2.TabIndex = 6;
            this.cbTimeSignature2.SelectedIndexChanged += new System.EventHandler(this.cbTimeSignature2_SelectedIndexChanged);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.dgvScore);
            this.Controls.Add(this.pnTools);
            this.Controls.Add(this.msMain);
            this.MainMenuStrip = this.msMain;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.pnTools.ResumeLayout(false);
            this.pnTools.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvScore)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripMenuItem miNew;
        private System.Windows.Forms.ToolStripMenuItem miOpen;
        private System.Windows.Forms.ToolStripMenuItem miSave;
        private System.Windows.Forms.ToolStripMenuItem miSaveAs;
        private System.Windows.Forms.ToolStripMenuItem miExportMIDI;
        private System.Windows.Forms.ToolStripMenuItem miPrint;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStripMenuItem miEdit;
        private System.Windows.Forms.ToolStripMenuItem miInsertRow;
        private System.Windows.Forms.ToolStripMenuItem miDeleteRow;
        private System.Windows.Forms.ToolStripMenuItem miCopy;
        private System.Windows.Forms.ToolStripMenuItem miPaste;
        private System.Windows.Forms.ToolStripMenuItem miPlay;
        private System.Windows.Forms.ToolStripMenuItem miOptions;
        private System.Windows.Forms.ToolStripMenuItem miTips;
        private System.Windows.Forms.DataGridView dgvScore;
        private System.Windows.Forms.Panel pnTools;
        private System.Windows.Forms.Label lNoteValue;
        private System.Windows.Forms.ComboBox cbNoteValue;
        private System.Windows.Forms.CheckBox cbRest;
        private System.Windows.Forms.Button btPlay;
        private System.Windows.Forms.Timer tmPlay;
        private System.Windows.Forms.Label lMusicTitle;
        private System.Windows.Forms.TextBox tbMusicTitle;
        private System.Windows.Forms.Label lComposer;
        private System.Windows.Forms.TextBox tbComposer;
        private System.Windows.Forms.Label lTempo;
        private System.Windows.Forms.TextBox tbTempo;
        private System.Windows.Forms.Label lTimeSignature;
        private System.Windows.Forms.ComboBox cbTimeSignature1;
        private System.Windows.Forms.ComboBox cbTimeSignature2;
    }
}

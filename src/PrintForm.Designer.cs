namespace KalimbaScore {
    partial class PrintForm {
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
            this.cbAutoBeaming = new System.Windows.Forms.CheckBox();
            this.lBeamGrouping = new System.Windows.Forms.Label();
            this.tbBeamGrouping = new System.Windows.Forms.TextBox();
            this.lScale = new System.Windows.Forms.Label();
            this.nudScale = new System.Windows.Forms.NumericUpDown();
            this.btExport = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudScale)).BeginInit();
            this.SuspendLayout();
            // 
            // cbAutoBeaming
            // 
            this.cbAutoBeaming.AutoSize = true;
            this.cbAutoBeaming.Location = new System.Drawing.Point(12, 12);
            this.cbAutoBeaming.Name = "cbAutoBeaming";
            this.cbAutoBeaming.TabIndex = 0;
            this.cbAutoBeaming.Text = "Auto beaming";
            this.cbAutoBeaming.UseVisualStyleBackColor = true;
            // 
            // lBeamGrouping
            // 
            this.lBeamGrouping.AutoSize = true;
            this.lBeamGrouping.Location = new System.Drawing.Point(12, 42);
            this.lBeamGrouping.Name = "lBeamGrouping";
            this.lBeamGrouping.Text = "Beam grouping";
            // 
            // tbBeamGrouping
            // 
            this.tbBeamGrouping.Location = new System.Drawing.Point(110, 39);
            this.tbBeamGrouping.Name = "tbBeamGrouping";
            this.tbBeamGrouping.Size = new System.Drawing.Size(60, 20);
            this.tbBeamGrouping.TabIndex = 1;
            // 
            // lScale
            // 
            this.lScale.AutoSize = true;
            this.lScale.Location = new System.Drawing.Point(12, 70);
            this.lScale.Name = "lScale";
            this.lScale.Text = "Scale %";
            // 
            // nudScale
            // 
            this.nudScale.Location = new System.Drawing.Point(110, 67);
            this.nudScale.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.nudScale.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudScale.Name = "nudScale";
            this.nudScale.Size = new System.Drawing.Size(60, 20);
            this.nudScale.TabIndex = 2;
            this.nudScale.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // btExport
            // 
            this.btExport.Location = new System.Drawing.Point(12, 100);
            this.btExport.Name = "btExport";
            this.btExport.Size = new System.Drawing.Size(100, 23);
            this.btExport.TabIndex = 3;
            this.btExport.Text = "Export pictures";
            this.btExport.UseVisualStyleBackColor = true;
            this.btExport.Click += new System.EventHandler(this.btExport_Click);
            // 
            // btPrint
            // 
            this.btPrint.Location = new System.Drawing.Point(118, 100);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(62, 23);
            this.btPrint.TabIndex = 4;
            this.btPrint.Text = "Print";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(186, 100);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(62, 23);
            this.btClose.TabIndex = 5;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = true;
            // 
            // PrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(260, 135);
            this.Controls.Add(this.cbAutoBeaming);
            this.Controls.Add(this.lBeamGrouping);
            this.Controls.Add(this.tbBeamGrouping);
            this.Controls.Add(this.lScale);
            this.Controls.Add(this.nudScale);
            this.Controls.Add(this.btExport);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.btClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PrintForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Print / Export pictures";
            this.Shown += new System.EventHandler(this.PrintForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.nudScale)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbAutoBeaming;
        private System.Windows.Forms.Label lBeamGrouping;
        private System.Windows.Forms.TextBox tbBeamGrouping;
        private System.Windows.Forms.Label lScale;
        private System.Windows.Forms.NumericUpDown nudScale;
        private System.Windows.Forms.Button btExport;
        private System.Windows.Forms.Button btPrint;
        private System.Windows.Forms.Button btClose;
    }
}

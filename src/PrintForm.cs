using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace KalimbaScore {
    /// <summary>
    /// Draws the score on pages of whole bars, to pictures or a printer. Time runs upward: the
    /// first row of a page is at its bottom.
    /// </summary>
    public partial class PrintForm : Form {
        // A page at 100 %, in pixels.
        public const int PageWidth = 794;
        public const int PageHeight = 1123;
        private const int PageMargin = 40;
        private const int HeaderHeight = 80;
        private const int FooterHeight = 30;
        private const int RowHeight = 24;
        private const int TineWidth = 30;
        public const int RowsPerPage = (PageHeight - 2 * PageMargin - HeaderHeight - FooterHeight) / RowHeight;
        private readonly Font Small = new Font(FontFamily.GenericSansSerif, 8);
        private readonly Font Large = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold);

        internal List<PageInfo> Pages = new List<PageInfo>();
        /// <summary>
        /// The last row in time that a page shows: the last row with a value.
        /// </summary>
        private int EndRow;

        public PrintForm() {
            InitializeComponent();
        }

        private void PrintForm_Shown(object sender, EventArgs e) {
            cbAutoBeaming.Checked = Glob.AutoBeaming;
            tbBeamGrouping.Text = Glob.UserBeamGrouping;
            nudScale.Value = Glob.PictureScale;
        }

        /// <summary>
        /// Takes the window's settings into Glob and splits the score into pages. A bad beam
        /// grouping is refused.
        /// </summary>
        internal bool ApplySettings() {
            if (!Glob.CheckBeamGrouping(tbBeamGrouping.Text)) {
                MessageBox.Show("Invalid beam grouping", "Error");
                return false;
            }
            Glob.UserBeamGrouping = tbBeamGrouping.Text;
            Glob.BeamGrouping = Glob.UserBeamGrouping == "" ? Glob.GetDefaultBeamGrouping() : Glob.UserBeamGrouping;
            Glob.AutoBeaming = cbAutoBeaming.Checked;
            Glob.PictureScale = (int)nudScale.Value;
            MakePages();
            return true;
        }

        /// <summary>
        /// Splits the score into pages of whole bars, from the last row (bar 1) upward.
        /// </summary>
        private void MakePages() {
            List<int> Ends = Main.BarEnds();
            EndRow = Glob.ScoreData.Count;
            for (int r = Glob.ScoreData.Count - 1; r >= 0; r--) {
                if (Glob.RowValueData(r) > 0) EndRow = r;
            }
            // A last bar that is not complete ends at the last row with a value.
            if (EndRow < Glob.ScoreData.Count && (Ends.Count == 0 || Ends[Ends.Count - 1] > EndRow)) {
                Ends.Add(EndRow);
            }
            Pages = new List<PageInfo> { new PageInfo(Glob.ScoreData.Count - 1, 1) };
            for (int b = 1; b < Ends.Count; b++) {
                if (Pages[Pages.Count - 1].Row - Ends[b] + 1 > RowsPerPage) {
                    Pages.Add(new PageInfo(Ends[b - 1] - 1, b + 1));
                }
            }
        }

        /// <summary>
        /// The beams of a row: its position in its bar, and an error where the bar's sum is not
        /// MeasureValue() or the row's triplet fails CheckTripletData. Ends is Main.BarEnds().
        /// </summary>
        internal BeamInfo RowBeam(int Row, List<int> Ends) {
            int Position = 0;
            for (int r = Glob.ScoreData.Count - 1; r > Row; r--) {
                Position = Ends.Contains(r) ? 0 : Position + Glob.RowValueData(r);
            }
            int Sum = Position;
            for (int r = Row; r >= 0; r--) {
                Sum += Glob.RowValueData(r);
                if (Ends.Contains(r)) break;
            }
            int Triplet = Glob.TripletPos(Glob.ScoreData[Row].Substring(0, 1));
            bool Error = Sum != Glob.MeasureValue() || (Triplet > 0 && !Glob.CheckTripletData(Row + Triplet - 1));
            return Glob.GetBeamInfo(Position, Row, Error);
        }

        /// <summary>
        /// Draws page Index at PictureScale.
        /// </summary>
        internal void DrawPage(Graphics g, int Index) {
            float Scale = Glob.PictureScale / 100f;
            g.ScaleTransform(Scale, Scale);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillRectangle(Brushes.White, 0, 0, PageWidth, PageHeight);
            PageInfo Page = Pages[Index];
            int Last = Index + 1 < Pages.Count ? Pages[Index + 1].Row + 1 : EndRow;
            int Tines = Glob.Notes.Count;
            float Left = (PageWidth - Tines * TineWidth) / 2f;
            float StemX = Left + Tines * TineWidth + 24;
            float Bottom = PageHeight - PageMargin - FooterHeight;
            float Top = Bottom - (Page.Row - Last + 1) * RowHeight;
            float Y(int Row) => Bottom - (Page.Row - Row + 0.5f) * RowHeight;

            StringFormat Center = new StringFormat { Alignment = StringAlignment.Center };
            if (Glob.ShowMusicTitle) g.DrawString(Glob.GetMusicTitle(), Large, Brushes.Black, PageWidth / 2f, PageMargin, Center);
            if (Glob.ShowComposer) g.DrawString(Glob.Composer, Small, Brushes.Black, PageWidth - PageMargin, PageMargin + 40, new StringFormat { Alignment = StringAlignment.Far });
            if (Glob.ShowTempo) g.DrawString("♩ = " + Glob.Tempo, Small, Brushes.Black, PageMargin, PageMargin + 40);

            for (int c = 0; c < Tines; c++) {
                RectangleF Column = new RectangleF(Left + c * TineWidth, Top, TineWidth, Bottom - Top);
                bool Shaded = Glob.Shading[c] == '1';
                if (Shaded) g.FillRectangle(new SolidBrush(Glob.NumberToShadingColor(Glob.TineShadingColor)), Column);
                g.DrawRectangle(Shaded ? Glob.penWhite : Glob.penGray, Column.X, Column.Y, Column.Width, Column.Height);
                g.DrawString(Glob.Notes[c], Small, Brushes.Black, Column.X + TineWidth / 2f, Bottom + 6, Center);
                if (Glob.MarkLowestTone && Glob.LowestTone() == c) {
                    g.DrawEllipse(Glob.penBlack, Column.X + 3, Bottom + 3, TineWidth - 6, 18);
                }
            }

            List<int> Ends = Main.BarEnds();
            int Bar = Page.Bar;
            for (int r = Page.Row; r >= Last; r--) {
                float y = Y(r);
                if (r == Page.Row || Ends.Contains(r + 1)) {
                    g.DrawString(Bar.ToString(), Small, Brushes.Black, Left - 36, y - 6);
                }
                if (Ends.Contains(r)) {
                    g.DrawLine(Glob.penBlack, Left, y - RowHeight / 2f, StemX, y - RowHeight / 2f);
                    Bar++;
                }
                DrawRow(g, r, y, Left, StemX, Ends);
            }
        }

        /// <summary>
        /// Draws the notes or rest of a row, its stem, its flags or beams, and its triplet bracket.
        /// </summary>
        private void DrawRow(Graphics g, int Row, float y, float Left, float StemX, List<int> Ends) {
            string Data = Glob.ScoreData[Row];
            char Note = '-';
            float FirstHead = -1;
            for (int c = 1; c < Data.Length - 1; c++) {
                char Char = Data[c];
                float x = Left + (c - 1) * TineWidth + TineWidth / 2f;
                if (Glob.RestChars.IndexOf(Char) >= 0) {
                    // A rest: a block for a half and longer, a zigzag for a quarter and shorter.
                    if ("WDH".IndexOf(Char) >= 0) g.FillRectangle(Brushes.Black, x - 6, y - 3, 12, 6);
                    else g.DrawLines(Glob.penBlack, new[] { new PointF(x - 6, y - 5), new PointF(x + 4, y - 2), new PointF(x - 4, y + 2), new PointF(x + 6, y + 5) });
                    Note = char.ToLower(Char);
                } else if (Glob.NoteChars.IndexOf(Char) >= 0) {
                    Note = Char;
                    if (FirstHead < 0) FirstHead = x;
                    g.FillEllipse("w:dh".IndexOf(Char) >= 0 ? Brushes.White : Brushes.Black, x - 6, y - 4, 12, 8);
                    g.DrawEllipse(Glob.penBlack, x - 6, y - 4, 12, 8);
                }
                if (Char != '-') {
                    int Dots = ":;".IndexOf(char.ToLower(Char)) >= 0 ? 2 : "dji".IndexOf(char.ToLower(Char)) >= 0 ? 1 : 0;
                    for (int d = 0; d < Dots; d++) {
                        g.FillEllipse(Brushes.Black, x + 6 + 4 * d, y - 9, 3, 3);
                    }
                }
            }
            if (FirstHead >= 0 && Note != 'w') {
                g.DrawLine(Glob.penBlack, FirstHead + 6, y, StemX, y);
                int Flags = "ie".IndexOf(Note) >= 0 ? 1 : Note == 's' ? 2 : 0;
                BeamInfo Beam = RowBeam(Row, Ends);
                float Up = y - RowHeight, Down = y + RowHeight;
                if (Beam.Beam1right) g.DrawLine(Glob.penBlack, StemX, y, StemX, Up);
                if (Beam.Beam1left) g.DrawLine(Glob.penBlack, StemX, y, StemX, Down);
                if (Beam.Beam2right) g.DrawLine(Glob.penBlack, StemX - 5, y, StemX - 5, Up);
                if (Beam.Beam2left) g.DrawLine(Glob.penBlack, StemX - 5, y, StemX - 5, Down);
                if (Beam.ShortBeam2right) g.DrawLine(Glob.penBlack, StemX - 5, y, StemX - 5, y - RowHeight / 3f);
                if (Beam.ShortBeam2left) g.DrawLine(Glob.penBlack, StemX - 5, y, StemX - 5, y + RowHeight / 3f);
                for (int f = 0; f < Flags && !Beam.Beam1left && !Beam.Beam1right; f++) {
                    g.DrawLine(Glob.penBlack, StemX - 5 * f, y, StemX - 5 * f - 6, y - 8);
                }
            }
            if (Data[0] == '└') {
                // The bracket spans the group's three rows, left of the tines.
                float x = Left - 8, Top = y - 2 * RowHeight;
                g.DrawLines(Glob.penBlack, new[] { new PointF(x + 4, y), new PointF(x, y), new PointF(x, Top), new PointF(x + 4, Top) });
                g.DrawString("3", Small, Brushes.Black, x - 10, y - RowHeight - 6);
            }
        }

        private void btExport_Click(object sender, EventArgs e) {
            if (!ApplySettings()) return;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "PNG pictures (*.png)|*.png";
            if (sfd.ShowDialog() == DialogResult.OK && Glob.CheckFile(true, sfd.FileName, ".png")) {
                ExportPictures(sfd.FileName);
            }
        }

        /// <summary>
        /// Saves each page as FileName_1.png, FileName_2.png …
        /// </summary>
        internal void ExportPictures(string FileName) {
            string Name = Path.Combine(Path.GetDirectoryName(FileName), Path.GetFileNameWithoutExtension(FileName));
            for (int i = 0; i < Pages.Count; i++) {
                using (Bitmap Picture = PagePicture(i)) {
                    Picture.Save(Name + "_" + (i + 1) + ".png", ImageFormat.Png);
                }
            }
        }

        /// <summary>
        /// Page Index as a picture at PictureScale, one pixel to the printer's 1/100 inch.
        /// </summary>
        private Bitmap PagePicture(int Index) {
            Bitmap Picture = new Bitmap(PageWidth * Glob.PictureScale / 100, PageHeight * Glob.PictureScale / 100);
            using (Graphics g = Graphics.FromImage(Picture)) {
                DrawPage(g, Index);
            }
            return Picture;
        }

        private void btPrint_Click(object sender, EventArgs e) {
            if (!ApplySettings()) return;
            PrintDocument Document = new PrintDocument();
            int Index = 0;
            Document.PrintPage += (s, pe) => {
                // Mono's printer Graphics places text in points but shapes in 1/100 inch, so
                // the page is printed as its picture.
                using (Bitmap Picture = PagePicture(Index++)) {
                    pe.Graphics.DrawImage(Picture, 0, 0, Picture.Width, Picture.Height);
                }
                pe.HasMorePages = Index < Pages.Count;
            };
            PrintDialog Dialog = new PrintDialog();
            Dialog.Document = Document;
            if (Dialog.ShowDialog() == DialogResult.OK) {
                try { Document.Print(); }
                catch (Exception) { MessageBox.Show("Error while printing", "Error"); }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace IPScanner
{
    /// <summary>
    /// Prints a grid's visible data columns and its rows, page by page, after the printer is
    /// chosen in the print dialog. Column widths follow the grid's, scaled to the page.
    /// </summary>
    public class PrintGridData
    {
        private readonly Font headerFont = new Font("Arial", 9, FontStyle.Bold);
        private readonly Font cellFont = new Font("Arial", 8, FontStyle.Regular);
        private List<int> printColumns;
        private RadGridView grid;
        private int nextRow;

        public void PrintDGV(RadGridView dgv)
        {
            try
            {
                using (PrintDocument document = new PrintDocument())
                using (PrintDialog printDialog = new PrintDialog())
                {
                    document.DocumentName = "RMM Scanning Tool";
                    document.DefaultPageSettings.Landscape = true;
                    document.PrintPage += PrintPage;
                    printDialog.Document = document;
                    printDialog.UseEXDialog = true;
                    if (printDialog.ShowDialog() != DialogResult.OK) { return; }

                    grid = dgv;
                    printColumns = new List<int>();
                    for (int col = 0; col < dgv.Columns.Count; col++)
                    {
                        if (dgv.Columns[col].IsVisible && !(dgv.Columns[col] is GridViewCheckBoxColumn)) { printColumns.Add(col); }
                    }
                    nextRow = 0;
                    document.Print();
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("PrintGridData", "PrintDGV", LogManager.MessageType.ERR, ex.Message);
                RadMessageBox.Show(ex.Message, "Print", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Each page repeats the header row and takes as many rows as fit; HasMorePages asks for
        /// the next page while rows are left.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            // The page is drawn in points: Mono places text in points whatever the page unit.
            e.Graphics.PageUnit = GraphicsUnit.Point;
            RectangleF bounds = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
            float totalWidth = 0;
            foreach (int col in printColumns) { totalWidth += grid.Columns[col].Width; }
            float scale = totalWidth > 0 ? bounds.Width / totalWidth : 1;
            float rowHeight = cellFont.GetHeight(e.Graphics) + 6;
            float y = bounds.Top;

            PrintRow(e.Graphics, bounds.Left, y, scale, rowHeight, headerFont, col => grid.Columns[col].HeaderText);
            y += rowHeight;
            while (nextRow < grid.Rows.Count && y + rowHeight <= bounds.Bottom)
            {
                GridViewRowInfo row = grid.Rows[nextRow];
                PrintRow(e.Graphics, bounds.Left, y, scale, rowHeight, cellFont, col => Convert.ToString(row.Cells[col].Value));
                y += rowHeight;
                nextRow++;
            }
            e.HasMorePages = nextRow < grid.Rows.Count;
        }

        /// <summary>
        /// Text is drawn at a point and cut to its cell's width: under Mono a layout rectangle or
        /// a clip on the printer's page loses the text.
        /// </summary>
        private void PrintRow(Graphics graphics, float x, float y, float scale, float height, Font font, Func<int, string> text)
        {
            foreach (int col in printColumns)
            {
                float width = grid.Columns[col].Width * scale;
                graphics.DrawRectangle(Pens.Gray, x, y, width, height);
                string cellText = text(col) ?? "";
                while (cellText.Length > 0 && graphics.MeasureString(cellText, font).Width > width - 4)
                {
                    cellText = cellText.Substring(0, cellText.Length - 1);
                }
                graphics.DrawString(cellText, font, Brushes.Black, x + 2, y + 3);
                x += width;
            }
        }
    }
}

// Stand-in for ComponentOne C1FlexGrid (C1.Win.C1FlexGrid): saving the grid as an Excel workbook
// (NPOI; .xls by that extension, else .xlsx) and printing its rows through System.Drawing.Printing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace C1.Win.C1FlexGrid
{
    [Flags]
    public enum FileFlags { None = 0, IncludeFixedCells = 1 }

    [Flags]
    public enum PrintGridFlags { None = 0, FitToPageWidth = 1, ShowPageSetupDialog = 2, ShowPrintDialog = 4 }

    /// <summary>The grid's print settings; the document is kept, so its settings stay for later prints.</summary>
    public class GridPrinter
    {
        public PrintDocument PrintDocument { get; } = new PrintDocument();
    }

    public partial class C1FlexGrid
    {
        private GridPrinter printer;

        public GridPrinter PrintParameters => printer ?? (printer = new GridPrinter());

        /// <summary>
        /// Writes the cells to one sheet; with IncludeFixedCells the header row (captions) and the
        /// fixed column come too. Hidden columns are written as hidden columns.
        /// </summary>
        public void SaveExcel(string fileName, string sheetName, FileFlags flags)
        {
            IWorkbook book = string.Equals(Path.GetExtension(fileName), ".xls", StringComparison.OrdinalIgnoreCase)
                ? new HSSFWorkbook() : (IWorkbook)new XSSFWorkbook();
            ISheet sheet = book.CreateSheet(WorkbookUtil.CreateSafeSheetName(sheetName));
            ICellStyle dateStyle = book.CreateCellStyle();
            dateStyle.DataFormat = 0x16; // built-in "m/d/yy h:mm", shown in the reader's locale
            bool withFixed = (flags & FileFlags.IncludeFixedCells) != 0;
            int row0 = withFixed ? 0 : Rows.Fixed, col0 = withFixed ? 0 : Cols.Fixed;

            for (int r = row0; r < Rows.Count; r++)
            {
                IRow xlRow = sheet.CreateRow(r - row0);
                for (int c = col0; c < Cols.Count; c++)
                {
                    object value = this[r, c];
                    if (value == null || value is DBNull) continue;
                    ICell cell = xlRow.CreateCell(c - col0);
                    if (value is bool b) cell.SetCellValue(b);
                    else if (value is DateTime d) { cell.SetCellValue(d); cell.CellStyle = dateStyle; }
                    else if (Type.GetTypeCode(value.GetType()) >= TypeCode.SByte && Type.GetTypeCode(value.GetType()) <= TypeCode.Decimal)
                        cell.SetCellValue(Convert.ToDouble(value));
                    else cell.SetCellValue(Convert.ToString(value));
                }
            }
            for (int c = Math.Max(col0, Cols.Fixed); c < Cols.Count; c++)
            {
                var band = Cols[c].Band;
                sheet.SetColumnWidth(c - col0, Math.Min(255 * 256, band.Width * 256 / 7));
                sheet.SetColumnHidden(c - col0, !band.Visible);
            }
            using (var file = File.Create(fileName)) book.Write(file);
        }

        /// <summary>
        /// Prints the visible columns of every visible row under the header text, with the footer
        /// text on each page. Returns false when a dialog asked for is cancelled.
        /// </summary>
        public bool PrintGrid(string docName, PrintGridFlags flags, string header, string footer)
        {
            PrintDocument doc = PrintParameters.PrintDocument;
            doc.DocumentName = docName;
            if ((flags & PrintGridFlags.ShowPageSetupDialog) != 0)
                using (var dlg = new PageSetupDialog { Document = doc })
                    if (dlg.ShowDialog() != DialogResult.OK) return false;
            if ((flags & PrintGridFlags.ShowPrintDialog) != 0)
                using (var dlg = new PrintDialog { Document = doc, UseEXDialog = true })
                    if (dlg.ShowDialog() != DialogResult.OK) return false;

            var cols = View.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            var rows = View.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).ToList();
            int next = 0;
            PrintPageEventHandler printPage = (s, e) =>
            {
                // Drawn into a bitmap first: Mono puts text on printer graphics at the wrong scale.
                Rectangle page = e.MarginBounds;
                using (var image = new Bitmap(page.Width * 2, page.Height * 2))
                {
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        g.Clear(Color.White);
                        g.ScaleTransform(2, 2);
                        next = DrawPage(g, page.Size, cols, rows, next, (flags & PrintGridFlags.FitToPageWidth) != 0, header, footer);
                    }
                    e.Graphics.DrawImage(image, page);
                }
                e.HasMorePages = next < rows.Count;
            };
            doc.PrintPage += printPage;
            try { doc.Print(); }
            finally { doc.PrintPage -= printPage; }
            return true;
        }

        /// <summary>Draws the header text, the captions and the rows from <paramref name="next"/> that fit; returns the next row.</summary>
        private int DrawPage(Graphics g, Size page, List<DataGridViewColumn> cols, List<DataGridViewRow> rows, int next, bool fit, string header, string footer)
        {
            float total = Math.Max(1, cols.Sum(c => c.Width));
            float scale = fit && total > page.Width ? page.Width / total : 1f;
            using (var font = new Font(Font.FontFamily, Font.Size * scale))
            using (var bold = new Font(font, FontStyle.Bold))
            using (var format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter, LineAlignment = StringAlignment.Center })
            {
                float line = font.GetHeight(g) + 4 * scale, y = 0;
                // The header and footer are drawn exactly as given, left-aligned, on every page.
                // The library splits these strings at tabs into left, centred and right parts, and
                // it replaces {0} with the page number and {1} with the page count. This stub does
                // neither, so tabs and placeholders print as literal text.
                if (!string.IsNullOrEmpty(header)) { g.DrawString(header, bold, Brushes.Black, 0, y); y += bold.GetHeight(g) * 1.5f; }
                if (!string.IsNullOrEmpty(footer)) g.DrawString(footer, font, Brushes.Black, 0, page.Height - line);
                float bottom = page.Height - line * 1.5f;

                void DrawRow(Func<DataGridViewColumn, string> text, Font rowFont, DataGridViewCellStyle style)
                {
                    float x = 0;
                    foreach (var c in cols)
                    {
                        var cell = new RectangleF(x, y, c.Width * scale, line);
                        if (style != null && !style.BackColor.IsEmpty)
                            using (var back = new SolidBrush(style.BackColor)) g.FillRectangle(back, cell);
                        using (var fore = new SolidBrush(style == null || style.ForeColor.IsEmpty ? Color.Black : style.ForeColor))
                            g.DrawString(text(c), rowFont, fore, cell, format);
                        g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                        x += cell.Width;
                    }
                    y += line;
                }

                DrawRow(c => c.HeaderText, bold, null);
                for (; next < rows.Count && y + line <= bottom; next++)
                {
                    var r = rows[next];
                    DrawRow(c => CellText(r.Cells[c.Index].Value, c.DefaultCellStyle.Format), font, r.DefaultCellStyle);
                }
            }
            return next;
        }

        private static string CellText(object value, string format) =>
            value is IFormattable f && !string.IsNullOrEmpty(format) ? f.ToString(format, null) : Convert.ToString(value);
    }
}

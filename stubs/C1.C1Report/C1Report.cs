// Stand-in for ComponentOne C1.C1Report (C1Report, its Fields and DataSource): loads a report layout
// from a plain XML file and prints its fields and the rows of the recordset through a PrintDocument.
//
// Layout file: any number of <report> elements (the root itself or below it), picked by name:
//   <report name="rptSamples">
//     <field name="lblTitle" text="Samples" size="16" bold="true"/>   printed once, on page 1
//     <field name="lblFilterPH" section="page"/>                       printed on every page after the first
//     <column field="SampleNo" caption="Sample" width="2" format="d"/> a table column from the recordset
//   </report>
// field: name (required), text, size (points, default 10), bold, section ("report" default | "page").
// column: field (recordset column, required), caption (default field), width (share of the line, default 1),
// format (.NET format string for the value).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace C1.C1Report
{
    public class C1Report : Component, ISupportInitialize
    {
        private readonly ReportDocument document;
        private string definition;
        internal readonly List<ReportColumn> Columns = new List<ReportColumn>();

        public C1Report() { document = new ReportDocument(this); }

        public FieldCollection Fields { get; } = new FieldCollection();
        public DataSource DataSource { get; } = new DataSource();
        public bool Cancel { get; set; }
        public string ReportName { get; set; }

        /// <summary>A layout in the XML format above; setting it loads its first report.</summary>
        public string ReportDefinition
        {
            get { return definition; }
            set { definition = value; if (!string.IsNullOrEmpty(value)) Read(XDocument.Parse(value), null, "ReportDefinition"); }
        }

        /// <summary>Loads the report called reportName from the layout file, replacing fields and columns.</summary>
        public void Load(string fileName, string reportName)
        {
            Read(XDocument.Load(fileName), reportName, fileName);
        }

        /// <summary>The document that prints the loaded report over DataSource.Recordset.</summary>
        public PrintDocument Document
        {
            get
            {
                DataView view = Rows();
                foreach (ReportColumn c in Columns)
                    if (view != null && !view.Table.Columns.Contains(c.Field))
                        throw new ArgumentException("Report '" + ReportName + "': the data has no column '" + c.Field + "'.");
                document.DocumentName = ReportName;
                return document;
            }
        }

        internal DataView Rows()
        {
            object data = DataSource.Recordset;
            if (data == null) return null;
            if (data is DataTable) return ((DataTable)data).DefaultView;
            if (data is DataView) return (DataView)data;
            throw new NotSupportedException("Report recordset must be a DataTable or DataView.");
        }

        private void Read(XDocument xml, string reportName, string source)
        {
            XElement report = xml.Root.DescendantsAndSelf("report")
                .FirstOrDefault(r => reportName == null || (string)r.Attribute("name") == reportName);
            if (report == null)
                throw new ArgumentException("Report '" + reportName + "' is not in " + source + ".");
            ReportName = (string)report.Attribute("name") ?? reportName;
            Cancel = false;
            Fields.Items.Clear();
            foreach (XElement f in report.Elements("field"))
                Fields.Items.Add(new Field
                {
                    Name = (string)f.Attribute("name"),
                    Text = (string)f.Attribute("text") ?? "",
                    Font = new Font("Segoe UI", (float?)f.Attribute("size") ?? 10f, ((bool?)f.Attribute("bold") ?? false) ? FontStyle.Bold : FontStyle.Regular),
                    EveryPage = (string)f.Attribute("section") == "page"
                });
            Columns.Clear();
            foreach (XElement c in report.Elements("column"))
                Columns.Add(new ReportColumn
                {
                    Field = (string)c.Attribute("field"),
                    Caption = (string)c.Attribute("caption") ?? (string)c.Attribute("field"),
                    Width = (float?)c.Attribute("width") ?? 1f,
                    Format = (string)c.Attribute("format")
                });
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class DataSource
    {
        /// <summary>The rows to print: a DataTable or a DataView.</summary>
        public object Recordset { get; set; }
    }

    public class Field
    {
        public string Name { get; internal set; }
        public string Text { get; set; }
        internal Font Font;
        internal bool EveryPage;
    }

    public class FieldCollection
    {
        internal readonly List<Field> Items = new List<Field>();

        public Field this[string name]
        {
            get
            {
                Field field = Items.FirstOrDefault(f => f.Name == name);
                if (field == null) throw new KeyNotFoundException("The report has no field '" + name + "'.");
                return field;
            }
        }
    }

    internal class ReportColumn
    {
        internal string Field, Caption, Format;
        internal float Width;
    }

    /// <summary>Prints the fields, then a table of the columns over the rows, page by page.</summary>
    internal class ReportDocument : PrintDocument
    {
        private readonly C1Report report;
        private readonly Font cellFont = new Font("Segoe UI", 9f), headFont = new Font("Segoe UI", 9f, FontStyle.Bold);
        private List<DataRowView> rows;
        private int next, page;

        internal ReportDocument(C1Report report) { this.report = report; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            DataView view = report.Rows();
            rows = view == null ? new List<DataRowView>() : view.Cast<DataRowView>().ToList();
            next = 0;
            page = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            e.HasMorePages = false;
            if (report.Cancel) return;
            page++;
            if (PrintController.IsPreview) { DrawPage(e, e.Graphics); return; }
            // Mono drops text drawn in a layout rectangle straight onto a printer page, so the page is
            // drawn into a picture at the printer's resolution (at most 600 dpi) and the picture printed.
            int dpi = Math.Min(e.PageSettings.PrinterResolution.X > 0 ? e.PageSettings.PrinterResolution.X : 300, 600);
            Rectangle bounds = e.PageBounds;
            using (var picture = new Bitmap(bounds.Width * dpi / 100, bounds.Height * dpi / 100))
            {
                picture.SetResolution(dpi, dpi);
                using (Graphics g = Graphics.FromImage(picture))
                {
                    // Drawn in hundredths of an inch, as on the page.
                    g.PageUnit = GraphicsUnit.Pixel;
                    g.ScaleTransform(dpi / 100f, dpi / 100f);
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    DrawPage(e, g);
                }
                e.Graphics.DrawImage(picture, bounds);
            }
        }

        private void DrawPage(PrintPageEventArgs e, Graphics g)
        {
            RectangleF area = e.MarginBounds;
            float y = area.Top, bottom = area.Bottom - cellFont.GetHeight(g) * 2;

            foreach (Field f in report.Fields.Items.Where(f => f.EveryPage == (page > 1) && f.Text.Length > 0))
            {
                SizeF size = g.MeasureString(f.Text, f.Font, (int)area.Width);
                g.DrawString(f.Text, f.Font, Brushes.Black, new RectangleF(area.Left, y, area.Width, size.Height));
                y += size.Height + 4;
            }

            List<ReportColumn> columns = report.Columns;
            if (columns.Count > 0)
            {
                float total = columns.Sum(c => c.Width);
                float[] widths = columns.Select(c => area.Width * c.Width / total).ToArray();
                y += 6;
                y += DrawRow(g, area.Left, y, widths, columns.Select(c => c.Caption).ToArray(), headFont, false);
                g.DrawLine(Pens.Black, area.Left, y, area.Right, y);
                y += 3;
                int first = next;
                while (next < rows.Count)
                {
                    string[] cells = columns.Select(c => Cell(rows[next][c.Field], c.Format)).ToArray();
                    float height = Measure(g, widths, cells, cellFont);
                    if (y + height > bottom && next > first) { e.HasMorePages = true; break; }
                    if (next % 2 == 1) g.FillRectangle(Brushes.WhiteSmoke, area.Left, y, area.Width, height);
                    y += DrawRow(g, area.Left, y, widths, cells, cellFont, true);
                    next++;
                }
            }

            string footer = DateTime.Now.ToString("g", CultureInfo.CurrentCulture) + "\t" + page;
            g.DrawLine(Pens.Gray, area.Left, area.Bottom - cellFont.GetHeight(g) - 2, area.Right, area.Bottom - cellFont.GetHeight(g) - 2);
            using (var format = new StringFormat())
            {
                format.SetTabStops(0, new[] { area.Width - 40 });
                g.DrawString(footer, cellFont, Brushes.Gray, area.Left, area.Bottom - cellFont.GetHeight(g), format);
            }
        }

        private static string Cell(object value, string format)
        {
            if (value == null || value == DBNull.Value) return "";
            return format == null ? Convert.ToString(value, CultureInfo.CurrentCulture) : string.Format(CultureInfo.CurrentCulture, "{0:" + format + "}", value);
        }

        private static float Measure(Graphics g, float[] widths, string[] cells, Font font)
        {
            float height = font.GetHeight(g);
            for (int i = 0; i < cells.Length; i++)
                height = Math.Max(height, g.MeasureString(cells[i], font, (int)widths[i] - 4).Height);
            return Math.Min(height, font.GetHeight(g) * 4) + 2;
        }

        private static float DrawRow(Graphics g, float x, float y, float[] widths, string[] cells, Font font, bool wrap)
        {
            float height = Measure(g, widths, cells, font);
            using (var format = new StringFormat { Trimming = StringTrimming.EllipsisWord })
            {
                if (!wrap) format.FormatFlags = StringFormatFlags.NoWrap;
                for (int i = 0; i < cells.Length; i++)
                {
                    g.DrawString(cells[i], font, Brushes.Black, new RectangleF(x + 2, y + 1, widths[i] - 4, height - 2), format);
                    x += widths[i];
                }
            }
            return height;
        }
    }
}

namespace C1.Win.C1Report
{
    // Only named by using directives.
    internal static class Placeholder { }
}

// Stand-in for ComponentOne C1.Win.C1Preview (C1PrintPreviewControl and its parts): a WinForms
// PrintPreviewControl with a navigation/print tool bar. The outline, thumbnail and text-search
// panels are kept as plain objects and not shown.
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace C1.Win.C1Preview
{
    public class C1PrintPreviewControl : Panel, ISupportInitialize
    {
        private PrintDocument counted;
        private int pages;

        public C1PrintPreviewControl()
        {
            PreviewPane.Dock = DockStyle.Fill;
            Controls.Add(PreviewPane);
            Controls.Add(ToolBars.Navigation);
            NavigationToolBar nav = ToolBars.Navigation;
            nav.Print.Click += (s, e) => Print();
            nav.First.Click += (s, e) => PreviewPane.StartPage = 0;
            nav.Previous.Click += (s, e) => PreviewPane.StartPage = Math.Max(0, PreviewPane.StartPage - 1);
            nav.Next.Click += (s, e) => PreviewPane.StartPage = Math.Min(Math.Max(pages - 1, 0), PreviewPane.StartPage + 1);
            nav.Last.Click += (s, e) => PreviewPane.StartPage = Math.Max(pages - 1, 0);
            nav.PageNo.KeyDown += (s, e) =>
            {
                int n;
                if (e.KeyCode == Keys.Enter && int.TryParse(nav.PageNo.Text, out n)) PreviewPane.StartPage = Math.Max(0, Math.Min(n, pages) - 1);
            };
            PreviewPane.StartPageChanged += (s, e) => nav.PageNo.Text = (PreviewPane.StartPage + 1).ToString();
            nav.Zoom.SelectedIndexChanged += (s, e) =>
            {
                if (nav.Zoom.SelectedIndex == 0) PreviewPane.AutoZoom = true;
                else PreviewPane.Zoom = int.Parse(nav.Zoom.Text.TrimEnd('%')) / 100.0;
            };
        }

        public C1PreviewPane PreviewPane { get; } = new C1PreviewPane();
        public C1PreviewOutlineView PreviewOutlineView { get; } = new C1PreviewOutlineView();
        public C1PreviewThumbnailView PreviewThumbnailView { get; } = new C1PreviewThumbnailView();
        public C1PreviewTextSearchPanel PreviewTextSearchPanel { get; } = new C1PreviewTextSearchPanel();
        public C1PreviewToolBars ToolBars { get; } = new C1PreviewToolBars();

        /// <summary>The PrintDocument to show; its pages are counted as it renders.</summary>
        public object Document
        {
            get { return PreviewPane.Document; }
            set
            {
                if (counted != null) { counted.BeginPrint -= Begin; counted.PrintPage -= Count; }
                counted = value as PrintDocument;
                if (counted != null) { counted.BeginPrint += Begin; counted.PrintPage += Count; }
                PreviewPane.Document = value;
            }
        }

        private void Begin(object sender, PrintEventArgs e) { pages = 0; }

        private void Count(object sender, PrintPageEventArgs e)
        {
            pages++;
            ToolBars.Navigation.LblOfPages.Text = "of " + pages;
        }

        private void Print()
        {
            if (counted == null) return;
            using (var dialog = new PrintDialog { Document = counted, UseEXDialog = true })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Mono's preview leaves its own controller on the document; print with the standard one.
                    PrintController previous = counted.PrintController;
                    counted.PrintController = new StandardPrintController();
                    try { counted.Print(); }
                    finally { counted.PrintController = previous; }
                }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class C1PreviewPane : PrintPreviewControl, ISupportInitialize
    {
        private object document;

        /// <summary>A PrintDocument is shown; anything else (e.g. the report component) is only kept.</summary>
        public new object Document
        {
            get { return document; }
            // Only a PrintDocument reaches the preview here. The library's pane also renders its
            // own report and document types when they are assigned, but this stub stores them and
            // shows nothing for them.
            set { document = value; if (value is PrintDocument) base.Document = (PrintDocument)value; }
        }

        public bool IntegrateExternalTools { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class C1PreviewToolBars
    {
        public NavigationToolBar Navigation { get; } = new NavigationToolBar();
    }

    public class NavigationToolBar : ToolStrip
    {
        internal readonly ToolStripButton Print = new ToolStripButton("Print"), First = new ToolStripButton("|<"),
            Previous = new ToolStripButton("<"), Next = new ToolStripButton(">"), Last = new ToolStripButton(">|");
        internal readonly ToolStripTextBox PageNo = new ToolStripTextBox { Text = "1", Width = 40 };
        internal readonly ToolStripComboBox Zoom = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = 100 };

        public NavigationToolBar()
        {
            Dock = DockStyle.Top;
            GripStyle = ToolStripGripStyle.Hidden;
            Zoom.Items.AddRange(new object[] { "Whole page", "50%", "75%", "100%", "150%", "200%" });
            Zoom.SelectedIndex = 0;
            Items.AddRange(new ToolStripItem[] { Print, new ToolStripSeparator(), First, Previous, PageNo, LblOfPages, Next, Last, new ToolStripSeparator(), Zoom });
            // Mono's ToolStripControlHost finalizer disposes its control off the UI thread and can crash
            // the process; the items are disposed with this tool bar instead.
            foreach (ToolStripItem item in Items) GC.SuppressFinalize(item);
        }

        public ToolStripLabel LblOfPages { get; } = new ToolStripLabel("of 1");
        public string ToolTipPageNo { get { return PageNo.ToolTipText; } set { PageNo.ToolTipText = value; } }
    }

    public class C1PreviewOutlineView : Panel { }

    public class C1PreviewTextSearchPanel : Panel { }

    public class C1PreviewThumbnailView : Panel
    {
        public bool UseImageAsThumbnail { get; set; }
    }
}

namespace C1.C1Preview
{
    // Only named by using directives.
    internal static class Placeholder { }
}

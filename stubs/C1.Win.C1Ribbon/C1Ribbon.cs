// Stand-in for ComponentOne C1.Win.C1Ribbon: C1RibbonForm, C1Ribbon, tabs, groups and the
// collections, drawn with plain WinForms (a TabControl whose pages show the groups of each tab).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public enum VisualStyle { Office2010Blue }

    public enum RibbonComboBoxStyle { DropDown, DropDownList }

    public class C1RibbonForm : Form
    {
        public Color BackgroundColor { get { return BackColor; } set { BackColor = value; } }
        public VisualStyle VisualStyleHolder { get; set; }
    }

    /// <summary>Collection that tells its owner about inserts (Inserted) and any other change (Reset).</summary>
    public class RibbonCollection<T> : Collection<T>
    {
        internal Action<int, T> Inserted;
        internal Action Reset;

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); if (Inserted != null) Inserted(index, item); else Reset?.Invoke(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Reset?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Reset?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Reset?.Invoke(); }
    }

    public class RibbonItemCollection : RibbonCollection<RibbonItem> { }
    public class RibbonGroupCollection : RibbonCollection<RibbonGroup> { }
    public class RibbonTabCollection : RibbonCollection<RibbonTab> { }

    public class C1Ribbon : Control, ISupportInitialize
    {
        private readonly TabControl strip = new TabControl { Dock = DockStyle.Fill };
        private bool syncing;

        public C1Ribbon()
        {
            Dock = DockStyle.Top;
            Height = 130;
            Controls.Add(strip);
            Tabs.Reset = SyncTabs;
        }

        public RibbonTabCollection Tabs { get; } = new RibbonTabCollection();
        public RibbonApplicationMenu ApplicationMenuHolder { get; set; }
        public RibbonConfigToolBar ConfigToolBarHolder { get; set; }
        public RibbonQat QatHolder { get; set; }

        public int SelectedTabIndex
        {
            get { return strip.SelectedTab == null ? -1 : Tabs.IndexOf((RibbonTab)strip.SelectedTab.Tag); }
            set { if (value >= 0 && value < Tabs.Count && strip.TabPages.Contains(Tabs[value].Page)) strip.SelectedTab = Tabs[value].Page; }
        }

        /// <summary>Shows the pages of the visible tabs, in order, keeping the selected one where it can.</summary>
        internal void SyncTabs()
        {
            if (syncing) return;
            syncing = true;
            var wanted = new System.Collections.Generic.List<TabPage>();
            foreach (RibbonTab t in Tabs) { t.Owner = this; if (t.Visible) wanted.Add(t.Page); }
            bool same = wanted.Count == strip.TabPages.Count;
            for (int i = 0; same && i < wanted.Count; i++) same = strip.TabPages[i] == wanted[i];
            if (!same)
            {
                TabPage selected = strip.SelectedTab;
                strip.TabPages.Clear();
                strip.TabPages.AddRange(wanted.ToArray());
                if (selected != null && wanted.Contains(selected)) strip.SelectedTab = selected;
            }
            syncing = false;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { SyncTabs(); }
    }

    public class RibbonTab : RibbonItem
    {
        internal C1Ribbon Owner;

        public RibbonTab() { Groups.Reset = () => { if (HasView) Rebuild(); }; }

        public RibbonGroupCollection Groups { get; } = new RibbonGroupCollection();
        internal TabPage Page { get { return (TabPage)View; } }

        protected override Control Build()
        {
            var page = new TabPage { Tag = this, BackColor = Color.FromArgb(223, 233, 245), AutoScroll = true };
            page.Layout += (s, e) =>
            {
                // Groups that do not fit scroll sideways; they then leave room for the scroll bar.
                if (RibbonLayout.Columns(page, 2, page.Height - 4) > page.Width)
                    RibbonLayout.Columns(page, 2, page.Height - 4 - SystemInformation.HorizontalScrollBarHeight);
            };
            return page;
        }

        private void Rebuild()
        {
            Page.Controls.Clear();
            foreach (RibbonGroup g in Groups) Page.Controls.Add(g.View);
            Page.PerformLayout();
        }

        internal override void Sync()
        {
            Page.Text = Text;
            if (Page.Controls.Count != Groups.Count) Rebuild();
            Page.PerformLayout();
            Owner?.SyncTabs();
        }
    }

    public class RibbonGroup : RibbonItem
    {
        public RibbonGroup() { Items.Reset = () => { if (HasView) Rebuild(); }; }

        public RibbonItemCollection Items { get; } = new RibbonItemCollection();
        internal override bool Tall { get { return true; } }

        protected override Control Build()
        {
            var panel = new Panel();
            var caption = new Label { Dock = DockStyle.Bottom, Height = 16, TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.FromArgb(62, 84, 118) };
            panel.Controls.Add(caption);
            panel.Layout += (s, e) =>
            {
                int width = RibbonLayout.Columns(panel, 2, panel.Height - caption.Height - 4);
                panel.Width = Math.Max(width, caption.PreferredWidth + 8);
            };
            panel.Paint += (s, e) => e.Graphics.DrawLine(Pens.LightSteelBlue, panel.Width - 1, 2, panel.Width - 1, panel.Height - 3);
            return panel;
        }

        private void Rebuild()
        {
            Control panel = View;
            Control caption = panel.Controls[0];
            panel.Controls.Clear();
            panel.Controls.Add(caption);
            foreach (RibbonItem i in Items) panel.Controls.Add(i.View);
            panel.PerformLayout();
        }

        internal override void Sync()
        {
            base.Sync();
            View.Controls[0].Text = Text;
            if (View.Controls.Count != Items.Count + 1) Rebuild();
            View.PerformLayout();
        }
    }

    public class RibbonQat : Component
    {
        public string Name { get; set; }
        /// <summary>
        /// The links are only kept in this list; this stub shows no quick access toolbar, unlike
        /// C1, which shows these items in a toolbar by the ribbon.
        /// </summary>
        public RibbonItemCollection ItemLinks { get; } = new RibbonItemCollection();
    }

    public class RibbonApplicationMenu : Component
    {
        public string Name { get; set; }
        /// <summary>
        /// Visible is only stored; this stub draws no application button or menu, unlike C1, which
        /// shows the menu's button at the ribbon's left while it is visible.
        /// </summary>
        public bool Visible { get; set; }
    }

    public class RibbonConfigToolBar : Component
    {
        public string Name { get; set; }
    }

    internal static class RibbonLayout
    {
        /// <summary>
        /// Places the visible item views of host in columns from the left, top to bottom, starting a
        /// new column when the next one does not fit; tall items take the full height. Returns the width used.
        /// </summary>
        internal static int Columns(Control host, int top, int height)
        {
            int x = 3, y = 0, column = 0, scrolled = ((ScrollableControl)host).AutoScrollPosition.X;
            foreach (Control c in host.Controls)
            {
                var item = c.Tag as RibbonItem;
                if (item == null || !item.Visible) continue;
                if (item.Tall) c.Height = height;
                if (y > 0 && y + c.Height > height) { x += column + 3; y = 0; column = 0; }
                c.Location = new Point(scrolled + x, top + y);
                y += c.Height + 2;
                column = Math.Max(column, c.Width);
            }
            return x + column + 3;
        }
    }
}

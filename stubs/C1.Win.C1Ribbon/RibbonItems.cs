// Stand-in for ComponentOne C1.Win.C1Ribbon ribbon items (buttons, menus, labels, separators,
// combo boxes, text boxes, date pickers). Each item shows as a real WinForms control in its group.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public abstract class RibbonItem : Component
    {
        private static readonly ToolTip tips = new ToolTip();
        private Control view;
        private string text = "", toolTip;
        private bool enabled = true, visible = true;
        private Image smallImage, largeImage;

        public string Name { get; set; }
        public object Tag { get; set; }
        public virtual string Text { get { return text; } set { text = value ?? ""; Changed(); } }
        public string ToolTip { get { return toolTip; } set { toolTip = value; Changed(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public Image SmallImage { get { return smallImage; } set { smallImage = value; Changed(); } }
        public Image LargeImage { get { return largeImage; } set { largeImage = value; Changed(); } }

        /// <summary>The control that shows this item in its group, made on first use.</summary>
        internal Control View
        {
            get
            {
                if (view == null) { view = Build(); view.Tag = this; Sync(); }
                return view;
            }
        }

        internal bool HasView { get { return view != null; } }
        /// <summary>Tall items (large buttons, separators, groups) take the full height of their row.</summary>
        internal virtual bool Tall { get { return false; } }
        /// <summary>The entry that shows this item in a drop-down menu.</summary>
        internal virtual ToolStripItem MenuEntry { get { return new ToolStripLabel(Text); } }

        protected abstract Control Build();

        internal virtual void Sync()
        {
            view.Enabled = enabled;
            view.Visible = visible;
            tips.SetToolTip(view, toolTip);
        }

        /// <summary>Shows a property change on the item's control, if it has one yet.</summary>
        internal virtual void Changed() { if (view != null) Sync(); }

        public override string ToString() { return Text; }

        internal static Image Fit(Image image, int size)
        {
            return image == null || (image.Width == size && image.Height == size) ? image : new Bitmap(image, size, size);
        }

        /// <summary>Width of a large button: the text wraps onto two lines, but never inside a word.</summary>
        internal static int LargeWidth(string text, Font font)
        {
            int word = text.Split(' ').Max(w => TextRenderer.MeasureText(w, font).Width);
            return Math.Max(44, Math.Max(word, Math.Min(TextRenderer.MeasureText(text, font).Width, 62)) + 10);
        }

        /// <summary>A caption followed by an input control, as the labelled ribbon editors show.</summary>
        internal static Control Labelled(Label caption, Control input)
        {
            var panel = new Panel { Height = 24 };
            caption.AutoSize = true;
            caption.Location = new Point(0, 5);
            input.Top = 1;
            panel.Controls.Add(caption);
            panel.Controls.Add(input);
            panel.Layout += (s, e) =>
            {
                input.Left = caption.Text.Length == 0 ? 0 : caption.PreferredWidth + 2;
                panel.Width = input.Right + 1;
            };
            return panel;
        }
    }

    public class RibbonButton : RibbonItem
    {
        private ToolStripMenuItem entry;
        private Image shownImage, shownSource;

        public RibbonButton() { }
        public RibbonButton(string text) { Text = text; }

        public event EventHandler Click;

        internal override bool Tall { get { return LargeImage != null; } }

        internal override ToolStripItem MenuEntry
        {
            get
            {
                if (entry == null) { entry = new ToolStripMenuItem(); entry.Click += (s, e) => OnClick(); SyncEntry(); }
                return entry;
            }
        }

        protected void OnClick() { Click?.Invoke(this, EventArgs.Empty); }

        protected override Control Build()
        {
            var button = new Button { FlatStyle = FlatStyle.Flat, UseVisualStyleBackColor = false };
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 232, 166);
            button.Click += (s, e) => OnClick();
            return button;
        }

        internal override void Sync()
        {
            base.Sync();
            var button = (Button)View;
            Image source = LargeImage ?? SmallImage;
            if (source != shownSource) { shownSource = source; shownImage = Fit(source, Tall ? 32 : 16); }
            button.Text = Text;
            button.Image = shownImage;
            int textWidth = TextRenderer.MeasureText(Text, button.Font).Width;
            if (Tall)
            {
                button.TextImageRelation = TextImageRelation.ImageAboveText;
                button.Width = LargeWidth(Text, button.Font);
            }
            else
            {
                button.TextImageRelation = TextImageRelation.ImageBeforeText;
                button.TextAlign = ContentAlignment.MiddleLeft;
                button.ImageAlign = ContentAlignment.MiddleLeft;
                button.Size = new Size(textWidth + (shownImage == null ? 12 : 32), 24);
            }
        }

        internal override void Changed()
        {
            base.Changed();
            SyncEntry();
        }

        private void SyncEntry()
        {
            if (entry == null) return;
            entry.Text = Text;
            entry.Image = Fit(SmallImage ?? LargeImage, 16);
            entry.Enabled = Enabled;
            entry.Available = Visible;
            entry.ToolTipText = ToolTip;
        }
    }

    public class RibbonMenu : RibbonItem
    {
        private readonly ContextMenuStrip dropDown = new ContextMenuStrip();

        public RibbonItemCollection Items { get; } = new RibbonItemCollection();

        internal override bool Tall { get { return LargeImage != null; } }

        protected override Control Build()
        {
            var button = new Button { FlatStyle = FlatStyle.Flat, UseVisualStyleBackColor = false };
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 232, 166);
            button.Click += (s, e) =>
            {
                dropDown.Items.Clear();
                foreach (RibbonItem item in Items) dropDown.Items.Add(item.MenuEntry);
                dropDown.Show(button, 0, button.Height);
            };
            return button;
        }

        internal override void Sync()
        {
            base.Sync();
            var button = (Button)View;
            button.Text = Text + " \u25BE";
            button.Image = Fit(LargeImage ?? SmallImage, Tall ? 32 : 16);
            button.TextImageRelation = Tall ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            if (Tall) button.Width = LargeWidth(button.Text, button.Font);
            else button.Size = new Size(TextRenderer.MeasureText(button.Text, button.Font).Width + 32, 24);
        }
    }

    public class RibbonLabel : RibbonItem
    {
        protected override Control Build() { return new Label { AutoSize = true, Padding = new Padding(0, 4, 0, 4) }; }

        internal override void Sync() { base.Sync(); View.Text = Text; }
    }

    public class RibbonSeparator : RibbonItem
    {
        internal override bool Tall { get { return true; } }
        internal override ToolStripItem MenuEntry { get { return new ToolStripSeparator(); } }

        protected override Control Build()
        {
            var line = new Panel { Width = 7 };
            line.Paint += (s, e) => e.Graphics.DrawLine(Pens.LightSteelBlue, 3, 2, 3, line.Height - 3);
            return line;
        }
    }

    public class RibbonComboBox : RibbonItem
    {
        private readonly ComboBox box = new ComboBox { Width = 160 };
        private readonly Label caption = new Label();
        private bool quiet;

        public RibbonComboBox()
        {
            Items.Inserted = (i, item) => { quiet = true; box.Items.Insert(i, item); quiet = false; };
            Items.Reset = Refill;
            box.SelectedIndexChanged += (s, e) => { if (!quiet) SelectedIndexChanged?.Invoke(this, e); };
            box.DropDown += (s, e) =>
            {
                int width = box.Width;
                foreach (object item in box.Items) width = Math.Max(width, TextRenderer.MeasureText(item.ToString(), box.Font).Width + 24);
                box.DropDownWidth = width;
            };
        }

        public event EventHandler SelectedIndexChanged;

        public RibbonItemCollection Items { get; } = new RibbonItemCollection();
        public string Label { get { return caption.Text; } set { caption.Text = value; } }
        public override string Text { get { return box.Text; } set { box.Text = value; } }
        public int MaxDropDownItems { get { return box.MaxDropDownItems; } set { box.MaxDropDownItems = value; } }
        public int SelectedIndex { get { return box.SelectedIndex; } set { box.SelectedIndex = value; } }
        public RibbonItem SelectedItem { get { return box.SelectedItem as RibbonItem; } set { box.SelectedItem = value; } }

        public RibbonComboBoxStyle DropDownStyle
        {
            get { return box.DropDownStyle == ComboBoxStyle.DropDownList ? RibbonComboBoxStyle.DropDownList : RibbonComboBoxStyle.DropDown; }
            set { box.DropDownStyle = value == RibbonComboBoxStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        private void Refill()
        {
            quiet = true;
            object selected = box.SelectedItem;
            box.BeginUpdate();
            box.Items.Clear();
            foreach (RibbonItem item in Items) box.Items.Add(item);
            if (selected != null && box.Items.Contains(selected)) box.SelectedItem = selected;
            box.EndUpdate();
            quiet = false;
        }

        protected override Control Build() { return Labelled(caption, box); }
    }

    public class RibbonTextBox : RibbonItem
    {
        private readonly TextBox box = new TextBox { Width = 120 };
        private readonly Label caption = new Label();

        public string Label { get { return caption.Text; } set { caption.Text = value; } }
        public override string Text { get { return box.Text; } set { box.Text = value; } }

        protected override Control Build() { return Labelled(caption, box); }
    }

    public class RibbonDatePicker : RibbonItem
    {
        private readonly DateTimePicker picker = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 100 };
        private readonly Label caption = new Label();

        public string Label { get { return caption.Text; } set { caption.Text = value; } }
        public DateTime Value { get { return picker.Value; } set { picker.Value = value; } }

        protected override Control Build() { return Labelled(caption, picker); }
    }
}

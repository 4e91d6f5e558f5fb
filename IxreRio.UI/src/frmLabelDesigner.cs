/*
 * Lists the label layouts of the chosen type, Sample or Location. The selected layout is reloaded
 * from LabelManager at the current zoom and drawn on a white panel sized from its millimetre
 * dimensions, each element's control placed at its stored position times the zoom. Toolbar actions
 * change a layout or an element, then rebuild the list or the drawing. A left-button drag moves an
 * element, and on release its unzoomed position is saved at once. The Loading flag mutes the
 * selection-changed handlers while code itself changes the type, zoom or list selection, so
 * LoadLayout runs once afterwards instead of once per assignment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;

namespace IxreRio.UI
{
	/// <summary>
	/// Lists the label layouts of each type and draws the selected one with its elements, which
	/// can be dragged into place. Layouts are edited through frmLabel and elements through
	/// frmLabelElement. Opened modeless from the ribbon.
	/// </summary>
	public partial class frmLabelDesigner : Form
	{
		/// <summary>
		/// Element positions are stored in pixels at 96 per inch, the same scale as LabelElement.LeftMM.
		/// </summary>
		private const float PixelsPerMM = 96f / 25.4f;
		/// <summary>
		/// Matches by index the four texts added to tscboZoom on load; the two must stay aligned.
		/// </summary>
		private static readonly double[] Zooms = { 1, 1.5, 2, 3 };

		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private ToolStrip tsMain;
		private ToolStripButton tsbAddLabel, tsbEditLabel, tsbDuplicateLabel, tsbDeleteLabel;
		private ToolStripButton tsbImport, tsbExport, tsbTestPrint;
		private ToolStripButton tsbAdd1D, tsbAdd2D, tsbAddText, tsbEditElement, tsbDeleteElement;
		private ToolStripLabel tslZoom;
		private ToolStripComboBox tscboZoom;
		private Panel pnlList;
		private ComboBox cboType;
		private ListBox lstLabels;
		private Panel pnlCanvas;
		private Panel pnlLabel;

		/// <summary>
		/// Rebuilt by every LoadLayout; null when the list is empty, which disables every
		/// label-level button.
		/// </summary>
		private DalritroLabel CurrentLabel;
		/// <summary>
		/// The element control last pressed; its Tag holds its LabelElement. Cleared on each reload
		/// and by a press on the label's empty area.
		/// </summary>
		private Control SelectedElement;
		/// <summary>
		/// The press point in the pressed control's own coordinates; moves are measured from it.
		/// </summary>
		private Point DragStart;
		private bool Dragging;
		/// <summary>
		/// Set only by a real move, so a plain click does not save a position.
		/// </summary>
		private bool Moved;
		private bool Loading;

		public frmLabelDesigner()
		{
			InitializeComponent();
		}

		private double Zoom
		{
			// SelectedIndex is -1 before the zoom list is filled; Math.Max maps that to index 0,
			// which is 100%.
			get { return Zooms[Math.Max(0, tscboZoom.SelectedIndex)]; }
		}

		private void frmLabelDesigner_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			Translate();

			// Mutes the combo handlers while both lists are filled; FillList(0) then builds the
			// list and drawing once.
			Loading = true;
			// Index 0 is Sample and 1 is Location, the same order as in frmLabel.
			cboType.Items.Add(Translator.GetString("SAMPLE", "Sample"));
			cboType.Items.Add(Translator.GetString("LOCATION", "Location"));
			cboType.SelectedIndex = 0;
			tscboZoom.Items.AddRange(new object[] { "100%", "150%", "200%", "300%" });
			// Index 2 is "200%", which Zooms[2] turns into a factor of 2.
			tscboZoom.SelectedIndex = 2;
			Loading = false;

			FillList(0);
		}

		private void Translate()
		{
			lblTitle.Translate("LABEL_DESIGNER");
			tsbAddLabel.Translate("ADD_LABEL");
			tsbEditLabel.Translate("EDIT_LABEL");
			tsbDuplicateLabel.Translate("DUPLICATE_LABEL");
			tsbDeleteLabel.Translate("DELETE_LABEL");
			tsbImport.Translate("IMPORT");
			tsbExport.Translate("EXPORT");
			tsbTestPrint.Translate("TEST_PRINT");
			tsbAdd1D.Translate("ADD_1D_BARCODE");
			tsbAdd2D.Translate("ADD_2D_BARCODE");
			tsbAddText.Translate("ADD_TEXT");
			tsbEditElement.Translate("EDIT_ELEMENT");
			tsbDeleteElement.Translate("DELETE_ELEMENT");
			tslZoom.Translate("ZOOM");
		}

		#region Labels

		/// <summary>
		/// Lists the labels of the chosen type and selects the one with the given ID, or the first.
		/// </summary>
		private void FillList(int selectID)
		{
			Loading = true;
			// Index 1 means Location and anything else Sample; a null list becomes an empty one.
			LabelList labels = LabelManager.GetList(cboType.SelectedIndex == 1 ? LabelType.Location : LabelType.Sample) ?? new LabelList();
			// The binding is cleared before the members are set and the new list is bound.
			lstLabels.DataSource = null;
			lstLabels.DisplayMember = "Name";
			lstLabels.ValueMember = "ID";
			lstLabels.DataSource = labels;
			// When no label has selectID the first is chosen, or none when the list is empty;
			// callers pass 0 to ask for the first.
			int index = labels.FindIndex(l => l.ID == selectID);
			lstLabels.SelectedIndex = index >= 0 ? index : (labels.Count > 0 ? 0 : -1);
			Loading = false;
			// Called directly because Loading kept SelectedIndexChanged from doing it.
			LoadLayout();
		}

		/// <summary>
		/// Shows the list of the label's type and selects the label there.
		/// </summary>
		private void ShowLabel(DalritroLabel label)
		{
			Loading = true;
			// Changes the type without its handler running FillList(0), so FillList below can
			// select this label by ID.
			cboType.SelectedIndex = label.Type == LabelType.Location ? 1 : 0;
			Loading = false;
			FillList(label.ID);
		}

		private void EditLabel(LabelEditMode mode)
		{
			// Add needs no selection; Edit and Duplicate do nothing without one.
			if (mode != LabelEditMode.Add && lstLabels.SelectedItem == null)
				return;
			using (frmLabel f = new frmLabel())
			{
				f.Mode = mode;
				if (mode != LabelEditMode.Add)
					f.CurrentLabel = (DalritroLabel)lstLabels.SelectedItem;
				// After OK, frmLabel's CurrentLabel is shown, and the type list switches to it if
				// its Type differs.
				if (f.ShowDialog(this) == DialogResult.OK)
					ShowLabel(f.CurrentLabel);
			}
		}

		private void tsbAddLabel_Click(object sender, EventArgs e)
		{
			EditLabel(LabelEditMode.Add);
		}

		private void tsbEditLabel_Click(object sender, EventArgs e)
		{
			EditLabel(LabelEditMode.Edit);
		}

		private void tsbDuplicateLabel_Click(object sender, EventArgs e)
		{
			EditLabel(LabelEditMode.Duplicate);
		}

		private void tsbDeleteLabel_Click(object sender, EventArgs e)
		{
			// The button is enabled only while a label is loaded, so a selection exists.
			DalritroLabel label = (DalritroLabel)lstLabels.SelectedItem;
			if (Messaging.ShowYesNo("Delete the label '{0}'?", "Delete Label", "DELETE_LABEL_CONFIRM", "DELETE_LABEL",
				new[] { label.Name }) != DialogResult.Yes)
				return;
			// After a delete the list reloads with its first label selected.
			if (LabelManager.Delete(label.ID) > 0)
				FillList(0);
			else
				Messaging.ShowExclamation("The label could not be deleted.", "Delete Label", "LABEL_NOT_DELETED", "DELETE_LABEL");
		}

		/// <summary>
		/// A label of the same name may be overwritten; otherwise the import is dropped.
		/// </summary>
		private void tsbImport_Click(object sender, EventArgs e)
		{
			string fileName;
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.Title = Translator.GetString("IMPORT_LABEL", "Import Label");
				ofd.Filter = "Label files (*.xml)|*.xml|All files (*.*)|*.*";
				if (ofd.ShowDialog(this) != DialogResult.OK)
					return;
				fileName = ofd.FileName;
			}

			// A negative result rejects the file. A positive one is the ID of a same-named label,
			// which needs consent to overwrite. Zero imports straight away.
			int existingID = LabelManager.CheckImport(fileName);
			if (existingID < 0)
			{
				Messaging.ShowExclamation("The file does not hold a label that can be imported.", "Import Label", "LABEL_FILE_INVALID", "IMPORT_LABEL");
				return;
			}
			if (existingID > 0 && Messaging.ShowYesNo("A label with this name already exists. Do you want to overwrite it?",
				"Import Label", "LABEL_OVERWRITE", "IMPORT_LABEL") != DialogResult.Yes)
				return;

			int newID = LabelManager.Import(fileName, existingID);
			// A non-positive ID or a label that cannot be read back both count as failure.
			DalritroLabel imported = newID > 0 ? LabelManager.GetSingle(newID) : null;
			if (imported == null)
			{
				Messaging.ShowExclamation("The label could not be imported.", "Import Label", "LABEL_NOT_IMPORTED", "IMPORT_LABEL");
				return;
			}
			ShowLabel(imported);
		}

		private void tsbExport_Click(object sender, EventArgs e)
		{
			DalritroLabel label = (DalritroLabel)lstLabels.SelectedItem;
			using (SaveFileDialog sfd = new SaveFileDialog())
			{
				sfd.Title = Translator.GetString("EXPORT_LABEL", "Export Label");
				sfd.Filter = "Label files (*.xml)|*.xml";
				// Offers the label's name as the file name.
				sfd.FileName = label.Name + ".xml";
				if (sfd.ShowDialog(this) != DialogResult.OK)
					return;
				// Only a result of exactly 1 counts as success.
				if (LabelManager.Export(label.ID, sfd.FileName) == 1)
					Messaging.ShowInformation("The label was exported.", "Export Label", "LABEL_EXPORTED", "EXPORT_LABEL");
				else
					Messaging.ShowExclamation("The label could not be exported.", "Export Label", "LABEL_NOT_EXPORTED", "EXPORT_LABEL");
			}
		}

		/// <summary>
		/// Prints one blank label on the label's default printer, or the user's label printer.
		/// </summary>
		private void tsbTestPrint_Click(object sender, EventArgs e)
		{
			// The label's own printer takes precedence over Config.LabelPrinter; with neither set,
			// nothing is printed.
			string printerName = string.IsNullOrEmpty(CurrentLabel.DefaultPrinterName) ? Config.LabelPrinter : CurrentLabel.DefaultPrinterName;
			if (string.IsNullOrEmpty(printerName))
			{
				Messaging.ShowExclamation("No printer is set for this label.", "Test Print", "NO_LABEL_PRINTER", "TEST_PRINT");
				return;
			}
			Cursor = Cursors.WaitCursor;
			try
			{
				LabelManager.Print(CurrentLabel.ID, 1, printerName, null);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void lstLabels_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Ignored while FillList is rebinding; FillList calls LoadLayout itself at its end.
			if (!Loading)
				LoadLayout();
		}

		private void cboType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!Loading)
				FillList(0);
		}

		private void tscboZoom_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!Loading)
				LoadLayout();
		}

		#endregion

		#region Layout and elements

		/// <summary>
		/// Draws the selected label at the current zoom, each element at its stored position.
		/// </summary>
		private void LoadLayout()
		{
			// Selection and drag are reset first, because the controls they point at are disposed
			// below.
			SelectedElement = null;
			Dragging = false;
			// Disposing a child removes it from Controls, so index 0 is taken until the collection
			// is empty.
			while (pnlLabel.Controls.Count > 0)
				pnlLabel.Controls[0].Dispose();

			DalritroLabel listed = lstLabels.SelectedItem as DalritroLabel;
			// Fetched afresh with the zoom, so every reload builds new element controls; the
			// listed item supplies only the ID.
			CurrentLabel = listed == null ? null : LabelManager.GetSingle(listed.ID, Zoom);
			pnlLabel.Visible = CurrentLabel != null;
			if (CurrentLabel != null)
			{
				// A 50 × 25 mm label at 200% gives 50 × 3.7795 × 2 ≈ 377.95, so 377 px wide, and
				// 25 × 3.7795 × 2 ≈ 188.98, so 188 px high.
				pnlLabel.Size = new Size((int)(CurrentLabel.WidthMM * PixelsPerMM * Zoom), (int)(CurrentLabel.HeightMM * PixelsPerMM * Zoom));
				foreach (LabelElement el in CurrentLabel.Elements)
				{
					Control c = el.Control;
					// Elements without a control are neither drawn nor draggable.
					if (c == null)
						continue;
					// Stored positions are unzoomed: Left 40 at zoom 2 is placed at 80 px.
					c.Location = new Point((int)(el.Left * Zoom), (int)(el.Top * Zoom));
					// The Tag links the control back to its element for drop, edit and delete.
					c.Tag = el;
					c.Cursor = Cursors.SizeAll;
					c.MouseDown += new MouseEventHandler(this.Element_MouseDown);
					c.MouseMove += new MouseEventHandler(this.Element_MouseMove);
					c.MouseUp += new MouseEventHandler(this.Element_MouseUp);
					// The first press of the double-click has already selected this element, so
					// edit acts on it.
					c.DoubleClick += new EventHandler(this.tsbEditElement_Click);
					pnlLabel.Controls.Add(c);
				}
			}
			EnableButtons();
		}

		private void EnableButtons()
		{
			bool hasLabel = CurrentLabel != null;
			tsbEditLabel.Enabled = hasLabel;
			tsbDuplicateLabel.Enabled = hasLabel;
			tsbDeleteLabel.Enabled = hasLabel;
			tsbExport.Enabled = hasLabel;
			tsbTestPrint.Enabled = hasLabel;
			tsbAdd1D.Enabled = hasLabel;
			tsbAdd2D.Enabled = hasLabel;
			tsbAddText.Enabled = hasLabel;
			tsbEditElement.Enabled = SelectedElement != null;
			tsbDeleteElement.Enabled = SelectedElement != null;
			// Repaints so the selection frame follows SelectedElement.
			pnlLabel.Invalidate();
		}

		private void Element_MouseDown(object sender, MouseEventArgs e)
		{
			// Other buttons leave the selection as it was.
			if (e.Button != MouseButtons.Left)
				return;
			SelectedElement = (Control)sender;
			DragStart = e.Location;
			Dragging = true;
			Moved = false;
			EnableButtons();
		}

		private void Element_MouseMove(object sender, MouseEventArgs e)
		{
			// Moves are ignored unless a left-button drag began on this same control.
			if (!Dragging || e.Button != MouseButtons.Left || sender != SelectedElement)
				return;
			Control c = (Control)sender;
			// The control shifts by the distance from the press point, so the grabbed spot stays
			// under the cursor; Math.Max keeps the left and top edges at 0 or more.
			c.Location = new Point(Math.Max(0, c.Left + e.X - DragStart.X), Math.Max(0, c.Top + e.Y - DragStart.Y));
			Moved = true;
			pnlLabel.Invalidate();
		}

		/// <summary>
		/// Stores the dropped position at zoom 1.
		/// </summary>
		private void Element_MouseUp(object sender, MouseEventArgs e)
		{
			if (Dragging && Moved)
			{
				Control c = (Control)sender;
				LabelElement el = (LabelElement)c.Tag;
				// Converts back to zoom 1 by dividing and rounding: 151 px at zoom 1.5 is 100.67,
				// stored as 101.
				el.Left = (int)Math.Round(c.Left / Zoom);
				el.Top = (int)Math.Round(c.Top / Zoom);
				// Each drop is saved straight away; there is no separate save step for positions.
				LabelManager.UpdateElementPosition(el.ID, el.Left, el.Top);
			}
			Dragging = false;
			Moved = false;
		}

		private void pnlLabel_MouseDown(object sender, MouseEventArgs e)
		{
			// A press on the label's empty area clears the selection; presses on elements go to
			// their own controls.
			SelectedElement = null;
			EnableButtons();
		}

		private void pnlLabel_Paint(object sender, PaintEventArgs e)
		{
			if (SelectedElement == null)
				return;
			// Bounds are in pnlLabel coordinates; growing them 2 px puts the dashed frame just
			// outside the element.
			Rectangle r = SelectedElement.Bounds;
			r.Inflate(2, 2);
			using (Pen pen = new Pen(Color.RoyalBlue) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
				e.Graphics.DrawRectangle(pen, r);
		}

		private void AddElement(LabelElementType type)
		{
			using (frmLabelElement f = new frmLabelElement())
			{
				f.Mode = LabelEditMode.Add;
				f.NewElementType = type;
				// The new element is tied to the current label; the layout is redrawn only after
				// OK.
				f.CurrentElement = new LabelElement { Type = type, Label = CurrentLabel };
				if (f.ShowDialog(this) == DialogResult.OK)
					LoadLayout();
			}
		}

		private void tsbAdd1D_Click(object sender, EventArgs e)
		{
			AddElement(LabelElementType.OneDBarcode);
		}

		private void tsbAdd2D_Click(object sender, EventArgs e)
		{
			AddElement(LabelElementType.TwoDBarcode);
		}

		private void tsbAddText_Click(object sender, EventArgs e)
		{
			AddElement(LabelElementType.Text);
		}

		private void tsbEditElement_Click(object sender, EventArgs e)
		{
			if (SelectedElement == null)
				return;
			// A double-click arrives between its second press and release, so the drag begun by
			// that press is ended before the modal dialog opens.
			Dragging = false;
			using (frmLabelElement f = new frmLabelElement())
			{
				f.Mode = LabelEditMode.Edit;
				f.CurrentElement = (LabelElement)SelectedElement.Tag;
				if (f.ShowDialog(this) == DialogResult.OK)
					LoadLayout();
			}
		}

		private void tsbDeleteElement_Click(object sender, EventArgs e)
		{
			if (Messaging.ShowYesNo("Delete the selected element?", "Delete Element", "DELETE_ELEMENT_CONFIRM", "DELETE_ELEMENT") != DialogResult.Yes)
				return;
			// The button is enabled only with a selection; the element is deleted by ID and the
			// layout redrawn.
			LabelManager.DeleteElement(((LabelElement)SelectedElement.Tag).ID);
			LoadLayout();
		}

		#endregion

		#region Designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a text-only toolbar button with its click handler already wired.
		/// </summary>
		private static ToolStripButton NewButton(string name, string text, EventHandler click)
		{
			return new ToolStripButton(text, null, click, name) { DisplayStyle = ToolStripItemDisplayStyle.Text };
		}

		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.tsMain = new ToolStrip();
			this.tsbAddLabel = NewButton("tsbAddLabel", "Add Label", this.tsbAddLabel_Click);
			this.tsbEditLabel = NewButton("tsbEditLabel", "Edit Label", this.tsbEditLabel_Click);
			this.tsbDuplicateLabel = NewButton("tsbDuplicateLabel", "Duplicate Label", this.tsbDuplicateLabel_Click);
			this.tsbDeleteLabel = NewButton("tsbDeleteLabel", "Delete Label", this.tsbDeleteLabel_Click);
			this.tsbImport = NewButton("tsbImport", "Import", this.tsbImport_Click);
			this.tsbExport = NewButton("tsbExport", "Export", this.tsbExport_Click);
			this.tsbTestPrint = NewButton("tsbTestPrint", "Test Print", this.tsbTestPrint_Click);
			this.tsbAdd1D = NewButton("tsbAdd1D", "Add 1D Barcode", this.tsbAdd1D_Click);
			this.tsbAdd2D = NewButton("tsbAdd2D", "Add 2D Barcode", this.tsbAdd2D_Click);
			this.tsbAddText = NewButton("tsbAddText", "Add Text", this.tsbAddText_Click);
			this.tsbEditElement = NewButton("tsbEditElement", "Edit Element", this.tsbEditElement_Click);
			this.tsbDeleteElement = NewButton("tsbDeleteElement", "Delete Element", this.tsbDeleteElement_Click);
			this.tslZoom = new ToolStripLabel("Zoom");
			this.tscboZoom = new ToolStripComboBox("tscboZoom");
			this.pnlList = new Panel();
			this.cboType = new ComboBox();
			this.lstLabels = new ListBox();
			this.pnlCanvas = new Panel();
			this.pnlLabel = new Panel();
			this.tsMain.SuspendLayout();
			this.pnlList.SuspendLayout();
			this.pnlCanvas.SuspendLayout();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Font = new Font("Segoe UI", 12F);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(1100, 33);
			this.lblTitle.Text = "Label Designer";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// tsMain
			//
			this.tscboZoom.DropDownStyle = ComboBoxStyle.DropDownList;
			this.tscboZoom.Size = new Size(70, 23);
			this.tscboZoom.SelectedIndexChanged += new EventHandler(this.tscboZoom_SelectedIndexChanged);
			this.tsMain.GripStyle = ToolStripGripStyle.Hidden;
			this.tsMain.Font = new Font("Segoe UI", 8.25F);
			this.tsMain.Items.AddRange(new ToolStripItem[] {
				this.tsbAddLabel, this.tsbEditLabel, this.tsbDuplicateLabel, this.tsbDeleteLabel, new ToolStripSeparator(),
				this.tsbImport, this.tsbExport, this.tsbTestPrint, new ToolStripSeparator(),
				this.tsbAdd1D, this.tsbAdd2D, this.tsbAddText, this.tsbEditElement, this.tsbDeleteElement, new ToolStripSeparator(),
				this.tslZoom, this.tscboZoom });
			this.tsMain.Name = "tsMain";
			//
			// pnlList
			//
			this.cboType.Dock = DockStyle.Top;
			this.cboType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboType.FlatStyle = FlatStyle.Flat;
			this.cboType.Name = "cboType";
			this.cboType.TabIndex = 0;
			this.cboType.SelectedIndexChanged += new EventHandler(this.cboType_SelectedIndexChanged);
			this.lstLabels.Dock = DockStyle.Fill;
			this.lstLabels.IntegralHeight = false;
			this.lstLabels.Name = "lstLabels";
			this.lstLabels.TabIndex = 1;
			this.lstLabels.SelectedIndexChanged += new EventHandler(this.lstLabels_SelectedIndexChanged);
			this.lstLabels.DoubleClick += new EventHandler(this.tsbEditLabel_Click);
			this.pnlList.Controls.Add(this.lstLabels);
			this.pnlList.Controls.Add(this.cboType);
			this.pnlList.Dock = DockStyle.Left;
			this.pnlList.Name = "pnlList";
			this.pnlList.Padding = new Padding(6);
			this.pnlList.Size = new Size(230, 400);
			//
			// pnlCanvas / pnlLabel
			//
			this.pnlLabel.BackColor = Color.White;
			this.pnlLabel.BorderStyle = BorderStyle.FixedSingle;
			this.pnlLabel.Location = new Point(20, 20);
			this.pnlLabel.Name = "pnlLabel";
			this.pnlLabel.Visible = false;
			this.pnlLabel.Paint += new PaintEventHandler(this.pnlLabel_Paint);
			this.pnlLabel.MouseDown += new MouseEventHandler(this.pnlLabel_MouseDown);
			this.pnlCanvas.AutoScroll = true;
			this.pnlCanvas.BackColor = Color.Gainsboro;
			this.pnlCanvas.Controls.Add(this.pnlLabel);
			this.pnlCanvas.Dock = DockStyle.Fill;
			this.pnlCanvas.Name = "pnlCanvas";
			//
			// frmLabelDesigner
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1100, 600);
			this.Controls.Add(this.pnlCanvas);
			this.Controls.Add(this.pnlList);
			this.Controls.Add(this.tsMain);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Name = "frmLabelDesigner";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Load += new EventHandler(this.frmLabelDesigner_Load);
			this.tsMain.ResumeLayout(false);
			this.tsMain.PerformLayout();
			this.pnlList.ResumeLayout(false);
			this.pnlCanvas.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}

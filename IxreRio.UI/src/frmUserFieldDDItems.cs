/*
 * Edits a list of strings in memory only. Load copies Items into the list box, and add, remove and
 * move act on the list box alone. EnableButtons runs on every selection and text change and
 * enables each button only where its action has a valid index. OK copies the list back into Items
 * in display order, while Cancel leaves Items as it was passed in.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Gnosis.Globalizer;

namespace IxreRio.UI
{
	/// <summary>
	/// Edits the drop-down items of one user field (1 to 10). The caller passes the items in and
	/// reads them back after an OK close; saving is left to the caller.
	/// </summary>
	public partial class frmUserFieldDDItems : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private ListBox lstItems;
		private TextBox txtItem;
		private Button cmdAdd;
		private Button cmdRemove;
		private Button cmdUp;
		private Button cmdDown;
		private Button cmdOK;
		private Button cmdCancel;

		public frmUserFieldDDItems()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The items in their drop-down order; holds the edited list once the dialog closes with OK.
		/// </summary>
		public string[] Items { get; set; }

		private void frmUserFieldDDItems_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			Translate();
			if (Items != null) lstItems.Items.AddRange(Items);
			EnableButtons(this, EventArgs.Empty);
		}

		private void Translate()
		{
			if (Translator.CurrentCulture == "en-GB") return;
			Translator.TranslateText("DD_ITEMS", lblTitle);
			Translator.TranslateText("ADD", cmdAdd);
			Translator.TranslateText("REMOVE_SELECTED", cmdRemove);
			Translator.TranslateText("MOVE_UP", cmdUp);
			Translator.TranslateText("MOVE_DOWN", cmdDown);
			Translator.TranslateText("OK", cmdOK);
			Translator.TranslateText("CANCEL", cmdCancel);
		}

		private void EnableButtons(object sender, EventArgs e)
		{
			int index = lstItems.SelectedIndex;
			// The text is trimmed, so spaces alone do not enable Add.
			cmdAdd.Enabled = txtItem.Text.Trim().Length > 0;
			cmdRemove.Enabled = index >= 0;
			cmdUp.Enabled = index > 0;
			cmdDown.Enabled = index >= 0 && index < lstItems.Items.Count - 1;
		}

		private void cmdAdd_Click(object sender, EventArgs e)
		{
			string text = txtItem.Text.Trim();
			// Contains compares strings exactly and with case, so "Red" and "red" can both be
			// added.
			if (lstItems.Items.Contains(text))
			{
				Messaging.ShowExclamation("This item is already in the list.", "Drop-down list items", "ITEM_EXISTS", "DD_ITEMS");
				return;
			}
			// Add returns the new index, and selecting it refreshes the buttons. Clearing the text
			// then disables Add again.
			lstItems.SelectedIndex = lstItems.Items.Add(text);
			txtItem.Clear();
			txtItem.Focus();
		}

		private void cmdRemove_Click(object sender, EventArgs e)
		{
			int index = lstItems.SelectedIndex;
			lstItems.Items.RemoveAt(index);
			// Example: removing index 2 of three items leaves two, and Min(2, 1) selects index 1.
			// Removing the only item gives -1, so nothing is selected.
			lstItems.SelectedIndex = Math.Min(index, lstItems.Items.Count - 1);
			EnableButtons(this, EventArgs.Empty);
		}

		// Up and Down share this handler; the button decides the direction.
		private void cmdMove_Click(object sender, EventArgs e)
		{
			int index = lstItems.SelectedIndex;
			// Up is disabled at index 0 and Down at the last index, so target always lies inside
			// the list. Example: moving up from index 2 removes the item there, inserts it at 1
			// and selects index 1.
			int target = (sender == cmdUp) ? index - 1 : index + 1;
			object item = lstItems.Items[index];
			lstItems.Items.RemoveAt(index);
			lstItems.Items.Insert(target, item);
			lstItems.SelectedIndex = target;
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// The cast holds because only strings are ever added to the list.
			Items = lstItems.Items.Cast<string>().ToArray();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// AcceptButton is cmdAdd, so Enter adds the typed text rather than closing the dialog with
		/// OK.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.lstItems = new ListBox();
			this.txtItem = new TextBox();
			this.cmdAdd = new Button();
			this.cmdRemove = new Button();
			this.cmdUp = new Button();
			this.cmdDown = new Button();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lblTitle.Font = new Font("Segoe UI", 12F);
			this.lblTitle.Location = new Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(360, 33);
			this.lblTitle.Text = "Drop-down list items";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// txtItem, cmdAdd (itemtext holds 50 characters)
			//
			this.txtItem.Location = new Point(12, 44);
			this.txtItem.MaxLength = 50;
			this.txtItem.Name = "txtItem";
			this.txtItem.Size = new Size(240, 22);
			this.txtItem.TextChanged += new EventHandler(this.EnableButtons);
			this.cmdAdd.Location = new Point(258, 42);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new Size(90, 26);
			this.cmdAdd.Text = "Add";
			this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
			//
			// lstItems and the list buttons
			//
			this.lstItems.IntegralHeight = false;
			this.lstItems.Location = new Point(12, 74);
			this.lstItems.Name = "lstItems";
			this.lstItems.Size = new Size(240, 220);
			this.lstItems.SelectedIndexChanged += new EventHandler(this.EnableButtons);
			this.cmdRemove.Location = new Point(258, 74);
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.Size = new Size(90, 26);
			this.cmdRemove.Text = "Remove";
			this.cmdRemove.Click += new EventHandler(this.cmdRemove_Click);
			this.cmdUp.Location = new Point(258, 110);
			this.cmdUp.Name = "cmdUp";
			this.cmdUp.Size = new Size(90, 26);
			this.cmdUp.Text = "Up";
			this.cmdUp.Click += new EventHandler(this.cmdMove_Click);
			this.cmdDown.Location = new Point(258, 142);
			this.cmdDown.Name = "cmdDown";
			this.cmdDown.Size = new Size(90, 26);
			this.cmdDown.Text = "Down";
			this.cmdDown.Click += new EventHandler(this.cmdMove_Click);
			//
			// cmdOK, cmdCancel
			//
			this.cmdOK.Location = new Point(162, 306);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(90, 26);
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Location = new Point(258, 306);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(90, 26);
			this.cmdCancel.Text = "Cancel";
			//
			// frmUserFieldDDItems
			//
			this.AcceptButton = this.cmdAdd;
			this.CancelButton = this.cmdCancel;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(360, 344);
			this.Controls.AddRange(new Control[] { this.lblTitle, this.txtItem, this.cmdAdd, this.lstItems,
				this.cmdRemove, this.cmdUp, this.cmdDown, this.cmdOK, this.cmdCancel });
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmUserFieldDDItems";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "frmUserFieldDDItems";
			this.Load += new EventHandler(this.frmUserFieldDDItems_Load);
			this.ResumeLayout(false);
		}
	}
}

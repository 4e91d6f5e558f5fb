/*
 * Dialog over the saved SQL search conditions. FillList reloads them from SQLSearchManager after
 * every add or delete, then calls EnableButtons. EnableButtons also runs on every selection and
 * text change and decides which buttons can be used. OK, or a double-click on an item, copies the
 * chosen search's SQL into SelectedSearchSQL and closes with DialogResult.OK; Cancel leaves that
 * property null.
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
	/// Saved SQL search conditions: pick one for the search panel, save a new one, or delete.
	/// </summary>
	public partial class frmSearches : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private TableLayoutPanel tlpMain;
		private ListBox lstSearches;
		private Label lblNewSearch;
		private TextBox txtNewSearch;
		private FlowLayoutPanel flpEdit;
		private Button cmdAdd;
		private Button cmdDelete;
		private Button cmdDeleteAll;
		private FlowLayoutPanel flpButtons;
		private Button cmdOK;
		private Button cmdCancel;

		public frmSearches()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The SQL of the chosen search. It is set only when the dialog closes with OK.
		/// </summary>
		public string SelectedSearchSQL { get; private set; }

		private void frmSearches_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			Translate();
			FillList();
		}

		private void Translate()
		{
			if (Translator.CurrentCulture == "en-GB") return;
			Translator.TranslateText("SAVED_SEARCHES", lblTitle);
			Translator.TranslateText("NEW_SEARCH", lblNewSearch, ":");
			Translator.TranslateText("ADD", cmdAdd);
			Translator.TranslateText("DELETE", cmdDelete);
			Translator.TranslateText("DELETE_ALL", cmdDeleteAll);
			Translator.TranslateText("OK", cmdOK);
			Translator.TranslateText("CANCEL", cmdCancel);
		}

		private void FillList()
		{
			lstSearches.Items.Clear();
			// A null list is treated as empty. The items are SQLSearch objects, shown by their SQL
			// text through DisplayMember.
			lstSearches.Items.AddRange((SQLSearchManager.GetList() ?? new SQLSearchList()).ToArray());
			// Clearing the list drops the selection, so after every refill OK and Delete stay
			// disabled until an item is picked.
			EnableButtons(this, EventArgs.Empty);
		}

		private void EnableButtons(object sender, EventArgs e)
		{
			bool selected = (lstSearches.SelectedIndex >= 0);
			cmdOK.Enabled = selected;
			cmdDelete.Enabled = selected;
			cmdDeleteAll.Enabled = (lstSearches.Items.Count > 0);
			// Text made only of white space counts as empty, so it cannot be added.
			cmdAdd.Enabled = !String.IsNullOrWhiteSpace(txtNewSearch.Text);
		}

		private void cmdAdd_Click(object sender, EventArgs e)
		{
			// The data layer refuses a search that is already saved and then returns 0.
			if (SQLSearchManager.Add(txtNewSearch.Text.Trim()) > 0)
			{
				// Clearing the text raises TextChanged, which disables Add again before the list
				// is reloaded.
				txtNewSearch.Text = null;
				FillList();
			}
			else
			{
				Messaging.ShowExclamation("The search could not be saved. It may already be in the list.", "Saved Searches", "SEARCH_NOT_SAVED", "SAVED_SEARCHES");
			}
		}

		private void cmdDelete_Click(object sender, EventArgs e)
		{
			SQLSearch search = lstSearches.SelectedItem as SQLSearch;
			if (search == null) return;

			SQLSearchManager.Delete(search.ID);
			FillList();
		}

		private void cmdDeleteAll_Click(object sender, EventArgs e)
		{
			// Only deleting all searches asks for confirmation; deleting one search does not.
			if (Messaging.ShowYesNo("Are you sure you want to delete all saved searches?", "Saved Searches", "DELETE_ALL_SEARCHES", "SAVED_SEARCHES") != DialogResult.Yes) return;

			SQLSearchManager.DeleteAll();
			FillList();
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			SQLSearch search = lstSearches.SelectedItem as SQLSearch;
			if (search == null) return;

			// This is the only place SelectedSearchSQL is set, so the caller reads it only after
			// an OK result.
			SelectedSearchSQL = search.SQL;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void lstSearches_DoubleClick(object sender, EventArgs e)
		{
			// A double-click with nothing selected does nothing.
			if (lstSearches.SelectedIndex >= 0) cmdOK_Click(sender, e);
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
		/// The first table row takes all the spare height so the list grows, while the other rows
		/// size to their content. The right-to-left flow puts Cancel at the far right with OK to
		/// its left.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.tlpMain = new TableLayoutPanel();
			this.lstSearches = new ListBox();
			this.lblNewSearch = new Label();
			this.txtNewSearch = new TextBox();
			this.flpEdit = new FlowLayoutPanel();
			this.cmdAdd = new Button();
			this.cmdDelete = new Button();
			this.cmdDeleteAll = new Button();
			this.flpButtons = new FlowLayoutPanel();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
			this.lblTitle.Height = 32;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Padding = new Padding(8, 0, 0, 0);
			this.lblTitle.Text = "Saved searches";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// lstSearches
			//
			this.lstSearches.DisplayMember = "SQL";
			this.lstSearches.Dock = DockStyle.Fill;
			this.lstSearches.IntegralHeight = false;
			this.lstSearches.Name = "lstSearches";
			this.lstSearches.SelectedIndexChanged += new EventHandler(this.EnableButtons);
			this.lstSearches.DoubleClick += new EventHandler(this.lstSearches_DoubleClick);
			//
			// lblNewSearch, txtNewSearch
			//
			this.lblNewSearch.AutoSize = true;
			this.lblNewSearch.Name = "lblNewSearch";
			this.lblNewSearch.Text = "New search (SQL condition):";
			this.txtNewSearch.Dock = DockStyle.Fill;
			this.txtNewSearch.Name = "txtNewSearch";
			this.txtNewSearch.TextChanged += new EventHandler(this.EnableButtons);
			//
			// flpEdit
			//
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new Size(90, 26);
			this.cmdAdd.Text = "Add";
			this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new Size(90, 26);
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
			this.cmdDeleteAll.Name = "cmdDeleteAll";
			this.cmdDeleteAll.Size = new Size(90, 26);
			this.cmdDeleteAll.Text = "Delete all";
			this.cmdDeleteAll.Click += new EventHandler(this.cmdDeleteAll_Click);
			this.flpEdit.AutoSize = true;
			this.flpEdit.Dock = DockStyle.Fill;
			this.flpEdit.Controls.Add(this.cmdAdd);
			this.flpEdit.Controls.Add(this.cmdDelete);
			this.flpEdit.Controls.Add(this.cmdDeleteAll);
			//
			// flpButtons
			//
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(90, 26);
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(90, 26);
			this.cmdCancel.Text = "Cancel";
			this.flpButtons.AutoSize = true;
			this.flpButtons.Dock = DockStyle.Fill;
			this.flpButtons.FlowDirection = FlowDirection.RightToLeft;
			this.flpButtons.Controls.Add(this.cmdCancel);
			this.flpButtons.Controls.Add(this.cmdOK);
			//
			// tlpMain
			//
			this.tlpMain.ColumnCount = 1;
			this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpMain.Dock = DockStyle.Fill;
			this.tlpMain.Padding = new Padding(6);
			this.tlpMain.RowCount = 5;
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.Controls.Add(this.lstSearches, 0, 0);
			this.tlpMain.Controls.Add(this.lblNewSearch, 0, 1);
			this.tlpMain.Controls.Add(this.txtNewSearch, 0, 2);
			this.tlpMain.Controls.Add(this.flpEdit, 0, 3);
			this.tlpMain.Controls.Add(this.flpButtons, 0, 4);
			//
			// frmSearches
			//
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(520, 380);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmSearches";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmSearches_Load);
			this.ResumeLayout(false);
		}
	}
}

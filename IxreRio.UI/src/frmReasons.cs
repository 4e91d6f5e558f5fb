/*
 * Edits one reason list at a time: the radio pair picks the type, and each add, delete or switch
 * refills the list from ReasonManager for that type. Delete works on every selected reason, as the
 * list allows extended multi-selection, and is enabled only while something is selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;

namespace IxreRio.UI
{
	/// <summary>
	/// Maintains the disposal and book-out reasons: pick the type, then add or delete reasons.
	/// </summary>
	public partial class frmReasons : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private RadioButton radDisposal;
		private RadioButton radBookOut;
		private ListBox lstReasons;
		private Button cmdAdd;
		private Button cmdDelete;
		private Button cmdClose;

		public frmReasons()
		{
			InitializeComponent();
		}

		private ReasonType SelectedType
		{
			// Disposal is the default whenever book-out is not checked.
			get { return radBookOut.Checked ? ReasonType.BookOut : ReasonType.Disposal; }
		}

		private void frmReasons_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			Translate();
			// Only radDisposal's CheckedChanged is wired; it fires on each switch of the pair,
			// since checking one radio button clears the other.
			FillList(this, EventArgs.Empty);
		}

		private void Translate()
		{
			if (Translator.CurrentCulture == "en-GB") return;
			Translator.TranslateText("REASONS", lblTitle);
			Translator.TranslateText("DISPOSAL_REASONS", radDisposal);
			Translator.TranslateText("BOOKOUT_REASONS", radBookOut);
			Translator.TranslateText("ADD_NEW", cmdAdd);
			Translator.TranslateText("DELETE", cmdDelete);
			Translator.TranslateText("CLOSE", cmdClose);
		}

		// Also the CheckedChanged handler of both type buttons.
		private void FillList(object sender, EventArgs e)
		{
			lstReasons.DataSource = ReasonManager.GetList(SelectedType);
			lstReasons.DisplayMember = "Text";
			lstReasons.ValueMember = "ID";
			// Binding may select the first item, so the selection is cleared and Delete starts
			// disabled.
			lstReasons.ClearSelected();
			EnableButtons(this, EventArgs.Empty);
		}

		private void EnableButtons(object sender, EventArgs e)
		{
			cmdDelete.Enabled = lstReasons.SelectedItems.Count > 0;
		}

		/// <summary>
		/// The name prompt rejects an empty reason and one that already exists for this type.
		/// </summary>
		private void cmdAdd_Click(object sender, EventArgs e)
		{
			SingleItemEditMode mode = (SelectedType == ReasonType.BookOut) ? SingleItemEditMode.BookOutReason : SingleItemEditMode.DisposalReason;
			string newReason = Common.GetEditText(mode);
			// A null result from the prompt adds nothing.
			if (newReason == null) return;

			if (ReasonManager.Add(SelectedType, newReason) <= 0)
			{
				Messaging.ShowExclamation("The reason could not be added.", "Reasons", "REASON_NOT_ADDED", "REASONS");
				return;
			}
			FillList(this, EventArgs.Empty);
			// FindStringExact returns -1 when the text is not listed, which leaves nothing
			// selected.
			lstReasons.SelectedIndex = lstReasons.FindStringExact(newReason);
		}

		// Samples and audits keep the reason text, so deleting a reason leaves them unchanged.
		private void cmdDelete_Click(object sender, EventArgs e)
		{
			List<int> ids = new List<int>();
			// IDs are collected before the prompt; the count in the message is the number of
			// selected items.
			foreach (Reason reason in lstReasons.SelectedItems) ids.Add(reason.ID);

			if (Messaging.ShowYesNo("Delete the {0} selected reason(s)?", "Reasons", "CONFIRM_DELETE_REASONS", "REASONS",
				new string[] { ids.Count.ToString() }) != DialogResult.Yes) return;

			ReasonManager.Delete(ids);
			FillList(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.radDisposal = new RadioButton();
			this.radBookOut = new RadioButton();
			this.lstReasons = new ListBox();
			this.cmdAdd = new Button();
			this.cmdDelete = new Button();
			this.cmdClose = new Button();
			this.SuspendLayout();
			//
			// lblTitle
			//
			this.lblTitle.Font = new Font("Segoe UI", 12F);
			this.lblTitle.Location = new Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(420, 33);
			this.lblTitle.Text = "Disposal and book-out reasons";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// radDisposal, radBookOut
			//
			this.radDisposal.AutoSize = true;
			this.radDisposal.Checked = true;
			this.radDisposal.Location = new Point(12, 42);
			this.radDisposal.Name = "radDisposal";
			this.radDisposal.Text = "Disposal reasons";
			this.radDisposal.CheckedChanged += new EventHandler(this.FillList);
			this.radBookOut.AutoSize = true;
			this.radBookOut.Location = new Point(150, 42);
			this.radBookOut.Name = "radBookOut";
			this.radBookOut.Text = "Book-out reasons";
			//
			// lstReasons
			//
			this.lstReasons.IntegralHeight = false;
			this.lstReasons.Location = new Point(12, 68);
			this.lstReasons.Name = "lstReasons";
			this.lstReasons.SelectionMode = SelectionMode.MultiExtended;
			this.lstReasons.Size = new Size(280, 240);
			this.lstReasons.SelectedIndexChanged += new EventHandler(this.EnableButtons);
			//
			// cmdAdd, cmdDelete, cmdClose
			//
			this.cmdAdd.Location = new Point(302, 68);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new Size(106, 26);
			this.cmdAdd.Text = "Add new";
			this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
			this.cmdDelete.Location = new Point(302, 100);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new Size(106, 26);
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
			this.cmdClose.DialogResult = DialogResult.Cancel;
			this.cmdClose.Location = new Point(302, 282);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new Size(106, 26);
			this.cmdClose.Text = "Close";
			//
			// frmReasons
			//
			this.CancelButton = this.cmdClose;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(420, 320);
			this.Controls.AddRange(new Control[] { this.lblTitle, this.radDisposal, this.radBookOut, this.lstReasons,
				this.cmdAdd, this.cmdDelete, this.cmdClose });
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmReasons";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "frmReasons";
			this.Load += new EventHandler(this.frmReasons_Load);
			this.ResumeLayout(false);
		}
	}
}

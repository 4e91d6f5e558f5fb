/*
 * Keeps the list of amount units. FillList rebinds the list to AmountUnitManager.GetList, clears
 * the selection and updates Delete; it runs on load, after an add and after a delete. The list
 * allows extended multi-selection, so one delete sends every selected ID in a single call, after a
 * confirmation that states how many there are.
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
	/// Maintains the list of amount units offered for samples: add and delete.
	/// </summary>
	public partial class frmUnits : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private ListBox lstUnits;
		private Button cmdAdd;
		private Button cmdDelete;
		private Button cmdClose;

		public frmUnits()
		{
			InitializeComponent();
		}

		private void frmUnits_Load(object sender, EventArgs e)
		{
			Forms.Set(this);
			Translate();
			FillList();
		}

		private void Translate()
		{
			if (Translator.CurrentCulture == "en-GB") return;
			Translator.TranslateText("MASS_UNITS", lblTitle);
			Translator.TranslateText("ADD_NEW", cmdAdd);
			Translator.TranslateText("DELETE", cmdDelete);
			Translator.TranslateText("CLOSE", cmdClose);
		}

		private void FillList()
		{
			lstUnits.DataSource = AmountUnitManager.GetList();
			lstUnits.DisplayMember = "Name";
			lstUnits.ValueMember = "ID";
			// Leaves no unit selected after rebinding, so Delete starts disabled until the user
			// picks one.
			lstUnits.ClearSelected();
			EnableButtons(this, EventArgs.Empty);
		}

		private void EnableButtons(object sender, EventArgs e)
		{
			// Counts every selected item, because several units can be selected at once.
			cmdDelete.Enabled = lstUnits.SelectedItems.Count > 0;
		}

		/// <summary>
		/// The name prompt rejects an empty name and one already in the list.
		/// </summary>
		private void cmdAdd_Click(object sender, EventArgs e)
		{
			string newUnit = Common.GetEditText(SingleItemEditMode.AddUnitOfMeasurement);
			if (newUnit == null) return;

			if (AmountUnitManager.Add(newUnit) <= 0)
			{
				Messaging.ShowExclamation("The unit could not be added.", "Units of measurement", "UNIT_NOT_ADDED", "MASS_UNITS");
				return;
			}
			FillList();
			// Selects the new unit by its exact text; if it is not found, FindStringExact gives -1
			// and nothing is selected. The selection change runs EnableButtons.
			lstUnits.SelectedIndex = lstUnits.FindStringExact(newUnit);
		}

		// Samples keep the unit as text, so deleting a unit leaves existing samples unchanged.
		private void cmdDelete_Click(object sender, EventArgs e)
		{
			List<int> ids = new List<int>();
			// The IDs are collected before the prompt. Example: with three units selected, the
			// prompt reads "Delete the 3 selected unit(s)?" and all three IDs go to Delete
			// together.
			foreach (AmountUnit unit in lstUnits.SelectedItems) ids.Add(unit.ID);

			if (Messaging.ShowYesNo("Delete the {0} selected unit(s)?", "Units of measurement", "CONFIRM_DELETE_UNITS", "MASS_UNITS",
				new string[] { ids.Count.ToString() }) != DialogResult.Yes) return;

			AmountUnitManager.Delete(ids);
			FillList();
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
		/// MultiExtended allows ranges with Shift and single picks with Ctrl, which is why deletion
		/// takes a list of IDs.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.lstUnits = new ListBox();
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
			this.lblTitle.Size = new Size(340, 33);
			this.lblTitle.Text = "Units of measurement";
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// lstUnits
			//
			this.lstUnits.IntegralHeight = false;
			this.lstUnits.Location = new Point(12, 44);
			this.lstUnits.Name = "lstUnits";
			this.lstUnits.SelectionMode = SelectionMode.MultiExtended;
			this.lstUnits.Size = new Size(200, 250);
			this.lstUnits.SelectedIndexChanged += new EventHandler(this.EnableButtons);
			//
			// cmdAdd, cmdDelete, cmdClose
			//
			this.cmdAdd.Location = new Point(222, 44);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new Size(106, 26);
			this.cmdAdd.Text = "Add new";
			this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
			this.cmdDelete.Location = new Point(222, 76);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new Size(106, 26);
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
			this.cmdClose.DialogResult = DialogResult.Cancel;
			this.cmdClose.Location = new Point(222, 268);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new Size(106, 26);
			this.cmdClose.Text = "Close";
			//
			// frmUnits
			//
			this.CancelButton = this.cmdClose;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(340, 306);
			this.Controls.AddRange(new Control[] { this.lblTitle, this.lstUnits, this.cmdAdd, this.cmdDelete, this.cmdClose });
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmUnits";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "frmUnits";
			this.Load += new EventHandler(this.frmUnits_Load);
			this.ResumeLayout(false);
		}
	}
}

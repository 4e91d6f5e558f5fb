/*
 * A single-line name prompt shared by several callers. The caller sets Mode, plus ProjectID or
 * ParentLocation where that mode needs them, and an initial TextToEdit, then shows the dialog
 * modally. On load, Mode chooses the title, its translation key and, for some modes, a tighter
 * length limit. On OK the trimmed text goes to the manager matching Mode. Only a free name is
 * written back to TextToEdit before the dialog closes with OK; a taken name shows the red error
 * and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gnosis.Globalizer;
using IxreRio.BL;
using IxreRio.BO;
using Location = IxreRio.BO.Location;

namespace IxreRio.UI
{
	/// <summary>
	/// One-line prompt for a new name. The caption and the duplicate check depend on Mode; the
	/// caller saves the text.
	/// </summary>
	public partial class frmEditText : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private TableLayoutPanel tlpMain;
		private Label lblText;
		private TextBox txtText;
		private Label lblError;
		private FlowLayoutPanel flpButtons;
		private Button cmdOK;
		private Button cmdCancel;

		public frmEditText()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must be set before showing, because the Load handler reads it once for title and length,
		/// and the OK handler reads it again.
		/// </summary>
		public SingleItemEditMode Mode { get; set; }

		/// <summary>
		/// The project whose sample types are checked in the sample type modes.
		/// </summary>
		public int ProjectID { get; set; }

		/// <summary>
		/// The location under which a location name must be unique.
		/// </summary>
		public Location ParentLocation { get; set; }

		/// <summary>
		/// Shown in the box when the dialog opens; holds the trimmed text after an OK close.
		/// </summary>
		public string TextToEdit { get; set; }

		private void frmEditText_Load(object sender, EventArgs e)
		{
			Forms.Set(this);

			string key;
			switch (Mode)
			{
				case SingleItemEditMode.DuplicateLocation:
					lblTitle.Text = "New location name"; key = "NEW_LOCATION_NAME"; txtText.MaxLength = 50; break;
				case SingleItemEditMode.SampleType:
				case SingleItemEditMode.AddSampleType:
					lblTitle.Text = "New sample type"; key = "NEW_SAMPLE_TYPE"; txtText.MaxLength = 50; break;
				case SingleItemEditMode.AddUnitOfMeasurement:
					lblTitle.Text = "New unit of measurement"; key = "NEW_UNIT"; txtText.MaxLength = 5; break;
				case SingleItemEditMode.DisposalReason:
					lblTitle.Text = "New disposal reason"; key = "NEW_DISPOSAL_REASON"; break;
				case SingleItemEditMode.BookOutReason:
					lblTitle.Text = "New book-out reason"; key = "NEW_BOOKOUT_REASON"; break;
				case SingleItemEditMode.NewUserName:
					lblTitle.Text = "New user name"; key = "NEW_USER_NAME"; txtText.MaxLength = 20; break;
				// Unlisted modes get a plain "Name" title, and IsNameFree does no check for them.
				default:
					lblTitle.Text = "Name"; key = "NAME"; break;
			}

			if (Translator.CurrentCulture != "en-GB")
			{
				Translator.TranslateText(key, lblTitle);
				Translator.TranslateText("NAME", lblText, ":");
				Translator.TranslateText("OK", cmdOK);
				Translator.TranslateText("CANCEL", cmdCancel);
			}

			// Assigned after the length is set. The explicit EnableSave call covers an empty
			// start, where no TextChanged fires.
			txtText.Text = TextToEdit;
			EnableSave(this, EventArgs.Empty);
		}

		private void EnableSave(object sender, EventArgs e)
		{
			lblError.Visible = false;
			cmdOK.Enabled = !String.IsNullOrWhiteSpace(txtText.Text);
		}

		/// <summary>
		/// Every check returns true when the name is still free.
		/// </summary>
		private bool IsNameFree(string text)
		{
			switch (Mode)
			{
				case SingleItemEditMode.DuplicateLocation:
					// A null ParentLocation is passed as ID 0.
					return LocationManager.CheckName(text, (ParentLocation == null) ? 0 : ParentLocation.ID);
				case SingleItemEditMode.SampleType:
				case SingleItemEditMode.AddSampleType:
					// Both sample type modes check against the same project's types.
					return SampleTypeManager.CheckNewName(ProjectID, text);
				case SingleItemEditMode.AddUnitOfMeasurement:
					return AmountUnitManager.CheckUOMName(text);
				case SingleItemEditMode.DisposalReason:
					// Disposal and book-out reasons go through one check, kept apart by
					// ReasonType.
					return ReasonManager.CheckNewReason(ReasonType.Disposal, text);
				case SingleItemEditMode.BookOutReason:
					return ReasonManager.CheckNewReason(ReasonType.BookOut, text);
				case SingleItemEditMode.NewUserName:
					return SecurityManager.CheckNewUserName(text);
				default:
					return true;
			}
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// The check and the returned value both use the trimmed text.
			string text = txtText.Text.Trim();
			if (!IsNameFree(text))
			{
				lblError.Text = Translator.GetString("NAME_EXISTS", "This name is already in use.");
				lblError.Visible = true;
				txtText.Focus();
				return;
			}

			// Written only after a successful check, so a Cancel close leaves the caller's
			// original value.
			TextToEdit = text;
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

		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.tlpMain = new TableLayoutPanel();
			this.lblText = new Label();
			this.txtText = new TextBox();
			this.lblError = new Label();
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
			this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			//
			// lblText, txtText, lblError
			//
			this.lblText.AutoSize = true;
			this.lblText.Name = "lblText";
			this.lblText.Text = "Name:";
			this.txtText.Dock = DockStyle.Fill;
			this.txtText.MaxLength = 255;
			this.txtText.Name = "txtText";
			this.txtText.TextChanged += new EventHandler(this.EnableSave);
			this.lblError.AutoSize = true;
			this.lblError.ForeColor = Color.Red;
			this.lblError.Name = "lblError";
			this.lblError.Visible = false;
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
			this.tlpMain.RowCount = 4;
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			this.tlpMain.Controls.Add(this.lblText, 0, 0);
			this.tlpMain.Controls.Add(this.txtText, 0, 1);
			this.tlpMain.Controls.Add(this.lblError, 0, 2);
			this.tlpMain.Controls.Add(this.flpButtons, 0, 3);
			//
			// frmEditText
			//
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(360, 170);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Segoe UI", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "frmEditText";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new EventHandler(this.frmEditText_Load);
			this.ResumeLayout(false);
		}
	}
}

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Gnosis.Globalizer;
using Gnosis.Helpers;

namespace IxreRio.UI
{
	public class frmSplitSample : System.Windows.Forms.Form
	{

		public frmSplitSample()
		  : base()
		{
			InitializeComponent();
		}



		public bool Loading { get; set; }
		public IxreRio.BO.Sample OriginalSample { get; set; }
		public IxreRio.BO.Project OriginalSampleProject { get; set; }
		public IxreRio.BO.Location SelectedLocation { get; set; }



		private void frmSplitSample_Load(object sender, System.EventArgs e)
		{

			this.Loading = true;

			Forms.Set(this);

			Translate();

			this.FillAmountUnitCombos();
			this.OriginalSampleProject = this.OriginalSample.Project;
			this.SelectedLocation = this.OriginalSample.Location;

			this.FillSampleTypeCombo();

			IxreRio.BL.SampleManager.SetLockStatus(this.OriginalSample, IxreRio.BO.SampleLockStatus.LockedEdit);

			this.LoadOriginal();
			this.EnableSave(this, new EventArgs());

			this.Loading = false;
		}



		private void frmSplitSample_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			IxreRio.BL.SampleManager.SetLockStatus(this.OriginalSample, IxreRio.BO.SampleLockStatus.Unlocked);
		}



		private void Translate()
		{

			// SAVE TRANSLATING LABELS FOR CPU CYCLES
			if (Gnosis.Globalizer.Translator.CurrentCulture == "en-GB") { return; }

			Gnosis.Globalizer.Translator.TranslateText("SPLIT_SAMPLE", this.lblTitle);

			this.tabParas.Translate("SPLIT_SAMPLE");
			this.tabOriginal.Translate("ORIG_SAMPLE");

			Gnosis.Globalizer.Translator.TranslateText("SPLIT_INTO", this.lblSplitInto);
			Gnosis.Globalizer.Translator.TranslateText("NEW_SAMPLES", this.lblNewSamples);
			Gnosis.Globalizer.Translator.TranslateText("ORIG_SAMPLE_NUMBER", this.lblOrigSampNo);
			Gnosis.Globalizer.Translator.TranslateText("SAMPLE_TYPE", this.lblSampleType);
			Gnosis.Globalizer.Translator.TranslateText("BATCH_NUMBER", this.lblBatchNumber);
			Gnosis.Globalizer.Translator.TranslateText("EXTERNAL_REF", this.lblExternalRef);
			Gnosis.Globalizer.Translator.TranslateText("AMOUNT", this.lblMass);
			Gnosis.Globalizer.Translator.TranslateText("AMOUNT_UNIT", this.lblMassUnit);
			Gnosis.Globalizer.Translator.TranslateText("REAGENT", this.lblReagent);
			Gnosis.Globalizer.Translator.TranslateText("LOCATION_FOR_NEW", this.lblLocation);
			Gnosis.Globalizer.Translator.TranslateText("INSUFFICIENT_SUB_LOCS", this.lblInsufficientSubLocs);
			Gnosis.Globalizer.Translator.TranslateText("NOTES", this.lblNotes);

			Gnosis.Globalizer.Translator.TranslateText("ORIG_SAMPLE", this.gbOriginal);
			Gnosis.Globalizer.Translator.TranslateText("KEEP", this.radKeep);
			Gnosis.Globalizer.Translator.TranslateText("RETIRE", this.radRetire);
			Gnosis.Globalizer.Translator.TranslateText("DISPOSE", this.radDispose);
			Gnosis.Globalizer.Translator.TranslateText("AMOUNT", this.lblMassOrig);
			Gnosis.Globalizer.Translator.TranslateText("AMOUNT_UNIT", this.lblMassUnitOrig);

			Gnosis.Globalizer.Translator.TranslateText("USER_FIELDS", this.gbUserFields);
			Gnosis.Globalizer.Translator.TranslateText("ENTER_VALUES_ALL_FIELDS", this.lblMandatoryInfo);

			Gnosis.Globalizer.Translator.TranslateText("GENERATE_SPLIT", this.cmdSplit);
			Gnosis.Globalizer.Translator.TranslateText("CANCEL", this.cmdCancel);

			this.lblOSSampleNo.Translate("SAMPLE_NUMBER");
			this.lblOSProject.Translate("PROJECT");
			this.lblOSSponsor.Translate("SPONSOR");
			this.lblOSSampleType.Translate("SAMPLE_TYPE");
			this.lblOSBatchNumber.Translate("BATCH_NUMBER");
			this.lblOSExternalRef.Translate("EXTERNAL_REF");
			this.lblOSAmount.Translate("AMOUNT");
			this.lblOSReagent.Translate("REAGENT");
			this.lblOSLocation.Translate("LOCATION");
			this.lblOSNotes.Translate("NOTES");

		}



		private void LoadOriginal()
		{

			this.txtSampleNumber.Text = this.OriginalSample.Number;
			this.cboSampleType.Text = this.OriginalSample.Type;
			this.txtBatchNumber.Text = this.OriginalSample.BatchNumber;
			this.txtAmountOrig.Text = this.OriginalSample.Amount.ToString();
			if (this.OriginalSample.AmountUnit == null)
			{
				this.cboAmountUnit.SelectedIndex = -1;
				this.cboAmountUnitOrig.SelectedIndex = -1;
			}
			else
			{
				this.cboAmountUnit.SelectedValue = this.OriginalSample.AmountUnit;
				this.cboAmountUnitOrig.SelectedValue = this.OriginalSample.AmountUnit;
				this.lblOSDAmount.Text = this.lblOSDAmount.Text + " " + this.OriginalSample.AmountUnit;
			}
			this.txtReagent.Text = this.OriginalSample.Reagent.ToString();
			this.txtNotes.Text = this.OriginalSample.Notes;

			this.SetLocation();

			this.ConfigureUserFields();

			// User fields (10 are combos)

			this.cboUser01.Text = this.OriginalSample.UserFieldText[0];
			this.cboUser02.Text = this.OriginalSample.UserFieldText[1];
			this.cboUser03.Text = this.OriginalSample.UserFieldText[2];
			this.cboUser04.Text = this.OriginalSample.UserFieldText[3];
			this.cboUser05.Text = this.OriginalSample.UserFieldText[4];
			this.cboUser06.Text = this.OriginalSample.UserFieldText[5];
			this.cboUser07.Text = this.OriginalSample.UserFieldText[6];
			this.cboUser08.Text = this.OriginalSample.UserFieldText[7];
			this.cboUser09.Text = this.OriginalSample.UserFieldText[8];
			this.cboUser10.Text = this.OriginalSample.UserFieldText[9];
			this.txtUser11.Text = this.OriginalSample.UserFieldText[10];
			this.txtUser12.Text = this.OriginalSample.UserFieldText[11];
			this.txtUser13.Text = this.OriginalSample.UserFieldText[12];
			this.txtUser14.Text = this.OriginalSample.UserFieldText[13];
			this.txtUser15.Text = this.OriginalSample.UserFieldText[14];
			this.txtUser16.Text = this.OriginalSample.UserFieldNumeric[0].ToString();
			this.txtUser17.Text = this.OriginalSample.UserFieldNumeric[1].ToString();
			this.txtUser18.Text = this.OriginalSample.UserFieldNumeric[2].ToString();
			if (this.OriginalSample.UserFieldDate[0] == null) { this.dtpUser19.Checked = false; }
			else { this.dtpUser19.Value = (DateTime)this.OriginalSample.UserFieldDate[0]; }
			if (this.OriginalSample.UserFieldDate[1] == null) { this.dtpUser20.Checked = false; }
			else { this.dtpUser20.Value = (DateTime)this.OriginalSample.UserFieldDate[1]; }

			// Original sample info

			this.lblOSDSampleNo.Text = this.OriginalSample.Number;
			this.lblOSDProject.Text = this.OriginalSample.Project.Name;
			this.lblOSDSponsor.Text = this.OriginalSample.Project.SponsorName;
			this.lblOSDSampleType.Text = this.OriginalSample.Type;
			this.lblOSDBatchNumber.Text = this.OriginalSample.BatchNumber;
			this.lblOSDExternalRef.Text = this.OriginalSample.ExternalRef;
			this.lblOSDAmount.Text = this.OriginalSample.Amount.ToString() + " " + this.OriginalSample.AmountUnit;
			this.lblOSDReagent.Text = this.OriginalSample.Reagent.ToString();
			this.lblOSDLocation.Text = this.OriginalSample.Location.FullPath;
			this.lblOSDNotes.Text = this.OriginalSample.Notes;
			this.lblOSDUser01.Text = this.OriginalSample.UserFieldText[0];
			this.lblOSDUser02.Text = this.OriginalSample.UserFieldText[1];
			this.lblOSDUser03.Text = this.OriginalSample.UserFieldText[2];
			this.lblOSDUser04.Text = this.OriginalSample.UserFieldText[3];
			this.lblOSDUser05.Text = this.OriginalSample.UserFieldText[4];
			this.lblOSDUser06.Text = this.OriginalSample.UserFieldText[5];
			this.lblOSDUser07.Text = this.OriginalSample.UserFieldText[6];
			this.lblOSDUser08.Text = this.OriginalSample.UserFieldText[7];
			this.lblOSDUser09.Text = this.OriginalSample.UserFieldText[8];
			this.lblOSDUser10.Text = this.OriginalSample.UserFieldText[9];
			this.lblOSDUser11.Text = this.OriginalSample.UserFieldText[10];
			this.lblOSDUser12.Text = this.OriginalSample.UserFieldText[11];
			this.lblOSDUser13.Text = this.OriginalSample.UserFieldText[12];
			this.lblOSDUser14.Text = this.OriginalSample.UserFieldText[13];
			this.lblOSDUser15.Text = this.OriginalSample.UserFieldText[14];
			this.lblOSDUser16.Text = this.OriginalSample.UserFieldNumeric[0].ToString();
			this.lblOSDUser17.Text = this.OriginalSample.UserFieldNumeric[1].ToString();
			this.lblOSDUser18.Text = this.OriginalSample.UserFieldNumeric[2].ToString();
			if (this.OriginalSample.UserFieldDate[0] != null)
			{
				this.lblOSDUser19.Text = ((System.DateTime)this.OriginalSample.UserFieldDate[0]).Date.ToString("d", Gnosis.Globalizer.Translator.CurrentFormatProvider);
			}
			if (this.OriginalSample.UserFieldDate[1] != null)
			{
				this.lblOSDUser20.Text = ((System.DateTime)this.OriginalSample.UserFieldDate[1]).Date.ToString("d", Gnosis.Globalizer.Translator.CurrentFormatProvider);
			}

		}



		private void FillAmountUnitCombos()
		{

			IxreRio.BO.AmountUnitList list1 = IxreRio.BL.AmountUnitManager.GetList();
			IxreRio.BO.AmountUnitList list2 = new IxreRio.BO.AmountUnitList(list1);

			this.cboAmountUnit.DataSource = list1;
			this.cboAmountUnitOrig.DataSource = list2;

		}



		private void FillSampleTypeCombo()
		{

			this.cboSampleType.DataSource = IxreRio.BL.SampleTypeManager.GetListByProjectID(this.OriginalSampleProject.ID);
		}



		private void SetLocation()
		{

			this.txtLocation.Text = this.SelectedLocation.FullPath;

			// Sub-locations
			if (this.SelectedLocation.Type == IxreRio.BO.LocationType.Box && this.SelectedLocation.HasSubLocations == true)
			{
				this.cboSubLocation.DisplayMember = "XY";
				this.cboSubLocation.ValueMember = "XY";
				this.cboSubLocation.DataSource = this.SelectedLocation.AvailableSubLocations;
				this.lblSubLocation.Enabled = true;
				this.cboSubLocation.Enabled = true;
				if (this.SelectedLocation.AvailableSubLocations.Count > 0)
				{
					this.cboSubLocation.SelectedValue = this.SelectedLocation.AvailableSubLocations[0].XY;
				}
				this.EnableSave(this.cboSubLocation, new EventArgs());
			}
			else
			{
				this.cboSubLocation.DataSource = null;
				this.cboSubLocation.Items.Clear();
				this.lblSubLocation.Enabled = false;
				this.cboSubLocation.Enabled = false;
			}

			this.EnableSave(this.cmdLocations, new EventArgs());
		}



		private void ConfigureUserFields()
		{

			// Configure the user fields and check which are mandatory
			int fieldCount = 0;
			int row1Top = this.lblUser01.Top;
			int linedCombo1Top = this.cboUser01.Top;
			int lblUserLeft = this.lblUser01.Left;			// User label left 01-10
			int lblUserLeft2 = this.lblUser11.Left;			// User label left 11-20
			int linedComboLeft = this.cboUser01.Left;		// Sized and lined combo left 01-10
			int txtControlLeft = this.txtUser11.Left;		// Text control & date left 11-20
			int lblMandatoryLeft = this.lblMandatory01.Left;
			int lblMandatoryLeft2 = this.lblMandatory11.Left;
			int rowHeight = this.cboUser02.Top - this.cboUser01.Top;
			foreach (IxreRio.BO.SampleField usrFld in this.OriginalSampleProject.UserFields)
			{
				this.pnlUserFields.Controls[usrFld.UserFieldLabelName].Visible = usrFld.UserFieldInUse;
				this.pnlUserFields.Controls[usrFld.UserFieldDataControlName].Visible = usrFld.UserFieldInUse;
				this.pnlUserFields.Controls[usrFld.UserFieldMandatoryControlName].Visible = (usrFld.UserFieldInUse && usrFld.UserFieldMandatory);
				// Original sample summary
				Label lblOS_UserFld = (Label)this.pnlOSUserFields.Controls["lblOSUser" + usrFld.UserFieldNumber.ToString("00")];
				Label lblOS_UserFldData = (Label)this.pnlOSUserFields.Controls["lblOSDUser" + usrFld.UserFieldNumber.ToString("00")];
				lblOS_UserFld.Visible = usrFld.UserFieldInUse;
				lblOS_UserFldData.Visible = usrFld.UserFieldInUse;
				if (usrFld.UserFieldInUse)
				{
					fieldCount++;
					var lblTmp = (Label)this.pnlUserFields.Controls[usrFld.UserFieldLabelName];
					lblTmp.Text = usrFld.DisplayName;
					lblOS_UserFld.Text = usrFld.DisplayName;
					// No Mandatory Indicators And Change Event Handlers For Non-Mandatory Fields
					if (usrFld.UserFieldNumber <= 10)
					{
						var comboTmp = (ComboBox)this.pnlUserFields.Controls[usrFld.UserFieldDataControlName];
						comboTmp.DataSource = usrFld.UserFieldComboItems;
						comboTmp.SelectedIndex = -1;
						comboTmp.DropDownStyle = (this.OriginalSampleProject.DenyDropDownEdit == true) ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
						if (usrFld.UserFieldMandatory == true)
						{
							comboTmp.TextChanged += new System.EventHandler(this.EnableSave);
							comboTmp.SelectedIndexChanged += new System.EventHandler(this.EnableSave);
						}
					}
					else if (usrFld.UserFieldNumber <= 18)
					{
						var txtTmp = (TextBox)this.pnlUserFields.Controls[usrFld.UserFieldDataControlName];
						if (usrFld.UserFieldMandatory == true)
						{
							txtTmp.TextChanged += new System.EventHandler(this.EnableSave);
						}
					}
					else if (usrFld.UserFieldNumber <= 20)
					{
						var dtpTmp = (DateTimePicker)this.pnlUserFields.Controls[usrFld.UserFieldDataControlName];
						if (usrFld.UserFieldMandatory == true)
						{
							dtpTmp.ValueChanged += new System.EventHandler(this.EnableSave);
						}
					}
					// Line up the controls
					if (fieldCount <= 10)
					{
						lblTmp.Left = lblUserLeft;
						lblTmp.Top = row1Top + (fieldCount - 1) * rowHeight;
						this.pnlUserFields.Controls[usrFld.UserFieldDataControlName].Left = linedComboLeft;
						this.pnlUserFields.Controls[usrFld.UserFieldDataControlName].Top = linedCombo1Top + (fieldCount - 1) * rowHeight;
						this.pnlUserFields.Controls[usrFld.UserFieldMandatoryControlName].Left = lblMandatoryLeft;
						this.pnlUserFields.Controls[usrFld.UserFieldMandatoryControlName].Top = linedCombo1Top + (fieldCount - 1) * rowHeight;
					}
					else
					{
						lblTmp.Left = lblUserLeft2;
						lblTmp.Top = row1Top + (fieldCount - 11) * rowHeight;
						this.pnlUserFields.Controls[usrFld.UserFieldDataControlName].Left = txtControlLeft;
						this.pnlUserFields.Controls[usrFld.UserFieldDataControlName].Top = linedCombo1Top + (fieldCount - 11) * rowHeight;
						this.pnlUserFields.Controls[usrFld.UserFieldMandatoryControlName].Left = lblMandatoryLeft2;
						this.pnlUserFields.Controls[usrFld.UserFieldMandatoryControlName].Top = linedCombo1Top + (fieldCount - 11) * rowHeight;
					}
				}
			}

			// Enable/disable the panel
			if (fieldCount > 0)
			{
				this.lblNoUserFields.Visible = false;
				this.pnlUserFields.Visible = true;
			}
			else
			{
				this.lblNoUserFields.Text = Gnosis.Globalizer.Translator.GetString("NO_USER_FIELDS", "(No user fields in use for the selected project)");
				this.lblNoUserFields.Visible = true;
				this.pnlUserFields.Visible = false;
			}

		}



		private void EnableSave(System.Object sender, System.EventArgs e)
		{

			bool save = true;
			this.lblInsufficientSubLocs.Visible = false;

			// Inputs must be provided and valid
			save = ((Convert.ToInt32(this.cboSampleType.SelectedValue) > 0)
					&& (!string.IsNullOrWhiteSpace(this.txtQuantity.Text))
					&& (this.SelectedLocation != null)
					&& (this.UserFieldsFilled() == true)
					&& ((this.radKeep.Checked == true) || (this.radRetire.Checked == true) || (this.radDispose.Checked == true)));
			if (!string.IsNullOrWhiteSpace(this.txtQuantity.Text))
			{
				save = (save && (this.txtQuantity.Text != "0"));
			}

			// Split into location with sub-locations
			if (this.SelectedLocation.Type == IxreRio.BO.LocationType.Box && this.SelectedLocation.HasSubLocations == true)
			{
				int subLocCount = this.SelectedLocation.AvailableSubLocations.Count;
				int quantity = 0;
				if (subLocCount == 0)
				{
					this.lblInsufficientSubLocs.Text = "Insufficient free sub-locations".Translate("INSUFFICIENT_SUB_LOCS") + " (" + subLocCount.ToString() + ")";
					this.lblInsufficientSubLocs.Visible = true;
					save = false;
				}
				else if ((!string.IsNullOrWhiteSpace(this.txtQuantity.Text)) && (int.TryParse(this.txtQuantity.Text, out quantity)) && (quantity > subLocCount))
				{
					this.lblInsufficientSubLocs.Text = "Insufficient free sub-locations".Translate("INSUFFICIENT_SUB_LOCS") + " (" + subLocCount.ToString() + ")";
					this.lblInsufficientSubLocs.Visible = true;
					save = false;
				}
			}

			this.lblMandatoryInfo.Visible = !save;
			this.cmdSplit.Enabled = save;

		}



		private bool UserFieldsFilled()
		{

			bool filled = true;

			foreach (IxreRio.BO.SampleField usrFld in this.OriginalSampleProject.UserFields)
			{
				if (usrFld.UserFieldInUse && usrFld.UserFieldMandatory)
				{
					if (usrFld.UserFieldNumber <= 10)
					{
						var comboTmp = (ComboBox)this.pnlUserFields.Controls[usrFld.UserFieldDataControlName];
						if (String.IsNullOrEmpty(comboTmp.Text)) { filled = false; }
					}
					else if (usrFld.UserFieldNumber <= 18)
					{
						var txtTmp = (TextBox)this.pnlUserFields.Controls[usrFld.UserFieldDataControlName];
						if (String.IsNullOrEmpty(txtTmp.Text)) { filled = false; }
					}
					else if (usrFld.UserFieldNumber <= 20)
					{
						var dtpTmp = (DateTimePicker)this.pnlUserFields.Controls[usrFld.UserFieldDataControlName];
						if (dtpTmp.Checked == false) { filled = false; }
					}
				}
			}

			return filled;
		}



		private string GetNewUOM()
		{

			string newUOM = Common.GetEditText(IxreRio.BO.SingleItemEditMode.AddUnitOfMeasurement);

			if (newUOM != null)
			{
				if (IxreRio.BL.AmountUnitManager.Add(newUOM) <= 0) { newUOM = null; }
			}

			return newUOM;

		}



		private bool ValidateData()
		{

			double doubleResult = 0;
			int intResult = 0;

			// Quantity to split into (mandatory)
			if ((!string.IsNullOrEmpty(this.txtQuantity.Text.Trim())) && (!int.TryParse(this.txtQuantity.Text.Trim(), System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.CurrentUICulture, out intResult)))
			{
				Messaging.ShowNotValidNumber(this.lblSplitInto.Text);
				return false;
			}
			else if ((!string.IsNullOrEmpty(this.txtQuantity.Text.Trim())) && (intResult < 1))
			{
				Messaging.ShowNotValidNumber(this.lblSplitInto.Text);
				this.txtAmount.Focus();
				return false;
			}

			// Amount and Reagent fields
			if ((!string.IsNullOrEmpty(this.txtAmount.Text.Trim())) && (!double.TryParse(this.txtAmount.Text.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.CurrentUICulture, out doubleResult)))
			{
				Messaging.ShowNotValidNumber(this.lblMass.Text);
				this.txtAmount.Focus();
				return false;
			}
			else if ((!string.IsNullOrEmpty(this.txtAmount.Text.Trim())) && (doubleResult < 0))
			{
				Messaging.ShowNotValidNumber(this.lblMass.Text);
				this.txtAmount.Focus();
				return false;
			}
			if ((!string.IsNullOrEmpty(this.txtReagent.Text.Trim())) && (!double.TryParse(this.txtReagent.Text.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.CurrentUICulture, out doubleResult)))
			{
				Messaging.ShowNotValidNumber(this.lblReagent.Text);
				return false;
			}

			// User numerics must be numeric (can be empty)
			if ((!string.IsNullOrEmpty(this.txtUser16.Text.Trim())) && (!double.TryParse(this.txtUser16.Text.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.CurrentUICulture, out doubleResult)))
			{
				Messaging.ShowNotValidNumber(this.lblUser16.Text);
				return false;
			}
			if ((!string.IsNullOrEmpty(this.txtUser17.Text.Trim())) && (!double.TryParse(this.txtUser17.Text.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.CurrentUICulture, out doubleResult)))
			{
				Messaging.ShowNotValidNumber(this.lblUser17.Text);
				return false;
			}
			if ((!string.IsNullOrEmpty(this.txtUser18.Text.Trim())) && (!double.TryParse(this.txtUser18.Text.Trim(), System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.CurrentUICulture, out doubleResult)))
			{
				Messaging.ShowNotValidNumber(this.lblUser18.Text);
				return false;
			}

			return true;
		}



		private void cmdSplit_Click(object sender, System.EventArgs e)
		{

			// Check data is valid
			if (this.ValidateData() == false) return;

			IxreRio.BO.Reason reason = null;
			if (this.radDispose.Checked == true && IxreRio.BO.Config.RequireDisposalReason == true)
			{
				reason = Common.GetReason(IxreRio.BO.ReasonType.Disposal);
				if (reason == null) { return; }
			}

			int quantity = Convert.ToInt32(this.txtQuantity.Text);
			if (quantity > 100)
			{
				if (Messaging.ShowYesNo("Are you sure you want to split this sample into more than 100 child samples?", "Split Sample", "SPLIT_100", "SPLIT_SAMPLE") == DialogResult.No) return;
			}
			var newSample = new IxreRio.BO.Sample();
			this.SetEditedData(newSample);

			IxreRio.BO.SplitSampleAction Action = IxreRio.BO.SplitSampleAction.Keep;
			if (this.radRetire.Checked == true) { Action = IxreRio.BO.SplitSampleAction.Retire; }
			if (this.radDispose.Checked == true) { Action = IxreRio.BO.SplitSampleAction.Dispose; }
			double? preSplitAmount = null;
			string preSplitAmountUnit = null;
			if (Action == IxreRio.BO.SplitSampleAction.Keep)
			{
				preSplitAmount = this.txtAmountOrig.Text.Trim().ToNullableDouble();
				if (this.cboAmountUnitOrig.SelectedIndex >= 0) { preSplitAmountUnit = this.cboAmountUnitOrig.SelectedValue.ToString(); }
			}
			if (IxreRio.BL.SampleManager.Split(OriginalSample, newSample, quantity, Action, preSplitAmount, preSplitAmountUnit, reason) > 0)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}

		}

		private void SetEditedData(IxreRio.BO.Sample sample)
		{
			sample.Project = this.OriginalSampleProject;
			sample.Location = this.SelectedLocation;
			if (this.cboSubLocation.SelectedValue != null) { sample.SubLocationXY = this.cboSubLocation.SelectedValue.ToString(); }
			sample.Type = this.cboSampleType.Text.Trim();
			sample.BatchNumber = this.txtBatchNumber.Text.Trim();
			sample.ExternalRef = this.txtExternalRef.Text.Trim();
			sample.Amount = this.txtAmount.Text.Trim().ToNullableDouble();
			if (this.cboAmountUnit.SelectedIndex >= 0) { sample.AmountUnit = this.cboAmountUnit.SelectedValue.ToString(); }
			sample.Reagent = this.txtReagent.Text.Trim().ToNullableDouble();
			sample.Notes = this.txtNotes.Text.Trim();

			// User fields (10 are combos)
			sample.UserFieldText[0] = this.cboUser01.Text.Trim();
			sample.UserFieldText[1] = this.cboUser02.Text.Trim();
			sample.UserFieldText[2] = this.cboUser03.Text.Trim();
			sample.UserFieldText[3] = this.cboUser04.Text.Trim();
			sample.UserFieldText[4] = this.cboUser05.Text.Trim();
			sample.UserFieldText[5] = this.cboUser06.Text.Trim();
			sample.UserFieldText[6] = this.cboUser07.Text.Trim();
			sample.UserFieldText[7] = this.cboUser08.Text.Trim();
			sample.UserFieldText[8] = this.cboUser09.Text.Trim();
			sample.UserFieldText[9] = this.cboUser10.Text.Trim();
			sample.UserFieldText[10] = this.txtUser11.Text.Trim();
			sample.UserFieldText[11] = this.txtUser12.Text.Trim();
			sample.UserFieldText[12] = this.txtUser13.Text.Trim();
			sample.UserFieldText[13] = this.txtUser14.Text.Trim();
sample.UserFieldText[14] = this.txtUser15.Text.Trim();
sample.UserFieldNumeric[0] = this.txtUser16.Text.Trim().ToNullableDouble();
sample.UserFieldNumeric[1] = this.txtUser17.Text.Trim().ToNullableDouble();
sample.UserFieldNumeric[2] = this.txtUser18.Text.Trim().ToNullableDouble();
			if (this.dtpUser19.Checked == true) { sample.UserFieldDate[0] = this.dtpUser19.Value; }
			if (this.dtpUser20.Checked == true) { sample.UserFieldDate[1] = this.dtpUser20.Value; }

		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}



		private void cmdSampleType_Click(object sender, EventArgs e)
		{

			string strNewItem = Common.GetEditText(IxreRio.BO.SingleItemEditMode.AddSampleType, this.OriginalSampleProject.ID);
			if (strNewItem != null)
				if (IxreRio.BL.SampleTypeManager.Add(this.OriginalSampleProject.ID, strNewItem) > 0)
				{
					this.FillSampleTypeCombo();
					this.cboSampleType.Text = strNewItem;
				}
		}



		private void cmdLocations_Click(object sender, System.EventArgs e)
		{

			IxreRio.BO.Location location = Common.GetLocation(IxreRio.BO.LocationSelectorMode.SplitSampleLocation, this.SelectedLocation);
			if ((location != null))
			{
				this.SelectedLocation = location;
				this.SetLocation();
			}

		}



		private void cmdMassUnit_Click(object sender, System.EventArgs e)
		{

			string NewMassUnit = this.GetNewUOM();
			if (!string.IsNullOrEmpty(NewMassUnit))
			{
				string keptUnitText = this.cboAmountUnitOrig.Text;
				this.FillAmountUnitCombos();
				this.cboAmountUnitOrig.Text = keptUnitText;
				this.cboAmountUnit.Text = NewMassUnit;
			}

		}



		private void cmdMassUnitOrig_Click(object sender, System.EventArgs e)
		{

			string NewMassUnit = this.GetNewUOM();
			if (!string.IsNullOrEmpty(NewMassUnit))
			{
				string keptUnitText = this.cboAmountUnit.Text;
				this.FillAmountUnitCombos();
				this.cboAmountUnit.Text = keptUnitText;
				this.cboAmountUnitOrig.Text = NewMassUnit;
			}

		}



		private void txtQuantity_TextChanged(object sender, EventArgs e)
		{
			// If splitting into one new sample, allow editing of the external ref
			int intResult = 0;
			if (int.TryParse(this.txtQuantity.Text.Trim(), System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.CurrentUICulture, out intResult))
			{
				this.txtExternalRef.Text = (intResult == 1) ? this.txtExternalRef.Text : null;
				this.lblExternalRef.Enabled = (intResult == 1);
				this.txtExternalRef.Enabled = (intResult == 1);
			}
			else
			{
				this.txtExternalRef.Text = null;
				this.lblExternalRef.Enabled = false;
				this.txtExternalRef.Enabled = false;
			}
			this.EnableSave(this.txtQuantity, new EventArgs());
		}



		private void cboSubLocation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.EnableSave(this.cboSubLocation, e);
		}



		private void radKeep_CheckedChanged(object sender, System.EventArgs e)
		{

			if (this.radKeep.Checked == true)
			{
				this.lblMassOrig.Enabled = true;
				this.txtAmountOrig.Enabled = true;
				this.lblMassUnitOrig.Enabled = true;
				this.cboAmountUnitOrig.Enabled = true;
				this.cmdMassUnitOrig.Enabled = true;
			}
			else
			{
				this.txtAmountOrig.Text = this.OriginalSample.Amount.ToString();
				if (this.OriginalSample.AmountUnit == null)
				{
					this.cboAmountUnitOrig.SelectedIndex = -1;
				}
				else
				{
					this.cboAmountUnitOrig.SelectedValue = this.OriginalSample.AmountUnit;
				}
				this.lblMassOrig.Enabled = false;
				this.txtAmountOrig.Enabled = false;
				this.lblMassUnitOrig.Enabled = false;
				this.cboAmountUnitOrig.Enabled = false;
				this.cmdMassUnitOrig.Enabled = false;
			}
			this.EnableSave(this.radKeep, new EventArgs());
		}



		private void radRetire_CheckedChanged(object sender, System.EventArgs e)
		{
			this.EnableSave(this.radRetire, new EventArgs());
		}



		private void radDispose_CheckedChanged(object sender, System.EventArgs e)
		{
			this.EnableSave(this.radDispose, new EventArgs());
		}



		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}



		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.tabSplit = new System.Windows.Forms.TabControl();
			this.tabParas = new System.Windows.Forms.TabPage();
			this.lblSubLocation = new System.Windows.Forms.Label();
			this.cboSubLocation = new System.Windows.Forms.ComboBox();
			this.lblBatchNumber = new System.Windows.Forms.Label();
			this.lblExternalRef = new System.Windows.Forms.Label();
			this.txtBatchNumber = new System.Windows.Forms.TextBox();
			this.txtExternalRef = new System.Windows.Forms.TextBox();
			this.lblInsufficientSubLocs = new System.Windows.Forms.Label();
			this.lblMandatoryInfo = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.cmdSplit = new System.Windows.Forms.Button();
			this.gbOriginal = new System.Windows.Forms.GroupBox();
			this.lblMassOrig = new System.Windows.Forms.Label();
			this.cboAmountUnitOrig = new System.Windows.Forms.ComboBox();
			this.lblMassUnitOrig = new System.Windows.Forms.Label();
			this.cmdMassUnitOrig = new System.Windows.Forms.Button();
			this.txtAmountOrig = new System.Windows.Forms.TextBox();
			this.radDispose = new System.Windows.Forms.RadioButton();
			this.radRetire = new System.Windows.Forms.RadioButton();
			this.radKeep = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.lblMandLocation = new System.Windows.Forms.Label();
			this.lblLocation = new System.Windows.Forms.Label();
			this.lblNotes = new System.Windows.Forms.Label();
			this.txtLocation = new System.Windows.Forms.TextBox();
			this.cmdLocations = new System.Windows.Forms.Button();
			this.txtNotes = new System.Windows.Forms.TextBox();
			this.lblMass = new System.Windows.Forms.Label();
			this.cboAmountUnit = new System.Windows.Forms.ComboBox();
			this.lblMassUnit = new System.Windows.Forms.Label();
			this.cmdMassUnit = new System.Windows.Forms.Button();
			this.lblReagent = new System.Windows.Forms.Label();
			this.txtReagent = new System.Windows.Forms.TextBox();
			this.txtAmount = new System.Windows.Forms.TextBox();
			this.lblSampleType = new System.Windows.Forms.Label();
			this.lblMandSampleType = new System.Windows.Forms.Label();
			this.cboSampleType = new System.Windows.Forms.ComboBox();
			this.cmdSampleType = new System.Windows.Forms.Button();
			this.lblNewSamples = new System.Windows.Forms.Label();
			this.txtQuantity = new System.Windows.Forms.TextBox();
			this.lblSplitInto = new System.Windows.Forms.Label();
			this.lblOrigSampNo = new System.Windows.Forms.Label();
			this.txtSampleNumber = new System.Windows.Forms.TextBox();
			this.gbUserFields = new System.Windows.Forms.GroupBox();
			this.pnlUserFields = new System.Windows.Forms.Panel();
			this.lblMandatory18 = new System.Windows.Forms.Label();
			this.lblMandatory19 = new System.Windows.Forms.Label();
			this.lblMandatory20 = new System.Windows.Forms.Label();
			this.lblMandatory13 = new System.Windows.Forms.Label();
			this.lblMandatory14 = new System.Windows.Forms.Label();
			this.lblMandatory15 = new System.Windows.Forms.Label();
			this.lblMandatory16 = new System.Windows.Forms.Label();
			this.lblMandatory17 = new System.Windows.Forms.Label();
			this.lblMandatory12 = new System.Windows.Forms.Label();
			this.lblMandatory08 = new System.Windows.Forms.Label();
			this.lblMandatory09 = new System.Windows.Forms.Label();
			this.lblMandatory10 = new System.Windows.Forms.Label();
			this.lblMandatory02 = new System.Windows.Forms.Label();
			this.lblMandatory03 = new System.Windows.Forms.Label();
			this.lblMandatory04 = new System.Windows.Forms.Label();
			this.lblMandatory07 = new System.Windows.Forms.Label();
			this.lblMandatory06 = new System.Windows.Forms.Label();
			this.lblMandatory05 = new System.Windows.Forms.Label();
			this.lblMandatory11 = new System.Windows.Forms.Label();
			this.lblMandatory01 = new System.Windows.Forms.Label();
			this.cboUser10 = new System.Windows.Forms.ComboBox();
			this.cboUser09 = new System.Windows.Forms.ComboBox();
			this.cboUser08 = new System.Windows.Forms.ComboBox();
			this.cboUser07 = new System.Windows.Forms.ComboBox();
			this.cboUser06 = new System.Windows.Forms.ComboBox();
			this.cboUser05 = new System.Windows.Forms.ComboBox();
			this.cboUser04 = new System.Windows.Forms.ComboBox();
			this.txtUser18 = new System.Windows.Forms.TextBox();
			this.txtUser17 = new System.Windows.Forms.TextBox();
			this.txtUser16 = new System.Windows.Forms.TextBox();
			this.cboUser03 = new System.Windows.Forms.ComboBox();
			this.cboUser02 = new System.Windows.Forms.ComboBox();
			this.cboUser01 = new System.Windows.Forms.ComboBox();
			this.lblUser12 = new System.Windows.Forms.Label();
			this.lblUser13 = new System.Windows.Forms.Label();
			this.lblUser14 = new System.Windows.Forms.Label();
			this.lblUser15 = new System.Windows.Forms.Label();
			this.lblUser11 = new System.Windows.Forms.Label();
			this.lblUser07 = new System.Windows.Forms.Label();
			this.lblUser08 = new System.Windows.Forms.Label();
			this.lblUser09 = new System.Windows.Forms.Label();
			this.lblUser10 = new System.Windows.Forms.Label();
			this.lblUser06 = new System.Windows.Forms.Label();
			this.txtUser12 = new System.Windows.Forms.TextBox();
			this.txtUser13 = new System.Windows.Forms.TextBox();
			this.txtUser14 = new System.Windows.Forms.TextBox();
			this.txtUser15 = new System.Windows.Forms.TextBox();
			this.txtUser11 = new System.Windows.Forms.TextBox();
			this.dtpUser20 = new System.Windows.Forms.DateTimePicker();
			this.dtpUser19 = new System.Windows.Forms.DateTimePicker();
			this.lblUser02 = new System.Windows.Forms.Label();
			this.lblUser03 = new System.Windows.Forms.Label();
			this.lblUser04 = new System.Windows.Forms.Label();
			this.lblUser05 = new System.Windows.Forms.Label();
			this.lblUser16 = new System.Windows.Forms.Label();
			this.lblUser17 = new System.Windows.Forms.Label();
			this.lblUser18 = new System.Windows.Forms.Label();
			this.lblUser19 = new System.Windows.Forms.Label();
			this.lblUser20 = new System.Windows.Forms.Label();
			this.lblUser01 = new System.Windows.Forms.Label();
			this.lblNoUserFields = new System.Windows.Forms.Label();
			this.tabOriginal = new System.Windows.Forms.TabPage();
			this.pnlOSUserFields = new System.Windows.Forms.Panel();
			this.lblOSDUser12 = new System.Windows.Forms.Label();
			this.lblOSDUser13 = new System.Windows.Forms.Label();
			this.lblOSDUser14 = new System.Windows.Forms.Label();
			this.lblOSDUser15 = new System.Windows.Forms.Label();
			this.lblOSDUser16 = new System.Windows.Forms.Label();
			this.lblOSDUser17 = new System.Windows.Forms.Label();
			this.lblOSDUser18 = new System.Windows.Forms.Label();
			this.lblOSDUser19 = new System.Windows.Forms.Label();
			this.lblOSDUser20 = new System.Windows.Forms.Label();
			this.lblOSDUser11 = new System.Windows.Forms.Label();
			this.lblOSUser12 = new System.Windows.Forms.Label();
			this.lblOSUser13 = new System.Windows.Forms.Label();
			this.lblOSUser14 = new System.Windows.Forms.Label();
			this.lblOSUser15 = new System.Windows.Forms.Label();
			this.lblOSUser16 = new System.Windows.Forms.Label();
			this.lblOSUser17 = new System.Windows.Forms.Label();
			this.lblOSUser18 = new System.Windows.Forms.Label();
			this.lblOSUser19 = new System.Windows.Forms.Label();
			this.lblOSUser20 = new System.Windows.Forms.Label();
			this.lblOSUser11 = new System.Windows.Forms.Label();
			this.lblOSDUser02 = new System.Windows.Forms.Label();
			this.lblOSDUser03 = new System.Windows.Forms.Label();
			this.lblOSDUser04 = new System.Windows.Forms.Label();
			this.lblOSDUser05 = new System.Windows.Forms.Label();
			this.lblOSDUser06 = new System.Windows.Forms.Label();
			this.lblOSDUser07 = new System.Windows.Forms.Label();
			this.lblOSDUser08 = new System.Windows.Forms.Label();
			this.lblOSDUser09 = new System.Windows.Forms.Label();
			this.lblOSDUser10 = new System.Windows.Forms.Label();
			this.lblOSDUser01 = new System.Windows.Forms.Label();
			this.lblOSUser02 = new System.Windows.Forms.Label();
			this.lblOSUser03 = new System.Windows.Forms.Label();
			this.lblOSUser04 = new System.Windows.Forms.Label();
			this.lblOSUser05 = new System.Windows.Forms.Label();
			this.lblOSUser06 = new System.Windows.Forms.Label();
			this.lblOSUser07 = new System.Windows.Forms.Label();
			this.lblOSUser08 = new System.Windows.Forms.Label();
			this.lblOSUser09 = new System.Windows.Forms.Label();
			this.lblOSUser10 = new System.Windows.Forms.Label();
			this.lblOSUser01 = new System.Windows.Forms.Label();
			this.lblOSDSampleNo = new System.Windows.Forms.Label();
			this.lblOSSampleNo = new System.Windows.Forms.Label();
			this.lblOSDReagent = new System.Windows.Forms.Label();
			this.lblOSReagent = new System.Windows.Forms.Label();
			this.lblOSDNotes = new System.Windows.Forms.Label();
			this.lblOSDLocation = new System.Windows.Forms.Label();
			this.lblOSDAmount = new System.Windows.Forms.Label();
			this.lblOSDSampleType = new System.Windows.Forms.Label();
			this.lblOSDBatchNumber = new System.Windows.Forms.Label();
			this.lblOSDExternalRef = new System.Windows.Forms.Label();
			this.lblOSDProject = new System.Windows.Forms.Label();
			this.lblOSNotes = new System.Windows.Forms.Label();
			this.lblOSLocation = new System.Windows.Forms.Label();
			this.lblOSDSponsor = new System.Windows.Forms.Label();
			this.lblOSAmount = new System.Windows.Forms.Label();
			this.lblOSExternalRef = new System.Windows.Forms.Label();
			this.lblOSBatchNumber = new System.Windows.Forms.Label();
			this.lblOSSampleType = new System.Windows.Forms.Label();
			this.lblOSSponsor = new System.Windows.Forms.Label();
			this.lblOSProject = new System.Windows.Forms.Label();
			this.tabSplit.SuspendLayout();
			this.tabParas.SuspendLayout();
			this.gbOriginal.SuspendLayout();
			this.gbUserFields.SuspendLayout();
			this.pnlUserFields.SuspendLayout();
			this.tabOriginal.SuspendLayout();
			this.pnlOSUserFields.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.BackColor = System.Drawing.Color.White;
			this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(1116, 36);
			this.lblTitle.TabIndex = 138;
			this.lblTitle.Text = "Split Sample";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdCancel.Location = new System.Drawing.Point(981, 635);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(122, 26);
			this.cmdCancel.TabIndex = 139;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// tabSplit
			// 
			this.tabSplit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tabSplit.Controls.Add(this.tabParas);
			this.tabSplit.Controls.Add(this.tabOriginal);
			this.tabSplit.Location = new System.Drawing.Point(12, 49);
			this.tabSplit.Name = "tabSplit";
			this.tabSplit.SelectedIndex = 0;
			this.tabSplit.Size = new System.Drawing.Size(1091, 580);
			this.tabSplit.TabIndex = 140;
			// 
			// tabParas
			// 
			this.tabParas.BackColor = System.Drawing.SystemColors.Control;
			this.tabParas.Controls.Add(this.lblSubLocation);
			this.tabParas.Controls.Add(this.cboSubLocation);
			this.tabParas.Controls.Add(this.lblBatchNumber);
			this.tabParas.Controls.Add(this.lblExternalRef);
			this.tabParas.Controls.Add(this.txtBatchNumber);
			this.tabParas.Controls.Add(this.txtExternalRef);
			this.tabParas.Controls.Add(this.lblInsufficientSubLocs);
			this.tabParas.Controls.Add(this.lblMandatoryInfo);
			this.tabParas.Controls.Add(this.label4);
			this.tabParas.Controls.Add(this.cmdSplit);
			this.tabParas.Controls.Add(this.gbOriginal);
			this.tabParas.Controls.Add(this.label1);
			this.tabParas.Controls.Add(this.lblMandLocation);
			this.tabParas.Controls.Add(this.lblLocation);
			this.tabParas.Controls.Add(this.lblNotes);
			this.tabParas.Controls.Add(this.txtLocation);
			this.tabParas.Controls.Add(this.cmdLocations);
			this.tabParas.Controls.Add(this.txtNotes);
			this.tabParas.Controls.Add(this.lblMass);
			this.tabParas.Controls.Add(this.cboAmountUnit);
			this.tabParas.Controls.Add(this.lblMassUnit);
			this.tabParas.Controls.Add(this.cmdMassUnit);
			this.tabParas.Controls.Add(this.lblReagent);
			this.tabParas.Controls.Add(this.txtReagent);
			this.tabParas.Controls.Add(this.txtAmount);
			this.tabParas.Controls.Add(this.lblSampleType);
			this.tabParas.Controls.Add(this.lblMandSampleType);
			this.tabParas.Controls.Add(this.cboSampleType);
			this.tabParas.Controls.Add(this.cmdSampleType);
			this.tabParas.Controls.Add(this.lblNewSamples);
			this.tabParas.Controls.Add(this.txtQuantity);
			this.tabParas.Controls.Add(this.lblSplitInto);
			this.tabParas.Controls.Add(this.lblOrigSampNo);
			this.tabParas.Controls.Add(this.txtSampleNumber);
			this.tabParas.Controls.Add(this.gbUserFields);
			this.tabParas.Location = new System.Drawing.Point(4, 22);
			this.tabParas.Name = "tabParas";
			this.tabParas.Padding = new System.Windows.Forms.Padding(3);
			this.tabParas.Size = new System.Drawing.Size(1083, 554);
			this.tabParas.TabIndex = 0;
			this.tabParas.Text = "Split Samples";
			// 
			// lblSubLocation
			// 
			this.lblSubLocation.Enabled = false;
			this.lblSubLocation.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSubLocation.Location = new System.Drawing.Point(6, 294);
			this.lblSubLocation.Name = "lblSubLocation";
			this.lblSubLocation.Size = new System.Drawing.Size(140, 20);
			this.lblSubLocation.TabIndex = 442;
			this.lblSubLocation.Text = "Sub-location:";
			this.lblSubLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboSubLocation
			// 
			this.cboSubLocation.DisplayMember = "XY";
			this.cboSubLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSubLocation.Enabled = false;
			this.cboSubLocation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboSubLocation.Location = new System.Drawing.Point(152, 295);
			this.cboSubLocation.Name = "cboSubLocation";
			this.cboSubLocation.Size = new System.Drawing.Size(76, 21);
			this.cboSubLocation.TabIndex = 441;
			this.cboSubLocation.ValueMember = "XY";
			this.cboSubLocation.SelectedIndexChanged += new System.EventHandler(this.cboSubLocation_SelectedIndexChanged);
			// 
			// lblBatchNumber
			// 
			this.lblBatchNumber.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBatchNumber.Location = new System.Drawing.Point(6, 142);
			this.lblBatchNumber.Name = "lblBatchNumber";
			this.lblBatchNumber.Size = new System.Drawing.Size(222, 16);
			this.lblBatchNumber.TabIndex = 439;
			this.lblBatchNumber.Text = "Batch number";
			this.lblBatchNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblExternalRef
			// 
			this.lblExternalRef.Enabled = false;
			this.lblExternalRef.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExternalRef.Location = new System.Drawing.Point(234, 142);
			this.lblExternalRef.Name = "lblExternalRef";
			this.lblExternalRef.Size = new System.Drawing.Size(217, 16);
			this.lblExternalRef.TabIndex = 440;
			this.lblExternalRef.Text = "External reference";
			this.lblExternalRef.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtBatchNumber
			// 
			this.txtBatchNumber.Location = new System.Drawing.Point(9, 161);
			this.txtBatchNumber.MaxLength = 50;
			this.txtBatchNumber.Name = "txtBatchNumber";
			this.txtBatchNumber.Size = new System.Drawing.Size(219, 22);
			this.txtBatchNumber.TabIndex = 189;
			// 
			// txtExternalRef
			// 
			this.txtExternalRef.Enabled = false;
			this.txtExternalRef.Location = new System.Drawing.Point(237, 161);
			this.txtExternalRef.MaxLength = 20;
			this.txtExternalRef.Name = "txtExternalRef";
			this.txtExternalRef.Size = new System.Drawing.Size(214, 22);
			this.txtExternalRef.TabIndex = 190;
			// 
			// lblInsufficientSubLocs
			// 
			this.lblInsufficientSubLocs.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInsufficientSubLocs.ForeColor = System.Drawing.Color.Red;
			this.lblInsufficientSubLocs.Location = new System.Drawing.Point(234, 298);
			this.lblInsufficientSubLocs.Name = "lblInsufficientSubLocs";
			this.lblInsufficientSubLocs.Size = new System.Drawing.Size(237, 48);
			this.lblInsufficientSubLocs.TabIndex = 436;
			this.lblInsufficientSubLocs.Text = "Insufficient free sub-locations";
			this.lblInsufficientSubLocs.Visible = false;
			// 
			// lblMandatoryInfo
			// 
			this.lblMandatoryInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMandatoryInfo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMandatoryInfo.ForeColor = System.Drawing.Color.Red;
			this.lblMandatoryInfo.Location = new System.Drawing.Point(561, 490);
			this.lblMandatoryInfo.Name = "lblMandatoryInfo";
			this.lblMandatoryInfo.Size = new System.Drawing.Size(506, 18);
			this.lblMandatoryInfo.TabIndex = 435;
			this.lblMandatoryInfo.Text = "Enter or select valid values in all fields marked *";
			this.lblMandatoryInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.label4.ForeColor = System.Drawing.Color.Red;
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(454, 408);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(17, 21);
			this.label4.TabIndex = 207;
			this.label4.Text = "*";
			// 
			// cmdSplit
			// 
			this.cmdSplit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSplit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdSplit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdSplit.Location = new System.Drawing.Point(831, 515);
			this.cmdSplit.Name = "cmdSplit";
			this.cmdSplit.Size = new System.Drawing.Size(230, 26);
			this.cmdSplit.TabIndex = 206;
			this.cmdSplit.Text = "Generate split samples";
			this.cmdSplit.Click += new System.EventHandler(this.cmdSplit_Click);
			// 
			// gbOriginal
			// 
			this.gbOriginal.Controls.Add(this.lblMassOrig);
			this.gbOriginal.Controls.Add(this.cboAmountUnitOrig);
			this.gbOriginal.Controls.Add(this.lblMassUnitOrig);
			this.gbOriginal.Controls.Add(this.cmdMassUnitOrig);
			this.gbOriginal.Controls.Add(this.txtAmountOrig);
			this.gbOriginal.Controls.Add(this.radDispose);
			this.gbOriginal.Controls.Add(this.radRetire);
			this.gbOriginal.Controls.Add(this.radKeep);
			this.gbOriginal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbOriginal.Location = new System.Drawing.Point(9, 416);
			this.gbOriginal.Name = "gbOriginal";
			this.gbOriginal.Size = new System.Drawing.Size(442, 132);
			this.gbOriginal.TabIndex = 205;
			this.gbOriginal.TabStop = false;
			this.gbOriginal.Text = "Original sample";
			// 
			// lblMassOrig
			// 
			this.lblMassOrig.Enabled = false;
			this.lblMassOrig.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMassOrig.Location = new System.Drawing.Point(191, 22);
			this.lblMassOrig.Name = "lblMassOrig";
			this.lblMassOrig.Size = new System.Drawing.Size(71, 18);
			this.lblMassOrig.TabIndex = 201;
			this.lblMassOrig.Text = "Amount";
			this.lblMassOrig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboAmountUnitOrig
			// 
			this.cboAmountUnitOrig.DisplayMember = "Name";
			this.cboAmountUnitOrig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAmountUnitOrig.Enabled = false;
			this.cboAmountUnitOrig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboAmountUnitOrig.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboAmountUnitOrig.Location = new System.Drawing.Point(268, 42);
			this.cboAmountUnitOrig.Name = "cboAmountUnitOrig";
			this.cboAmountUnitOrig.Size = new System.Drawing.Size(111, 21);
			this.cboAmountUnitOrig.TabIndex = 199;
			this.cboAmountUnitOrig.ValueMember = "Name";
			// 
			// lblMassUnitOrig
			// 
			this.lblMassUnitOrig.Enabled = false;
			this.lblMassUnitOrig.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMassUnitOrig.Location = new System.Drawing.Point(265, 22);
			this.lblMassUnitOrig.Name = "lblMassUnitOrig";
			this.lblMassUnitOrig.Size = new System.Drawing.Size(148, 18);
			this.lblMassUnitOrig.TabIndex = 202;
			this.lblMassUnitOrig.Text = "Unit of measurement:";
			this.lblMassUnitOrig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmdMassUnitOrig
			// 
			this.cmdMassUnitOrig.Enabled = false;
			this.cmdMassUnitOrig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdMassUnitOrig.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.cmdMassUnitOrig.Location = new System.Drawing.Point(385, 42);
			this.cmdMassUnitOrig.Name = "cmdMassUnitOrig";
			this.cmdMassUnitOrig.Size = new System.Drawing.Size(28, 20);
			this.cmdMassUnitOrig.TabIndex = 200;
			this.cmdMassUnitOrig.Text = "...";
			this.cmdMassUnitOrig.Click += new System.EventHandler(this.cmdMassUnitOrig_Click);
			// 
			// txtAmountOrig
			// 
			this.txtAmountOrig.Enabled = false;
			this.txtAmountOrig.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAmountOrig.Location = new System.Drawing.Point(194, 42);
			this.txtAmountOrig.MaxLength = 10;
			this.txtAmountOrig.Name = "txtAmountOrig";
			this.txtAmountOrig.Size = new System.Drawing.Size(68, 22);
			this.txtAmountOrig.TabIndex = 198;
			// 
			// radDispose
			// 
			this.radDispose.Location = new System.Drawing.Point(11, 97);
			this.radDispose.Name = "radDispose";
			this.radDispose.Size = new System.Drawing.Size(174, 24);
			this.radDispose.TabIndex = 32;
			this.radDispose.Text = "Dispose";
			this.radDispose.CheckedChanged += new System.EventHandler(this.radDispose_CheckedChanged);
			// 
			// radRetire
			// 
			this.radRetire.Location = new System.Drawing.Point(11, 58);
			this.radRetire.Name = "radRetire";
			this.radRetire.Size = new System.Drawing.Size(174, 26);
			this.radRetire.TabIndex = 31;
			this.radRetire.Text = "Retire";
			this.radRetire.CheckedChanged += new System.EventHandler(this.radRetire_CheckedChanged);
			// 
			// radKeep
			// 
			this.radKeep.Location = new System.Drawing.Point(11, 17);
			this.radKeep.Name = "radKeep";
			this.radKeep.Size = new System.Drawing.Size(174, 28);
			this.radKeep.TabIndex = 30;
			this.radKeep.Text = "Keep";
			this.radKeep.CheckedChanged += new System.EventHandler(this.radKeep_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(457, 62);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(17, 21);
			this.label1.TabIndex = 204;
			this.label1.Text = "*";
			// 
			// lblMandLocation
			// 
			this.lblMandLocation.AutoSize = true;
			this.lblMandLocation.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandLocation.ForeColor = System.Drawing.Color.Red;
			this.lblMandLocation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandLocation.Location = new System.Drawing.Point(454, 268);
			this.lblMandLocation.Name = "lblMandLocation";
			this.lblMandLocation.Size = new System.Drawing.Size(17, 21);
			this.lblMandLocation.TabIndex = 203;
			this.lblMandLocation.Text = "*";
			// 
			// lblLocation
			// 
			this.lblLocation.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLocation.Location = new System.Drawing.Point(6, 249);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(411, 18);
			this.lblLocation.TabIndex = 200;
			this.lblLocation.Text = "Location for new samples";
			this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNotes
			// 
			this.lblNotes.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNotes.Location = new System.Drawing.Point(6, 327);
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.Size = new System.Drawing.Size(238, 19);
			this.lblNotes.TabIndex = 201;
			this.lblNotes.Text = "Notes";
			this.lblNotes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtLocation
			// 
			this.txtLocation.Location = new System.Drawing.Point(9, 269);
			this.txtLocation.MaxLength = 5;
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.ReadOnly = true;
			this.txtLocation.Size = new System.Drawing.Size(408, 22);
			this.txtLocation.TabIndex = 202;
			this.txtLocation.TabStop = false;
			// 
			// cmdLocations
			// 
			this.cmdLocations.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdLocations.Location = new System.Drawing.Point(420, 271);
			this.cmdLocations.Name = "cmdLocations";
			this.cmdLocations.Size = new System.Drawing.Size(28, 20);
			this.cmdLocations.TabIndex = 198;
			this.cmdLocations.Text = "...";
			this.cmdLocations.Click += new System.EventHandler(this.cmdLocations_Click);
			// 
			// txtNotes
			// 
			this.txtNotes.Location = new System.Drawing.Point(9, 349);
			this.txtNotes.Multiline = true;
			this.txtNotes.Name = "txtNotes";
			this.txtNotes.Size = new System.Drawing.Size(462, 56);
			this.txtNotes.TabIndex = 199;
			// 
			// lblMass
			// 
			this.lblMass.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMass.Location = new System.Drawing.Point(6, 186);
			this.lblMass.Name = "lblMass";
			this.lblMass.Size = new System.Drawing.Size(71, 18);
			this.lblMass.TabIndex = 195;
			this.lblMass.Text = "Amount";
			this.lblMass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboAmountUnit
			// 
			this.cboAmountUnit.DisplayMember = "Name";
			this.cboAmountUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAmountUnit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboAmountUnit.Location = new System.Drawing.Point(80, 205);
			this.cboAmountUnit.Name = "cboAmountUnit";
			this.cboAmountUnit.Size = new System.Drawing.Size(111, 21);
			this.cboAmountUnit.TabIndex = 192;
			this.cboAmountUnit.ValueMember = "Name";
			// 
			// lblMassUnit
			// 
			this.lblMassUnit.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMassUnit.Location = new System.Drawing.Point(77, 185);
			this.lblMassUnit.Name = "lblMassUnit";
			this.lblMassUnit.Size = new System.Drawing.Size(148, 18);
			this.lblMassUnit.TabIndex = 197;
			this.lblMassUnit.Text = "Unit of measurement:";
			this.lblMassUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmdMassUnit
			// 
			this.cmdMassUnit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdMassUnit.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.cmdMassUnit.Location = new System.Drawing.Point(197, 205);
			this.cmdMassUnit.Name = "cmdMassUnit";
			this.cmdMassUnit.Size = new System.Drawing.Size(28, 20);
			this.cmdMassUnit.TabIndex = 193;
			this.cmdMassUnit.Text = "...";
			this.cmdMassUnit.Click += new System.EventHandler(this.cmdMassUnit_Click);
			// 
			// lblReagent
			// 
			this.lblReagent.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblReagent.Location = new System.Drawing.Point(234, 186);
			this.lblReagent.Name = "lblReagent";
			this.lblReagent.Size = new System.Drawing.Size(204, 16);
			this.lblReagent.TabIndex = 196;
			this.lblReagent.Text = "Reagent";
			this.lblReagent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtReagent
			// 
			this.txtReagent.Location = new System.Drawing.Point(237, 205);
			this.txtReagent.MaxLength = 5;
			this.txtReagent.Name = "txtReagent";
			this.txtReagent.Size = new System.Drawing.Size(214, 22);
			this.txtReagent.TabIndex = 194;
			// 
			// txtAmount
			// 
			this.txtAmount.Location = new System.Drawing.Point(9, 205);
			this.txtAmount.MaxLength = 10;
			this.txtAmount.Name = "txtAmount";
			this.txtAmount.Size = new System.Drawing.Size(68, 22);
			this.txtAmount.TabIndex = 191;
			// 
			// lblSampleType
			// 
			this.lblSampleType.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSampleType.Location = new System.Drawing.Point(6, 99);
			this.lblSampleType.Name = "lblSampleType";
			this.lblSampleType.Size = new System.Drawing.Size(445, 16);
			this.lblSampleType.TabIndex = 189;
			this.lblSampleType.Text = "Sample type";
			this.lblSampleType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblMandSampleType
			// 
			this.lblMandSampleType.AutoSize = true;
			this.lblMandSampleType.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandSampleType.ForeColor = System.Drawing.Color.Red;
			this.lblMandSampleType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandSampleType.Location = new System.Drawing.Point(457, 115);
			this.lblMandSampleType.Name = "lblMandSampleType";
			this.lblMandSampleType.Size = new System.Drawing.Size(17, 21);
			this.lblMandSampleType.TabIndex = 190;
			this.lblMandSampleType.Text = "*";
			// 
			// cboSampleType
			// 
			this.cboSampleType.DisplayMember = "Name";
			this.cboSampleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSampleType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboSampleType.Location = new System.Drawing.Point(9, 118);
			this.cboSampleType.Name = "cboSampleType";
			this.cboSampleType.Size = new System.Drawing.Size(408, 21);
			this.cboSampleType.TabIndex = 187;
			this.cboSampleType.ValueMember = "ID";
			// 
			// cmdSampleType
			// 
			this.cmdSampleType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdSampleType.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.cmdSampleType.Location = new System.Drawing.Point(423, 119);
			this.cmdSampleType.Name = "cmdSampleType";
			this.cmdSampleType.Size = new System.Drawing.Size(28, 20);
			this.cmdSampleType.TabIndex = 188;
			this.cmdSampleType.Text = "...";
			this.cmdSampleType.Click += new System.EventHandler(this.cmdSampleType_Click);
			// 
			// lblNewSamples
			// 
			this.lblNewSamples.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNewSamples.Location = new System.Drawing.Point(169, 68);
			this.lblNewSamples.Name = "lblNewSamples";
			this.lblNewSamples.Size = new System.Drawing.Size(269, 19);
			this.lblNewSamples.TabIndex = 186;
			this.lblNewSamples.Text = "new samples";
			// 
			// txtQuantity
			// 
			this.txtQuantity.Location = new System.Drawing.Point(83, 65);
			this.txtQuantity.Name = "txtQuantity";
			this.txtQuantity.Size = new System.Drawing.Size(80, 22);
			this.txtQuantity.TabIndex = 184;
			this.txtQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtQuantity.TextChanged += new System.EventHandler(this.txtQuantity_TextChanged);
			// 
			// lblSplitInto
			// 
			this.lblSplitInto.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSplitInto.Location = new System.Drawing.Point(6, 68);
			this.lblSplitInto.Name = "lblSplitInto";
			this.lblSplitInto.Size = new System.Drawing.Size(78, 18);
			this.lblSplitInto.TabIndex = 185;
			this.lblSplitInto.Text = "Split into";
			// 
			// lblOrigSampNo
			// 
			this.lblOrigSampNo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOrigSampNo.Location = new System.Drawing.Point(6, 17);
			this.lblOrigSampNo.Name = "lblOrigSampNo";
			this.lblOrigSampNo.Size = new System.Drawing.Size(468, 16);
			this.lblOrigSampNo.TabIndex = 182;
			this.lblOrigSampNo.Text = "Original sample number";
			this.lblOrigSampNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSampleNumber
			// 
			this.txtSampleNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSampleNumber.Location = new System.Drawing.Point(9, 36);
			this.txtSampleNumber.Name = "txtSampleNumber";
			this.txtSampleNumber.ReadOnly = true;
			this.txtSampleNumber.Size = new System.Drawing.Size(456, 22);
			this.txtSampleNumber.TabIndex = 183;
			// 
			// gbUserFields
			// 
			this.gbUserFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gbUserFields.Controls.Add(this.pnlUserFields);
			this.gbUserFields.Controls.Add(this.lblNoUserFields);
			this.gbUserFields.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbUserFields.Location = new System.Drawing.Point(486, 17);
			this.gbUserFields.Name = "gbUserFields";
			this.gbUserFields.Size = new System.Drawing.Size(581, 464);
			this.gbUserFields.TabIndex = 181;
			this.gbUserFields.TabStop = false;
			this.gbUserFields.Text = "User Fields";
			// 
			// pnlUserFields
			// 
			this.pnlUserFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlUserFields.Controls.Add(this.lblMandatory18);
			this.pnlUserFields.Controls.Add(this.lblMandatory19);
			this.pnlUserFields.Controls.Add(this.lblMandatory20);
			this.pnlUserFields.Controls.Add(this.lblMandatory13);
			this.pnlUserFields.Controls.Add(this.lblMandatory14);
			this.pnlUserFields.Controls.Add(this.lblMandatory15);
			this.pnlUserFields.Controls.Add(this.lblMandatory16);
			this.pnlUserFields.Controls.Add(this.lblMandatory17);
			this.pnlUserFields.Controls.Add(this.lblMandatory12);
			this.pnlUserFields.Controls.Add(this.lblMandatory08);
			this.pnlUserFields.Controls.Add(this.lblMandatory09);
			this.pnlUserFields.Controls.Add(this.lblMandatory10);
			this.pnlUserFields.Controls.Add(this.lblMandatory02);
			this.pnlUserFields.Controls.Add(this.lblMandatory03);
			this.pnlUserFields.Controls.Add(this.lblMandatory04);
			this.pnlUserFields.Controls.Add(this.lblMandatory07);
			this.pnlUserFields.Controls.Add(this.lblMandatory06);
			this.pnlUserFields.Controls.Add(this.lblMandatory05);
			this.pnlUserFields.Controls.Add(this.lblMandatory11);
			this.pnlUserFields.Controls.Add(this.lblMandatory01);
			this.pnlUserFields.Controls.Add(this.cboUser10);
			this.pnlUserFields.Controls.Add(this.cboUser09);
			this.pnlUserFields.Controls.Add(this.cboUser08);
			this.pnlUserFields.Controls.Add(this.cboUser07);
			this.pnlUserFields.Controls.Add(this.cboUser06);
			this.pnlUserFields.Controls.Add(this.cboUser05);
			this.pnlUserFields.Controls.Add(this.cboUser04);
			this.pnlUserFields.Controls.Add(this.txtUser18);
			this.pnlUserFields.Controls.Add(this.txtUser17);
			this.pnlUserFields.Controls.Add(this.txtUser16);
			this.pnlUserFields.Controls.Add(this.cboUser03);
			this.pnlUserFields.Controls.Add(this.cboUser02);
			this.pnlUserFields.Controls.Add(this.cboUser01);
			this.pnlUserFields.Controls.Add(this.lblUser12);
			this.pnlUserFields.Controls.Add(this.lblUser13);
			this.pnlUserFields.Controls.Add(this.lblUser14);
			this.pnlUserFields.Controls.Add(this.lblUser15);
			this.pnlUserFields.Controls.Add(this.lblUser11);
			this.pnlUserFields.Controls.Add(this.lblUser07);
			this.pnlUserFields.Controls.Add(this.lblUser08);
			this.pnlUserFields.Controls.Add(this.lblUser09);
			this.pnlUserFields.Controls.Add(this.lblUser10);
			this.pnlUserFields.Controls.Add(this.lblUser06);
			this.pnlUserFields.Controls.Add(this.txtUser12);
			this.pnlUserFields.Controls.Add(this.txtUser13);
			this.pnlUserFields.Controls.Add(this.txtUser14);
			this.pnlUserFields.Controls.Add(this.txtUser15);
			this.pnlUserFields.Controls.Add(this.txtUser11);
			this.pnlUserFields.Controls.Add(this.dtpUser20);
			this.pnlUserFields.Controls.Add(this.dtpUser19);
			this.pnlUserFields.Controls.Add(this.lblUser02);
			this.pnlUserFields.Controls.Add(this.lblUser03);
			this.pnlUserFields.Controls.Add(this.lblUser04);
			this.pnlUserFields.Controls.Add(this.lblUser05);
			this.pnlUserFields.Controls.Add(this.lblUser16);
			this.pnlUserFields.Controls.Add(this.lblUser17);
			this.pnlUserFields.Controls.Add(this.lblUser18);
			this.pnlUserFields.Controls.Add(this.lblUser19);
			this.pnlUserFields.Controls.Add(this.lblUser20);
			this.pnlUserFields.Controls.Add(this.lblUser01);
			this.pnlUserFields.Location = new System.Drawing.Point(6, 13);
			this.pnlUserFields.Name = "pnlUserFields";
			this.pnlUserFields.Size = new System.Drawing.Size(569, 441);
			this.pnlUserFields.TabIndex = 0;
			// 
			// lblMandatory18
			// 
			this.lblMandatory18.AutoSize = true;
			this.lblMandatory18.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory18.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory18.Location = new System.Drawing.Point(542, 327);
			this.lblMandatory18.Name = "lblMandatory18";
			this.lblMandatory18.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory18.TabIndex = 453;
			this.lblMandatory18.Text = "*";
			// 
			// lblMandatory19
			// 
			this.lblMandatory19.AutoSize = true;
			this.lblMandatory19.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory19.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory19.Location = new System.Drawing.Point(408, 370);
			this.lblMandatory19.Name = "lblMandatory19";
			this.lblMandatory19.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory19.TabIndex = 452;
			this.lblMandatory19.Text = "*";
			// 
			// lblMandatory20
			// 
			this.lblMandatory20.AutoSize = true;
			this.lblMandatory20.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory20.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory20.Location = new System.Drawing.Point(408, 415);
			this.lblMandatory20.Name = "lblMandatory20";
			this.lblMandatory20.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory20.TabIndex = 451;
			this.lblMandatory20.Text = "*";
			// 
			// lblMandatory13
			// 
			this.lblMandatory13.AutoSize = true;
			this.lblMandatory13.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory13.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory13.Location = new System.Drawing.Point(542, 116);
			this.lblMandatory13.Name = "lblMandatory13";
			this.lblMandatory13.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory13.TabIndex = 450;
			this.lblMandatory13.Text = "*";
			// 
			// lblMandatory14
			// 
			this.lblMandatory14.AutoSize = true;
			this.lblMandatory14.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory14.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory14.Location = new System.Drawing.Point(542, 156);
			this.lblMandatory14.Name = "lblMandatory14";
			this.lblMandatory14.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory14.TabIndex = 449;
			this.lblMandatory14.Text = "*";
			// 
			// lblMandatory15
			// 
			this.lblMandatory15.AutoSize = true;
			this.lblMandatory15.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory15.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory15.Location = new System.Drawing.Point(542, 199);
			this.lblMandatory15.Name = "lblMandatory15";
			this.lblMandatory15.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory15.TabIndex = 448;
			this.lblMandatory15.Text = "*";
			// 
			// lblMandatory16
			// 
			this.lblMandatory16.AutoSize = true;
			this.lblMandatory16.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory16.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory16.Location = new System.Drawing.Point(542, 239);
			this.lblMandatory16.Name = "lblMandatory16";
			this.lblMandatory16.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory16.TabIndex = 447;
			this.lblMandatory16.Text = "*";
			// 
			// lblMandatory17
			// 
			this.lblMandatory17.AutoSize = true;
			this.lblMandatory17.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory17.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory17.Location = new System.Drawing.Point(542, 282);
			this.lblMandatory17.Name = "lblMandatory17";
			this.lblMandatory17.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory17.TabIndex = 446;
			this.lblMandatory17.Text = "*";
			// 
			// lblMandatory12
			// 
			this.lblMandatory12.AutoSize = true;
			this.lblMandatory12.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory12.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory12.Location = new System.Drawing.Point(542, 69);
			this.lblMandatory12.Name = "lblMandatory12";
			this.lblMandatory12.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory12.TabIndex = 445;
			this.lblMandatory12.Text = "*";
			// 
			// lblMandatory08
			// 
			this.lblMandatory08.AutoSize = true;
			this.lblMandatory08.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory08.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory08.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory08.Location = new System.Drawing.Point(267, 327);
			this.lblMandatory08.Name = "lblMandatory08";
			this.lblMandatory08.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory08.TabIndex = 444;
			this.lblMandatory08.Text = "*";
			// 
			// lblMandatory09
			// 
			this.lblMandatory09.AutoSize = true;
			this.lblMandatory09.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory09.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory09.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory09.Location = new System.Drawing.Point(267, 370);
			this.lblMandatory09.Name = "lblMandatory09";
			this.lblMandatory09.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory09.TabIndex = 443;
			this.lblMandatory09.Text = "*";
			// 
			// lblMandatory10
			// 
			this.lblMandatory10.AutoSize = true;
			this.lblMandatory10.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory10.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory10.Location = new System.Drawing.Point(267, 415);
			this.lblMandatory10.Name = "lblMandatory10";
			this.lblMandatory10.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory10.TabIndex = 442;
			this.lblMandatory10.Text = "*";
			// 
			// lblMandatory02
			// 
			this.lblMandatory02.AutoSize = true;
			this.lblMandatory02.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory02.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory02.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory02.Location = new System.Drawing.Point(267, 69);
			this.lblMandatory02.Name = "lblMandatory02";
			this.lblMandatory02.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory02.TabIndex = 441;
			this.lblMandatory02.Text = "*";
			// 
			// lblMandatory03
			// 
			this.lblMandatory03.AutoSize = true;
			this.lblMandatory03.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory03.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory03.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory03.Location = new System.Drawing.Point(267, 112);
			this.lblMandatory03.Name = "lblMandatory03";
			this.lblMandatory03.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory03.TabIndex = 440;
			this.lblMandatory03.Text = "*";
			// 
			// lblMandatory04
			// 
			this.lblMandatory04.AutoSize = true;
			this.lblMandatory04.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory04.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory04.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory04.Location = new System.Drawing.Point(267, 155);
			this.lblMandatory04.Name = "lblMandatory04";
			this.lblMandatory04.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory04.TabIndex = 439;
			this.lblMandatory04.Text = "*";
			// 
			// lblMandatory07
			// 
			this.lblMandatory07.AutoSize = true;
			this.lblMandatory07.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory07.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory07.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory07.Location = new System.Drawing.Point(267, 282);
			this.lblMandatory07.Name = "lblMandatory07";
			this.lblMandatory07.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory07.TabIndex = 438;
			this.lblMandatory07.Text = "*";
			// 
			// lblMandatory06
			// 
			this.lblMandatory06.AutoSize = true;
			this.lblMandatory06.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory06.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory06.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory06.Location = new System.Drawing.Point(267, 239);
			this.lblMandatory06.Name = "lblMandatory06";
			this.lblMandatory06.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory06.TabIndex = 437;
			this.lblMandatory06.Text = "*";
			// 
			// lblMandatory05
			// 
			this.lblMandatory05.AutoSize = true;
			this.lblMandatory05.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory05.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory05.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory05.Location = new System.Drawing.Point(267, 199);
			this.lblMandatory05.Name = "lblMandatory05";
			this.lblMandatory05.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory05.TabIndex = 436;
			this.lblMandatory05.Text = "*";
			// 
			// lblMandatory11
			// 
			this.lblMandatory11.AutoSize = true;
			this.lblMandatory11.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory11.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory11.Location = new System.Drawing.Point(542, 28);
			this.lblMandatory11.Name = "lblMandatory11";
			this.lblMandatory11.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory11.TabIndex = 435;
			this.lblMandatory11.Text = "*";
			// 
			// lblMandatory01
			// 
			this.lblMandatory01.AutoSize = true;
			this.lblMandatory01.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.lblMandatory01.ForeColor = System.Drawing.Color.Red;
			this.lblMandatory01.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMandatory01.Location = new System.Drawing.Point(267, 28);
			this.lblMandatory01.Name = "lblMandatory01";
			this.lblMandatory01.Size = new System.Drawing.Size(17, 21);
			this.lblMandatory01.TabIndex = 434;
			this.lblMandatory01.Text = "*";
			// 
			// cboUser10
			// 
			this.cboUser10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboUser10.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboUser10.FormattingEnabled = true;
			this.cboUser10.Location = new System.Drawing.Point(16, 415);
			this.cboUser10.Name = "cboUser10";
			this.cboUser10.Size = new System.Drawing.Size(250, 21);
			this.cboUser10.TabIndex = 290;
			// 
			// cboUser09
			// 
			this.cboUser09.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboUser09.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboUser09.Location = new System.Drawing.Point(16, 370);
			this.cboUser09.Name = "cboUser09";
			this.cboUser09.Size = new System.Drawing.Size(250, 21);
			this.cboUser09.TabIndex = 285;
			// 
			// cboUser08
			// 
			this.cboUser08.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboUser08.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboUser08.Location = new System.Drawing.Point(16, 327);
			this.cboUser08.Name = "cboUser08";
			this.cboUser08.Size = new System.Drawing.Size(250, 21);
			this.cboUser08.TabIndex = 280;
			// 
			// cboUser07
			// 
			this.cboUser07.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboUser07.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboUser07.Location = new System.Drawing.Point(16, 282);
			this.cboUser07.Name = "cboUser07";
			this.cboUser07.Size = new System.Drawing.Size(250, 21);
			this.cboUser07.TabIndex = 270;
			// 
			// cboUser06
			// 
			this.cboUser06.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboUser06.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboUser06.Location = new System.Drawing.Point(16, 239);
			this.cboUser06.Name = "cboUser06";
			this.cboUser06.Size = new System.Drawing.Size(250, 21);
			this.cboUser06.TabIndex = 260;
			// 
			// cboUser05
			// 
			this.cboUser05.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboUser05.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboUser05.Location = new System.Drawing.Point(16, 199);
			this.cboUser05.Name = "cboUser05";
			this.cboUser05.Size = new System.Drawing.Size(250, 21);
			this.cboUser05.TabIndex = 250;
			// 
			// cboUser04
			// 
			this.cboUser04.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboUser04.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboUser04.Location = new System.Drawing.Point(16, 155);
			this.cboUser04.Name = "cboUser04";
			this.cboUser04.Size = new System.Drawing.Size(250, 21);
			this.cboUser04.TabIndex = 240;
			// 
			// txtUser18
			// 
			this.txtUser18.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtUser18.Location = new System.Drawing.Point(290, 327);
			this.txtUser18.MaxLength = 30;
			this.txtUser18.Name = "txtUser18";
			this.txtUser18.Size = new System.Drawing.Size(250, 22);
			this.txtUser18.TabIndex = 370;
			// 
			// txtUser17
			// 
			this.txtUser17.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtUser17.Location = new System.Drawing.Point(290, 282);
			this.txtUser17.MaxLength = 30;
			this.txtUser17.Name = "txtUser17";
			this.txtUser17.Size = new System.Drawing.Size(250, 22);
			this.txtUser17.TabIndex = 360;
			// 
			// txtUser16
			// 
			this.txtUser16.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtUser16.Location = new System.Drawing.Point(290, 239);
			this.txtUser16.MaxLength = 30;
			this.txtUser16.Name = "txtUser16";
			this.txtUser16.Size = new System.Drawing.Size(250, 22);
			this.txtUser16.TabIndex = 350;
			// 
			// cboUser03
			// 
			this.cboUser03.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboUser03.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboUser03.Location = new System.Drawing.Point(16, 112);
			this.cboUser03.Name = "cboUser03";
			this.cboUser03.Size = new System.Drawing.Size(250, 21);
			this.cboUser03.TabIndex = 230;
			// 
			// cboUser02
			// 
			this.cboUser02.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboUser02.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboUser02.Location = new System.Drawing.Point(16, 69);
			this.cboUser02.Name = "cboUser02";
			this.cboUser02.Size = new System.Drawing.Size(250, 21);
			this.cboUser02.TabIndex = 220;
			// 
			// cboUser01
			// 
			this.cboUser01.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboUser01.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboUser01.Location = new System.Drawing.Point(16, 28);
			this.cboUser01.Name = "cboUser01";
			this.cboUser01.Size = new System.Drawing.Size(250, 21);
			this.cboUser01.TabIndex = 210;
			// 
			// lblUser12
			// 
			this.lblUser12.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser12.Location = new System.Drawing.Point(287, 53);
			this.lblUser12.Name = "lblUser12";
			this.lblUser12.Size = new System.Drawing.Size(260, 16);
			this.lblUser12.TabIndex = 246;
			this.lblUser12.Text = "User field 12";
			this.lblUser12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser13
			// 
			this.lblUser13.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser13.Location = new System.Drawing.Point(287, 93);
			this.lblUser13.Name = "lblUser13";
			this.lblUser13.Size = new System.Drawing.Size(260, 16);
			this.lblUser13.TabIndex = 245;
			this.lblUser13.Text = "User field 13";
			this.lblUser13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser14
			// 
			this.lblUser14.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser14.Location = new System.Drawing.Point(287, 136);
			this.lblUser14.Name = "lblUser14";
			this.lblUser14.Size = new System.Drawing.Size(260, 16);
			this.lblUser14.TabIndex = 244;
			this.lblUser14.Text = "User field 14";
			this.lblUser14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser15
			// 
			this.lblUser15.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser15.Location = new System.Drawing.Point(287, 180);
			this.lblUser15.Name = "lblUser15";
			this.lblUser15.Size = new System.Drawing.Size(260, 16);
			this.lblUser15.TabIndex = 243;
			this.lblUser15.Text = "User field 15";
			this.lblUser15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser11
			// 
			this.lblUser11.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser11.Location = new System.Drawing.Point(287, 11);
			this.lblUser11.Name = "lblUser11";
			this.lblUser11.Size = new System.Drawing.Size(260, 16);
			this.lblUser11.TabIndex = 242;
			this.lblUser11.Text = "User field 11";
			this.lblUser11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser07
			// 
			this.lblUser07.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser07.Location = new System.Drawing.Point(13, 263);
			this.lblUser07.Name = "lblUser07";
			this.lblUser07.Size = new System.Drawing.Size(260, 16);
			this.lblUser07.TabIndex = 241;
			this.lblUser07.Text = "User field 07";
			this.lblUser07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser08
			// 
			this.lblUser08.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser08.Location = new System.Drawing.Point(13, 308);
			this.lblUser08.Name = "lblUser08";
			this.lblUser08.Size = new System.Drawing.Size(260, 16);
			this.lblUser08.TabIndex = 240;
			this.lblUser08.Text = "User field 08";
			this.lblUser08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser09
			// 
			this.lblUser09.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser09.Location = new System.Drawing.Point(13, 351);
			this.lblUser09.Name = "lblUser09";
			this.lblUser09.Size = new System.Drawing.Size(260, 16);
			this.lblUser09.TabIndex = 239;
			this.lblUser09.Text = "User field 09";
			this.lblUser09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser10
			// 
			this.lblUser10.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser10.Location = new System.Drawing.Point(13, 396);
			this.lblUser10.Name = "lblUser10";
			this.lblUser10.Size = new System.Drawing.Size(260, 16);
			this.lblUser10.TabIndex = 238;
			this.lblUser10.Text = "User field 10";
			this.lblUser10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser06
			// 
			this.lblUser06.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser06.Location = new System.Drawing.Point(13, 220);
			this.lblUser06.Name = "lblUser06";
			this.lblUser06.Size = new System.Drawing.Size(260, 16);
			this.lblUser06.TabIndex = 237;
			this.lblUser06.Text = "User field 06";
			this.lblUser06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtUser12
			// 
			this.txtUser12.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtUser12.Location = new System.Drawing.Point(290, 69);
			this.txtUser12.MaxLength = 50;
			this.txtUser12.Name = "txtUser12";
			this.txtUser12.Size = new System.Drawing.Size(250, 22);
			this.txtUser12.TabIndex = 310;
			// 
			// txtUser13
			// 
			this.txtUser13.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtUser13.Location = new System.Drawing.Point(290, 112);
			this.txtUser13.MaxLength = 50;
			this.txtUser13.Name = "txtUser13";
			this.txtUser13.Size = new System.Drawing.Size(250, 22);
			this.txtUser13.TabIndex = 320;
			// 
			// txtUser14
			// 
			this.txtUser14.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtUser14.Location = new System.Drawing.Point(290, 155);
			this.txtUser14.MaxLength = 50;
			this.txtUser14.Name = "txtUser14";
			this.txtUser14.Size = new System.Drawing.Size(250, 22);
			this.txtUser14.TabIndex = 330;
			// 
			// txtUser15
			// 
			this.txtUser15.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtUser15.Location = new System.Drawing.Point(290, 199);
			this.txtUser15.MaxLength = 50;
			this.txtUser15.Name = "txtUser15";
			this.txtUser15.Size = new System.Drawing.Size(250, 22);
			this.txtUser15.TabIndex = 340;
			// 
			// txtUser11
			// 
			this.txtUser11.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtUser11.Location = new System.Drawing.Point(290, 28);
			this.txtUser11.MaxLength = 50;
			this.txtUser11.Name = "txtUser11";
			this.txtUser11.Size = new System.Drawing.Size(250, 22);
			this.txtUser11.TabIndex = 300;
			// 
			// dtpUser20
			// 
			this.dtpUser20.Checked = false;
			this.dtpUser20.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtpUser20.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpUser20.Location = new System.Drawing.Point(290, 415);
			this.dtpUser20.Name = "dtpUser20";
			this.dtpUser20.ShowCheckBox = true;
			this.dtpUser20.Size = new System.Drawing.Size(112, 22);
			this.dtpUser20.TabIndex = 390;
			// 
			// dtpUser19
			// 
			this.dtpUser19.Checked = false;
			this.dtpUser19.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtpUser19.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpUser19.Location = new System.Drawing.Point(290, 369);
			this.dtpUser19.Name = "dtpUser19";
			this.dtpUser19.ShowCheckBox = true;
			this.dtpUser19.Size = new System.Drawing.Size(112, 22);
			this.dtpUser19.TabIndex = 380;
			// 
			// lblUser02
			// 
			this.lblUser02.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser02.Location = new System.Drawing.Point(13, 51);
			this.lblUser02.Name = "lblUser02";
			this.lblUser02.Size = new System.Drawing.Size(260, 16);
			this.lblUser02.TabIndex = 236;
			this.lblUser02.Text = "User field 02";
			this.lblUser02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser03
			// 
			this.lblUser03.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser03.Location = new System.Drawing.Point(13, 93);
			this.lblUser03.Name = "lblUser03";
			this.lblUser03.Size = new System.Drawing.Size(260, 16);
			this.lblUser03.TabIndex = 235;
			this.lblUser03.Text = "User field 03";
			this.lblUser03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser04
			// 
			this.lblUser04.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser04.Location = new System.Drawing.Point(13, 136);
			this.lblUser04.Name = "lblUser04";
			this.lblUser04.Size = new System.Drawing.Size(260, 16);
			this.lblUser04.TabIndex = 234;
			this.lblUser04.Text = "User field 04";
			this.lblUser04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser05
			// 
			this.lblUser05.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser05.Location = new System.Drawing.Point(13, 180);
			this.lblUser05.Name = "lblUser05";
			this.lblUser05.Size = new System.Drawing.Size(260, 16);
			this.lblUser05.TabIndex = 233;
			this.lblUser05.Text = "User field 05";
			this.lblUser05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser16
			// 
			this.lblUser16.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser16.Location = new System.Drawing.Point(287, 223);
			this.lblUser16.Name = "lblUser16";
			this.lblUser16.Size = new System.Drawing.Size(260, 16);
			this.lblUser16.TabIndex = 232;
			this.lblUser16.Text = "User field 16";
			this.lblUser16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser17
			// 
			this.lblUser17.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser17.Location = new System.Drawing.Point(287, 263);
			this.lblUser17.Name = "lblUser17";
			this.lblUser17.Size = new System.Drawing.Size(260, 16);
			this.lblUser17.TabIndex = 231;
			this.lblUser17.Text = "User field 17";
			this.lblUser17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser18
			// 
			this.lblUser18.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser18.Location = new System.Drawing.Point(287, 308);
			this.lblUser18.Name = "lblUser18";
			this.lblUser18.Size = new System.Drawing.Size(260, 16);
			this.lblUser18.TabIndex = 230;
			this.lblUser18.Text = "User field 18";
			this.lblUser18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser19
			// 
			this.lblUser19.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser19.Location = new System.Drawing.Point(287, 351);
			this.lblUser19.Name = "lblUser19";
			this.lblUser19.Size = new System.Drawing.Size(260, 16);
			this.lblUser19.TabIndex = 229;
			this.lblUser19.Text = "User field 19";
			this.lblUser19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser20
			// 
			this.lblUser20.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser20.Location = new System.Drawing.Point(287, 394);
			this.lblUser20.Name = "lblUser20";
			this.lblUser20.Size = new System.Drawing.Size(260, 16);
			this.lblUser20.TabIndex = 228;
			this.lblUser20.Text = "User field 20";
			this.lblUser20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser01
			// 
			this.lblUser01.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUser01.Location = new System.Drawing.Point(13, 7);
			this.lblUser01.Name = "lblUser01";
			this.lblUser01.Size = new System.Drawing.Size(260, 16);
			this.lblUser01.TabIndex = 227;
			this.lblUser01.Text = "User field 01";
			this.lblUser01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNoUserFields
			// 
			this.lblNoUserFields.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNoUserFields.Location = new System.Drawing.Point(8, 23);
			this.lblNoUserFields.Name = "lblNoUserFields";
			this.lblNoUserFields.Size = new System.Drawing.Size(445, 16);
			this.lblNoUserFields.TabIndex = 182;
			this.lblNoUserFields.Text = "(No user fields are in use for the selected project)";
			this.lblNoUserFields.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblNoUserFields.Visible = false;
			// 
			// tabOriginal
			// 
			this.tabOriginal.BackColor = System.Drawing.SystemColors.Control;
			this.tabOriginal.Controls.Add(this.pnlOSUserFields);
			this.tabOriginal.Controls.Add(this.lblOSDSampleNo);
			this.tabOriginal.Controls.Add(this.lblOSSampleNo);
			this.tabOriginal.Controls.Add(this.lblOSDReagent);
			this.tabOriginal.Controls.Add(this.lblOSReagent);
			this.tabOriginal.Controls.Add(this.lblOSDNotes);
			this.tabOriginal.Controls.Add(this.lblOSDLocation);
			this.tabOriginal.Controls.Add(this.lblOSDAmount);
			this.tabOriginal.Controls.Add(this.lblOSDSampleType);
			this.tabOriginal.Controls.Add(this.lblOSDBatchNumber);
			this.tabOriginal.Controls.Add(this.lblOSDExternalRef);
			this.tabOriginal.Controls.Add(this.lblOSDProject);
			this.tabOriginal.Controls.Add(this.lblOSNotes);
			this.tabOriginal.Controls.Add(this.lblOSLocation);
			this.tabOriginal.Controls.Add(this.lblOSDSponsor);
			this.tabOriginal.Controls.Add(this.lblOSAmount);
			this.tabOriginal.Controls.Add(this.lblOSExternalRef);
			this.tabOriginal.Controls.Add(this.lblOSBatchNumber);
			this.tabOriginal.Controls.Add(this.lblOSSampleType);
			this.tabOriginal.Controls.Add(this.lblOSSponsor);
			this.tabOriginal.Controls.Add(this.lblOSProject);
			this.tabOriginal.Location = new System.Drawing.Point(4, 22);
			this.tabOriginal.Name = "tabOriginal";
			this.tabOriginal.Padding = new System.Windows.Forms.Padding(3);
			this.tabOriginal.Size = new System.Drawing.Size(1083, 554);
			this.tabOriginal.TabIndex = 1;
			this.tabOriginal.Text = "Original Sample";
			// 
			// pnlOSUserFields
			// 
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser12);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser13);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser14);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser15);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser16);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser17);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser18);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser19);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser20);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser11);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser12);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser13);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser14);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser15);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser16);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser17);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser18);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser19);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser20);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser11);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser02);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser03);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser04);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser05);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser06);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser07);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser08);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser09);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser10);
			this.pnlOSUserFields.Controls.Add(this.lblOSDUser01);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser02);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser03);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser04);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser05);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser06);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser07);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser08);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser09);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser10);
			this.pnlOSUserFields.Controls.Add(this.lblOSUser01);
			this.pnlOSUserFields.Location = new System.Drawing.Point(502, 7);
			this.pnlOSUserFields.Name = "pnlOSUserFields";
			this.pnlOSUserFields.Size = new System.Drawing.Size(575, 423);
			this.pnlOSUserFields.TabIndex = 269;
			// 
			// lblOSDUser12
			// 
			this.lblOSDUser12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser12.Location = new System.Drawing.Point(294, 60);
			this.lblOSDUser12.Name = "lblOSDUser12";
			this.lblOSDUser12.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser12.TabIndex = 305;
			// 
			// lblOSDUser13
			// 
			this.lblOSDUser13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser13.Location = new System.Drawing.Point(294, 98);
			this.lblOSDUser13.Name = "lblOSDUser13";
			this.lblOSDUser13.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser13.TabIndex = 304;
			// 
			// lblOSDUser14
			// 
			this.lblOSDUser14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser14.Location = new System.Drawing.Point(294, 136);
			this.lblOSDUser14.Name = "lblOSDUser14";
			this.lblOSDUser14.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser14.TabIndex = 303;
			// 
			// lblOSDUser15
			// 
			this.lblOSDUser15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser15.Location = new System.Drawing.Point(294, 176);
			this.lblOSDUser15.Name = "lblOSDUser15";
			this.lblOSDUser15.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser15.TabIndex = 302;
			// 
			// lblOSDUser16
			// 
			this.lblOSDUser16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser16.Location = new System.Drawing.Point(294, 214);
			this.lblOSDUser16.Name = "lblOSDUser16";
			this.lblOSDUser16.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser16.TabIndex = 301;
			// 
			// lblOSDUser17
			// 
			this.lblOSDUser17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser17.Location = new System.Drawing.Point(294, 256);
			this.lblOSDUser17.Name = "lblOSDUser17";
			this.lblOSDUser17.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser17.TabIndex = 300;
			// 
			// lblOSDUser18
			// 
			this.lblOSDUser18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser18.Location = new System.Drawing.Point(294, 294);
			this.lblOSDUser18.Name = "lblOSDUser18";
			this.lblOSDUser18.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser18.TabIndex = 299;
			// 
			// lblOSDUser19
			// 
			this.lblOSDUser19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser19.Location = new System.Drawing.Point(294, 332);
			this.lblOSDUser19.Name = "lblOSDUser19";
			this.lblOSDUser19.Size = new System.Drawing.Size(139, 22);
			this.lblOSDUser19.TabIndex = 298;
			// 
			// lblOSDUser20
			// 
			this.lblOSDUser20.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser20.Location = new System.Drawing.Point(294, 370);
			this.lblOSDUser20.Name = "lblOSDUser20";
			this.lblOSDUser20.Size = new System.Drawing.Size(139, 22);
			this.lblOSDUser20.TabIndex = 297;
			// 
			// lblOSDUser11
			// 
			this.lblOSDUser11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser11.Location = new System.Drawing.Point(294, 22);
			this.lblOSDUser11.Name = "lblOSDUser11";
			this.lblOSDUser11.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser11.TabIndex = 296;
			// 
			// lblOSUser12
			// 
			this.lblOSUser12.Location = new System.Drawing.Point(291, 44);
			this.lblOSUser12.Name = "lblOSUser12";
			this.lblOSUser12.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser12.TabIndex = 295;
			this.lblOSUser12.Text = "UF12";
			// 
			// lblOSUser13
			// 
			this.lblOSUser13.Location = new System.Drawing.Point(291, 82);
			this.lblOSUser13.Name = "lblOSUser13";
			this.lblOSUser13.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser13.TabIndex = 294;
			this.lblOSUser13.Text = "UF13";
			// 
			// lblOSUser14
			// 
			this.lblOSUser14.Location = new System.Drawing.Point(291, 120);
			this.lblOSUser14.Name = "lblOSUser14";
			this.lblOSUser14.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser14.TabIndex = 293;
			this.lblOSUser14.Text = "UF14";
			// 
			// lblOSUser15
			// 
			this.lblOSUser15.Location = new System.Drawing.Point(291, 160);
			this.lblOSUser15.Name = "lblOSUser15";
			this.lblOSUser15.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser15.TabIndex = 292;
			this.lblOSUser15.Text = "UF15";
			// 
			// lblOSUser16
			// 
			this.lblOSUser16.Location = new System.Drawing.Point(291, 198);
			this.lblOSUser16.Name = "lblOSUser16";
			this.lblOSUser16.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser16.TabIndex = 291;
			this.lblOSUser16.Text = "UF16";
			// 
			// lblOSUser17
			// 
			this.lblOSUser17.Location = new System.Drawing.Point(291, 240);
			this.lblOSUser17.Name = "lblOSUser17";
			this.lblOSUser17.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser17.TabIndex = 290;
			this.lblOSUser17.Text = "UF17";
			// 
			// lblOSUser18
			// 
			this.lblOSUser18.Location = new System.Drawing.Point(291, 278);
			this.lblOSUser18.Name = "lblOSUser18";
			this.lblOSUser18.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser18.TabIndex = 289;
			this.lblOSUser18.Text = "UF18";
			// 
			// lblOSUser19
			// 
			this.lblOSUser19.Location = new System.Drawing.Point(291, 316);
			this.lblOSUser19.Name = "lblOSUser19";
			this.lblOSUser19.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser19.TabIndex = 288;
			this.lblOSUser19.Text = "UF19";
			// 
			// lblOSUser20
			// 
			this.lblOSUser20.Location = new System.Drawing.Point(291, 354);
			this.lblOSUser20.Name = "lblOSUser20";
			this.lblOSUser20.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser20.TabIndex = 287;
			this.lblOSUser20.Text = "UF20";
			// 
			// lblOSUser11
			// 
			this.lblOSUser11.Location = new System.Drawing.Point(291, 6);
			this.lblOSUser11.Name = "lblOSUser11";
			this.lblOSUser11.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser11.TabIndex = 286;
			this.lblOSUser11.Text = "UF11";
			// 
			// lblOSDUser02
			// 
			this.lblOSDUser02.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser02.Location = new System.Drawing.Point(6, 60);
			this.lblOSDUser02.Name = "lblOSDUser02";
			this.lblOSDUser02.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser02.TabIndex = 285;
			// 
			// lblOSDUser03
			// 
			this.lblOSDUser03.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser03.Location = new System.Drawing.Point(6, 98);
			this.lblOSDUser03.Name = "lblOSDUser03";
			this.lblOSDUser03.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser03.TabIndex = 284;
			// 
			// lblOSDUser04
			// 
			this.lblOSDUser04.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser04.Location = new System.Drawing.Point(6, 136);
			this.lblOSDUser04.Name = "lblOSDUser04";
			this.lblOSDUser04.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser04.TabIndex = 283;
			// 
			// lblOSDUser05
			// 
			this.lblOSDUser05.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser05.Location = new System.Drawing.Point(6, 176);
			this.lblOSDUser05.Name = "lblOSDUser05";
			this.lblOSDUser05.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser05.TabIndex = 282;
			// 
			// lblOSDUser06
			// 
			this.lblOSDUser06.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser06.Location = new System.Drawing.Point(6, 214);
			this.lblOSDUser06.Name = "lblOSDUser06";
			this.lblOSDUser06.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser06.TabIndex = 281;
			// 
			// lblOSDUser07
			// 
			this.lblOSDUser07.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser07.Location = new System.Drawing.Point(6, 256);
			this.lblOSDUser07.Name = "lblOSDUser07";
			this.lblOSDUser07.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser07.TabIndex = 280;
			// 
			// lblOSDUser08
			// 
			this.lblOSDUser08.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser08.Location = new System.Drawing.Point(6, 294);
			this.lblOSDUser08.Name = "lblOSDUser08";
			this.lblOSDUser08.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser08.TabIndex = 279;
			// 
			// lblOSDUser09
			// 
			this.lblOSDUser09.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser09.Location = new System.Drawing.Point(6, 332);
			this.lblOSDUser09.Name = "lblOSDUser09";
			this.lblOSDUser09.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser09.TabIndex = 278;
			// 
			// lblOSDUser10
			// 
			this.lblOSDUser10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser10.Location = new System.Drawing.Point(6, 370);
			this.lblOSDUser10.Name = "lblOSDUser10";
			this.lblOSDUser10.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser10.TabIndex = 277;
			// 
			// lblOSDUser01
			// 
			this.lblOSDUser01.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDUser01.Location = new System.Drawing.Point(6, 22);
			this.lblOSDUser01.Name = "lblOSDUser01";
			this.lblOSDUser01.Size = new System.Drawing.Size(270, 22);
			this.lblOSDUser01.TabIndex = 276;
			// 
			// lblOSUser02
			// 
			this.lblOSUser02.Location = new System.Drawing.Point(3, 44);
			this.lblOSUser02.Name = "lblOSUser02";
			this.lblOSUser02.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser02.TabIndex = 275;
			this.lblOSUser02.Text = "UF2";
			// 
			// lblOSUser03
			// 
			this.lblOSUser03.Location = new System.Drawing.Point(3, 82);
			this.lblOSUser03.Name = "lblOSUser03";
			this.lblOSUser03.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser03.TabIndex = 274;
			this.lblOSUser03.Text = "UF3";
			// 
			// lblOSUser04
			// 
			this.lblOSUser04.Location = new System.Drawing.Point(3, 120);
			this.lblOSUser04.Name = "lblOSUser04";
			this.lblOSUser04.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser04.TabIndex = 273;
			this.lblOSUser04.Text = "UF4";
			// 
			// lblOSUser05
			// 
			this.lblOSUser05.Location = new System.Drawing.Point(3, 160);
			this.lblOSUser05.Name = "lblOSUser05";
			this.lblOSUser05.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser05.TabIndex = 272;
			this.lblOSUser05.Text = "UF5";
			// 
			// lblOSUser06
			// 
			this.lblOSUser06.Location = new System.Drawing.Point(3, 198);
			this.lblOSUser06.Name = "lblOSUser06";
			this.lblOSUser06.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser06.TabIndex = 271;
			this.lblOSUser06.Text = "UF6";
			// 
			// lblOSUser07
			// 
			this.lblOSUser07.Location = new System.Drawing.Point(3, 240);
			this.lblOSUser07.Name = "lblOSUser07";
			this.lblOSUser07.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser07.TabIndex = 270;
			this.lblOSUser07.Text = "UF7";
			// 
			// lblOSUser08
			// 
			this.lblOSUser08.Location = new System.Drawing.Point(3, 278);
			this.lblOSUser08.Name = "lblOSUser08";
			this.lblOSUser08.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser08.TabIndex = 269;
			this.lblOSUser08.Text = "UF8";
			// 
			// lblOSUser09
			// 
			this.lblOSUser09.Location = new System.Drawing.Point(3, 316);
			this.lblOSUser09.Name = "lblOSUser09";
			this.lblOSUser09.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser09.TabIndex = 268;
			this.lblOSUser09.Text = "UF9";
			// 
			// lblOSUser10
			// 
			this.lblOSUser10.Location = new System.Drawing.Point(3, 354);
			this.lblOSUser10.Name = "lblOSUser10";
			this.lblOSUser10.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser10.TabIndex = 267;
			this.lblOSUser10.Text = "UF10";
			// 
			// lblOSUser01
			// 
			this.lblOSUser01.Location = new System.Drawing.Point(3, 6);
			this.lblOSUser01.Name = "lblOSUser01";
			this.lblOSUser01.Size = new System.Drawing.Size(270, 16);
			this.lblOSUser01.TabIndex = 266;
			this.lblOSUser01.Text = "UF1";
			// 
			// lblOSDSampleNo
			// 
			this.lblOSDSampleNo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDSampleNo.Location = new System.Drawing.Point(9, 26);
			this.lblOSDSampleNo.Name = "lblOSDSampleNo";
			this.lblOSDSampleNo.Size = new System.Drawing.Size(141, 22);
			this.lblOSDSampleNo.TabIndex = 268;
			// 
			// lblOSSampleNo
			// 
			this.lblOSSampleNo.AutoSize = true;
			this.lblOSSampleNo.Location = new System.Drawing.Point(6, 7);
			this.lblOSSampleNo.Name = "lblOSSampleNo";
			this.lblOSSampleNo.Size = new System.Drawing.Size(87, 13);
			this.lblOSSampleNo.TabIndex = 266;
			this.lblOSSampleNo.Text = "Sample number";
			// 
			// lblOSDReagent
			// 
			this.lblOSDReagent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDReagent.Location = new System.Drawing.Point(248, 263);
			this.lblOSDReagent.Name = "lblOSDReagent";
			this.lblOSDReagent.Size = new System.Drawing.Size(141, 22);
			this.lblOSDReagent.TabIndex = 245;
			// 
			// lblOSReagent
			// 
			this.lblOSReagent.Location = new System.Drawing.Point(245, 247);
			this.lblOSReagent.Name = "lblOSReagent";
			this.lblOSReagent.Size = new System.Drawing.Size(226, 16);
			this.lblOSReagent.TabIndex = 244;
			this.lblOSReagent.Text = "Reagent %";
			// 
			// lblOSDNotes
			// 
			this.lblOSDNotes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDNotes.Location = new System.Drawing.Point(9, 377);
			this.lblOSDNotes.Name = "lblOSDNotes";
			this.lblOSDNotes.Size = new System.Drawing.Size(462, 160);
			this.lblOSDNotes.TabIndex = 223;
			// 
			// lblOSDLocation
			// 
			this.lblOSDLocation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDLocation.Location = new System.Drawing.Point(9, 301);
			this.lblOSDLocation.Name = "lblOSDLocation";
			this.lblOSDLocation.Size = new System.Drawing.Size(462, 60);
			this.lblOSDLocation.TabIndex = 222;
			// 
			// lblOSDAmount
			// 
			this.lblOSDAmount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDAmount.Location = new System.Drawing.Point(9, 263);
			this.lblOSDAmount.Name = "lblOSDAmount";
			this.lblOSDAmount.Size = new System.Drawing.Size(136, 22);
			this.lblOSDAmount.TabIndex = 220;
			// 
			// lblOSDSampleType
			// 
			this.lblOSDSampleType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDSampleType.Location = new System.Drawing.Point(9, 143);
			this.lblOSDSampleType.Name = "lblOSDSampleType";
			this.lblOSDSampleType.Size = new System.Drawing.Size(462, 22);
			this.lblOSDSampleType.TabIndex = 219;
			// 
			// lblOSDBatchNumber
			// 
			this.lblOSDBatchNumber.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDBatchNumber.Location = new System.Drawing.Point(9, 181);
			this.lblOSDBatchNumber.Name = "lblOSDBatchNumber";
			this.lblOSDBatchNumber.Size = new System.Drawing.Size(462, 22);
			this.lblOSDBatchNumber.TabIndex = 218;
			// 
			// lblOSDExternalRef
			// 
			this.lblOSDExternalRef.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDExternalRef.Location = new System.Drawing.Point(9, 221);
			this.lblOSDExternalRef.Name = "lblOSDExternalRef";
			this.lblOSDExternalRef.Size = new System.Drawing.Size(462, 22);
			this.lblOSDExternalRef.TabIndex = 217;
			// 
			// lblOSDProject
			// 
			this.lblOSDProject.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDProject.Location = new System.Drawing.Point(9, 67);
			this.lblOSDProject.Name = "lblOSDProject";
			this.lblOSDProject.Size = new System.Drawing.Size(462, 22);
			this.lblOSDProject.TabIndex = 216;
			// 
			// lblOSNotes
			// 
			this.lblOSNotes.AutoSize = true;
			this.lblOSNotes.Location = new System.Drawing.Point(6, 361);
			this.lblOSNotes.Name = "lblOSNotes";
			this.lblOSNotes.Size = new System.Drawing.Size(37, 13);
			this.lblOSNotes.TabIndex = 215;
			this.lblOSNotes.Text = "Notes";
			// 
			// lblOSLocation
			// 
			this.lblOSLocation.AutoSize = true;
			this.lblOSLocation.Location = new System.Drawing.Point(6, 285);
			this.lblOSLocation.Name = "lblOSLocation";
			this.lblOSLocation.Size = new System.Drawing.Size(51, 13);
			this.lblOSLocation.TabIndex = 214;
			this.lblOSLocation.Text = "Location";
			// 
			// lblOSDSponsor
			// 
			this.lblOSDSponsor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblOSDSponsor.Location = new System.Drawing.Point(9, 105);
			this.lblOSDSponsor.Name = "lblOSDSponsor";
			this.lblOSDSponsor.Size = new System.Drawing.Size(462, 22);
			this.lblOSDSponsor.TabIndex = 213;
			// 
			// lblOSAmount
			// 
			this.lblOSAmount.Location = new System.Drawing.Point(6, 247);
			this.lblOSAmount.Name = "lblOSAmount";
			this.lblOSAmount.Size = new System.Drawing.Size(222, 16);
			this.lblOSAmount.TabIndex = 212;
			this.lblOSAmount.Text = "Amount";
			// 
			// lblOSExternalRef
			// 
			this.lblOSExternalRef.AutoSize = true;
			this.lblOSExternalRef.Location = new System.Drawing.Point(6, 205);
			this.lblOSExternalRef.Name = "lblOSExternalRef";
			this.lblOSExternalRef.Size = new System.Drawing.Size(99, 13);
			this.lblOSExternalRef.TabIndex = 211;
			this.lblOSExternalRef.Text = "External reference";
			// 
			// lblOSBatchNumber
			// 
			this.lblOSBatchNumber.AutoSize = true;
			this.lblOSBatchNumber.Location = new System.Drawing.Point(6, 165);
			this.lblOSBatchNumber.Name = "lblOSBatchNumber";
			this.lblOSBatchNumber.Size = new System.Drawing.Size(79, 13);
			this.lblOSBatchNumber.TabIndex = 210;
			this.lblOSBatchNumber.Text = "Batch number";
			// 
			// lblOSSampleType
			// 
			this.lblOSSampleType.AutoSize = true;
			this.lblOSSampleType.Location = new System.Drawing.Point(6, 127);
			this.lblOSSampleType.Name = "lblOSSampleType";
			this.lblOSSampleType.Size = new System.Drawing.Size(69, 13);
			this.lblOSSampleType.TabIndex = 209;
			this.lblOSSampleType.Text = "Sample type";
			// 
			// lblOSSponsor
			// 
			this.lblOSSponsor.AutoSize = true;
			this.lblOSSponsor.Location = new System.Drawing.Point(6, 89);
			this.lblOSSponsor.Name = "lblOSSponsor";
			this.lblOSSponsor.Size = new System.Drawing.Size(50, 13);
			this.lblOSSponsor.TabIndex = 208;
			this.lblOSSponsor.Text = "Sponsor";
			// 
			// lblOSProject
			// 
			this.lblOSProject.AutoSize = true;
			this.lblOSProject.Location = new System.Drawing.Point(6, 51);
			this.lblOSProject.Name = "lblOSProject";
			this.lblOSProject.Size = new System.Drawing.Size(42, 13);
			this.lblOSProject.TabIndex = 207;
			this.lblOSProject.Text = "Project";
			// 
			// frmSplitSample
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(1115, 673);
			this.Controls.Add(this.tabSplit);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.lblTitle);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmSplitSample";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Dalritro Sample Inventory";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSplitSample_Closing);
			this.Load += new System.EventHandler(this.frmSplitSample_Load);
			this.tabSplit.ResumeLayout(false);
			this.tabParas.ResumeLayout(false);
			this.tabParas.PerformLayout();
			this.gbOriginal.ResumeLayout(false);
			this.gbOriginal.PerformLayout();
			this.gbUserFields.ResumeLayout(false);
			this.pnlUserFields.ResumeLayout(false);
			this.pnlUserFields.PerformLayout();
			this.tabOriginal.ResumeLayout(false);
			this.tabOriginal.PerformLayout();
			this.pnlOSUserFields.ResumeLayout(false);
			this.ResumeLayout(false);

		}



		private System.ComponentModel.IContainer components = null;
		internal System.Windows.Forms.Label lblTitle;
		internal System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.TabControl tabSplit;
		private System.Windows.Forms.TabPage tabParas;
		private System.Windows.Forms.TabPage tabOriginal;
		private System.Windows.Forms.GroupBox gbUserFields;
		private System.Windows.Forms.Panel pnlUserFields;
		private System.Windows.Forms.Label lblMandatory18;
		private System.Windows.Forms.Label lblMandatory19;
		private System.Windows.Forms.Label lblMandatory20;
		private System.Windows.Forms.Label lblMandatory13;
		private System.Windows.Forms.Label lblMandatory14;
		private System.Windows.Forms.Label lblMandatory15;
		private System.Windows.Forms.Label lblMandatory16;
		private System.Windows.Forms.Label lblMandatory17;
		private System.Windows.Forms.Label lblMandatory12;
		private System.Windows.Forms.Label lblMandatory08;
		private System.Windows.Forms.Label lblMandatory09;
		private System.Windows.Forms.Label lblMandatory10;
		private System.Windows.Forms.Label lblMandatory02;
		private System.Windows.Forms.Label lblMandatory03;
		private System.Windows.Forms.Label lblMandatory04;
		private System.Windows.Forms.Label lblMandatory07;
		private System.Windows.Forms.Label lblMandatory06;
		private System.Windows.Forms.Label lblMandatory05;
		private System.Windows.Forms.Label lblMandatory11;
		private System.Windows.Forms.Label lblMandatory01;
		internal System.Windows.Forms.ComboBox cboUser10;
		internal System.Windows.Forms.ComboBox cboUser09;
		internal System.Windows.Forms.ComboBox cboUser08;
		internal System.Windows.Forms.ComboBox cboUser07;
		internal System.Windows.Forms.ComboBox cboUser06;
		internal System.Windows.Forms.ComboBox cboUser05;
		internal System.Windows.Forms.ComboBox cboUser04;
		internal System.Windows.Forms.TextBox txtUser18;
		internal System.Windows.Forms.TextBox txtUser17;
		internal System.Windows.Forms.TextBox txtUser16;
		internal System.Windows.Forms.ComboBox cboUser03;
		internal System.Windows.Forms.ComboBox cboUser02;
		internal System.Windows.Forms.ComboBox cboUser01;
		internal System.Windows.Forms.Label lblUser12;
		internal System.Windows.Forms.Label lblUser13;
		internal System.Windows.Forms.Label lblUser14;
		internal System.Windows.Forms.Label lblUser15;
		internal System.Windows.Forms.Label lblUser11;
		internal System.Windows.Forms.Label lblUser07;
		internal System.Windows.Forms.Label lblUser08;
		internal System.Windows.Forms.Label lblUser09;
		internal System.Windows.Forms.Label lblUser10;
		internal System.Windows.Forms.Label lblUser06;
		internal System.Windows.Forms.TextBox txtUser12;
		internal System.Windows.Forms.TextBox txtUser13;
		internal System.Windows.Forms.TextBox txtUser14;
		internal System.Windows.Forms.TextBox txtUser15;
		internal System.Windows.Forms.TextBox txtUser11;
		internal System.Windows.Forms.DateTimePicker dtpUser20;
		internal System.Windows.Forms.DateTimePicker dtpUser19;
		internal System.Windows.Forms.Label lblUser02;
		internal System.Windows.Forms.Label lblUser03;
		internal System.Windows.Forms.Label lblUser04;
		internal System.Windows.Forms.Label lblUser05;
		internal System.Windows.Forms.Label lblUser16;
		internal System.Windows.Forms.Label lblUser17;
		internal System.Windows.Forms.Label lblUser18;
		internal System.Windows.Forms.Label lblUser19;
		internal System.Windows.Forms.Label lblUser20;
		internal System.Windows.Forms.Label lblUser01;
		internal System.Windows.Forms.Label lblNoUserFields;
		internal System.Windows.Forms.Label lblOrigSampNo;
		internal System.Windows.Forms.TextBox txtSampleNumber;
		internal System.Windows.Forms.Label lblNewSamples;
		internal System.Windows.Forms.TextBox txtQuantity;
		internal System.Windows.Forms.Label lblSplitInto;
		internal System.Windows.Forms.Label lblSampleType;
		private System.Windows.Forms.Label lblMandSampleType;
		internal System.Windows.Forms.ComboBox cboSampleType;
		internal System.Windows.Forms.Button cmdSampleType;
		internal System.Windows.Forms.Label lblMass;
		internal System.Windows.Forms.ComboBox cboAmountUnit;
		internal System.Windows.Forms.Label lblMassUnit;
		internal System.Windows.Forms.Button cmdMassUnit;
		internal System.Windows.Forms.Label lblReagent;
		internal System.Windows.Forms.TextBox txtReagent;
		internal System.Windows.Forms.TextBox txtAmount;
		private System.Windows.Forms.Label lblMandLocation;
		internal System.Windows.Forms.Label lblLocation;
		internal System.Windows.Forms.Label lblNotes;
		internal System.Windows.Forms.TextBox txtLocation;
		internal System.Windows.Forms.Button cmdLocations;
		internal System.Windows.Forms.TextBox txtNotes;
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.GroupBox gbOriginal;
		internal System.Windows.Forms.RadioButton radDispose;
		internal System.Windows.Forms.RadioButton radRetire;
		internal System.Windows.Forms.RadioButton radKeep;
		internal System.Windows.Forms.Label lblMassOrig;
		internal System.Windows.Forms.ComboBox cboAmountUnitOrig;
		internal System.Windows.Forms.Label lblMassUnitOrig;
		internal System.Windows.Forms.Button cmdMassUnitOrig;
		internal System.Windows.Forms.TextBox txtAmountOrig;
		internal System.Windows.Forms.Button cmdSplit;
		private System.Windows.Forms.Label label4;
		internal System.Windows.Forms.Label lblMandatoryInfo;
		internal System.Windows.Forms.Label lblInsufficientSubLocs;
		internal System.Windows.Forms.Label lblOSSampleNo;
		internal System.Windows.Forms.Label lblOSDReagent;
		internal System.Windows.Forms.Label lblOSReagent;
		internal System.Windows.Forms.Label lblOSDNotes;
		internal System.Windows.Forms.Label lblOSDLocation;
		internal System.Windows.Forms.Label lblOSDAmount;
		internal System.Windows.Forms.Label lblOSDSampleType;
		internal System.Windows.Forms.Label lblOSDBatchNumber;
		internal System.Windows.Forms.Label lblOSDExternalRef;
		internal System.Windows.Forms.Label lblOSDProject;
		internal System.Windows.Forms.Label lblOSNotes;
		internal System.Windows.Forms.Label lblOSLocation;
		internal System.Windows.Forms.Label lblOSDSponsor;
		internal System.Windows.Forms.Label lblOSAmount;
		internal System.Windows.Forms.Label lblOSExternalRef;
		internal System.Windows.Forms.Label lblOSBatchNumber;
		internal System.Windows.Forms.Label lblOSSampleType;
		internal System.Windows.Forms.Label lblOSSponsor;
		internal System.Windows.Forms.Label lblOSProject;
		internal System.Windows.Forms.Label lblOSDSampleNo;
		private System.Windows.Forms.Panel pnlOSUserFields;
		internal System.Windows.Forms.Label lblOSDUser12;
		internal System.Windows.Forms.Label lblOSDUser13;
		internal System.Windows.Forms.Label lblOSDUser14;
		internal System.Windows.Forms.Label lblOSDUser15;
		internal System.Windows.Forms.Label lblOSDUser16;
		internal System.Windows.Forms.Label lblOSDUser17;
		internal System.Windows.Forms.Label lblOSDUser18;
		internal System.Windows.Forms.Label lblOSDUser19;
		internal System.Windows.Forms.Label lblOSDUser20;
		internal System.Windows.Forms.Label lblOSDUser11;
		internal System.Windows.Forms.Label lblOSUser12;
		internal System.Windows.Forms.Label lblOSUser13;
		internal System.Windows.Forms.Label lblOSUser14;
		internal System.Windows.Forms.Label lblOSUser15;
		internal System.Windows.Forms.Label lblOSUser16;
		internal System.Windows.Forms.Label lblOSUser17;
		internal System.Windows.Forms.Label lblOSUser18;
		internal System.Windows.Forms.Label lblOSUser19;
		internal System.Windows.Forms.Label lblOSUser20;
		internal System.Windows.Forms.Label lblOSUser11;
		internal System.Windows.Forms.Label lblOSDUser02;
		internal System.Windows.Forms.Label lblOSDUser03;
		internal System.Windows.Forms.Label lblOSDUser04;
		internal System.Windows.Forms.Label lblOSDUser05;
		internal System.Windows.Forms.Label lblOSDUser06;
		internal System.Windows.Forms.Label lblOSDUser07;
		internal System.Windows.Forms.Label lblOSDUser08;
		internal System.Windows.Forms.Label lblOSDUser09;
		internal System.Windows.Forms.Label lblOSDUser10;
		internal System.Windows.Forms.Label lblOSDUser01;
		internal System.Windows.Forms.Label lblOSUser02;
		internal System.Windows.Forms.Label lblOSUser03;
		internal System.Windows.Forms.Label lblOSUser04;
		internal System.Windows.Forms.Label lblOSUser05;
		internal System.Windows.Forms.Label lblOSUser06;
		internal System.Windows.Forms.Label lblOSUser07;
		internal System.Windows.Forms.Label lblOSUser08;
		internal System.Windows.Forms.Label lblOSUser09;
		internal System.Windows.Forms.Label lblOSUser10;
		internal System.Windows.Forms.Label lblOSUser01;
		internal System.Windows.Forms.Label lblBatchNumber;
		internal System.Windows.Forms.Label lblExternalRef;
		internal System.Windows.Forms.TextBox txtBatchNumber;
		internal System.Windows.Forms.TextBox txtExternalRef;
		internal System.Windows.Forms.Label lblSubLocation;
		internal System.Windows.Forms.ComboBox cboSubLocation;

	}
}

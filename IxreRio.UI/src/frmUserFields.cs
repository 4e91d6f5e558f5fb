/*
 * A Windows Forms dialog for setting up a project's twenty user fields: per field an in-use flag,
 * a caption and a mandatory flag, plus drop-down item lists for fields 1 to 10 and one
 * project-wide selection-only switch. On load it translates the labels, reloads the project by ID,
 * builds index-ordered control lists by control name and pushes stored values into the controls
 * while Loading is set. The change handlers then set DataChanged, which drives the Save button and
 * the notice. Save reloads the project, copies control state into its UserFields by position, and
 * writes the project and then its fields. Cancel either closes the form or reverts the controls
 * from Project, and closing with unsaved edits asks for confirmation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxreRio.BO;
using IxreRio.BL;
using System.ComponentModel;
using System.Drawing;
using Gnosis.Globalizer;

namespace IxreRio.UI {
	/// <summary>
	/// State lives in three places: Project, which is the copy read at load or by the last Save;
	/// ddItems, which holds pending drop-down lists; and the controls themselves. DataChanged
	/// records whether the controls may differ from Project.
	/// </summary>
	public class frmUserFields : System.Windows.Forms.Form {

		public frmUserFields() {
			InitializeComponent();
		}

		/// <summary>
		/// Backing store for DataChanged; writing it directly would skip the button, notice and
		/// caption updates in the setter.
		/// </summary>
		private bool mvarDataChanged { get; set; }

		/// <summary>
		/// A plain flag, not a counter: FillFields sets and clears it itself, so a caller that
		/// wraps FillFields in its own Loading block loses the guard once FillFields returns.
		/// </summary>
		private bool Loading { get; set; }

		/// <summary>
		/// While Loading is set, every write is ignored, so filling controls in code never marks
		/// the form dirty; the flag also drives the Save button, the red notice and the
		/// Cancel/Close caption.
		/// </summary>
		private bool DataChanged {
			get {
				return mvarDataChanged;
			}
			set {
				if (!this.Loading) {
					mvarDataChanged = value;
					this.lblDataChanged.Visible = mvarDataChanged;

					// Save is clickable only while there are unsaved changes; Save sets
					// DataChanged back to false, which disables it again.
					cmdOK.Enabled = mvarDataChanged;

					if (mvarDataChanged) {
						cmdCancel.Text = "Cancel";
						Translator.TranslateText("CANCEL", cmdCancel);
					} else {
						cmdCancel.Text = "Close";
						Translator.TranslateText("CLOSE", cmdCancel);
					}
				}
			}
		}

		/// <summary>
		/// Load and Save both replace this reference with a freshly read object, so the caller's
		/// own instance is never updated by the form.
		/// </summary>
		public Project Project { get; set; }

		private void frmUserFields_Load(object sender, System.EventArgs e) {
			Forms.Set(this);

			Translate();

			// Reloads by ID, so the caller must set Project (at least its ID) before the form
			// loads.
			this.Project = ProjectManager.GetSingle(this.Project.ID);

			// Runs after Translate, which resets the label text; otherwise the project name would
			// be overwritten.
			this.lblProject.Text += " " + this.Project.Name;

			// BuildControlLists must run before FillFields, which writes into ddItems by field
			// number and needs its ten entries already there.
			this.BuildControlLists();
			// Also enables or disables each row's caption, mandatory and drop-down controls to
			// match its in-use flag.
			this.FillFields();

			// Setting Checked raises CheckedChanged; Loading keeps this from marking the data as
			// changed.
			Loading = true;
			// The deny checkbox is not handled by FillFields, so cmdCancel_Click repeats this
			// guarded assignment when it reverts.
			chkDenyDropDownEdit.Checked = this.Project.DenyDropDownEdit;
			Loading = false;
		}

		private void frmUserFields_Closing(object sender, FormClosingEventArgs e) {
			// Save clears DataChanged, so a form whose edits were saved closes without this
			// prompt.
			if (DataChanged) {
				// Answering No keeps the form open with the edits intact.
				if (Messaging.ShowYesNo("You made changes to the data.{0}Are you sure you want to exit without saving the changes?", "User Field Configuration", "CONFIRM_CANCEL_EDIT", "USER_FIELD_CONFIG", new string[] { "\n\r" }, null, null, null, MessageBoxIcon.Question) == DialogResult.No) {
					// Cancelling the FormClosing event aborts the close, whether it came from the
					// Close button or the window frame.
					e.Cancel = true;
					return;
				}
			}
		}

		/// <summary>
		/// Fills the labels and buttons from translation keys; the keys for the field labels carry
		/// the field number and type.
		/// </summary>
		private void Translate() {
			// The designer texts are already English, so en-GB needs no translation.
			if (Translator.CurrentCulture == "en-GB") { return; }

			this.lblTitle.Translate("USER_FIELD_CONFIG");
			// The ": " suffix follows the translated word, so the project name appended at load
			// reads after it.
			Translator.TranslateText("PROJECT", this.lblProject, ": ");
			// There are two header sets because the fields sit in two columns: fields 1 to 10 on
			// the left and 11 to 20 on the right.
			this.lblUse1.Translate("USE");
			this.lblCaption1.Translate("CAPTION");
			this.lblDDItems.Translate("DD_ITEMS");
			this.lblMandatory1.Translate("DATA_MANDATORY");
			this.lblUse2.Translate("USE");
			this.lblCaption2.Translate("CAPTION");
			this.lblMandatory2.Translate("DATA_MANDATORY");

			// The field type is part of the key: fields 1 to 15 are text, 16 to 18 numeric, and 19
			// and 20 date, which matches the designer captions.
			this.lblID1.Translate("01_TEXT");
			this.lblID2.Translate("02_TEXT");
			this.lblID3.Translate("03_TEXT");
			this.lblID4.Translate("04_TEXT");
			this.lblID5.Translate("05_TEXT");
			this.lblID6.Translate("06_TEXT");
			this.lblID7.Translate("07_TEXT");
			this.lblID8.Translate("08_TEXT");
			this.lblID9.Translate("09_TEXT");
			this.lblID10.Translate("10_TEXT");
			this.lblID11.Translate("11_TEXT");
			this.lblID12.Translate("12_TEXT");

			this.lblID13.Translate("13_TEXT");
			this.lblID14.Translate("14_TEXT");
			this.lblID15.Translate("15_TEXT");
			this.lblID16.Translate("16_NUMERIC");
			this.lblID17.Translate("17_NUMERIC");
			this.lblID18.Translate("18_NUMERIC");
			this.lblID19.Translate("19_DATE");
			this.lblID20.Translate("20_DATE");

			this.chkDenyDropDownEdit.Translate("UF_SELECTION_ONLY");
			this.lblDataChanged.Translate("DATA_CHANGED_CLICK_SAVE");
			this.cmdOK.Translate("SAVE");

			// The button starts as Close because no data has changed yet.
			this.cmdCancel.Translate("CLOSE");
		}

		// Builds the lists of controls based on current control names "lblIDx", "chkUserx", "txtUserx", "chkMandx" and "cmdDDx"
		private void BuildControlLists() {
			// List index i belongs to field i + 1; all four lists share this order.
			for (int i = 0; i < 20; i++) {
				// Control names use the field number without padding, such as chkUse7 or
				// txtUser12. If a name is not found, the indexer gives null and the list stores a
				// null that fails only when used.
				string key = (i + 1).ToString();
				lblFieldID.Add((Label)Controls["lblID" + key]);
				chkInUse.Add((CheckBox)Controls["chkUse" + key]);
				txtCaption.Add((TextBox)Controls["txtUser" + key]);
				chkMandatory.Add((CheckBox)Controls["chkMand" + key]);

				// Only fields 1 to 10 have drop-down buttons, so cmdDD and ddItems hold ten
				// entries.
				if (i < 10) {
					//Controls are only added when fields are in the first 10 (for field 11 the combo box item is gone)
					cmdDD.Add((Button)Controls["cmdDD" + key]);
					// Placeholders that keep only UserFieldComboItems; FillFields fills slot
					// UserFieldNumber - 1 and Save reads slot i.
					ddItems.Add(new SampleField());
				}
			}
		}
		
		// Fills the checkbox captions and mandatory items from the data
		private void FillFields() {
			// Suppresses dirty marking while the stored values are pushed into the controls.
			Loading = true;

			// Fields are matched to controls by UserFieldNumber, not by position, so each number
			// must be between 1 and 20. A number missing from the list leaves that row's controls
			// as they were.
			foreach (SampleField field in Project.UserFields) {
				string key = field.UserFieldNumber.ToString();

				CheckBox chkUse = (CheckBox)Controls["chkUse" + key];
				TextBox txtCap = (TextBox)Controls["txtUser" + key];
				CheckBox chkMand = (CheckBox)Controls["chkMand" + key];

				// This fires Use_Changed when the value differs, and that handler still enables
				// and focuses controls; only its DataChanged write is ignored while Loading.
				chkUse.Checked = field.UserFieldInUse;
				txtCap.Text = field.DisplayName;
				chkMand.Checked = field.UserFieldMandatory;

				// Caption and mandatory inputs are only editable for fields in use.
				txtCap.Enabled = field.UserFieldInUse;
				// CheckedChanged fires only on an actual change, so a row that stays unchecked
				// gets no event; enabling the row here covers that case.
				chkMand.Enabled = field.UserFieldInUse;

				if (field.UserFieldNumber <= 10) {
					//We also update the list of control items for the first 10 fields
					((Button)Controls["cmdDD" + key]).Enabled = field.UserFieldInUse;
					// A copy, so edits in the drop-down dialog stay in ddItems until Save. The
					// source list must not be null.
					this.ddItems[field.UserFieldNumber - 1].UserFieldComboItems = new List<string>(field.UserFieldComboItems);
				}
			}
			Loading = false;
		}

		// Saves the changes to the database
		private void Save() {
			//Update the data from the list of controls
			this.Project = ProjectManager.GetSingle(this.Project.ID);
			// Project.UserFields is read by position here, so the list must hold the twenty fields
			// ordered by UserFieldNumber 1 to 20.
			for (int i = 0; i < 20; i++) {
				// Index i is field i + 1 in every control list, and the reload has just replaced
				// Project, so only the values in the controls are kept.
				this.Project.UserFields[i].UserFieldInUse = chkInUse[i].Checked;
				// Leading and trailing blanks are dropped; the text boxes already cap input at 20
				// characters.
				this.Project.UserFields[i].DisplayName = txtCaption[i].Text.Trim();
				this.Project.UserFields[i].UserFieldMandatory = chkMandatory[i].Checked;

				// The list object is handed over, not copied. DropDownItems_Clicked always assigns
				// a new list instead of changing this one, so later dialog edits do not reach the
				// saved Project.
				if (i < 10) {
					//We also update the drop-downs for the first 10 fields
					this.Project.UserFields[i].UserFieldComboItems = ddItems[i].UserFieldComboItems;
				}
			}

			this.Project.DenyDropDownEdit = chkDenyDropDownEdit.Checked;
			// The project row holds DenyDropDownEdit; the field rows are saved separately
			// afterwards.
			ProjectManager.Save(Project);
			// Saved after the project row, from the same reloaded Project.
			SampleFieldManager.Save(Project.UserFields);

			// Disables Save and hides the notice again.
			this.DataChanged = false;
		}

		//*************************
		//Event handlers

		//User or field name changed
		private void Use_Changed(object sender, EventArgs e) {
			// This handler is wired only to the chkUse boxes, so the cast and the name prefix
			// hold.
			CheckBox chkCtrl = (CheckBox)sender;
			//First remove the prefix "chkUse"
			int checkBoxNumber = System.Convert.ToInt32(chkCtrl.Name.Substring(6)) - 1;

			// The index is zero-based. For example, chkUse12 gives "12", and 12 - 1 = 11, which is
			// field 12's slot in each list.
			this.txtCaption[checkBoxNumber].Enabled = chkCtrl.Checked;
			this.chkMandatory[checkBoxNumber].Enabled = chkCtrl.Checked;
			// cmdDD holds just ten buttons, so index 10 and above would be out of range.
			if (checkBoxNumber < 10)
				this.cmdDD[checkBoxNumber].Enabled = chkCtrl.Checked;

			if (chkCtrl.Checked) {
				// Moves the cursor to the caption so the user can type the new field's name at
				// once.
				txtCaption[checkBoxNumber].Focus();
				txtCaption[checkBoxNumber].SelectAll();
			}

			// FillFields also fires this handler, but the DataChanged setter ignores it while
			// Loading.
			this.DataChanged = true;
		}

		/// <summary>
		/// There is no comparison with the stored text, so any keystroke marks the form changed,
		/// even one that restores the old caption.
		/// </summary>
		private void Caption_Changed(object sender, EventArgs e) {
			if (!Loading) {
				DataChanged = true;
			}
		}

		private void Mandatory_Changed(object sender, EventArgs e) {
			if (!Loading) {
				DataChanged = true;
			}
		}

		/// <summary>
		/// The button name gives the zero-based slot. For example, cmdDD7 gives "7", and 7 - 1 = 6,
		/// which is ddItems[6] for field 7.
		/// </summary>
		private void DropDownItems_Clicked(object sender, EventArgs e) {
			//This is for user fields 1 to 10
			int key = System.Convert.ToInt32(((Button)sender).Name.Substring(5)) - 1;

			frmUserFieldDDItems dlgDD = new frmUserFieldDDItems();
			// ToArray hands the dialog a separate array, so ddItems stays unchanged until OK
			// copies the result back.
			dlgDD.Items = ddItems[key].UserFieldComboItems.ToArray();
			dlgDD.ShowDialog();
			// Disposed here: under Mono an owned dialog left to the finalizer can outlive this one and crash.
			dlgDD.Dispose();

			if (dlgDD.DialogResult == DialogResult.OK) {
				// Only OK replaces the items; any other result leaves the previous list untouched.
				ddItems[key].UserFieldComboItems = new List<String>(dlgDD.Items);

				//Mark the data as changed
				this.DataChanged = true;
			}
		}

		//Save and Close/Cancel
		private void cmdOK_Click(object sender, EventArgs e) {
			// The form stays open after saving; it closes only through Cancel/Close or the window
			// frame.
			this.Save();
		}

		/// <summary>
		/// Because Project is the copy from load or the last Save, a revert returns to the last
		/// saved state, which need not be what the form first showed.
		/// </summary>
		private void cmdCancel_Click(object sender, EventArgs e) {
			// With no changes, the form closes at once and the closing prompt is skipped because
			// DataChanged is false.
			if (!DataChanged) {
				// Closing through this button returns Cancel even if Save ran earlier in the same
				// session.
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			} else {
				// With unsaved changes, Cancel reverts the controls to the values held in Project
				// and keeps the form open.
				this.FillFields();
				// Written under Loading so this revert does not fire
				// chkDenyDropDownEdit_CheckedChanged into a dirty mark.
				Loading = true;
				chkDenyDropDownEdit.Checked = this.Project.DenyDropDownEdit;
				Loading = false;
				// FillFields runs under Loading and leaves the flag alone, so it is cleared here.
				this.DataChanged = false;
			}
		}

		private void chkDenyDropDownEdit_CheckedChanged(object sender, EventArgs e) {
			// The setter already ignores writes while Loading; this check only avoids the call.
			if (!this.Loading)
				this.DataChanged = true;
		}

        #region Windows Form Designer generated code

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing) {
			// The components container is released only on the disposing path, that is, from an
			// explicit Dispose call.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private System.Windows.Forms.Label lblDataChanged;
		/// <summary>
		/// cmdOK is the Save button. The designer starts it disabled, and only the DataChanged
		/// setter enables it.
		/// </summary>
		internal System.Windows.Forms.Button cmdOK;
		internal System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblProject;
		/// <summary>
		/// The per-field control names, a prefix plus the field number, are what BuildControlLists,
		/// FillFields and the handlers look up in Controls. Renaming one in the designer breaks
		/// those lookups.
		/// </summary>
		internal System.Windows.Forms.CheckBox chkMand20;
		internal System.Windows.Forms.CheckBox chkMand19;
		internal System.Windows.Forms.CheckBox chkMand18;
		internal System.Windows.Forms.CheckBox chkMand17;
		internal System.Windows.Forms.CheckBox chkMand16;
		internal System.Windows.Forms.CheckBox chkMand15;
		internal System.Windows.Forms.CheckBox chkMand14;
		internal System.Windows.Forms.CheckBox chkMand13;
		internal System.Windows.Forms.CheckBox chkMand12;
		internal System.Windows.Forms.CheckBox chkMand11;
		internal System.Windows.Forms.Label lblCaption2;
		internal System.Windows.Forms.CheckBox chkMand10;
		internal System.Windows.Forms.CheckBox chkMand9;
		internal System.Windows.Forms.CheckBox chkMand8;
		internal System.Windows.Forms.CheckBox chkMand7;
		internal System.Windows.Forms.CheckBox chkMand6;
		internal System.Windows.Forms.CheckBox chkMand5;
		internal System.Windows.Forms.CheckBox chkMand4;
		internal System.Windows.Forms.CheckBox chkMand3;
		internal System.Windows.Forms.CheckBox chkMand2;
		internal System.Windows.Forms.CheckBox chkMand1;
		internal System.Windows.Forms.Label lblDDItems;
		internal System.Windows.Forms.Label lblCaption1;
		internal System.Windows.Forms.Button cmdDD2;
		internal System.Windows.Forms.Button cmdDD3;
		internal System.Windows.Forms.Button cmdDD4;
		internal System.Windows.Forms.Button cmdDD5;
		internal System.Windows.Forms.Button cmdDD6;
		internal System.Windows.Forms.Button cmdDD7;
		internal System.Windows.Forms.Button cmdDD8;
		internal System.Windows.Forms.Button cmdDD9;
		internal System.Windows.Forms.Button cmdDD10;
		internal System.Windows.Forms.Button cmdDD1;
		internal System.Windows.Forms.TextBox txtUser12;
		internal System.Windows.Forms.TextBox txtUser13;
		internal System.Windows.Forms.TextBox txtUser14;
		internal System.Windows.Forms.TextBox txtUser15;
		internal System.Windows.Forms.TextBox txtUser16;
		internal System.Windows.Forms.TextBox txtUser17;
		internal System.Windows.Forms.TextBox txtUser18;
		internal System.Windows.Forms.TextBox txtUser19;
		internal System.Windows.Forms.TextBox txtUser20;
		internal System.Windows.Forms.TextBox txtUser11;
		internal System.Windows.Forms.Label lblID12;
		internal System.Windows.Forms.Label lblID13;
		internal System.Windows.Forms.Label lblID14;
		internal System.Windows.Forms.Label lblID15;
		internal System.Windows.Forms.Label lblID16;
		internal System.Windows.Forms.Label lblID17;
		internal System.Windows.Forms.Label lblID18;
		internal System.Windows.Forms.Label lblID19;
		internal System.Windows.Forms.Label lblID20;
		internal System.Windows.Forms.Label lblID11;
		internal System.Windows.Forms.TextBox txtUser2;
		internal System.Windows.Forms.TextBox txtUser3;
		internal System.Windows.Forms.TextBox txtUser4;
		internal System.Windows.Forms.TextBox txtUser5;
		internal System.Windows.Forms.TextBox txtUser6;
		internal System.Windows.Forms.TextBox txtUser7;
		internal System.Windows.Forms.TextBox txtUser8;
		internal System.Windows.Forms.TextBox txtUser9;
		internal System.Windows.Forms.TextBox txtUser10;
		internal System.Windows.Forms.TextBox txtUser1;
		internal System.Windows.Forms.Label lblID2;
		internal System.Windows.Forms.Label lblID3;
		internal System.Windows.Forms.Label lblID4;
		internal System.Windows.Forms.Label lblID5;
		internal System.Windows.Forms.Label lblID6;
		internal System.Windows.Forms.Label lblID7;
		internal System.Windows.Forms.Label lblID8;
		internal System.Windows.Forms.Label lblID9;
		internal System.Windows.Forms.Label lblID10;
		internal System.Windows.Forms.Label lblID1;
		internal System.Windows.Forms.Label lblMandatory1;
		internal System.Windows.Forms.Label lblUse1;
		internal System.Windows.Forms.CheckBox chkUse1;
		internal System.Windows.Forms.CheckBox chkUse10;
		internal System.Windows.Forms.CheckBox chkUse9;
		internal System.Windows.Forms.CheckBox chkUse8;
		internal System.Windows.Forms.CheckBox chkUse7;
		internal System.Windows.Forms.CheckBox chkUse6;
		internal System.Windows.Forms.CheckBox chkUse5;
		internal System.Windows.Forms.CheckBox chkUse4;
		internal System.Windows.Forms.CheckBox chkUse3;
		internal System.Windows.Forms.CheckBox chkUse2;
		internal System.Windows.Forms.Label lblMandatory2;
		internal System.Windows.Forms.Label lblUse2;
		internal System.Windows.Forms.CheckBox chkUse12;
		internal System.Windows.Forms.CheckBox chkUse13;
		internal System.Windows.Forms.CheckBox chkUse14;
		internal System.Windows.Forms.CheckBox chkUse15;
		internal System.Windows.Forms.CheckBox chkUse16;
		internal System.Windows.Forms.CheckBox chkUse17;
		internal System.Windows.Forms.CheckBox chkUse18;
		internal System.Windows.Forms.CheckBox chkUse19;
		internal System.Windows.Forms.CheckBox chkUse20;
		internal System.Windows.Forms.CheckBox chkUse11;
		internal System.Windows.Forms.CheckBox chkDenyDropDownEdit;
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//Lists for the controls
		List<Label> lblFieldID = new List<Label>();
		/// <summary>
		/// Each list has twenty entries, in the order of field 1 to 20, built once at load by
		/// BuildControlLists.
		/// </summary>
		List<CheckBox> chkInUse = new List<CheckBox>();
		List<TextBox> txtCaption = new List<TextBox>();
		List<CheckBox> chkMandatory = new List<CheckBox>();
		/// <summary>
		/// Holds only ten buttons, for fields 1 to 10, which are the only fields with drop-down
		/// lists.
		/// </summary>
		List<Button> cmdDD = new List<Button>();
		/// <summary>
		/// Pending drop-down item lists for fields 1 to 10. They are replaced on load, on revert
		/// and on each OK from the item dialog, and copied into Project only by Save.
		/// </summary>
		SampleFieldList ddItems = new SampleFieldList(); //Temporary data

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent() {
			this.lblDataChanged = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblProject = new System.Windows.Forms.Label();
			this.chkMand20 = new System.Windows.Forms.CheckBox();
			this.chkMand19 = new System.Windows.Forms.CheckBox();
			this.chkMand18 = new System.Windows.Forms.CheckBox();
			this.chkMand17 = new System.Windows.Forms.CheckBox();
			this.chkMand16 = new System.Windows.Forms.CheckBox();
			this.chkMand15 = new System.Windows.Forms.CheckBox();
			this.chkMand14 = new System.Windows.Forms.CheckBox();
			this.chkMand13 = new System.Windows.Forms.CheckBox();
			this.chkMand12 = new System.Windows.Forms.CheckBox();
			this.chkMand11 = new System.Windows.Forms.CheckBox();
			this.lblCaption2 = new System.Windows.Forms.Label();
			this.chkMand10 = new System.Windows.Forms.CheckBox();
			this.chkMand9 = new System.Windows.Forms.CheckBox();
			this.chkMand8 = new System.Windows.Forms.CheckBox();
			this.chkMand7 = new System.Windows.Forms.CheckBox();
			this.chkMand6 = new System.Windows.Forms.CheckBox();
			this.chkMand5 = new System.Windows.Forms.CheckBox();
			this.chkMand4 = new System.Windows.Forms.CheckBox();
			this.chkMand3 = new System.Windows.Forms.CheckBox();
			this.chkMand2 = new System.Windows.Forms.CheckBox();
			this.chkMand1 = new System.Windows.Forms.CheckBox();
			this.lblDDItems = new System.Windows.Forms.Label();
			this.lblCaption1 = new System.Windows.Forms.Label();
			this.cmdDD2 = new System.Windows.Forms.Button();
			this.cmdDD3 = new System.Windows.Forms.Button();
			this.cmdDD4 = new System.Windows.Forms.Button();
			this.cmdDD5 = new System.Windows.Forms.Button();
			this.cmdDD6 = new System.Windows.Forms.Button();
			this.cmdDD7 = new System.Windows.Forms.Button();
			this.cmdDD8 = new System.Windows.Forms.Button();
			this.cmdDD9 = new System.Windows.Forms.Button();
			this.cmdDD10 = new System.Windows.Forms.Button();
			this.cmdDD1 = new System.Windows.Forms.Button();
			this.txtUser12 = new System.Windows.Forms.TextBox();
			this.txtUser13 = new System.Windows.Forms.TextBox();
			this.txtUser14 = new System.Windows.Forms.TextBox();
			this.txtUser15 = new System.Windows.Forms.TextBox();
			this.txtUser16 = new System.Windows.Forms.TextBox();
			this.txtUser17 = new System.Windows.Forms.TextBox();
			this.txtUser18 = new System.Windows.Forms.TextBox();
			this.txtUser19 = new System.Windows.Forms.TextBox();
			this.txtUser20 = new System.Windows.Forms.TextBox();
			this.txtUser11 = new System.Windows.Forms.TextBox();
			this.lblID12 = new System.Windows.Forms.Label();
			this.lblID13 = new System.Windows.Forms.Label();
			this.lblID14 = new System.Windows.Forms.Label();
			this.lblID15 = new System.Windows.Forms.Label();
			this.lblID16 = new System.Windows.Forms.Label();
			this.lblID17 = new System.Windows.Forms.Label();
			this.lblID18 = new System.Windows.Forms.Label();
			this.lblID19 = new System.Windows.Forms.Label();
			this.lblID20 = new System.Windows.Forms.Label();
			this.lblID11 = new System.Windows.Forms.Label();
			this.txtUser2 = new System.Windows.Forms.TextBox();
			this.txtUser3 = new System.Windows.Forms.TextBox();
			this.txtUser4 = new System.Windows.Forms.TextBox();
			this.txtUser5 = new System.Windows.Forms.TextBox();
			this.txtUser6 = new System.Windows.Forms.TextBox();
			this.txtUser7 = new System.Windows.Forms.TextBox();
			this.txtUser8 = new System.Windows.Forms.TextBox();
			this.txtUser9 = new System.Windows.Forms.TextBox();
			this.txtUser10 = new System.Windows.Forms.TextBox();
			this.txtUser1 = new System.Windows.Forms.TextBox();
			this.lblID2 = new System.Windows.Forms.Label();
			this.lblID3 = new System.Windows.Forms.Label();
			this.lblID4 = new System.Windows.Forms.Label();
			this.lblID5 = new System.Windows.Forms.Label();
			this.lblID6 = new System.Windows.Forms.Label();
			this.lblID7 = new System.Windows.Forms.Label();
			this.lblID8 = new System.Windows.Forms.Label();
			this.lblID9 = new System.Windows.Forms.Label();
			this.lblID10 = new System.Windows.Forms.Label();
			this.lblID1 = new System.Windows.Forms.Label();
			this.lblMandatory1 = new System.Windows.Forms.Label();
			this.lblUse1 = new System.Windows.Forms.Label();
			this.chkUse1 = new System.Windows.Forms.CheckBox();
			this.chkUse10 = new System.Windows.Forms.CheckBox();
			this.chkUse9 = new System.Windows.Forms.CheckBox();
			this.chkUse8 = new System.Windows.Forms.CheckBox();
			this.chkUse7 = new System.Windows.Forms.CheckBox();
			this.chkUse6 = new System.Windows.Forms.CheckBox();
			this.chkUse5 = new System.Windows.Forms.CheckBox();
			this.chkUse4 = new System.Windows.Forms.CheckBox();
			this.chkUse3 = new System.Windows.Forms.CheckBox();
			this.chkUse2 = new System.Windows.Forms.CheckBox();
			this.lblMandatory2 = new System.Windows.Forms.Label();
			this.lblUse2 = new System.Windows.Forms.Label();
			this.chkUse12 = new System.Windows.Forms.CheckBox();
			this.chkUse13 = new System.Windows.Forms.CheckBox();
			this.chkUse14 = new System.Windows.Forms.CheckBox();
			this.chkUse15 = new System.Windows.Forms.CheckBox();
			this.chkUse16 = new System.Windows.Forms.CheckBox();
			this.chkUse17 = new System.Windows.Forms.CheckBox();
			this.chkUse18 = new System.Windows.Forms.CheckBox();
			this.chkUse19 = new System.Windows.Forms.CheckBox();
			this.chkUse20 = new System.Windows.Forms.CheckBox();
			this.chkUse11 = new System.Windows.Forms.CheckBox();
			this.chkDenyDropDownEdit = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			//
			//lblDataChanged
			//
			this.lblDataChanged.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDataChanged.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDataChanged.ForeColor = System.Drawing.Color.Red;
			this.lblDataChanged.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDataChanged.Location = new System.Drawing.Point(15, 417);
			this.lblDataChanged.Name = "lblDataChanged";
			this.lblDataChanged.Size = new System.Drawing.Size(730, 22);
			this.lblDataChanged.TabIndex = 143;
			this.lblDataChanged.Text = "Data has changed, click Save to save the changes.";
			this.lblDataChanged.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblDataChanged.Visible = false;
			//
			//cmdOK
			//
			this.cmdOK.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdOK.Enabled = false;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdOK.Location = new System.Drawing.Point(751, 415);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(122, 26);
			this.cmdOK.TabIndex = 142;
			this.cmdOK.Text = "Save";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			//
			//cmdCancel
			//
			this.cmdCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdCancel.Location = new System.Drawing.Point(879, 415);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(122, 26);
			this.cmdCancel.TabIndex = 141;
			this.cmdCancel.Text = "Close";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			//
			//lblTitle
			//
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)  
                | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.BackColor = System.Drawing.Color.White;
			this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(1011, 33);
			this.lblTitle.TabIndex = 144;
			this.lblTitle.Text = "User Field Configuration";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//lblProject
			//
			this.lblProject.AutoSize = true;
			this.lblProject.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProject.Location = new System.Drawing.Point(12, 42);
			this.lblProject.Name = "lblProject";
			this.lblProject.Size = new System.Drawing.Size(46, 13);
			this.lblProject.TabIndex = 145;
			this.lblProject.Text = "Project:";
			//
			//chkMand20
			//
			this.chkMand20.AutoSize = true;
			this.chkMand20.Location = new System.Drawing.Point(953, 355);
			this.chkMand20.Name = "chkMand20";
			this.chkMand20.Size = new System.Drawing.Size(15, 14);
			this.chkMand20.TabIndex = 220;
			this.chkMand20.UseVisualStyleBackColor = true;
			this.chkMand20.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand19
			//
			this.chkMand19.AutoSize = true;
			this.chkMand19.Location = new System.Drawing.Point(953, 327);
			this.chkMand19.Name = "chkMand19";
			this.chkMand19.Size = new System.Drawing.Size(15, 14);
			this.chkMand19.TabIndex = 219;
			this.chkMand19.UseVisualStyleBackColor = true;
			this.chkMand19.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand18
			//
			this.chkMand18.AutoSize = true;
			this.chkMand18.Location = new System.Drawing.Point(953, 299);
			this.chkMand18.Name = "chkMand18";
			this.chkMand18.Size = new System.Drawing.Size(15, 14);
			this.chkMand18.TabIndex = 218;
			this.chkMand18.UseVisualStyleBackColor = true;
			this.chkMand18.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand17
			//
			this.chkMand17.AutoSize = true;
			this.chkMand17.Location = new System.Drawing.Point(953, 272);
			this.chkMand17.Name = "chkMand17";
			this.chkMand17.Size = new System.Drawing.Size(15, 14);
			this.chkMand17.TabIndex = 217;
			this.chkMand17.UseVisualStyleBackColor = true;
			this.chkMand17.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand16
			//
			this.chkMand16.AutoSize = true;
			this.chkMand16.Location = new System.Drawing.Point(953, 244);
			this.chkMand16.Name = "chkMand16";
			this.chkMand16.Size = new System.Drawing.Size(15, 14);
			this.chkMand16.TabIndex = 216;
			this.chkMand16.UseVisualStyleBackColor = true;
			this.chkMand16.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand15
			//
			this.chkMand15.AutoSize = true;
			this.chkMand15.Location = new System.Drawing.Point(953, 215);
			this.chkMand15.Name = "chkMand15";
			this.chkMand15.Size = new System.Drawing.Size(15, 14);
			this.chkMand15.TabIndex = 215;
			this.chkMand15.UseVisualStyleBackColor = true;
			this.chkMand15.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand14
			//
			this.chkMand14.AutoSize = true;
			this.chkMand14.Location = new System.Drawing.Point(953, 187);
			this.chkMand14.Name = "chkMand14";
			this.chkMand14.Size = new System.Drawing.Size(15, 14);
			this.chkMand14.TabIndex = 214;
			this.chkMand14.UseVisualStyleBackColor = true;
			this.chkMand14.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand13
			//
			this.chkMand13.AutoSize = true;
			this.chkMand13.Location = new System.Drawing.Point(953, 159);
			this.chkMand13.Name = "chkMand13";
			this.chkMand13.Size = new System.Drawing.Size(15, 14);
			this.chkMand13.TabIndex = 213;
			this.chkMand13.UseVisualStyleBackColor = true;
			this.chkMand13.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand12
			//
			this.chkMand12.AutoSize = true;
			this.chkMand12.Location = new System.Drawing.Point(953, 131);
			this.chkMand12.Name = "chkMand12";
			this.chkMand12.Size = new System.Drawing.Size(15, 14);
			this.chkMand12.TabIndex = 212;
			this.chkMand12.UseVisualStyleBackColor = true;
			this.chkMand12.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand11
			//
			this.chkMand11.AutoSize = true;
			this.chkMand11.Location = new System.Drawing.Point(953, 102);
			this.chkMand11.Name = "chkMand11";
			this.chkMand11.Size = new System.Drawing.Size(15, 14);
			this.chkMand11.TabIndex = 211;
			this.chkMand11.UseVisualStyleBackColor = true;
			this.chkMand11.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//lblCaption2
			//
			this.lblCaption2.AutoSize = true;
			this.lblCaption2.ForeColor = System.Drawing.Color.DimGray;
			this.lblCaption2.Location = new System.Drawing.Point(700, 77);
			this.lblCaption2.Name = "lblCaption2";
			this.lblCaption2.Size = new System.Drawing.Size(48, 13);
			this.lblCaption2.TabIndex = 209;
			this.lblCaption2.Text = "Caption";
			//
			//chkMand10
			//
			this.chkMand10.AutoSize = true;
			this.chkMand10.Location = new System.Drawing.Point(478, 354);
			this.chkMand10.Name = "chkMand10";
			this.chkMand10.Size = new System.Drawing.Size(15, 14);
			this.chkMand10.TabIndex = 208;
			this.chkMand10.UseVisualStyleBackColor = true;
			this.chkMand10.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand9
			//
			this.chkMand9.AutoSize = true;
			this.chkMand9.Location = new System.Drawing.Point(478, 326);
			this.chkMand9.Name = "chkMand9";
			this.chkMand9.Size = new System.Drawing.Size(15, 14);
			this.chkMand9.TabIndex = 207;
			this.chkMand9.UseVisualStyleBackColor = true;
			this.chkMand9.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand8
			//
			this.chkMand8.AutoSize = true;
			this.chkMand8.Location = new System.Drawing.Point(478, 298);
			this.chkMand8.Name = "chkMand8";
			this.chkMand8.Size = new System.Drawing.Size(15, 14);
			this.chkMand8.TabIndex = 206;
			this.chkMand8.UseVisualStyleBackColor = true;
			this.chkMand8.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand7
			//
			this.chkMand7.AutoSize = true;
			this.chkMand7.Location = new System.Drawing.Point(478, 270);
			this.chkMand7.Name = "chkMand7";
			this.chkMand7.Size = new System.Drawing.Size(15, 14);
			this.chkMand7.TabIndex = 205;
			this.chkMand7.UseVisualStyleBackColor = true;
			this.chkMand7.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand6
			//
			this.chkMand6.AutoSize = true;
			this.chkMand6.Location = new System.Drawing.Point(478, 242);
			this.chkMand6.Name = "chkMand6";
			this.chkMand6.Size = new System.Drawing.Size(15, 14);
			this.chkMand6.TabIndex = 204;
			this.chkMand6.UseVisualStyleBackColor = true;
			this.chkMand6.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand5
			//
			this.chkMand5.AutoSize = true;
			this.chkMand5.Location = new System.Drawing.Point(478, 214);
			this.chkMand5.Name = "chkMand5";
			this.chkMand5.Size = new System.Drawing.Size(15, 14);
			this.chkMand5.TabIndex = 203;
			this.chkMand5.UseVisualStyleBackColor = true;
			this.chkMand5.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand4
			//
			this.chkMand4.AutoSize = true;
			this.chkMand4.Location = new System.Drawing.Point(478, 186);
			this.chkMand4.Name = "chkMand4";
			this.chkMand4.Size = new System.Drawing.Size(15, 14);
			this.chkMand4.TabIndex = 202;
			this.chkMand4.UseVisualStyleBackColor = true;
			this.chkMand4.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand3
			//
			this.chkMand3.AutoSize = true;
			this.chkMand3.Location = new System.Drawing.Point(478, 158);
			this.chkMand3.Name = "chkMand3";
			this.chkMand3.Size = new System.Drawing.Size(15, 14);
			this.chkMand3.TabIndex = 201;
			this.chkMand3.UseVisualStyleBackColor = true;
			this.chkMand3.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand2
			//
			this.chkMand2.AutoSize = true;
			this.chkMand2.Location = new System.Drawing.Point(478, 130);
			this.chkMand2.Name = "chkMand2";
			this.chkMand2.Size = new System.Drawing.Size(15, 14);
			this.chkMand2.TabIndex = 200;
			this.chkMand2.UseVisualStyleBackColor = true;
			this.chkMand2.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//chkMand1
			//
			this.chkMand1.AutoSize = true;
			this.chkMand1.Location = new System.Drawing.Point(478, 102);
			this.chkMand1.Name = "chkMand1";
			this.chkMand1.Size = new System.Drawing.Size(15, 14);
			this.chkMand1.TabIndex = 199;
			this.chkMand1.UseVisualStyleBackColor = true;
			this.chkMand1.CheckedChanged += new System.EventHandler(this.Mandatory_Changed);
			//
			//lblDDItems
			//
			this.lblDDItems.ForeColor = System.Drawing.Color.DimGray;
			this.lblDDItems.Location = new System.Drawing.Point(388, 37);
			this.lblDDItems.Name = "lblDDItems";
			this.lblDDItems.Size = new System.Drawing.Size(69, 55);
			this.lblDDItems.TabIndex = 197;
			this.lblDDItems.Text = "Drop-down items";
			this.lblDDItems.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			//
			//lblCaption1
			//
			this.lblCaption1.AutoSize = true;
			this.lblCaption1.ForeColor = System.Drawing.Color.DimGray;
			this.lblCaption1.Location = new System.Drawing.Point(166, 78);
			this.lblCaption1.Name = "lblCaption1";
			this.lblCaption1.Size = new System.Drawing.Size(48, 13);
			this.lblCaption1.TabIndex = 196;
			this.lblCaption1.Text = "Caption";
			//
			//cmdDD2
			//
			this.cmdDD2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdDD2.Location = new System.Drawing.Point(406, 127);
			this.cmdDD2.Name = "cmdDD2";
			this.cmdDD2.Size = new System.Drawing.Size(29, 20);
			this.cmdDD2.TabIndex = 195;
			this.cmdDD2.Text = "...";
			this.cmdDD2.Click += new System.EventHandler(this.DropDownItems_Clicked);
			//
			//cmdDD3
			//
			this.cmdDD3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdDD3.Location = new System.Drawing.Point(406, 155);
			this.cmdDD3.Name = "cmdDD3";
			this.cmdDD3.Size = new System.Drawing.Size(29, 20);
			this.cmdDD3.TabIndex = 194;
			this.cmdDD3.Text = "...";
			this.cmdDD3.Click += new System.EventHandler(this.DropDownItems_Clicked);
			//
			//cmdDD4
			//
			this.cmdDD4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdDD4.Location = new System.Drawing.Point(406, 183);
			this.cmdDD4.Name = "cmdDD4";
			this.cmdDD4.Size = new System.Drawing.Size(29, 20);
			this.cmdDD4.TabIndex = 193;
			this.cmdDD4.Text = "...";
			this.cmdDD4.Click += new System.EventHandler(this.DropDownItems_Clicked);
			//
			//cmdDD5
			//
			this.cmdDD5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdDD5.Location = new System.Drawing.Point(406, 211);
			this.cmdDD5.Name = "cmdDD5";
			this.cmdDD5.Size = new System.Drawing.Size(29, 20);
			this.cmdDD5.TabIndex = 192;
			this.cmdDD5.Text = "...";
			this.cmdDD5.Click += new System.EventHandler(this.DropDownItems_Clicked);
			//
			//cmdDD6
			//
			this.cmdDD6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdDD6.Location = new System.Drawing.Point(406, 239);
			this.cmdDD6.Name = "cmdDD6";
			this.cmdDD6.Size = new System.Drawing.Size(29, 20);
			this.cmdDD6.TabIndex = 191;
			this.cmdDD6.Text = "...";
			this.cmdDD6.Click += new System.EventHandler(this.DropDownItems_Clicked);
			//
			//cmdDD7
			//
			this.cmdDD7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdDD7.Location = new System.Drawing.Point(406, 267);
			this.cmdDD7.Name = "cmdDD7";
			this.cmdDD7.Size = new System.Drawing.Size(29, 20);
			this.cmdDD7.TabIndex = 190;
			this.cmdDD7.Text = "...";
			this.cmdDD7.Click += new System.EventHandler(this.DropDownItems_Clicked);
			//
			//cmdDD8
			//
			this.cmdDD8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdDD8.Location = new System.Drawing.Point(406, 295);
			this.cmdDD8.Name = "cmdDD8";
			this.cmdDD8.Size = new System.Drawing.Size(29, 20);
			this.cmdDD8.TabIndex = 189;
			this.cmdDD8.Text = "...";
			this.cmdDD8.Click += new System.EventHandler(this.DropDownItems_Clicked);
			//
			//cmdDD9
			//
			this.cmdDD9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdDD9.Location = new System.Drawing.Point(406, 323);
			this.cmdDD9.Name = "cmdDD9";
			this.cmdDD9.Size = new System.Drawing.Size(29, 20);
			this.cmdDD9.TabIndex = 188;
			this.cmdDD9.Text = "...";
			this.cmdDD9.Click += new System.EventHandler(this.DropDownItems_Clicked);
			//
			//cmdDD10
			//
			this.cmdDD10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdDD10.Location = new System.Drawing.Point(406, 351);
			this.cmdDD10.Name = "cmdDD10";
			this.cmdDD10.Size = new System.Drawing.Size(29, 20);
			this.cmdDD10.TabIndex = 187;
			this.cmdDD10.Text = "...";
			this.cmdDD10.Click += new System.EventHandler(this.DropDownItems_Clicked);
			//
			//cmdDD1
			//
			this.cmdDD1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdDD1.Location = new System.Drawing.Point(406, 99);
			this.cmdDD1.Name = "cmdDD1";
			this.cmdDD1.Size = new System.Drawing.Size(29, 20);
			this.cmdDD1.TabIndex = 186;
			this.cmdDD1.Text = "...";
			this.cmdDD1.Click += new System.EventHandler(this.DropDownItems_Clicked);
			//
			//txtUser12
			//
			this.txtUser12.Location = new System.Drawing.Point(703, 126);
			this.txtUser12.MaxLength = 20;
			this.txtUser12.Name = "txtUser12";
			this.txtUser12.Size = new System.Drawing.Size(213, 22);
			this.txtUser12.TabIndex = 157;
			this.txtUser12.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser13
			//
			this.txtUser13.Location = new System.Drawing.Point(703, 154);
			this.txtUser13.MaxLength = 20;
			this.txtUser13.Name = "txtUser13";
			this.txtUser13.Size = new System.Drawing.Size(213, 22);
			this.txtUser13.TabIndex = 158;
			this.txtUser13.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser14
			//
			this.txtUser14.Location = new System.Drawing.Point(703, 182);
			this.txtUser14.MaxLength = 20;
			this.txtUser14.Name = "txtUser14";
			this.txtUser14.Size = new System.Drawing.Size(213, 22);
			this.txtUser14.TabIndex = 159;
			this.txtUser14.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser15
			//
			this.txtUser15.Location = new System.Drawing.Point(703, 211);
			this.txtUser15.MaxLength = 20;
			this.txtUser15.Name = "txtUser15";
			this.txtUser15.Size = new System.Drawing.Size(213, 22);
			this.txtUser15.TabIndex = 161;
			this.txtUser15.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser16
			//
			this.txtUser16.Location = new System.Drawing.Point(703, 239);
			this.txtUser16.MaxLength = 20;
			this.txtUser16.Name = "txtUser16";
			this.txtUser16.Size = new System.Drawing.Size(213, 22);
			this.txtUser16.TabIndex = 164;
			this.txtUser16.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser17
			//
			this.txtUser17.Location = new System.Drawing.Point(703, 268);
			this.txtUser17.MaxLength = 20;
			this.txtUser17.Name = "txtUser17";
			this.txtUser17.Size = new System.Drawing.Size(213, 22);
			this.txtUser17.TabIndex = 166;
			this.txtUser17.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser18
			//
			this.txtUser18.Location = new System.Drawing.Point(703, 296);
			this.txtUser18.MaxLength = 20;
			this.txtUser18.Name = "txtUser18";
			this.txtUser18.Size = new System.Drawing.Size(213, 22);
			this.txtUser18.TabIndex = 168;
			this.txtUser18.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser19
			//
			this.txtUser19.Location = new System.Drawing.Point(703, 324);
			this.txtUser19.MaxLength = 20;
			this.txtUser19.Name = "txtUser19";
			this.txtUser19.Size = new System.Drawing.Size(213, 22);
			this.txtUser19.TabIndex = 170;
			this.txtUser19.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser20
			//
			this.txtUser20.Location = new System.Drawing.Point(703, 350);
			this.txtUser20.MaxLength = 20;
			this.txtUser20.Name = "txtUser20";
			this.txtUser20.Size = new System.Drawing.Size(213, 22);
			this.txtUser20.TabIndex = 172;
			this.txtUser20.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser11
			//
			this.txtUser11.Location = new System.Drawing.Point(703, 99);
			this.txtUser11.MaxLength = 20;
			this.txtUser11.Name = "txtUser11";
			this.txtUser11.Size = new System.Drawing.Size(213, 22);
			this.txtUser11.TabIndex = 156;
			this.txtUser11.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//lblID12
			//
			this.lblID12.AutoSize = true;
			this.lblID12.Location = new System.Drawing.Point(541, 129);
			this.lblID12.Name = "lblID12";
			this.lblID12.Size = new System.Drawing.Size(51, 13);
			this.lblID12.TabIndex = 185;
			this.lblID12.Text = "(12)  Text";
			//
			//lblID13
			//
			this.lblID13.AutoSize = true;
			this.lblID13.Location = new System.Drawing.Point(541, 155);
			this.lblID13.Name = "lblID13";
			this.lblID13.Size = new System.Drawing.Size(51, 13);
			this.lblID13.TabIndex = 184;
			this.lblID13.Text = "(13)  Text";
			//
			//lblID14
			//
			this.lblID14.AutoSize = true;
			this.lblID14.Location = new System.Drawing.Point(541, 183);
			this.lblID14.Name = "lblID14";
			this.lblID14.Size = new System.Drawing.Size(51, 13);
			this.lblID14.TabIndex = 183;
			this.lblID14.Text = "(14)  Text";
			//
			//lblID15
			//
			this.lblID15.AutoSize = true;
			this.lblID15.Location = new System.Drawing.Point(541, 212);
			this.lblID15.Name = "lblID15";
			this.lblID15.Size = new System.Drawing.Size(51, 13);
			this.lblID15.TabIndex = 182;
			this.lblID15.Text = "(15)  Text";
			//
			//lblID16
			//
			this.lblID16.AutoSize = true;
			this.lblID16.Location = new System.Drawing.Point(541, 240);
			this.lblID16.Name = "lblID16";
			this.lblID16.Size = new System.Drawing.Size(73, 13);
			this.lblID16.TabIndex = 181;
			this.lblID16.Text = "(16)  Numeric";
			//
			//lblID17
			//
			this.lblID17.AutoSize = true;
			this.lblID17.Location = new System.Drawing.Point(541, 268);
			this.lblID17.Name = "lblID17";
			this.lblID17.Size = new System.Drawing.Size(73, 13);
			this.lblID17.TabIndex = 180;
			this.lblID17.Text = "(17)  Numeric";
			//
			//lblID18
			//
			this.lblID18.AutoSize = true;
			this.lblID18.Location = new System.Drawing.Point(541, 297);
			this.lblID18.Name = "lblID18";
			this.lblID18.Size = new System.Drawing.Size(73, 13);
			this.lblID18.TabIndex = 179;
			this.lblID18.Text = "(18)  Numeric";
			//
			//lblID19
			//
			this.lblID19.AutoSize = true;
			this.lblID19.Location = new System.Drawing.Point(541, 327);
			this.lblID19.Name = "lblID19";
			this.lblID19.Size = new System.Drawing.Size(55, 13);
			this.lblID19.TabIndex = 178;
			this.lblID19.Text = "(19)  Date";
			//
			//lblID20
			//
			this.lblID20.AutoSize = true;
			this.lblID20.Location = new System.Drawing.Point(541, 355);
			this.lblID20.Name = "lblID20";
			this.lblID20.Size = new System.Drawing.Size(55, 13);
			this.lblID20.TabIndex = 177;
			this.lblID20.Text = "(20)  Date";
			//
			//lblID11
			//
			this.lblID11.AutoSize = true;
			this.lblID11.Location = new System.Drawing.Point(541, 102);
			this.lblID11.Name = "lblID11";
			this.lblID11.Size = new System.Drawing.Size(51, 13);
			this.lblID11.TabIndex = 176;
			this.lblID11.Text = "(11)  Text";
			//
			//txtUser2
			//
			this.txtUser2.Location = new System.Drawing.Point(169, 127);
			this.txtUser2.MaxLength = 20;
			this.txtUser2.Name = "txtUser2";
			this.txtUser2.Size = new System.Drawing.Size(213, 22);
			this.txtUser2.TabIndex = 147;
			this.txtUser2.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser3
			//
			this.txtUser3.Location = new System.Drawing.Point(169, 155);
			this.txtUser3.MaxLength = 20;
			this.txtUser3.Name = "txtUser3";
			this.txtUser3.Size = new System.Drawing.Size(213, 22);
			this.txtUser3.TabIndex = 148;
			this.txtUser3.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser4
			//
			this.txtUser4.Location = new System.Drawing.Point(169, 183);
			this.txtUser4.MaxLength = 20;
			this.txtUser4.Name = "txtUser4";
			this.txtUser4.Size = new System.Drawing.Size(213, 22);
			this.txtUser4.TabIndex = 149;
			this.txtUser4.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser5
			//
			this.txtUser5.Location = new System.Drawing.Point(169, 211);
			this.txtUser5.MaxLength = 20;
			this.txtUser5.Name = "txtUser5";
			this.txtUser5.Size = new System.Drawing.Size(213, 22);
			this.txtUser5.TabIndex = 150;
			this.txtUser5.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser6
			//
			this.txtUser6.Location = new System.Drawing.Point(169, 239);
			this.txtUser6.MaxLength = 20;
			this.txtUser6.Name = "txtUser6";
			this.txtUser6.Size = new System.Drawing.Size(213, 22);
			this.txtUser6.TabIndex = 151;
			this.txtUser6.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser7
			//
			this.txtUser7.Location = new System.Drawing.Point(169, 267);
			this.txtUser7.MaxLength = 20;
			this.txtUser7.Name = "txtUser7";
			this.txtUser7.Size = new System.Drawing.Size(213, 22);
			this.txtUser7.TabIndex = 152;
			this.txtUser7.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser8
			//
			this.txtUser8.Location = new System.Drawing.Point(169, 295);
			this.txtUser8.MaxLength = 20;
			this.txtUser8.Name = "txtUser8";
			this.txtUser8.Size = new System.Drawing.Size(213, 22);
			this.txtUser8.TabIndex = 153;
			this.txtUser8.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser9
			//
			this.txtUser9.Location = new System.Drawing.Point(169, 323);
			this.txtUser9.MaxLength = 20;
			this.txtUser9.Name = "txtUser9";
			this.txtUser9.Size = new System.Drawing.Size(213, 22);
			this.txtUser9.TabIndex = 154;
			this.txtUser9.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser10
			//
			this.txtUser10.Location = new System.Drawing.Point(169, 351);
			this.txtUser10.MaxLength = 20;
			this.txtUser10.Name = "txtUser10";
			this.txtUser10.Size = new System.Drawing.Size(213, 22);
			this.txtUser10.TabIndex = 155;
			this.txtUser10.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//txtUser1
			//
			this.txtUser1.Location = new System.Drawing.Point(169, 99);
			this.txtUser1.MaxLength = 20;
			this.txtUser1.Name = "txtUser1";
			this.txtUser1.Size = new System.Drawing.Size(213, 22);
			this.txtUser1.TabIndex = 146;
			this.txtUser1.TextChanged += new System.EventHandler(this.Caption_Changed);
			//
			//lblID2
			//
			this.lblID2.AutoSize = true;
			this.lblID2.Location = new System.Drawing.Point(13, 131);
			this.lblID2.Name = "lblID2";
			this.lblID2.Size = new System.Drawing.Size(51, 13);
			this.lblID2.TabIndex = 175;
			this.lblID2.Text = "(02)  Text";
			//
			//lblID3
			//
			this.lblID3.AutoSize = true;
			this.lblID3.Location = new System.Drawing.Point(13, 157);
			this.lblID3.Name = "lblID3";
			this.lblID3.Size = new System.Drawing.Size(51, 13);
			this.lblID3.TabIndex = 174;
			this.lblID3.Text = "(03)  Text";
			//
			//lblID4
			//
			this.lblID4.AutoSize = true;
			this.lblID4.Location = new System.Drawing.Point(13, 185);
			this.lblID4.Name = "lblID4";
			this.lblID4.Size = new System.Drawing.Size(51, 13);
			this.lblID4.TabIndex = 173;
			this.lblID4.Text = "(04)  Text";
			//
			//lblID5
			//
			this.lblID5.AutoSize = true;
			this.lblID5.Location = new System.Drawing.Point(13, 214);
			this.lblID5.Name = "lblID5";
			this.lblID5.Size = new System.Drawing.Size(51, 13);
			this.lblID5.TabIndex = 171;
			this.lblID5.Text = "(05)  Text";
			//
			//lblID6
			//
			this.lblID6.AutoSize = true;
			this.lblID6.Location = new System.Drawing.Point(13, 242);
			this.lblID6.Name = "lblID6";
			this.lblID6.Size = new System.Drawing.Size(51, 13);
			this.lblID6.TabIndex = 169;
			this.lblID6.Text = "(06)  Text";
			//
			//lblID7
			//
			this.lblID7.AutoSize = true;
			this.lblID7.Location = new System.Drawing.Point(13, 270);
			this.lblID7.Name = "lblID7";
			this.lblID7.Size = new System.Drawing.Size(51, 13);
			this.lblID7.TabIndex = 167;
			this.lblID7.Text = "(07)  Text";
			//
			//lblID8
			//
			this.lblID8.AutoSize = true;
			this.lblID8.Location = new System.Drawing.Point(13, 298);
			this.lblID8.Name = "lblID8";
			this.lblID8.Size = new System.Drawing.Size(51, 13);
			this.lblID8.TabIndex = 165;
			this.lblID8.Text = "(08)  Text";
			//
			//lblID9
			//
			this.lblID9.AutoSize = true;
			this.lblID9.Location = new System.Drawing.Point(13, 326);
			this.lblID9.Name = "lblID9";
			this.lblID9.Size = new System.Drawing.Size(51, 13);
			this.lblID9.TabIndex = 163;
			this.lblID9.Text = "(09)  Text";
			//
			//lblID10
			//
			this.lblID10.AutoSize = true;
			this.lblID10.Location = new System.Drawing.Point(13, 353);
			this.lblID10.Name = "lblID10";
			this.lblID10.Size = new System.Drawing.Size(51, 13);
			this.lblID10.TabIndex = 162;
			this.lblID10.Text = "(10)  Text";
			//
			//lblID1
			//
			this.lblID1.AutoSize = true;
			this.lblID1.Location = new System.Drawing.Point(13, 101);
			this.lblID1.Name = "lblID1";
			this.lblID1.Size = new System.Drawing.Size(51, 13);
			this.lblID1.TabIndex = 160;
			this.lblID1.Text = "(01)  Text";
			//
			//lblMandatory1
			//
			this.lblMandatory1.ForeColor = System.Drawing.Color.DimGray;
			this.lblMandatory1.Location = new System.Drawing.Point(454, 38);
			this.lblMandatory1.Name = "lblMandatory1";
			this.lblMandatory1.Size = new System.Drawing.Size(69, 54);
			this.lblMandatory1.TabIndex = 198;
			this.lblMandatory1.Text = "Data is mandatory";
			this.lblMandatory1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			//
			//lblUse1
			//
			this.lblUse1.ForeColor = System.Drawing.Color.DimGray;
			this.lblUse1.Location = new System.Drawing.Point(91, 78);
			this.lblUse1.Name = "lblUse1";
			this.lblUse1.Size = new System.Drawing.Size(75, 18);
			this.lblUse1.TabIndex = 221;
			this.lblUse1.Text = "Use";
			this.lblUse1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			//chkUse1
			//
			this.chkUse1.AutoSize = true;
			this.chkUse1.Location = new System.Drawing.Point(121, 102);
			this.chkUse1.Name = "chkUse1";
			this.chkUse1.Size = new System.Drawing.Size(15, 14);
			this.chkUse1.TabIndex = 222;
			this.chkUse1.UseVisualStyleBackColor = true;
			this.chkUse1.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse10
			//
			this.chkUse10.AutoSize = true;
			this.chkUse10.Location = new System.Drawing.Point(121, 354);
			this.chkUse10.Name = "chkUse10";
			this.chkUse10.Size = new System.Drawing.Size(15, 14);
			this.chkUse10.TabIndex = 223;
			this.chkUse10.UseVisualStyleBackColor = true;
			this.chkUse10.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse9
			//
			this.chkUse9.AutoSize = true;
			this.chkUse9.Location = new System.Drawing.Point(121, 327);
			this.chkUse9.Name = "chkUse9";
			this.chkUse9.Size = new System.Drawing.Size(15, 14);
			this.chkUse9.TabIndex = 224;
			this.chkUse9.UseVisualStyleBackColor = true;
			this.chkUse9.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse8
			//
			this.chkUse8.AutoSize = true;
			this.chkUse8.Location = new System.Drawing.Point(121, 299);
			this.chkUse8.Name = "chkUse8";
			this.chkUse8.Size = new System.Drawing.Size(15, 14);
			this.chkUse8.TabIndex = 225;
			this.chkUse8.UseVisualStyleBackColor = true;
			this.chkUse8.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse7
			//
			this.chkUse7.AutoSize = true;
			this.chkUse7.Location = new System.Drawing.Point(121, 271);
			this.chkUse7.Name = "chkUse7";
			this.chkUse7.Size = new System.Drawing.Size(15, 14);
			this.chkUse7.TabIndex = 226;
			this.chkUse7.UseVisualStyleBackColor = true;
			this.chkUse7.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse6
			//
			this.chkUse6.AutoSize = true;
			this.chkUse6.Location = new System.Drawing.Point(121, 243);
			this.chkUse6.Name = "chkUse6";
			this.chkUse6.Size = new System.Drawing.Size(15, 14);
			this.chkUse6.TabIndex = 227;
			this.chkUse6.UseVisualStyleBackColor = true;
			this.chkUse6.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse5
			//
			this.chkUse5.AutoSize = true;
			this.chkUse5.Location = new System.Drawing.Point(121, 214);
			this.chkUse5.Name = "chkUse5";
			this.chkUse5.Size = new System.Drawing.Size(15, 14);
			this.chkUse5.TabIndex = 228;
			this.chkUse5.UseVisualStyleBackColor = true;
			this.chkUse5.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse4
			//
			this.chkUse4.AutoSize = true;
			this.chkUse4.Location = new System.Drawing.Point(121, 186);
			this.chkUse4.Name = "chkUse4";
			this.chkUse4.Size = new System.Drawing.Size(15, 14);
			this.chkUse4.TabIndex = 229;
			this.chkUse4.UseVisualStyleBackColor = true;
			this.chkUse4.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse3
			//
			this.chkUse3.AutoSize = true;
			this.chkUse3.Location = new System.Drawing.Point(121, 158);
			this.chkUse3.Name = "chkUse3";
			this.chkUse3.Size = new System.Drawing.Size(15, 14);
			this.chkUse3.TabIndex = 230;
			this.chkUse3.UseVisualStyleBackColor = true;
			this.chkUse3.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse2
			//
			this.chkUse2.AutoSize = true;
			this.chkUse2.Location = new System.Drawing.Point(121, 130);
			this.chkUse2.Name = "chkUse2";
			this.chkUse2.Size = new System.Drawing.Size(15, 14);
			this.chkUse2.TabIndex = 231;
			this.chkUse2.UseVisualStyleBackColor = true;
			this.chkUse2.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//lblMandatory2
			//
			this.lblMandatory2.ForeColor = System.Drawing.Color.DimGray;
			this.lblMandatory2.Location = new System.Drawing.Point(925, 38);
			this.lblMandatory2.Name = "lblMandatory2";
			this.lblMandatory2.Size = new System.Drawing.Size(69, 54);
			this.lblMandatory2.TabIndex = 232;
			this.lblMandatory2.Text = "Data is mandatory";
			this.lblMandatory2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			//
			//lblUse2
			//
			this.lblUse2.ForeColor = System.Drawing.Color.DimGray;
			this.lblUse2.Location = new System.Drawing.Point(618, 78);
			this.lblUse2.Name = "lblUse2";
			this.lblUse2.Size = new System.Drawing.Size(76, 18);
			this.lblUse2.TabIndex = 233;
			this.lblUse2.Text = "Use";
			this.lblUse2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			//chkUse12
			//
			this.chkUse12.AutoSize = true;
			this.chkUse12.Location = new System.Drawing.Point(649, 131);
			this.chkUse12.Name = "chkUse12";
			this.chkUse12.Size = new System.Drawing.Size(15, 14);
			this.chkUse12.TabIndex = 243;
			this.chkUse12.UseVisualStyleBackColor = true;
			this.chkUse12.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse13
			//
			this.chkUse13.AutoSize = true;
			this.chkUse13.Location = new System.Drawing.Point(649, 159);
			this.chkUse13.Name = "chkUse13";
			this.chkUse13.Size = new System.Drawing.Size(15, 14);
			this.chkUse13.TabIndex = 242;
			this.chkUse13.UseVisualStyleBackColor = true;
			this.chkUse13.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse14
			//
			this.chkUse14.AutoSize = true;
			this.chkUse14.Location = new System.Drawing.Point(649, 187);
			this.chkUse14.Name = "chkUse14";
			this.chkUse14.Size = new System.Drawing.Size(15, 14);
			this.chkUse14.TabIndex = 241;
			this.chkUse14.UseVisualStyleBackColor = true;
			this.chkUse14.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse15
			//
			this.chkUse15.AutoSize = true;
			this.chkUse15.Location = new System.Drawing.Point(649, 215);
			this.chkUse15.Name = "chkUse15";
			this.chkUse15.Size = new System.Drawing.Size(15, 14);
			this.chkUse15.TabIndex = 240;
			this.chkUse15.UseVisualStyleBackColor = true;
			this.chkUse15.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse16
			//
			this.chkUse16.AutoSize = true;
			this.chkUse16.Location = new System.Drawing.Point(649, 244);
			this.chkUse16.Name = "chkUse16";
			this.chkUse16.Size = new System.Drawing.Size(15, 14);
			this.chkUse16.TabIndex = 239;
			this.chkUse16.UseVisualStyleBackColor = true;
			this.chkUse16.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse17
			//
			this.chkUse17.AutoSize = true;
			this.chkUse17.Location = new System.Drawing.Point(649, 272);
			this.chkUse17.Name = "chkUse17";
			this.chkUse17.Size = new System.Drawing.Size(15, 14);
			this.chkUse17.TabIndex = 238;
			this.chkUse17.UseVisualStyleBackColor = true;
			this.chkUse17.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse18
			//
			this.chkUse18.AutoSize = true;
			this.chkUse18.Location = new System.Drawing.Point(649, 300);
			this.chkUse18.Name = "chkUse18";
			this.chkUse18.Size = new System.Drawing.Size(15, 14);
			this.chkUse18.TabIndex = 237;
			this.chkUse18.UseVisualStyleBackColor = true;
			this.chkUse18.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse19
			//
			this.chkUse19.AutoSize = true;
			this.chkUse19.Location = new System.Drawing.Point(649, 328);
			this.chkUse19.Name = "chkUse19";
			this.chkUse19.Size = new System.Drawing.Size(15, 14);
			this.chkUse19.TabIndex = 236;
			this.chkUse19.UseVisualStyleBackColor = true;
			this.chkUse19.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse20
			//
			this.chkUse20.AutoSize = true;
			this.chkUse20.Location = new System.Drawing.Point(649, 355);
			this.chkUse20.Name = "chkUse20";
			this.chkUse20.Size = new System.Drawing.Size(15, 14);
			this.chkUse20.TabIndex = 235;
			this.chkUse20.UseVisualStyleBackColor = true;
			this.chkUse20.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkUse11
			//
			this.chkUse11.AutoSize = true;
			this.chkUse11.Location = new System.Drawing.Point(649, 103);
			this.chkUse11.Name = "chkUse11";
			this.chkUse11.Size = new System.Drawing.Size(15, 14);
			this.chkUse11.TabIndex = 234;
			this.chkUse11.UseVisualStyleBackColor = true;
			this.chkUse11.CheckedChanged += new System.EventHandler(this.Use_Changed);
			//
			//chkDenyDropDownEdit
			//
			this.chkDenyDropDownEdit.AutoSize = true;
			this.chkDenyDropDownEdit.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkDenyDropDownEdit.Location = new System.Drawing.Point(16, 384);
			this.chkDenyDropDownEdit.Name = "chkDenyDropDownEdit";
			this.chkDenyDropDownEdit.Size = new System.Drawing.Size(312, 17);
			this.chkDenyDropDownEdit.TabIndex = 244;
			this.chkDenyDropDownEdit.Text = "User fields 1 to 10 (drop-downs) are strict selection only";
			this.chkDenyDropDownEdit.CheckedChanged += new System.EventHandler(this.chkDenyDropDownEdit_CheckedChanged);
			//
			//frmUserFields
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(1011, 453);
			this.Controls.Add(this.chkDenyDropDownEdit);
			this.Controls.Add(this.chkUse12);
			this.Controls.Add(this.chkUse13);
			this.Controls.Add(this.chkUse14);
			this.Controls.Add(this.chkUse15);
			this.Controls.Add(this.chkUse16);
			this.Controls.Add(this.chkUse17);
			this.Controls.Add(this.chkUse18);
			this.Controls.Add(this.chkUse19);
			this.Controls.Add(this.chkUse20);
			this.Controls.Add(this.chkUse11);
			this.Controls.Add(this.lblUse2);
			this.Controls.Add(this.lblMandatory2);
			this.Controls.Add(this.chkUse2);
			this.Controls.Add(this.chkUse3);
			this.Controls.Add(this.chkUse4);
			this.Controls.Add(this.chkUse5);
			this.Controls.Add(this.chkUse6);
			this.Controls.Add(this.chkUse7);
			this.Controls.Add(this.chkUse8);
			this.Controls.Add(this.chkUse9);
			this.Controls.Add(this.chkUse10);
			this.Controls.Add(this.chkUse1);
			this.Controls.Add(this.lblUse1);
			this.Controls.Add(this.chkMand20);
			this.Controls.Add(this.chkMand19);
			this.Controls.Add(this.chkMand18);
			this.Controls.Add(this.chkMand17);
			this.Controls.Add(this.chkMand16);
			this.Controls.Add(this.chkMand15);
			this.Controls.Add(this.chkMand14);
			this.Controls.Add(this.chkMand13);
			this.Controls.Add(this.chkMand12);
			this.Controls.Add(this.chkMand11);
			this.Controls.Add(this.lblCaption2);
			this.Controls.Add(this.chkMand10);
			this.Controls.Add(this.chkMand9);
			this.Controls.Add(this.chkMand8);
			this.Controls.Add(this.chkMand7);
			this.Controls.Add(this.chkMand6);
			this.Controls.Add(this.chkMand5);
			this.Controls.Add(this.chkMand4);
			this.Controls.Add(this.chkMand3);
			this.Controls.Add(this.chkMand2);
			this.Controls.Add(this.chkMand1);
			this.Controls.Add(this.lblDDItems);
			this.Controls.Add(this.lblCaption1);
			this.Controls.Add(this.cmdDD2);
			this.Controls.Add(this.cmdDD3);
			this.Controls.Add(this.cmdDD4);
			this.Controls.Add(this.cmdDD5);
			this.Controls.Add(this.cmdDD6);
			this.Controls.Add(this.cmdDD7);
			this.Controls.Add(this.cmdDD8);
			this.Controls.Add(this.cmdDD9);
			this.Controls.Add(this.cmdDD10);
			this.Controls.Add(this.cmdDD1);
			this.Controls.Add(this.txtUser12);
			this.Controls.Add(this.txtUser13);
			this.Controls.Add(this.txtUser14);
			this.Controls.Add(this.txtUser15);
			this.Controls.Add(this.txtUser16);
			this.Controls.Add(this.txtUser17);
			this.Controls.Add(this.txtUser18);
			this.Controls.Add(this.txtUser19);
			this.Controls.Add(this.txtUser20);
			this.Controls.Add(this.txtUser11);
			this.Controls.Add(this.lblID12);
			this.Controls.Add(this.lblID13);
			this.Controls.Add(this.lblID14);
			this.Controls.Add(this.lblID15);
			this.Controls.Add(this.lblID16);
			this.Controls.Add(this.lblID17);
			this.Controls.Add(this.lblID18);
			this.Controls.Add(this.lblID19);
			this.Controls.Add(this.lblID20);
			this.Controls.Add(this.lblID11);
			this.Controls.Add(this.txtUser2);
			this.Controls.Add(this.txtUser3);
			this.Controls.Add(this.txtUser4);
			this.Controls.Add(this.txtUser5);
			this.Controls.Add(this.txtUser6);
			this.Controls.Add(this.txtUser7);
			this.Controls.Add(this.txtUser8);
			this.Controls.Add(this.txtUser9);
			this.Controls.Add(this.txtUser10);
			this.Controls.Add(this.txtUser1);
			this.Controls.Add(this.lblID2);
			this.Controls.Add(this.lblID3);
			this.Controls.Add(this.lblID4);
			this.Controls.Add(this.lblID5);
			this.Controls.Add(this.lblID6);
			this.Controls.Add(this.lblID7);
			this.Controls.Add(this.lblID8);
			this.Controls.Add(this.lblID9);
			this.Controls.Add(this.lblID10);
			this.Controls.Add(this.lblID1);
			this.Controls.Add(this.lblMandatory1);
			this.Controls.Add(this.lblProject);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblDataChanged);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.Name = "frmUserFields";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmUserFields";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUserFields_Closing);
			this.Load += new System.EventHandler(this.frmUserFields_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion
    }
}

/*
 * Login dialog. On load it fills a drop-down with the current users. Each user selection then
 * checks that user's account state to decide which of the password box, OK and Change Password are
 * enabled. OK authenticates the selected user through SecurityManager; on success it stores the
 * user in Config.CurrentUser and closes with DialogResult.OK. A successful change-password dialog
 * also closes this form with OK, while Cancel or Esc closes it with Cancel.
 */
using System;
using System.Windows.Forms;
using IxreRio.BL;
using IxreRio.BO;
using Gnosis.Globalizer;

namespace IxreRio.UI
{
  public class frmLogin : Form
  {
    private System.ComponentModel.IContainer components;
    private Label lblUN;
    private ComboBox cboUserName;
    private Label lblPW;
    private TextBox txtPassword;
    internal Button cmdCancel;
    internal Button cmdOK;
    internal Button cmdChangePassword;
    private Label lblError;
    private Label lblTitle;
    private Label label6;
    private Label label1;

    public frmLogin()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Set while the form fills the user list, so EnableSave ignores the SelectedIndexChanged
    /// events raised by binding the list and by selecting index 0.
    /// </summary>
    public bool Loading
    {
      get;
      set;
    }

    public bool ChangePWMode
    {
      get;
      set;
    }

    private void frmLogin_Load(object sender, EventArgs e)
    {
      Loading = true;
      Forms.Set(this);
      this.Translate();
      cboUserName.DataSource = SecurityManager.GetUserList(UserListFilter.Current, 0, "(Select)".Translate("SELECT_BRACKETS"));
      cboUserName.SelectedIndex = 0;
      Loading = false;
    }

    private void Translate()
    {
      // With en-GB the designer text is kept; any other culture replaces each caption by key.
      if (Translator.CurrentCulture == "en-GB")
      {
        return;
      }
      Translator.TranslateText("LOGIN", lblTitle);
      Translator.TranslateText("USER_NAME", lblUN, ":");
      Translator.TranslateText("PASSWORD", lblPW, ":");
      Translator.TranslateText("LOGIN_FAILED", lblError);
      Translator.TranslateText("CHANGE_PASSWORD", cmdChangePassword);
      Translator.TranslateText("OK", cmdOK);
      Translator.TranslateText("CANCEL", cmdCancel);
    }

    private void EnableSave(object sender, EventArgs e)
    {
      if (this.Loading)
      {
        return;
      }

      // Every control is reset to the locked state first, so each early return below leaves only
      // what that case enables. A valid user with no pending password change is the only case that
      // enables OK and the password box.
      lblError.Visible = false;
      txtPassword.Text = null;
      txtPassword.Enabled = false;
      lblPW.Enabled = false;
      cmdChangePassword.Enabled = false;
      cmdOK.Enabled = false;
      // Index 0 counts as no user chosen, which leaves everything disabled.
      if (cboUserName.SelectedIndex > 0)
      {
        SystemUser user = SecurityManager.GetUser(cboUserName.Text);
        if (user == null)
        {
          lblError.Text = Translator.GetString("USER_NOT_FOUND", "User not found.");
          lblError.Visible = true;
          return;
        }

        if (user.LockedOut)
        {
          lblError.Text = Translator.GetString("USER_LOCKED_OUT", "This user is locked out.");
          lblError.Visible = true;
          return;
        }

        // Users with an expired or forced password change can only use Change Password. A
        // locked-out user gets neither button.
        if (user.PasswordExpired)
        {
          cmdChangePassword.Enabled = true;
          lblError.Text = Translator.GetString("PW_EXPIRED", "Your password has expired and must be changed.");
          lblError.Visible = true;
          return;
        }

        if (user.ForcePasswordChange)
        {
          cmdChangePassword.Enabled = true;
          lblError.Text = Translator.GetString("FORCE_PW_CHANGE", "Your password must be changed before you log in.");
          lblError.Visible = true;
          return;
        }

        cmdOK.Enabled = true;
        cmdChangePassword.Enabled = true;
        txtPassword.Enabled = true;
        lblPW.Enabled = true;
        txtPassword.Focus();
      }
    }

    private void cmdChangePassword_Click(object sender, EventArgs e)
    {
      frmChangePassword form = new frmChangePassword() { UserName = cboUserName.Text };
      form.ShowDialog();
      // Disposed here: under Mono an owned dialog left to the finalizer can outlive this one and crash.
      form.Dispose();
      // A successful password change is treated as a completed login.
      if (form.DialogResult == DialogResult.OK)
      {
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {
      lblError.Visible = false;
      // The box upper-cases input as it is typed, so the password sent is in upper case with
      // surrounding spaces removed.
      string password = txtPassword.Text.Trim();
      if (string.IsNullOrEmpty(password))
      {
        lblError.Text = Translator.GetString("ENTER_PASSWORD", "Enter your password.");
        lblError.Visible = true;
        txtPassword.Focus();
        return;
      }

      // SelectedValue and Text both come from the bound UserName member.
      SystemUser tmpUser = SecurityManager.Login(cboUserName.SelectedValue.ToString(), password);
      if (!tmpUser.Authenticated)
      {
        lblError.Text = Translator.GetString("LOGIN_FAILED", "Login failed.");
        lblError.Visible = true;
        // A failed attempt clears the box so the next try starts empty.
        txtPassword.Text = null;
        txtPassword.Focus();
        return;
      }

      // The authenticated user is stored before closing, so the caller can read it once ShowDialog
      // returns OK.
      Config.CurrentUser = tmpUser;
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
      // cmdCancel is also the form's CancelButton, so Esc gives the same result.
      this.DialogResult = DialogResult.Cancel;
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
    /// Designer layout. Resources supply captions and positions, and the combo box's
    /// SelectedIndexChanged event is wired to EnableSave.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
      this.lblUN = new Label();
      this.cboUserName = new ComboBox();
      this.lblPW = new Label();
      this.txtPassword = new TextBox();
      this.cmdCancel = new Button();
      this.cmdOK = new Button();
      this.cmdChangePassword = new Button();
      this.lblError = new Label();
      this.lblTitle = new Label();
      this.label6 = new Label();
      this.label1 = new Label();
      this.SuspendLayout();
      //
      // lblUN
      //
      resources.ApplyResources(this.lblUN, "lblUN");
      this.lblUN.Name = "lblUN";
      //
      // cboUserName
      //
      this.cboUserName.DisplayMember = "UserName";
      this.cboUserName.DropDownStyle = ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cboUserName, "cboUserName");
      this.cboUserName.FormattingEnabled = true;
      this.cboUserName.Name = "cboUserName";
      this.cboUserName.ValueMember = "UserName";
      this.cboUserName.SelectedIndexChanged += new EventHandler(this.EnableSave);
      //
      // lblPW
      //
      resources.ApplyResources(this.lblPW, "lblPW");
      this.lblPW.Name = "lblPW";
      //
      // txtPassword
      //
      this.txtPassword.CharacterCasing = CharacterCasing.Upper;
      resources.ApplyResources(this.txtPassword, "txtPassword");
      this.txtPassword.Name = "txtPassword";
      //
      // cmdCancel
      //
      resources.ApplyResources(this.cmdCancel, "cmdCancel");
      this.cmdCancel.DialogResult = DialogResult.Cancel;
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
      //
      // cmdOK
      //
      resources.ApplyResources(this.cmdOK, "cmdOK");
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
      //
      // cmdChangePassword
      //
      resources.ApplyResources(this.cmdChangePassword, "cmdChangePassword");
      this.cmdChangePassword.Name = "cmdChangePassword";
      this.cmdChangePassword.Click += new EventHandler(this.cmdChangePassword_Click);
      //
      // lblError
      //
      resources.ApplyResources(this.lblError, "lblError");
      this.lblError.ForeColor = System.Drawing.Color.Red;
      this.lblError.Name = "lblError";
      //
      // lblTitle
      //
      resources.ApplyResources(this.lblTitle, "lblTitle");
      this.lblTitle.BackColor = System.Drawing.Color.White;
      this.lblTitle.Name = "lblTitle";
      //
      // label6
      //
      resources.ApplyResources(this.label6, "label6");
      this.label6.ForeColor = System.Drawing.Color.Red;
      this.label6.Name = "label6";
      //
      // label1
      //
      resources.ApplyResources(this.label1, "label1");
      this.label1.ForeColor = System.Drawing.Color.Red;
      this.label1.Name = "label1";
      //
      // frmLogin
      //
      this.AcceptButton = this.cmdOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.cmdCancel;
      this.Controls.Add(this.label1);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.lblTitle);
      this.Controls.Add(this.lblError);
      this.Controls.Add(this.cmdChangePassword);
      this.Controls.Add(this.cmdCancel);
      this.Controls.Add(this.cmdOK);
      this.Controls.Add(this.txtPassword);
      this.Controls.Add(this.lblPW);
      this.Controls.Add(this.cboUserName);
      this.Controls.Add(this.lblUN);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.Name = "frmLogin";
      this.ShowInTaskbar = false;
      this.Load += new EventHandler(this.frmLogin_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}

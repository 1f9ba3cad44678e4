/*
 * Collects an admin user ID and password in a modal dialog and writes them into the program's own
 * .config appSettings. On OK, btnOk_Click checks both fields, overwrites the ImpersonatedUserID
 * and ImpersonatedUserPassword keys, saves, calls RefreshAppSettings, then closes with
 * DialogResult.OK. Any exception is logged and shown, and the dialog stays open.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using log4net;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Asks for the Exchange / Office 365 admin (impersonation) account and saves it in the program's .config;
    /// Cancel saves nothing.
    /// </summary>
    public class ExchangeUserCredentials : Form
    {
        public static ILog m_objLogFile = LogManager.GetLogger("ExchangeUserCredentials");
        private Label lblInfo;
        private Label lblUserID;
        private Label lblPassword;
        private TextBox txtUserID;
        private TextBox txtPassword;
        private Button btnOk;
        private Button btnCancel;

        public ExchangeUserCredentials()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblUserID = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 9);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(380, 32);
            this.lblInfo.Text = "Enter the Exchange / Office 365 admin account that may impersonate the users to migrate.";
            // 
            // lblUserID
            // 
            this.lblUserID.Location = new System.Drawing.Point(12, 52);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Size = new System.Drawing.Size(90, 20);
            this.lblUserID.Text = "User ID :";
            // 
            // txtUserID
            // 
            this.txtUserID.Location = new System.Drawing.Point(110, 50);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(280, 20);
            this.txtUserID.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(12, 84);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(90, 20);
            this.lblPassword.Text = "Password :";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(110, 82);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(280, 20);
            this.txtPassword.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(234, 120);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(315, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // ExchangeUserCredentials
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(404, 157);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblUserID);
            this.Controls.Add(this.txtUserID);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExchangeUserCredentials";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Admin Credentials";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The user ID is trimmed but the password is not, so a blank-only password passes
            // while a blank-only ID is rejected.
            if (txtUserID.Text.Trim() == "" || txtPassword.Text == "")
            {
                PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Please enter the user ID and the password.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                return;
            }
            try
            {
                Configuration objConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // If either key is absent from appSettings, the indexer yields null and the
                // assignment throws into the catch below.
                objConfig.AppSettings.Settings["ImpersonatedUserID"].Value = txtUserID.Text.Trim();
                objConfig.AppSettings.Settings["ImpersonatedUserPassword"].Value = txtPassword.Text;
                objConfig.Save(ConfigurationSaveMode.Modified);
                PrinoVex.Gadgets.Util.RefreshAppSettings();
                // This is set only after a successful save, so a ShowDialog caller seeing OK knows
                // the settings were written.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ExchangeUserCredentials class -> btnOk_Click() :: " + ex.Message);
                PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, ex.Message, PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
            }
        }
    }
}

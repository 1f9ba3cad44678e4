/*
 * Collects Active Directory and Exchange connection details in a dialog, checks them against the
 * server, and exposes the results through public fields that the opener reads after the dialog
 * closes. On OK, every text box must be filled; the entries are copied into the fields and passed
 * to CheckExchangeValidation, whose status string picks either an alert or a successful close.
 * After a successful check the entries, without the password, are written as eight lines to a text
 * file in the application's startup folder. Typing in the server box reads that file back, offers
 * the saved server name for autocomplete and refills the form when the name matches.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace PrinoVex.ExchangeArchive
{
    public partial class ExchangeDtlsForm : System.Windows.Forms.Form
    {
        #region Constructor
        public ExchangeDtlsForm()
        {
            // With no arguments, Configure reads the log4net settings from the application's
            // configuration file, so logging through m_objLogFile takes effect from this point.
            InitializeComponent();
            //////// Added for Logger to trace error
            log4net.Config.XmlConfigurator.Configure();
        }
        #endregion Constructor

        #region Variables
        /// <summary>
        /// These public string fields are the dialog's output; btnOk_Click copies them from the
        /// text boxes before the server check, so they hold the last entries even when the check
        /// fails.
        /// </summary>
        public string m_strServerName;
        public string m_strDomainName;
        public string m_strMailStoreName;
        public string m_strSysMailboxPath;
        public string m_strExchServerName;
        /// <summary>
        /// The home MDB path, home MTA path and home server name are filled only after a successful
        /// check, either from CheckExchangeValidation on NO_ERROR or from the mailbox details
        /// dialog when the mail store was not found.
        /// </summary>
        public string m_strHomeMDBPath;
        public string m_strHomeMTAPath;
        public string m_strExchHomeServerName;
        /// <summary>
        /// Set to true whenever the form starts closing, whether through OK, Cancel or the window's
        /// close box, so the opener needs m_bIsSuccessfull to tell a successful close from the
        /// others.
        /// </summary>
        public bool m_bFormClose = false;
        public bool m_bIsSuccessfull = false;
        public string m_strUserName;
        public string m_strPwd;
        public string m_strOUPath;
        /// <summary>
        /// Holds "exch2003", "exch2007" or "exch2010" from the checked radio button; if none is
        /// checked it keeps its earlier value, which is null at first.
        /// </summary>
        public string m_strExchVer;

        /// <summary>
        /// A new instance is created on each save and on each key release in the server box; it
        /// only carries the eight saved values between the form and the file.
        /// </summary>
        private SerializationImport m_objrdDSrzStore;

        /// <summary>
        /// Joined to the startup folder path both when writing and when reading the saved details,
        /// so both sides depend on this one field.
        /// </summary>
        string strSrzFilename = " PrinoVexImportSerialization.txt ";

        /// <summary>
        /// Server name read back from the saved file; it becomes the single autocomplete suggestion
        /// for the server box.
        /// </summary>
        private string m_strRdDSrzStore;

        /// <summary>
        /// Static, so every instance of this form writes through the same logger.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("ExchangeDtlsForm class");
        #region System Variables
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox gbxExchDetails;

        private System.Windows.Forms.TextBox txtNameofMailStore;
        private System.Windows.Forms.Label lblNameofMailStore;

        private System.Windows.Forms.TextBox txtNameofDomain;
        private System.Windows.Forms.TextBox txtNameofServer;

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblServerName;

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblHelpInfo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.TextBox txtUsrName;
        private System.Windows.Forms.Label lblPwd;
        private System.Windows.Forms.Label lblUsrName;
        private System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtSysMailboxPath;
        private System.Windows.Forms.Label lblSystemMailboxPath;
        private System.Windows.Forms.TextBox txtOUPath;
        private System.Windows.Forms.Label lblOUPath;
        private System.Windows.Forms.RadioButton rbtnExch2010;
        private System.Windows.Forms.RadioButton rbtnExch2007;
        private System.Windows.Forms.RadioButton rbtnExch2003;
        private System.Windows.Forms.Label lblExchangeVersion;
        private System.Windows.Forms.TextBox txtExchServerName;
        private System.Windows.Forms.Label label1;
        #endregion System Variables

        #endregion Variables

        #region Events Region

        /// <summary>
        /// This function will call when the exchange details form get loaded 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExchangeDtlsForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                //Title
                this.Text = MessageClass.strAppTitle;
                // Only these three boxes are blanked here; saved details come back later through
                // the key handler on the server box.
                txtNameofDomain.Text = "";
                txtNameofServer.Text = "";
                txtNameofMailStore.Text = "";
            }
            catch (Exception objException)
            {
                m_objLogFile.Error("ExchangeDtlsForm class ExchangeDtlsForm_Load() : " + objException.Message);
            }
        }

        /// <summary>
        /// This function will launch to clikcing on OK button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strTemp = null;

                // All eight text boxes must be non-empty, and one blank box stops here with an
                // alert before any server call; text made only of spaces still passes this test.
                if ((txtNameofDomain.Text == "") || (txtNameofServer.Text == "") || (txtNameofMailStore.Text == "") ||
                    (txtUsrName.Text == "") || ((txtPwd.Text == "")) || (txtSysMailboxPath.Text == "") || (txtOUPath.Text == "") || (txtExchServerName.Text == ""))
                {
                    Gadgets.Util.ShowAlert("", MessageClass.strAppName, "Please enter all the text fields.", Gadgets.Choice.OK, Gadgets.IconType.INFORMATION);
                    return;
                }
                else
                {
                    m_strServerName = txtNameofServer.Text;
                    m_strDomainName = txtNameofDomain.Text;
                    m_strMailStoreName = txtNameofMailStore.Text;
                    m_strSysMailboxPath = txtSysMailboxPath.Text;
                    m_strExchServerName = txtExchServerName.Text;
                    m_strUserName = txtUsrName.Text;
                    m_strPwd = txtPwd.Text;
                    m_strOUPath = txtOUPath.Text;
                    // The first checked button in the order 2003, 2007, 2010 decides the version
                    // text that is later saved and matched in txtNameofServer_KeyUp.
                    if (rbtnExch2003.Checked == true)
                        m_strExchVer = "exch2003";
                    else if (rbtnExch2007.Checked == true)
                        m_strExchVer = "exch2007";
                    else if (rbtnExch2010.Checked == true)
                        m_strExchVer = "exch2010";

                    // The validator returns a status string and also holds the home MDB path, home
                    // MTA path and home server name that the NO_ERROR case reads back from it.
                    CheckExchangeValidation objDomainQuery = new CheckExchangeValidation();

                    strTemp = objDomainQuery.executeOnDomainQuery(m_strServerName, m_strDomainName, m_strMailStoreName,
                        m_strUserName, m_strPwd, m_strSysMailboxPath, m_strExchServerName);

                    // Each error status shows an alert and leaves the form open for correction; a
                    // status not listed here shows nothing and also leaves the form open.
                    switch (strTemp)
                    {
                        case "SERVER_NAME_NOT_FOUND":
                            {
                                Gadgets.Util.ShowAlert("", MessageClass.strAppName, "Server name is invalid. \n\nError : The server is not operational.", Gadgets.Choice.OK, Gadgets.IconType.INFORMATION);
                                break;
                            }
                        case "LOG_ON_FAILURE":
                            {
                                Gadgets.Util.ShowAlert("", MessageClass.strAppName, "User name or password is invalid. \n\nError : Logon failure: unknown user name or bad password.", Gadgets.Choice.OK, Gadgets.IconType.INFORMATION);
                                break;
                            }
                        case "UNABLE_TO_CONNECT":
                            {
                                Gadgets.Util.ShowAlert("", MessageClass.strAppName, "Unable to connect to the Exchange Server, please try again. \n\nError : The server is not operational.", Gadgets.Choice.OK, Gadgets.IconType.INFORMATION);
                                break;
                            }
                        case "DOMAIN_NAME_INVALID":
                            {
                                Gadgets.Util.ShowAlert("", MessageClass.strAppName, "Invalid domain name. Please enter valid domain name. \n\nError : The server is not operational.", Gadgets.Choice.OK, Gadgets.IconType.INFORMATION);
                                break;
                            }
                        case "RESULT_COLL_FAILURE":
                            {
                                Gadgets.Util.ShowAlert("", MessageClass.strAppName, "Please enter valid administrator name and password. \n\nError : The server is not operational.", Gadgets.Choice.OK, Gadgets.IconType.INFORMATION);
                                break;
                            }
                        case "MAILSTORE_NAME_NOT_FOUND":
                            {
                                // A missing mail store does not end the check: the user can enter
                                // the home paths by hand in the mailbox details dialog, and only
                                // cancelling that dialog keeps this form open without success.
                                Gadgets.Util.ShowAlert("", MessageClass.strAppName, "MailStore name does not exist.", Gadgets.Choice.OK, Gadgets.IconType.INFORMATION);
                                MaiboxDtlsFrm frmMailBox = new MaiboxDtlsFrm();
                                // ShowDialog blocks until the mailbox details dialog closes, after
                                // which its m_bCancelForm decides whether its paths are taken.
                                frmMailBox.ShowDialog();
                                if (frmMailBox.m_bCancelForm)
                                {
                                    break;
                                }
                                m_strHomeMDBPath = frmMailBox.m_strHomeMDBPath;
                                m_strHomeMTAPath = frmMailBox.m_strHomeMTAPath;
                                m_strExchHomeServerName = frmMailBox.m_strMSExchHomeServerName;
                                m_bIsSuccessfull = true;
                                this.Close();
                                break;
                            }
                        case "NO_ERROR":
                            {
                                m_strHomeMDBPath = objDomainQuery.m_strHomeMDBPath;
                                m_strHomeMTAPath = objDomainQuery.m_strHomeMTAPath;
                                m_strExchHomeServerName = objDomainQuery.m_strExchHomeServerName;
                                // Success copies the looked-up paths, sets the flag that
                                // btnOk_Click_1 tests before saving, and closes the form.
                                m_bIsSuccessfull = true;
                                Close();
                                break;
                            }
                    }
                }
            }
            catch (Exception objException)
            {
                // Exceptions are logged and shown; the form stays open.
                m_objLogFile.Error("ExchangeDtlsForm class -> btnOk_Click() : " + objException.Message);
                Gadgets.Util.ShowAlert("", MessageClass.strAppName, "Unable to check the Exchange details, please try again. \n\nError : " + objException.Message, Gadgets.Choice.OK, Gadgets.IconType.INFORMATION);
            }
        }

        /// <summary>
        /// This function will call when the exchange details form is closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExchangeDtlsForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                // This runs for every close, including a successful one, so the flag alone says
                // nothing about the outcome.
                m_bFormClose = true;
            }
            catch (Exception objException)
            {
                m_objLogFile.Error("ExchangeDtlsForm class ExchangeDtlsForm_FormClosing() : " + objException.Message);
            }
        }

        /// <summary>
        /// This function will use to import the serilization 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click_1(object sender, System.EventArgs e)
        {
            // The server check runs first, then the entries are saved, only when the check
            // accepted them.
            btnOk_Click(sender, e);
            if (m_bIsSuccessfull)
            {
                ImportSerialization();
            }
        }

        /// <summary>
        /// This function will use to import the serilization 
        /// </summary>
        private void ImportSerialization()
        {
            try
            {
                // DoEvents lets pending window messages be processed before the save work starts.
                Application.DoEvents();
                m_objrdDSrzStore = new SerializationImport();
                m_objrdDSrzStore.StrSrzServerName = txtNameofServer.Text;
                m_objrdDSrzStore.StrSrzUserName = txtUsrName.Text;
                m_objrdDSrzStore.StrSrzDomainName = txtNameofDomain.Text;
                m_objrdDSrzStore.StrSrzMailStorename = txtNameofMailStore.Text;
                m_objrdDSrzStore.StrSrzSystmMailbxFldrPath = txtSysMailboxPath.Text;
                m_objrdDSrzStore.StrSrzUserOUPath = txtOUPath.Text;
                m_objrdDSrzStore.StrSrzExchServerName = txtExchServerName.Text;
                // This is the same path txtNameofServer_KeyUp reads from, built from the startup
                // folder and strSrzFilename.
                string strSrzFilePath = System.Windows.Forms.Application.StartupPath + "\\" + strSrzFilename;
                m_objrdDSrzStore.StrSrzExchangeVersion = m_strExchVer;
                // The order here is the file format: txtNameofServer_KeyUp reads index 0 as the
                // server name through index 7 as the version, so both lists must change together.
                // The password is not written, so it has to be typed each time.
                string[] arrSrzValues = new string[]
                {
                    m_objrdDSrzStore.StrSrzServerName,
                    m_objrdDSrzStore.StrSrzUserName,
                    m_objrdDSrzStore.StrSrzDomainName,
                    m_objrdDSrzStore.StrSrzMailStorename,
                    m_objrdDSrzStore.StrSrzSystmMailbxFldrPath,
                    m_objrdDSrzStore.StrSrzUserOUPath,
                    m_objrdDSrzStore.StrSrzExchServerName,
                    m_objrdDSrzStore.StrSrzExchangeVersion
                };
                // WriteAllLines replaces any earlier file, so only the most recent successful
                // entry is kept; a write failure is only logged and does not change
                // m_bIsSuccessfull.
                File.WriteAllLines(strSrzFilePath, arrSrzValues);
            }
            catch (Exception objException)
            {
                m_objLogFile.Error("ExchangeDtlsForm class-> ImportSerialization() : " + objException.Message);
                m_objLogFile.Error("Stack Strace ::" + objException.StackTrace);
            }
        }

        private void txtNameofMailStore_Enter(object sender, System.EventArgs e)
        {
            // Each Enter handler swaps the shared help label to describe the box that just got
            // focus, so the label always shows the text for the last box entered.
            lblHelpInfo.Text = "Please enter the name of the mail store in which you need to create or migrate into existing user mailbox(s).";
        }

        private void txtUsrName_Enter(object sender, System.EventArgs e)
        {
            lblHelpInfo.Text = "Please enter the user name having administrator rights to access the Active Directory.";
        }

        private void txtPwd_Enter(object sender, System.EventArgs e)
        {
            lblHelpInfo.Text = "Please enter the valid password for the administrator to access the Active Directory.";
        }

        private void txtNameofServer_Enter(object sender, System.EventArgs e)
        {
            lblHelpInfo.Text = "Please enter the name of the machine where Active Directory is installed.";
        }

        private void txtNameofDomain_Enter(object sender, System.EventArgs e)
        {
            lblHelpInfo.Text = "Please enter the full name of the domain \"ex: corp.example\" .";
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closing here leaves m_bIsSuccessfull false, so the opener sees the dialog as
            // cancelled.
            this.Close();
        }

        private void txtSysMailboxPath_Enter(object sender, System.EventArgs e)
        {
            lblHelpInfo.Text = "Please enter the Active Directory folder path where the System Mailbox for the specified mailstore is located.";
        }

        private void txtOUPath_Enter(object sender, System.EventArgs e)
        {
            lblHelpInfo.Text = "Please enter the Organisational Unit (OU) path where the user's are located or need to create in the particular OU.";
        }
        #endregion Events Region

        #region User_Defined

        private void txtNameofServer_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // The file is read again on every key release in the server box, so the suggestion
                // and refill follow the latest save.
                string strSrzFilePath = System.Windows.Forms.Application.StartupPath + "\\" + strSrzFilename;
                if (File.Exists(strSrzFilePath) == true)
                {
                    // Autocomplete is switched to the custom source before the line count is
                    // checked, so it stays switched even when the file turns out to be too short.
                    txtNameofServer.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    txtNameofServer.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    AutoCompleteStringCollection acsc_Domain = new AutoCompleteStringCollection();
                    m_objrdDSrzStore = new SerializationImport();
                    string[] arrSrzValues = File.ReadAllLines(strSrzFilePath);
                    // A file with fewer than eight lines is left alone and no fields change; lines
                    // after the eighth are ignored.
                    if (arrSrzValues.Length < 8)
                    {
                        return;
                    }
                    m_objrdDSrzStore.StrSrzServerName = arrSrzValues[0];
                    m_objrdDSrzStore.StrSrzUserName = arrSrzValues[1];
                    m_objrdDSrzStore.StrSrzDomainName = arrSrzValues[2];
                    m_objrdDSrzStore.StrSrzMailStorename = arrSrzValues[3];
                    m_objrdDSrzStore.StrSrzSystmMailbxFldrPath = arrSrzValues[4];
                    m_objrdDSrzStore.StrSrzUserOUPath = arrSrzValues[5];
                    m_objrdDSrzStore.StrSrzExchServerName = arrSrzValues[6];
                    m_objrdDSrzStore.StrSrzExchangeVersion = arrSrzValues[7];
                    m_strRdDSrzStore = m_objrdDSrzStore.StrSrzServerName;
                    // The saved details are filled in only when the typed server name matches the
                    // saved one exactly. Any other text clears domain, mail store and user name
                    // while they still hold the saved values, not what the user typed. The OU
                    // path, system mailbox path and Exchange server fields are left as they are.
                    if (txtNameofServer.Text == m_objrdDSrzStore.StrSrzServerName)
                    {
                        txtNameofDomain.Text = m_objrdDSrzStore.StrSrzDomainName;
                        txtNameofMailStore.Text = m_objrdDSrzStore.StrSrzMailStorename;
                        txtUsrName.Text = m_objrdDSrzStore.StrSrzUserName;
                        txtOUPath.Text = m_objrdDSrzStore.StrSrzUserOUPath;
                        txtSysMailboxPath.Text = m_objrdDSrzStore.StrSrzSystmMailbxFldrPath;
                        txtExchServerName.Text = m_objrdDSrzStore.StrSrzExchServerName;
                        // An unknown or empty saved version falls back to the Exchange 2003
                        // button.
                        switch (m_objrdDSrzStore.StrSrzExchangeVersion)
                        {
                            case "exch2003":
                                rbtnExch2003.Checked = true;
                                break;
                            case "exch2007":
                                rbtnExch2007.Checked = true;
                                break;
                            case "exch2010":
                                rbtnExch2010.Checked = true;
                                break;
                            default:
                                rbtnExch2003.Checked = true;
                                break;
                        }
                    }
                    else if (txtNameofDomain.Text == m_objrdDSrzStore.StrSrzDomainName && txtNameofMailStore.Text == m_objrdDSrzStore.StrSrzMailStorename && txtUsrName.Text == m_objrdDSrzStore.StrSrzUserName)
                    {
                        // Example: with SRV1 saved, typing SRV1 fills the form, and adding a 2 to
                        // make SRV12 reaches this branch and blanks domain, mail store and user
                        // name; a further key still differs from SRV1 but no longer matches the
                        // now blank boxes, so nothing more is cleared.
                        txtNameofDomain.Text = null;
                        txtNameofMailStore.Text = null;
                        txtUsrName.Text = null;
                    }

                    // The custom source is replaced on each key release with a one-item list
                    // holding the saved server name.
                    acsc_Domain.Add(m_strRdDSrzStore);
                    txtNameofServer.AutoCompleteCustomSource = acsc_Domain;
                }
                else
                {
                    // A missing file is logged on every key release in the server box and no
                    // fields change.
                    m_objLogFile.Error("ExchangeDtlsForm class txtServerName_KeyDown() in file does not exists  Stmt 18: ");
                }
            }
            catch (Exception objException)
            {
                // An exception with exactly this message text is dropped silently; every other one
                // is logged with its stack trace.
                if (objException.Message != "Attempting to deserialize an empty stream.")
                {
                    m_objLogFile.Error("ExchangeDtlsForm class txtNameofServer_KeyUp() : " + objException.Message);
                    m_objLogFile.Error("Stack Strace ::" + objException.StackTrace);
                }
            }
        }

        private void rbtnExch2003_Click(object sender, System.EventArgs e)
        {
            // Each version button only changes the help label here; the version itself is read
            // from the buttons' checked state in btnOk_Click.
            lblHelpInfo.Text = "For MS Exchange Server 2003, if the mailbox for the specified users are not present will get created in the above specified Organisation Unit(OU) path.";
        }

        private void rbtnExch2007_Click(object sender, System.EventArgs e)
        {
            lblHelpInfo.Text = "For MS Exchange Server 2007, the mailbox for the specified users should be created prior to migration.";
        }

        private void rbtnExch2010_Click(object sender, System.EventArgs e)
        {
            lblHelpInfo.Text = "For MS Exchange Server 2010, the mailbox for the specified users should be created prior to migration.";
        }

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit dispose, not from a
            // finalizer, before the base form's own cleanup runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion User_Defined
    }
}

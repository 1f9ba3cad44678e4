/*
 * Main window of a mail migration tool. The constructor shows a splash screen for five seconds and
 * builds the controls. It then runs the prerequisite check, asks for Exchange credentials when the
 * ImpersonatedUserID setting is empty, and warns about demo limits. On load it sets the title and
 * silently registers Redemption.dll through regsvr32. The toolbar and the welcome links swap a
 * single child control inside pnlMainBody: either the welcome page or a migration page. Which
 * migration page appears depends on whether Migration.xml exists. On closing, the public
 * m_bIsCompleted and m_bIsCancel flags decide whether working .lnf files are deleted, the process
 * is killed, or the user is asked to confirm.
 */
using System;
using System.Windows.Forms;

using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Collections;
using System.Threading;

using log4net;
using Microsoft.Win32;
using System.Configuration;
using PrinoVex.Gadgets;
using PrinoVex.UIFramework;

namespace PrinoVex.ExchangeArchive
{
    public partial class MainForm : Form
    {
        #region MainForm Variables
        public delegate int CheckDataGridStatus();
        public delegate void ClearDataGridView();
        public delegate void AddInitialRowDelegate(string AddInitialRow);
        public delegate void EnableForm();
        public delegate void EnableOkBtn();
        private ArrayList arrMailBoxes = new ArrayList();
        /// <summary>
        /// Set to the inverse of Util.IsFullVersion() when the field is initialised. The
        /// constructor re-checks it, the load handler uses it to pick the title, and
        /// loadMigratePage passes it to each OptionUsrControls it creates.
        /// </summary>
        bool m_bIsDemoVersion = !Util.IsFullVersion();
        #endregion

        #region User Controls
        public BulkMigrationUsrCntrl m_bulkMigrationUsrCntrl;
        public DominoReader.LogonUserControl m_LogonUserControl;
        #endregion

        #region declare public veriable
        /// <summary>
        /// Checked first in MainForm_FormClosing. When true, the three .lnf files are deleted with
        /// no prompt, and Migration.xml is left in place.
        /// </summary>
        public bool m_bIsCompleted = false;
        /// <summary>
        /// Checked only when m_bIsCompleted is false. When true, closing kills processes named
        /// after this assembly instead of asking the user.
        /// </summary>
        public bool m_bIsCancel = false;
        /// <summary>
        /// Static, so every MainForm instance writes through the same logger. All catch blocks
        /// below log the exception message and then the stack trace as two separate entries.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("MainForm class");
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ImageList imageList;
        public System.Windows.Forms.MenuStrip mainMenu;
        public System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem aboutUsToolStripMenuItem;
        public System.Windows.Forms.PictureBox picHeader;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lotusNotesPasswordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importMSGToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activateProductToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerComponentToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem checkLogFileToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem viewReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preRequisiteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem folderMappingToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tbl_Main;
        public System.Windows.Forms.Panel pnlMainBody;
        private System.Windows.Forms.ToolStrip ToolStripMain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private PrinoVex.UIFramework.WelCome WelCome;
        internal System.Windows.Forms.ToolStripButton toolStrpHomeBtn;
        internal System.Windows.Forms.ToolStripButton toolStrpMigrationBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton Support;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton Helpbtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton Exit;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Read by WinForms when the window handle is created, so the extra styles apply to the
        /// handle the form starts with. WS_EX_COMPOSITED makes Windows paint the form and its child
        /// controls double-buffered, bottom to top.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // Turn on WS_EX_COMPOSITED
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                // Turn on WS_EX_LAYERED
                cp.ExStyle |= 0x00080000;
                return cp;
            }
        }

        #region MainForm.cs Main Methods

        /// <summary>
        /// Stays null until MainForm_Load creates it. The Lotus Notes password menu handler stores
        /// its value here.
        /// </summary>
        public ConfigureDetails m_objConfigureDtls = null;

        /// <summary>
        /// The order of steps matters: splash, then controls, then prerequisites, then the
        /// credential prompt, then the demo notice. Any exception in one step is logged and skips
        /// every later step, but the form is still constructed.
        /// </summary>
        public MainForm()
        {
            try
            {
                Splash splash = new Splash();
                splash.Show();
                // Pumps pending messages once so the splash can paint. The Sleep that follows
                // blocks the UI thread for the full five seconds.
                Application.DoEvents();
                Thread.Sleep(5000);
                splash.Close();

                // Designer controls such as toolStrpHomeBtn and picHeader do not exist before this
                // call, so the code below must run after it.
                InitializeComponent();

                checkPrerequisite(true);

                // Loads the executable's own .config file. If the ImpersonatedUserID key is
                // missing, the indexer returns null, and reading .Value throws into the catch
                // below.
                Configuration objConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                // An empty user ID means no impersonation account is configured yet, so the modal
                // credentials dialog is shown. Its result is not checked.
                if (objConfig.AppSettings.Settings["ImpersonatedUserID"].Value == "")
                {
                    ExchangeUserCredentials objExchangeCred = new ExchangeUserCredentials();
                    objExchangeCred.ShowDialog();
                }


                // Check the Active Version
                if (!Util.IsFullVersion())
                {
                    m_bIsDemoVersion = true;
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Demo Version allows only 5 NSF file or 5 Domino Server mailbox and 15 emails per folder to archive.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                }
                

                // Re-reads the setting from the objConfig snapshot loaded above. When a user ID is
                // present, Home starts disabled and header resizing is wired up.
                if (objConfig.AppSettings.Settings["ImpersonatedUserID"].Value != "")
                {
                    toolStrpHomeBtn.Enabled = false;
                    this.SizeChanged += new EventHandler(MainForm_SizeChanged);
                }
    }
    catch (Exception ex)
    {
        m_objLogFile.Error("MainForm Class -> MainForm()[Constructor] :: " + ex.Message);
        m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
    }
}

        private void objExchangeCred_BtnCancelEvent()
        {
        }
        /// <summary>
        /// Chooses the migration page. If Migration.xml exists in the startup folder and the user
        /// answers Yes, a FilterUsrCntrl is opened in resume mode. If they answer No, options open
        /// with "NsfToPst". With no file present, options open with "rbtnNsfToExchangeOnline".
        /// Answering No does not delete Migration.xml, so the question comes back on the next
        /// visit.
        /// </summary>
        private void loadMigratePage()
        {
            try
            {
                if (File.Exists(Path.Combine(Application.StartupPath, @"Migration.xml")))
                {
                    if (MessageBox.Show("Do you like to continue the interrupted migration process ?", MessageClass.strAppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        FilterUsrCntrl Dataview = new FilterUsrCntrl(this, true);
                        Dataview.Dock = System.Windows.Forms.DockStyle.Fill;
                        // Clear removes the previous page without disposing it, so the panel holds
                        // one page at a time. This is also why the designer's WelCome control can
                        // be added back later.
                        pnlMainBody.Controls.Clear();
                        pnlMainBody.Controls.Add(Dataview);
                    }
                    else
                    {
                        OptionUsrControls Options = new OptionUsrControls(this, m_bIsDemoVersion, "NsfToPst");
                        Options.Dock = System.Windows.Forms.DockStyle.Fill;
                        pnlMainBody.Controls.Clear();
                        pnlMainBody.Controls.Add(Options);
                    }
                }
                else
                {
                    OptionUsrControls Options = new OptionUsrControls(this, m_bIsDemoVersion, "rbtnNsfToExchangeOnline");
                    Options.Dock = System.Windows.Forms.DockStyle.Fill;
                    pnlMainBody.Controls.Clear();
                    pnlMainBody.Controls.Add(Options);
                }
                // Publishes this form through a static field so that code holding no form
                // reference can reach the main window.
                MessageClass.objMailForm = this;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MainForm Class -> loadMigratePage():: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// CheckOnce is true when called from the constructor and false when called from the
        /// Prerequisite menu item. The requisites asked for are file system access, Lotus Notes and
        /// NLSXBE.
        /// </summary>
        private void checkPrerequisite(bool CheckOnce)
        {
            try
            {
                // App Required - 1
                // (1) .NSF File Access
                Util.CheckPrerequisite(new Requisite() { AccessToFileSystem = true, LotusNotes = true, NLSXBE = true }, CheckOnce);
            
                // Lets the UI process messages queued while the check ran, before control returns
                // to the caller.
                System.Windows.Forms.Application.DoEvents();

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MainForm Class -> checkPrerequisite() " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #endregion

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            SetImage(picHeader);
        }

        private void SetImage(PictureBox pb)
        {
        }

        /// <summary>
        /// Sets the title suffix, and enables Activate Product only for the demo version. It then
        /// creates m_objConfigureDtls and registers Redemption with IsFormLoadCall true, so a
        /// successful or failed exit code shows no alert.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                #region SET APPLICATION TITLE
                if (m_bIsDemoVersion)
                {
                    this.Text = MessageClass.strAppTitle + " - Demo Version";
                    
                    activateProductToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.Text = MessageClass.strAppTitle + " - Full Version";
                    
                    activateProductToolStripMenuItem.Enabled = false;
                }
                #endregion
                m_objConfigureDtls = new ConfigureDetails();

                bool IsFormLoadCall = true;
                RegisterRedemption(IsFormLoadCall);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MainForm Class -> MainForm_Load() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        #region MainMenu Handlers
        private void aboutUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.ShowAboutUs(MessageClass.strAppName, MessageClass.strAppVersion, "http://www.product-vendor.example");
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Three paths. Completed deletes the .lnf working files. Cancelled kills the process.
        /// Otherwise the user must confirm; if they answer No, the close is cancelled. If they
        /// answer Yes, the .lnf files are deleted and Migration.xml is deleted too.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (m_bIsCompleted == true)
                {

                    if (File.Exists(Application.StartupPath + @"\MaintainBulkData.lnf"))
                    {
                        File.Delete(Application.StartupPath + @"\MaintainBulkData.lnf");
                    }
                    if (File.Exists(Application.StartupPath + @"\MaintainDominoData.lnf"))
                    {
                        File.Delete(Application.StartupPath + @"\MaintainDominoData.lnf");
                    }
                    if (File.Exists(Application.StartupPath + @"\FilterData.lnf"))
                    {
                        File.Delete(Application.StartupPath + @"\FilterData.lnf");
                    }

                }
                else if (m_bIsCancel == true)
                {
                    // Kills processes whose name matches this assembly's name. The close event is
                    // not cancelled on this path.
                    Util.FindAndKillProcess(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name);
                }
                else
                {
                    if (Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Are you sure, you like to close this application ?", PrinoVex.Gadgets.Choice.YESNO, PrinoVex.Gadgets.IconType.QUESTION) == DialogResult.No)
                    {
                        // Setting e.Cancel keeps the window open, and the return skips every file
                        // deletion.
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        if (File.Exists(Application.StartupPath + @"\MaintainBulkData.lnf"))
                        {
                            File.Delete(Application.StartupPath + @"\MaintainBulkData.lnf");
                        }
                        if (File.Exists(Application.StartupPath + @"\MaintainDominoData.lnf"))
                        {
                            File.Delete(Application.StartupPath + @"\MaintainDominoData.lnf");
                        }
                        if (File.Exists(Application.StartupPath + @"\FilterData.lnf"))
                        {
                            File.Delete(Application.StartupPath + @"\FilterData.lnf");
                        }
                        // to avoid resuming the interrupted migration
                        if (File.Exists(Path.Combine(Application.StartupPath, @"Migration.xml")))
                        {
                            File.Delete(Path.Combine(Application.StartupPath, @"Migration.xml"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MainForm Class -> MainForm_FormClosing() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        private void connectToDominoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void exportToPSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            help();
        }

        /// <summary>
        /// Stores the Notes ID password for later NSF reads. It relies on m_objConfigureDtls having
        /// been created in MainForm_Load.
        /// </summary>
        private void lotusNotesPasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The password is only kept here; a wrong one is refused when an NSF file is read with it.
                string strNotesPassword = Util.AskPassword(MessageClass.strAppTitle, "Enter the Lotus Notes ID password:");
                // A null result leaves any earlier password unchanged. Any non-null string,
                // including an empty one, replaces it.
                if (strNotesPassword != null)
                {
                    m_objConfigureDtls.m_strNotesPassword = strNotesPassword;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MainForm Class -> lotusNotesPasswordToolStripMenuItem_Click() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

       
        private void importMSGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                MailImportForm objMail = new MailImportForm();
                objMail.ShowDialog();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MainForm Class -> importMSGToolStripMenuItem_Click() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #endregion
       

        private void activateProductToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.ActivateProduct(MessageClass.strAppName);
        }

        /// <summary>
        /// Same registration as at startup, but IsFormLoadCall is false, so the user always sees
        /// the result.
        /// </summary>
        private void registerComponentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool IsFormLoadCall = false;
            RegisterRedemption(IsFormLoadCall);
        }

        /// <summary>
        /// Registers the COM component Redemption.dll from the startup folder by running regsvr32
        /// with no window and waiting for it to finish. The path is wrapped in quotes so that a
        /// startup folder containing spaces reaches regsvr32 as one argument.
        /// </summary>
        private void RegisterRedemption(bool IsFormLoadCall)
        {
            try
            {
                //Get the Redemption dll present in the runtime directory
                string dll = Path.Combine(Application.StartupPath, "Redemption.dll");

                // Call regsvr32.exe with /s (silent) - this prevents dialogs
                string args = "/s \"" + dll + "\"";

                Process pReg = new Process();

                pReg.StartInfo.FileName = "regsvr32.exe";
                pReg.StartInfo.Arguments = args;
                pReg.StartInfo.UseShellExecute = false;
                pReg.StartInfo.CreateNoWindow = true;
                pReg.StartInfo.RedirectStandardOutput = true;
                pReg.Start();

                // regsvr32 exits with 0 only when the component was registered.
                pReg.WaitForExit();
                int iExitCode = pReg.ExitCode;
                // Close releases the Process object only after ExitCode has been read; reading
                // ExitCode after Close would throw.
                pReg.Close();

                // The result alert appears only when the user chose Register Component from the
                // menu. At startup registration stays silent unless it throws.
                if (!IsFormLoadCall)
                {
                    // For example, an exit code of 3 produces "The component could not be
                    // registered (exit code 3)." An exit code of 0 produces the success text.
                    Util.ShowAlert(MessageClass.strAppTitle, iExitCode == 0 ? "Redemption API registered successfully." : "The component could not be registered (exit code " + iExitCode + ").");
                }

            }
            catch (System.Exception ex)
            {
                // Exceptions, for example regsvr32 failing to start, are shown as an alert even
                // during form load, unlike a non-zero exit code at startup.
                Util.ShowAlert(MessageClass.strAppTitle, ex.Message);
            }

        }

        private void checkLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmLog objFrmLog = new FrmLog();
            objFrmLog.ShowDialog();
        }

        private void viewReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ViewReportFrm ViewReport = new ViewReportFrm();
            ViewReport.ShowDialog();
        }

        private void preRequisiteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Passes false, unlike the constructor's startup call.
            checkPrerequisite(false);
        }

        private void folderMappingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FolderMapping folderMapping = new FolderMapping();
                folderMapping.ShowDialog();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MainForm Class -> folderMappingToolStripMenuItem_Click() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        #region New ToolStrip Controls

        /// <summary>
        /// Home and Migration are kept mutually exclusive: the button for the page being shown is
        /// disabled. This handler puts the designer-created WelCome instance back into the panel.
        /// </summary>
        private void toolStrpDashboardBtn_Click(object sender, EventArgs e)
        {
            toolStrpHomeBtn.Enabled = false;
            toolStrpMigrationBtn.Enabled = true;
            
            pnlMainBody.Controls.Clear();
            WelCome.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMainBody.Controls.Add(WelCome);
        }

        /// <summary>
        /// Same outcome as the welcome page's product link. Both disable Migration, enable Home and
        /// run loadMigratePage, so any resume prompt appears on every visit.
        /// </summary>
        private void toolStrpMigrationBtn_Click(object sender, EventArgs e)
        {
            toolStrpMigrationBtn.Enabled = false;
            toolStrpHomeBtn.Enabled = true;
            loadMigratePage();
        }

        private void WelCome_SendProductLinkEvent(object sender, LinkEventArgs e)
        {
            toolStrpMigrationBtn.Enabled = false;
            toolStrpHomeBtn.Enabled = true;
            loadMigratePage();
        }

        private void WelCome_SendHelpLinkEvent(object sender, LinkEventArgs e)
        {
            help();
        }

        #endregion

    
   

        /// <summary>
        /// Goes through MainForm_FormClosing like the menu Exit, so the same confirmation and
        /// cleanup apply.
        /// </summary>
        private void Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Help_Click(object sender, EventArgs e)
        {
            help();
        }

        private void Support_Click(object sender, EventArgs e)
        {
            // Starts IExplore.exe with the support page address as its argument. Any failure to
            // launch is not caught here.
            System.Diagnostics.Process.Start("IExplore.exe", "http://messenger.providesupport.com/messenger/support-desk.html");
        }

        /// <summary>
        /// Opens Help.pdf by a relative name through Help.ShowHelp, shared by the Contents menu
        /// item, the Help button and the welcome page's help link. Any exception is swallowed, so a
        /// missing file simply shows nothing.
        /// </summary>
        private void help()
        {
            try
            {
                Help.ShowHelp(this, "Help.pdf");
            }
            catch (Exception)
            {
            }
        }
    }
}

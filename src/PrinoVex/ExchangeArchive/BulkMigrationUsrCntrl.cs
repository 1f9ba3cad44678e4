/*
 * A step of a multi-step wizard, shown in the main form's body panel, that gathers NSF mail files
 * into a grid with a mailbox name, an account ID and a password per row, and which of these
 * columns are visible depends on the conversion option. Add File and Add Folder put each path into
 * three parallel stores: the grid, the selectedNSF dictionary and m_objSelNsfDataTable. Remove
 * takes each row out of all three at the same index, so these stores have to stay in step. Editing
 * a cell starts a directory lookup on a thread that is joined at once, and the row is then
 * underlined when the account exists and has a mailbox home server, or struck through in red when
 * it does not. Next checks the rows for the option in use, reads impersonation credentials from
 * the app settings and swaps in the filter step. createMigrationXmlFile later turns the table into
 * a manifest that marks each NSF as Pending.
 */
namespace PrinoVex.ExchangeArchive
{
    #region Namespace

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using System.DirectoryServices;
    using System.Xml;    
    using System.Text;    
    using log4net;
    using log4net.Config;
    using System.Configuration;
    using PrinoVex.ExportToExchange;

    #endregion

    public partial class BulkMigrationUsrCntrl : UserControl
    {
        /*----- Class Variables -----*/
        public delegate void AddInitialRowDelegate(string AddInitialRow);
        
        public delegate void UpdateDataGridControlDel(DataTable NSFTable);
        /// <summary>
        /// Has the same signature as startProgressBar, so contexMenuView can hand that method to
        /// Invoke and run it on the UI thread.
        /// </summary>
        public delegate void showProgressBar(BulkFormProgress objFormProgress, string nsfPath);
        /// <summary>
        /// The host form: its pnlMainBody swaps between wizard steps, and it keeps a reference back
        /// to this control once Next succeeds.
        /// </summary>
        private MainForm m_objMainForm = null;
        /// <summary>
        /// Replaced with a new manager each time View reads an NSF in startProgressBar.
        /// </summary>
        BulkNSFManager objBulkNsfManager;
        /// <summary>
        /// When true, the add handlers apply the count and size limits and Load disables Add
        /// Folder.
        /// </summary>
        private Boolean m_bIsDemoVersion = false;
        /// <summary>
        /// Set by checkMailBoxNames when any mailbox name holds a blocked character.
        /// ExportToPst_btn_Click clears it before each check and reads it afterwards.
        /// </summary>
        private bool m_bIsSpecialChar = false;
        /// <summary>
        /// Set by NSfGridView_CellEndEdit when another row already has the same mailbox name, and
        /// cleared at the start of every edit.
        /// </summary>
        private bool m_bIsDuplicate = false;
        /// <summary>
        /// Keys are the NSF paths, used for duplicate checks and for the empty-selection test on
        /// Next. ListDictionary.Add throws on a key that is already present, so each add path
        /// checks Contains or scans the grid first.
        /// </summary>
        ListDictionary selectedNSF = new ListDictionary();
        /// <summary>
        /// Becomes true once getImpersonatedUserID finds both settings, and nothing in this class
        /// sets it back to false.
        /// </summary>
        private Boolean m_isImpersonatedUserNameSpecified = false;
        private String m_impersonatedUserName = String.Empty;
        private String m_impersonatedUserPassword = String.Empty;
        
        /// <summary>
        /// Counts files accepted in demo mode, and Remove_btn_Click resets it to zero.
        /// </summary>
        private  int  m_iDemoPstCnt = 0;
        /// <summary>
        /// Holds the name of a CommonUtils.EnumConvSelected value. Some checks compare it after
        /// ToUpper and others compare it exactly, so it must hold the exact enum name.
        /// </summary>
        private string m_strOptionSelected = null;
        /// <summary>
        /// One static log4net logger shared by every instance; all catch blocks in this class write
        /// to it.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("BulkMigrationCntrl");
        /// <summary>
        /// One row per NSF added through the add buttons, holding the path, the mailbox name, the
        /// account ID and the Type ("File" or "Folder"). Row i is assumed to match grid row i.
        /// </summary>
        private DataTable m_objSelNsfDataTable = null;
        /// <summary>
        /// Created anew on each createMigrationXmlFile call and closed at the end of it.
        /// </summary>
        XmlTextWriter objManifestWriter = null;
        /// <summary>
        /// Written by getUserEntry on the lookup thread and read by NSfGridView_CellEndEdit after
        /// Join. True means the directory could not be queried, which is different from the user
        /// not being found.
        /// </summary>
        private bool m_isUserDirectoryEntryNotFound = false;
        /// <summary>
        /// The directory entry found for the last lookup. It is cleared before each lookup so that
        /// an earlier match cannot be reused.
        /// </summary>
        private DirectoryEntry m_result = null;
        public ExportFilterOptions ExportFilter;

        /// <summary>
        /// parameterized constructor
        /// </summary>
        /// <param name="p_objMainForm"></param>
        /// <param name="p_bIsDemo"></param>
        /// <param name="p_strOptionSelected"></param>
        public BulkMigrationUsrCntrl(MainForm p_objMainForm, Boolean p_bIsDemo, String p_strOptionSelected)
        {
            // Must run first, because every later line reads or changes grid columns and labels
            // that it creates.
            InitializeComponent();
            // Disables the log-file menu item on the host form while this step is shown; this
            // constructor is the only one here that does so.
            p_objMainForm.checkLogFileToolStripMenuItem.Enabled = false;
            // Both online options hide the mailbox-name column and show the path, account ID and
            // password columns.
            if (p_strOptionSelected == CommonUtils.EnumConvSelected.NsfToExchangeOnline.ToString() || p_strOptionSelected == CommonUtils.EnumConvSelected.DominoToExchangeOnline.ToString())
            {
                // For DominoToExchangeOnline the three add and remove buttons are disabled, so
                // rows can only come in through UpdateNSfDataGrid, and column 0 shows a mailbox
                // name instead of a path.
                if (p_strOptionSelected == CommonUtils.EnumConvSelected.DominoToExchangeOnline.ToString())
                {
                    NSfGridView.Columns[0].HeaderText = "Mailbox Name";
                    AddFolder_btn.Enabled = false;
                    AddNsf_btn.Enabled = false;
                    Remove_btn.Enabled = false;
                    lblBulkMigrationHeader.Text = "Step 3: Bulk Conversion for Domino to Exchange Archive";
                    label1.Visible = false;
                }
                // Column 1, the mailbox name, is hidden; columns 2 and 3 hold the account ID and
                // the password that Next and the cell handlers check.
                NSfGridView.Columns[0].Width = 290;
                NSfGridView.Columns[1].Visible = false;
                NSfGridView.Columns[2].Width = 250;
                NSfGridView.Columns[3].Width = 150;
            }
            else if (p_strOptionSelected == CommonUtils.EnumConvSelected.NsfToPst.ToString())
            {
                // For NsfToPst only the path column stays visible. Column 0 is widened to 840, so
                // the grid scrolls horizontally.
                NSfGridView.Columns[0].Width = 840;
                NSfGridView.Columns[1].Visible = false;
                NSfGridView.Columns[2].Visible = false;
                NSfGridView.Columns[3].Visible = false;
                lblBulkMigrationHeader.Text = "Step 2: Bulk Conversion for Lotus Notes to Microsoft Outlook.";
            }
            else
            {
                // Every other option, NsfToExchange among them, shows the path and an editable
                // mailbox name and hides the account and password columns.
                NSfGridView.Columns[1].Visible = true;
                NSfGridView.Columns[2].Visible = false;
                NSfGridView.Columns[3].Visible = false;
                lblBulkMigrationHeader.Text = "Step 2: Bulk Conversion for Lotus Notes to Microsoft Exchange Server.";
            }
            
            m_objMainForm = p_objMainForm;
            m_bIsDemoVersion = p_bIsDemo;
            // Loads the log4net settings from the application config file; the other constructor
            // does not make this call.
            log4net.Config.XmlConfigurator.Configure();
            // Remove stays disabled until an add handler has put at least one row in the grid.
            Remove_btn.Enabled = false;
            m_strOptionSelected = p_strOptionSelected;
            // The column order "NSF Name", "Mailbox Name", "Office365UserID" lines up with grid columns 0, 1
            // and 2. This matters because NSfGridView_CellEndEdit writes to the cell at the same
            // row and column index.
            m_objSelNsfDataTable = new DataTable();
            m_objSelNsfDataTable.Columns.Add("NSF Name", typeof(String));
            m_objSelNsfDataTable.Columns.Add("Mailbox Name", typeof(String));
            m_objSelNsfDataTable.Columns.Add("Office365UserID", typeof(String));
            m_objSelNsfDataTable.Columns.Add("Type", typeof(String));
        }

        /// <summary>
        /// parameterized constructor
        /// </summary>
        /// <param name="p_objMainForm"></param>
        /// <param name="p_strOptionSelected"></param>
        public BulkMigrationUsrCntrl(MainForm p_objMainForm,String p_strOptionSelected)
        {
            // This constructor sets no demo flag, configures no logging and builds no selection
            // table, so m_bIsDemoVersion stays false and m_objSelNsfDataTable stays null.
            InitializeComponent();

            // Only NsfToExchangeOnline gets the online layout here; any other option that is not
            // NsfToPst falls into the mailbox-name layout.
            if (p_strOptionSelected == CommonUtils.EnumConvSelected.NsfToExchangeOnline.ToString())
            {
                NSfGridView.Columns[0].Width = 290;
                NSfGridView.Columns[1].Visible = false;
                NSfGridView.Columns[2].Width = 250;
                NSfGridView.Columns[3].Width = 150;
                lblBulkMigrationHeader.Text = "Step 2: Bulk Conversion for Lotus Notes to Office 365.";
            }
            else if (p_strOptionSelected == CommonUtils.EnumConvSelected.NsfToPst.ToString())
            {
                NSfGridView.Columns[0].Width = 840;
                NSfGridView.Columns[1].Visible = false;
                NSfGridView.Columns[2].Visible = false;
                NSfGridView.Columns[3].Visible = false;
                lblBulkMigrationHeader.Text = "Step 2: Bulk Conversion for Lotus Notes to Microsoft Outlook.";
            }
            else
            {
                NSfGridView.Columns[1].Visible = true;
                NSfGridView.Columns[2].Visible = false;
                NSfGridView.Columns[3].Visible = false;
                lblBulkMigrationHeader.Text = "Step 2: Bulk Conversion for Lotus Notes to Microsoft Exchange Server.";
            }

            m_objMainForm = p_objMainForm;
            m_strOptionSelected = p_strOptionSelected;
        }
        
        /// <summary>
        /// Update DataGridView with PST Table info
        /// </summary>
        /// <param name="p_objDataTable">Data Table</param>
        internal void UpdateNSfDataGrid(DataTable p_dataTable)
        {

            try
            {
                // A null table adds nothing and leaves the grid as it is.
                if (p_dataTable != null)
                {
                    // Counts accepted rows when the build is not a full version. Rows 1 to 5 are
                    // added, and the sixth makes cnt reach 6 and ends the loop, so at most five
                    // rows get in.
                    int cnt = 0;
                    foreach (DataRow dbRow in p_dataTable.Rows)
                    {
                        if (dbRow[0] != null && dbRow[1] != null && dbRow[2] !=null)
                        {
                            if (!PrinoVex.Gadgets.Util.IsFullVersion())
                            {
                                cnt++;
                                if (cnt >= 6)
                                    break;
                            }
                            // Puts the path in column 0, blanks in the mailbox, account and
                            // password columns, and dbRow[1] and dbRow[2] in the hidden
                            // notesSession and notesDatabase columns.
                            NSfGridView.Rows.Add(dbRow[0].ToString(), "", "", "", dbRow[1], dbRow[2]);
                            // A path that is already in selectedNSF makes Add throw; the catch
                            // logs it and ends the loop, so rows after it are not added.
                            selectedNSF.Add(dbRow[0].ToString(), dbRow[0].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : UpdateNSfDataGrid() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class : UpdateNSfDataGrid() : " + ex.StackTrace);
            }
        }
        
        /// <summary>
        /// Convert Export To Pst button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportToPst_btn_Click(object sender, EventArgs e)
        {
            bool isFount = false;
            try
            {
                // Publishes this grid through ObjectHolder so that later steps can read the same
                // rows, the password column among them.
                ObjectHolder.nsfUserIdAndPassGridView = this.NSfGridView;
                // With nothing selected, the only result is an error alert.
                if (selectedNSF.Count == 0)
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Please select NSF file(s) to proceed further.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                    return;
                }

                // For the online options each row needs a value in column 0 (the path) and column
                // 2 (the account ID); column 1 is skipped because it is hidden in that layout.
                if (m_strOptionSelected.ToUpper() == CommonUtils.EnumConvSelected.DominoToExchangeOnline.ToString().ToUpper() || m_strOptionSelected.ToUpper() == CommonUtils.EnumConvSelected.NsfToExchangeOnline.ToString().ToUpper())
                {
                    Hashtable ht = new Hashtable();
                    foreach (DataGridViewRow gridRow in ObjectHolder.nsfUserIdAndPassGridView.Rows)
                    {
                        // i runs over 0, 1 and 2, so the password column 3 is never checked here.
                        for (int i = 0; i < 3; i++)
                        {
                            if (i != 1)
                            {
                                if (gridRow.Cells[i].Value == null)
                                {
                                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Please enter the sAMAccountName in the table corresponding to each NSF.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);

                                    return;
                                }

                                if (gridRow.Cells[i].Value.ToString() == "")
                                {
                                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Please enter the sAMAccountName in the table corresponding to each NSF.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);

                                    return;
                                }
                                // Account IDs must be unique across rows. Hashtable compares keys
                                // case-sensitively, so "user01" and "USER01" both pass.
                                if (i == 2)
                                {
                                    if (!ht.ContainsKey(gridRow.Cells[i].Value.ToString()))
                                    {
                                        ht.Add(gridRow.Cells[i].Value.ToString(), gridRow.Cells[i].Value.ToString());
                                    }
                                    else
                                    {
                                        PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Duplicate sAMAccountName in the table.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);

                                        return;
                                    }
                                }

                            }
                        }

                        // NSfGridView_CellEndEdit underlines a row whose account was found with a
                        // home server, so one underlined row is enough to set isFount.
                        if (gridRow.DefaultCellStyle.Font.Style == System.Drawing.FontStyle.Underline)
                        {
                            isFount = true;
                        }
                    }
                    // Raised only when not a single row in the grid passed the directory check.
                    if (!isFount)
                    {
                        PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Please enter the correct sAMAccountName.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                        return;
                    }
                }
                else if (m_strOptionSelected == CommonUtils.EnumConvSelected.NsfToExchange.ToString())
                {
                    // Each NSF needs a mailbox name without spaces or special characters.
                    m_bIsSpecialChar = false;
                    // checkMailBoxNames returns true when a name is empty and sets
                    // m_bIsSpecialChar when a name has a blocked character, so either case stops
                    // Next.
                    if (checkMailBoxNames() || m_bIsSpecialChar)
                    {
                        PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Please enter a mailbox name without spaces or special characters for each NSF.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                        return;
                    }
                }
                // Every option reaches this point, NsfToPst included, and needs both impersonation
                // settings before the step can change.
                getImpersonatedUserID();

                // When credentials are missing, getImpersonatedUserID has already shown an alert
                // and this control stays on screen.
                if (m_isImpersonatedUserNameSpecified)
                {
                    // Clearing the panel removes this control from view without disposing it, and
                    // the new filter step receives the impersonation credentials.
                    m_objMainForm.pnlMainBody.Controls.Clear();
                    FilterUsrCntrl objFilterUsrCntrl = new FilterUsrCntrl(m_bIsDemoVersion, m_strOptionSelected, this.m_objMainForm);

                    objFilterUsrCntrl.m_impersonatedUserName = m_impersonatedUserName;
                    objFilterUsrCntrl.m_impersonatedUserPassword = m_impersonatedUserPassword;
                    objFilterUsrCntrl.Dock = DockStyle.Fill;
                    m_objMainForm.pnlMainBody.Controls.Add(objFilterUsrCntrl);
                    // Lets the host form reach this instance again, for example to call the
                    // internal createMigrationXmlFile.
                    m_objMainForm.m_bulkMigrationUsrCntrl = this;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class -> btnNextClick() [ExportToPst_btn_Click]:  On " + ex.Message);
            }
        }
        /// <summary>
        /// get impersonated user id from config
        /// </summary>
        private void getImpersonatedUserID()
        {
            try
            {
                // Both settings are compared with the empty string. When either one is empty the
                // alert shows and the flag keeps its value, and any exception is ignored.
                if (ConfigurationManager.AppSettings["ImpersonatedUserID"] != "" && ConfigurationManager.AppSettings["ImpersonatedUserPassword"] != "")
                {
                    m_impersonatedUserName = ConfigurationManager.AppSettings["ImpersonatedUserID"];
                    m_impersonatedUserPassword = ConfigurationManager.AppSettings["ImpersonatedUserPassword"];
                    m_isImpersonatedUserNameSpecified = true;
                }
                else
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Missing impersonated user credentials. Please reinstall the application.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Add Nsf into Datagridview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddNsf_btn_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is set up again on every click, and clearing FileName keeps the last
                // choice from being offered again.
                openNsfFileDialog.Multiselect = true;
                openNsfFileDialog.FileName = "";
                openNsfFileDialog.DefaultExt = ".nsf";
                openNsfFileDialog.Filter = "NSF Files (*.nsf)|*.nsf";
                if (openNsfFileDialog.ShowDialog(this) == DialogResult.Cancel)
                    return;

                // Each chosen file goes through the demo limits, if they apply, and is then added
                // when its path is not already in selectedNSF.
                foreach (string path in openNsfFileDialog.FileNames)
                {
                    if (m_bIsDemoVersion)
                    {
                        FileInfo objFileInfo = new FileInfo(path);
                        long bytes = objFileInfo.Length;
                        // SzLimit comes from the app settings and is compared in bytes with the
                        // file length.
                        long szLimit = Convert.ToInt64(ConfigurationManager.AppSettings.Get("SzLimit"));
                        // In demo mode a duplicate ends the whole handler, so files later in the
                        // same selection are not added.
                        if (selectedNSF.Contains(path))
                        {
                            PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Selected NSF file is already present in the list.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                            return;
                        }
                        // The size and single-file limits apply to every option except
                        // NsfToExchangeOnline, which has its own limit of five files below.
                        if (m_strOptionSelected.ToUpper() != CommonUtils.EnumConvSelected.NsfToExchangeOnline.ToString().ToUpper())
                        {
                            if (bytes >= szLimit)
                            {
                                PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Demo version limitation : Allow NSF file having size less than 500 MB.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                                return;
                            }
                                // The counter goes up before the check. With an empty grid the
                                // first file gives 1 and is added; the second gives 2, and the
                                // alert returns.
                                m_iDemoPstCnt++;
                                if (m_iDemoPstCnt > 1 || (NSfGridView.Rows.Count == 1))
                                {
                                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Demo version limitation : Allow only 1 NSF file to archive.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                                    this.Remove_btn.Enabled = true;
                                    return;
                                }
                            
                        }
                        else
                        {
                            // The NsfToExchangeOnline demo limit: the sixth file gives a counter
                            // of 6, and a grid that already holds 5 rows turns away any further
                            // file.
                            m_iDemoPstCnt++;
                                if (m_iDemoPstCnt > 5 || NSfGridView.Rows.Count == 5)
                                {
                                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Demo version allows only 5 NSF file to archive.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                                    this.Remove_btn.Enabled = true;
                                    return;
                                }
                            
                        }
                    }
                    
                    {
                        // Outside demo mode a duplicate is skipped without an alert and the loop
                        // carries on.
                        if (!selectedNSF.Contains(path))
                        {
                            FileInfo file = new FileInfo(path);
                            // The online layout hides column 1, so only the path is put in the
                            // grid; the other layouts also fill in the file name as the mailbox
                            // name.
                            if (m_strOptionSelected == CommonUtils.EnumConvSelected.NsfToExchangeOnline.ToString())
                            {
                                
                                NSfGridView.Rows.Add(path);
                            }
                            else
                            {
                                
                                NSfGridView.Rows.Add(path, Path.GetFileNameWithoutExtension(path));
                            }
                            // The dictionary and the table get their rows in the same order as the
                            // grid, which keeps row indexes aligned for Remove_btn_Click.
                            selectedNSF.Add(path, Path.GetFileNameWithoutExtension(path));
                            m_objSelNsfDataTable.Rows.Add(path, Path.GetFileNameWithoutExtension(path), null, "File");
                        }
                    }
                }
                // Also runs when every chosen file was a duplicate.
                this.Remove_btn.Enabled = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : AddNsf_btn_Click() :  On " + ex.StackTrace + ex.Message);
            }
        }
        
        /// <summary>
        /// Browse Directory to Add NSF in Datagridview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddFolder_btn_Click(object sender, EventArgs e)
        {
            try
            {                
                // The dialog result is not checked, and an empty SelectedPath ends the handler.
                NSFFolderBrowserDialog.ShowDialog();
                if (NSFFolderBrowserDialog.SelectedPath == "")
                {
                    return;
                }
                string path = NSFFolderBrowserDialog.SelectedPath;
                // Searches the chosen folder and all its subfolders for *.nsf files.
                string[] fileNames = System.IO.Directory.GetFiles(path, "*.nsf", System.IO.SearchOption.AllDirectories);

                foreach (string filePath in fileNames)
                {
                    bool alreadyAdded = false;
                    // Duplicates are found by comparing column 0 of every grid row with the path;
                    // a duplicate shows an alert and the scan moves on to the next file.
                    foreach (DataGridViewRow gridRow in this.NSfGridView.Rows)
                    {
                        if (gridRow.Cells[0].Value.ToString() == filePath)
                        {
                            alreadyAdded = true;
                        }
                    }
                    if (alreadyAdded)
                    {
                        PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "NSF file named \"" + filePath + "\" is already present in the list.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    }
                    else
                    {
                        FileInfo file = new FileInfo(filePath);
                        // Always adds the file name as the mailbox name, whatever the option is.
                        NSfGridView.Rows.Add(filePath, Path.GetFileNameWithoutExtension(filePath));
                        selectedNSF.Add(filePath, Path.GetFileNameWithoutExtension(filePath));
                        // The Type "Folder" goes into the manifest as DestFileType.
                        m_objSelNsfDataTable.Rows.Add(filePath, Path.GetFileNameWithoutExtension(filePath), null, "Folder");
                    }
                }
                this.Remove_btn.Enabled = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : AddFolder_btn_Click() :  On " + ex.StackTrace + ex.Message);
            }
        }
        
        /// <summary>
        /// Remove selected NSF From DatagridView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Remove_btn_Click(object sender, EventArgs e)
        {
            try
            {
                // Row indexes are collected before anything is deleted, because removing a row
                // changes which rows are selected.
                ArrayList alItemsToRemove = new ArrayList();

                for (int iRow = 0; iRow < NSfGridView.SelectedRows.Count; iRow++)
                {
                    alItemsToRemove.Add(NSfGridView.SelectedRows[iRow].Index);
                }

                // Walking from the last row up means a removal never moves a row still to be
                // checked. With rows 1 and 3 of 5 selected, row 3 goes first and row 1 keeps its
                // index.
                for (int iRow = NSfGridView.Rows.Count - 1; iRow >= 0; iRow--)
                {
                    DataGridViewRow dgRow = NSfGridView.Rows[iRow];
                    if (alItemsToRemove.Contains(iRow))
                    {
                        String nsfPath = dgRow.Cells[0].Value as string;
                        // The path in column 0 is the key in selectedNSF, and the table row is
                        // removed at the same index as the grid row.
                        selectedNSF.Remove(nsfPath);

                        NSfGridView.Rows.RemoveAt(iRow);
                        m_objSelNsfDataTable.Rows.RemoveAt(iRow);
                        NSfGridView.Refresh();
                    }
                }

                this.NSfGridView.Refresh();
                // Once the grid is empty, Remove is disabled again.
                if (this.NSfGridView.Rows.Count == 0)
                {
                    Remove_btn.Enabled = false;
                    clearDataGrid();
                }

                

                // The demo counter drops to zero after any removal, however many rows are left.
                if (m_bIsDemoVersion)
                {
                    m_iDemoPstCnt = 0;
               }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : Remove_btn_Click() :  On " + ex.StackTrace + ex.Message);
            }
        }
        
        /// <summary>
        /// Clear GridView
        /// </summary>
        public void clearDataGrid()
        {
            try
            {
                DataTable dt = new DataTable();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : ClearDataGrid() :  On " + ex.StackTrace + ex.Message);
            }
        }
        
        /// <summary>
        /// Clicking the heading panel enables Remove, even when the grid is empty.
        /// </summary>
        private void pnlBulkMigrationHeading_Click(object sender, EventArgs e)
        {
            this.Remove_btn.Enabled = true;
        }

        /// <summary>
        /// Previous Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // For DominoToExchangeOnline the saved log-on control is put back when it exists;
            // every other case builds a new option step with the same demo flag and option.
            if (m_objMainForm.m_LogonUserControl != null && m_strOptionSelected.ToUpper() == CommonUtils.EnumConvSelected.DominoToExchangeOnline.ToString().ToUpper())
            {
                m_objMainForm.pnlMainBody.Controls.Clear();
                m_objMainForm.pnlMainBody.Controls.Add(m_objMainForm.m_LogonUserControl);
            }
            else
            {
                m_objMainForm.pnlMainBody.Controls.Clear();
                OptionUsrControls objOptionUsrControls = new OptionUsrControls(m_objMainForm, m_bIsDemoVersion, m_strOptionSelected);
                objOptionUsrControls.Dock = DockStyle.Fill;
                m_objMainForm.pnlMainBody.Controls.Add(objOptionUsrControls);
            }
        }
        
        /// <summary>
        /// Event call on context meny click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void View_NsfContextMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // Takes the path from the first selected row. With no row selected the indexer
                // throws and the catch logs it.
                string nsfPath = NSfGridView.SelectedRows[0].Cells[0].Value as string;
                // The handlers are taken off before they are added, so each run calls them once.
                // RunWorkerAsync throws while a run is still going, and the catch logs it.
                loadNSFThread.DoWork -= new DoWorkEventHandler(loadNSFThread_DoWork);
                loadNSFThread.ProgressChanged -= new ProgressChangedEventHandler(loadNSFThread_ProgressChanged);
                loadNSFThread.DoWork += new DoWorkEventHandler(loadNSFThread_DoWork);
                loadNSFThread.ProgressChanged += new ProgressChangedEventHandler(loadNSFThread_ProgressChanged);
                // The path is passed as the worker argument and read back in loadNSFThread_DoWork.
                loadNSFThread.RunWorkerAsync(nsfPath);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : View_NsfContextMenu_Click :  On " + ex.StackTrace + ex.Message);
            }
        }
        /// <summary>
        /// Loading NSF Files 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loadNSFThread_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The argument is the path string given to RunWorkerAsync.
                String nsfPath = (String)e.Argument;
                contexMenuView(nsfPath);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : loadNSFThread_DoWork :  On " + ex.StackTrace + ex.Message);
            }

        }
        /// <summary>
        /// Attached for every View run, but this handler does nothing.
        /// </summary>
        private void loadNSFThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Called on the worker thread. It creates the progress form and uses Invoke to run
        /// startProgressBar on the UI thread, so the NSF read itself runs on the UI thread.
        /// </summary>
        public void contexMenuView(string nsfPath)
        {
            try
            {
                Application.DoEvents();
                BulkFormProgress frProgress = new BulkFormProgress();
                showProgressBar showProgress = new showProgressBar(startProgressBar);
                // Invoke blocks the worker until startProgressBar has returned, so the worker
                // finishes only after the read.
                this.Invoke(showProgress, new object[] { frProgress, nsfPath });
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : contexMenuView :  On " + ex.StackTrace + ex.Message);
            }
        }

        /// <summary>
        /// Runs on the UI thread. It shows the progress form, reads the NSF, steps the bar and
        /// status text, and then closes the form, with DoEvents keeping the window painted between
        /// steps.
        /// </summary>
        private void startProgressBar(BulkFormProgress f_objProgressForm, string nsfPath)
        {
            try
            {
                Application.DoEvents();
                // The progress form is owned by this control, and disabling the control blocks
                // grid input until the read ends.
                f_objProgressForm.Show(this);
                this.Enabled = false;
                f_objProgressForm.progressStatus.Value = 25;
                Application.DoEvents();

                BulkNSFClass objNSFStruct = null;
                String nsfName = null;
                string[] splitString = null;
                // The last part after the final backslash becomes the name shown, so
                // "C:\mail\a.nsf" shows as "a.nsf".
                splitString = nsfPath.Split('\\');
                nsfName = splitString[splitString.Length - 1];
                // The manager gets this control as its argument, and ReadNsf returns a structure
                // holding mail, contact, calendar and to-do tables.
                objBulkNsfManager = new BulkNSFManager(this);

                objNSFStruct = objBulkNsfManager.ReadNsf(nsfPath);
                     DataTable mailNSFTable = objNSFStruct.objMailTable;
                     DataTable contactNSFTable = objNSFStruct.objContactsTable;
                     DataTable calenderNSFTable = objNSFStruct.objCalenderTable;
                     DataTable toDoNSFTable = objNSFStruct.objToDoTable;
                 Application.DoEvents();
                     // The folder labels and the 50, 75 and 100 values are set only after ReadNsf
                     // has returned.
                     f_objProgressForm.Mailbox.Text = nsfName;
                     f_objProgressForm.Folder.Text = "Mail Folder";
                     Application.DoEvents();
                 f_objProgressForm.progressStatus.Value = 50;
                 Application.DoEvents();

                     f_objProgressForm.Folder.Text = "Contact Folder";
                     Application.DoEvents();
                 f_objProgressForm.progressStatus.Value = 75;
                 Application.DoEvents();

                     f_objProgressForm.Folder.Text = "Calendar Folder";
                     Application.DoEvents();
                 f_objProgressForm.progressStatus.Value = 100;
                 Application.DoEvents();

                     f_objProgressForm.Folder.Text = "ToDo Folder";
                     Application.DoEvents();
                     f_objProgressForm.Folder.Text = " ";
                 // Enabling the control again before closing the progress form gives input back to
                 // the grid.
                 this.Enabled = true;
                 f_objProgressForm.Close();
                 Application.DoEvents();

            }
            catch (Exception ex)
            {
                // When the read fails, the control is enabled again and the progress form closed,
                // so the user is not left with a disabled step.
                m_objLogFile.Error("Main Form : startProgressBar :  On " + ex.StackTrace + ex.Message);
                this.Enabled = true;
                f_objProgressForm.Close();
            }
        }
        /// <summary>
        /// Close button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the whole host form, not just this step.
            m_objMainForm.Close();
        }
        /// <summary>
        /// Cell End edit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NSfGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Both flags are cleared for each edit, so they describe only the cell just edited.
            m_bIsDuplicate = false;
            m_bIsSpecialChar = false;
            try
            {
                // An empty or null cell skips the table update, the lookup and any row styling.
                if (NSfGridView.CurrentCell.Value == null || NSfGridView.CurrentCell.Value.ToString() == "")
                {
                    return;
                }
                // An edit in column 1 is compared with the mailbox name of every other row. A
                // match shows an alert and sets m_bIsDuplicate.
                if (NSfGridView.CurrentCell.ColumnIndex == 1)//To Check Duplicates in Cell
                {
                    foreach (DataGridViewRow gridRow in NSfGridView.Rows)
                    {
                        if (gridRow.Cells[1].Value != null && gridRow.Cells[1].Value.ToString() == NSfGridView.CurrentCell.Value.ToString() && gridRow.Index != NSfGridView.CurrentCell.RowIndex)
                        {
                            m_bIsDuplicate = true;
                            PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Mailbox named \"" + NSfGridView.CurrentCell.Value.ToString() + "\" already present in the list.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                            break;
                        }
                    }
                }
                // m_bIsSpecialChar was cleared at entry, so the write depends only on the column
                // and the option. Column 3 of the grid is the password, but column 3 of the table
                // is Type, so skipping it keeps Type as "File" or "Folder".
                if (NSfGridView.CurrentCell.ColumnIndex != 3 && !m_bIsSpecialChar && m_strOptionSelected.ToUpper() != CommonUtils.EnumConvSelected.DominoToExchangeOnline.ToString().ToUpper())
                {
                    m_objSelNsfDataTable.Rows[NSfGridView.CurrentCell.RowIndex][NSfGridView.CurrentCell.ColumnIndex] = NSfGridView.CurrentCell.Value.ToString();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class -> NSfGridView_CellEndEdit() : " + ex.Message + "Stack Strace : " + ex.StackTrace);
            }
            try
            {
                // This second pass styles the row after the directory lookup and has its own
                // catch, so a failed table write does not stop it.
                if (NSfGridView.CurrentCell.Value == null)
                {
                    return;
                }
                // Skips the directory lookup for empty text, for the text "<Enter Mailbox
                // Name>" and for column 3, the password.
                if (NSfGridView.CurrentCell.Value.ToString() == "" || NSfGridView.CurrentCell.Value.ToString() == "<Enter Mailbox Name>" || NSfGridView.CurrentCell.ColumnIndex == 3)
                {
                    return;
                }
                bool result = false;
                // Cleared so that only the lookup just run can set a match.
                m_result = null;

                if (!string.IsNullOrEmpty(NSfGridView.CurrentCell.Value.ToString()))
                {
                    // getUserEntry runs on a new thread, and Join waits for it, so both m_result
                    // and m_isUserDirectoryEntryNotFound are set before they are read.
                    Thread thread = new Thread(new ParameterizedThreadStart(getUserEntry));
                    thread.Start(NSfGridView.CurrentCell.Value.ToString());
                    thread.Join();

                }
                // Set when the directory query threw, and not when the user simply does not exist,
                // which instead leads to the strike-out below.
                if (m_isUserDirectoryEntryNotFound)
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Unable to connect Active Directory, The specified domain either does not exist or could not be contacted.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                    return;
                }
                // The entry counts as a match only when its sAMAccountName equals the typed text,
                // ignoring case, and it has a msExchHomeServerName.
                if (m_result != null)
                {
                    string strUserID = null; string exchangeServerName = null;
                    String strEmailAdress = NSfGridView.CurrentCell.Value.ToString();
                    if (m_result.Properties["sAMAccountName"].Value != null)
                    {
                        strUserID = m_result.Properties["sAMAccountName"].Value.ToString();
                    }
                    if (m_result.Properties["msexchhomeservername"].Value != null)
                    {
                        exchangeServerName = m_result.Properties["msexchhomeservername"].Value.ToString();
                    }
                    // For example, typing "user01" matches the sAMAccountName "USER01". Without a
                    // home server the row still gets the strike-out, after an alert.
                    if (!string.IsNullOrEmpty(strUserID) && strEmailAdress.ToUpper() == strUserID.ToUpper())
                    {
                        if (!string.IsNullOrEmpty(exchangeServerName))
                        {
                            result = true;
                        }
                        else
                        {
                            PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "User " + strUserID + " does not have mailbox.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                        }
                    }
                }
                // Next treats an underlined row as verified.
                if (result)
                {
                    DataGridViewCellStyle style = new DataGridViewCellStyle();
                    style.Font = new Font(NSfGridView.Font, FontStyle.Underline);
                    NSfGridView.Rows[NSfGridView.CurrentCell.RowIndex].DefaultCellStyle = style;
                }
                else
                {
                    // Used when there is no entry, the name differs, or no home server is set.
                    DataGridViewCellStyle style = new DataGridViewCellStyle();
                    style.Font = new Font(NSfGridView.Font, FontStyle.Strikeout);
                    // Mono draws no strike-out, so the refused row is shown in red as well.
                    style.ForeColor = Color.Red;
                    NSfGridView.Rows[NSfGridView.CurrentCell.RowIndex].DefaultCellStyle = style;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ImportToMailBoxUsrCntrl class dgViewForPSTColl_CellEndEdit() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }
        /// <summary>
        /// Check User in AD
        /// </summary>
        /// <param name="uName"></param>
        private void getUserEntry(object uName)
        {

            try
            {
                // Runs on the thread started in NSfGridView_CellEndEdit, and its results are left
                // in the fields instead of a return value.
                string strUserName = (string)uName;
                // Cleared at the start so that each lookup reports only its own failure.
                m_isUserDirectoryEntryNotFound = false;

                DirectoryEntry rootDSE = null;
                // Reads defaultNamingContext from rootDSE to build the LDAP path of the current
                // domain, which becomes the search root.
                DirectoryEntry dsearcherEntry = new DirectoryEntry("LDAP://rootDSE");
                if (dsearcherEntry.Properties["defaultNamingContext"].Value != null)
                {
                    rootDSE = new DirectoryEntry("LDAP://" + dsearcherEntry.Properties["defaultNamingContext"].Value);
                }
                DirectorySearcher dSearcher = new DirectorySearcher(rootDSE);
                // The typed name is escaped before it is put into the filter. For example, "a*b"
                // becomes "(&(objectClass=USER)(sAMAccountName=a\2ab))".
                dSearcher.Filter = "(&(objectClass=USER)(sAMAccountName=" + escapeLdapFilterValue(strUserName) + "))";
                if (dSearcher != null)
                {
                    // FindOne runs the query once for the test and again to get the entry; when
                    // nothing is found, m_result stays null.
                    if (dSearcher.FindOne() != null)
                    {
                        m_result = dSearcher.FindOne().GetDirectoryEntry();
                    }
                }
                
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // COM errors and every other exception alike set the flag, which CellEndEdit
                // reports as a failure to reach the directory.
                m_objLogFile.Error("ImportToMailBoxUsrCntrl class getUserEntry() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                m_isUserDirectoryEntryNotFound = true;

            }
            catch (Exception exce)
            {
                m_objLogFile.Error("ImportToMailBoxUsrCntrl class getUserEntry() :Search AD if user exist" + exce.Message);
                m_objLogFile.Error("Stack Strace ::" + exce.StackTrace);                
                m_isUserDirectoryEntryNotFound = true;
            }
        }
        /// <summary>
        /// Escape special characters of a value used in an LDAP search filter
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string escapeLdapFilterValue(string value)
        {
            // Null and empty input come back unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Each of backslash, asterisk, parentheses and NUL becomes a backslash followed by its
            // two-digit hex code, and every other character is copied as it is. For example,
            // "a(b)" becomes "a\28b\29".
            StringBuilder escaped = new StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\':
                        escaped.Append("\\5c");
                        break;
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(ch);
                        break;
                }
            }
            return escaped.ToString();
        }
        /// <summary>
        /// If Mailbox name has Unwanted characters
        /// </summary>
        /// <returns></returns>
        private bool checkMailBoxNames()
        {
            // Becomes true when any mailbox name is empty; m_bIsSpecialChar reports blocked
            // characters separately.
            bool isEmpty = false;
            try
            {
                foreach (DataGridViewRow gridRow in NSfGridView.Rows)//To Check Value of Cell should not be empty
                {
                    // A null cell value makes ToString throw, and the catch returns true, so such
                    // a row counts as empty.
                    if (gridRow.Cells[1].Value.ToString() == null || gridRow.Cells[1].Value.ToString() == "")
                    {
                        isEmpty = true;
                    }
                    // Letters, digits and underscore pass the check. "sales_01" passes, while
                    // "sales 01" or "sales.01" sets m_bIsSpecialChar.
                    if (gridRow.Cells[1].Value.ToString().Contains(" ") || gridRow.Cells[1].Value.ToString().Contains("<") ||
                     gridRow.Cells[1].Value.ToString().Contains(">") ||
                     gridRow.Cells[1].Value.ToString().Contains("@") ||
                     gridRow.Cells[1].Value.ToString().Contains("#") ||
                     gridRow.Cells[1].Value.ToString().Contains("$") ||
                     gridRow.Cells[1].Value.ToString().Contains("%") ||
                     gridRow.Cells[1].Value.ToString().Contains("&") ||
                     gridRow.Cells[1].Value.ToString().Contains("*") ||
                     gridRow.Cells[1].Value.ToString().Contains("(") ||
                     gridRow.Cells[1].Value.ToString().Contains(")") ||
                     gridRow.Cells[1].Value.ToString().Contains("-") ||
                     gridRow.Cells[1].Value.ToString().Contains("^") ||
                     gridRow.Cells[1].Value.ToString().Contains("/") ||
                     gridRow.Cells[1].Value.ToString().Contains("\\") ||
                     gridRow.Cells[1].Value.ToString().Contains("`") ||
                     gridRow.Cells[1].Value.ToString().Contains("~") ||
                     gridRow.Cells[1].Value.ToString().Contains(",") ||
                     gridRow.Cells[1].Value.ToString().Contains(".") ||
                     gridRow.Cells[1].Value.ToString().Contains("[") ||
                     gridRow.Cells[1].Value.ToString().Contains("]") ||
                     gridRow.Cells[1].Value.ToString().Contains("{") ||
                     gridRow.Cells[1].Value.ToString().Contains("}") ||
                     gridRow.Cells[1].Value.ToString().Contains(";"))
                    {
                        m_bIsSpecialChar = true;
                    }

                }
                // Every row is scanned, even after the first empty name is found.
                return isEmpty;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class -> checkMailBoxNames() : " + ex.Message);
                isEmpty = true;
                return isEmpty;
            }
        }

        /// <summary>
        /// Create Manifest File
        /// </summary>
        internal void createMigrationXmlFile()
        {
            try
            {
                // Writes Migration.xml in the application startup folder in UTF-8, replacing any
                // earlier file, and the document is declared standalone.
                objManifestWriter = new XmlTextWriter(Path.Combine(Application.StartupPath, "Migration.xml"), Encoding.UTF8);
                objManifestWriter.WriteStartDocument(true);
                objManifestWriter.WriteStartElement("Migrator");
                // The root gets a Type attribute only for NsfToPst, NsfToExchange and
                // NsfToExchangeOnline; DominoToExchangeOnline writes the root without one.
                if (m_strOptionSelected == CommonUtils.EnumConvSelected.NsfToPst.ToString())
                    objManifestWriter.WriteAttributeString("Type", "NsfToPst");
                else if (m_strOptionSelected == CommonUtils.EnumConvSelected.NsfToExchange.ToString())
                    objManifestWriter.WriteAttributeString("Type", "NsfToExchange");
                else if (m_strOptionSelected == CommonUtils.EnumConvSelected.NsfToExchangeOnline.ToString())
                    objManifestWriter.WriteAttributeString("Type", "NsfToExchangeOnline");
               
                // One NSF element per table row, so rows that came only through UpdateNSfDataGrid
                // do not appear.
                foreach (DataRow dr in m_objSelNsfDataTable.Rows)
                {
                    string nsfPath = null;
                    nsfPath = dr[0].ToString();
                    objManifestWriter.WriteStartElement("NSF");
                    // The online option writes the account ID from table column 2, which
                    // NSfGridView_CellEndEdit fills in; the other options write the mailbox name
                    // from column 1. For example: <NSF Path="C:\mail\a.nsf" ExchangeMailbox="a"
                    // Status="Pending" DestFileType="File" />.
                    if (m_strOptionSelected == CommonUtils.EnumConvSelected.NsfToExchangeOnline.ToString())
                    {
                        objManifestWriter.WriteAttributeString("Path", nsfPath);
                        objManifestWriter.WriteAttributeString("Office365UserID", dr["Office365UserID"].ToString());
                        objManifestWriter.WriteAttributeString("Status", "Pending");
                        objManifestWriter.WriteAttributeString("DestFileType", dr["Type"].ToString());
                    }
                    else
                    {
                        objManifestWriter.WriteAttributeString("Path", nsfPath);
                        objManifestWriter.WriteAttributeString("ExchangeMailbox", dr[1].ToString());
                        objManifestWriter.WriteAttributeString("Status", "Pending");
                        objManifestWriter.WriteAttributeString("DestFileType", dr["Type"].ToString());
                    }
                    objManifestWriter.WriteEndElement();
                }
                // Close also ends the open Migrator element before closing the file.
                objManifestWriter.Close();

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> createMigrationXmlFile() : " + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Load event of usercontrol
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BulkMigrationUsrCntrl_Load(object sender, EventArgs e)
        {
            // Add Folder could add any number of files without passing through the demo checks in
            // AddNsf_btn_Click, so demo mode disables it.
            if (m_bIsDemoVersion)
            {
                this.AddFolder_btn.Enabled = false;
            }
        }
        /// <summary>
        /// If Password is Added
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NSfGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Stores the raw password in the row's Tag and shows a string of asterisks of the
                // same length, so "abc" shows as "***". The cell value itself keeps the real text.
                if (e.ColumnIndex == 3 && e.Value != null)
                {
                    NSfGridView.Rows[e.RowIndex].Tag = e.Value;
                    e.Value = new string('*', e.Value.ToString().Length);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationCntrl class -> NSfGridView_CellFormatting() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationCntrl class -> NSfGridView_CellFormatting() : " + ex.StackTrace);
            }
        }
        private void NSfGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one TextBox editor across columns, so the password flag is set both
            // ways to keep masking from carrying over into other columns.
            int pColIndex = NSfGridView.CurrentCell.ColumnIndex;
            TextBox textBox = e.Control as TextBox;
            if (textBox == null)
            {
                return;
            }
            if (pColIndex == 3)
            {
                textBox.UseSystemPasswordChar = true;
            }
            else
            {
                textBox.UseSystemPasswordChar = false;
            }
        }
        private void NSfGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Draws the password cells by hand: everything except the text is painted
                // normally, then asterisks are drawn in place of the value.
                if (e.ColumnIndex == 3 && e.RowIndex >= 0)
                {
                    // The mask removes the content foreground, so the real text is never drawn.
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                    Graphics g = e.Graphics;

                    string strValue = null;
                    try
                    {
                        strValue = (string)e.Value;
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Error("BulkMigrationUsrCntrl class : NSfGridView_CellPainting() : Inner : " + ex.Message);
                        m_objLogFile.Error("BulkMigrationUsrCntrl class : NSfGridView_CellPainting() : Inner : " + ex.StackTrace);
                        return;
                    }

                    string newValue = "";
                    // One asterisk per character of the raw value, so "secret" is drawn as
                    // "******".
                    for (int i = 0; i < strValue.Length; i++)
                    {
                        newValue += "*";
                    }

                    g.DrawString(newValue, this.Font, new SolidBrush(Color.Black), e.CellBounds);
                    // Marking the event handled stops the grid from drawing the cell again over
                    // the asterisks.
                    e.Handled = true;
                }
            }
            catch (Exception)
            { }
        }

        private void NSfGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 3)
                {
                    string password = this.NSfGridView[e.ColumnIndex, e.RowIndex].Value as string;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkMigrationUsrCntrl class : NSfGridView_CellContentClick() : " + ex.Message);
                m_objLogFile.Error("BulkMigrationUsrCntrl class : NSfGridView_CellContentClick() : " + ex.StackTrace);
            }
        }        
    }
}

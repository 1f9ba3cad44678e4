/*
 * Turns the page's check boxes, date pickers and text boxes into an ExportFilterOptions object and
 * starts a Notes migration, tracking progress per NSF in Migration.xml next to the executable. A
 * resume page reads its pending entries from that file when it is built; a fresh page reads them
 * from the shared grid when Start is pressed. btnStart_Click validates the page, builds the entry
 * list and Notes sessions on the UI thread, and then hands the list to a background thread. Each
 * NSF exported without an error is marked done in the file under a static lock, and
 * migrationCompleted runs through Invoke on the status report. m_bIsRunning ties the Start and
 * Cancel buttons together.
 */
namespace PrinoVex.ExchangeArchive
{
    #region Namespace

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Configuration;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using Domino;
    using log4net;
    using PrinoVex.ExportToExchange;

    #endregion

    /// <summary>
    /// Step 3 of the wizard: the filter options of every migration option and the start of the migration. Start
    /// fills ExportFilterOptions, writes Migration.xml, shows the StatusReport and runs the option's back end off the
    /// UI thread: the PST and Exchange jobs through the mediator one NSF after the other, the Office 365 jobs one
    /// worker per grid row.
    /// </summary>
    public partial class FilterUsrCntrl : UserControl
    {
        /// <summary>
        /// Signature used with Invoke so that migrationCompleted runs on the status report's UI
        /// thread instead of the migration thread.
        /// </summary>
        public delegate void MigrationCompletedDelegate();

        /// <summary>
        /// Only the resume constructor fills these, from the app settings. Otherwise they keep
        /// whatever a caller assigns, null by default, and getExportFilterOptions copies them into
        /// every ExportFilterOptions.
        /// </summary>
        public string m_impersonatedUserName;
        public string m_impersonatedUserPassword;

        private MainForm m_objMainForm;
        /// <summary>
        /// The resume constructor reads this from Util.IsFullVersion, and the fresh one takes it as
        /// a parameter. It is only passed on to OptionUsrControls when Previous is pressed.
        /// </summary>
        private bool m_bIsDemoVersion;
        /// <summary>
        /// Decides where BulkControl and the entry list come from, and makes Start skip
        /// createMigrationXmlFile so the existing file keeps its Done and Pending states.
        /// </summary>
        private bool m_bResume;
        /// <summary>
        /// Set just before the migration thread starts and cleared by migrationCompleted on the UI
        /// thread. Cancel asks for confirmation only while it is true.
        /// </summary>
        private bool m_bIsRunning;
        /// <summary>
        /// Holds the ToString() name of a CommonUtils.EnumConvSelected value, and every branch
        /// compares against those names.
        /// </summary>
        private string m_strOptionSelected;
        /// <summary>
        /// Captured on the UI thread in Start so that the migration thread never reads the text
        /// box.
        /// </summary>
        private string m_strDestination;
        private BulkMigrationUsrCntrl m_objBulkMigrationUsrCntrl;
        private StatusReport m_objStatusReport;
        /// <summary>
        /// Filled in Start before any thread starts, then only read by the workers.
        /// </summary>
        private ExportFilterOptions m_objExportFilter;
        /// <summary>
        /// Set only for NsfToExchange, by getExchangeDetails.
        /// </summary>
        private ExchangeInfoClass m_objExchInfo;
        /// <summary>
        /// Resume only. The elements belong to the document loaded in the constructor, so they
        /// reflect the file at construction time, not later updates made by updateMigrationStatus.
        /// </summary>
        private List<XmlElement> m_objPendingEntries;
        /// <summary>
        /// Static, so every instance of the page shares one lock around the load, modify and save
        /// steps on Migration.xml.
        /// </summary>
        private static object m_objMigrationXmlLock = new object();
        public static ILog m_objLogFile = LogManager.GetLogger("FilterUsrCntrl class");

        /// <summary>
        /// Always resolves to Migration.xml in the application's startup folder; the constructor,
        /// updateMigrationStatus and the bulk page's file all meet there.
        /// </summary>
        private static string MigrationXmlPath
        {
            get { return Path.Combine(Application.StartupPath, "Migration.xml"); }
        }

        /// <summary>
        /// Resume: the page of the interrupted migration in Migration.xml, whose pending entries Start migrates.
        /// </summary>
        public FilterUsrCntrl(MainForm p_objMainForm, bool p_bResume)
        {
            InitializeComponent();
            m_objMainForm = p_objMainForm;
            m_bResume = p_bResume;
            m_bIsDemoVersion = !PrinoVex.Gadgets.Util.IsFullVersion();
            // Any failure here, such as a missing file or an unreadable document, is only logged.
            // The page then keeps whatever fields were set before the exception.
            try
            {
                XmlDocument objMigrationXml = new XmlDocument();
                objMigrationXml.Load(MigrationXmlPath);
                // The root's Type attribute must hold an EnumConvSelected name for the option
                // comparisons below to match.
                m_strOptionSelected = objMigrationXml.DocumentElement.GetAttribute("Type");
                m_objPendingEntries = new List<XmlElement>();
                foreach (XmlElement objEntry in objMigrationXml.DocumentElement.GetElementsByTagName("NSF"))
                {
                    // An exact, case-sensitive match, so entries already marked Done are left out
                    // of the resume.
                    if (objEntry.GetAttribute("Status") == "Pending")
                    {
                        m_objPendingEntries.Add(objEntry);
                    }
                }
                // AppSettings returns null for a key that is absent, and null is then copied into
                // the filter options.
                m_impersonatedUserName = ConfigurationManager.AppSettings["ImpersonatedUserID"];
                m_impersonatedUserPassword = ConfigurationManager.AppSettings["ImpersonatedUserPassword"];
                // The NSF reader and the destination folder dialog belong to the bulk page, which a resume skips.
                m_objBulkMigrationUsrCntrl = new BulkMigrationUsrCntrl(p_objMainForm, m_strOptionSelected);
                lblFilterHeader.Text = "Resume: " + m_objPendingEntries.Count + " pending NSF file(s) of the interrupted migration";
                // Called only after m_strOptionSelected is known, because it decides whether the
                // destination group is shown.
                showOptionControls();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> FilterUsrCntrl(resume) : " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// The fresh path does not read Migration.xml; BulkControl comes from the main form's bulk
        /// page.
        /// </summary>
        public FilterUsrCntrl(bool p_bIsDemo, string p_strOptionSelected, MainForm p_objMainForm)
        {
            InitializeComponent();
            m_bIsDemoVersion = p_bIsDemo;
            m_strOptionSelected = p_strOptionSelected;
            m_objMainForm = p_objMainForm;
            showOptionControls();
        }

        /// <summary>
        /// The bulk page that opened this one (it keeps the NSF grid, the reader's filter and the folder dialog).
        /// </summary>
        private BulkMigrationUsrCntrl BulkControl
        {
            // In resume mode this is the instance built in the constructor; otherwise it is the
            // main form's bulk page.
            get { return m_bResume ? m_objBulkMigrationUsrCntrl : m_objMainForm.m_bulkMigrationUsrCntrl; }
        }

        private void showOptionControls()
        {
            // The destination group is shown only for NsfToPst, which matches the Start check that
            // requires an existing folder only for that option.
            grpDestination.Visible = m_strOptionSelected == CommonUtils.EnumConvSelected.NsfToPst.ToString();
            // Called directly with a null sender so that the enabled states match the designer's
            // initial check states.
            filterOption_CheckedChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Enables the options that depend on a check box.
        /// </summary>
        private void filterOption_CheckedChanged(object sender, EventArgs e)
        {
            grpMailFolders.Enabled = chkMail.Checked;
            // Checking All folders disables every single-folder box, and getExportFilterOptions
            // then ignores the custom folder text.
            foreach (CheckBox objFolder in new CheckBox[] { chkInbox, chkSentItems, chkDrafts, chkTrash, chkJunkMail, chkCustomFolder })
            {
                objFolder.Enabled = !chkAllFolders.Checked;
            }
            // The custom folder list is editable only when its own box is checked and All folders
            // is not.
            txtCustomFolders.Enabled = chkCustomFolder.Checked && !chkAllFolders.Checked;
            // A chained assignment: both pickers of an interval follow that interval's check box.
            dtpMailFrom.Enabled = dtpMailTo.Enabled = chkMailInterval.Checked;
            dtpCalendarFrom.Enabled = dtpCalendarTo.Enabled = chkCalendarInterval.Checked;
            dtpToDoFrom.Enabled = dtpToDoTo.Enabled = chkToDoInterval.Checked;
            txtExcludeFolders.Enabled = chkExcludeFolders.Checked;
        }

        /// <summary>
        /// The categories, intervals and exclusions chosen on the page.
        /// </summary>
        private FilterClass getFilterClass()
        {
            FilterClass objFilter = new FilterClass();
            objFilter.MailCategory = chkMail.Checked;
            objFilter.ContactsCategory = chkContacts.Checked;
            objFilter.CalenderCategory = chkCalendar.Checked;
            objFilter.ToDoCategory = chkToDo.Checked;
            objFilter.MailInterval = chkMailInterval.Checked;
            objFilter.CalenderInterval = chkCalendarInterval.Checked;
            objFilter.ToDoInterval = chkToDoInterval.Checked;
            objFilter.ExcludeSentItems = chkExcludeSentItems.Checked;
            objFilter.ExcludeDeletedItems = chkExcludeDeletedItems.Checked;
            return objFilter;
        }

        /// <summary>
        /// The options the back ends read, from the page's FilterClass and folder choices.
        /// </summary>
        private ExportFilterOptions getExportFilterOptions(FilterClass p_objFilter)
        {
            // Each picker value is cut to its date at midnight, so the time part never narrows a
            // range.
            ExportFilterOptions objExport = new ExportFilterOptions();
            objExport.MailSelected = p_objFilter.MailCategory;
            objExport.ContactSelected = p_objFilter.ContactsCategory;
            objExport.CalendarSelected = p_objFilter.CalenderCategory;
            objExport.ToDoSelected = p_objFilter.ToDoCategory;
            objExport.EmailDateFilter = p_objFilter.MailInterval;
            objExport.Email_ReceivedOn_From = dtpMailFrom.Value.Date;
            objExport.Email_ReceivedOn_To = dtpMailTo.Value.Date;
            objExport.CalendarDateFilter = p_objFilter.CalenderInterval;
            objExport.Calendar_CreatedOn_From = dtpCalendarFrom.Value.Date;
            objExport.Calendar_CreatedOn_To = dtpCalendarTo.Value.Date;
            objExport.ToDoDateFilter = p_objFilter.ToDoInterval;
            objExport.ToDo_CreatedOn_From = dtpToDoFrom.Value.Date;
            objExport.ToDo_CreatedOn_To = dtpToDoTo.Value.Date;
            // Email_SentItems and Email_DeletedItems mean "exclude that folder".
            objExport.Email_SentItems = p_objFilter.ExcludeSentItems;
            objExport.Email_DeletedItems = p_objFilter.ExcludeDeletedItems;
            objExport.AllFolders = chkAllFolders.Checked;
            objExport.Inbox = chkInbox.Checked;
            objExport.SentItems = chkSentItems.Checked;
            objExport.Drafts = chkDrafts.Checked;
            objExport.Trash = chkTrash.Checked;
            objExport.JunkMail = chkJunkMail.Checked;
            objExport.customFolder = chkCustomFolder.Checked;
            objExport.folderNames = new System.Collections.ArrayList();
            // The list stays empty unless custom folders are chosen without All folders. For
            // example, "Projects, ,Archive" gives the two names "Projects" and "Archive", because
            // blank pieces are dropped.
            if (chkCustomFolder.Checked && !chkAllFolders.Checked)
            {
                foreach (string strFolder in txtCustomFolders.Text.Split(','))
                {
                    if (strFolder.Trim() != "")
                    {
                        objExport.folderNames.Add(strFolder.Trim());
                    }
                }
            }
            objExport.ExcludeFoldersSelected = chkExcludeFolders.Checked;
            // The text is copied even when its box is unchecked; the back end is told by
            // ExcludeFoldersSelected whether to use it.
            objExport.ExcludeFolders = txtExcludeFolders.Text;
            objExport.impersonatedUserName = m_impersonatedUserName;
            objExport.impersonatedUserPassword = m_impersonatedUserPassword;
            return objExport;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // The folder dialog belongs to the bulk page, so in resume mode it is the instance
                // built in the constructor.
                if (BulkControl.selectDestinationFolder.ShowDialog(this) == DialogResult.OK)
                {
                    txtDestination.Text = BulkControl.selectDestinationFolder.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> btnBrowse_Click() : " + ex.Message + ex.StackTrace);
            }
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // Clearing the panel removes this page without disposing it.
            m_objMainForm.pnlMainBody.Controls.Clear();
            // A resume has no bulk page on the main form, so both resume and a missing bulk page
            // lead back to a new options page.
            if (m_bResume || m_objMainForm.m_bulkMigrationUsrCntrl == null)
            {
                OptionUsrControls objOptionUsrControls = new OptionUsrControls(m_objMainForm, m_bIsDemoVersion, m_strOptionSelected);
                objOptionUsrControls.Dock = DockStyle.Fill;
                m_objMainForm.pnlMainBody.Controls.Add(objOptionUsrControls);
            }
            else
            {
                m_objMainForm.pnlMainBody.Controls.Add(m_objMainForm.m_bulkMigrationUsrCntrl);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // When nothing is running, the main form closes at once with no question.
            if (m_bIsRunning)
            {
                // A stopped run leaves its pending entries in Migration.xml for the next start.
                if (PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Do you like to stop the migration? The pending NSF files can be migrated at the next start.", PrinoVex.Gadgets.Choice.YESNO, PrinoVex.Gadgets.IconType.QUESTION) == DialogResult.No)
                {
                    return;
                }
                // The main form's cancel flag is set before Close, and only after the user answers
                // Yes.
                m_objMainForm.m_bIsCancel = true;
            }
            m_objMainForm.Close();
        }

        /// <summary>
        /// Start button: checks the page, fills the filter, writes Migration.xml, shows the status report and starts
        /// the migration on its own thread.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                FilterClass objFilter = getFilterClass();
                // The checks run in this order: category, date ranges, destination, entries,
                // Exchange details. Each failure shows an alert and returns before the filter or
                // Migration.xml is touched.
                if (!objFilter.MailCategory && !objFilter.ContactsCategory && !objFilter.CalenderCategory && !objFilter.ToDoCategory)
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Please select at least one category to migrate.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    return;
                }
                // Equal dates pass. A From date one day after its To date is rejected, but only
                // for an interval whose box is checked.
                if ((objFilter.MailInterval && dtpMailFrom.Value.Date > dtpMailTo.Value.Date) || (objFilter.CalenderInterval && dtpCalendarFrom.Value.Date > dtpCalendarTo.Value.Date) || (objFilter.ToDoInterval && dtpToDoFrom.Value.Date > dtpToDoTo.Value.Date))
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "The start date of a date range must not be later than its end date.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    return;
                }
                // A path that is blank after trimming, or that names no existing directory, is
                // refused for PST output.
                if (m_strOptionSelected == CommonUtils.EnumConvSelected.NsfToPst.ToString() && (txtDestination.Text.Trim() == "" || !Directory.Exists(txtDestination.Text.Trim())))
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Please select the destination folder of the PST files.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    return;
                }
                m_strDestination = txtDestination.Text.Trim();

                // Null means a Notes session could not be opened and getMigrationEntries has
                // already shown its alert; an empty list gets its own message.
                List<ThreadDataOffice365> objEntries = getMigrationEntries();
                if (objEntries == null)
                {
                    return;
                }
                if (objEntries.Count == 0)
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "There is no NSF file left to migrate.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.INFORMATION);
                    return;
                }
                // The Exchange dialog comes after the Notes sessions are opened, and cancelling it
                // stops Start with nothing written.
                if (m_strOptionSelected == CommonUtils.EnumConvSelected.NsfToExchange.ToString() && !getExchangeDetails())
                {
                    return;
                }

                m_objExportFilter = getExportFilterOptions(objFilter);
                // BulkNSFManager reads the bulk page's filter when it reads an NSF, so the bulk
                // page must hold this filter before the thread starts.
                BulkControl.ExportFilter = m_objExportFilter;
                // Resume keeps the existing file. DominoToExchangeOnline creates none, so
                // updateMigrationStatus finds no file for it unless one is already there.
                if (!m_bResume && m_strOptionSelected != CommonUtils.EnumConvSelected.DominoToExchangeOnline.ToString())
                {
                    BulkControl.createMigrationXmlFile();
                }

                m_objStatusReport = new StatusReport(m_strOptionSelected);
                foreach (ThreadDataOffice365 objEntry in objEntries)
                {
                    // One report row per entry, named after the file without its folder or
                    // extension: C:\Mail\sales.nsf becomes "sales".
                    m_objStatusReport.grdvwCurrent.Rows.Add(Path.GetFileNameWithoutExtension(objEntry.nsfPath));
                }
                // The back ends call Invoke on the report from the worker, which needs its window.
                m_objStatusReport.CreateControl();
                // Reading Handle forces the window handle to be created before any worker calls
                // Invoke; the value itself is not used.
                IntPtr objHandle = m_objStatusReport.Handle;
                m_objStatusReport.Show(m_objMainForm);

                // Start and Previous are disabled before the thread starts, so the page can be
                // neither started twice nor left during a run.
                m_bIsRunning = true;
                btnStart.Enabled = false;
                btnPrevious.Enabled = false;
                Thread objMigrationThread = new Thread(new ParameterizedThreadStart(startMigration));
                // Runs in a single-threaded apartment, as do the Office 365 workers it starts,
                // since the Notes objects are COM objects.
                objMigrationThread.SetApartmentState(ApartmentState.STA);
                // A background thread, so it does not keep the process alive after the main form
                // closes.
                objMigrationThread.IsBackground = true;
                // The list is passed as the thread parameter, and the UI thread does not touch it
                // afterwards.
                objMigrationThread.Start(objEntries);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> btnStart_Click() : " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// One entry per NSF or mailbox, copied on the UI thread from the bulk grid (or the pending entries of
        /// Migration.xml): path, mailbox name (PST and Exchange) or user ID (Office 365), and for Office 365 the
        /// Notes session (and the Domino database). Null when a Notes session cannot be opened.
        /// </summary>
        private List<ThreadDataOffice365> getMigrationEntries()
        {
            // Only NsfToExchangeOnline reads the Office365UserID attribute on resume. In the grid,
            // DominoToExchangeOnline also takes its ID from column 2.
            bool bIsOffice365 = m_strOptionSelected == CommonUtils.EnumConvSelected.NsfToExchangeOnline.ToString();
            List<ThreadDataOffice365> objEntries = new List<ThreadDataOffice365>();
            if (m_bResume)
            {
                foreach (XmlElement objEntry in m_objPendingEntries)
                {
                    // GetAttribute returns "" for an attribute that is absent. The session and
                    // database start as null and, except for Domino, the session is filled below.
                    objEntries.Add(new ThreadDataOffice365(objEntry.GetAttribute("Path"), objEntry.GetAttribute(bIsOffice365 ? "Office365UserID" : "ExchangeMailbox"), null, null));
                }
            }
            else
            {
                foreach (DataGridViewRow objRow in ObjectHolder.nsfUserIdAndPassGridView.Rows)
                {
                    // The grid columns are: 0 the NSF path, 1 the Exchange mailbox, 2 the Office
                    // 365 user ID, 4 the Notes session and 5 the Domino database. The cast with
                    // "as" gives null for an empty cell or a cell holding another type.
                    object objId = bIsOffice365 || m_strOptionSelected == CommonUtils.EnumConvSelected.DominoToExchangeOnline.ToString() ? objRow.Cells[2].Value : objRow.Cells[1].Value;
                    objEntries.Add(new ThreadDataOffice365(Convert.ToString(objRow.Cells[0].Value), Convert.ToString(objId), objRow.Cells[4].Value as NotesSession, objRow.Cells[5].Value as NotesDatabase));
                }
            }
            // NSF files are opened with the Lotus Notes password (Options -> Lotus Notes Password); the Domino
            // mailboxes come with the session of their sign-in.
            if (m_strOptionSelected != CommonUtils.EnumConvSelected.DominoToExchangeOnline.ToString())
            {
                try
                {
                    // Each entry gets a new session that replaces any session taken from the grid.
                    // A failure on any one entry aborts the whole Start with null.
                    foreach (ThreadDataOffice365 objEntry in objEntries)
                    {
                        objEntry.notesSession = new NotesSessionClass();
                        objEntry.notesSession.Initialize(m_objMainForm.m_objConfigureDtls.m_strNotesPassword);
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("FilterUsrCntrl class -> getMigrationEntries() : " + ex.Message);
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Unable to open the Lotus Notes session. Please enter the Lotus Notes password (Options -> Lotus Notes Password).", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                    return null;
                }
            }
            return objEntries;
        }

        /// <summary>
        /// NSF to Exchange: the server details of the new mailboxes, asked for and checked by ExchangeDtlsForm.
        /// </summary>
        private bool getExchangeDetails()
        {
            // A modal dialog: Start waits here until it closes.
            ExchangeDtlsForm objExchangeDtls = new ExchangeDtlsForm();
            objExchangeDtls.ShowDialog(this);
            // Without a successful check the Exchange details are not kept, and Start stops.
            if (!objExchangeDtls.m_bIsSuccessfull)
            {
                return false;
            }
            m_objExchInfo = new ExchangeInfoClass();
            m_objExchInfo.m_strServerName = objExchangeDtls.m_strServerName;
            m_objExchInfo.m_strDomainName = objExchangeDtls.m_strDomainName;
            m_objExchInfo.m_strMailStoreName = objExchangeDtls.m_strMailStoreName;
            m_objExchInfo.m_strUserName = objExchangeDtls.m_strUserName;
            m_objExchInfo.m_strPassword = objExchangeDtls.m_strPwd;
            m_objExchInfo.m_strUserOUPath = objExchangeDtls.m_strOUPath;
            m_objExchInfo.m_strExchVer = objExchangeDtls.m_strExchVer;
            m_objExchInfo.m_strHomeMDBPath = objExchangeDtls.m_strHomeMDBPath;
            m_objExchInfo.m_strHomeMTAPath = objExchangeDtls.m_strHomeMTAPath;
            m_objExchInfo.m_strExchHomeServerName = objExchangeDtls.m_strExchHomeServerName;
            return true;
        }

        /// <summary>
        /// The migration thread: the PST and Exchange jobs run one NSF after the other through the mediator; the
        /// Office 365 jobs run one worker per entry. Then the report is completed on the UI thread.
        /// </summary>
        private void startMigration(object p_objEntries)
        {
            List<ThreadDataOffice365> objEntries = (List<ThreadDataOffice365>)p_objEntries;
            try
            {
                if (m_strOptionSelected == CommonUtils.EnumConvSelected.NsfToPst.ToString() || m_strOptionSelected == CommonUtils.EnumConvSelected.NsfToExchange.ToString())
                {
                    ExportThreadData objThreadData = new ExportThreadData();
                    // The dictionary is keyed by path, so two rows with the same NSF collapse into
                    // one export carrying the mailbox of the later row, even though the report
                    // shows both rows.
                    objThreadData.NSFList = new ListDictionary();
                    objThreadData.FiltterOptions = m_objExportFilter;
                    foreach (ThreadDataOffice365 objEntry in objEntries)
                    {
                        objThreadData.NSFList[objEntry.nsfPath] = objEntry.office365UserID;
                    }
                    exportNsfFiles(objThreadData);
                }
                else
                {
                    // Starts one thread per entry with no cap, so 20 rows run 20 exports at once.
                    // Joining all of them delays completion until the last one ends.
                    List<Thread> objWorkers = new List<Thread>();
                    foreach (ThreadDataOffice365 objEntry in objEntries)
                    {
                        Thread objWorker = new Thread(new ParameterizedThreadStart(exportToOffice365));
                        objWorker.SetApartmentState(ApartmentState.STA);
                        objWorker.Start(objEntry);
                        objWorkers.Add(objWorker);
                    }
                    foreach (Thread objWorker in objWorkers)
                    {
                        objWorker.Join();
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> startMigration() : " + ex.Message + ex.StackTrace);
            }
            // This sits outside the try, so completion is reported even after an exception. Invoke
            // blocks this thread until migrationCompleted has run on the UI thread.
            m_objStatusReport.Invoke(new MigrationCompletedDelegate(migrationCompleted));
        }

        /// <summary>
        /// NSF to PST / Exchange: each NSF is read with the bulk page's filter and handed to the mediator.
        /// </summary>
        private void exportNsfFiles(ExportThreadData p_objThreadData)
        {
            // One mediator serves every NSF, one after the other on this thread.
            BulkDominoExchangeMediator objMediator = new BulkDominoExchangeMediator();
            foreach (System.Collections.DictionaryEntry objNsf in p_objThreadData.NSFList)
            {
                try
                {
                    string strNsfPath = (string)objNsf.Key;
                    // A new manager is built for each file, over the bulk page that holds the
                    // filter set in Start.
                    BulkNSFClass objNSFClass = new BulkNSFManager(BulkControl).ReadNsf(strNsfPath);
                    // An NSF that cannot be read is logged and skipped, and its entry stays
                    // Pending for the next resume.
                    if (objNSFClass == null)
                    {
                        m_objLogFile.Error("FilterUsrCntrl class -> exportNsfFiles() : unable to read " + strNsfPath);
                        continue;
                    }
                    if (m_strOptionSelected == CommonUtils.EnumConvSelected.NsfToPst.ToString())
                    {
                        objMediator.exportToPstFile(m_strDestination, objNSFClass, m_objStatusReport);
                    }
                    else
                    {
                        // The mailbox user is created first, named by the dictionary value, and
                        // the import into it follows.
                        objMediator.createMailboxUser(m_objExchInfo, (string)objNsf.Value, objNSFClass);
                        objMediator.importNSFToExchnage(m_objExchInfo.m_strServerName, m_objExchInfo.m_strDomainName, objNSFClass, m_objStatusReport);
                    }
                    // Reached only when the export did not throw. After an exception the entry
                    // stays Pending and the loop moves on to the next NSF.
                    updateMigrationStatus(strNsfPath);
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("FilterUsrCntrl class -> exportNsfFiles() : " + ex.Message + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// NSF / Domino to Office 365: the worker of one grid row.
        /// </summary>
        private void exportToOffice365(object p_objThreadData)
        {
            ThreadDataOffice365 objData = (ThreadDataOffice365)p_objThreadData;
            try
            {
                ExportToOffice365 objExport;
                // Only grid rows from a Domino sign-in carry a database, and its presence selects
                // the constructor that takes it.
                if (objData.notesDatabase != null)
                {
                    objExport = new ExportToOffice365(m_strOptionSelected, objData.notesSession, objData.notesDatabase, m_objStatusReport, m_objExportFilter, objData.office365UserID);
                }
                else
                {
                    objExport = new ExportToOffice365(m_strOptionSelected, objData.notesSession, m_objStatusReport, m_objExportFilter, objData.office365UserID);
                }
                objExport.export(objData.nsfPath);
                // The workers run at the same time, so several can reach this call together; the
                // lock inside updateMigrationStatus serializes them.
                updateMigrationStatus(objData.nsfPath);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("FilterUsrCntrl class -> exportToOffice365() : " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Marks the NSF's entry of Migration.xml done; the file goes once no entry is pending, so a finished run is
        /// not offered for resume.
        /// </summary>
        private void updateMigrationStatus(string p_strNsfPath)
        {
            lock (m_objMigrationXmlLock)
            {
                try
                {
                    // Without a file there is nothing to track. This covers DominoToExchangeOnline
                    // and a file that is already deleted.
                    if (!File.Exists(MigrationXmlPath))
                    {
                        return;
                    }
                    XmlDocument objMigrationXml = new XmlDocument();
                    objMigrationXml.Load(MigrationXmlPath);
                    bool bIsPending = false;
                    // Every entry whose Path matches exactly, case included, is marked Done, and
                    // the scan goes on so the pending check sees all entries.
                    foreach (XmlElement objEntry in objMigrationXml.DocumentElement.GetElementsByTagName("NSF"))
                    {
                        if (objEntry.GetAttribute("Path") == p_strNsfPath)
                        {
                            objEntry.SetAttribute("Status", "Done");
                        }
                        // Example: three entries, two already Done and the third matching now. No
                        // entry is still pending, so the file is deleted rather than saved.
                        bIsPending |= objEntry.GetAttribute("Status") == "Pending";
                    }
                    if (bIsPending)
                    {
                        objMigrationXml.Save(MigrationXmlPath);
                    }
                    else
                    {
                        File.Delete(MigrationXmlPath);
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("FilterUsrCntrl class -> updateMigrationStatus() : " + ex.Message + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread when every entry is done.
        /// </summary>
        private void migrationCompleted()
        {
            // Runs on the UI thread through Invoke. From now on Cancel closes the main form
            // without asking.
            m_bIsRunning = false;
            // The report is saved before Ok is enabled, so the user cannot dismiss it before
            // saving has finished.
            m_objStatusReport.saveReport();
            m_objStatusReport.btnOk.Enabled = true;
            m_objMainForm.m_bIsCompleted = true;
            m_objMainForm.checkLogFileToolStripMenuItem.Enabled = true;
        }
    }
}

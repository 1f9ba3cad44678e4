/*
 * Connects to a Domino server with a Notes ID password, lists the server's mail databases, and
 * lets the user tick the ones to pass on, through a grid that is filtered by first letter and
 * paged ten rows at a time. m_objDominoDataTable holds every mailbox and its tick; the grid shows
 * only rows copied from m_objFilteredRows, and each click handler writes the tick back to the
 * table through the 1-based Index column. Connect has to run first: it builds the table, fills it
 * through getMailboxNsf and shows the A page. Next then opens each ticked database and hands a
 * table of name, session and database to GetDataTableEvent. When column 3 is shown and edited, the
 * typed account is looked up in the directory on a worker thread, and the row is underlined or
 * struck out to show the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Management.Automation;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml;
using Microsoft.Win32;
using PrinoVex.Gadgets;
using Domino;
using log4net;
using System.DirectoryServices;

namespace DominoReader
{
    public partial class LogonUserControl : UserControl
    {
        #region Local declaration
        /// <summary>
        /// The option string passed in by the host. The constructors compare it with
        /// "DominoToExchange" and "DominoToExchangeOnline" to decide whether grid column 3 is
        /// shown; any other value leaves the designer setting, which is hidden.
        /// </summary>
        private string m_strOptionSelected = null;
        /// <summary>
        /// Set to true only by the two-argument constructor.
        /// </summary>
        private bool m_bIsReverse = false;
        /// <summary>
        /// Copied from the password box when Connect is clicked, then passed to connectToDomino and
        /// getMailboxNsf.
        /// </summary>
        private string m_notesPassword = null;
        /// <summary>
        /// Server name captured at connect. logonServerDB reads this field instead of the text box,
        /// so Next opens databases on the server that was connected.
        /// </summary>
        private string m_serverName = null;
        /// <summary>
        /// Offset into m_objFilteredRows where the next page starts. With 25 rows, it is 10 after
        /// the first page. After the last page, lblNext rounds it up to 30, so that lblPrev's
        /// two-page step back lands on 10 and shows rows 11 to 20.
        /// </summary>
        int m_iMaintainRowIndex = 0;
        /// <summary>
        /// Ten rows per page. The start and end limits are the 1-based row numbers shown in the "x
        /// - y of n" page label.
        /// </summary>
        int m_iPageLimit = 10,
             m_iStartPageLimit = 0,
             m_iEndPageLimit = 0;
        /// <summary>
        /// Letter of the filter link that is currently disabled, or '*' for All. It starts as 'A'
        /// to match the labelA call made on connect, and enableLinkLabel reads it to re-enable that
        /// link before the next filter is applied.
        /// </summary>
        char m_chActiveFilter = 'A';
        /// <summary>
        /// Created in the field initializer instead of by the designer. Field initializers run
        /// before the constructor body, so this box already exists when InitializeComponent adds it
        /// to the grid's Controls and wires its CheckedChanged handler.
        /// </summary>
        private CheckBox checkboxHeader = new CheckBox();
        
        //datamembers
        private XmlTextWriter objManifestWriter;
        public NotesViewEntryCollection notesViewCollection = null;
        /// <summary>
        /// Second session, initialized with the same password in connectToDomino.
        /// </summary>
        public NotesSession _lotusNotesServerSession = null;
        /// <summary>
        /// Last database opened by logonServerDB. It is overwritten for each ticked mailbox during
        /// Next.
        /// </summary>
        public NotesDatabase _serverDatabase = null;
        /// <summary>
        /// Session used to list the directory and open mail databases. Next passes it along with
        /// each database it opens.
        /// </summary>
        public NotesSession _lotesNotesSession = null;
        /// <summary>
        /// Cursor over the server directory while getMailboxNsf walks it. It is null once the walk
        /// ends.
        /// </summary>
        public NotesDatabase _localDatabase = null;
        /// <summary>
        /// Directory handle set in getMailboxNsf. connectToDomino declares a local of the same
        /// name, which hides this field inside that method.
        /// </summary>
        public NotesDbDirectory dir = null;
        private ArrayList m_arrMailBoxes = new ArrayList();
        /// <summary>
        /// Running count of ticks. Cell clicks, the header box and Select All change it, and
        /// Unselect All resets it to zero.
        /// </summary>
        int m_iSelMailboxCnt = 0;
        /// <summary>
        /// Columns are Index (1-based position), SelectedValue and MailboxName, in the same order
        /// as the first three grid columns, so a row's ItemArray can be added to the grid directly.
        /// Rows are only appended in counter order, which keeps Index minus one equal to the row's
        /// position in the table.
        /// </summary>
        public DataTable m_objDominoDataTable;
        /// <summary>
        /// Rows for the current letter filter, or every row for All. The paging methods copy grid
        /// rows from this array.
        /// </summary>
        private DataRow[] m_objFilteredRows;
        private bool m_bIsDemoVersion = false;
        private string m_companyName;
        private string m_productName;
        /// <summary>
        /// Set by getUserEntry on the worker thread and read by checkUserInActiveDirectory after
        /// the join.
        /// </summary>
        DirectoryEntry m_result = null;
        /// <summary>
        /// Set by the worker whenever the directory lookup throws. A new lookup clears it before it
        /// starts.
        /// </summary>
        private bool m_isUserDirectoryEntryNotFound = false;
        /// <summary>
        /// Raised by the Previous button so the host can go back a step. This control does nothing
        /// else on Previous.
        /// </summary>
        public delegate void AddPreviousButtonHandler();
        public event AddPreviousButtonHandler AddPreviousButtonHandlerEvent;
        /// <summary>
        /// Raised by the Cancel button. What cancelling does is left to the subscriber.
        /// </summary>
        public delegate void AddCancelButtonHandler();
        public event AddCancelButtonHandler AddCancelButtonHandlerEvent;
        public delegate void ClearDataGridView();
        public delegate int CheckDataGridStatus();
        /// <summary>
        /// Receives the table that Next builds, with one row of name, session and database per
        /// mailbox that opened.
        /// </summary>
        public delegate void GetDataTable(DataTable dataTable);
        public event GetDataTable GetDataTableEvent;
        public delegate void PopulateDataGirdCntrl();
        public delegate void EnableOkBtn();
        public delegate void AddInitialRowDelegate(string AddInitialRow);
        public delegate void EnableForm();

        
        
        // for logging
        public static ILog m_objLogFile = LogManager.GetLogger("LogonUserControl class");
         
        #endregion

        
        #region Constructor & Destructor
        /// <summary>
        /// Sets the shared MessageClass title values that every Util.ShowAlert call in this class
        /// reads, decides whether column 3 is shown from the option, and configures log4net from
        /// the application configuration.
        /// </summary>
        public LogonUserControl(bool p_bIsDemo, string p_strOptionSelected, string CompanyName, string ProductName)
        {
            // Must run before the lines below, which index into the grid columns that it creates.
            InitializeComponent();
            // MessageClass fields are static, so each constructed instance replaces the title
            // values for all alerts.
            MessageClass.CompanyName = CompanyName;
            MessageClass.strAppTitle = ProductName;
            m_bIsDemoVersion = p_bIsDemo;
            m_strOptionSelected = p_strOptionSelected;
            // Columns[3] is ExMailbox, the fourth column the designer adds. Edits in it are what
            // trigger the directory check in CellEndEdit.
            if (p_strOptionSelected == @"DominoToExchange")
            {
                dgviewForDominoMailbox.Columns[3].Visible = true;
            }
            else if (p_strOptionSelected == @"DominoToExchangeOnline")
            {
                dgviewForDominoMailbox.Columns[3].Visible = false;
            
            }
            dominoServerTxt.Focus();
            //Log file Config
            log4net.Config.XmlConfigurator.Configure();
            m_objLogFile.Debug("---------------------------DominoToPST LogonUserControl Class -----------------------------");
        }

        /// <summary>
        /// Leaves the MessageClass titles and the log4net setup as they are, marks the control with
        /// m_bIsReverse, and enables Next before any connection has been made.
        /// </summary>
        public LogonUserControl(string p_strOptionSelected, bool p_bIsDemo)
        {
            InitializeComponent();
            m_bIsDemoVersion = p_bIsDemo;

            this.m_strOptionSelected = p_strOptionSelected;

            if (p_strOptionSelected == @"DominoToExchange")
            {
                dgviewForDominoMailbox.Columns[3].Visible = true;
            }
            else if (p_strOptionSelected == @"DominoToExchangeOnline")
            {
                dgviewForDominoMailbox.Columns[3].Visible = false;
            
            }
            m_bIsReverse = true;
            btnNext.Enabled = true;
        }
        #endregion


        /// <summary>
        /// Validates both inputs, shows a wait form, builds an empty table, connects, lists the
        /// mail databases and shows the A page. The inputs are locked only when at least one
        /// mailbox was found, so after an empty result the user can try another server. Exceptions
        /// are only logged.
        /// </summary>
        private void connectButton_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty server name or password shows an alert and stops before any Notes call
                // is made.
                if (dominoServerTxt.Text == "")
                {
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Please enter the server name.", Choice.OK, IconType.ERROR);
                    return;
                }
                if (notesPasswordTxt.Text == "")
                {
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Please enter the password.", Choice.OK, IconType.ERROR);
                    return;
                }

                
                m_notesPassword = notesPasswordTxt.Text;
                m_serverName = dominoServerTxt.Text;
                // The work runs on the UI thread, so the DoEvents calls are what let the wait form
                // paint.
                ConnectingToDomino waitForm = new ConnectingToDomino();
                waitForm.Show();
                Application.DoEvents();
                m_arrMailBoxes.Clear();

                // A new table on every connect discards earlier rows and ticks. The column names
                // must match the grid columns' DataPropertyName values.
                m_objDominoDataTable = new DataTable();
                m_objDominoDataTable.Columns.Add("Index", typeof(int));
                m_objDominoDataTable.Columns.Add("SelectedValue", typeof(bool));
                m_objDominoDataTable.Columns.Add("MailboxName", typeof(string));

                Application.DoEvents();
                if (connectToDomino(m_notesPassword, m_serverName) == true)
                {
                    Application.DoEvents();
                    // When listing fails, this branch closes the wait form itself before it
                    // returns.
                    bool mailboxesListed = getMailboxNsf(m_notesPassword , m_serverName);
                    if (mailboxesListed == false)
                    {
                        Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Connection failed, please enter valid server name and password.", Choice.OK, IconType.ERROR);
                        waitForm.Close();
                        return;
                    }
                    
                    // Shows the first page of names starting with A and disables the A link.
                    labelA();
                    btnNext.Enabled = true;
                    Application.DoEvents();
                    waitForm.Close();
                    // The filter links stay disabled until now, because they call Select on the
                    // table built above.
                    pnlPageNavigation.Enabled = true;
                    btnSelectAll.Enabled = true;
                    btnUnselectAll.Enabled = true;
                    // Locks the server, password and connect controls once mailboxes exist, so the
                    // table can't be rebuilt under the current ticks.
                    if (m_objDominoDataTable.Rows.Count > 0)
                    {
                        connectButton.Enabled = false;
                        dominoServerTxt.Enabled = false;
                        notesPasswordTxt.Enabled = false;
                        
                    }
                }
                else
                {
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Connection failed, please enter valid server name and password.", Choice.OK, IconType.ERROR);
                }
                // Reached on both the success path and the failed-connect path.
                waitForm.Close();
            }
            catch (Exception serverLogonException)
            {
                m_objLogFile.Error("LogonUserControl class -> btnLogOn_Click_1() : " + serverLogonException.Message);
            }
        }
    
        /// <summary>
        /// Creates two sessions, initializes both with the password, and asks for the server's
        /// directory. It returns true when a directory object comes back; any exception, for
        /// example from a wrong password, is logged and gives false.
        /// </summary>
        public bool connectToDomino(string NotesPassword, string strDominoServerName)
        {
            NotesDbDirectory dir = null;
            try
            {
                dir = null;

                _lotesNotesSession = new NotesSessionClass();
                _lotusNotesServerSession = new NotesSessionClass();

                _lotusNotesServerSession.Initialize(NotesPassword);
                _lotesNotesSession.Initialize(NotesPassword);
                // A null directory is treated as a failed connection.
                dir = _lotesNotesSession.GetDbDirectory(strDominoServerName);
                if (dir == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception serverConnectionException)
            {
                m_objLogFile.Error("NSFManager class -> connectToDomino() : " + serverConnectionException.Message);

                return false;

            }
        }

        /// <summary>
        /// Opens the database at "Mail//" plus the given file name on the connected server, with
        /// createOnFail false. An exception is logged, and the field and the result become null.
        /// For example, the table name "abc" arrives here as "abc.nsf" and is opened as
        /// "Mail//abc.nsf".
        /// </summary>
        private NotesDatabase logonServerDB(string mailboxName)
        {
            try
            {
                _serverDatabase = _lotesNotesSession.GetDatabase(m_serverName, "Mail//" + mailboxName, false);
            }
            catch (Exception exLogonServerDB)
            {
                m_objLogFile.Error("LogonUserControl class -> logonServerDB() : " + exLogonServerDB.Message + exLogonServerDB.StackTrace);
                _serverDatabase = null;
            }

            return _serverDatabase;
        }

        //To fetch maibox name and nsf file
        public bool getMailboxNsf(string password, string serverName)
        {
            // Walks every database in the server directory and appends one unticked row for each
            // file path that contains "MAIL" in any case. It returns false if opening the
            // directory or any single step throws. Rows already added stay in the table.
            try
            {
                Application.DoEvents();
                string strMBname = null;
                string filepath = null;
                int counter = 0;

                dir = _lotesNotesSession.GetDbDirectory(serverName);

                // GetFirstDatabase starts the cursor, and GetNextDatabase returning null ends the
                // while loop.
                _localDatabase = dir.GetFirstDatabase(DB_TYPES.DATABASE);
               
                // If the directory has no databases, _localDatabase is null here. Reading Parent
                // then throws, the outer catch returns false, and connect shows its failure alert.
                string userName = _localDatabase.Parent.CommonUserName;

                while (_localDatabase != null)
                {
                    try
                    {
                        // Removes ".nsf" from the file name, so "abc.nsf" is stored as "abc"; Next
                        // appends the extension again. Replace is case-sensitive and removes every
                        // occurrence.
                        strMBname = _localDatabase.FileName.Replace(".nsf", "");

                        
                        filepath = _localDatabase.FilePath;

                        // Only kept rows increment counter, so Index runs 1 to n with no gaps. The
                        // mapping from grid row to table row depends on this.
                        if (filepath.ToUpper().Contains("MAIL"))
                        {
                            Application.DoEvents();
                            counter++;
                            m_objDominoDataTable.Rows.Add(new object[] { counter, false, strMBname });
                            Application.DoEvents();
                        }
                        // The advance sits inside the inner try, so a failure on one database ends
                        // the whole listing with false.
                        _localDatabase = dir.GetNextDatabase();
                        Application.DoEvents();
                    }
                    catch (Exception Ex)
                    {
                        m_objLogFile.Error("NSFManager class -> getMailboxNsf() : " + Ex.Message + Ex.StackTrace);
                        return false;

                    }
                }
                return true;
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error("NSFManager class -> getMailboxNsf() : " + Exc.Message);
                return false;
            }

        }

       
        /// <summary>
        /// Copies the header box state into every row currently in the grid, which is one page or
        /// filter, and into the matching table rows. Rows that are not displayed keep their ticks.
        /// lblNext clears the grid before it unchecks this box, so that change runs over an empty
        /// grid and leaves the stored ticks alone.
        /// </summary>
        private void checkboxHeader_CheckedChanged(object sender, EventArgs e)
        {
            // Find searches child controls recursively by name and returns the same CheckBox the
            // field holds. Indexing [0] throws if no control has that name.
            CheckBox headerBox = ((CheckBox)dgviewForDominoMailbox.Controls.Find("checkboxHeader", true)[0]);
            for (int cnt = 0; cnt < dgviewForDominoMailbox.Rows.Count; cnt++)
            {
                dgviewForDominoMailbox[1, cnt].Value = headerBox.Checked;
                // Maps the grid row to the table through Index. A grid row showing 14 updates
                // table row 13.
                int rowIndex = Convert.ToInt32(dgviewForDominoMailbox.Rows[cnt].Cells[0].Value);
                rowIndex = rowIndex - 1;

                
                if (checkboxHeader.Checked == true)
                {
                    m_iSelMailboxCnt++;
                }

                else
                {

                    m_iSelMailboxCnt--;
                }

                m_objDominoDataTable.Rows[rowIndex][1] = dgviewForDominoMailbox[1, cnt].Value;
            }
            // Commits any pending cell edit, so the grid shows the values that were just written.
            dgviewForDominoMailbox.EndEdit();
        }

        /// <summary>
        /// Reads ticks from the table and opens each ticked mailbox database. Mailboxes that fail
        /// to open are left out of the result table, but the event still fires as long as anything
        /// was ticked. If nothing is ticked, an alert is shown and nothing is raised.
        /// </summary>
        private void btnNext_Click_2(object sender, EventArgs e)
        {
            bool IsSelected = false;
            // Column types are the Notes interfaces, so subscribers get the live session and
            // database objects, not copies of names.
            DataTable dtUserMappingTable = new DataTable();
            try
            {
                dtUserMappingTable.Columns.Add("MailboxName", typeof(string));
                dtUserMappingTable.Columns.Add("NotesSession", typeof(NotesSession));
                dtUserMappingTable.Columns.Add("NotesDatabase", typeof(NotesDatabase));

                // The table is read, not the grid: the grid shows one letter or page only, while
                // the table keeps the choice made for every mailbox.
                for (int i = 0; i < m_objDominoDataTable.Rows.Count; i++)
                {
                    // The cast is valid because every row is added with false and later only set
                    // to a bool.
                    if ((bool)m_objDominoDataTable.Rows[i][1] == true)
                    {
                        IsSelected = true;
                        // Puts back the ".nsf" that getMailboxNsf removed.
                        string strMailboxName = m_objDominoDataTable.Rows[i][2] + ".nsf";
                        _serverDatabase = logonServerDB(strMailboxName);
                        if (_serverDatabase != null)
                        {
                            dtUserMappingTable.Rows.Add(m_objDominoDataTable.Rows[i][2], _lotesNotesSession, _serverDatabase);
                        }
                    }
                
                }
                if (IsSelected == true)
                {
                    if (GetDataTableEvent != null)
                    {
                        GetDataTableEvent(dtUserMappingTable);
                    }
                }
                else
                {
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Please select one or more Domino Mailbox(s) to proceed further.", Choice.OK, IconType.ERROR);
                    return;
                }

            }
            catch (Exception Ex)
            {
                m_objLogFile.Error("LogonUserControl class -> btnNext_Click_2() : " + Ex.Message + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Raises the Previous event. The designer wires btnPrevious_Click_2, which reaches this
        /// method through btnPrevious_Click_1.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                if (AddPreviousButtonHandlerEvent != null)
                {
                    AddPreviousButtonHandlerEvent();
                }
            }
            catch (Exception Ex)
            {
                m_objLogFile.Error("LogonUserControl class -> btnPrevious_Click() : " + Ex.Message + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Raises the Cancel event. It is reached from the wired handler btnCancel_Click_1.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (AddCancelButtonHandlerEvent != null)
                {
                    AddCancelButtonHandlerEvent();
                }
            }
            catch (Exception Ex)
            {
                m_objLogFile.Error("LogonUserControl class -> btnCancel_Click() : " + Ex.Message + Ex.StackTrace);
            }
        }

        private void btnPrevious_Click_1(object sender, EventArgs e)
        {
            btnPrevious_Click(sender, e);
        }

        /// <summary>
        /// Shows the page starting at m_iMaintainRowIndex. The loop adds up to m_iPageLimit rows,
        /// and on the row after those it records that row's index as the next start and stops
        /// without adding it. With 25 rows and an offset of 10, it adds rows 10 to 19, shows "11 -
        /// 20 of 25" and sets the offset to 20.
        /// </summary>
        private void lblNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int counter = 0;
            try
            {
                // The grid is cleared before the header box is unchecked, so its handler finds no
                // rows to change.
                dgviewForDominoMailbox.Rows.Clear();
                checkboxHeader.Checked = false;
                lblPrev.Enabled = true;
                m_iStartPageLimit = m_iMaintainRowIndex + 1;
                for (int i = m_iMaintainRowIndex; i < m_objFilteredRows.Length; i++)
                {
                    counter++;
                    // On the breaking iteration this holds one past the page, but the label is
                    // written only after a row is added, so that value never reaches the label.
                    m_iEndPageLimit = i + 1;

                    if (counter == m_iPageLimit + 1)
                    {
                        m_iMaintainRowIndex = i;
                        break;
                    }
                    // On the last row, Next is disabled and the offset is rounded up to a whole
                    // page. With 25 rows and counter 5 at i = 24, the offset is 25, then 25 % 10 =
                    // 5, so 5 more are added to make 30. That row is still added below.
                    if (i == m_objFilteredRows.Length - 1)
                    {
                        lblNext.Enabled = false;
                        m_iMaintainRowIndex = m_objFilteredRows.Length;
                        if (m_iMaintainRowIndex % m_iPageLimit != 0)
                        {
                            m_iMaintainRowIndex += (m_iPageLimit - counter);
                        }
                    }
                    // ItemArray gives Index, tick and name in grid column order. The fourth grid
                    // cell is left empty.
                    Object[] newRow = m_objFilteredRows[i].ItemArray;
                    dgviewForDominoMailbox.Rows.Add(newRow);
                    lblPageCount.Text = m_iStartPageLimit.ToString() + " - " + m_iEndPageLimit.ToString() + " of " + m_objFilteredRows.Length.ToString();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lblNext_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Steps the offset back by two pages (past the page shown and the one before it) and
        /// redraws from there. At offset 0 the previous link is disabled and nothing is redrawn.
        /// </summary>
        private void lblPrev_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int counter = 0;
            try
            {
                if (m_iMaintainRowIndex <= 0)
                {
                    lblPrev.Enabled = false;
                    return;
                }
                // Showing rows 11 to 20 leaves the offset at 20, which steps back to 0. Showing
                // rows 21 to 25 leaves it rounded to 30, which steps back to 10.
                m_iMaintainRowIndex = m_iMaintainRowIndex - 2 * m_iPageLimit;
                // Only an offset of exactly zero disables the link here; the check at the top
                // catches anything lower on the next click.
                if (m_iMaintainRowIndex == 0)
                {
                    lblPrev.Enabled = false;
                }
                dgviewForDominoMailbox.Rows.Clear();
                lblNext.Enabled = true;
                m_iStartPageLimit = m_iMaintainRowIndex + 1;
                for (int i = m_iMaintainRowIndex; i < m_objFilteredRows.Length; i++)
                {
                    counter++;
                    m_iEndPageLimit = i + 1;
                    // Same page end as lblNext: the row after a full page is the next start and is
                    // not added.
                    if (counter == m_iPageLimit + 1)
                    {
                        m_iMaintainRowIndex = i;

                        break;
                    }
                    if (i == m_objFilteredRows.Length - 1)
                    {
                        lblNext.Enabled = false;
                        return;
                    }

                    Object[] newRow = m_objFilteredRows[i].ItemArray;
                    dgviewForDominoMailbox.Rows.Add(newRow);
                    lblPageCount.Text = m_iStartPageLimit.ToString() + " - " + m_iEndPageLimit.ToString() + " of " + m_objFilteredRows.Length.ToString();
                }
                }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lblPrev_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        }


        /// <summary>
        /// Delegates to labelA, which connect also calls to show the first page.
        /// </summary>
        private void lnkLbl_A_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            labelA();
        }

        /// <summary>
        /// Each letter handler follows the same steps: re-enable the previously active link,
        /// disable its own link, record its letter, filter on that letter followed by %, and show
        /// the first page. The handlers below differ only in the letter they use.
        /// </summary>
        private void labelA()
        {
            try
            {
               
                enableLinkLabel();
                lnkLbl_A.Enabled = false;
                m_chActiveFilter = 'A';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                // DataTable LIKE matching is case-insensitive by default, so "a%" matches both
                // "abc" and "Abc". Names that begin with a digit or symbol appear only under All.
                m_objFilteredRows = getFilterDataTable("a%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> labelA() : " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same steps as labelA, for names starting with b.
        /// </summary>
        private void lnkLbl_B_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_B.Enabled = false;
                m_chActiveFilter = 'B';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("b%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_B_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
            
        }

        private void lnkLbl_C_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_C.Enabled = false;
                m_chActiveFilter = 'C';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("c%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_C_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
           
        }

        private void lnkLbl_D_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_D.Enabled = false;
                m_chActiveFilter = 'D';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("d%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_D_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_E_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_E.Enabled = false;
                m_chActiveFilter = 'E';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("e%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_E_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_F_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_F.Enabled = false;
                m_chActiveFilter = 'F';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("f%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_F_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_G_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_G.Enabled = false;
                m_chActiveFilter = 'G';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("g%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_G_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_H_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_H.Enabled = false;
                m_chActiveFilter = 'H';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("h%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_H_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void connectButton_Click_1(object sender, EventArgs e)
        {
            connectButton_Click(sender, e);
        }

        private void lnkLbl_I_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_I.Enabled = false;
                m_chActiveFilter = 'I';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("i%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_I_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_J_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_J.Enabled = false;
                m_chActiveFilter = 'J';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("j%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_J_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_K_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_K.Enabled = false;
                m_chActiveFilter = 'K';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("k%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_K_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_L_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_L.Enabled = false;
                m_chActiveFilter = 'L';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("l%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_L_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_M_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_M.Enabled = false;
                m_chActiveFilter = 'M';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("m%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_M_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_N_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_N.Enabled = false;
                m_chActiveFilter = 'N';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("n%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_N_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_O_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_O.Enabled = false;
                m_chActiveFilter = 'O';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("o%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_O_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_P_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_P.Enabled = false;
                m_chActiveFilter = 'P';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("p%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_P_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_Q_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_Q.Enabled = false;
                m_chActiveFilter = 'Q';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("q%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_Q_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_R_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_R.Enabled = false;
                m_chActiveFilter = 'R';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("r%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_R_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_S_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_S.Enabled = false;
                m_chActiveFilter = 'S';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("s%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_S_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_T_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_T.Enabled = false;
                m_chActiveFilter = 'T';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("t%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_T_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_U_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_U.Enabled = false;
                m_chActiveFilter = 'U';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("u%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_U_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_V_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_V.Enabled = false;
                m_chActiveFilter = 'V';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("v%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_V_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_W_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_W.Enabled = false;
                m_chActiveFilter = 'W';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("w%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_W_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        /// <summary>
        /// The X link keeps the lnlLbl_X spelling, and the designer wires it under that name.
        /// </summary>
        private void lnlLbl_X_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnlLbl_X.Enabled = false;
                m_chActiveFilter = 'X';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("x%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_X_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        private void lnkLbl_Y_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_Y.Enabled = false;
                m_chActiveFilter = 'Y';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("y%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_Y_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        /// <summary>
        /// Last letter handler. Same steps as labelA, for names starting with z.
        /// </summary>
        private void lnkLbl_Z_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_Z.Enabled = false;
                m_chActiveFilter = 'Z';
                dgviewForDominoMailbox.Rows.Clear();
                m_objFilteredRows = null;
                m_objFilteredRows = getFilterDataTable("z%");
                displayFirstPage();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_Z_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        
        }

        /// <summary>
        /// Builds the expression "MailboxName like '&lt;pattern&gt;'" from the pattern as given and
        /// returns the matching rows in table order. On an exception it returns null, and
        /// displayFirstPage then throws on Length and logs it.
        /// </summary>
        private DataRow[] getFilterDataTable(string p_strMatchChar)
        {
            DataRow[] foundRows = null;
            try
            {
                foundRows = m_objDominoDataTable.Select("MailboxName like '" + p_strMatchChar + "'");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> getFilterDataTable() : " + ex.Message + ex.StackTrace);
            }
            return foundRows;
        }

        /// <summary>
        /// Unlike the letter links, lists every table row in the grid at once without paging. It
        /// does not call displayFirstPage, so lblPageCount, lblPrev and lblNext keep whatever the
        /// previous filter left.
        /// </summary>
        private void lnkLbl_All_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                enableLinkLabel();
                lnkLbl_All.Enabled = false;
                // '*' falls to the default case in enableLinkLabel, so the All link is the one
                // re-enabled next time.
                m_chActiveFilter = '*';
                m_iMaintainRowIndex = 0;
                dgviewForDominoMailbox.Rows.Clear();
                m_iStartPageLimit = m_iMaintainRowIndex;
                // Select with no arguments returns every row in table order. The filtered array
                // now also covers all rows.
                m_objFilteredRows = m_objDominoDataTable.Select();
                foreach (DataRow dr in m_objFilteredRows)
                {
                    if (dr != null && dr.ItemArray != null)
                    {
                        dgviewForDominoMailbox.Rows.Add(dr.ItemArray);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> lnkLbl_All_LinkClicked() : " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles clicks on column 1, the tick box. The code treats the cell's value as the state
        /// before this click and stores its inverse in the table, then updates the count and the
        /// select buttons.
        /// </summary>
        private void dgviewForDominoMailbox_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 1)
                {
                    // A click on the header row gives RowIndex -1. Rows[-1] then throws, and the
                    // catch logs it.
                    int rowIndex = Convert.ToInt32(dgviewForDominoMailbox.Rows[e.RowIndex].Cells[0].Value);
                    rowIndex = rowIndex - 1;

                    DataGridViewCheckBoxCell dc = dgviewForDominoMailbox[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
                    // TrueValue is true for this column, as set by the designer.
                    if (Equals(dc.Value, dc.TrueValue))
                        m_objDominoDataTable.Rows[rowIndex][e.ColumnIndex] = false;
                    else
                        m_objDominoDataTable.Rows[rowIndex][e.ColumnIndex] = true;


                    // Ticking enables Unselect All and unticking enables Select All. Neither
                    // button is disabled here.
                    if (Convert.ToBoolean(m_objDominoDataTable.Rows[rowIndex][e.ColumnIndex]) == true)
                    {
                        m_iSelMailboxCnt++;
                        btnUnselectAll.Enabled = true;
                    }
                    else
                    {
                        m_iSelMailboxCnt--;
                        btnSelectAll.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> dgviewForDominoMailbox_CellClick() : " + ex.Message + ex.StackTrace);
            }

        }

        /// <summary>
        /// Ticks every table row, including rows hidden by the current letter or page, then ticks
        /// the rows currently shown. The grid rows are copies, not bound to the table, so both
        /// updates are needed.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                btnUnselectAll.Enabled = true;
                btnSelectAll.Enabled = false;

                foreach (DataRow mailboxRow in m_objDominoDataTable.Rows)
                {
                    int iRNo = (int)mailboxRow[0];
                    iRNo = iRNo - 1;
                    mailboxRow[1] = true;
                    m_iSelMailboxCnt++;
                }

                foreach (DataGridViewRow dr in dgviewForDominoMailbox.Rows)
                {
                    dr.Cells[1].Value = true;
                }
            }

            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> btnSelectAll_Click() : " + ex.Message + ex.StackTrace);
            }

        }

        /// <summary>
        /// Unticks every table row and every displayed row, and resets the count to zero.
        /// </summary>
        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            try
            {
                btnSelectAll.Enabled = true;
                btnUnselectAll.Enabled = false;

                m_iSelMailboxCnt = 0;
                foreach (DataRow mailboxRow in m_objDominoDataTable.Rows)
                {
                    int iRNo = (int)mailboxRow[0];
                    iRNo = iRNo - 1;
                    mailboxRow[1] = false;
                }
                foreach (DataGridViewRow dr in dgviewForDominoMailbox.Rows)
                {
                    dr.Cells[1].Value = false;
                }
                // Commits the cleared cells so the grid redraws them unticked.
                dgviewForDominoMailbox.EndEdit();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> btnUnselectAll_Click() : " + ex.Message + ex.StackTrace);
            }


        }

        private void btnPrevious_Click_2(object sender, EventArgs e)
        {
            btnPrevious_Click_1(sender, e);
        }

        #region Support Method

        /// <summary>
        /// Re-enables only the link for the filter that was active, recorded in m_chActiveFilter, before the
        /// caller disables the new one. This keeps exactly one filter link disabled. Any value
        /// other than 'A' to 'Z' maps to the All link.
        /// </summary>
        private void enableLinkLabel()
        {
            try
            {
                switch (m_chActiveFilter)
                {
                    case 'A':
                        lnkLbl_A.Enabled = true;
                        break;

                    case 'B':
                        lnkLbl_B.Enabled = true;
                        break;

                    case 'C':
                        lnkLbl_C.Enabled = true;
                        break;

                    case 'D':
                        lnkLbl_D.Enabled = true;
                        break;

                    case 'E':
                        lnkLbl_E.Enabled = true;
                        break;

                    case 'F':
                        lnkLbl_F.Enabled = true;
                        break;

                    case 'G':
                        lnkLbl_G.Enabled = true;
                        break;

                    case 'H':
                        lnkLbl_H.Enabled = true;
                        break;

                    case 'I':
                        lnkLbl_I.Enabled = true;
                        break;

                    case 'J':
                        lnkLbl_J.Enabled = true;
                        break;

                    case 'K':
                        lnkLbl_K.Enabled = true;
                        break;

                    case 'L':
                        lnkLbl_L.Enabled = true;
                        break;

                    case 'M':
                        lnkLbl_M.Enabled = true;
                        break;

                    case 'N':
                        lnkLbl_N.Enabled = true;
                        break;

                    case 'O':
                        lnkLbl_O.Enabled = true;
                        break;

                    case 'P':
                        lnkLbl_P.Enabled = true;
                        break;

                    case 'Q':
                        lnkLbl_Q.Enabled = true;
                        break;

                    case 'R':
                        lnkLbl_R.Enabled = true;
                        break;

                    case 'S':
                        lnkLbl_S.Enabled = true;
                        break;

                    case 'T':
                        lnkLbl_T.Enabled = true;
                        break;

                    case 'U':
                        lnkLbl_U.Enabled = true;
                        break;

                    case 'V':
                        lnkLbl_V.Enabled = true;
                        break;

                    case 'W':
                        lnkLbl_W.Enabled = true;
                        break;

                    case 'X':
                        lnlLbl_X.Enabled = true;
                        break;

                    case 'Y':
                        lnkLbl_Y.Enabled = true;
                        break;

                    case 'Z':
                        lnkLbl_Z.Enabled = true;
                        break;

                    default:
                        lnkLbl_All.Enabled = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> enableLinkLabel() : " + ex.Message + ex.StackTrace);
            }

        }

        /// <summary>
        /// Resets the offset to 0 and shows up to one page of m_objFilteredRows. With 25 rows, rows
        /// 0 to 9 are added, the break at i = 10 sets the offset to 10, and the label reads "1 - 10
        /// of 25". With 7 rows, Next is disabled and the label reads "1 - 7 of 7". With 0 rows, the
        /// label reads "0 - 0 of 0" and the loop does not run.
        /// </summary>
        private void displayFirstPage()
        {
            int counter = 0;
            try
            {
                dgviewForDominoMailbox.Rows.Clear();
                lblPrev.Enabled = false;
                m_iMaintainRowIndex = 0;
                // A null array from a failed filter throws here and is caught below.
                if (m_objFilteredRows.Length == 0)
                {
                    lblPageCount.Text = "0 - 0 of 0";
                }
                else
                {
                    m_iStartPageLimit = m_iMaintainRowIndex + 1;
                }
                // With exactly ten rows, Next stays disabled, because the whole set fits on one
                // page.
                if (m_objFilteredRows.Length <= m_iPageLimit)
                {
                    lblNext.Enabled = false;
                    lblPrev.Enabled = false;
                }
                else
                {
                    lblNext.Enabled = true;
                }
                for (int i = m_iMaintainRowIndex; i < m_objFilteredRows.Length; i++)
                {
                    counter++;
                    m_iEndPageLimit = i + 1;
                    if (i == m_objFilteredRows.Length)
                    {
                        lblNext.Enabled = false;
                        m_iMaintainRowIndex = m_objFilteredRows.Length;
                        if (m_iMaintainRowIndex % m_iPageLimit != 0)
                        {
                            m_iMaintainRowIndex += (m_iPageLimit - counter);
                        }
                    }
                    // The row after a full page sets the next start and is not added, matching
                    // lblNext.
                    if (counter == m_iPageLimit + 1)
                    {
                        m_iMaintainRowIndex = i;
                        break;
                    }
                    Object[] newRow = m_objFilteredRows[i].ItemArray;
                    dgviewForDominoMailbox.Rows.Add(newRow);
                    lblPageCount.Text = m_iStartPageLimit.ToString() + " - " + m_iEndPageLimit.ToString() + " of " + m_objFilteredRows.Length.ToString();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("LogonUserControl class -> displayFirstPage() : " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Replaces backslash, asterisk, both parentheses and NUL with a backslash and the
        /// two-digit hex code of the character, and copies every other character unchanged. A null
        /// input returns null. For example, "a*b" becomes "a\2ab" and "x(y)" becomes "x\28y\29".
        /// </summary>
        private static string escapeLdapFilterValue(string value)
        {
            if (value == null)
            {
                return null;
            }
            StringBuilder escaped = new StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\':
                        escaped.Append(@"\5c");
                        break;
                    case '*':
                        escaped.Append(@"\2a");
                        break;
                    case '(':
                        escaped.Append(@"\28");
                        break;
                    case ')':
                        escaped.Append(@"\29");
                        break;
                    case '\0':
                        escaped.Append(@"\00");
                        break;
                    default:
                        escaped.Append(ch);
                        break;
                }
            }
            return escaped.ToString();
        }

        #endregion
        /// <summary>
        /// Wired to the Cancel button; forwards to btnCancel_Click.
        /// </summary>
        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            btnCancel_Click(sender, e);
        }

        /// <summary>
        /// Runs the directory check only when an edit ends in column 3 with a non-empty value.
        /// Edits in other columns, and clearing the cell, leave the row style unchanged.
        /// </summary>
        private void dgviewForDominoMailbox_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 3 && (dgviewForDominoMailbox.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null) && (dgviewForDominoMailbox.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != ""))
                {
                    checkUserInActiveDirectory(dgviewForDominoMailbox.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), e.RowIndex);
                }
            }
            catch (Exception Ex)
            {
                m_objLogFile.Error("LogonUserControl class -> populateHardCoreDataTable() : " + Ex.Message + Ex.StackTrace);
            }
        }
        /// <summary>
        /// Checks that the account typed for a row exists in the directory and has a mailbox store,
        /// then marks the row at index rowIndex to show the result.
        /// </summary>
        private void checkUserInActiveDirectory(string p_MailboxName, int rowIndex)
        {
            try
            {
                // Lets pending paint messages run before the blocking lookup.
                Application.DoEvents();
                bool isMBExist = false;
                // Clearing the result first means a row whose name is not found can't reuse an
                // entry left from an earlier row.
                m_result = null;

                if (p_MailboxName != null)
                {
                    // Join makes the lookup synchronous. The UI thread waits, and m_result and the
                    // failure flag are read only after the worker has written them.
                    Thread lookupThread = new Thread(getUserEntry);
                    lookupThread.Start(p_MailboxName);
                    lookupThread.Join();
                }

                // Any lookup exception ends here with an alert, and the row style is left
                // unchanged.
                if (m_isUserDirectoryEntryNotFound)
                {
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "Unable to connect Active Directory, The specified domain either does not exist or could not be contacted.", Choice.OK, IconType.ERROR);
                    return;
                }
                if (m_result != null)
                {
                    string sAMAccountName = null;
                    string mailboxStore = null;
                    string nameFromUi = p_MailboxName;

                    if (m_result.Properties["sAMAccountName"].Value != null)
                    {
                        sAMAccountName = m_result.Properties["sAMAccountName"].Value.ToString();
                    }

                    if (m_result.Properties["homeMDB"].Value != null)
                    {
                        mailboxStore = m_result.Properties["homeMDB"].Value.ToString();
                    }

                    // Compares both names in upper case, so "ABC" typed for the account "abc"
                    // still counts as a match.
                    if (nameFromUi.ToUpper() == sAMAccountName.ToUpper())
                    {
                        // A non-empty homeMDB counts as having a mailbox. Without one, this alert
                        // is shown and the row then also takes the not-found branch below, so the
                        // user sees both messages.
                        if (!string.IsNullOrEmpty(mailboxStore))
                        {
                            isMBExist = true;
                        }
                        else
                        {
                            Util.ShowAlert(MessageClass.CompanyName,MessageClass.strAppTitle,"User " + sAMAccountName + " does not have mailbox.",Choice.OK,IconType.INFORMATION);
                        }
                    }
                }

                // Sets only the font on the row's DefaultCellStyle: underlined when the mailbox
                // was found, struck out otherwise.
                if (isMBExist)
                {
                    DataGridViewCellStyle underlineStyle = new DataGridViewCellStyle();
                    underlineStyle.Font = new Font(dgviewForDominoMailbox.Font, FontStyle.Underline);
                    dgviewForDominoMailbox.Rows[rowIndex].DefaultCellStyle = underlineStyle;
                }
                else
                {
                    DataGridViewCellStyle strikeoutStyle = new DataGridViewCellStyle();
                    strikeoutStyle.Font = new Font(dgviewForDominoMailbox.Font, FontStyle.Strikeout);
                    dgviewForDominoMailbox.Rows[rowIndex].DefaultCellStyle = strikeoutStyle;
                    Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "User " + p_MailboxName + " does not exist in Exchange Server.", Choice.OK, IconType.INFORMATION);
                }
            }
            catch (Exception exc)
            {
                m_objLogFile.Error("LogonUserControl class checkUserInActiveDirectory() : " + exc.Message);
                m_objLogFile.Error("Stack Strace ::" + exc.StackTrace);
            }
        }
        /// <summary>
        /// Runs on the worker thread. It reads defaultNamingContext from rootDSE to bind the domain
        /// root, searches for a user object with the given sAMAccountName, and stores the first
        /// match's entry in m_result. A COM exception or any other exception sets the failure flag.
        /// </summary>
        private void getUserEntry(object uName)
        {
            try
            {
                string strName = (string)uName;
                m_isUserDirectoryEntryNotFound = false;
                System.DirectoryServices.DirectoryEntry dirEntry = null;
                System.DirectoryServices.DirectoryEntry rootDSE = new System.DirectoryServices.DirectoryEntry("LDAP://rootDSE");
                if (rootDSE.Properties["defaultNamingContext"].Value != null)
                {
                    dirEntry = new System.DirectoryServices.DirectoryEntry("LDAP://" + rootDSE.Properties["defaultNamingContext"].Value);
                }
                System.DirectoryServices.DirectorySearcher mySearcher = new System.DirectoryServices.DirectorySearcher(dirEntry);
                // The value is escaped, so "a*" becomes sAMAccountName=a\2a and matches a literal
                // asterisk, not any name that starts with a.
                mySearcher.Filter = ("(&(objectClass=USER)(sAMAccountName=" + escapeLdapFilterValue(strName) + "))");
                if (mySearcher != null)
                {
                    // The search runs a second time to get the entry that is stored.
                    if (mySearcher.FindOne() != null)
                    {
                        m_result = mySearcher.FindOne().GetDirectoryEntry();
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException exc)
            {
                m_objLogFile.Error("LogonUserControl class getUserEntry() : " + exc.Message);
                m_objLogFile.Error("Stack Strace ::" + exc.StackTrace);
                m_isUserDirectoryEntryNotFound = true;
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error("LogonUserControl class getUserEntry() :Search AD if user exist" + Exc.Message);
                m_objLogFile.Error("Stack Strace ::" + Exc.StackTrace);
                m_isUserDirectoryEntryNotFound = true;
            }
        }

        /// <summary>
        /// Pressing Enter in the password box runs the same connect routine as the Connect button,
        /// passing the key event args as the EventArgs.
        /// </summary>
        private void notesPasswordTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')  // if enter is pressed, then instead of move to Ok button, directly check password
                {
                    connectButton_Click(sender, e);
                }
            }
            catch (Exception Exc)
            {
                m_objLogFile.Error("LogonUserControl class notesPasswordTxt_KeyPress() :" + Exc.Message);
                m_objLogFile.Error("Stack Strace ::" + Exc.StackTrace);
            }
        }
    }
}

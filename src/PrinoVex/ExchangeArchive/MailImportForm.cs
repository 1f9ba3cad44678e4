/*
 * Imports a folder of Outlook .msg files into the Inbox of a chosen .pst file. The two browse
 * handlers store the source folder and the target file, and the Import button checks both, shows
 * the progress controls and calls importMSGFiles. For each file, readMSG opens it as a COM
 * structured storage and copies its CC, To, subject and body text streams into form fields, which
 * importMSGFiles then writes onto a new message saved through an RDO session. After each message,
 * updateProgress refreshes the count label and progress bar and pumps window events so the form
 * keeps repainting during the loop.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;
using log4net;
using Redemption;
using static PrinoVex.ExchangeArchive.Ole32;

namespace PrinoVex.ExchangeArchive
{
    public partial class MailImportForm : Form
    {
        // Current instance create
        public static ILog m_objLogFile = LogManager.GetLogger("MainForm class");

        /// <summary>
        /// Set only by the browse handlers; importMSGFiles lists this folder again rather than
        /// reusing the list made when browsing.
        /// </summary>
        string m_strMSGFolderPath;
        string m_strDestPstPath;

        /// <summary>
        /// Text taken from the current .msg file: readMSG fills these and importMSGFiles copies
        /// them onto the new message, so they act as a hand-off between the two methods.
        /// </summary>
        string m_strToValue;
        string m_strCcValue;
        string m_strBCcValue;
        string m_strBodyValue;
        string m_strSubjectValue;

        /// <summary>
        /// Number of .msg files in the current import; updateProgress divides by it to get the
        /// percentage.
        /// </summary>
        int m_iTotalMsgCount;

        /// <summary>
        /// Standard designer disposal: releases the components container, if one was created,
        /// before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MailImportForm()
        {
            // Start with empty strings, not null, so a message property is set to empty text when
            // a file lacks that stream.
            m_strToValue = "";
            m_strCcValue = "";
            m_strBCcValue = "";
            m_strBodyValue = "";
            m_strSubjectValue = "";

            // Controls must exist before anything touches them; log4net is then configured from
            // the application's configuration file.
            InitializeComponent();
            // Configure the LOGS
            log4net.Config.XmlConfigurator.Configure();
        }

        /// <summary>
        /// Function to browse the MSG files folder
        /// </summary>
        private void btnBrowseFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancelling the dialog leaves any earlier folder choice in place.
                if (selectDestMsgFolder.ShowDialog() == DialogResult.Cancel )
                    return;

                // Matches the extension case-insensitively, so "A.MSG" and "b.msg" both count;
                // subfolders are not searched.
                string[] strMSGFileList = Array.FindAll(Directory.GetFiles(selectDestMsgFolder.SelectedPath), f => f.EndsWith(".msg", StringComparison.OrdinalIgnoreCase));
                int iMSGFileCount = strMSGFileList.Length;

                // A folder with no .msg files is refused and the text box keeps its previous
                // value, so btnImport_Click's empty check still catches a missing choice.
                if (iMSGFileCount == 0)
                {
                    MessageBox.Show("The selected folder does not contain .MSG file(s).",
                        "FendeVo Mail Migration 2010", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                m_strMSGFolderPath = selectDestMsgFolder.SelectedPath.ToString();
                txtMsgFolderPath.Text = m_strMSGFolderPath;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MailImportForm Class -> btnBrowseFolder_Click() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Function to Import MSG files
        /// </summary>
        private void importMSGFiles()
        {
            // Each .msg file becomes one message in the PST's Inbox. An error ends the import and goes to
            // btnImport_Click's catch, so no success is shown then.
            string[] strMSGFileList = Array.FindAll(Directory.GetFiles(m_strMSGFolderPath), f => f.EndsWith(".msg", StringComparison.OrdinalIgnoreCase));
            // If the folder changed since browsing, this count can differ from what the user saw;
            // zero files means the loop body never runs.
            m_iTotalMsgCount = strMSGFileList.Length;

            RDOSession objSession = new RDOSession();
            // Opens the chosen .pst as the session's store, so the Inbox fetched next is that
            // file's Inbox and not a mail profile's.
            objSession.LogonPstStore(m_strDestPstPath);
            RDOFolder objInbox = objSession.GetDefaultFolder(rdoDefaultFolders.olFolderInbox);

            // Counting from 1 lets the same variable serve as the array index plus one and as the
            // number of messages done so far, which updateProgress shows.
            for (int iMsgCount = 1; iMsgCount <= m_iTotalMsgCount; iMsgCount++)
            {
                // Clears the previous file's values first; readMSG only assigns fields whose
                // streams it finds and swallows its own errors, so without this reset a file
                // missing, say, a CC stream would inherit the last file's CC.
                m_strToValue = m_strCcValue = m_strBodyValue = m_strSubjectValue = "";
                readMSG(strMSGFileList[iMsgCount - 1]);

                // Each new item gets message class "IPM.Note" and is saved at once, so messages
                // already written stay in the .pst even if a later file stops the loop.
                RDOMail objMail = objInbox.Items.Add("IPM.Note");
                objMail.Subject = m_strSubjectValue;
                objMail.To = m_strToValue;
                objMail.CC = m_strCcValue;
                objMail.Body = m_strBodyValue;
                objMail.Save();

                updateProgress(iMsgCount);
            }
            objSession.Logoff();
        }

        /// <summary>
        /// function to select the import destination .pst file
        /// </summary>
        private void btnSelectPst_Click(object sender, EventArgs e)
        {
            try
            {
                // Set before every show so only .pst files are offered.
                openPSTFileDialog.Filter = "PST files .pst|*.pst";

                if (openPSTFileDialog.ShowDialog(this) == DialogResult.Cancel)
                    return;

                // The text box mirrors the path so the empty-text check in btnImport_Click can
                // tell whether a file was chosen.
                txtDestPstPath.Text = openPSTFileDialog.FileName.ToString();
                m_strDestPstPath = txtDestPstPath.Text;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MailImportForm Class -> btnSelectPst_Click() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// function to start import
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                //First check that the user has selected MSG folder or not
                if (txtMsgFolderPath.Text == "")
                {
                    MessageBox.Show("Please select the folder having .MSG file(s).",
                            "PrinoVex Mail Migration 2010", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //Second check that the user has selected PST file or not
                if (txtDestPstPath.Text == "")
                {
                    MessageBox.Show("Please select the MS Outlook (.pst) file to import the .MSG file(s).",
                            "PrinoVex Mail Migration 2010", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Disabled before the long import so a second click, handled during the DoEvents
                // calls in updateProgress, cannot start another import.
                btnImport.Enabled = false;
                makeControlsVisible();

                //Executing main function
                importMSGFiles();

                MessageBox.Show("File(s) imported successfully.", "PrinoVex Mail Migration 2010",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);

                // After success, OK takes the place of Import at the same position and Cancel is
                // turned off, so the dialog can only be closed through OK.
                btnImport.Visible = false;
                btnOk.Visible = true;
                btnCancel.Enabled = false;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MailImportForm Class -> btnImport_Click() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// function to cancel import
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Function to read MSG file to get Subject, To, CC and Body values
        /// </summary>
        /// <param name="p_strMsgPath">Selected mail item .MFG file path to read</param>
        private void readMSG(string p_strMsgPath)
        {
            try
            {
                string strSource = "";
                IStorage storageObj = null;
                IEnumSTATSTG enumObj;
                STATSTG statStorageObj;
                STATSTG[] arrStatStorageObj;
                uint fetchPointer;
                uint uResult;

                strSource = p_strMsgPath;

                // StgIsStorageFile returns S_OK (0) only for a compound file; any other file is
                // skipped and its message keeps the empty values set by the caller.
                if (StgIsStorageFile(p_strMsgPath) == 0)
                {
                    // Opened with exclusive sharing; the release at the end of the method lets the
                    // file be opened again.
                    if (StgOpenStorage(strSource, null, STGM.SHARE_EXCLUSIVE, IntPtr.Zero, 0, out storageObj) == 0)
                    {
                        // Stat fills a STATSTG that then serves as the one-element buffer which
                        // Next overwrites with each child element.
                        storageObj.Stat(out statStorageObj, 0);
                        storageObj.EnumElements(0, IntPtr.Zero, 0, out enumObj);
                        arrStatStorageObj = new STATSTG[1];
                        arrStatStorageObj[0] = statStorageObj;
                        // Next returns S_OK (0) when it fetched the one element asked for and
                        // S_FALSE (1) when the enumeration is exhausted.
                        uResult = enumObj.Next(1, arrStatStorageObj, out fetchPointer);

                        if (uResult == 0)
                        {
                            statStorageObj = arrStatStorageObj[0];
                            // Loops until Next reports S_FALSE; each pass handles the element
                            // fetched at the end of the previous pass.
                            while (uResult != 1)
                            {
                                string name = statStorageObj.pwcsName;
                                bool bWrite = false;
                                // Stream names are compared exactly and case-sensitively; other
                                // elements, such as attachment or recipient storages, are passed
                                // over.
                                if (name == "__substg1.0_1000001E" ||		// Body
                                    name == "__substg1.0_0E03001E" ||		// CC
                                    name == "__substg1.0_0E04001E" ||		// To
                                    name == "__substg1.0_0E1D001E" ||		// Subject
                                    name == "__substg1.0_1000001E" ||		// Body
                                    name == "__substg1.0_1013001E")			// HtmlBody
                                {
                                    bWrite = true;
                                }

                                if (bWrite)
                                {
                                    switch (statStorageObj.type)
                                    {
                                        // Type 1 is a sub-storage: it is opened and released at
                                        // once, and no data is taken from it.
                                        case 1:
                                            {
                                                IStorage subStorage;
                                                storageObj.OpenStorage(statStorageObj.pwcsName,
                                                        null, (uint)(STGM.DIRECT | STGM.SHARE_EXCLUSIVE),
                                                        IntPtr.Zero, 0, out subStorage);

                                                if (Marshal.IsComObject(subStorage)) Marshal.ReleaseComObject(subStorage);
                                                break;
                                            }

                                        // Type 2 is a stream: its whole content, cbSize bytes
                                        // long, is read into one buffer.
                                        case 2:
                                            {
                                                IStream subStream;
                                                storageObj.OpenStream(statStorageObj.pwcsName, IntPtr.Zero,
                                                        (uint)(STGM.DIRECT | STGM.SHARE_EXCLUSIVE), 0, out subStream);

                                                byte[] data = new byte[statStorageObj.cbSize];
                                                subStream.Read(data, data.Length, IntPtr.Zero);

                                                if (name == "__substg1.0_0E03001E")
                                                {
                                                    // Decoded with the system default code page, so the
                                                    // text can differ on machines with different
                                                    // regional settings.
                                                    m_strCcValue = Encoding.Default.GetString(data);
                                                }

                                                if (name == "__substg1.0_0E04001E")
                                                {
                                                    m_strToValue = Encoding.Default.GetString(data);
                                                }

                                                if (name == "__substg1.0_0E1D001E")
                                                {
                                                    m_strSubjectValue = Encoding.Default.GetString(data);
                                                }

                                                if (name == "__substg1.0_1000001E")
                                                {
                                                    m_strBodyValue = Encoding.Default.GetString(data);
                                                }
                                                if (Marshal.IsComObject(subStream)) Marshal.ReleaseComObject(subStream);
                                                break;
                                            }
                                    }
                                }
                                // Fetches the next element; the buffer is copied back only on
                                // success, so after S_FALSE the loop exits without handling the
                                // last element twice.
                                if ((uResult = enumObj.Next(1, arrStatStorageObj,
                                                                out fetchPointer)) != 1)
                                {
                                    statStorageObj = arrStatStorageObj[0];
                                }
                            }
                        }

                        // Releasing the enumerator, then the storage, frees the COM references and
                        // with them the exclusive hold on the file.
                        if (Marshal.IsComObject(enumObj)) Marshal.ReleaseComObject(enumObj);
                    }

                    if (Marshal.IsComObject(storageObj)) Marshal.ReleaseComObject(storageObj);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MailImportForm Class -> readMSG() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows the number of messages done and the percentage; for example, the 3rd of 8 gives
        /// 37.5, which the cast truncates to 37.
        /// </summary>
        private void updateProgress(int p_iMsgCount)
        {
            float fPercentOfProgress = 0;
            int iPercentOfProgress = 0;

            try
            {
                Application.DoEvents();
                lblCountOfMsg.Text = p_iMsgCount.ToString();

                Application.DoEvents();

                // Float division avoids integer truncation to 0 before scaling; this runs only
                // inside the loop, so the count is at least 1 and never zero.
                fPercentOfProgress = ((float)p_iMsgCount / (float)m_iTotalMsgCount) * 100;
                iPercentOfProgress = (int)fPercentOfProgress;

                // Caps the value at 100, the bar's designer default maximum, since setting a
                // larger value would throw.
                if (iPercentOfProgress <= 100)
                    prgbarMailImport.Value = iPercentOfProgress;
                else if (iPercentOfProgress > 100)
                    prgbarMailImport.Value = 100;
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MailImportForm Class -> updateProgress() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Progress controls and the OK button stay hidden until an import starts;
        /// makeControlsVisible shows the progress controls and btnImport_Click swaps in the OK
        /// button.
        /// </summary>
        private void MailImportForm_Load(object sender, EventArgs e)
        {
            try
            {
                lblMsgFileCnt.Visible = false;
                lblCountOfMsg.Visible = false;
                prgbarMailImport.Visible = false;
                btnOk.Visible = false;
                btnImport.Visible = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MailImportForm Class -> MailImportForm_Load() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        private void makeControlsVisible()
        {
            try
            {
                lblMsgFileCnt.Visible = true;
                lblCountOfMsg.Visible = true;
                prgbarMailImport.Visible = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("MailImportForm Class -> makeControlsVisible() :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Closes the dialog once a successful import has swapped this button in for Import.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

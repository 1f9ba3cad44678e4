/*
 * Builds in-memory DataTables for mail and contacts from a Domino database, writes a Notes
 * document's file attachments to disk, and maps a one-letter priority code to a number.
 * getContactTable rebuilds ContactTable, then walks the "($People)" view of _serverDatabase one
 * document at a time, adding a row for each through addTableRow; if there is no view or no
 * document, it adds one placeholder row instead. getAttachment extracts the attachments listed in
 * "$FILE" items into attachmentPath/FolderName, sends name clashes into numbered "Dup_" folders
 * using the shared attachCnt counter, and returns the written paths joined by semicolons. Failures
 * are logged through m_objLogFile and become null results, or are simply swallowed in
 * createMailTable.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Diagnostics;
using Domino;
using log4net;
using System.Runtime.CompilerServices;

namespace PrinoVex.ExchangeArchive
{
    partial class BulkNSFClass
    {
        #region Method for getDeliveryPriority
        
        /// <summary>
        /// Function to get Priority
        /// </summary>
        /// <param name="DeliveryPriority"></param>
        /// <param name="Delivery"></param>
        /// <returns>DeliveryPriority</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int getDeliveryPriority(int DeliveryPriority, String Delivery)
        {

            // The incoming DeliveryPriority argument is always overwritten, so only Delivery
            // matters. The code upper-cases Delivery before matching, so "h" gives 2. A null
            // Delivery throws here, since there is no try block.
            switch (Delivery.ToUpper())
            {
                // The resulting scale is L → 0, N → 1, H → 2. An empty string or any other letter
                // falls to the default and gets 1, the same as "N".
                case "N":
                    DeliveryPriority = 1;
                    break;
                case "L":
                    DeliveryPriority = 0;
                    break;
                case "H":
                    DeliveryPriority = 2;
                    break;
                default:
                    DeliveryPriority = 1;
                    break;
            }
            return DeliveryPriority;
        }
        #endregion

        #region Methods for createMailTable
        
        /// <summary>
        /// Function for creating a data table
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void createMailTable()
        {

            // An exception while adding columns is logged and swallowed, so MailTable keeps only
            // the columns added before the failure.
            try
            {
                // Both names are given one new table on every call, so rows from an earlier run are
                // dropped.
                objMailTable = new DataTable { };
                // Both fields now point to one object, so every column added below through
                // MailTable is also seen through objMailTable.
                MailTable = objMailTable;
                MailTable.Columns.Add("Parent_Id", typeof(Int32));
                MailTable.Columns.Add("Folder_Name", typeof(String));
                MailTable.Columns.Add("Folder_Path", typeof(String));

                MailTable.Columns.Add("Received", typeof(String));
                MailTable.Columns.Add("MIME_Version", typeof(String));
                MailTable.Columns.Add("In_Reply_To", typeof(String));
                MailTable.Columns.Add("References", typeof(String));
                MailTable.Columns.Add("DeliveredDate", typeof(DateTime));
                MailTable.Columns.Add("form", typeof(String));
                MailTable.Columns.Add("From", typeof(String));
                MailTable.Columns.Add("AltFrom", typeof(String));
                MailTable.Columns.Add("Logo", typeof(String));
                MailTable.Columns.Add("dLogo", typeof(String));
                MailTable.Columns.Add("UseApplet", typeof(String));
                MailTable.Columns.Add("DefaultMailSaveOptions", typeof(String));
                MailTable.Columns.Add("Query_String", typeof(String));
                MailTable.Columns.Add("ExpandPersonalGroup", typeof(String));
                MailTable.Columns.Add("SendTo", typeof(String));
                MailTable.Columns.Add("CopyTo", typeof(String));
                MailTable.Columns.Add("BlindCopyTo", typeof(String));
                MailTable.Columns.Add("ConfidentialString", typeof(String));
                MailTable.Columns.Add("Encrypt", typeof(String));
                MailTable.Columns.Add("Sign", typeof(String));
                MailTable.Columns.Add("EnterSendTo", typeof(String));
                MailTable.Columns.Add("EnterCopyTo", typeof(String));
                MailTable.Columns.Add("EnterBlindCopyTo", typeof(String));
                MailTable.Columns.Add("Subject", typeof(String));
                MailTable.Columns.Add("Body", typeof(String));
                MailTable.Columns.Add("bodyFormat", typeof(String));
                MailTable.Columns.Add("Size", typeof(String));
                MailTable.Columns.Add("Empty", typeof(String));
                MailTable.Columns.Add("Attachments", typeof(String));
                MailTable.Columns.Add("Verifier", typeof(String));
                MailTable.Columns.Add("UniversalID", typeof(String));
                MailTable.Columns.Add("Signer", typeof(String));
                MailTable.Columns.Add("NotesURL", typeof(String));
                MailTable.Columns.Add("NameOfProfile", typeof(String));
                MailTable.Columns.Add("Key", typeof(String));
                MailTable.Columns.Add("HttpURL", typeof(String));
                MailTable.Columns.Add("Author", typeof(String));
                MailTable.Columns.Add("EncryptionKey", typeof(String));
                MailTable.Columns.Add("IsProfile", typeof(Boolean));
                MailTable.Columns.Add("IsNewNote", typeof(Boolean));
                MailTable.Columns.Add("IsEncrypted", typeof(Boolean));
                MailTable.Columns.Add("IsDeleted", typeof(Boolean));
                MailTable.Columns.Add("IsSigned", typeof(Boolean));
                MailTable.Columns.Add("IsResponse", typeof(Boolean));
                MailTable.Columns.Add("HasEmbedded", typeof(Boolean));
                MailTable.Columns.Add("IsUIDocOpen", typeof(Boolean));
                MailTable.Columns.Add("IsValid", typeof(Boolean));
                MailTable.Columns.Add("SentByAgent", typeof(Boolean));
                MailTable.Columns.Add("SaveMessageOnSend", typeof(Boolean));
                MailTable.Columns.Add("SignOnSend", typeof(Boolean));
                MailTable.Columns.Add("FTSearchScore", typeof(Int32));
                MailTable.Columns.Add("DeliveryPriority", typeof(String));
                MailTable.Columns.Add("FlagStatus", typeof(Int32));
                MailTable.Columns.Add("ReturnReceiptStatus", typeof(Boolean));

            }
            catch (Exception exception)
            {
                m_objLogFile.Error("NSFClass  : createMailTable :  On " + exception.StackTrace + exception.Message);
            }
        }


        #endregion

        #region Methods for getAttachment

        /// <summary>
        /// Function to get Attachments
        /// </summary>
        /// <param name="docAttachment"></param>
        /// <param name="FolderName"></param>
        /// <param name="attachmentPath"></param>
        /// <returns>filePath</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string getAttachment(Domino.NotesDocument docAttachment, string FolderName, string attachmentPath)
        {
            Stopwatch _stopwatch = new Stopwatch();
            _stopwatch.Start();
            string filePath = null;
            StringBuilder sb = new StringBuilder();
            string filelink = null;
            try
            {
                // If Items does not come back as an object array, the "as" cast yields null and
                // the method returns null at once.
                object[] itemList = ((NotesDocument)docAttachment).Items as object[];

                string[] aSubString;

                if (null == itemList) return filePath;

                if (itemList.Length > 0)
                {
                    foreach (Domino.NotesItem item in itemList)
                    {

                        // The name match is case-sensitive. sb is not cleared between matching
                        // items, so if a document has two "$FILE" items, the second result also
                        // holds the paths from the first.
                        if (item.Name == "$FILE")
                        {

                            string dirPath = Path.Combine(attachmentPath, FolderName);

                            if (!Directory.Exists(dirPath)) Directory.CreateDirectory(dirPath);

                            Domino.NotesItem Attachments = (NotesItem)docAttachment.GetFirstItem("$File");
                              // Each value of the "$FILE" item is treated as an attachment name
                              // and looked up with GetAttachment. Names that find no embedded
                              // object are skipped.
                              object[] varAttach = ((Domino.NotesItem)item).Values as Object[];

                            Domino.NotesEmbeddedObject embObject;

                            for (int i = 0; i < varAttach.Length; i++)
                            {
                                // A null element in Values throws here. The catch then turns the
                                // whole call into null.
                                object varAttachedObj = varAttach[i].ToString();
                                embObject = (Domino.NotesEmbeddedObject)(docAttachment.GetAttachment(varAttachedObj.ToString()));
                                if (embObject != null)
                                {
                                
                                    string attachmentPlace = varAttachedObj.ToString();
                                    if (!string.IsNullOrEmpty(attachmentPlace))
                                    {
                                        // Only the text after the last comma is kept. For example,
                                        // "a,report.pdf" becomes "report.pdf".
                                        if (attachmentPlace.Contains(","))
                                        {
                                            string SubString = attachmentPlace;
                                            aSubString = SubString.Split(',');
                                            attachmentPlace = aSubString[aSubString.Length - 1];
                                        }
                                        // GetFileName strips any directory part, so "sub\\x.pdf"
                                        // becomes "x.pdf" and extraction stays inside dirPath.
                                        // Names that end up empty, ".", or ".." are skipped.
                                        attachmentPlace = Path.GetFileName(attachmentPlace);
                                        if (string.IsNullOrEmpty(attachmentPlace) || attachmentPlace == "." || attachmentPlace == "..")
                                        {
                                            continue;
                                        }
                                        FileInfo fInfo = new FileInfo(Path.Combine(dirPath, attachmentPlace));
                                        // A clash with a file already in dirPath sends this copy
                                        // to a new subfolder. For example, with attachCnt at 4, a
                                        // second report.pdf goes to dirPath/Dup_5/report.pdf.
                                        // attachCnt is not reset here, so numbering continues
                                        // across documents and calls.
                                        if (fInfo.Exists)
                                        {
                                            attachCnt++;
                                            string filePlace = Path.Combine(dirPath, "Dup_" + attachCnt);
                                            Directory.CreateDirectory(filePlace);
                                            embObject.ExtractFile(Path.Combine(filePlace, attachmentPlace));
                                            filelink = Path.Combine(filePlace, attachmentPlace);
                                            // Each path is followed by a semicolon so that several
                                            // attachments can be returned as one string.
                                            sb.Append(filelink + ";");  // if email has multiple attachments
                                        }
                                        else
                                        {
                                            embObject.ExtractFile(Path.Combine(dirPath, attachmentPlace));
                                            filelink = Path.Combine(dirPath, attachmentPlace);
                                            sb.Append(filelink + ";");  // if email has multiple attachments
                                        }
                                    }
                                }
                            }

                            // The trailing separator is removed, so "C:\\a\\x.pdf;C:\\a\\y.doc;"
                            // becomes "C:\\a\\x.pdf;C:\\a\\y.doc". If nothing was extracted, the
                            // result is null.
                            if (!(string.IsNullOrEmpty(sb.ToString())))
                            {
                                filePath = sb.ToString().Remove(sb.Length - 1);
                            }
                            else
                            {
                                filePath = null;
                            }
                        }

                    }
                }
                _stopwatch.Stop();
            }
            catch (Exception exception)
            {
                // Any failure returns null, even when some files were already written to disk
                // before the error.
                m_objLogFile.Error("BulkNSFClass  : getAttachment :  On " + exception.StackTrace + exception.Message + "File Name: " + "");
                return null;
            }

            // This is null when there is no "$FILE" item or no attachment could be extracted.
            return filePath;
        }
        #endregion

        #region Methods for getContactTable

        /// <summary>
        /// Function to get Contact Table
        /// </summary>
        /// <param name="_lotusNotesServerSession"></param>
        /// <returns>contactTable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        DataTable getContactTable(NotesSession _lotusNotesServerSession)
        {
            int count = 0;
            // The table is rebuilt before the try block, so contacts from an earlier call are
            // dropped. An exception from createTable is not caught here.
            createContactTable();                
            try
            {
                // The contacts come from _serverDatabase. The _lotusNotesServerSession argument is
                // not read in this method.
                _ContactsView = _serverDatabase.GetView("($People)");
                if (_ContactsView == null)
                {
                    // With no view, the table still gets one placeholder row rather than staying
                    // empty.
                    AddBlankContactTable();
                }
                else
                {
                    _ContactsDoc = _ContactsView.GetFirstDocument();
                    // An empty view also gets the placeholder row. The loop below then does not
                    // run, because _ContactsDoc is null.
                    if (_ContactsDoc == null)
                    {
                        AddBlankContactTable();
                    }
                    while (_ContactsDoc != null)
                    {
                        // addContactTableData catches its own exceptions, so a contact that fails
                        // is logged and the walk moves on to the next document.
                        addContactTableData(_ContactsView, ref _ContactsDoc);
                        count++;
                        // The next document is fetched relative to the current one, so
                        // _ContactsDoc must still be the row just added when GetNextDocument is
                        // called.
                        _ContactsDoc = (NotesDocument)_ContactsView.GetNextDocument(_ContactsDoc);
                    }
                }
                // The shared view and document fields are cleared so that no later code reuses the
                // finished walk.
                _ContactsDoc = null;
                _ContactsView = null;

                return ContactTable;
            }
            catch (Exception exception)
            {
                m_objLogFile.Error("NSFClass class : getContactTable :  On " + exception.StackTrace + exception.Message);
                // On failure the caller gets null, while ContactTable may still hold the rows
                // added before the error.
                return null;
            }
        }

        /// <summary>
        /// Function to Add Contact Table with a blank row
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddBlankContactTable()
        {
            // The array length must not exceed ContactTable's column count, or Rows.Add throws.
            // Entries not set below stay null in the new row.
            Object[] blankRow = new Object[167];
            blankRow[0] = 0;
            blankRow[1] = "Contact";
            blankRow[7] = DateTime.MinValue;
            blankRow[10] = DateTime.MinValue;
            // The last index, 166, requires the table to have at least 167 columns.
            blankRow[166] = "True";
            ContactTable.Rows.Add(blankRow);
        }

        /// <summary>
        /// Function for creating the contact table (the 167 columns of ContactColumns)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createContactTable()
        {
            // createTable builds a new table each call and replaces whatever ContactTable held
            // before.
            ContactTable = createTable(ContactColumns);
        }

        /// <summary>
        /// Function to add one contact to the contact table
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addContactTableData(NotesView view, ref NotesDocument doc)
        {
            try
            {
                // Each document becomes one row of ContactTable. Any exception from addTableRow is
                // logged here and not rethrown.
                addTableRow(ContactTable, doc, "Contacts", null);
            }
            catch (Exception exception)
            {
                m_objLogFile.Error("BulkNSFClass class : addContactTableData :  On " + exception.StackTrace + exception.Message);
            }
        }
        #endregion


    }
}

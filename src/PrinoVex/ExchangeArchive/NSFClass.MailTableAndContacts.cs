/*
 * Builds the data tables for mail and contact rows read from Notes databases, and writes mail
 * attachments to disk. createMailTable puts a new, empty mail schema into the shared mailTable and
 * objMailTable fields. getContactTable opens names.nsf on a server and walks the ($People) view,
 * trying to add a row through BulkNSFClass for each document; it adds one blank row instead when
 * the view or its first document is missing, and stops after 20 documents when m_bViewNsf is set.
 * getAttachment extracts each $FILE attachment into a folder per mail folder and returns the
 * written paths joined by semicolons. getDeliveryPriority maps a one-letter priority code to a
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Net.NetworkInformation;

using Domino;
using System.IO;
using System.Windows.Forms;
using System.Management.Automation;
using System.Security.Cryptography;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Repository.Hierarchy;
using System.Runtime.CompilerServices;
namespace PrinoVex.ExchangeArchive
{
    internal partial class NSFClass : MigrationType
    {
        #region Get Delivery Priority
        /// <summary>
        /// Every branch assigns DeliveryPriority, so the value passed in is never read and the
        /// result depends only on Delivery: "L" gives 0, "N" gives 1, "H" gives 2, and any other
        /// text, including the empty string, gives 1. A null Delivery throws NullReferenceException
        /// at ToUpper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int getDeliveryPriority(int DeliveryPriority, string Delivery)
        {
            // Upper-casing first makes the match case-insensitive, so "h" also gives 2.
            switch (Delivery.ToUpper())
            {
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

         #region Generate a Data Table for Mail

        /// <summary>
        /// Callers should call this before filling mailTable, because each call replaces the table
        /// and drops any rows already added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void createMailTable()
        {
            try
            {
                #region Create Table
                // Both names get one new table on every call, so rows from an earlier run are
                // dropped. Columns must be added in this order because rows may be filled by
                // position.
                mailTable = null;
                objMailTable = new System.Data.DataTable();
                mailTable = objMailTable;
                mailTable.Columns.Add("Parent_Id", typeof(int));
                mailTable.Columns.Add("Folder_Name", typeof(string));
                mailTable.Columns.Add("Folder_Path", typeof(string));
                mailTable.Columns.Add("Received", typeof(string));
                mailTable.Columns.Add("MIME_Version", typeof(string));
                mailTable.Columns.Add("In_Reply_To", typeof(string));
                mailTable.Columns.Add("References", typeof(string));
                mailTable.Columns.Add("DeliveredDate", typeof(DateTime));
                mailTable.Columns.Add("form", typeof(string));
                mailTable.Columns.Add("From", typeof(string));
                mailTable.Columns.Add("AltFrom", typeof(string));
                mailTable.Columns.Add("Logo", typeof(string));
                mailTable.Columns.Add("dLogo", typeof(string));
                mailTable.Columns.Add("UseApplet", typeof(string));
                mailTable.Columns.Add("DefaultMailSaveOptions", typeof(string));
                mailTable.Columns.Add("Query_String", typeof(string));
                mailTable.Columns.Add("ExpandPersonalGroup", typeof(string));
                mailTable.Columns.Add("SendTo", typeof(string));
                mailTable.Columns.Add("CopyTo", typeof(string));
                mailTable.Columns.Add("BlindCopyTo", typeof(string));
                mailTable.Columns.Add("ConfidentialString", typeof(string));
                mailTable.Columns.Add("Encrypt", typeof(string));
                mailTable.Columns.Add("Sign", typeof(string));
                mailTable.Columns.Add("EnterSendTo", typeof(string));
                mailTable.Columns.Add("EnterCopyTo", typeof(string));
                mailTable.Columns.Add("EnterBlindCopyTo", typeof(string));
                mailTable.Columns.Add("Subject", typeof(string));
                mailTable.Columns.Add("Body", typeof(string));
                mailTable.Columns.Add("bodyFormat", typeof(string));
                mailTable.Columns.Add("Size", typeof(string));
                mailTable.Columns.Add("Empty", typeof(string));
                mailTable.Columns.Add("Attachments", typeof(string));
                mailTable.Columns.Add("Verifier", typeof(string));
                mailTable.Columns.Add("UniversalID", typeof(string));
                mailTable.Columns.Add("Signer", typeof(string));
                mailTable.Columns.Add("NotesURL", typeof(string));
                mailTable.Columns.Add("NoteID", typeof(string));
                mailTable.Columns.Add("NameOfProfile", typeof(string));
                mailTable.Columns.Add("Key", typeof(string));
                mailTable.Columns.Add("HttpURL", typeof(string));
                mailTable.Columns.Add("Author", typeof(string));
                mailTable.Columns.Add("EncryptionKey", typeof(string));
                // From here on, the flag columns are typed bool, so values stored in them must
                // convert to true or false.
                mailTable.Columns.Add("IsProfile", typeof(bool));
                mailTable.Columns.Add("IsNewNote", typeof(bool));
                mailTable.Columns.Add("IsEncrypted", typeof(bool));
                mailTable.Columns.Add("IsDeleted", typeof(bool));
                mailTable.Columns.Add("IsSigned", typeof(bool));
                mailTable.Columns.Add("IsResponse", typeof(bool));
                mailTable.Columns.Add("HasEmbedded", typeof(bool));
                mailTable.Columns.Add("IsUIDocOpen", typeof(bool));
                mailTable.Columns.Add("IsValid", typeof(bool));
                mailTable.Columns.Add("SentByAgent", typeof(bool));
                mailTable.Columns.Add("SaveMessageOnSend", typeof(bool));
                mailTable.Columns.Add("SignOnSend", typeof(bool));
                mailTable.Columns.Add("FTSearchScore", typeof(int));
                mailTable.Columns.Add("DeliveryPriority", typeof(string));
                mailTable.Columns.Add("FlagStatus", typeof(int));
                mailTable.Columns.Add("ReturnReceiptStatus", typeof(bool));
                #endregion
            }
            catch (Exception ex)
            {
                // The error is only logged, not rethrown. If adding a column failed, mailTable
                // keeps the new table with only the columns added before the failure.
                m_objLogFile.Error("NSFClass class : createMailTable() : " + ex.Message);
            }
        }
        #endregion

        #region Get Attachment from a Mail Message in NSF
        /// <summary>
        /// attachCnt is reachable from this static method, so it is a static counter shared by all
        /// calls. Dup_ folder numbers therefore keep rising across every mail handled in the
        /// process, not just within one mail. The method returns null when no attachment is
        /// written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string getAttachment(NotesDocument docAttachment, string FolderName, string attachmentPath)
        {
            string strAttachments = null;

            Object[] objItems = (Object[])docAttachment.Items;

            string path = null;
            string attachlist = null;
            string file = null;
            string[] Spath = null;
            // The == comparison is case-sensitive, so only items named exactly "$FILE" are
            // handled; a mail with several such items has all of them processed.
            foreach (NotesItem item in objItems)
            {

                if (item.Name == "$FILE")
                {
                    // Attachments from all mails in the same folder share one directory.
                    // CreateDirectory does nothing if it already exists, and it runs even if none
                    // of the item's values later yields an attachment.
                    path = Path.Combine(attachmentPath, FolderName);

                    Directory.CreateDirectory(path);

                    docAttachment.GetFirstItem("$File");
                    string sFileName = ((object[])item.Values)[0].ToString();

                    // Each value of the item is treated as an attachment name. Names for which
                    // GetAttachment returns null are skipped without adding anything to the list.
                    foreach (object str in (object[])item.Values)
                    {
                        
                        NotesEmbeddedObject objEmbeddedObject = docAttachment.GetAttachment(str.ToString());
                        if (objEmbeddedObject != null)
                        {
                            string ssfilename = str.ToString();

                            // Only the text after the last comma is kept, for example "a,b.pdf"
                            // becomes "b.pdf".
                            if (ssfilename.Contains(','))
                            {
                                Spath = ssfilename.Split(',');
                                ssfilename = Spath[Spath.Length - 1];
                            }
                            // GetFileName strips any directory part, so extraction stays inside
                            // path. Names that reduce to empty, "." or ".." are then skipped.
                            ssfilename = Path.GetFileName(ssfilename);
                            if (string.IsNullOrEmpty(ssfilename) || ssfilename == "." || ssfilename == "..")
                            {
                                continue;
                            }
                            FileInfo fi = new FileInfo(Path.Combine(path, ssfilename));
                            // On a name clash the file goes to a fresh subfolder instead of
                            // overwriting. For example, if report.pdf already exists and attachCnt
                            // is 0, the counter becomes 1 and the file is written to
                            // path\Dup_1\report.pdf.
                            if (fi.Exists == true)
                            {
                                attachCnt++;
                                string duplicate = Path.Combine(path, "Dup_" + attachCnt);
                                Directory.CreateDirectory(duplicate);
                                objEmbeddedObject.ExtractFile(Path.Combine(duplicate, ssfilename));
                                file = Path.Combine(duplicate, ssfilename);
                                attachlist += file + ";";
                            }
                            else
                            {
                                objEmbeddedObject.ExtractFile(Path.Combine(path, ssfilename));
                                file = Path.Combine(path, ssfilename);
                                attachlist += file + ";";
                            }
                        }
                    }

                }
            }
            // Every entry was appended with a trailing ";", so removing the last character turns
            // "x\a.pdf;x\b.pdf;" into "x\a.pdf;x\b.pdf".
            if (attachlist != null)
            {
                strAttachments = attachlist.Remove(attachlist.Length - 1);
            }
            else
            {
                strAttachments = null;
            }
            return strAttachments;
        }
        #endregion
        #region Function to Get Contact a Address Book NSF Extracted Items
        /// <summary>
        /// contactTable is recreated on every call. The method returns null instead of a table when
        /// opening the database or view throws, so callers must check for null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Data.DataTable getContactTable(NotesSession _lotusNotesServerSession, String f_strDominoServerName)
        {
            int docCount = 0;

            createContactTable();
            try
            {
                // The false argument asks the Notes API not to create the database if it cannot be
                // opened. The opened database is kept in the shared _localDatabase field.
                _localDatabase = _lotusNotesServerSession.GetDatabase(f_strDominoServerName, "names.nsf", false);
                NotesView docNotesView = _localDatabase.GetView("($People)");

                // The blank row means callers get a table with one placeholder row instead of an
                // empty one.
                if (docNotesView == null)
                {
                    AddBlankContactTable();
                }
                else
                {
                    NotesDocument docMail = docNotesView.GetFirstDocument();
                    // With a null first document the while loop below does not run, so the blank
                    // row is the only row.
                    if (docMail == null)
                    {
                        AddBlankContactTable();
                    }

                    while ((docMail != null))
                    {
                        // In view mode the loop returns after 20 documents, giving at most 20
                        // contact rows.
                        if ((m_bViewNsf) && ((docCount == 20)))
                            return contactTable;
                        addContactTableData(docNotesView, ref docMail);
                        docCount = docCount + 1;
                        // The next document is fetched only after the current one has been added.
                        // A document whose row fails is logged and skipped, and the walk goes on.
                        docMail = docNotesView.GetNextDocument(docMail);
                    }
                }
                return contactTable;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NSFClass class : getContactTable : " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The column layout comes from BulkNSFClass.ContactColumns, so the positions used in
        /// AddBlankContactTable must match it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createContactTable()
        {
            contactTable = BulkNSFClass.createTable(BulkNSFClass.ContactColumns);
        }

        /// <summary>
        /// Catching here keeps one bad document from ending the walk in getContactTable. That
        /// document simply gets no row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addContactTableData(NotesView docNotesView, ref NotesDocument docMail)
        {
            try
            {
                BulkNSFClass.addTableRow(contactTable, docMail, "Contacts", null);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NSFClass class : addContactTableData : " + ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddBlankContactTable()
        {
            // As in BulkNSFClass: 167 values for the 167 columns, "True" in the last (Empty).
            Object[] blankRow = new Object[167];
            // Positions 7 and 10 get DateTime.MinValue instead of staying null. All other
            // positions not set here stay null when the row is added.
            blankRow[0] = 0;
            blankRow[1] = "Contact";
            blankRow[7] = DateTime.MinValue;
            blankRow[10] = DateTime.MinValue;
            blankRow[166] = "True";
            contactTable.Rows.Add(blankRow);
        }
        #endregion
    }

}

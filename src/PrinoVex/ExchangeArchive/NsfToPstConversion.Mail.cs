/*
 * Moves Lotus Notes mail into Exchange folders through the EWS managed API, and can also strip
 * encryption items from a local NSF. RemoveEncryption opens its own Notes session with a password
 * and rewrites the encrypted Inbox and Sent documents in place. getMailTable walks five system
 * views in turn (Inbox, Sent, Drafts, Trash, Junk). It resolves each view's target folder into
 * m_saveMailInFolder and hands each chosen document to addMailTableData. That method fills a
 * one-row MailTable, converts the row and saves it. m_serverDatabase, m_exchangeService,
 * m_targetFolder and m_ExportFilter must be set before getMailTable runs. Errors are logged, not
 * thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

using Microsoft.Exchange.WebServices.Data;
namespace PrinoVex.ExchangeArchive
{
    // Converter
    #region
    /// <summary>
    /// This class Convert Nsf to Pst
    /// </summary>
    internal partial class NsfToPstConversion
    {

        #region Remove Encryption
        /// <summary>
        /// Remove Lotus Notes Encryption
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveEncryption(string nsfPath, string nsfPassword)
        {
            // The outer try only catches failures from opening the session or database, or from
            // the final clean-up. Each view walk below has its own try, so an error in one walk is
            // logged and does not stop the method.
            try
            {
                Stopwatch swInbox = new Stopwatch();
                swInbox.Start();
                // This session and database live in the _Encryption fields and are separate from
                // m_serverDatabase, which getMailTable reads. Initialize takes the ID password, so
                // a wrong password throws here and reaches the outer catch, which logs nsfPath.
                _EncryptionNotesSession = new Domino.NotesSession();
                _EncryptionNotesSession.Initialize(nsfPassword);
                // The third argument false tells GetDatabase not to create the database when none
                // exists at nsfPath.
                _EncryptionDatabase = _EncryptionNotesSession.GetDatabase("", nsfPath, false);
                try
                {
                    // A null Inbox view returns from the whole method at once. In that case the
                    // Sent walk below never runs and the fields are not cleared.
                    _EInboxView = _EncryptionDatabase.GetView("($Inbox)");
                    if (_EInboxView == null)
                    {
                        return;
                    }
                    // The view is walked from GetFirstDocument through GetNextDocument until null
                    // comes back. Only documents whose IsEncrypted is true are changed.
                    _EDocInbox = _EInboxView.GetFirstDocument();
                    while (_EDocInbox != null)
                    {
                        if (_EDocInbox.IsEncrypted)
                        {
                            // Removing the seal, seal data, secret keys and Encrypt items drops
                            // the document's encryption. Save with force set to true then writes
                            // the change back into the NSF file itself, so the database on disk is
                            // changed for good.
                            _EDocInbox.RemoveItem("$Seal");
                            _EDocInbox.RemoveItem("$SealData");
                            _EDocInbox.RemoveItem("SecretEncryptionKeys");
                            _EDocInbox.RemoveItem("Encrypt");
                            _EDocInbox.Save(true, false, false);
                        }
                        // GetNextDocument uses the current document as its position in the view,
                        // so that document must still be valid at this call.
                        _EDocInbox = _EInboxView.GetNextDocument(_EDocInbox);
                    }
                }
                catch (Exception ex)
                {

                    // An error here ends only the Inbox walk. The Sent walk below still runs on
                    // the same database.
                    m_objLogFile.Error("[Remove Inbox Encryption] ::" + ex.Message);
                    m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                }

                try
                {
                    // As with Inbox, a missing Sent view returns from the method before the fields
                    // are cleared.
                    _ESentView = _EncryptionDatabase.GetView("($Sent)");
                    if (_ESentView == null)
                    {
                        return;
                    }
                    _EDocSent = _ESentView.GetFirstDocument();
                    while (_EDocSent != null)
                    {
                        if (_EDocSent.IsEncrypted)
                        {
                            // Same four items and the same forced save as in the Inbox walk.
                            _EDocSent.RemoveItem("$Seal");
                            _EDocSent.RemoveItem("$SealData");
                            _EDocSent.RemoveItem("SecretEncryptionKeys");
                            _EDocSent.RemoveItem("Encrypt");
                            _EDocSent.Save(true, false, false);
                        }
                        _EDocSent = _ESentView.GetNextDocument(_EDocSent);
                    }
                }
                catch (Exception ex)
                {

                    // A Sent failure is logged under its own tag so it can be told apart from an
                    // Inbox failure in the log.
                    m_objLogFile.Error("[Remove SentItems Encryption] ::" + ex.Message);
                    m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                }

                // The fields are only set to null here; the COM objects are not passed to
                // ReleaseComObject as they are in getMailTable. _EncryptionDatabase keeps its
                // reference.
                _EncryptionNotesSession = null;
                _EDocSent = null;
                _ESentView = null;
                _EDocInbox = null;
                _EInboxView = null;

                swInbox.Stop();
            }
            catch (Exception ex)
            {
                // The path is logged first, so the following message and stack trace can be
                // matched to the file that failed.
                m_objLogFile.Error(" NSF Class: RemoveEncryption() : Nsf Name : " + nsfPath);
                m_objLogFile.Error(" NSF Class: RemoveEncryption() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #endregion

        #region Main Email function
        /// <summary>
        /// This is main function which is used to get Emails from folders and call a function to add them to the mail table
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void getMailTable(string attachmentPath)
        {
            // Each folder section has its own try/catch, so a failing folder is logged and the
            // next one still runs. The outer catch covers only the variable set-up and the final
            // release of COM objects.
            try
            {

                #region Local Variable Declaration
                // parentID stays 0 and goes into every row. Totalcarrier counts every note ID
                // tried in all folders, whether or not it was saved.
                int parentID = 0;
                string FolderName = null;
                string FolderPath = null;
                int Totalcarrier = 0;
                #endregion

                Stopwatch swInbox = new Stopwatch();
                #region getting Inbox Folder
                try
                {
                    // m_iPstMailCnt is reset to 0 at the start of every folder section.
                    m_iPstMailCnt = 0;
                    _InboxView = m_serverDatabase.GetView("($Inbox)");
                    // The Exchange folder name comes from the "Inbox" app setting, and an empty
                    // setting falls back to "Inbox". FolderPath equals FolderName, so each folder
                    // is looked up directly under m_targetFolder.
                    FolderName = System.Configuration.ConfigurationManager.AppSettings["Inbox"].ToString();
                    if (FolderName == "" || FolderName == null)
                    {
                        FolderName = "Inbox";
                    }
                    FolderPath = FolderName;

                    if (_InboxView != null)
                    {

                        // The section runs only when the export filter asks for all folders or for
                        // the Inbox.
                        if (m_ExportFilter.AllFolders || m_ExportFilter.Inbox)
                        {
                            // getFolder resolves a folder of class IPF.Note under m_targetFolder.
                            // Its Id becomes m_saveMailInFolder, which addMailTableData reads as
                            // the destination for every mail saved in this section.
                            Folder inbox = m_office365Engine.getFolder(m_exchangeService, FolderName, "IPF.Note", m_targetFolder);
                            if(inbox!=null)
                            {
                                m_saveMailInFolder = inbox.Id;
                            }
                            // A null first document means the view is empty, and the section skips
                            // both passes.
                            _DocInbox = _InboxView.GetFirstDocument();
                            if (_DocInbox != null)
                            {
                                m_strNsfFolderPath = "Inbox";
                                int No_Doc = 0;
                                int loopCnt = 0;
                                int Trr = 0;

                                ArrayList noteIDArr = null;

                                // AllEntries.Count bounds the first pass. The loop also breaks
                                // when GetNextDocument returns null, so the pass ends at whichever
                                // comes first.
                                if (_InboxView.AllEntries.Count > 0)
                                {
                                    No_Doc = _InboxView.AllEntries.Count;
                                    noteIDArr = new ArrayList();
                                    try
                                    {
                                        swInbox.Start();
                                        // The first pass only collects NoteIDs that pass the date
                                        // filter. The second pass reopens each document by ID, so
                                        // the view walk is finished before any mail is converted
                                        // or saved.
                                        for (; loopCnt < No_Doc; loopCnt++)
                                        {
                                            DateTime documentDate;
                                            if (m_ExportFilter.EmailDateFilter)
                                            {
                                                documentDate = DateTime.MinValue;
                                                // DeliveredDate is read as the item's first value. A
                                                // DBNull or empty-text value leaves documentDate at
                                                // DateTime.MinValue. That date then fails the range
                                                // test unless Email_ReceivedOn_From is itself
                                                // MinValue.
                                                if (!((object[])_DocInbox.GetItemValue("DeliveredDate"))[0].Equals(System.DBNull.Value))
                                                {
                                                    if (!string.IsNullOrEmpty(((object[])_DocInbox.GetItemValue("DeliveredDate"))[0].ToString()))
                                                    {
                                                        documentDate = (DateTime)((object[])_DocInbox.GetItemValue("DeliveredDate"))[0];
                                                    }
                                                    else
                                                    {
                                                        documentDate = DateTime.MinValue;
                                                    }
                                                }


                                                // Both bounds are compared by .Date, so time of day
                                                // is ignored. For example, with From on day D and To
                                                // on day E, a mail delivered at 23:59 on day E has
                                                // .Date equal to E and is kept. A mail delivered at
                                                // 00:01 on the day after E is left out.
                                                if (documentDate.Date >= m_ExportFilter.Email_ReceivedOn_From.Date && documentDate.Date <= m_ExportFilter.Email_ReceivedOn_To.Date)
                                                {
                                                    noteIDArr.Add(_DocInbox.NoteID);
                                                }
                                            }
                                            else
                                            {
                                                noteIDArr.Add(_DocInbox.NoteID);
                                            }
                                            // The current document is kept in prevDoc because
                                            // GetNextDocument needs it as its position. It is
                                            // released only after the next document has been
                                            // fetched.
                                            Domino.NotesDocument prevDoc = _DocInbox;
                                            _DocInbox = _InboxView.GetNextDocument(_DocInbox);
                                            // Each COM wrapper is released as soon as it is
                                            // passed, so a large view does not hold one live Notes
                                            // document per entry until the garbage collector runs.
                                            // The last one is released before the loop ends.
                                            if (System.Runtime.InteropServices.Marshal.IsComObject(prevDoc)) System.Runtime.InteropServices.Marshal.ReleaseComObject(prevDoc);
                                            if (_DocInbox == null)
                                                break;
                                           
                                        }
                                    }
                                    catch (Exception ex)
                                    {

                                        // When the walk fails partway, the IDs collected so far
                                        // stay in noteIDArr, and the second pass below still
                                        // converts them.
                                        m_objLogFile.Error("[Inbox While Loop] ::" + ex.Message);
                                        m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                    }
                                    // After an exception the walk may still hold a document, so it
                                    // is released here before _DocInbox is reused for the second
                                    // pass.
                                    if (_DocInbox != null)
                                        if (System.Runtime.InteropServices.Marshal.IsComObject(_DocInbox)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DocInbox);
                                    _DocInbox = null;

                                    try
                                    {
                                        swInbox.Start();
                                        int mailCnt1 = 0;
                                        // Second pass: each collected ID is looked up, converted
                                        // and released in turn, so at most one document is live at
                                        // a time.
                                        for (int i = 0; i < noteIDArr.Count; i++)
                                        {
                                            // The NoteID is passed back as a string.
                                            // addMailTableData returns false for a null document,
                                            // so a missing ID adds to Totalcarrier and Trr but not
                                            // to mailCnt1.
                                            _DocInbox = m_serverDatabase.GetDocumentByID(noteIDArr[i].ToString());
                                            if (addMailTableData(attachmentPath, _DocInbox, parentID, FolderName, FolderPath))
                                            {
                                                mailCnt1++;
                                                // mailCnt1 counts only saved mails, and it starts at
                                                // 0 for this folder. In a demo build, with 20 IDs
                                                // where the 2nd fails to save, the loop stops after
                                                // the 16th ID, once 15 mails are saved.
                                                if (m_isDemoVersion && mailCnt1 >= 15)
                                                    break;
                                            }
                                            Totalcarrier = Totalcarrier + 1;
                                            if (_DocInbox == null)
                                                Trr++;
                                            // Releasing each document before the next lookup keeps
                                            // the number of live COM wrappers to one.
                                            if (_DocInbox != null)
                                                if (System.Runtime.InteropServices.Marshal.IsComObject(_DocInbox)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DocInbox);
                                            _DocInbox = null;
                                        }
                                    }
                                    catch (Exception ex)
                                    {

                                        // An error here drops the remaining Inbox IDs. The Sent
                                        // section still runs.
                                        m_objLogFile.Error("[Inbox For Loop] ::" + ex.Message);
                                        m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch covers the view lookup, the app setting read and the folder
                    // lookup. A failure in any of them skips the whole Inbox section.
                    m_objLogFile.Error("[Get Inbox Folder] ::" + ex.Message);
                    m_objLogFile.Error("Stack Strace       ::" + ex.StackTrace);
                }
                #endregion
                #region Getting Sent Folder
                try
                {
                    m_iPstMailCnt = 0;
                    // This section runs only when Email_SentItems is false. It also needs
                    // AllFolders or SentItems set, as checked below.
                    if (!m_ExportFilter.Email_SentItems)
                    {
                        _SentView = m_serverDatabase.GetView("($Sent)");
                        // The target name comes from the "Sent Items" app setting, and an empty
                        // setting falls back to "Sent Items".
                        FolderName = System.Configuration.ConfigurationManager.AppSettings["Sent Items"].ToString();
                        if (FolderName == "" || FolderName == null)
                        {
                            FolderName = "Sent Items";
                        }
                        FolderPath = FolderName;

                        if (_SentView != null)
                        {
                            if (m_ExportFilter.AllFolders || m_ExportFilter.SentItems)
                            {
                                Folder Sent = m_office365Engine.getFolder(m_exchangeService, FolderName, "IPF.Note", m_targetFolder);
                                if(Sent!=null)
                                {
                                    // From here on, saves go to the Sent folder that was resolved,
                                    // not to the Inbox.
                                    m_saveMailInFolder = Sent.Id;
                                }
                                _DocSent = _SentView.GetFirstDocument();
                                if (_DocSent != null)
                                {
                                    m_strNsfFolderPath = "Sent";
                                    int No_Doc = 0;
                                    int loopCnt = 0;
                                    int Trr = 0;
                                    ArrayList noteIDArr = null;
                                    if (_SentView.AllEntries.Count > 0)
                                    {
                                        No_Doc = _SentView.AllEntries.Count;
                                        noteIDArr = new ArrayList();
                                        try
                                        {
                                            for (; loopCnt < No_Doc; loopCnt++)
                                            {
                                                DateTime documentDate;
                                                if (m_ExportFilter.EmailDateFilter)
                                                {
                                                    documentDate = DateTime.MinValue;
                                                    // Sent mail is dated by PostedDate first.
                                                    // DeliveredDate is used only when PostedDate gives
                                                    // nothing.
                                                    if (!((object[])_DocSent.GetItemValue("PostedDate"))[0].Equals(System.DBNull.Value))
                                                    {
                                                        if (!string.IsNullOrEmpty(((object[])_DocSent.GetItemValue("PostedDate"))[0].ToString()))
                                                        {
                                                            documentDate = (DateTime)((object[])_DocSent.GetItemValue("PostedDate"))[0];
                                                        }
                                                        else
                                                        {
                                                            documentDate = DateTime.MinValue;
                                                        }
                                                    }
                                                    // The fallback is tried only while documentDate is
                                                    // still MinValue. A mail with neither date stays at
                                                    // MinValue and is left out unless From is MinValue.
                                                    if (documentDate == DateTime.MinValue && !((object[])_DocSent.GetItemValue("DeliveredDate"))[0].Equals(System.DBNull.Value))
                                                    {
                                                        if (!string.IsNullOrEmpty(((object[])_DocSent.GetItemValue("DeliveredDate"))[0].ToString()))
                                                        {
                                                            documentDate = (DateTime)((object[])_DocSent.GetItemValue("DeliveredDate"))[0];
                                                        }
                                                        else
                                                        {
                                                            documentDate = DateTime.MinValue;
                                                        }
                                                    }

                                                    // As with Inbox, both ends of the range are
                                                    // included.
                                                    if (documentDate.Date >= m_ExportFilter.Email_ReceivedOn_From.Date && documentDate.Date <= m_ExportFilter.Email_ReceivedOn_To.Date)
                                                    {
                                                        noteIDArr.Add(_DocSent.NoteID);
                                                    }
                                                }
                                                else
                                                {
                                                    noteIDArr.Add(_DocSent.NoteID);
                                                }
                                                // Same release order as in Inbox: the next document
                                                // is fetched before the previous one is released.
                                                Domino.NotesDocument prevDoc = _DocSent;
                                                _DocSent = _SentView.GetNextDocument(_DocSent);
                                                if (System.Runtime.InteropServices.Marshal.IsComObject(prevDoc)) System.Runtime.InteropServices.Marshal.ReleaseComObject(prevDoc);
                                                if (_DocSent == null)
                                                    break;
                                            }
                                        }
                                        catch (Exception ex)
                                        {

                                            m_objLogFile.Error("[Sent While Loop] ::" + ex.Message);
                                            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                        }
                                        // Releases a document still held after an exception ended
                                        // the walk.
                                        if (_DocSent != null)
                                            if (System.Runtime.InteropServices.Marshal.IsComObject(_DocSent)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DocSent);
                                        _DocSent = null;

                                        try
                                        {
                                            int mailCnt1 = 0;
                                            for (int i = 0; i < noteIDArr.Count; i++)
                                            {
                                                // Unlike the Inbox pass, a null lookup is checked
                                                // here before addMailTableData is called. It is
                                                // counted in Trr and skipped.
                                                _DocSent = m_serverDatabase.GetDocumentByID(noteIDArr[i].ToString());
                                                if (_DocSent == null)
                                                    Trr++;
                                                if (_DocSent != null)
                                                {

                                                    if (addMailTableData(attachmentPath, _DocSent, parentID, FolderName, FolderPath))
                                                    {
                                                        mailCnt1++;
                                                        // The demo cap counts saved Sent mails only,
                                                        // starting again from 0 for this folder.
                                                        if (m_isDemoVersion && mailCnt1 >= 15)
                                                            break;
                                                    }
                                                }

                                                Totalcarrier = Totalcarrier + 1;

                                                if (_DocSent != null)
                                                    if (System.Runtime.InteropServices.Marshal.IsComObject(_DocSent)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DocSent);
                                                _DocSent = null;

                                            }
                                        }
                                        catch (Exception ex)
                                        {

                                            // A failure drops the remaining Sent IDs. Drafts still
                                            // runs.
                                            m_objLogFile.Error("[Sent For Loop] ::" + ex.Message);
                                            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {

                    m_objLogFile.Error("[Get Sent Folder] ::" + ex.Message);
                    m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                }
                #endregion
                #region Getting Draft Folder
                try
                {
                    // Drafts is gated only by AllFolders or Drafts. It has no extra Email_ flag as
                    // Sent and Trash have.
                    m_iPstMailCnt = 0;
                    _DraftsView = m_serverDatabase.GetView("($Drafts)");
                    // The target name comes from the "Drafts" app setting, and an empty setting
                    // falls back to "Drafts".
                    FolderName = System.Configuration.ConfigurationManager.AppSettings["Drafts"].ToString();
                    if (FolderName == "" || FolderName == null)
                    {
                        FolderName = "Drafts";
                    }
                    FolderPath = FolderName;

                    if (_DraftsView != null)
                    {

                        if (m_ExportFilter.AllFolders || m_ExportFilter.Drafts)
                        {
                            Folder Drafts = m_office365Engine.getFolder(m_exchangeService, FolderName, "IPF.Note", m_targetFolder);
                            if(Drafts!=null)
                            {
                                m_saveMailInFolder = Drafts.Id;
                            }
                            _DocDrafts = _DraftsView.GetFirstDocument();
                            if (_DocDrafts != null)
                            {
                                int No_Doc = 0;
                                int loopCnt = 0;
                                ArrayList noteIDArr = null;
                                if (_DraftsView.AllEntries.Count > 0)
                                {
                                    No_Doc = _DraftsView.AllEntries.Count;
                                    noteIDArr = new ArrayList();
                                    try
                                    {
                                        for (; loopCnt < No_Doc; loopCnt++)
                                        {
                                            DateTime documentDate;
                                            if (m_ExportFilter.EmailDateFilter)
                                            {
                                                documentDate = DateTime.MinValue;
                                                // Drafts are filtered on DeliveredDate alone, with
                                                // no PostedDate fallback. A draft without a delivery
                                                // date stays at MinValue.
                                                if (!((object[])_DocDrafts.GetItemValue("DeliveredDate"))[0].Equals(System.DBNull.Value))
                                                {
                                                    if (!string.IsNullOrEmpty(((object[])_DocDrafts.GetItemValue("DeliveredDate"))[0].ToString()))
                                                    {
                                                        documentDate = (DateTime)((object[])_DocDrafts.GetItemValue("DeliveredDate"))[0];
                                                    }
                                                    else
                                                    {
                                                        documentDate = DateTime.MinValue;
                                                    }
                                                }
                                                // As with Inbox and Sent, both range ends are
                                                // included here.
                                                if (documentDate.Date >= m_ExportFilter.Email_ReceivedOn_From.Date && documentDate.Date <= m_ExportFilter.Email_ReceivedOn_To.Date)
                                                {
                                                    noteIDArr.Add(_DocDrafts.NoteID);
                                                }
                                            }
                                            else
                                            {
                                                noteIDArr.Add(_DocDrafts.NoteID);
                                            }
                                            // Same order as the other views: fetch the next
                                            // document, then release the previous one.
                                            Domino.NotesDocument prevDoc = _DocDrafts;
                                            _DocDrafts = _DraftsView.GetNextDocument(_DocDrafts);
                                            if (System.Runtime.InteropServices.Marshal.IsComObject(prevDoc)) System.Runtime.InteropServices.Marshal.ReleaseComObject(prevDoc);
                                            if (_DocDrafts == null)
                                                break;
                                        }
                                    }
                                    catch (Exception ex)
                                    {

                                        m_objLogFile.Error("[Drafts While Loop] ::" + ex.Message);
                                        m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                    }
                                    // Releases whatever document the walk held when it stopped.
                                    if (_DocDrafts != null)
                                        if (System.Runtime.InteropServices.Marshal.IsComObject(_DocDrafts)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DocDrafts);
                                    _DocDrafts = null;

                                    try
                                    {
                                        int mailCnt3 = 0;
                                        for (int i = 0; i < noteIDArr.Count; i++)
                                        {
                                            // Null lookups are skipped but still counted in
                                            // Totalcarrier. This section keeps no Trr counter.
                                            _DocDrafts = m_serverDatabase.GetDocumentByID(noteIDArr[i].ToString());
                                            if (_DocDrafts != null)
                                            {
                                                if (addMailTableData(attachmentPath, _DocDrafts, parentID, FolderName, FolderPath))
                                                {
                                                    mailCnt3++;
                                                    // mailCnt3 applies the demo cap of 15 saved mails to
                                                    // Drafts alone.
                                                    if (m_isDemoVersion && mailCnt3 >= 15)
                                                        break;
                                                }
                                            }
                                            Totalcarrier = Totalcarrier + 1;

                                            if (_DocDrafts != null)
                                                if (System.Runtime.InteropServices.Marshal.IsComObject(_DocDrafts)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DocDrafts);
                                            _DocDrafts = null;
                                        }
                                    }
                                    catch (Exception ex)
                                    {

                                        // A failure drops the remaining draft IDs. Trash still
                                        // runs.
                                        m_objLogFile.Error("[Drafts For Loop] ::" + ex.Message);
                                        m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                    }
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {

                    m_objLogFile.Error("[Get Draft Folder] ::" + ex.Message);
                    m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                }
                #endregion
                #region Getting Trash Folder

                try
                {
                    m_iPstMailCnt = 0;
                    // Trash runs only when Email_DeletedItems is false, together with AllFolders
                    // or Trash below.
                    if (!m_ExportFilter.Email_DeletedItems)
                    {

                        _TrashView = m_serverDatabase.GetView("($Trash)");
                        // The target name comes from the "Deleted Items" app setting, and an empty
                        // setting falls back to "Deleted Items".
                        FolderName = System.Configuration.ConfigurationManager.AppSettings["Deleted Items"].ToString();
                        if (FolderName == "" || FolderName == null)
                        {
                            FolderName = "Deleted Items";
                        }
                        FolderPath = FolderName;

                        if (_TrashView != null)
                        {
                            if (m_ExportFilter.AllFolders || m_ExportFilter.Trash)
                            {
                                m_strNsfFolderPath = "Trash";
                                // When the target is the archive mailbox root, Trash goes to the
                                // archive's well-known Deleted Items folder and getFolder is not
                                // called.
                                if (m_targetFolder == WellKnownFolderName.ArchiveMsgFolderRoot)
                                {
                                    m_saveMailInFolder = WellKnownFolderName.ArchiveDeletedItems;
                                }
                                else
                                {
                                    Folder Trash = m_office365Engine.getFolder(m_exchangeService, FolderName, "IPF.Note", m_targetFolder);
                                    if(Trash!=null)
                                    {
                                        m_saveMailInFolder = Trash.Id;
                                    }
                                }
                                // The view's entry count is logged at debug level before the first
                                // document is read.
                                m_objLogFile.Debug("Trash Count ::" + _TrashView.AllEntries.Count);
                                _DocTrash = _TrashView.GetFirstDocument();
                                if (_DocTrash != null)
                                {
                                    int No_Doc = 0;
                                    int loopCnt = 0;
                                    ArrayList noteIDArr = null;
                                    m_objLogFile.Debug("Trash Count ::" + _TrashView.AllEntries.Count);
                                    if (_TrashView.AllEntries.Count > 0)
                                    {
                                        No_Doc = _TrashView.AllEntries.Count;
                                        noteIDArr = new ArrayList();
                                        try
                                        {
                                            for (; loopCnt < No_Doc; loopCnt++)
                                            {
                                                DateTime documentDate;
                                                if (m_ExportFilter.EmailDateFilter)
                                                {
                                                    documentDate = DateTime.MinValue;
                                                    // Trash is filtered on DeliveredDate only, the same
                                                    // as Inbox and Drafts.
                                                    if (!((object[])_DocTrash.GetItemValue("DeliveredDate"))[0].Equals(System.DBNull.Value))
                                                    {
                                                        if (!string.IsNullOrEmpty(((object[])_DocTrash.GetItemValue("DeliveredDate"))[0].ToString()))
                                                        {
                                                            documentDate = (DateTime)((object[])_DocTrash.GetItemValue("DeliveredDate"))[0];
                                                        }
                                                        else
                                                        {
                                                            documentDate = DateTime.MinValue;
                                                        }
                                                    }

                                                    // Trash includes both range ends, the same as Sent
                                                    // and Drafts.
                                                    if (documentDate.Date >= m_ExportFilter.Email_ReceivedOn_From.Date && documentDate.Date <= m_ExportFilter.Email_ReceivedOn_To.Date)
                                                    {
                                                        noteIDArr.Add(_DocTrash.NoteID);
                                                    }
                                                }
                                                else
                                                {
                                                    noteIDArr.Add(_DocTrash.NoteID);
                                                }
                                                // Same fetch-then-release order as the other views.
                                                Domino.NotesDocument prevDoc = _DocTrash;
                                                _DocTrash = _TrashView.GetNextDocument(_DocTrash);
                                                if (System.Runtime.InteropServices.Marshal.IsComObject(prevDoc)) System.Runtime.InteropServices.Marshal.ReleaseComObject(prevDoc);
                                                if (_DocTrash == null)
                                                    break;
                                            }
                                        }
                                        catch (Exception ex)
                                        {

                                            m_objLogFile.Error("[Trash While Loop] ::" + ex.Message);
                                            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                        }
                                        // Releases a document still held when the walk stopped.
                                        if (_DocTrash != null)
                                            if (System.Runtime.InteropServices.Marshal.IsComObject(_DocTrash)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DocTrash);
                                        _DocTrash = null;
                                        try
                                        {
                                            int mailCnt4 = 0;
                                            for (int i = 0; i < noteIDArr.Count; i++)
                                            {
                                                _DocTrash = m_serverDatabase.GetDocumentByID(noteIDArr[i].ToString());
                                                if (_DocTrash != null)
                                                {
                                                    // Trash is the only section that checks the
                                                    // document's Form before converting it. Form is the
                                                    // first value of that item, read as text.
                                                    string Form = ((object[])_DocTrash.GetItemValue("Form"))[0] as string;
                                                    // The comparison is done on the upper-cased form
                                                    // name, so "Memo" and "memo" both match. An empty
                                                    // form name is also accepted.
                                                    if (Form == "" || Form.ToUpper() == "MEMO" || Form.ToUpper() == "REPLY" || Form.ToUpper() == "RETURN RECEIPT" || Form.ToUpper() == "TRACE REPORT" || Form.ToUpper() == "NONDELIVERY REPORT" || Form.ToUpper() == "PERSONAL STATIONERY")
                                                    {
                                                        if (addMailTableData(attachmentPath, _DocTrash, parentID, FolderName, FolderPath))
                                                        {
                                                            mailCnt4++;
                                                            if (m_isDemoVersion && mailCnt4 >= 15)
                                                                break;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Documents with any other form are not saved.
                                                        // catchException records the upper-cased form name,
                                                        // the folder "Deleted Items", m_officeUserID and the
                                                        // tag "FORMTYPE". They still count in Totalcarrier.
                                                        catchException(null, m_strNSFName, null, Form.ToUpper(), "Deleted Items", m_officeUserID, "FORMTYPE");
                                                    }
                                                }
                                                Totalcarrier = Totalcarrier + 1;

                                                if (_DocTrash != null)
                                                    if (System.Runtime.InteropServices.Marshal.IsComObject(_DocTrash)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DocTrash);
                                                _DocTrash = null;
                                            }
                                        }
                                        catch (Exception ex)
                                        {

                                            // A failure drops the remaining Trash IDs. The Junk
                                            // section still runs.
                                            m_objLogFile.Error("[Trash For Loop] ::" + ex.Message);
                                            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                        }
                                    }
                                }
                            }
                        }

                    }

                }
                catch (Exception ex)
                {

                    m_objLogFile.Error("[Get Trash Folder] ::" + ex.Message);
                    m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                }
                #endregion
                #region Getting JunkMails Folder
                try
                {
                    m_iPstMailCnt = 0;
                    // Junk mail is read from the ($JunkMail) view and gated only by AllFolders or
                    // JunkMail.
                    _JunkMailsView = m_serverDatabase.GetView("($JunkMail)");

                    FolderName = "Junk E-mail";
                    // The name actually used comes from the "Junk E-mail" app setting. An empty
                    // setting brings back "Junk E-mail".
                    FolderName = System.Configuration.ConfigurationManager.AppSettings["Junk E-mail"].ToString();
                    if (FolderName == "" || FolderName == null)
                    {
                        FolderName = "Junk E-mail";
                    }
                    FolderPath = FolderName;

                    if (_JunkMailsView != null)
                    {
                        if (m_ExportFilter.AllFolders || m_ExportFilter.JunkMail)
                        {
                            // m_strNsfFolderPath is set to "JunkMail" before the folder lookup.
                            m_strNsfFolderPath = "JunkMail";
                            Folder JunkMail = m_office365Engine.getFolder(m_exchangeService, FolderName, "IPF.Note", m_targetFolder);
                            if(JunkMail!=null)
                            {
                                m_saveMailInFolder = JunkMail.Id;
                            }
                            _DocJunk = _JunkMailsView.GetFirstDocument();
                            if (_DocJunk != null)
                            {

                                int No_Doc = 0;
                                int loopCnt = 0;
                                ArrayList noteIDArr = null;
                                if (_JunkMailsView.AllEntries.Count > 0)
                                {
                                    No_Doc = _JunkMailsView.AllEntries.Count;
                                    noteIDArr = new ArrayList();
                                    try
                                    {
                                        for (; loopCnt < No_Doc; loopCnt++)
                                        {
                                            DateTime documentDate;
                                            if (m_ExportFilter.EmailDateFilter)
                                            {
                                                documentDate = DateTime.MinValue;
                                                // Junk is filtered on DeliveredDate only.
                                                if (!((object[])_DocJunk.GetItemValue("DeliveredDate"))[0].Equals(System.DBNull.Value))
                                                {
                                                    if (!string.IsNullOrEmpty(((object[])_DocJunk.GetItemValue("DeliveredDate"))[0].ToString()))
                                                    {
                                                        documentDate = (DateTime)((object[])_DocJunk.GetItemValue("DeliveredDate"))[0];
                                                    }
                                                    else
                                                    {
                                                        documentDate = DateTime.MinValue;
                                                    }
                                                }
                                                // Junk mail includes both range ends, the same as
                                                // Sent, Drafts and Trash.
                                                if (documentDate.Date >= m_ExportFilter.Email_ReceivedOn_From.Date && documentDate.Date <= m_ExportFilter.Email_ReceivedOn_To.Date)
                                                {
                                                    noteIDArr.Add(_DocJunk.NoteID);
                                                }
                                            }
                                            else
                                            {
                                                noteIDArr.Add(_DocJunk.NoteID);
                                            }
                                            // Same fetch-then-release order as the other views.
                                            Domino.NotesDocument prevDoc = _DocJunk;
                                            _DocJunk = _JunkMailsView.GetNextDocument(_DocJunk);
                                            if (System.Runtime.InteropServices.Marshal.IsComObject(prevDoc)) System.Runtime.InteropServices.Marshal.ReleaseComObject(prevDoc);
                                            if (_DocJunk == null)
                                                break;
                                        }
                                    }
                                    catch (Exception ex)
                                    {

                                        m_objLogFile.Error("[Junk While Loop] ::" + ex.Message);
                                        m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                    }
                                    // Releases a document still held after the walk stopped.
                                    if (_DocJunk != null)
                                        if (System.Runtime.InteropServices.Marshal.IsComObject(_DocJunk)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DocJunk);
                                    _DocJunk = null;

                                    try
                                    {
                                        int mailCnt2 = 0;
                                        for (int i = 0; i < noteIDArr.Count; i++)
                                        {
                                            // Null lookups are skipped and counted only in
                                            // Totalcarrier.
                                            _DocJunk = m_serverDatabase.GetDocumentByID(noteIDArr[i].ToString());
                                            if (_DocJunk != null)
                                            {
                                                if (addMailTableData(attachmentPath, _DocJunk, parentID, FolderName, FolderPath))
                                                {
                                                    mailCnt2++;
                                                    // mailCnt2 applies the demo cap of 15 saved mails to
                                                    // Junk alone.
                                                    if (m_isDemoVersion && mailCnt2 >= 15)
                                                        break;
                                                }
                                            }
                                            Totalcarrier = Totalcarrier + 1;

                                            if (_DocJunk != null)
                                                if (System.Runtime.InteropServices.Marshal.IsComObject(_DocJunk)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DocJunk);
                                            _DocJunk = null;
                                        }
                                    }
                                    catch (Exception ex)
                                    {

                                        // A failure drops the remaining junk IDs. The clean-up
                                        // below still runs.
                                        m_objLogFile.Error("[Junk For Loop] ::" + ex.Message);
                                        m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                                    }
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {

                    m_objLogFile.Error("[Get Junk Folder] ::" + ex.Message);
                    m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                }
                #endregion
                // Each pass normally releases and clears its own document. These checks catch any
                // document still held because a section left through an exception before its own
                // release.
                if (_DocInbox != null)
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_DocInbox)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DocInbox);
                if (_DocSent != null)
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_DocSent)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DocSent);
                if (_DocDrafts != null)
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_DocDrafts)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DocDrafts);
                if (_DocTrash != null)
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_DocTrash)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DocTrash);
                if (_DocJunk != null)
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_DocJunk)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DocJunk);
                _DocInbox = null;
                _DocSent = null;
                _DocDrafts = null;
                _DocTrash = null;
                _DocJunk = null;

                // Views are released only after every document taken from them, since documents
                // were read through them.
                if (_InboxView != null)
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_InboxView)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_InboxView);
                if (_SentView != null)
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_SentView)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_SentView);
                if (_DraftsView != null)
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_DraftsView)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_DraftsView);
                if (_TrashView != null)
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_TrashView)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_TrashView);
                if (_JunkMailsView != null)
                    if (System.Runtime.InteropServices.Marshal.IsComObject(_JunkMailsView)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_JunkMailsView);
                // Clearing the fields stops a later call from reusing wrappers that are already
                // released. Calling into a released COM wrapper throws.
                _InboxView = null;
                _SentView = null;
                _DraftsView = null;
                _TrashView = null;
                _JunkMailsView = null;
            }
            catch (Exception ex)
            {

                // Reached only when the set-up or the final clean-up throws, since each folder
                // handles its own errors.
                m_objLogFile.Error("NsfToPstConversion class -> getMailTable() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes one mail document into m_saveMailInFolder: reads it into a MailTable row with its
        /// attachments (and its doclinks as .ndl files when AllowDocLinks is set), converts the row and
        /// saves it. True only when the mail was saved; the demo cap of 15 per folder counts these.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool addMailTableData(string attachmentPath, Domino.NotesDocument doc, int parentId, string folderName, string folderPath)
        {
            // isSaved turns true only when saveEmail reports success. Every other path, including
            // a null doc or an exception, returns false.
            bool isSaved = false;
            DataRow drRow = null;
            try
            {
                if (doc == null)
                {
                    return false;
                }
                // The unmigrated-item handlers report the folder under these names.
                m_FolderName = folderName;
                m_FolderPath = folderPath;
                // MailTable is created on the first call. CreateMailTable defines the columns that
                // the positional Rows.Add below must match.
                if (MailTable == null)
                {
                    CreateMailTable();
                }

                string subject = readCalendarAttribute(doc, "Subject");
                // The internet addresses are preferred; the Notes names are used when there are none.
                string from = readCalendarAttribute(doc, "INetFrom");
                // An INetFrom of "" or "." counts as missing, so the Notes From value is used.
                if (from == "" || from == ".")
                {
                    from = readCalendarAttribute(doc, "From");
                }
                // Each recipient list falls back to its Notes item only when the Inet item joins
                // to "". For example, an InetSendTo of just "." joins to "", and SendTo is read
                // instead.
                string sendTo = joinItemValues(doc.GetItemValue("InetSendTo"));
                if (sendTo == "")
                {
                    sendTo = joinItemValues(doc.GetItemValue("SendTo"));
                }
                string copyTo = joinItemValues(doc.GetItemValue("InetCopyTo"));
                if (copyTo == "")
                {
                    copyTo = joinItemValues(doc.GetItemValue("CopyTo"));
                }
                string blindCopyTo = joinItemValues(doc.GetItemValue("InetBlindCopyTo"));
                if (blindCopyTo == "")
                {
                    blindCopyTo = joinItemValues(doc.GetItemValue("BlindCopyTo"));
                }
                // Sent mail and drafts have no delivery date; the posted date stands in for it.
                DateTime deliveredDate = readDateAttribute(doc, "DeliveredDate");
                if (deliveredDate == DateTime.MinValue)
                {
                    deliveredDate = readDateAttribute(doc, "PostedDate");
                }
                // The body goes as plain text: the rich text's formatted text, unwrapped.
                Domino.NotesRichTextItem bodyItem = doc.GetFirstItem("Body") as Domino.NotesRichTextItem;
                // When Body is not a rich text item, or is missing, its text is taken through
                // readCalendarAttribute instead.
                string body = bodyItem != null ? bodyItem.GetFormattedText(false, 0) : readCalendarAttribute(doc, "Body");

                string attachments = null;
                // getAttachment runs only when the document has a $FILE item. It is given the
                // folder name and attachmentPath, and its string result starts the attachments
                // list.
                if (doc.HasItem("$FILE"))
                {
                    attachments = getAttachment(doc, folderName, attachmentPath);
                }
                // Doclinks are read only when AllowDocLinks is set and the body is rich text. Each
                // non-null .ndl path is added after a ";". For example, "a.pdf" plus one link
                // becomes "a.pdf;" followed by that path. With no file attachments, the first path
                // stands alone.
                if (m_ExportFilter.AllowDocLinks && bodyItem != null)
                {
                    ArrayList ndlPaths;
                    readDocLinkMails(doc, subject, out ndlPaths);
                    foreach (string ndlPath in ndlPaths)
                    {
                        if (ndlPath != null)
                        {
                            attachments = attachments == null ? ndlPath : attachments + ";" + ndlPath;
                        }
                    }
                }
                // doc.Size is read inside its own try, so a failure leaves size at 0 and the mail
                // is still written.
                int size = 0;
                try
                {
                    size = doc.Size;
                }
                catch (Exception)
                {
                }
                // The upper-cased DeliveryPriority is mapped in the row: "H" gives 2, "L" gives 0,
                // and anything else, including empty, gives 1. For example, "h" becomes "H" and
                // gives 2.
                string priority = readCalendarAttribute(doc, "DeliveryPriority").ToUpper();
                int flagStatus;
                // A FollowUpStatus that is not a whole number leaves flagStatus at 0, since
                // TryParse sets its out value to 0 on failure.
                int.TryParse(readCalendarAttribute(doc, "FollowUpStatus"), out flagStatus);

                // The values follow MailTable's columns (see CreateMailTable) by position.
                drRow = MailTable.Rows.Add(parentId, folderName, folderPath, readCalendarAttribute(doc, "Received"), readCalendarAttribute(doc, "MIME_Version"),
                    readCalendarAttribute(doc, "In_Reply_To"), readCalendarAttribute(doc, "References"), deliveredDate, readCalendarAttribute(doc, "Form"), from,
                    readCalendarAttribute(doc, "AltFrom"), readCalendarAttribute(doc, "Logo"), readCalendarAttribute(doc, "dLogo"), readCalendarAttribute(doc, "UseApplet"),
                    readCalendarAttribute(doc, "DefaultMailSaveOptions"), readCalendarAttribute(doc, "Query_String"), readCalendarAttribute(doc, "ExpandPersonalGroup"),
                    sendTo, copyTo, blindCopyTo, readCalendarAttribute(doc, "ConfidentialString"), readCalendarAttribute(doc, "Encrypt"), readCalendarAttribute(doc, "Sign"),
                    readCalendarAttribute(doc, "EnterSendTo"), readCalendarAttribute(doc, "EnterCopyTo"), readCalendarAttribute(doc, "EnterBlindCopyTo"), subject, body,
                    "PLAINTEXT", size.ToString(), "False", attachments, doc.Verifier, doc.UniversalID, doc.Signer, doc.NotesURL, doc.NameOfProfile, doc.Key, doc.HttpURL,
                    joinItemValues(doc.Authors), joinItemValues(doc.EncryptionKeys), doc.IsProfile, doc.IsNewNote, doc.IsEncrypted, doc.IsDeleted, doc.IsSigned,
                    doc.IsResponse, doc.HasEmbedded, doc.IsUIDocOpen, doc.IsValid, doc.SentByAgent, doc.SaveMessageOnSend, doc.SignOnSend, doc.FTSearchScore,
                    priority == "H" ? 2 : (priority == "L" ? 0 : 1), flagStatus, readCalendarAttribute(doc, "ReturnReceipt") == "1");

                // A new writer object is made for each mail. It turns the row and the size into
                // the properties that saveEmail takes. A null result skips the save.
                m_emailProperties = new ConvertToOffice365WriterObject().convertEmailProperties(drRow, size);
                // All three conditions must hold: a destination folder, converted properties, and
                // a successful saveEmail. m_iMailCnt counts saved mails across every folder and
                // call, unlike the per-folder counters in getMailTable.
                if (m_saveMailInFolder != null && m_emailProperties != null && m_office365Engine.saveEmail(m_exchangeService, m_saveMailInFolder, m_emailProperties))
                {
                    isSaved = true;
                    m_iMailCnt++;
                    // The status delegate is invoked through m_statusReport with the running saved
                    // count as text and the NSF name.
                    m_statusReport.Invoke(new UpdateMailDelegate(updateMailsStatus), m_iMailCnt.ToString(), m_strNSFName);
                }
            }
            catch (Exception ex)
            {
                // The NSF name is logged as a banner line so the error and stack trace can be
                // placed in the log.
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> addMailTableData() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
            }
            finally
            {
                // The table holds the one row being written, saved or not.
                if (drRow != null)
                {
                    // Rows.Remove runs whether or not the save worked, so MailTable never holds
                    // more than one row between calls.
                    MailTable.Rows.Remove(drRow);
                }
            }
            // Only a successful save returns true, and callers count only these toward the demo
            // cap.
            return isSaved;
        }
        #endregion
        #region Extra Functions

        /// <summary>
        /// The text values of an item joined with commas, leaving out empty ones and the "." Notes
        /// writes for no address; "" when there are none.
        /// </summary>
        private string joinItemValues(object values)
        {
            // Starts from "" so the first kept value is added without a leading comma.
            string joined = "";
            // values must be an object[]. Values that are not strings are skipped, as are empty
            // and "." values. For example, {"p", "", ".", "q"} gives "p,q".
            foreach (object value in (object[])values)
            {
                string text = value as string;
                if (!string.IsNullOrEmpty(text) && text != ".")
                {
                    joined = joined == "" ? text : joined + "," + text;
                }
            }
            return joined;
        }

        /// <summary>
        /// The first value of a date item, or DateTime.MinValue when it holds no date.
        /// </summary>
        private DateTime readDateAttribute(Domino.NotesDocument doc, string key)
        {
            // Only the first value is read. Anything that is not a DateTime, such as text or
            // DBNull, gives DateTime.MinValue. The callers above treat MinValue as "no date" and
            // then try their fallback item.
            object value = ((object[])doc.GetItemValue(key))[0];
            return value is DateTime ? (DateTime)value : DateTime.MinValue;
        }

        /// <summary>
        /// this function store all table index data as null so blank entry as no mails exists from lotus notes
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addIntoBlankMailTable(int parentID, string FolderName, string FolderPath)
        {
            // Adds a row with the same 57 positions that addMailTableData fills. Here the 31st
            // value is "True" where real mails write "False", and the 8th, the date, is
            // DateTime.MinValue. The Notes flags are false, and the score, priority and flag
            // status are 0.
            System.Data.DataRowCollection dataRows = MailTable.Rows;
            dataRows.Add(new object[] {     parentID,   FolderName,       FolderPath,    null,  null, 
                                            null,       null,       DateTime.MinValue,   null,  null,
                                            null,       null,       null,    null,  null,  
                                            null,       null,       null,    null,  null,
                                            null,       null,       null,    null,  null,
                                            null,       null,       null,    null,  null,
                                            "True",     null,       null,    null,  null,
                                            null,       null,       null,    null,  null,
 
                                            null,       false,      false,   false, false,
                                            false,      false,      false,   false, false,
                                            false,      false,      false,   0,     0,
                                            0,          false});
        }
        #endregion
    }

    #endregion
}

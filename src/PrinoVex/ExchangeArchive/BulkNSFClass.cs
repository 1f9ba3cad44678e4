/*
 * Turns one Lotus Notes mail document, read through the Domino interop API, into a single 57-value
 * row of MailTable. addMailTableData reads document properties and items and merges recipient
 * lists into comma-separated text. It pulls a date text out of the Received header and maps
 * priority, follow-up and receipt codes to numbers or flags. When the export filter's date check
 * is on, a message delivered outside the range gets a placeholder row from addIntoBlankMailTable
 * instead of its data. Both methods add rows by position, so they and MailTable must keep the same
 * 57-column order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.DirectoryServices;
using Domino;
using log4net;
using System.Runtime.CompilerServices;

namespace PrinoVex.ExchangeArchive
{
    partial class BulkNSFClass : MigrationType
    {
        /// <summary>
        /// MailTable is filled only by position through Rows.Add, so it must already hold 57
        /// columns in the order used by the calls below before any message is processed.
        /// </summary>
        private System.Data.DataTable MailTable, ContactTable;
        internal System.Data.DataTable objMailTable, objContactsTable, objCalenderTable, objToDoTable;
        internal string strNSFName, attachmentPath;
        internal int CountSelection;
        private NotesView _ContactsView;
        private NotesDocument _ContactsDoc;
        private NotesDatabase _serverDatabase;
        /// <summary>
        /// Read only at the moment a message row is written: EmailDateFilter turns the
        /// delivery-date check on, and the From and To dates bound it. If this is null at that
        /// point, the access throws and the catch logs it, so the message gets no row.
        /// </summary>
        internal ExportFilterOptions m_ExportFilter;
        /// <summary>
        /// One static logger shared by every instance; the catch in addMailTableData writes every
        /// per-message failure to it.
        /// </summary>
        private static ILog m_objLogFile = LogManager.GetLogger("BulkNSFClass");
        private static int attachCnt;

        /// <summary>
        /// NoInlining keeps this method as its own frame, so the stack trace written by its catch
        /// names it. The method reads one document and adds at most one row to MailTable, either
        /// the message data or a placeholder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addMailTableData(string attachmentPath, NotesView inbox, NotesDocument CurDocInbox, int parentId, string FolderName, string FolderPath)
        {
            // Everything runs inside one try, so any exception from a Notes call, a cast or an
            // index ends the work on this document. It is logged, no row is added, and control
            // returns normally to the caller.
            try
            {
                // The non-null authors are joined with commas. For Authors ["A", null, "B"] the
                // result is "A,B". The text "null" is stored when the first entry is null.
                string docAuthors = null;
                object[] docAuthorArray = CurDocInbox.Authors as object[];
                if (docAuthorArray[0] == null)
                    docAuthors = "null";
                else
                {
                    foreach (object author in docAuthorArray)
                    {
                        if (author != null)
                            docAuthors = docAuthors == null ? author.ToString() : docAuthors + "," + author;

                    }
                }

                // Unlike the authors, only the last encryption key is kept, and "null" is stored
                // when the first entry is null.
                string docEncryptionKeys = null;
                object[] EncryptionKeysArray = CurDocInbox.EncryptionKeys as object[];

                if (EncryptionKeysArray[0] == null)
                    docEncryptionKeys = "null";
                else
                {
                    foreach (object encrptionKey in EncryptionKeysArray)
                    {
                        docEncryptionKeys = encrptionKey.ToString();
                    }
                }

                int docFTSearchScore = CurDocInbox.FTSearchScore;

                bool docHasEmbedded = CurDocInbox.HasEmbedded;

                string docHttpURL = CurDocInbox.HttpURL;

                bool docIsDeleted = CurDocInbox.IsDeleted;

                bool docIsEncrypted = CurDocInbox.IsEncrypted;

                bool docIsNewNote = CurDocInbox.IsNewNote;

                bool docIsProfile = CurDocInbox.IsProfile;

                bool docIsResponse = CurDocInbox.IsResponse;

                bool docIsSigned = CurDocInbox.IsSigned;

                bool docIsUIDocOpen = CurDocInbox.IsUIDocOpen;

                bool docIsValid = CurDocInbox.IsValid;

                string docKey = CurDocInbox.Key;

                string docNameOfProfile = CurDocInbox.NameOfProfile;

                string docNoteID = CurDocInbox.NoteID;

                bool docSaveMessageOnSend = CurDocInbox.SaveMessageOnSend;

                bool docSentByAgent = CurDocInbox.SentByAgent;

                string docSigner = CurDocInbox.Signer;

                bool docSignOnSend = CurDocInbox.SignOnSend;

                string docUniversalID = CurDocInbox.UniversalID;

                string docVerifier = CurDocInbox.Verifier;

                // Each of these single-value reads takes only element [0] of the array from
                // GetItemValue, so any later values of a multi-value item are not stored.
                object DKIM_Signature = CurDocInbox.GetItemValue("DKIM_Signature")[0];

                object DomainKey_Signature = CurDocInbox.GetItemValue("DomainKey_Signature")[0];

                string MIME_Version = (CurDocInbox.GetItemValue("MIME_Version")[0] as string);

                string In_Reply_To = (CurDocInbox.GetItemValue("In_Reply_To")[0] as string);

                string References = (CurDocInbox.GetItemValue("References")[0] as string);

                object MailPOP3uid = CurDocInbox.GetItemValue("MailPop3UIDL")[0];

                string Mail_Form = (CurDocInbox.GetItemValue("Form")[0] as string);

                string Mail_From = (CurDocInbox.GetItemValue("From")[0] as string);

                string INetFrom = (CurDocInbox.GetItemValue("INetFrom")[0] as string);

                // Mail_From is replaced by INetFrom unless INetFrom is exactly "" or ".", so the
                // internet form of the sender wins when one is present.
                if (INetFrom != "" && INetFrom != ".")
                    Mail_From = INetFrom;


                string AltFrom = (CurDocInbox.GetItemValue("AltFrom")[0] as string);

                string Logo = (CurDocInbox.GetItemValue("Logo")[0] as string);

                string dLogo = (CurDocInbox.GetItemValue("dLogo")[0] as string);

                string UseApplet = (CurDocInbox.GetItemValue("UseApplet")[0] as string);

                string DefaultMailSaveOptions = (CurDocInbox.GetItemValue("DefaultMailSaveOptions")[0] as string);

                string Query_String = (CurDocInbox.GetItemValue("Query_String")[0] as string);

                string ExpandPersonalGroup = (CurDocInbox.GetItemValue("ExpandPersonalGroup")[0] as string);

                string Mail_InetSendTo = null;

                // After this loop Mail_InetSendTo holds only the last InetSendTo entry as a
                // string. Its only role is the test below, which chooses between the InetSendTo
                // and SendTo items.
                for (int i = 0; i < (CurDocInbox.GetItemValue("InetSendTo")).Length; i++)
                {
                    Mail_InetSendTo = ((CurDocInbox.GetItemValue("InetSendTo")[i]) as string);
                }


                string Mail_SendTo = null;
                string SendTovalue = null;
                string singleSendTovalue = null;

                // A non-null last InetSendTo entry selects InetSendTo as the recipient source.
                // Otherwise the Notes SendTo item is used.
                if (Mail_InetSendTo != null)
                {
                    if ((CurDocInbox.GetItemValue("InetSendTo")).Length > 0)
                    {

                        SendTovalue = (CurDocInbox.GetItemValue("InetSendTo")[0] as string);
                        // Only the first entry decides whether to join the list. If that entry is
                        // not a string, the as-cast makes it null and the else branch below stores
                        // it unchanged.
                        if (SendTovalue != null)
                        {
                            for (int i = 0; i < (CurDocInbox.GetItemValue("InetSendTo")).Length; i++)
                            {
                                singleSendTovalue = ((CurDocInbox.GetItemValue("InetSendTo")[i]) as string);

                                if (singleSendTovalue != null && singleSendTovalue != "" && singleSendTovalue != ".")
                                {
                                    Mail_SendTo = Mail_SendTo + singleSendTovalue + ",";
                                }
                            }
                            if (Mail_SendTo != null && Mail_SendTo != "")
                            {
                                // Drops the single trailing comma left by the loop. When every
                                // entry was filtered out, the text stays null and becomes ""
                                // instead.
                                Mail_SendTo = Mail_SendTo.Remove(Mail_SendTo.Length - 1);
                            }
                            else
                            {
                                Mail_SendTo = "";
                            }
                        }
                        else
                        {
                            // Reached only when the first entry is not a string, so this stores
                            // null.
                            Mail_SendTo = (CurDocInbox.GetItemValue("InetSendTo")[0] as string);
                        }


                    }
                    else
                    {
                        Mail_SendTo = "";
                    }
                }
                else
                {

                    // SendTo is joined differently from InetSendTo: only null entries are skipped,
                    // and empty strings are kept. SendTo ["A", "", "B"] gives "A,,B".
                    if ((CurDocInbox.GetItemValue("SendTo")).Length > 0)
                    {
                        SendTovalue = (CurDocInbox.GetItemValue("SendTo")[0] as string);

                        // When the first SendTo entry is null or empty, the rest of the list is
                        // ignored and that first value is stored as is. SendTo ["", "B"] gives "".
                        if (SendTovalue != null && SendTovalue != "")
                        {
                            for (int i = 0; i < (CurDocInbox.GetItemValue("SendTo")).Length; i++)
                            {
                                singleSendTovalue = ((CurDocInbox.GetItemValue("SendTo")[i]) as string);

                                if (singleSendTovalue != null)
                                {
                                    Mail_SendTo = Mail_SendTo + singleSendTovalue + ",";
                                }
                            }
                            if (Mail_SendTo != null && Mail_SendTo != "")
                            {
                                Mail_SendTo = Mail_SendTo.Remove(Mail_SendTo.Length - 1);
                            }
                            else
                            {
                                Mail_SendTo = "";
                            }
                        }
                        else
                        {
                            Mail_SendTo = (CurDocInbox.GetItemValue("SendTo")[0] as string);
                        }


                    }
                    else
                    {
                        Mail_SendTo = "";
                    }

                }


                // Same scheme as for the To recipients: the last InetCopyTo entry chooses between
                // InetCopyTo, which is filtered for null, "" and ".", and CopyTo, which skips only
                // nulls.
                string Mail_INetCopyTo = null;
                for (int i = 0; i < (CurDocInbox.GetItemValue("InetCopyTo")).Length; i++)
                {
                    Mail_INetCopyTo = ((CurDocInbox.GetItemValue("InetCopyTo")[i]) as string);
                }

                string Mail_CopyTo = null;
                string CopyTovalue = null;
                string singleCopyTovalue = null;

                if (Mail_INetCopyTo != null)
                {
                    if ((CurDocInbox.GetItemValue("InetCopyTo")).Length > 0)
                    {

                        CopyTovalue = (CurDocInbox.GetItemValue("InetCopyTo")[0] as string);

                        if (CopyTovalue != null)
                        {
                            for (int i = 0; i < (CurDocInbox.GetItemValue("InetCopyTo")).Length; i++)
                            {
                                singleCopyTovalue = ((CurDocInbox.GetItemValue("InetCopyTo")[i]) as string);

                                if (singleCopyTovalue != null && singleCopyTovalue != "" && singleCopyTovalue != ".")
                                {
                                    Mail_CopyTo = Mail_CopyTo + singleCopyTovalue + ",";
                                }
                            }
                            if (Mail_CopyTo != null && Mail_CopyTo != "")
                            {
                                Mail_CopyTo = Mail_CopyTo.Remove(Mail_CopyTo.Length - 1);
                            }
                            else
                            {
                                Mail_CopyTo = "";
                            }
                        }
                        else
                        {
                            Mail_CopyTo = (CurDocInbox.GetItemValue("InetCopyTo")[0] as string);
                        }


                    }
                    else
                    {
                        Mail_CopyTo = "";
                    }
                }
                else
                {

                    // CopyTo mirrors the SendTo branch: an empty or null first entry is stored
                    // directly, and otherwise every non-null entry, empty ones included, is
                    // joined.
                    if ((CurDocInbox.GetItemValue("CopyTo")).Length > 0)
                    {
                        CopyTovalue = (CurDocInbox.GetItemValue("CopyTo")[0] as string);

                        if (CopyTovalue != null && CopyTovalue != "")
                        {
                            for (int i = 0; i < (CurDocInbox.GetItemValue("CopyTo")).Length; i++)
                            {
                                singleCopyTovalue = ((CurDocInbox.GetItemValue("CopyTo")[i]) as string);

                                if (singleCopyTovalue != null)
                                {
                                    Mail_CopyTo = Mail_CopyTo + singleCopyTovalue + ",";
                                }
                            }
                            if (Mail_CopyTo != null && Mail_CopyTo != "")
                            {
                                Mail_CopyTo = Mail_CopyTo.Remove(Mail_CopyTo.Length - 1);
                            }
                            else
                            {
                                Mail_CopyTo = "";
                            }
                        }
                        else
                        {
                            Mail_CopyTo = (CurDocInbox.GetItemValue("CopyTo")[0] as string);
                        }
                    }
                    else
                    {
                        Mail_CopyTo = "";
                    }
                }

                string Mail_InetBlindCopyTo = null;
                for (int i = 0; i < (CurDocInbox.GetItemValue("BlindCopyTo")).Length; i++)
                {
                    Mail_InetBlindCopyTo = ((CurDocInbox.GetItemValue("BlindCopyTo")[i]) as string);
                }


                string Mail_BlindCopyTo = null;
                string BlindCopyTovalue = null;
                string singleBlindCopyTovalue = null;
                // Blind-copy recipients come only from BlindCopyTo, with no internet-form
                // alternative. They are filtered like the internet lists, dropping null, "" and
                // "." entries, and an empty item gives "".
                if ((CurDocInbox.GetItemValue("BlindCopyTo")).Length > 0)
                {
                    BlindCopyTovalue = (CurDocInbox.GetItemValue("BlindCopyTo")[0] as string);

                    if (BlindCopyTovalue != null)
                    {
                        for (int i = 0; i < (CurDocInbox.GetItemValue("BlindCopyTo")).Length; i++)
                        {
                            singleBlindCopyTovalue = ((CurDocInbox.GetItemValue("BlindCopyTo")[i]) as string);

                            if (singleBlindCopyTovalue != null && singleBlindCopyTovalue != "" && singleBlindCopyTovalue != ".")
                            {
                                Mail_BlindCopyTo = Mail_BlindCopyTo + singleBlindCopyTovalue + ",";
                            }
                        }
                        if (Mail_BlindCopyTo != null && Mail_BlindCopyTo != "")
                        {
                            Mail_BlindCopyTo = Mail_BlindCopyTo.Remove(Mail_BlindCopyTo.Length - 1);
                        }
                        else
                        {
                            Mail_BlindCopyTo = "";
                        }
                    }
                    else
                    {
                        Mail_BlindCopyTo = (CurDocInbox.GetItemValue("BlindCopyTo")[0] as string);
                    }
                }
                else
                {
                    Mail_BlindCopyTo = "";
                }

                string ConfidentialString = (CurDocInbox.GetItemValue("ConfidentialString")[0] as string);

                object Classification = CurDocInbox.GetItemValue("Classification")[0];

                string Encrypt = (CurDocInbox.GetItemValue("Encrypt")[0] as string);

                string Sign = (CurDocInbox.GetItemValue("Sign")[0] as string);

                string EnterSendTo = (CurDocInbox.GetItemValue("EnterSendTo")[0] as string);

                string EnterCopyTo = (CurDocInbox.GetItemValue("EnterCopyTo")[0] as string);

                string EnterBlindCopyTo = (CurDocInbox.GetItemValue("EnterBlindCopyTo")[0] as string);

                object FoxToList = CurDocInbox.GetItemValue("FoxToList")[0];

                string Mail_Subject = (CurDocInbox.GetItemValue("Subject")[0] as string);

                // Every message row carries "False" at position 30. addIntoBlankMailTable puts
                // "True" at the same position, so that value tells the two kinds of row apart.
                string mail_soft_delete = "False";

                // DateTime.MinValue stands for "no delivery date" and is what the date filter sees
                // for such messages.
                DateTime delivereddateVal = DateTime.MinValue;
                // Two checks guard the cast: a DBNull value or a value whose text is empty leaves
                // the date at DateTime.MinValue.
                if (!CurDocInbox.GetItemValue("DeliveredDate")[0].Equals(DBNull.Value))
                {
                    if (!string.IsNullOrEmpty(CurDocInbox.GetItemValue("DeliveredDate")[0].ToString()))
                    {
                        // A direct unboxing cast: a value that is not a DateTime throws, and the
                        // catch then skips the whole message.
                        delivereddateVal = (DateTime)CurDocInbox.GetItemValue("DeliveredDate")[0];
                    }
                    else
                    {
                        delivereddateVal = DateTime.MinValue;
                    }
                }
                {

                    string BodyText;
                    string BodyType;
                    // The body text and type default to "" when the document has no Body item.
                    if (CurDocInbox.GetFirstItem("Body") == null)
                    {
                        BodyText = "";
                        BodyType = "";
                    }
                    else
                    {
                        // The as-cast yields null when the first Body item is not rich text, and
                        // that case also stores "" for text and type.
                        NotesRichTextItem body = CurDocInbox.GetFirstItem("Body") as NotesRichTextItem;
                        if (body != null)
                        {
                            if (body.GetFormattedText(true, 0) == null)
                            {
                                BodyText = "";
                            }
                            else
                            {
                                BodyText = body.GetFormattedText(true, 0);
                            }

                            if (body.type.ToString() == null)
                            {
                                BodyType = "";
                            }
                            else
                            {
                                BodyType = body.type.ToString();
                            }
                        }
                        else
                        {
                            BodyText = "";
                            BodyType = "";
                        }
                    }

                    string Mail_Received = (CurDocInbox.GetItemValue("Received")[0] as string);

                    string temp = null;

                    string[] desSplit = null;
                    string descar = null;
                    int DeliveryPriorityIntValue = 0;
                    int FollowUpStatusIntValue = 0;

                    bool returnReceipt = false;

                    // Takes the part after the last ';' of the Received header. With a '-' in it,
                    // the text before the last '-' is kept. For "by host; Tue, 3 Jan 2012 10:00:00
                    // -0500", temp becomes " Tue, 3 Jan 2012 10:00:00 ". Without '-', the text
                    // before the last '+' is kept (all of it without a '+'). A null Received value
                    // throws here and the message is dropped by the catch.
                    if (Mail_Received != "")
                    {
                        desSplit = Mail_Received.Split(';');
                        descar = desSplit[desSplit.Length - 1];
                        if (descar.Contains("-"))
                        {
                            desSplit = descar.Split('-');
                            temp = desSplit[desSplit.Length - 2];
                        }
                        else
                        {
                            desSplit = descar.Split('+');
                            temp = desSplit[Math.Max(desSplit.Length - 2, 0)];
                        }
                    }
                    else
                    {
                        temp = Mail_Received;
                    }

                    int size = CurDocInbox.Size;
                    // The Size in bytes is stored in whole KB. A Size of 2048 is stored as
                    // "2 KB".
                    string Mail_Size = (size / 1024).ToString() + " KB";

                    // The attachmentPath parameter hides the field of the same name, so
                    // getAttachment receives the caller's argument. It runs before the date
                    // filter, so it is called even for messages that then get a placeholder row.
                    string Aattachmentfilename = getAttachment(CurDocInbox, FolderName, attachmentPath);

                    string Mail_DeliveryPriority = (CurDocInbox.GetItemValue("DeliveryPriority")[0] as string);

                    DeliveryPriorityIntValue = getDeliveryPriority(DeliveryPriorityIntValue, Mail_DeliveryPriority);
                    string Mail_FollowUpStatus = (CurDocInbox.GetItemValue("FollowUpStatus")[0] as string);
                    // Only the texts "0", "1" and "2" are mapped. Any other value, null included,
                    // leaves FollowUpStatusIntValue at 0.
                    switch (Mail_FollowUpStatus)
                    {

                        case "0":
                            FollowUpStatusIntValue = 0;
                            break;

                        case "1":
                            FollowUpStatusIntValue = 1;
                            break;

                        case "2":
                            FollowUpStatusIntValue = 2;
                            break;
                        default:
                            break;
                    }

                    string Mail_ReturnReceipt = (CurDocInbox.GetItemValue("ReturnReceipt")[0] as string);
                    // "1" sets the flag. "0", null and anything else leave it false.
                    switch (Mail_ReturnReceipt)
                    {

                        case "0":
                            returnReceipt = false;
                            break;

                        case "1":
                            returnReceipt = true;
                            break;

                        default:
                            break;
                    }

                    // With the filter off, every message that reaches this point gets its full
                    // row.
                    if (m_ExportFilter.EmailDateFilter)
                    {
                        // The check compares calendar dates only and includes both ends. With From
                        // 1 Mar and To 31 Mar, a message delivered 31 Mar 23:59 is kept. A message
                        // without a date, held as DateTime.MinValue, is excluded whenever From is
                        // later than that.
                        if (delivereddateVal.Date >= m_ExportFilter.Email_ReceivedOn_From.Date && delivereddateVal.Date <= m_ExportFilter.Email_ReceivedOn_To.Date)
                        {
                            MailTable.Rows.Add(parentId, FolderName, FolderPath, temp, MIME_Version, In_Reply_To, References, delivereddateVal, Mail_Form, Mail_From, AltFrom, Logo, dLogo, UseApplet, DefaultMailSaveOptions, Query_String, ExpandPersonalGroup, Mail_SendTo, Mail_CopyTo, Mail_BlindCopyTo, ConfidentialString, Encrypt, Sign, EnterSendTo, EnterCopyTo, EnterBlindCopyTo, Mail_Subject, BodyText, BodyType, Mail_Size, mail_soft_delete, Aattachmentfilename, docVerifier, docUniversalID, docSigner, CurDocInbox.NotesURL, docNameOfProfile, docKey, docHttpURL, docAuthors, docEncryptionKeys, docIsProfile, docIsNewNote, docIsEncrypted, docIsDeleted, docIsSigned, docIsResponse, docHasEmbedded, docIsUIDocOpen, docIsValid, docSentByAgent, docSaveMessageOnSend, docSignOnSend, docFTSearchScore, DeliveryPriorityIntValue, FollowUpStatusIntValue, returnReceipt);
                        }
                        else
                        {
                            // A message outside the date range still yields a row, but only a
                            // placeholder carrying this folder's id, name and path.
                            addIntoBlankMailTable(parentId, FolderName, FolderPath);
                        }
                    }
                    else
                    {
                        MailTable.Rows.Add(parentId, FolderName, FolderPath, temp, MIME_Version, In_Reply_To, References, delivereddateVal, Mail_Form, Mail_From, AltFrom, Logo, dLogo, UseApplet, DefaultMailSaveOptions, Query_String, ExpandPersonalGroup, Mail_SendTo, Mail_CopyTo, Mail_BlindCopyTo, ConfidentialString, Encrypt, Sign, EnterSendTo, EnterCopyTo, EnterBlindCopyTo, Mail_Subject, BodyText, BodyType, Mail_Size, mail_soft_delete, Aattachmentfilename, docVerifier, docUniversalID, docSigner, CurDocInbox.NotesURL, docNameOfProfile, docKey, docHttpURL, docAuthors, docEncryptionKeys, docIsProfile, docIsNewNote, docIsEncrypted, docIsDeleted, docIsSigned, docIsResponse, docHasEmbedded, docIsUIDocOpen, docIsValid, docSentByAgent, docSaveMessageOnSend, docSignOnSend, docFTSearchScore, DeliveryPriorityIntValue, FollowUpStatusIntValue, returnReceipt);
                    }
                }

            }
            catch (Exception Ex)
            {
                // The stack trace and message are logged together. The caller gets no signal that
                // this document produced no row.
                m_objLogFile.Error("NSFClass  : addMailTableData :  On " + Ex.StackTrace + Ex.Message);
            }
        }

        /// <summary>
        /// this function store all table index data as null so blank entry as no mails exists from lotus notes
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addIntoBlankMailTable(int parentID, string FolderName, string FolderPath)
        {
            // One placeholder row for a folder with no mail, positional in the 57 columns of MailTable:
            // "True" in Empty, DateTime.MinValue as the date, false flags and zero counts.
            System.Data.DataRowCollection dataRows = MailTable.Rows;
            // The values line up with the message row built in addMailTableData: the date at
            // position 7, "True" at position 30 where real rows hold "False", and false or 0 in
            // positions 41 to 56 where real rows hold flags and numbers. A value array longer than
            // MailTable's column count makes Rows.Add throw ArgumentException.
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

    }
}

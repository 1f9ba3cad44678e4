/*
 * Flattens one Lotus Notes mail document into a row of the class's shared mailTable, reading its
 * items through GetItemValue and its document properties directly. Received header text, author
 * and encryption-key lists and the To, Cc and Bcc address lists are each reduced to a single
 * string, while delivery priority, follow-up status and return-receipt values become numbers or
 * booleans. Unless m_bViewNsf is set, attachments are extracted first through getAttachment, and
 * the string it returns is stored in the row. When the export filter's date filter is on, a
 * document delivered outside the range goes to addIntoBlankMailTable instead of getting a full
 * row. Any exception is logged and swallowed.
 */
using System;
using System.Runtime.CompilerServices;
using Domino;

namespace PrinoVex.ExchangeArchive
{
    internal partial class NSFClass : MigrationType
    {
        #region Methods

        #region Mail

        /// <summary>
        /// To add all the email information into global muilderTable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addMailTableData(string attachmentPath, NotesView inbox, ref NotesDocument docInbox, int parentId, string FolderName, string FolderPath)
        {
            // Every step below sits in one try, so an exception at any item read or cast ends the
            // method before a row is added. The caller sees no error, only the log entry written
            // in the catch.
            try
            {

                // GetItemValue returns an array and only its first element is used. The as cast
                // leaves receivdOn null when that element is not a string.
                string receivdOn = (((object[])(docInbox.GetItemValue("Received")))[0]) as string;
                string receivedOn = null;
                // Only an exactly empty string takes the else branch; any other value goes on to
                // be parsed.
                if (receivdOn != "")
                {
                    string[] ReceiveDate = null;
                    // The last ';'-separated segment is kept, e.g. "A; B 10:00 +0100" gives " B
                    // 10:00 +0100". The split below turns that into " B 10:00 " and "0100", so
                    // index 0 stores " B 10:00 " with its spaces.
                    ReceiveDate = receivdOn.Split(';');
                    string ReceiveTimeZone = ReceiveDate[ReceiveDate.Length - 1];
                    // Splitting that segment on '-' or '+' (the sign of the time zone) and taking the
                    // second-to-last piece keeps the text before the final sign. A segment with
                    // neither is kept whole.
                    ReceiveDate = ReceiveTimeZone.Split('-', '+');
                    // With both signs present, e.g. "a-b+c", there are three pieces and index 1
                    // gives "b".
                    receivedOn = ReceiveDate[Math.Max(ReceiveDate.Length - 2, 0)];
                }
                else
                {
                    // receivdOn is empty here, so the empty string is stored.
                    receivedOn = receivdOn;
                }

                string author = null;
                string EncryptionKey = null;
                // A null first element counts as no authors and gives the empty string, whatever
                // later elements hold.
                object[] atr = docInbox.Authors as object[];
                if (atr[0] == null)
                {
                    author = "";
                }
                else
                {
                    // The entries of a multi-valued Authors list are joined with commas.
                    foreach (object x in atr)
                    {
                        // author starts null, so the first entry is taken bare and each later one
                        // gets a leading comma, e.g. entries A and B give "A,B".
                        author = author == null ? x.ToString() : author + "," + x;
                    }
                }

                // The same null-first rule as for Authors applies to the encryption keys.
                object[] EncryKey = docInbox.EncryptionKeys as object[];
                if (EncryKey[0] == null)
                {
                    EncryptionKey = "";
                }
                else
                {
                    // Unlike Authors, only the last encryption key survives the loop.
                    foreach (object x in EncryKey)
                    {
                        EncryptionKey = x.ToString();
                    }
                }

                // These document properties are copied without conversion and go into the row as
                // they are.
                int FTSearchScore = docInbox.FTSearchScore;
                bool HasEmbedded = docInbox.HasEmbedded;
                string HttpURL = docInbox.HttpURL;
                bool IsDeleted = docInbox.IsDeleted;
                bool IsEncrypted = docInbox.IsEncrypted;
                bool IsNewNote = docInbox.IsNewNote;
                bool IsProfile = docInbox.IsProfile;
                bool IsResponse = docInbox.IsResponse;
                bool IsSigned = docInbox.IsSigned;
                bool IsUIDocOpen = docInbox.IsUIDocOpen;
                bool IsValid = docInbox.IsValid;
                string Key = docInbox.Key;
                string NameOfProfile = docInbox.NameOfProfile;
                string NoteID = docInbox.NoteID;
                string NotesURL = docInbox.NotesURL;
                bool SaveMessageOnSend = docInbox.SaveMessageOnSend;
                bool SentByAgent = docInbox.SentByAgent;
                string Signer = docInbox.Signer;
                bool SignOnSend = docInbox.SignOnSend;
                string UniversalID = docInbox.UniversalID;
                string Verifier = docInbox.Verifier;

                string DKIM_signature = (((object[])(docInbox.GetItemValue("DKIM_Signature")))[0]) as string;

                string DomainKey_signature = (((object[])(docInbox.GetItemValue("DomainKey_Signature")))[0]) as string;

                string MIME_Version = (((object[])(docInbox.GetItemValue("MIME_Version")))[0]) as string;

                string In_Reply_To = (((object[])(docInbox.GetItemValue("In_Reply_To")))[0]) as string;

                string References = (((object[])(docInbox.GetItemValue("References")))[0]) as string;

                string MailPop3UIDL = (((object[])(docInbox.GetItemValue("MailPop3UIDL")))[0]) as string;

                string Form = (((object[])(docInbox.GetItemValue("Form")))[0]) as string;

                string From1 = (((object[])(docInbox.GetItemValue("From")))[0]) as string;

                // INetFrom replaces the From value unless it is empty or a single dot, so the
                // internet form of the sender is preferred when present.
                string From = (((object[])(docInbox.GetItemValue("INetFrom")))[0]) as string;
                if ((From != "") && From != ".")
                {
                    From1 = From;
                }
                string altFrom = (((object[])(docInbox.GetItemValue("AltFrom")))[0]) as string;

                string Logo = (((object[])(docInbox.GetItemValue("Logo")))[0]) as string;

                string dLogo = (((object[])(docInbox.GetItemValue("dLogo")))[0]) as string;

                string UseApplet = (((object[])(docInbox.GetItemValue("UseApplet")))[0]) as string;

                string DefaultMailSaveOptions = (((object[])(docInbox.GetItemValue("DefaultMailSaveOptions")))[0]) as string;

                string Query_String = (((object[])(docInbox.GetItemValue("Query_String")))[0]) as string;

                string ExpandPersonalGroup = (((object[])(docInbox.GetItemValue("ExpandPersonalGroup")))[0]) as string;

                string item = null;
                // After this loop, item holds the last InetSendTo entry. Only whether it is a
                // non-null string is used: it decides between the InetSendTo list and the SendTo
                // list below.
                for (int i = 0; i < ((object[])(docInbox.GetItemValue("InetSendTo"))).Length; i++)
                {
                    item = (((object[])(docInbox.GetItemValue("InetSendTo")))[i]) as string;
                }

                string sendto = null;

                string sendto1 = null;

                string sendto2 = null;

                if (item != null)
                {
                    if (((object[])(docInbox.GetItemValue("InetSendTo"))).Length > 0)
                    {
                        sendto1 = (((object[])(docInbox.GetItemValue("InetSendTo")))[0]) as string;
                        // When the first InetSendTo entry is a string, every entry that is a
                        // non-empty string other than "." is joined with commas, e.g. "a", ".",
                        // "b" gives "a,b". If no entry qualifies, the result is the empty string.
                        if (sendto1 != null)
                        {
                            for (int i = 0; i < ((object[])(docInbox.GetItemValue("InetSendTo"))).Length; i++)
                            {
                                sendto2 = (((object[])(docInbox.GetItemValue("InetSendTo")))[i]) as string;
                                if ((sendto2 != null) && (sendto2 != "") && (sendto2 != "."))
                                {
                                    sendto = sendto + sendto2 + ",";
                                }
                            }

                            if (sendto != null && sendto != "")
                            {
                                // Remove drops the comma appended after the last kept entry.
                                sendto = sendto.Remove(sendto.Length - 1);
                            }
                            else
                            {
                                sendto = "";
                            }
                        }
                        else
                        {
                            // sendto1 is null on this path, so sendto becomes null rather than
                            // empty.
                            sendto = (((object[])(docInbox.GetItemValue("InetSendTo")))[0]) as string;
                        }
                    }
                    else
                    {
                        sendto = "";
                    }
                }
                else
                {
                    if (((object[])(docInbox.GetItemValue("SendTo"))).Length > 0)
                    {
                        sendto1 = (((object[])(docInbox.GetItemValue("SendTo")))[0]) as string;

                        // The SendTo list is joined only when its first entry is a non-empty
                        // string; otherwise sendto takes that first entry as it is, null or empty.
                        if (sendto1 != null && sendto1 != "")
                        {
                            for (int i = 0; i < ((object[])(docInbox.GetItemValue("SendTo"))).Length; i++)
                            {
                                sendto2 = (((object[])(docInbox.GetItemValue("SendTo")))[i]) as string;
                                // This filter is looser than the InetSendTo one: empty strings and
                                // "." are kept, so entries "a", "", "b" give "a,,b".
                                if (sendto2 != null)
                                {
                                    sendto = sendto + sendto2 + ",";
                                }
                            }

                            if (sendto != null && sendto != "")
                            {
                                sendto = sendto.Remove(sendto.Length - 1);
                            }
                            else
                            {
                                sendto = "";
                            }
                        }
                        else
                        {
                            sendto = (((object[])(docInbox.GetItemValue("SendTo")))[0]) as string;
                        }
                    }
                    else
                    {
                        // An empty SendTo array gives the empty string.
                        sendto = "";
                    }
                }

                string CopyTo = null;

                // As with InetSendTo, CopyTo ends as the last InetCopyTo entry, and only its being
                // a non-null string picks InetCopyTo over CopyTo.
                for (int i = 0; i < ((object[])(docInbox.GetItemValue("InetCopyTo"))).Length; i++)
                {
                    CopyTo = (((object[])(docInbox.GetItemValue("InetCopyTo")))[i]) as string;
                }
                string copyto = null;
                string copyto1 = null;
                string copyto2 = null;

                if (CopyTo != null)
                {
                    if (((object[])(docInbox.GetItemValue("InetCopyTo"))).Length > 0)
                    {
                        copyto1 = (((object[])(docInbox.GetItemValue("InetCopyTo")))[0]) as string;
                        // This is the same join as for InetSendTo: non-empty entries other than
                        // "." are joined with commas. A first entry that is not a string leaves
                        // copyto null.
                        if (copyto1 != null)
                        {
                            for (int i = 0; i < ((object[])(docInbox.GetItemValue("InetCopyTo"))).Length; i++)
                            {
                                copyto2 = (((object[])(docInbox.GetItemValue("InetCopyTo")))[i]) as string;
                                if (copyto2 != null && copyto2 != "" && copyto2 != ".")
                                {
                                    copyto = copyto + copyto2 + ",";
                                }
                            }

                            if (copyto != null && copyto != "")
                            {
                                copyto = copyto.Remove(copyto.Length - 1);
                            }
                            else
                            {
                                copyto = "";
                            }
                        }
                        else
                        {
                            copyto = (((object[])(docInbox.GetItemValue("InetCopyTo")))[0]) as string;
                        }
                    }
                    else
                    {
                        copyto = "";
                    }
                }
                else
                {
                    if (((object[])(docInbox.GetItemValue("CopyTo"))).Length > 0)
                    {
                        copyto1 = (((object[])(docInbox.GetItemValue("CopyTo")))[0]) as string;
                        // The CopyTo fallback mirrors SendTo. It joins only when the first entry
                        // is a non-empty string, and it keeps empty and "." entries.
                        if (copyto1 != null && copyto1 != "")
                        {
                            for (int i = 0; i < ((object[])(docInbox.GetItemValue("CopyTo"))).Length; i++)
                            {
                                copyto2 = (((object[])(docInbox.GetItemValue("CopyTo")))[i]) as string;
                                if (copyto2 != null)
                                {
                                    copyto = copyto + copyto2 + ",";
                                }
                            }

                            if (copyto != null && copyto != "")
                            {
                                copyto = copyto.Remove(copyto.Length - 1);
                            }
                            else
                            {
                                copyto = "";
                            }
                        }
                        else
                        {
                            copyto = (((object[])(docInbox.GetItemValue("CopyTo")))[0]) as string;
                        }
                    }
                    else
                    {
                        copyto = "";
                    }
                }

                string BC = null;

                for (int i = 0; i < ((object[])(docInbox.GetItemValue("BlindCopyTo"))).Length; i++)
                {
                    BC = (((object[])(docInbox.GetItemValue("BlindCopyTo")))[i]) as string;
                }

                string bcc = null;

                string bcc1 = null;

                string bcc2 = null;

                // Blind copies have no fallback item: BlindCopyTo alone is used, filtered like
                // InetSendTo, and an empty array gives the empty string.
                if (((object[])(docInbox.GetItemValue("BlindCopyTo"))).Length > 0)
                {
                    bcc1 = (((object[])(docInbox.GetItemValue("BlindCopyTo")))[0]) as string;
                    if (bcc1 != null)
                    {
                        for (int i = 0; i < ((object[])(docInbox.GetItemValue("BlindCopyTo"))).Length; i++)
                        {
                            bcc2 = (((object[])(docInbox.GetItemValue("BlindCopyTo")))[i]) as string;
                            if (bcc2 != null && bcc2 != "" && bcc2 != ".")
                            {
                                bcc = bcc + bcc2 + ",";
                            }
                        }
                        if (bcc != null && bcc != "")
                        {
                            bcc = bcc.Remove(bcc.Length - 1);
                        }
                        else
                        {
                            bcc = "";
                        }
                    }
                    else
                    {
                        // A first entry that is not a string leaves bcc null here.
                        bcc = (((object[])(docInbox.GetItemValue("BlindCopyTo")))[0]) as string;
                    }
                }
                else
                {
                    bcc = "";
                }

                string ConfidentialString = (((object[])(docInbox.GetItemValue("ConfidentialString")))[0]) as string;

                string Classification = (((object[])(docInbox.GetItemValue("Classification")))[0]) as string;

                string Encrypt = (((object[])(docInbox.GetItemValue("Encrypt")))[0]) as string;

                string Sign = (((object[])(docInbox.GetItemValue("Sign")))[0]) as string;

                string EnterSendTo = (((object[])(docInbox.GetItemValue("EnterSendTo")))[0]) as string;

                string EnterCopyTo = (((object[])(docInbox.GetItemValue("EnterCopyTo")))[0]) as string;

                string EnterBlindCopyTo = (((object[])(docInbox.GetItemValue("EnterBlindCopyTo")))[0]) as string;

                string FoxToList = (((object[])(docInbox.GetItemValue("FoxToList")))[0]) as string;

                string Subject = (((object[])(docInbox.GetItemValue("Subject")))[0]) as string;

                // IsSaved is stored as the text "False" for every row.
                string IsSaved = "False";

                // DeliveredDate stays DateTime.MinValue unless the item's first value is neither
                // DBNull nor text that prints empty. That MinValue then takes part in the date
                // filter below like any other date.
                DateTime DeliveredDate = DateTime.MinValue;

                if (!((object[])docInbox.GetItemValue("DeliveredDate"))[0].Equals(System.DBNull.Value))
                {
                    if (!string.IsNullOrEmpty(((((object[])(docInbox.GetItemValue("DeliveredDate")))[0])).ToString()))
                    {
                        // The direct cast expects the first value to already be a DateTime; any
                        // other type throws, and the catch skips the row.
                        DeliveredDate = (DateTime)((object[])(docInbox.GetItemValue("DeliveredDate")))[0];
                    }
                    else
                    {
                        DeliveredDate = DateTime.MinValue;
                    }
                }

                int delPriorityC = 0;
                int followUpStatus = 0;
                bool readstatus = false;

                // Body is stored only when its first value is a string. ContenType is the fixed
                // label "RICHTEXT" for every row.
                string BodyText = (((object[])(docInbox.GetItemValue("Body")))[0]) as string;
                string ContenType = "RICHTEXT";
                string attachmentData = null;
                string Size = null;

                #region Attachment
                //------------------------------------ To Extract all the attachemnt in that particular email -----------------------------------


                Size = (docInbox.Size / 1024) + " KB";
                // Size above is whole kilobytes by integer division, e.g. 5000 bytes gives "4 KB"
                // and anything under 1024 gives "0 KB". Attachments are extracted only when
                // m_bViewNsf is false; otherwise attachmentData stays null in the row.
                if (!m_bViewNsf)
                {
                    attachmentData = getAttachment(docInbox, FolderName, attachmentPath);
                }


                #endregion
                #region Message recipient deliverypriority,followupstatus,IsReadreceiptrequested

                string DeliveryPriority = (((object[])(docInbox.GetItemValue("DeliveryPriority")))[0]) as string;
                // getDeliveryPriority receives the starting value 0 and the item's text, and its
                // result replaces delPriorityC.
                delPriorityC = getDeliveryPriority(delPriorityC, DeliveryPriority);

                string FollowUpStatus = (((object[])(docInbox.GetItemValue("FollowUpStatus")))[0]) as string;
                // Only the texts "0", "1" and "2" are mapped. Any other value, including null,
                // leaves followUpStatus at 0.
                switch (FollowUpStatus)
                {
                    case "0": followUpStatus = 0;
                        break;
                    case "1": followUpStatus = 1;
                        break;
                    case "2": followUpStatus = 2;
                        break;
                }

                string IsRedreceiptrequested = (((object[])(docInbox.GetItemValue("ReturnReceipt")))[0]) as string;

                // Only "1" sets readstatus true; "0", null or any other text leaves it false.
                switch (IsRedreceiptrequested)
                {
                    case "0":
                        readstatus = false;
                        break;
                    case "1":
                        readstatus = true;
                        break;
                }
                #endregion

                #region running code with Email date filter or without Email date filter
                if (m_ExportFilter.EmailDateFilter) //emailfilter is on
                {
                    // Only the date parts are compared, so both ends of the range are inclusive
                    // whatever the time of day. A message delivered late on the To day still
                    // passes.
                    if (DeliveredDate.Date >= m_ExportFilter.Email_ReceivedOn_From.Date && DeliveredDate.Date <= m_ExportFilter.Email_ReceivedOn_To.Date)
                    {
                        // Rows.Add with a value list fills columns by position, so this list must
                        // stay in mailTable's column order and match the unfiltered call below. A
                        // dropped value shifts every later field into the wrong column, and more
                        // values than columns throws, which the catch turns into a lost row.
                        mailTable.Rows.Add(parentId, FolderName, FolderPath, receivedOn, MIME_Version, In_Reply_To, References, DeliveredDate, Form, From1, altFrom, Logo, dLogo, UseApplet, DefaultMailSaveOptions, Query_String, ExpandPersonalGroup, sendto, copyto, bcc, ConfidentialString, Encrypt, Sign,
                                                     EnterSendTo, EnterCopyTo, EnterBlindCopyTo, Subject, BodyText, ContenType, Size, IsSaved, attachmentData, Verifier, UniversalID, Signer, NotesURL,
                                                     NoteID, NameOfProfile, Key, HttpURL, author, EncryptionKey, IsProfile, IsNewNote, IsEncrypted, IsDeleted, IsSigned, IsResponse, HasEmbedded, IsUIDocOpen, IsValid, SentByAgent, SaveMessageOnSend, SignOnSend, FTSearchScore, delPriorityC, followUpStatus, readstatus);
                    }
                    else
                    {
                        // Out-of-range documents pass only parentId and the folder name and path,
                        // none of the mail fields.
                        addIntoBlankMailTable(parentId, FolderName, FolderPath);
                    }
                }
                else
                {
                    // Without the filter, every document that reaches this point is added,
                    // including one whose DeliveredDate stayed MinValue.
                    mailTable.Rows.Add(parentId, FolderName, FolderPath, receivedOn, MIME_Version, In_Reply_To, References, DeliveredDate, Form, From1, altFrom, Logo, dLogo, UseApplet, DefaultMailSaveOptions, Query_String, ExpandPersonalGroup, sendto, copyto, bcc, ConfidentialString, Encrypt, Sign,
                                                     EnterSendTo, EnterCopyTo, EnterBlindCopyTo, Subject, BodyText, ContenType, Size, IsSaved, attachmentData, Verifier, UniversalID, Signer, NotesURL,
                                                     NoteID, NameOfProfile, Key, HttpURL, author, EncryptionKey, IsProfile, IsNewNote, IsEncrypted, IsDeleted, IsSigned, IsResponse, HasEmbedded, IsUIDocOpen, IsValid, SentByAgent, SaveMessageOnSend, SignOnSend, FTSearchScore, delPriorityC, followUpStatus, readstatus);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Only the message is logged, prefixed with the class and method name. Nothing is
                // rethrown, so the caller continues as if the call had succeeded.
                m_objLogFile.Error("NSFClass class : " + "addMailTableData() : " + ex.Message);
            }
        }
        #endregion
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Office365Writer
{
    /// <summary>
    /// ChilkatEmailClass Class used to Prepare the Mail form Domino MailDoc
    /// </summary>
    class ChilkatEmailClass
    {
        # region Methods

        /// <summary>
        /// Method is used to Dropping the Attachment From the Eml (default messgae store is eml)
        /// </summary>
        /// <param name="p_tempSavePath">Temporary location to Save the Eml</param>
        /// <param name="p_emlFilePath">Eml File path</param>
        /// <param name="p_receivedTime">Received Time</param>
        /// <param name="p_sentOn">Sent On Time</param>
        /// <param name="p_attachmentList">List of Attachment</param>
        /// <returns>CHILKATMAILLib2.ChilkatEmail2</returns>
        [ MethodImpl ( MethodImplOptions.NoInlining ) ]
        internal CHILKATMAILLib2.ChilkatEmail2 dropAttachmentFromEML(string p_tempSavePath
                                                                    , string p_emlFilePath
                                                                    , DateTime p_receivedTime
                                                                    , DateTime p_sentOn
                                                                    , out ArrayList p_attachmentList)
        {
            // Stays null if the constructor throws, so callers must handle a null mail with a null
            // attachment list.
            CHILKATMAILLib2.ChilkatEmail2 chilkatEmail = null;
            ArrayList attachmentList = null;
            try
            {
                /// Filling with Mail Item Properties
                chilkatEmail = new CHILKATMAILLib2.ChilkatEmail2Class();  
	        	chilkatEmail.LoadEml(p_emlFilePath);
                
                /// setting the Date and Time
                if (p_receivedTime != DateTime.MinValue)
                {
                    // Received time wins over sent time; when both are DateTime.MinValue the date
                    // loaded from the EML is kept unchanged.
                    chilkatEmail.LocalDate = p_receivedTime;
                }
                else if (p_sentOn != DateTime.MinValue)
                {
                    chilkatEmail.LocalDate = p_sentOn;
                }
                                
                // Holds the extensions of attachments that stay in the message; any attachment
                // whose extension is listed in this string is left embedded.
                string inlineImagesFormat = new UserAppConfigDetails().getValue("InlineImagesFileFormat");
                //// attachment DropSingleAttachment
                attachmentList = new ArrayList();
                // Read once before the loop, so the bound does not shrink when attachments are
                // dropped below; attachIndx still counts every pass and ends the loop.
                int noOfAttachment = chilkatEmail.NumAttachments;
                for (int indx = 0, attachIndx = 0; indx < noOfAttachment; indx++)
                {
                    try
                    {
                        string attachmentName = chilkatEmail.GetAttachmentFilename(indx);

                        // With attachIndx counting passes, this lets a null name through while
                        // fewer passes than the starting count have run; after that a null name
                        // ends the loop.
                        if (   attachmentName != null 
                            || attachIndx < noOfAttachment)
                        {
                            try
                            {
                                // A name with no dot, or whose only dot is the first character
                                // (such as ".profile"), has no usable extension and is left in the
                                // message.
                                if (   attachmentName != null 
                                    && attachmentName.LastIndexOf('.') > 0)
                                {
                                    // Only the extension text is kept from here on, so the full
                                    // name must be read again below when the saved path is built.
                                    attachmentName = attachmentName.Substring(attachmentName.LastIndexOf('.') + 1);
                                    // The extension must match one entry of the comma-separated
                                    // list exactly (any case) to stay embedded.
                                    if (  !inlineImagesFormat.ToUpper().Split(',').Contains((attachmentName.ToUpper())))
                                    {
                                        // A return value of 1 means the file was written; on any
                                        // other value the attachment stays in the message and is
                                        // not listed.
                                        if (chilkatEmail.SaveAttachedFile(indx, p_tempSavePath) == 1)
                                        {
                                            // The name is read before the drop on the next line;
                                            // after the drop this index points to a different
                                            // attachment.
                                            string attachmentPath = p_tempSavePath + @"\" + chilkatEmail.GetAttachmentFilename(indx);
                                            attachmentList.Add(attachmentPath);
                                            chilkatEmail.DropSingleAttachment(indx);
                                            // Dropping moves the later attachments down by one, so
                                            // the same index is checked again; without this step
                                            // every attachment that follows a dropped one would be
                                            // skipped.
                                            indx--;
                                        }
                                    }
                                }
                            }
                            catch (Exception exp)
                            {
                                // A failure on one attachment is logged and the loop goes on with
                                // the next index.
                                ExceptionLogger.logError("Office365Writer ChilkatEmailClass Class dropAttachmentFromEML():attachmentSave:", exp);
                            }
                            
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch (Exception exp)
                    {
                        ExceptionLogger.logError("Office365Writer ChilkatEmailClass Class dropAttachmentFromEML(): GetAttachmentFilename :", exp);
                    }
                    // Counts every pass, including passes that drop an attachment and step indx
                    // back, so together with the check above it limits how many passes can run.
                    attachIndx++;
               }
            }
            catch (Exception exp)
            {
                // The assignment after the catch replaces this null, so callers get whatever
                // attachments were listed before the failure.
                p_attachmentList = null;
                ExceptionLogger.logError("Office365Writer ChilkatEmailClass Class dropAttachmentFromEML() Mail Save:", exp);
            }

            p_attachmentList = attachmentList;
            return chilkatEmail;
        }

        /// <summary>
        /// Method is used to Get the Chilkat Mail and Save the Attachment to given temporary location
        /// </summary>
        /// <param name="p_tempSavePath">Temporary location</param>
        /// <param name="p_attachmentList">List of Attachment the return results</param>
        /// <param name="p_rdoMail">Redemption Mail Object</param>
        /// <returns>CHILKATMAILLib2.ChilkatEmail2</returns>
        [ MethodImpl ( MethodImplOptions.NoInlining ) ]
        internal CHILKATMAILLib2.ChilkatEmail2 getChilkatMail(string p_tempSavePath, out ArrayList p_attachmentList, Redemption.RDOMail p_rdoMail)
        {
            CHILKATMAILLib2.ChilkatEmail2 chilkatEmail = null;
            ArrayList attachmentList = null;
            
            try
            {
                //// Mail Save
                /// Filling with Mail Item Properties
                chilkatEmail = new CHILKATMAILLib2.ChilkatEmail2Class();
                // Suffix used only when an EML with the same name already exists, giving names
                // such as "id_1.eml", "id_2.eml".
                int ctrVal = 1;
                string mailId = null;

                if (p_rdoMail.EntryID != null)
                {
                    mailId = p_rdoMail.EntryID;
                    // EntryID can hold characters that a file name cannot contain; each such
                    // character becomes '_' so that SaveAs gets a legal path.
                    char[] invalidChar = System.IO.Path.GetInvalidFileNameChars();
                    foreach (char c in invalidChar)
                    {
                        mailId = mailId.Replace(c, '_');
                    }
                }
                else
                {
                    // Used as the base file name when there is no EntryID; the collision loop
                    // below keeps several such messages apart.
                    mailId = "(no subject)";
                }

                string filePath = p_tempSavePath + @"\" + mailId + ".eml";
                while (System.IO.File.Exists(filePath))
                {
                    filePath = p_tempSavePath + @"\" + mailId + "_" + ctrVal++ + ".eml";
                }
                
                
                ///Save the Email as Eml
                try
                {
                    // The mail must be written to disk first, because dropAttachmentFromEML loads
                    // the message from a file path.
                    p_rdoMail.SaveAs(filePath, 1024);
                    // Only ReceivedTime and SentOn are passed to the loader, so the date set on
                    // the result follows the order of precedence used there.
                    chilkatEmail = dropAttachmentFromEML(p_tempSavePath, filePath, p_rdoMail.ReceivedTime, p_rdoMail.SentOn, out attachmentList);
                }
                catch (Exception exp)
                {
                    
                    // After this error no mail is returned, and the attachment list is null.
                    chilkatEmail = null;
                    ExceptionLogger.logError("Office365Writer ChilkatEmailClass Class getChilkatMail() Mail Save:", exp);
                }
                finally
                {
                    /// Delete Eml - after Conversion
                    try
                    {
                        // Only the EML is removed here; attachment files saved beside it in the
                        // temp folder are left for the caller, who receives their paths.
                        if (System.IO.File.Exists(filePath))
                            System.IO.File.Delete(filePath);
                    }
                    catch
                    {
                        
                    }
                }
                
            }
            catch (Exception exp)
            {
                ExceptionLogger.logError("Office365Writer ChilkatEmailClass Class getChilkatMail() :", exp);
                // The out parameter must be set on every exit path, including this early return.
                p_attachmentList = null;
                return null;
            }

            p_attachmentList = attachmentList;
            return chilkatEmail;
        }

        /// <summary>
        /// Method is used to build the Chilkat Mail from the Email Properties
        /// </summary>
        /// <param name="p_emailProperties">EmailProperties</param>
        /// <returns>CHILKATMAILLib2.ChilkatEmail2</returns>
        [ MethodImpl ( MethodImplOptions.NoInlining ) ]
        internal CHILKATMAILLib2.ChilkatEmail2 getChilkatMail(EmailProperties p_emailProperties)
        {
            CHILKATMAILLib2.ChilkatEmail2 chilkatEmail = null;
            try
            {
                //// Mail Save
                /// Filling with Mail Item Properties
                chilkatEmail = new CHILKATMAILLib2.ChilkatEmail2Class();

                /// Subject
                if (!string.IsNullOrEmpty(p_emailProperties.Subject))
                {
                    chilkatEmail.subject = p_emailProperties.Subject;
                }

                ////Body
                if (!string.IsNullOrEmpty(p_emailProperties.Body))
                {
                    // When a format is given, any value other than "PLAINTEXT" (any case) is sent
                    // as an HTML alternative.
                    if (!string.IsNullOrEmpty(p_emailProperties.bodyFormat))
                    {
                        if (p_emailProperties.bodyFormat.ToUpper() != "PLAINTEXT")
                        {
                            chilkatEmail.AddHtmlAlternativeBody(p_emailProperties.Body);
                        }
                        else
                        {
                            chilkatEmail.Body = p_emailProperties.Body;
                        }
                    }
                    else
                    {
                        // With no format given, the body is treated as HTML only if it contains
                        // the literal tag "<HTML>"; a tag with attributes such as "<html
                        // lang=...>" does not match, so that body is sent as plain text.
                        if (p_emailProperties.Body.ToUpper().Contains("<HTML>"))
                        {
                            chilkatEmail.AddHtmlAlternativeBody(p_emailProperties.Body);
                        }
                        else
                        {
                            chilkatEmail.Body = p_emailProperties.Body;
                        }
                    }
                }

                ///FromAddress

                if (!string.IsNullOrEmpty(p_emailProperties.From))
                {
                    chilkatEmail.FromAddress = p_emailProperties.From;
                }

                /// Sending to 
                if (!string.IsNullOrEmpty(p_emailProperties.SendTo))
                {
                    // SendTo is handed over as one string to be split into several recipients; CC
                    // and BCC below are split here, one recipient per entry.
                    chilkatEmail.AddMultipleTo(p_emailProperties.SendTo);
                }
                
                /// Copy to 
                if (!string.IsNullOrEmpty(p_emailProperties.CopyTo))
                {
                    // The comma-separated list is split as SendTo is; each entry is passed as both
                    // name and address, so the display name repeats the address.
                    foreach (string copyTo in p_emailProperties.CopyTo.Split(','))
                        chilkatEmail.AddCC(copyTo, copyTo);
                }
                /// Sending BCC
                if (!string.IsNullOrEmpty(p_emailProperties.BlindCopyTo))
                {
                    foreach (string blindCopyTo in p_emailProperties.BlindCopyTo.Split(','))
                        chilkatEmail.AddBcc(blindCopyTo, blindCopyTo);
                }

                /// setting the Date and Time
                if (DateTime.MinValue != p_emailProperties.DeliveredDate)
                {
                    // An unset DeliveredDate stays DateTime.MinValue and is skipped; PostedDate is
                    // not used here.
                    chilkatEmail.LocalDate = p_emailProperties.DeliveredDate;
                }
                
                // Priority mapping: 2 becomes X-Priority 1 (highest), 0 becomes 5 (lowest), and
                // every other value, including 1, becomes 3 (normal).
                switch (p_emailProperties.DeliveryPriority )
                {
                    case 2:
                        chilkatEmail.AddHeaderField("X-Priority", "1");
                        break;
                    case 0:
                        chilkatEmail.AddHeaderField("X-Priority", "5");
                        break;
                    default:
                        chilkatEmail.AddHeaderField("X-Priority", "3");
                        break;
                }
            }
            catch (Exception exp)
            {
                ExceptionLogger.logError("Office365Writer ChilkatEmailClass Class getChilkatMail() :", exp);
                return null;
            }

            return chilkatEmail;
        }

        # endregion

    }
}

/*
 * Writes mail items into an Office 365 mailbox folder through EWS, building each item from MIME
 * produced by Chilkat email objects. Each saveEmail overload turns its source (an EML path, an
 * RDOMail or prepared EmailProperties) into a ChilkatEmail2 through ChilkatEmailClass, puts that
 * MIME into an EmailMessage and passes both to writeToOffice365. That method checks the summed
 * size of the attachment files against the AttachmentLimit setting and sets the read state and
 * time properties. It then saves the message with up to three tries, uploads the attachment and
 * inline-image files one at a time through addAttachments, and deletes those files from disk.
 * Settings come from getValueFromAppConfig, and upload rates and failures are reported through the
 * events.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Configuration;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Exchange.WebServices.Data;
using Redemption;

#endregion

namespace Office365Writer
{
    /// <summary>
    /// Holds no per-mail state, so one instance can write many mails in sequence. The only
    /// per-instance data are the engine reference and the event subscriptions.
    /// </summary>
    class Email
    {
        /// <summary>
        /// Set once by the constructor.
        /// </summary>
        internal Office365Engine m_Office365Engine;

        //Delegates
        internal delegate void UnableToSaveItem(Exception ex, CHILKATMAILLib2.ChilkatEmail2 chilkatEmail);
        /// <summary>
        /// Raised by writeToOffice365 with the converted mail when the summed attachment size is
        /// over AttachmentLimit. The mail is then not written and false is returned.
        /// </summary>
        internal delegate void IsLargeAttachment(CHILKATMAILLib2.ChilkatEmail2 chilkatEmail);
        internal delegate void IsBlockedAttachment(CHILKATMAILLib2.ChilkatEmail2 chilkatEmail);
        /// <summary>
        /// Receives text such as "25.00 KB/s" from calculateUploadRate.
        /// </summary>
        internal delegate void GetUploadRateDelegate(string uploadRate);

        //Events
        internal event UnableToSaveItem UnableToSaveItemEvent;
        /// <summary>
        /// Raised after each message save and after each attachment update. An exception thrown by
        /// a handler is caught and ignored, so it never fails the save.
        /// </summary>
        internal event GetUploadRateDelegate GetUploadRateEvent;
        /// <summary>
        /// Raising stops the write, so a handler decides what happens to a mail whose attachments
        /// are too large.
        /// </summary>
        internal event IsLargeAttachment IsLargeAttachmentEvent;
        internal event IsBlockedAttachment IsBlockedAttachmentEvent;

        /// <summary>
        /// The engine is stored as given, with no null check.
        /// </summary>
        internal Email(Office365Engine objOffice365Engine)
        {
            m_Office365Engine = objOffice365Engine;
        }

        #region Save Email Messages

        //Save EmlFiles
        internal bool saveEmail(ExchangeService p_exchangeService, FolderId p_saveMailInFolder,
                                       string p_emlPath, bool p_unRead, string p_attachmentSavePath)
        {
            // Works only when both an attachment folder and an EML path are given. The EML's
            // attachments are dropped into that folder and their paths returned in
            // listOfAttachments, and the remaining MIME becomes the message body.
            try
            {
                CHILKATMAILLib2.ChilkatEmail2 objChilkatEmail2 = null;
                ArrayList listOfAttachments = null;

                //If attachments should be saved in a separate folder
                if (!string.IsNullOrEmpty(p_attachmentSavePath))
                {
                    //get the email properties from the eml file
                    if (!string.IsNullOrEmpty(p_emlPath))
                    {
                        //Drop Email Attachments in Attachment path
                        objChilkatEmail2 = new ChilkatEmailClass().dropAttachmentFromEML(p_attachmentSavePath, p_emlPath,
                                                                                DateTime .MinValue, DateTime .MinValue, out listOfAttachments);
                    }
                }

                // If either path is empty, or dropAttachmentFromEML returns null, nothing is
                // written and the method falls through to return true.
                if (objChilkatEmail2 != null)
                {
                    // The message is only built locally here; nothing reaches the server until
                    // writeToOffice365 calls Save.
                    EmailMessage emailMessage = new EmailMessage(p_exchangeService);

                    //Now add the eml file
                    if (emailMessage != null)
                    {
                        emailMessage.MimeContent = new MimeContent();
                        // The MIME is encoded as UTF-8 bytes, as in the other overloads.
                        emailMessage.MimeContent.Content = new System.Text.UTF8Encoding().GetBytes(objChilkatEmail2.GetMime());
                    }

                    // The dropped file paths travel with the properties, so writeToOffice365 can
                    // upload them after the save and delete them afterwards.
                    EmailProperties emailProperties = new EmailProperties();
                    emailProperties.ListOfAttachments = listOfAttachments;
                    emailProperties.UnRead = p_unRead;

                    //Write Email to Office365

                        return writeToOffice365(p_exchangeService, p_saveMailInFolder, emailProperties, emailMessage,
                                                    objChilkatEmail2.EmailDate, objChilkatEmail2);
                }
            }
            catch (Exception ex)
            {
                // Any exception during conversion or writing is logged and reported as false.
                ExceptionLogger.logError("Office365Writer Email Class saveEmail() :", ex);
                return false;
            }
            // Reached only when no message was built, which callers cannot tell apart from a
            // successful write.
            return true;
        }

        //Save RDOMail
        internal bool saveEmail(ExchangeService p_exchangeService, FolderId p_saveMailInFolder, string p_attachmentSavePath, RDOMail p_rdoMail)
        {
            // Same flow as the EML overload, with an RDOMail as the source. getChilkatMail writes
            // the attachments into the folder, and convertRDOMailToEmailProperties builds the
            // properties, including the read state, around that list.
            try
            {
                CHILKATMAILLib2.ChilkatEmail2 objChilkatEmail2 = null;
                ArrayList listOfAttachments = null;

                //If attachments should be saved in a separate folder
                if (!string.IsNullOrEmpty(p_attachmentSavePath))
                {
                    //get the email properties from the RDO mail
                    if (p_rdoMail != null)
                    {
                        //Drop Email Attachments in Attachment path
                        objChilkatEmail2 = new ChilkatEmailClass().getChilkatMail(p_attachmentSavePath, out listOfAttachments,
                                                                                    p_rdoMail);
                    }
                }

                // Nothing is written, and true is returned, when the attachment path is empty or
                // p_rdoMail is null; a mail that could not be converted returns false.
                if (objChilkatEmail2 != null)
                {
                    EmailMessage emailMessage = new EmailMessage(p_exchangeService);

                    //Now add the eml file
                    if (emailMessage != null)
                    {
                        emailMessage.MimeContent = new MimeContent();
                        emailMessage.MimeContent.Content = new UTF8Encoding().GetBytes(objChilkatEmail2.GetMime());
                    }

                    // The dropped list is passed in so the properties carry the same file paths
                    // that writeToOffice365 uploads and deletes.
                    EmailProperties emailProperties = new EmailProperties().convertRDOMailToEmailProperties(listOfAttachments, p_rdoMail);

                    //Write Email to Office365

                    return writeToOffice365(p_exchangeService, p_saveMailInFolder, emailProperties, emailMessage,
                                                objChilkatEmail2.EmailDate, objChilkatEmail2);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Email Class saveEmail() :", ex);
                return false;
            }
            return p_rdoMail == null || string.IsNullOrEmpty(p_attachmentSavePath);
        }

        //Save Email for FullFidelity Accounts
        internal bool saveEmail(ExchangeService p_exchangeService, FolderId p_saveMailInFolder,EmailProperties p_emailProperties)
        {
            // Used when the properties are already filled in. No attachment folder is involved;
            // getChilkatMail builds the mail from the properties alone, and any attachment or
            // inline-image paths in them are uploaded later.
            try
            {
                CHILKATMAILLib2.ChilkatEmail2 objChilkatEmail2 = null;

                // With null properties nothing is written and the method returns true.
                if (p_emailProperties != null)
                {
                    ChilkatEmailClass objChilkatEmail = new ChilkatEmailClass();
                    objChilkatEmail2 = objChilkatEmail.getChilkatMail(p_emailProperties);
                }

                if (objChilkatEmail2 != null)
                {
                    EmailMessage emailMessage = new EmailMessage(p_exchangeService);

                    //Now add the eml file
                    if (emailMessage != null)
                    {
                        // The MIME is encoded as UTF-8 bytes, as in the other overloads, so any
                        // 8-bit text left in it is kept.
                        UTF8Encoding utf8=new UTF8Encoding();
                        byte[] mimeArray = utf8.GetBytes(objChilkatEmail2.GetMime());
                        emailMessage.MimeContent = new MimeContent();
                        emailMessage.MimeContent.Content = mimeArray;
                        // Only the local reference is cleared; the bytes stay referenced by
                        // MimeContent.
                        mimeArray = null;
                    }

                    return writeToOffice365(p_exchangeService, p_saveMailInFolder, p_emailProperties, emailMessage,
                                                objChilkatEmail2.EmailDate, objChilkatEmail2);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Email Class saveEmail() :", ex);
                return false;
            }
            return true;
        }

        private bool writeToOffice365(ExchangeService p_exchangeService, FolderId p_saveMailInFolder, EmailProperties p_emailProperties,
                                        EmailMessage p_mailMessage, DateTime p_emailDeliveryDate, CHILKATMAILLib2.ChilkatEmail2 p_objChilkatEmail2)
        {
            // Returns false when an attachment event is raised, when all three save attempts fail,
            // or on an unexpected exception. Otherwise it returns true, including when nothing was
            // written.
            try
            {
                DateTime deliveryTime = DateTime.MinValue;
                bool anyAttachmentIssues = false;
                bool isLargeAttachment = false;
                bool isBlockedAttachment = false;

                //Check for large and Blocked attachments
                if (p_emailProperties.ListOfAttachments != null && p_emailProperties.ListOfAttachments.Count > 0)
                {
                    // Only the ListOfAttachments files are checked; inline images are not part of
                    // this size total.
                    anyAttachmentIssues = checkForLargeAndBlockedAttachments(p_emailProperties.ListOfAttachments,
                                                                             out isLargeAttachment, out isBlockedAttachment);
                }

                // The event and early return happen only when a handler is attached.
                if (isLargeAttachment == true && IsLargeAttachmentEvent != null)
                {
                    IsLargeAttachmentEvent(p_objChilkatEmail2);
                    return false;
                }
                else if (isBlockedAttachment == true && IsBlockedAttachmentEvent != null)
                {
                    IsBlockedAttachmentEvent(p_objChilkatEmail2);
                    return false;
                }                
                
                // When a size problem was found but no handler is attached, this block is skipped
                // and the method still returns true without writing anything.
                if (anyAttachmentIssues == false)
                {
                    if (p_mailMessage != null)
                    {
                        // The read flag comes from EmailProperties, not from the MIME.
                        if (p_emailProperties.UnRead)
                        {
                            p_mailMessage.IsRead = false;
                        }
                        else
                        {
                            p_mailMessage.IsRead = true;
                        }

                        //Deliveres Time
                        if (p_objChilkatEmail2.LocalDate != DateTime.MinValue)
                        {
                            deliveryTime = p_objChilkatEmail2.LocalDate;
                        }

                        // The same UTC time is written to both SystemTime tags, so the item shows
                        // the mail's own date rather than the upload time.
                        p_mailMessage.SetExtendedProperty(new ExtendedPropertyDefinition(57, MapiPropertyType.SystemTime), deliveryTime.ToUniversalTime());                        
                        p_mailMessage.SetExtendedProperty(new ExtendedPropertyDefinition(3590, MapiPropertyType.SystemTime), deliveryTime.ToUniversalTime());
                        // Integer tag 3591 is always set to 1, whatever the read flag above says.
                        p_mailMessage.SetExtendedProperty(new ExtendedPropertyDefinition(3591, MapiPropertyType.Integer), "1");

                        // Up to three attempts, with a configurable sleep between them. isSaved
                        // stops further work once the message is stored.
                        bool isSaved = false;
                        for (int i = 1; i <= 3; i++)
                        {
                            try
                            {
                                if (!isSaved)
                                {
                                    Stopwatch sw = new Stopwatch();
                                    sw.Start();
                                    try
                                    {
                                        // Saving straight into the target folder is tried first.
                                        p_mailMessage.Save(p_saveMailInFolder);
                                    }
                                    catch(Exception exx)
                                    {
                                        // Fallback when the direct save throws: save to the
                                        // default location, then move. The moved item replaces
                                        // p_mailMessage, so the attachment uploads below update
                                        // the item in its final folder.
                                        p_mailMessage.Save();
                                        p_mailMessage = (EmailMessage)p_mailMessage.Move(p_saveMailInFolder);
                                    }
                                    sw.Stop();

                                    try
                                    {
                                        // Timed over the save or save-and-move only, using the
                                        // Chilkat mail's Size.
                                        if (GetUploadRateEvent != null)
                                        {
                                            GetUploadRateEvent(calculateUploadRate(p_objChilkatEmail2.Size, sw));
                                        }
                                    }
                                    catch { }
                                    // Set before the attachments are handled, so an exception
                                    // after this point skips the sleep and retries. The remaining
                                    // loop passes do nothing and the method returns true.
                                    isSaved = true;

                                    //Attchments
                                    if (p_emailProperties.ListOfAttachments != null && p_emailProperties.ListOfAttachments.Count > 0)
                                    {
                                        // Attachments are added only after the save because
                                        // addAttachments calls Update, which needs the item to
                                        // exist on the server. Each file is sent in its own
                                        // update.
                                        addAttachments(commaSeparatedAttachmentList(p_emailProperties.ListOfAttachments), p_mailMessage, p_objChilkatEmail2.subject);
                                        // addAttachments logs its own failures and does not throw,
                                        // so the local files are deleted and the mail counts as
                                        // saved even if some uploads failed.
                                        deleteAttachments(p_emailProperties.ListOfAttachments);
                                    }

                                    //Inline Images
                                    if (p_emailProperties.ListOfInlineImages != null && p_emailProperties.ListOfInlineImages.Count > 0)
                                    {
                                        // Inline images get their own upload pass with a fresh
                                        // size total inside addAttachments.
                                        addAttachments(commaSeparatedAttachmentList(p_emailProperties.ListOfInlineImages), p_mailMessage, p_objChilkatEmail2.subject);
                                        deleteAttachments(p_emailProperties.ListOfInlineImages);
                                    }

                                    if(isSaved)
                                        break;
                                }
                            }
                            catch (Exception exCommon)
                            {
                                try
                                {
                                    // RetrySleep is read in milliseconds, with 10000 used when no
                                    // value is found. A non-numeric value makes Convert.ToInt32
                                    // throw, which the empty catch swallows, so the retry then
                                    // runs without waiting.
                                    string Sleeptime = getValueFromAppConfig("RetrySleep");
                                    if (Sleeptime == null)
                                    {
                                        Sleeptime = "10000";
                                    }

                                    // No sleep after the third attempt, since no retry follows.
                                    if (!isSaved && i != 3)
                                    {
                                        System.Threading.Thread.Sleep(Convert.ToInt32(Sleeptime));
                                    }
                                }
                                catch { }
                                
                                // After the last failed attempt, handlers get the last exception
                                // and the mail before the failure is logged with its subject.
                                if(!isSaved && i==3)
                                {
                                    if (UnableToSaveItemEvent != null)
                                    {
                                        UnableToSaveItemEvent(exCommon, p_objChilkatEmail2);
                                    }

                                    ExceptionLogger.logError("Office365Writer Email Class writeToOffice365() : Could not save mail", exCommon);
                                    ExceptionLogger.logError("Subject : " + p_objChilkatEmail2.subject, exCommon);
                                    return false;
                                }                                    
                            }
                        }

                        
                    }

                }

            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Email Class writeToOffice365() :", ex);
                return false;
            }

            // Also reached when the message was null or when size issues were found without a
            // handler.
            return true;
        }

        //Delete attachments from the attachment folder
        internal void deleteAttachments(ArrayList arrayList)
        {
            // The catch is outside the loop, so one failed delete stops the remaining deletions.
            // The error is logged and not thrown.
            try
            {
                if (arrayList != null && arrayList.Count > 0)
                {
                    // Empty entries and paths that no longer exist are skipped without error.
                    foreach (string item in arrayList)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            if (File.Exists(item))
                            {
                                File.Delete(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Email Class deleteAttachments() :", ex);
            }
        }

        //Add Attachments
        internal void addAttachments(string Attachments, Item office365Mail, string Subject)
        {
            string[] csvString = null;
            double attachmentSize = 0;

            // Uploads each semicolon-separated file as a file attachment on an item that already
            // exists on the server, calling Update once per file. Failures are logged and the
            // method always returns normally.
            try
            {
                double attachmentSizeLimit = Convert.ToDouble(getValueFromAppConfig("AttachmentLimit"));

                // check that there is a string to break down into multiple attachments
                try
                {
                    // A null list makes Split throw; csvString then stays null and nothing is
                    // added.
                    csvString = Attachments.Split(';');
                }
                catch { }
                if (csvString != null)
                {
                    // enumerate each Filename
                    foreach (string s in csvString)
                    {
                        try
                        {
                            // Add each file attachment individually
                            FileInfo fi = new FileInfo(s);
                            // A missing file throws here, and the per-file catch below logs it and
                            // moves on to the next name.
                            if (fi.Length > 0)
                            {
                                attachmentSize += getFileSizeInMB(fi.Length);
                            }

                            // The running total includes the current file before the comparison.
                            // The first file that pushes the total past the limit is skipped,
                            // and any later file is skipped as well, since the total only grows;
                            // a total equal to the limit passes, as in the check before saving.
                            if (attachmentSize <= attachmentSizeLimit)
                            {
                                // The whole file is read into memory and added to the local item
                                // before the update sends it.
                                office365Mail.Attachments.AddFileAttachment(fi.Name, System.IO.File.ReadAllBytes(s));
                                bool isSaved = false;
                                // Same three-try pattern as the message save, with RetrySleep
                                // between tries and no sleep after the third.
                                for (int i = 1; i <= 3; i++)
                                {
                                    try
                                    {
                                        if (!isSaved)
                                        {
                                            Stopwatch sw = new Stopwatch();
                                            sw.Start();
                                            // AutoResolve lets the update go through even if the
                                            // server copy changed after the save.
                                            office365Mail.Update(ConflictResolutionMode.AutoResolve);
                                            sw.Stop();

                                            try
                                            {
                                                if (GetUploadRateEvent != null)
                                                {
                                                    GetUploadRateEvent(calculateUploadRate(fi.Length, sw));
                                                }
                                            }
                                            catch { }

                                            isSaved = true;
                                            break;
                                        }
                                     }
                                    catch (Exception exCommon)
                                    {
                                        try
                                        {
                                            string Sleeptime = getValueFromAppConfig("RetrySleep");
                                            if (Sleeptime == null)
                                            {
                                                 Sleeptime = "10000";
                                            }

                                            if (!isSaved && i != 3)
                                            {
                                                System.Threading.Thread.Sleep(Convert.ToInt32(Sleeptime));
                                            }
                                         }
                                        catch { }
                                                
                                        // After the third failure the file is logged with the
                                        // subject and the loop moves on. No event is raised and
                                        // the caller is not told.
                                        if(!isSaved && i==3)
                                        {
                                            ExceptionLogger.logError("Office365Writer Email Class addAttachments() : Could not add attachment", exCommon);
                                            ExceptionLogger.logError("Filename : " + fi.Name, exCommon);

                                            if (!string.IsNullOrEmpty(Subject))
                                            {
                                                ExceptionLogger.logError("Subject : " + Subject, exCommon);
                                            }
                                        }                                        
                                    }
                                }
                             }
                        }
                        catch (Exception exX)
                        {
                            ExceptionLogger.logError("Office365Writer Email Class addAttachments() :Inside For loop", exX);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Email Class addAttachments() :", ex);
            }
        }

        //Semicolon Separated Attachment List
        internal string commaSeparatedAttachmentList(ArrayList listOfAttachments)
        {
            // Joins the paths with ';', the separator addAttachments splits on, despite the method
            // name. For example, ["a.pdf", "b.doc"] builds "a.pdf;b.doc;" and the trim gives
            // "a.pdf;b.doc".
            string fileNames = null;
            
            try
            {
                // A null entry adds nothing but its separator, which leaves an empty name that
                // addAttachments fails on and logs.
                foreach (string fileName in listOfAttachments)
                {
                    fileNames = fileNames + fileName + ";";
                }

                // For an empty list fileNames is still null, so TrimEnd throws; the error is
                // logged and null is returned.
                fileNames = fileNames.TrimEnd(';');
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Email Class commaSeparatedAttachmentList() :", ex);
            }

            return fileNames;
        }

        //Check for Blocked and Large Attachments
        internal bool checkForLargeAndBlockedAttachments(ArrayList listOfAttachments,out bool p_isLargeAttachments,out bool p_isBolckedAttachments)
        {
            // Only the size test can set a result here, and it stops at the first file that pushes
            // the total over the limit.
            bool anyAttachmentIssues = false;
            bool isLargeAttachments=false ;
            bool isBlockedAttachments=false ;
            
            string strBlockedExtensions = ".exe";

            try
            {
                double attachmentSum = 0;
                // Falls back to ".exe" when no BlockedExtensions value is found.
                strBlockedExtensions = getValueFromAppConfig("BlockedExtensions");
                if (string.IsNullOrEmpty(strBlockedExtensions))
                {
                    strBlockedExtensions = ".exe";
                }

                // Sizes are summed in MB across files, with the limit checked after each one. With
                // a limit of 25, files of 20 MB and 10 MB give 20, which passes, then 30, which
                // sets the flags and breaks.
                foreach (string fileName in listOfAttachments)
                {
                    //Skip Attachments with no values and whose size is 0KB
                    try
                    {
                        if (!string.IsNullOrEmpty(fileName))
                        {
                            if (strBlockedExtensions.Contains(Path.GetExtension(fileName)))
                            {
                            }

                            try
                            {
                                // A missing file throws on Length; the catch skips it, including
                                // its limit check.
                                FileInfo objAttachment = new FileInfo(fileName);
                                if (objAttachment != null && objAttachment.Length != 0)
                                {
                                    attachmentSum+=getFileSizeInMB(objAttachment.Length);
                                }

                                // The limit is read again for each file. A missing value becomes
                                // 0, so any file with content is flagged as large.
                                if (attachmentSum > Convert.ToDouble(getValueFromAppConfig("AttachmentLimit")))
                                {
                                    anyAttachmentIssues = true;
                                    isLargeAttachments = true;
                                    break;
                                }
                            }
                            catch { }
                        }
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Email Class checkForLargeAndBlockedAttachments() :", ex);
            }

            p_isLargeAttachments = isLargeAttachments;
            p_isBolckedAttachments = isBlockedAttachments;
            
            return anyAttachmentIssues;
        }

        private double getFileSizeInMB(long fileSizeInKB)
        {
            double sizein = 0.00;

            try
            {
                // The argument is divided by 1024 twice. Callers pass FileInfo.Length, a byte
                // count, so 3,145,728 gives 3.0.
                sizein = ((double)fileSizeInKB / 1024d) / 1024d;
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Email Class getFileSizeInMB() :", ex);
            }

            return sizein;
        }
        
        //Read App.Config
        internal string getValueFromAppConfig(string key)
        {
            string strValueFromAppConfig=null ;
            
            try
            {
               // A null or empty key returns null without reading any settings.
               if (!string.IsNullOrEmpty(key))
               {
                   // A key present in AppSettings with an empty value returns null and does not
                   // fall back to the user settings.
                   if (ConfigurationManager.AppSettings[key] != null)
                   {
                       if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings[key].ToString()))
                       {
                           strValueFromAppConfig = ConfigurationManager.AppSettings[key].ToString();
                       }
                   }
                   else
                   {
                       // Only keys missing from AppSettings are looked up through
                       // UserAppConfigDetails.
                       UserAppConfigDetails userAppConfigDetails = new UserAppConfigDetails();
                       strValueFromAppConfig = userAppConfigDetails.getValue(key);
                   }
               }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Email Class getValueFromAppConfig() :", ex);
            }

            return strValueFromAppConfig;
        }

        //Calculate Upload Rate      
        internal string calculateUploadRate(long Size, Stopwatch sw)
        {
            double uploadSpeedInKB = 0.00;
            string rate = null;
            try
            {
                // Size is in bytes and the result is in KB per second, always formatted with two
                // decimals.
                if (Size > 0)
                {                    
                    // Only the Minutes and Seconds parts of Elapsed are counted, and any fraction
                    // of a second is dropped. For example, 1 minute 20.9 seconds gives 80.
                    int totalSeconds = (sw.Elapsed.Minutes * 60) + sw.Elapsed.Seconds;
                    double sizeInKB = (Convert.ToDouble(Size) / 1024);
                    
                    // For example, 2,048,000 bytes is 2000 KB, and over 80 seconds that gives
                    // "25.00 KB/s".
                    if (totalSeconds > 0)
                    {
                        uploadSpeedInKB = (sizeInKB / totalSeconds);
                    }
                    else
                    {
                        // Under one whole second the size itself is reported as the rate, so a 512
                        // KB upload in 0.4 seconds shows "512.00 KB/s".
                        if (sizeInKB > 0)
                        {
                            uploadSpeedInKB = sizeInKB;
                        }
                        else
                        {
                            uploadSpeedInKB = 0;
                        }
                    }

                    // The number is formatted with the current culture, so the decimal separator
                    // can vary.
                    rate = string.Format("{0:0.00}", uploadSpeedInKB) + " KB/s";
                }
                else
                {
                    // A size of zero or less reports "0.00 KB/s" without looking at the timer.
                    uploadSpeedInKB = 0;
                    rate = string.Format("{0:0.00}", uploadSpeedInKB) + " KB/s";
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Email Class calculateUploadRate() :", ex);
                uploadSpeedInKB = 0;
                rate = string.Format("{0:0.00}", uploadSpeedInKB) + " KB/s";
                return rate;
            }  

            return rate;
        }

        #endregion Save Email Messages
    }
}

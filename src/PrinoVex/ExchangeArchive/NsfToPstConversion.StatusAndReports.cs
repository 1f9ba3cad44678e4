/*
 * Tracks and records the progress of an NSF conversion. It updates per-mailbox cells in a
 * current-status grid, moves each finished mailbox to a completed grid and a report table, and
 * writes CSV files of counts, per-folder item counts, per-item migration notes and unmigrated
 * messages. Rows are found by comparing their first cell with the mailbox name. The report and
 * migration-log writers are opened by their create methods and kept in fields, so those methods
 * must run before the methods that write through the fields. Most methods log an exception to
 * m_objLogFile and return, but iterateNsfViews rethrows and the upload-rate handler discards it.
 */
namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Class for converting NSF file to PST.
    /// </summary>
    partial class NsfToPstConversion
    {
        #region Global declarations :-
        /// <summary>
        /// These delegate types match the status methods below, which take a status text and a
        /// mailbox name, so the methods can be wrapped and run through Control.Invoke on the status
        /// form's thread.
        /// </summary>
        public delegate void UpdateMailDelegate(string strStatus, string strMailboxName);
        public delegate void UpdateCalenderDelegate(string strStatus, string strMailboxName);
        public delegate void UpdateContactDelegate(string strStatus, string strMailboxName);
        public delegate void UpdateTasksDelegate(string strStatus, string strMailboxName);
        public delegate void UpdateJournalDelegate(string strStatus, string strMailboxName);
        /// <summary>
        /// Matches removeRowStatus; the elapsed value is shown in the completed grid with a " sec"
        /// suffix.
        /// </summary>
        public delegate void RemoveRowDelegate(string strMailboxName, string strSourceNsfPath, long TotalTimeElapsed);
        public delegate void UpdateSpeedDelegate(string strStatus, string strMailboxName);
        #endregion

        #region UpdateCalenderStatus()
        
        /// <summary>
        /// Writes the calendar status into column 4 of every current-grid row whose first cell
        /// equals the mailbox name. A row with an empty first cell makes ToString throw, and that
        /// exception is logged.
        /// </summary>
        private void updateCalenderStatus(string p_strStatus, string p_strMailboxName)
        {
            try
            {
                // DoEvents runs before and after the loop so pending paint and input messages are
                // handled and the grid shows the new value while conversion continues.
                System.Windows.Forms.Application.DoEvents();
                foreach (System.Windows.Forms.DataGridViewRow row in m_statusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        row.Cells[4].Value = p_strStatus;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> updateCalenderStatus() :  On " + exp.StackTrace + exp.Message);
            }
        }
        #endregion

        #region UpdateTasksStatus()
        
        /// <summary>
        /// Same matching as the calendar update, but the tasks status goes into column 5.
        /// </summary>
        private void updateTasksStatus(string p_strStatus, string p_strMailboxName)
        {
            try
            {
                System.Windows.Forms.Application.DoEvents();
                foreach (System.Windows.Forms.DataGridViewRow row in m_statusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        // The loop does not stop at the first match, so duplicate rows for one
                        // mailbox all receive the status.
                        row.Cells[5].Value = p_strStatus;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> updateTasksStatus() :  On " + exp.StackTrace + exp.Message);
            }
        }
        #endregion

        #region UpdateJournalStatus()
        
        /// <summary>
        /// Same matching again, with the journal status written to column 6.
        /// </summary>
        private void updateJournalStatus(string p_strStatus, string p_strMailboxName)
        {
            try
            {
                System.Windows.Forms.Application.DoEvents();
                foreach (System.Windows.Forms.DataGridViewRow row in m_statusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        row.Cells[6].Value = p_strStatus;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> updateJournalStatus() :  On " + exp.StackTrace + exp.Message);
            }
        }
        #endregion

        #region _RemoveRowStatus()
        
        /// <summary>
        /// Moves a finished mailbox out of the current grid. It adds a row to the completed grid
        /// and to the report data table from the shared item counters, the NSF size in MB and the
        /// elapsed seconds, then removes the current row. If an address is configured, it also
        /// sends a completion mail.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void removeRowStatus(string p_strMailboxName, string p_strSourceNsfPath, long Seconds)
        {
            string strSubject = null;
            float Size = 0;

            try
            {
                System.Windows.Forms.Application.DoEvents();
                // Size stays 0 if the file cannot be read, so the completed row then shows "0 Mb".
                getNsfSize(p_strSourceNsfPath, out Size);

                foreach (System.Windows.Forms.DataGridViewRow row in m_statusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        // Column order is mailbox, mail, contact, calendar, tasks, journal, size,
                        // time. The data table row adds a final "Done" status column.
                        m_statusReport.grdvwComplete.Rows.Add(p_strMailboxName, m_iMailCnt.ToString(), m_iContactCnt.ToString(), m_iCalenderCnt.ToString(),
                                                                    m_iTasksCnt.ToString(), m_iJournalCnt.ToString(), Size.ToString() + " Mb", Seconds.ToString() + " sec");
                        m_statusReport.m_objReportDataTable.Rows.Add(p_strMailboxName, m_iMailCnt.ToString(), m_iContactCnt.ToString(), m_iCalenderCnt.ToString(),
                                                                    m_iTasksCnt.ToString(), m_iJournalCnt.ToString(), Size.ToString() + " Mb", Seconds.ToString() + " sec", "Done");
                        // The row is removed while the Rows collection is being enumerated, so the
                        // break below must end the loop before the enumerator advances.
                        m_statusReport.grdvwCurrent.Rows.Remove(row);

                        m_strEmailID = System.Configuration.ConfigurationManager.AppSettings["EmailAddress"];
                        // A missing or empty EmailAddress setting leaves m_strEmailID null, and
                        // the notification is then skipped.
                        if (m_strEmailID == "")
                        {
                            m_strEmailID = null;
                        }

                        if (m_strEmailID != null)
                        {
                            strSubject = "The NSF File having Name : " + p_strSourceNsfPath + " is migrated successfully";
                            sendMail(m_strEmailID, "Migration Successfull", strSubject);
                        }
                        // Only the first matching row is moved, unlike the status updates, which
                        // touch every match.
                        break;
                    }
                }
                
                System.Windows.Forms.Application.DoEvents();

            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> removeRowStatus() :  On " + exp.StackTrace + exp.Message);
            }
        }
        #endregion

        #region getNsfSize()
        
        /// <summary>
        /// Integer division by 1024L truncates to whole KB before the float division by 1024f. For
        /// example, 5,000,000 bytes becomes 4882 KB and then 4.767578 MB. On any failure the out
        /// value remains 0 and the error is logged.
        /// </summary>
        private void getNsfSize(string p_strNsfPath, out float SizeInMb)
        {
            SizeInMb = 0;
            long SizeInByte = 0;

            try
            {
                System.IO.FileInfo objFileInfo = new System.IO.FileInfo(p_strNsfPath);

                SizeInByte = objFileInfo.Length;
                SizeInMb = System.Convert.ToSingle(SizeInByte / 1024L / 1024f);

            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> getNsfSize() : " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }
        #endregion

        #region addToCSVFile()
        
        /// <summary>
        /// Appends one CSV line to Report.csv in the application folder, holding the source NSF
        /// path followed by the mail, contact, calendar, tasks and journal counters.
        /// </summary>
        private void addToCSVFile(string p_strMailboxName, string p_strSourceNsfPath)
        {
            try
            {
                string fileName = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Report.csv");
                // This writer appends to Report.csv, so the file keeps one line per call.
                System.IO.TextWriter tw = new System.IO.StreamWriter(fileName, true);
                tw.WriteLine(p_strSourceNsfPath + "," + m_iMailCnt + "," + m_iContactCnt + "," + m_iCalenderCnt
                                                         + "," + m_iTasksCnt + "," + m_iJournalCnt);
                // Closing the writer flushes the line and releases the file so the next call can
                // open it again.
                tw.Close();
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> addToCSVFile() : " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }
        #endregion

        #region SendMail()
        
        /// <summary>
        /// Builds a plain-text UTF-8 message from a fixed sender and sends it synchronously over
        /// SMTP on port 587 with SSL and explicit network credentials. Any failure, including an
        /// address that MailAddress rejects, is logged and swallowed, so the conversion flow
        /// carries on.
        /// </summary>
        private void sendMail(string toEmailAddress, string subject, string emailContent)
        {
            try
            {
                System.Net.Mail.MailAddress toAddress = new System.Net.Mail.MailAddress(toEmailAddress);
                System.Net.Mail.MailAddress fromAddress = new System.Net.Mail.MailAddress("notifier@mailer.example", "PrinoVex Software");
                
                //create the mail message
                System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage(fromAddress, toAddress);

                //set the content
                mail.Subject = subject;
                mail.IsBodyHtml = false;
                mail.Body = emailContent;
                mail.BodyEncoding = System.Text.Encoding.UTF8;

                //establish an SMTP object 
                string smtpAddress = "smtp.gmail.com";
                System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient();
                client.Port = 587;
                client.EnableSsl = true;
                client.UseDefaultCredentials = false;
                client.Credentials = new System.Net.NetworkCredential("notifier@mailer.example", "<SMTP_PASSWORD>");
                client.Host = smtpAddress;
                client.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                // The timeout is set to Int32.MaxValue milliseconds, so Send waits on the server
                // almost without limit and blocks the caller that long.
                client.Timeout = System.Int32.MaxValue;
                client.Send(mail);
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> sendMail() : " + exp.Message);
            }
        }
        #endregion

        #region IterateNsfViews()
        /// <summary>
        ///IterateNsfViews();
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void iterateNsfViews()
        {
            // Logs the name of every NotesView in the server database, with an extra line for
            // views that are folders. Entries that are not NotesView objects are skipped. If Views
            // is not an object array, the cast yields null and the foreach throws; that exception
            // and any other are rethrown to the caller.
            try
            {
                object[] objView_Array = m_serverDatabase.Views as object[];
                foreach (object objView in objView_Array)
                {
                    Domino.NotesView objView_Final = null;

                    objView_Final = objView as Domino.NotesView;

                    if (objView_Final != null)
                    {
                        m_objLogFile.Debug("View Name -> : " + objView_Final.Name.ToString());
                        if (objView_Final.IsFolder)
                        {
                            m_objLogFile.Debug("Folder Name : " + objView_Final.Name.ToString() + " : Is Folder.");
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        #endregion

        #region CreateMigrationReport()
        /// <summary>
        /// Opens the per-folder count report named after m_StrPstName with a "_Report_" part and
        /// the current day-month-year_hour-minute-second, without zero padding, in the given
        /// folder. It writes the header and leaves the writer open in m_objCsvReport for
        /// addFolderReport.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void createMigrationReport(string p_PathToSave)
        {
            try
            {
                string FileName = null;
                string FileNameAndPath = null;

                FileName = m_StrPstName + "_" + "Report_" + System.DateTime.Now.Day.ToString() + "-" + System.DateTime.Now.Month.ToString()
                                 + "-" + System.DateTime.Now.Year.ToString() + "_" + System.DateTime.Now.Hour.ToString() + "-" +
                                 System.DateTime.Now.Minute.ToString() + "-" + System.DateTime.Now.Second.ToString();

                FileNameAndPath = System.IO.Path.Combine(p_PathToSave, FileName + ".csv");

                // Append mode means a second call within the same second reuses the same file and
                // writes the header again below the existing lines.
                m_objCsvReport = new System.IO.StreamWriter(FileNameAndPath, true);
                m_objCsvReport.WriteLine("Folder Name, NSF Item Count,PST Item Count");

            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> createMigrationReport() : " + exp.Message);
                m_objLogFile.Error("Stack Strace : " + exp.StackTrace);
            }

        }
        #endregion

        #region Add Migration log
        /// <summary>
        /// Appends one "folder, NSF count, PST count" line through the writer opened by
        /// createMigrationReport. If that writer was never opened, the call throws and the
        /// exception is logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void addFolderReport(string FolderName, string NSFItemCount, string PSTItemCount)
        {
            try
            {
                m_objCsvReport.WriteLine(FolderName + "," + NSFItemCount + "," + PSTItemCount);
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> addFolderReport() : " + exp.Message);
                m_objLogFile.Error("Stack Strace : " + exp.StackTrace);
            }

        }
        #endregion

        #region CreateMigrationLogFile()
        /// <summary>
        /// Opens the per-item migration log, named after m_strNSFName and the current timestamp,
        /// and keeps the writer in m_objCsvWriter for updateMigrationLogFile. Its six header
        /// columns match the fields that method writes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void createMigrationLogFile(string p_PathToSave)
        {
            try
            {
                string FileName = null;
                string FileNameAndPath = null;

                FileName = m_strNSFName + "_" + System.DateTime.Now.Day.ToString() + "-" + System.DateTime.Now.Month.ToString()
                                 + "-" + System.DateTime.Now.Year.ToString() + "_" + System.DateTime.Now.Hour.ToString() + "-" +
                                 System.DateTime.Now.Minute.ToString() + "-" + System.DateTime.Now.Second.ToString();
                 
                FileNameAndPath = System.IO.Path.Combine(p_PathToSave, FileName + ".csv");

                m_objCsvWriter = new System.IO.StreamWriter(FileNameAndPath, true);
                m_objCsvWriter.WriteLine("Folder Name, Subject, Sender EmailAddress, Date, Reason, Notes Document ID");

            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> createMigrationLogFile() : " + exp.Message);
                m_objLogFile.Error("Stack Strace : " + exp.StackTrace);
            }

        }
        #endregion

        #region Update Migration log
        /// <summary>
        /// Writes one six-field line only when m_strEnableMigrationLog equals "YES" in any letter
        /// case. The writer from createMigrationLogFile must already be open.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void updateMigrationLogFile(string FolderName, string Subject, string EmailAddress,string Date,string Reason,string NotesDocId)
        {
            try
            {
                if (m_strEnableMigrationLog.ToUpper() == "YES")
                {
                    m_objCsvWriter.WriteLine(FolderName + "," + Subject + "," + EmailAddress + "," + Date + "," + Reason + "," + NotesDocId);
                }
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> updateMigrationLogFile() : " + exp.Message);
                m_objLogFile.Error("Stack Strace : " + exp.StackTrace);
            }

        }
        #endregion

        #region Office365 Mailbox
        /// <summary>
        /// Logs a mail that was not migrated because of a large attachment
        /// </summary>
        /// <param name="chilkatEmail"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void m_office365Engine_IsLargeAttachmentEvent(CHILKATMAILLib2.ChilkatEmail2 chilkatEmail)
        {
            // Reports a message rejected for a large attachment. No exception exists here, so null
            // is passed; catchException reads the exception only for Technical_Issues, so this
            // path does not use it.
            try
            {
                catchException(null, m_strNSFName, chilkatEmail, m_FolderName, m_FolderPath, m_officeUserID, "Large_Attachment");
            }

            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> m_office365Engine_IsLargeAttachmentEvent() : " + exp.Message);
                m_objLogFile.Error("Stack Strace : " + exp.StackTrace);
            }
        }

        /// <summary>
        /// Same routing as the large-attachment handler, filed under the Blocked_Attachment
        /// category and folder.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void m_office365Engine_IsBlockedAttachmentEvent(CHILKATMAILLib2.ChilkatEmail2 chilkatEmail)
        {
            try
            {
                catchException(null, m_strNSFName, chilkatEmail, m_FolderName, m_FolderPath, m_officeUserID, "Blocked_Attachment");
            }

            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class -> m_office365Engine_IsBlockedAttachmentEvent() : " + exp.Message);
                m_objLogFile.Error("Stack Strace : " + exp.StackTrace);
            }
        }

        /// <summary>
        /// CATEGORY: InvalidCredentials
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void m_office365Engine_InvalidCredentialsEvent()
        {
        }

        /// <summary>
        /// The engine reports its upload rate through this event. Invoke runs updateSpeedStatus on
        /// the thread that owns the status form and waits for it. The row is keyed by m_strNSFName,
        /// and any failure, such as a closed form, is discarded.
        /// </summary>
        private void m_office365Engine_GetUploadRateEvent(string uploadRate)
        {
            try
            {
                
                m_statusReport.Invoke(new UpdateSpeedDelegate(updateSpeedStatus),new object[] { uploadRate, m_strNSFName });

            }
            catch
            {
            }
        }

        /// <summary>
        /// This event is for unmigrated mails due to some unknown error
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="chilkatEmail"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void m_office365Engine_UnableToSaveItemEvent(System.Exception exception, CHILKATMAILLib2.ChilkatEmail2 chilkatEmail)
        {
            // Passes the engine's exception along so the Technical_Issues line can record its
            // message as the reason.
            try
            {
                catchException(exception, m_strNSFName, chilkatEmail, m_FolderName, m_FolderPath, m_officeUserID, "Technical_Issues");
            }

            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class : m_office365Engine_UnableToSaveItemEvent() : " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }

        /// <summary>
        /// Saves an unmigrated message as an EML file under
        /// Unmigrated_Mails\&lt;nsfName&gt;\&lt;category&gt;, then appends a CSV line to _Error.csv
        /// in the NSF folder. Nothing is written when nsfName is null. For the FORMTYPE category no
        /// EML is saved and the EML path stays empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void catchException(System.Exception ex, string nsfName, CHILKATMAILLib2.ChilkatEmail2 emlMail, string FolderName, string FolderPath, string OfficeUserId, string category)
        {
            try
            {
                System.IO.StreamWriter logger = null;
                string directoryName = "Unmigrated_Mails";
                string path = null;
                if (directoryName == null)
                {
                    directoryName = "Unmigrated_Mails";
                }
                if (nsfName != null)
                {
                    path = System.Windows.Forms.Application.StartupPath + @"\" + directoryName + @"\" + nsfName;
                    // The category subfolders must exist before SaveEml; createErrorLogDirectory
                    // creates the three that the switch below handles.
                    createErrorLogDirectory(path);
                    string errorLogPath = path + @"\_Error.csv";

                    string cat = category;
                    if (cat == null)
                    {
                        cat = "Technical_Issues";
                    }

                    string subject = string.Empty;
                    string emlPath = string.Empty;
                    int length = 0;

                    if (category.ToUpper() != "FORMTYPE")
                    {
                        subject = emlMail.subject;
                        // Characters that are invalid in file names become '_'. For example, the
                        // subject "Re: plan" is saved as "Re_ plan.eml".
                        foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                        {
                            subject = subject.Replace(c, '_');
                        }
                        emlPath = path + @"\" + cat + @"\" + subject + ".eml";
                        int i = 1;
                        // On a name clash, a counter starting at 1 is appended, giving "Re_
                        // plan1.eml", then "Re_ plan2.eml" and so on, until an unused name is
                        // found.
                        while (System.IO.File.Exists(emlPath))
                        {
                            emlPath = path + @"\" + cat + @"\" + subject + (i++) + ".eml";
                        }
                        try
                        {
                            // A failure while reading the size or saving the EML is logged here,
                            // so the CSV line is still written. In that case length may stay 0.
                            length = emlMail.Size;
                            emlMail.SaveEml(emlPath);
                        }
                        catch (System.Exception eHex)
                        {
                            m_objLogFile.Error("ExchangeOnline class : catchException() saving EML : " + eHex.Message);
                            m_objLogFile.Error("Stack Strace :: " + eHex.StackTrace);
                        }
                    }

                    // The lock serializes access to _Error.csv, so concurrent events do not
                    // interleave the header check, the write and the close.
                    lock (lockObject)
                    {
                        // The header is written only when the file is created, and later calls
                        // open it in append mode.
                        if (!System.IO.File.Exists(errorLogPath))
                        {
                            logger = new System.IO.StreamWriter(errorLogPath);
                            logger.WriteLine("Category,UserName,NSFName,DateTime,FolderName,FolderPath,Subject,EML Path,File Size,Reason");
                        }
                        else
                        {
                            logger = new System.IO.StreamWriter(errorLogPath, true);
                        }
                        switch (category)
                        {
                            case "Technical_Issues":
                                // Only this case reads ex.Message, so a Technical_Issues call
                                // needs a non-null exception. The Size value is written with a "
                                // KB" suffix.
                                logger.WriteLine("TechnicalIssues," + OfficeUserId + "," +
                                                          nsfName + "," +
                                                          System.DateTime.Now + "," + FolderName +
                                                          "," + FolderPath + "," + emlMail.subject +
                                                          "," + emlPath + "," + length + " KB," + ex.Message);
                                break;

                            case "Large_Attachment":
                                logger.WriteLine("Large_Attachment," + OfficeUserId + "," +
                                                          nsfName + "," +
                                                          System.DateTime.Now + "," + FolderName +
                                                          "," + FolderPath + "," + emlMail.subject +
                                                          "," + emlPath + "," + length + " KB,Large_Attachment");
                                break;

                            case "Blocked_Attachment":
                                logger.WriteLine("Blocked_Attachment," + OfficeUserId + "," +
                                                          nsfName + "," +
                                                          System.DateTime.Now + "," + FolderName +
                                                          "," + FolderPath + "," + emlMail.subject +
                                                          "," + emlPath + "," + length + " KB,Blocked_Attachment");
                                break;

                            default:
                                // Any other category writes only the first six columns: no
                                // subject, EML path, size or reason.
                                logger.WriteLine(category + "," + OfficeUserId + "," + nsfName + "," + System.DateTime.Now + "," + FolderName + "," + FolderPath);
                                break;
                        }
                        logger.Flush();
                        logger.Close();
                    }
                }
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class : catchException(): " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }

        /// <summary>
        /// Creates the NSF error folder and its Technical_Issues, Large_Attachment and
        /// Blocked_Attachment subfolders when they are missing. The subfolder names must match the
        /// category strings that catchException uses in EML paths. Existing folders are left as
        /// they are, and any failure is logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void createErrorLogDirectory(string errorLogPath)
        {
            try
            {
                string cat = null;
                if (!System.IO.Directory.Exists(errorLogPath))
                {
                    System.IO.Directory.CreateDirectory(errorLogPath);
                }
                cat = "Technical_Issues";
                if (cat == null)
                {
                    cat = "Technical_Issues";
                }
                if (!System.IO.Directory.Exists(errorLogPath + @"\" + cat))
                {
                    System.IO.Directory.CreateDirectory(errorLogPath + @"\" + cat);
                }
                cat = null;
                cat = "Large_Attachment";
                if (cat == null)
                {
                    cat = "Large_Attachment";
                }
                if (!System.IO.Directory.Exists(errorLogPath + @"\" + cat))
                {
                    System.IO.Directory.CreateDirectory(errorLogPath + @"\" + cat);
                }
                cat = null;
                cat = "Blocked_Attachment";
                if (cat == null)
                {
                    cat = "Blocked_Attachment";
                }
                if (!System.IO.Directory.Exists(errorLogPath + @"\" + cat))
                {
                    System.IO.Directory.CreateDirectory(errorLogPath + @"\" + cat);
                }

            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("ExchangeOnline class : createErrorLogDirectory() : " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }

        #endregion
        /// <summary>
        /// Writes the upload-rate text into column 7 of every current-grid row whose first cell
        /// equals the given name. It pumps messages afterwards so the speed cell repaints.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void updateSpeedStatus(string p_strStatus, string p_strMailboxName)
        {
            try
            {

                foreach (System.Windows.Forms.DataGridViewRow row in m_statusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        row.Cells[7].Value = p_strStatus;
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("NsfToPstConversion class : updateTasksStatus() : " + exp.Message);
                m_objLogFile.Error("Stack Strace :: " + exp.StackTrace);
            }
        }

    }
}

/*
 * Writes a task to an Exchange Web Services folder and logs errors through log4net. saveTask maps
 * the codes in TaskProperties to an EWS Task, then saves it to the target folder, trying up to
 * three times. Attachments are uploaded through the Email helper only after the save, and the
 * source files are deleted afterwards. The time taken by the save and upload is turned into an
 * upload rate and reported through GetUploadRateEvent. ExceptionLogger is a static wrapper that
 * this code, and the calendar conversion, use for error reports. Its logging methods catch any
 * failure of their own.
 */
using System;
using System.Diagnostics;
namespace Office365Writer
{
    /// <summary>
    /// TaskClass: This is a complete Task type.
    /// this class will have objects for appointment, email, journal etc...
    /// </summary>
    internal class TaskClass
    {
        #region Member Variables

            /// <summary>
            /// The engine is passed to every Email helper created here, and it provides the
            /// handlers wired to that helper's events.
            /// </summary>
            internal Office365Engine m_Office365Engine;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objOffice365Engine"></param>
        internal TaskClass(Office365Engine objOffice365Engine)
        {
            m_Office365Engine = objOffice365Engine;
        }
        #endregion

        
    #region Task

        #region Delegates

            /// <summary>
            /// Receives the upload rate text that Email.calculateUploadRate produces for one saved
            /// task.
            /// </summary>
            internal delegate void GetUploadRateDelegate(string uploadRate);


        /// <summary>
        /// Raised once after each successful save. Any exception thrown by a handler is swallowed.
        /// </summary>
        internal event GetUploadRateDelegate GetUploadRateEvent;

        #endregion
            /// <summary>
            ///This method save a task. It calls all the member objects to saves its properties in task.
            /// </summary>
            /// <param name="p_exchangeService"></param>
            /// <param name="p_savetaskInFolder"></param>
            /// <param name="p_taskProperties"></param>
            /// <returns></returns>
            internal bool saveTask(
                Microsoft.Exchange.WebServices.Data.ExchangeService p_exchangeService,
                Microsoft.Exchange.WebServices.Data.FolderId p_savetaskInFolder, TaskProperties p_taskProperties)
            {

                try
                {
                    // The task is bound to the given service, and each property below is assigned
                    // only when the source holds a value.
                    Microsoft.Exchange.WebServices.Data.Task l_task = new Microsoft.Exchange.WebServices.Data.Task(p_exchangeService);


                    #region Subject
                    if (!string.IsNullOrEmpty(p_taskProperties.Subject))
                        l_task.Subject = p_taskProperties.Subject;
                    #endregion

                    #region Start Date

                    // DateTime.MinValue stands for "not set" in every date check in this method.
                    if (p_taskProperties.StartDate != DateTime.MinValue)
                        l_task.StartDate = p_taskProperties.StartDate;

                    #endregion

                    #region Due Date

                    // DueDate takes precedence. DueDateTime is used only when DueDate is unset.
                    if (p_taskProperties.DueDate != DateTime.MinValue)
                        l_task.DueDate = p_taskProperties.DueDate;
                    else if (p_taskProperties.DueDateTime != DateTime.MinValue)
                        l_task.DueDate = p_taskProperties.DueDateTime;
                    #endregion

                    #region Body
                    // HTML text wins over plain text. The body type is set after assigning the
                    // string so the server treats the content in the right format.
                    if (!string.IsNullOrEmpty(p_taskProperties.HTMLBody))
                    {
                        l_task.Body = p_taskProperties.HTMLBody;
                        l_task.Body.BodyType = Microsoft.Exchange.WebServices.Data.BodyType.HTML;
                    }
                    else if (!string.IsNullOrEmpty(p_taskProperties.Body))
                    {
                        l_task.Body = p_taskProperties.Body;
                        l_task.Body.BodyType = Microsoft.Exchange.WebServices.Data.BodyType.Text;
                    }
                    #endregion

                    #region Importance
                    // 2, 1 and 0 map to high, normal and low. Any other value leaves the task's
                    // own importance as it is.
                    switch (p_taskProperties.Importance)
                    {
                        case 2: //h
                            l_task.Importance = Microsoft.Exchange.WebServices.Data.Importance.High;
                            break;
                        case 1: //n
                            l_task.Importance = Microsoft.Exchange.WebServices.Data.Importance.Normal;
                            break;
                        case 0: //l
                            l_task.Importance = Microsoft.Exchange.WebServices.Data.Importance.Low;
                            break;
                    }
                    #endregion

                    #region Status & Completed

                    // Any code not listed, including 1, falls to InProgress, so an unset status of
                    // 0 becomes NotStarted.
                    switch (p_taskProperties.TaskStatus)
                    {
                        case 2:
                            l_task.Status = Microsoft.Exchange.WebServices.Data.TaskStatus.Completed;
                            break;
                        case 4:
                            l_task.Status = Microsoft.Exchange.WebServices.Data.TaskStatus.Deferred;
                            break;
                        case 0:
                            l_task.Status = Microsoft.Exchange.WebServices.Data.TaskStatus.NotStarted;
                            break;
                        case 3:
                            l_task.Status = Microsoft.Exchange.WebServices.Data.TaskStatus.WaitingOnOthers;
                            break;
                        default: // 1
                            l_task.Status = Microsoft.Exchange.WebServices.Data.TaskStatus.InProgress;
                            break;
                    }

                    // PercentComplete
                    l_task.PercentComplete = p_taskProperties.PercentComplete;

                    #endregion

                    // Categories
                    if (!string.IsNullOrEmpty(p_taskProperties.Categories))
                    {
                        // Categories are separated by semicolons, and empty entries are skipped.
                        // For example, "Work;;Home" adds Work and Home.
                        string[] categoryList = p_taskProperties.Categories.Split(';');
                        if (categoryList != null)
                        {
                            foreach (string strCategory in categoryList)
                            {
                                if (!string.IsNullOrEmpty(strCategory))
                                {
                                    l_task.Categories.Add(strCategory);
                                }
                            }
                        }
                    }

                    #region Sensitivity

                    // An empty PublicAccess, or one equal to "1", leaves the default sensitivity.
                    // Any other non-empty value marks the task private.
                    if (!string.IsNullOrEmpty(p_taskProperties.PublicAccess))
                    {
                        if (p_taskProperties.PublicAccess != "1")
                        {
                            l_task.Sensitivity = Microsoft.Exchange.WebServices.Data.Sensitivity.Private;
                        }
                    }

                    #endregion

                    #region Reminder

                    // Only the exact text "1" turns the reminder on.
                    if (!string.IsNullOrEmpty(p_taskProperties.AlarmSet))
                    {
                        if (p_taskProperties.AlarmSet == "1")
                        {
                            l_task.IsReminderSet = true;
                            // An explicit due time takes priority over computing one from
                            // AlarmOffset.
                            if (DateTime.MinValue != p_taskProperties.AlarmDueBy)
                            {
                                l_task.ReminderDueBy = p_taskProperties.AlarmDueBy;
                            }
                            else
                            {
                                try
                                {
                                    // The offset is divided by 24 and 60 and the result is added
                                    // as days. For example -21600 gives -15, so the reminder falls
                                    // 15 days before the start date; -15 gives a quarter of an hour
                                    // before it. With no start date no reminder time is set.
                                    if (p_taskProperties.AlarmOffset != 0)
                                    {
                                        //1 hour = 60 minutes;
                                        //-(15 * 24 * 60)
                                        double minutes = p_taskProperties.AlarmOffset / 24.0 / 60;
                                        DateTime strtDTM = DateTime.MinValue;
                                        if (p_taskProperties.StartDate != DateTime.MinValue)
                                        {
                                            strtDTM = p_taskProperties.StartDate;
                                            strtDTM = strtDTM.AddDays(minutes);
                                            l_task.ReminderDueBy = strtDTM;
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }

                    #endregion

                    #region Save Task

                    // Up to three attempts are made. Each attempt runs the whole block again, from
                    // the save through the attachment upload. A successful attempt sets
                    // savecomplete and leaves with break, so the method goes on to return true.
                    bool savecomplete = false;
                    int saveattempt = 1;
                    int maxsaveattempt = 3;

                    while (saveattempt <= maxsaveattempt)
                    {
                        try
                        {
                            if (!savecomplete)
                            {
                                Stopwatch timedSaveProcedure = new Stopwatch();
                                timedSaveProcedure.Start();
                                try
                                { 
                                    // The first choice is to create the item directly in the
                                    // target folder.
                                    l_task.Save(p_savetaskInFolder);
                                }
                                catch (Exception e)
                                {
                                    // If the direct save throws, the task is saved to the default
                                    // location and moved. The item returned by Move replaces
                                    // l_task, so the attachments are added to the moved copy.
                                    l_task.Save();
                                    l_task = (Microsoft.Exchange.WebServices.Data.Task)l_task.Move(p_savetaskInFolder);
                                }

                                // Attachments can only be added once the task exists on the
                                // server. The files are deleted after the upload whether or not
                                // every one was accepted.
                                if (p_taskProperties.ListOfAttachments != null && p_taskProperties.ListOfAttachments.Count > 0)
                                {
                                    //Email class object
                                    Email objEmail = new Email(m_Office365Engine);
                                   
                                    //Register for the GetUploadRatedEvent of email
                                    objEmail.GetUploadRateEvent += new Email.GetUploadRateDelegate(m_Office365Engine.objEmail_GetUploadRateEvent);

                                    //Register for the IsLargeAttachmentEvent of email
                                    objEmail.IsLargeAttachmentEvent += new Email.IsLargeAttachment(m_Office365Engine.objEmail_IsLargeAttachmentEvent);

                                    //Register for the IsBlockedAttachmentEvent of email
                                    objEmail.IsBlockedAttachmentEvent += new Email.IsBlockedAttachment(m_Office365Engine.objEmail_IsBlockedAttachmentEvent);

                                    //Make the attachment comma seperated
                                    objEmail.addAttachments(objEmail.commaSeparatedAttachmentList(p_taskProperties.ListOfAttachments), l_task, p_taskProperties.Subject);

                                    //Delete attachements once added
                                    objEmail.deleteAttachments(p_taskProperties.ListOfAttachments);

                                    //Un Register from the GetUploadRatedEvent of email
                                    objEmail.GetUploadRateEvent -= new Email.GetUploadRateDelegate(m_Office365Engine.objEmail_GetUploadRateEvent);

                                    //Un Register from the IsLargeAttachmentEvent of email
                                    objEmail.IsLargeAttachmentEvent -= new Email.IsLargeAttachment(m_Office365Engine.objEmail_IsLargeAttachmentEvent);

                                    //Un Register from the IsBlockedAttachmentEvent of email
                                    objEmail.IsBlockedAttachmentEvent -= new Email.IsBlockedAttachment(m_Office365Engine.objEmail_IsBlockedAttachmentEvent);

                                    objEmail = null;
                                    // After save is complete Task has attachments.
                                }

                                timedSaveProcedure.Stop();
                                try
                                {
                                    if (GetUploadRateEvent != null)
                                    {
                                        // The stopwatch covers both the save and the attachment
                                        // upload. The rate is computed from OrignalNSFDocumentSize
                                        // and that elapsed time.
                                        GetUploadRateEvent(new Email(m_Office365Engine).calculateUploadRate(p_taskProperties.OrignalNSFDocumentSize, timedSaveProcedure));
                                    }
                                }
                                catch
                                {
                                }
                                
                                // After save is complete Task has attachments.
                                savecomplete = true;
                                break;
                            }
                        }
                        catch (Exception retryException)
                        {
                            string retrySleep = string.Empty;
                            try
                            {
                                // The pause between attempts comes from the RetrySleep setting in
                                // milliseconds, with 10000 used when the setting is missing. A
                                // value that Convert.ToInt32 cannot parse throws inside this try,
                                // so no sleep happens.
                                retrySleep = new Email(m_Office365Engine).getValueFromAppConfig("RetrySleep");
                                if (retrySleep == null) // Default = 10 seconds
                                {
                                    retrySleep = "10000";
                                }

                                // No sleep is taken after the third attempt, because the method
                                // returns straight after it.
                                if (!savecomplete && saveattempt != 3)
                                {
                                    System.Threading.Thread.Sleep(Convert.ToInt32(retrySleep));
                                }
                            }
                            catch
                            {
                            }

                            // After the third failure, the error and the task subject are logged
                            // and the method reports failure.
                            if (!savecomplete && saveattempt == 3)
                            {
                                ExceptionLogger.logError("Office365Writer Task Class saveTask() : Could not save task", retryException);
                                ExceptionLogger.logError("Subject : " + l_task.Subject, retryException);
                                return false;
                            }
                        }

                        saveattempt++;
                    }


                    #endregion
                }
                catch (Exception saveException)
                {
                    // Failures while building the task, before the retry loop, end here and return
                    // false.
                    ExceptionLogger.logError("Office365Writer Task Class saveTask() :", saveException);
                    return false;
                }

                return true;
            }
            #endregion

        }

    /// <summary>
    /// ExceptionLogger Class
    /// </summary>
    internal class ExceptionLogger
        {
            #region Member Variables

            /// <summary>
            /// One shared logger is used for all calls, and it is assigned once by the static
            /// constructor.
            /// </summary>
            public static log4net.ILog m_objLogFile;

            #endregion

            #region Constructor

            /// <summary>
            /// Constructor
            /// </summary>
            static ExceptionLogger()
            {
                // The static constructor runs before the first call to logError or logDebug, so
                // m_objLogFile is ready when they use it.
                m_objLogFile = log4net.LogManager.GetLogger("");
            }

        #endregion

           
        #region Methods
            /// <summary>
            /// This function logs the error messages
            /// </summary>
            /// <param name="message">Error message</param>
            /// <param name="ex">Source of the error</param>
            internal static void logError(string message, Exception ex)
        {
            // The message and the exception are written as two separate error entries. An empty
            // message or a null exception is skipped. Any failure inside the logger is ignored, so
            // logging never throws back into the caller.
            try
            {
                if (!string.IsNullOrEmpty(message)) 
                {
                    m_objLogFile.Error(message);
                }
               
                if (ex != null)
                {
                    m_objLogFile.Error("", ex);
                }
               
            }
            catch
            {
            }
        }

        /// <summary>
        /// This function logs the debug messages
        /// </summary>
        /// <param name="message">debug message</param>
        /// <param name="ex">Source of the error</param>
        internal static void logDebug(string message, Exception ex)
        {
            // Works the same way as logError but at debug level: two separate entries, empty or
            // null parts skipped, and logger failures ignored.
            try
            {
                if (!string.IsNullOrEmpty(message))
                {
                    m_objLogFile.Debug(message);
                }

                if (ex != null)
                {
                    m_objLogFile.Debug("", ex);
                }
            }
            catch
            {
            }
        }
        #endregion

        }

}

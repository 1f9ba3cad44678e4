/*
 * Single entry point for writing mail, calendar items, contacts, contact groups and tasks into an
 * Exchange Web Services mailbox. The service returned by Authenticate is what getFolder and the
 * save methods take, and the save methods take a FolderId for the target folder. Each public
 * method first checks its arguments for null or empty. It then creates a fresh Initiate,
 * Office365Folder, Email, Calendar, ContactClass or TaskClass, attaches that helper's events to
 * the internal forwarding methods for the length of one call, and detaches them afterwards. The
 * forwarding methods pass each notice on to the caller's handlers held in the private delegate
 * fields. Every public method catches and logs exceptions and reports failure as null or false
 * instead of throwing.
 */
namespace Office365Writer
{
    using Microsoft.Exchange.WebServices.Data;
    using System;

    public class Office365Engine
    {
        /// <summary>
        /// Each of these six fields holds the combined invocation list for one public event below.
        /// A null value means nobody has subscribed, which every forwarding method tests before
        /// invoking.
        /// </summary>
        private UnableToSaveItem unableToSaveItemHandler;
        private GetUploadRateDelegate getUploadRateHandler;
        private IsLargeAttachment isLargeAttachmentHandler;
        private IsBlockedAttachment isBlockedAttachmentHandler;
        private InvalidCredentials invalidCredentialsHandler;
        private UserNotFound userNotFoundHandler;

        /// <summary>
        /// Explicit accessors keep subscribers in a private field so the internal forwarding
        /// methods can invoke it directly. Delegate.Combine with a null field returns just the
        /// added delegate, and removing the last subscriber leaves null again. The cast is required
        /// because Combine and Remove return the base Delegate type.
        /// </summary>
        public event UnableToSaveItem UnableToSaveItemEvent
        {
            add
            {
                this.unableToSaveItemHandler = (UnableToSaveItem)Delegate.Combine(this.unableToSaveItemHandler, value);
            }
            remove
            {
                this.unableToSaveItemHandler = (UnableToSaveItem)Delegate.Remove(this.unableToSaveItemHandler, value);
            }
        }

        /// <summary>
        /// Subscribers receive upload rate reports from all four helper types, since Email,
        /// Calendar, ContactClass and TaskClass each route their rate event to
        /// objEmail_GetUploadRateEvent.
        /// </summary>
        public event GetUploadRateDelegate GetUploadRateEvent
        {
            add
            {
                this.getUploadRateHandler = (GetUploadRateDelegate)Delegate.Combine(this.getUploadRateHandler, value);
            }
            remove
            {
                this.getUploadRateHandler = (GetUploadRateDelegate)Delegate.Remove(this.getUploadRateHandler, value);
            }
        }

        /// <summary>
        /// Raised only from the three saveEmail overloads, the only methods here that attach the
        /// helper's large attachment event.
        /// </summary>
        public event IsLargeAttachment IsLargeAttachmentEvent
        {
            add
            {
                this.isLargeAttachmentHandler = (IsLargeAttachment)Delegate.Combine(this.isLargeAttachmentHandler, value);
            }
            remove
            {
                this.isLargeAttachmentHandler = (IsLargeAttachment)Delegate.Remove(this.isLargeAttachmentHandler, value);
            }
        }

        /// <summary>
        /// Like the large attachment event, raised only while one of the saveEmail overloads is
        /// running.
        /// </summary>
        public event IsBlockedAttachment IsBlockedAttachmentEvent
        {
            add
            {
                this.isBlockedAttachmentHandler = (IsBlockedAttachment)Delegate.Combine(this.isBlockedAttachmentHandler, value);
            }
            remove
            {
                this.isBlockedAttachmentHandler = (IsBlockedAttachment)Delegate.Remove(this.isBlockedAttachmentHandler, value);
            }
        }

        /// <summary>
        /// Raised only while one of the Authenticate overloads is running, because the Initiate
        /// helper is subscribed only for that call.
        /// </summary>
        public event InvalidCredentials InvalidCredentialsEvent
        {
            add
            {
                this.invalidCredentialsHandler = (InvalidCredentials)Delegate.Combine(this.invalidCredentialsHandler, value);
            }
            remove
            {
                this.invalidCredentialsHandler = (InvalidCredentials)Delegate.Remove(this.invalidCredentialsHandler, value);
            }
        }

        /// <summary>
        /// Like InvalidCredentialsEvent, raised only during an Authenticate call.
        /// </summary>
        public event UserNotFound UserNotFoundEvent
        {
            add
            {
                this.userNotFoundHandler = (UserNotFound)Delegate.Combine(this.userNotFoundHandler, value);
            }
            remove
            {
                this.userNotFoundHandler = (UserNotFound)Delegate.Remove(this.userNotFoundHandler, value);
            }
        }

        /// <summary>
        /// Passes null as the domain to Initiate.Authenticate. Returns null without contacting
        /// Initiate when the user id or password is null or empty, and also when authentication
        /// throws. Otherwise it returns whatever Initiate gives back.
        /// </summary>
        public ExchangeService Authenticate(string office365UserId, string office365Password, ExchangeServerVersion serverVersion)
        {
            ExchangeService service = null;
            try
            {
                if (!string.IsNullOrEmpty(office365UserId) && !string.IsNullOrEmpty(office365Password))
                {
                    Initiate initiate = new Initiate();
                    // The handlers are attached before the call so that credential and user lookup
                    // failures raised inside Initiate.Authenticate reach this object's
                    // subscribers.
                    initiate.InvalidCredentialsEvent += new Initiate.InvalidCredentials(this.objInitiate_InvalidCredentialsEvent);
                    initiate.UserNotFoundEvent += new Initiate.UserNotFound(this.objInitiate_UserNotFoundEvent);
                    service = initiate.Authenticate(office365UserId, office365Password, null, serverVersion);
                    // Detaching with a new delegate instance works because delegate equality
                    // compares target and method, so the earlier subscription is found and
                    // removed. If Authenticate throws, these lines are skipped and control goes
                    // straight to the catch.
                    initiate.InvalidCredentialsEvent -= new Initiate.InvalidCredentials(this.objInitiate_InvalidCredentialsEvent);
                    initiate.UserNotFoundEvent -= new Initiate.UserNotFound(this.objInitiate_UserNotFoundEvent);
                    initiate = null;
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class Authenticate() :", exception);
            }
            // Still null unless Initiate.Authenticate returned normally, so callers must test for
            // null before using the service.
            return service;
        }

        /// <summary>
        /// Unlike the first overload, this one also requires a non-empty domain name. An empty
        /// domain yields null and Initiate is never created.
        /// </summary>
        public ExchangeService Authenticate(string office365UserId, string office365Password, string domainName, ExchangeServerVersion serverVersion)
        {
            ExchangeService service = null;
            try
            {
                if ((!string.IsNullOrEmpty(office365UserId) && !string.IsNullOrEmpty(office365Password)) && !string.IsNullOrEmpty(domainName))
                {
                    Initiate initiate = new Initiate();
                    initiate.InvalidCredentialsEvent += new Initiate.InvalidCredentials(this.objInitiate_InvalidCredentialsEvent);
                    initiate.UserNotFoundEvent += new Initiate.UserNotFound(this.objInitiate_UserNotFoundEvent);
                    service = initiate.Authenticate(office365UserId, office365Password, domainName, serverVersion);
                    initiate.InvalidCredentialsEvent -= new Initiate.InvalidCredentials(this.objInitiate_InvalidCredentialsEvent);
                    initiate.UserNotFoundEvent -= new Initiate.UserNotFound(this.objInitiate_UserNotFoundEvent);
                    initiate = null;
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class Authenticate() :", exception);
            }
            return service;
        }

        /// <summary>
        /// Only the user id and password are checked here. domainName and impersonatorID reach
        /// Initiate unchanged even when null or empty, together with the impersonation flag.
        /// </summary>
        public ExchangeService Authenticate(string office365UserId, string office365Password, string domainName, bool isImpersonation, string impersonatorID, ExchangeServerVersion serverVersion)
        {
            ExchangeService service = null;
            try
            {
                if (!string.IsNullOrEmpty(office365UserId) && !string.IsNullOrEmpty(office365Password))
                {
                    Initiate initiate = new Initiate();
                    initiate.InvalidCredentialsEvent += new Initiate.InvalidCredentials(this.objInitiate_InvalidCredentialsEvent);
                    initiate.UserNotFoundEvent += new Initiate.UserNotFound(this.objInitiate_UserNotFoundEvent);
                    service = initiate.Authenticate(office365UserId, office365Password, domainName, isImpersonation, impersonatorID, serverVersion);
                    initiate.InvalidCredentialsEvent -= new Initiate.InvalidCredentials(this.objInitiate_InvalidCredentialsEvent);
                    initiate.UserNotFoundEvent -= new Initiate.UserNotFound(this.objInitiate_UserNotFoundEvent);
                    initiate = null;
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class Authenticate() :", exception);
            }
            return service;
        }

        /// <summary>
        /// Hands the path to Office365Folder.createFolders, starting from the message folder root
        /// and passing p_FolderType through unchanged. A null service, an empty path or any
        /// exception gives null.
        /// </summary>
        public Folder getFolder(ExchangeService exchangeService, string folderPath, string p_FolderType)
        {
            Folder result;
            // This variable is never assigned, so both fallback branches return null.
            Folder folder = null;
            try
            {
                if ((exchangeService != null) && !string.IsNullOrEmpty(folderPath))
                {
                    result = new Office365Folder().createFolders(exchangeService, folderPath, p_FolderType, WellKnownFolderName.MsgFolderRoot);
                }
                else
                {
                    result = folder;
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class getFolder() :", exception);
                result = folder;
            }
            return result;
        }

        /// <summary>
        /// Works the same as the overload above, except that the caller chooses the well-known root
        /// under which createFolders starts instead of MsgFolderRoot.
        /// </summary>
        public Folder getFolder(ExchangeService exchangeService, string folderPath, string p_FolderType, WellKnownFolderName p_parentFolderRoot)
        {
            Folder result;
            Folder folder = null;
            try
            {
                if ((exchangeService != null) && !string.IsNullOrEmpty(folderPath))
                {
                    result = new Office365Folder().createFolders(exchangeService, folderPath, p_FolderType, p_parentFolderRoot);
                }
                else
                {
                    result = folder;
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class getFolder() :", exception);
                result = folder;
            }
            return result;
        }

        /// <summary>
        /// Saves a message read from the file at emlPath. All four reference inputs must be
        /// present, otherwise false is returned and nothing is done. The result is also false if
        /// Email.saveEmail throws, because the exception is logged here and not rethrown.
        /// </summary>
        public bool saveEmail(ExchangeService exchangeService, FolderId saveMailInFolder, string emlPath, bool unRead, string temporaryAttachmentSavePath)
        {
            bool flag = false;
            try
            {
                if (((exchangeService != null) && (saveMailInFolder != null)) && (!string.IsNullOrEmpty(emlPath) && !string.IsNullOrEmpty(temporaryAttachmentSavePath)))
                {
                    // The Email helper is given this engine. All four of its events are tied to
                    // the forwarding methods so that rate, attachment and save-failure notices
                    // reach this object's subscribers.
                    Email email = new Email(this);
                    email.GetUploadRateEvent += new Email.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    email.IsBlockedAttachmentEvent += new Email.IsBlockedAttachment(this.objEmail_IsBlockedAttachmentEvent);
                    email.IsLargeAttachmentEvent += new Email.IsLargeAttachment(this.objEmail_IsLargeAttachmentEvent);
                    email.UnableToSaveItemEvent += new Email.UnableToSaveItem(this.objEmail_UnableToSaveItemEvent);
                    // If this call throws, the detach lines below are skipped; the helper is left
                    // unreferenced either way once the method returns.
                    flag = email.saveEmail(exchangeService, saveMailInFolder, emlPath, unRead, temporaryAttachmentSavePath);
                    email.GetUploadRateEvent -= new Email.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    email.IsBlockedAttachmentEvent -= new Email.IsBlockedAttachment(this.objEmail_IsBlockedAttachmentEvent);
                    email.IsLargeAttachmentEvent -= new Email.IsLargeAttachment(this.objEmail_IsLargeAttachmentEvent);
                    email.UnableToSaveItemEvent -= new Email.UnableToSaveItem(this.objEmail_UnableToSaveItemEvent);
                    email = null;
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class saveEmail() :", exception);
            }
            return flag;
        }

        /// <summary>
        /// Saves a message built from an EmailProperties object, so unlike the file overload no
        /// temporary attachment path is required.
        /// </summary>
        public bool saveEmail(ExchangeService exchangeService, FolderId saveMailInFolder, EmailProperties emailProperties)
        {
            bool flag = false;
            try
            {
                if (((exchangeService != null) && (saveMailInFolder != null)) && (emailProperties != null))
                {
                    Email email = new Email(this);
                    email.GetUploadRateEvent += new Email.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    email.IsBlockedAttachmentEvent += new Email.IsBlockedAttachment(this.objEmail_IsBlockedAttachmentEvent);
                    email.IsLargeAttachmentEvent += new Email.IsLargeAttachment(this.objEmail_IsLargeAttachmentEvent);
                    email.UnableToSaveItemEvent += new Email.UnableToSaveItem(this.objEmail_UnableToSaveItemEvent);
                    flag = email.saveEmail(exchangeService, saveMailInFolder, emailProperties);
                    email.GetUploadRateEvent -= new Email.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    email.IsBlockedAttachmentEvent -= new Email.IsBlockedAttachment(this.objEmail_IsBlockedAttachmentEvent);
                    email.IsLargeAttachmentEvent -= new Email.IsLargeAttachment(this.objEmail_IsLargeAttachmentEvent);
                    email.UnableToSaveItemEvent -= new Email.UnableToSaveItem(this.objEmail_UnableToSaveItemEvent);
                    email = null;
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class saveEmail() :", exception);
            }
            return flag;
        }

        /// <summary>
        /// Saves a Redemption RDOMail item. Both the item and the temporary attachment path must be
        /// present, otherwise false is returned.
        /// </summary>
        public bool saveEmail(ExchangeService exchangeService, FolderId saveMailInFolder, string temporaryAttachmentSavePath, Redemption.RDOMail rdoMail)
        {
            bool flag = false;
            try
            {
                if (((exchangeService != null) && (saveMailInFolder != null)) && ((rdoMail != null) && (!string.IsNullOrEmpty(temporaryAttachmentSavePath))))
                {
                    Email email = new Email(this);
                    email.GetUploadRateEvent += new Email.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    email.IsBlockedAttachmentEvent += new Email.IsBlockedAttachment(this.objEmail_IsBlockedAttachmentEvent);
                    email.IsLargeAttachmentEvent += new Email.IsLargeAttachment(this.objEmail_IsLargeAttachmentEvent);
                    email.UnableToSaveItemEvent += new Email.UnableToSaveItem(this.objEmail_UnableToSaveItemEvent);
                    flag = email.saveEmail(exchangeService, saveMailInFolder, temporaryAttachmentSavePath, rdoMail);
                    email.GetUploadRateEvent -= new Email.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    email.IsBlockedAttachmentEvent -= new Email.IsBlockedAttachment(this.objEmail_IsBlockedAttachmentEvent);
                    email.IsLargeAttachmentEvent -= new Email.IsLargeAttachment(this.objEmail_IsLargeAttachmentEvent);
                    email.UnableToSaveItemEvent -= new Email.UnableToSaveItem(this.objEmail_UnableToSaveItemEvent);
                    email = null;
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class saveEmail() :", exception);
            }
            return flag;
        }

        /// <summary>
        /// Saves an RDOAppointmentItem through a Calendar helper. Only the upload rate event is
        /// bridged here, so large, blocked and unsaved item notices are never raised from this
        /// path.
        /// </summary>
        public bool saveCalendar(ExchangeService exchangeService, FolderId saveAppointmentInFolder, string attachmentSavePath, Redemption.RDOAppointmentItem rdoAppointment)
        {
            bool flag = false;
            try
            {
                if (((exchangeService != null) && (saveAppointmentInFolder != null)) && ((rdoAppointment != null) && !string.IsNullOrEmpty(attachmentSavePath)))
                {
                    Calendar calendar = new Calendar(this);
                    // Calendar's rate event goes to the same forwarding method the email paths
                    // use, so one subscriber sees rates from every item type.
                    calendar.GetUploadRateEvent += new Calendar.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    flag = calendar.saveCalendar(exchangeService, saveAppointmentInFolder, attachmentSavePath, rdoAppointment);
                    calendar.GetUploadRateEvent -= new Calendar.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    calendar = null;
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class saveCalendar() :", exception);
            }
            return flag;
        }

        /// <summary>
        /// Property-based appointment save. Any null argument returns false without creating the
        /// helper.
        /// </summary>
        public bool saveCalendar(ExchangeService exchangeService, FolderId saveAppointmentInFolder, CalendarProperties p_calendarProperties)
        {
            bool flag = false;
            try
            {
                if (((exchangeService != null) && (saveAppointmentInFolder != null)) && (p_calendarProperties != null))
                {
                    Calendar calendar = new Calendar(this);
                    calendar.GetUploadRateEvent += new Calendar.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    flag = calendar.saveCalendar(exchangeService, saveAppointmentInFolder, p_calendarProperties);
                    calendar.GetUploadRateEvent -= new Calendar.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    calendar = null;
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class saveCalendar() :", exception);
            }
            return flag;
        }

        /// <summary>
        /// saveAppointmentInFolder is simply the target folder Id handed on to
        /// ContactClass.saveContact. Only the upload rate event is bridged.
        /// </summary>
        public bool saveContact(ExchangeService exchangeService, FolderId saveAppointmentInFolder, ContactProperties contactProperties)
        {
            bool flag = false;
            try
            {
                if (((exchangeService != null) && (saveAppointmentInFolder != null)) && (contactProperties != null))
                {
                    ContactClass contactClass = new ContactClass(this);
                    contactClass.GetUploadRateEvent += new ContactClass.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    flag = contactClass.saveContact(exchangeService, saveAppointmentInFolder, contactProperties);
                    contactClass.GetUploadRateEvent -= new ContactClass.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    contactClass = null;
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class saveContact() :", exception);
            }
            return flag;
        }

        /// <summary>
        /// Saves a contact group through the same ContactClass helper used for single contacts,
        /// handing over the ContactGroupProperties with its members list and name-to-SMTP
        /// dictionary.
        /// </summary>
        public bool saveContactGroup(ExchangeService exchangeService, FolderId saveContactGroupAppointmentInFolder, ContactGroupProperties contactGroupProperties)
        {
            bool flag = false;
            try
            {
                if (((exchangeService != null) && (saveContactGroupAppointmentInFolder != null)) && (contactGroupProperties != null))
                {
                    ContactClass contactClass = new ContactClass(this);
                    contactClass.GetUploadRateEvent += new ContactClass.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    flag = contactClass.saveContactGroup(exchangeService, saveContactGroupAppointmentInFolder, contactGroupProperties);
                    contactClass.GetUploadRateEvent -= new ContactClass.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    contactClass = null;
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class saveContactGroup() :", exception);
            }
            return flag;
        }

        /// <summary>
        /// Task save through TaskClass. As with calendar and contact saves, only upload rate
        /// notices are forwarded.
        /// </summary>
        public bool saveTask(ExchangeService exchangeService, FolderId saveTaskInFolder, TaskProperties taskProperties)
        {
            bool flag = false;
            try
            {
                if (((exchangeService != null) && (saveTaskInFolder != null)) && (taskProperties != null))
                {
                    TaskClass taskClass = new TaskClass(this);
                    taskClass.GetUploadRateEvent += new TaskClass.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    flag = taskClass.saveTask(exchangeService, saveTaskInFolder, taskProperties);
                    taskClass.GetUploadRateEvent -= new TaskClass.GetUploadRateDelegate(this.objEmail_GetUploadRateEvent);
                    taskClass = null;
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class saveTask() :", exception);
            }
            return flag;
        }

        /// <summary>
        /// Forwarding target for the rate event of every helper. The null check skips the call when
        /// nobody has subscribed. An exception from a subscriber is logged and not rethrown, so it
        /// never reaches the helper that raised the event. With several subscribers, those after a
        /// throwing one in the invocation list are not called.
        /// </summary>
        internal void objEmail_GetUploadRateEvent(string uploadRate)
        {
            try
            {
                if (this.getUploadRateHandler != null)
                {
                    this.getUploadRateHandler(uploadRate);
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class objEmail_GetUploadRateEvent() :", exception);
            }
        }

        /// <summary>
        /// Passes on both the exception and the ChilkatEmail2 message that could not be saved. It
        /// is attached only by the saveEmail overloads. A subscriber exception is logged here.
        /// </summary>
        internal void objEmail_UnableToSaveItemEvent(Exception ex, CHILKATMAILLib2.ChilkatEmail2 chilkatEmail)
        {
            try
            {
                if (this.unableToSaveItemHandler != null)
                {
                    this.unableToSaveItemHandler(ex, chilkatEmail);
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class objEmail_UnableToSaveItemEvent() :", exception);
            }
        }

        /// <summary>
        /// Passes the ChilkatEmail2 message on to large attachment subscribers. It is attached only
        /// by the saveEmail overloads.
        /// </summary>
        internal void objEmail_IsLargeAttachmentEvent(CHILKATMAILLib2.ChilkatEmail2 chilkatEmail)
        {
            try
            {
                if (this.isLargeAttachmentHandler != null)
                {
                    this.isLargeAttachmentHandler(chilkatEmail);
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class objEmail_IsLargeAttachmentEvent() :", exception);
            }
        }

        /// <summary>
        /// Passes the ChilkatEmail2 message on to blocked attachment subscribers. It is attached
        /// only by the saveEmail overloads.
        /// </summary>
        internal void objEmail_IsBlockedAttachmentEvent(CHILKATMAILLib2.ChilkatEmail2 chilkatEmail)
        {
            try
            {
                if (this.isBlockedAttachmentHandler != null)
                {
                    this.isBlockedAttachmentHandler(chilkatEmail);
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class objEmail_IsBlockedAttachmentEvent() :", exception);
            }
        }

        /// <summary>
        /// Attached only during Authenticate. The user id handed on is whatever Initiate reports in
        /// its own event.
        /// </summary>
        internal void objInitiate_InvalidCredentialsEvent(string office365UserId)
        {
            try
            {
                if (this.invalidCredentialsHandler != null)
                {
                    this.invalidCredentialsHandler(office365UserId);
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class objInitiate_InvalidCredentialsEvent() :", exception);
            }
        }

        /// <summary>
        /// Attached only during Authenticate. A subscriber exception is logged and not rethrown.
        /// </summary>
        internal void objInitiate_UserNotFoundEvent(string office365UserId)
        {
            try
            {
                if (this.userNotFoundHandler != null)
                {
                    this.userNotFoundHandler(office365UserId);
                }
            }
            catch (Exception exception)
            {
                ExceptionLogger.logError("Office365Writer Office365Engine Class objInitiate_UserNotFoundEvent() :", exception);
            }
        }

        /// <summary>
        /// Chosen by callers of Authenticate and passed unchanged to Initiate.Authenticate.
        /// </summary>
        public enum ExchangeServerVersion
        {
            EXCHANGE2007SP1,
            EXCHANGE2010,
            EXCHANGE2010SP1
        }

        /// <summary>
        /// These delegate types belong to the engine's public events. The helpers declare delegate
        /// types of their own, which are different types, so each helper event has to be bridged
        /// through an internal method and cannot take the caller's delegate directly.
        /// </summary>
        public delegate void GetUploadRateDelegate(string uploadRate);

        public delegate void InvalidCredentials(string office365UserId);

        public delegate void IsBlockedAttachment(CHILKATMAILLib2.ChilkatEmail2 chilkatEmail);

        public delegate void IsLargeAttachment(CHILKATMAILLib2.ChilkatEmail2 chilkatEmail);

        public delegate void UnableToSaveItem(Exception ex, CHILKATMAILLib2.ChilkatEmail2 chilkatEmail);

        public delegate void UserNotFound(string office365UserId);
    }
}

/*
 * Writes contacts and contact groups into an Exchange mailbox through the EWS Managed API. Each
 * save method copies only the non-empty values of a property object onto a new Contact or
 * ContactGroup, then saves it. The save first goes straight into the target folder; if that
 * throws, the item is saved to the default folder and moved. The whole save is retried up to three
 * times, with a pause read from app config. After a successful save, an Email helper turns the
 * elapsed time and the source document size into upload-rate text, which is sent through
 * GetUploadRateEvent. Group members given only by name are resolved by searchContact, which
 * queries the user's Contacts folder for the first IM or email address it can find.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using System.Diagnostics;
using System.Threading;

namespace Office365Writer
{
    /// <summary>
    /// Each call to a save method builds its own EWS item, so one instance can save many contacts
    /// and groups; only the engine reference and the event subscribers are shared between calls.
    /// </summary>
    class ContactClass
    {
        /// <summary>
        /// Every Email helper this class creates is built from this engine, and the engine also
        /// supplies the handlers wired to that helper's events during attachment upload.
        /// </summary>
        internal Office365Engine m_Office365Engine;

        //This delegate and it's event is used to send uploadRate log back to caller function[ From Where this contact function is called ].
        internal delegate void GetUploadRateDelegate(string uploadRate);
        /// <summary>
        /// Raised at most once per saved contact or group, after the item is on the server. Both
        /// raise sites check for null first, so having no subscriber is allowed.
        /// </summary>
        internal event GetUploadRateDelegate GetUploadRateEvent;

        //Constructor
        internal ContactClass(Office365Engine objOffice365Engine)
        {
            m_Office365Engine = objOffice365Engine;
        }

        /// <summary>
        /// This function saves contact in the Office365 SaveContactInFolder
        /// </summary>
        /// <param name="exchangeService">Exchange service object of specific user</param>
        /// <param name="saveContactInFolder">Folder id of folder inside which, contact will be saved</param>
        /// <param name="contactProperties">Properties of cotanct to be save</param>
        /// <returns>returns true if success otherwise false</returns>
        internal bool saveContact(ExchangeService p_exchangeService, FolderId p_saveContactInFolder, ContactProperties p_contactProperties)
        {
            try
            {
                // The contact exists only in memory until Save runs in the retry loop below. Each
                // field is copied only when its source value is non-empty, so a blank source field
                // leaves the EWS property unset rather than storing an empty string.
                Contact contact = new Contact(p_exchangeService);

                if (!string.IsNullOrEmpty(p_contactProperties.GivenName))
                    contact.GivenName = p_contactProperties.GivenName;

                if (!string.IsNullOrEmpty(p_contactProperties.MiddleName))
                    contact.MiddleName = p_contactProperties.MiddleName;

                if (!string.IsNullOrEmpty(p_contactProperties.Surname))
                    contact.Surname = p_contactProperties.Surname;

                // Set on every contact, whatever name parts were copied above, so Exchange builds
                // the file-as text from the surname and given name.
                contact.FileAsMapping = FileAsMapping.SurnameCommaGivenName;

                if (!string.IsNullOrEmpty(p_contactProperties.JobTitle))
                    contact.JobTitle = p_contactProperties.JobTitle;

                if (!string.IsNullOrEmpty(p_contactProperties.Department))
                    contact.Department = p_contactProperties.Department;

                if (!string.IsNullOrEmpty(p_contactProperties.CompanyName))
                    contact.CompanyName = p_contactProperties.CompanyName;

                if (!string.IsNullOrEmpty(p_contactProperties.BusinessHomePage))
                    contact.BusinessHomePage = p_contactProperties.BusinessHomePage;

                // Each phone field is written into its own PhoneNumberKey slot of the contact's
                // phone dictionary; assigning a key a second time replaces the earlier value.
                if (!string.IsNullOrEmpty(p_contactProperties.MobilePhone))
                    contact.PhoneNumbers[PhoneNumberKey.MobilePhone] = p_contactProperties.MobilePhone;

                if (!string.IsNullOrEmpty(p_contactProperties.AssistantPhone))
                    contact.PhoneNumbers[PhoneNumberKey.AssistantPhone] = p_contactProperties.AssistantPhone;

                if (!string.IsNullOrEmpty(p_contactProperties.Callback))
                    contact.PhoneNumbers[PhoneNumberKey.Callback] = p_contactProperties.Callback;

                if (!string.IsNullOrEmpty(p_contactProperties.CarPhone))
                    contact.PhoneNumbers[PhoneNumberKey.CarPhone] = p_contactProperties.CarPhone;

                if (!string.IsNullOrEmpty(p_contactProperties.CompanyMainPhone))
                    contact.PhoneNumbers[PhoneNumberKey.CompanyMainPhone] = p_contactProperties.CompanyMainPhone;

                if (!string.IsNullOrEmpty(p_contactProperties.Isdn))
                    contact.PhoneNumbers[PhoneNumberKey.Isdn] = p_contactProperties.Isdn;

                if (!string.IsNullOrEmpty(p_contactProperties.OtherTelephone))
                    contact.PhoneNumbers[PhoneNumberKey.OtherTelephone] = p_contactProperties.OtherTelephone;

                if (!string.IsNullOrEmpty(p_contactProperties.Pager))
                    contact.PhoneNumbers[PhoneNumberKey.Pager] = p_contactProperties.Pager;

                if (!string.IsNullOrEmpty(p_contactProperties.OtherFax))
                    contact.PhoneNumbers[PhoneNumberKey.OtherFax] = p_contactProperties.OtherFax;

                if (!string.IsNullOrEmpty(p_contactProperties.PrimaryPhone))
                    contact.PhoneNumbers[PhoneNumberKey.PrimaryPhone] = p_contactProperties.PrimaryPhone;

                if (!string.IsNullOrEmpty(p_contactProperties.RadioPhone))
                    contact.PhoneNumbers[PhoneNumberKey.RadioPhone] = p_contactProperties.RadioPhone;

                if (!string.IsNullOrEmpty(p_contactProperties.Telex))
                    contact.PhoneNumbers[PhoneNumberKey.Telex] = p_contactProperties.Telex;

                // The source field TTY is stored under the TtyTddPhone key.
                if (!string.IsNullOrEmpty(p_contactProperties.TTY))
                    contact.PhoneNumbers[PhoneNumberKey.TtyTddPhone] = p_contactProperties.TTY;

                if (!string.IsNullOrEmpty(p_contactProperties.HomePhone))
                    contact.PhoneNumbers[PhoneNumberKey.HomePhone] = p_contactProperties.HomePhone;

                if (!string.IsNullOrEmpty(p_contactProperties.BusinessFax))
                    contact.PhoneNumbers[PhoneNumberKey.BusinessFax] = p_contactProperties.BusinessFax;

                if (!string.IsNullOrEmpty(p_contactProperties.BusinessPhone))
                    contact.PhoneNumbers[PhoneNumberKey.BusinessPhone] = p_contactProperties.BusinessPhone;

                if (!string.IsNullOrEmpty(p_contactProperties.BusinessPhone2))
                    contact.PhoneNumbers[PhoneNumberKey.BusinessPhone2] = p_contactProperties.BusinessPhone2;

                if (!string.IsNullOrEmpty(p_contactProperties.HomeFax))
                    contact.PhoneNumbers[PhoneNumberKey.HomeFax] = p_contactProperties.HomeFax;

                if (!string.IsNullOrEmpty(p_contactProperties.HomePhone))
                    contact.PhoneNumbers[PhoneNumberKey.HomePhone] = p_contactProperties.HomePhone;

                if (!string.IsNullOrEmpty(p_contactProperties.HomePhone2))
                    contact.PhoneNumbers[PhoneNumberKey.HomePhone2] = p_contactProperties.HomePhone2;

                if (!string.IsNullOrEmpty(p_contactProperties.ImAddress1))
                    contact.ImAddresses[ImAddressKey.ImAddress1] = p_contactProperties.ImAddress1;

                if (!string.IsNullOrEmpty(p_contactProperties.ImAddress2))
                    contact.ImAddresses[ImAddressKey.ImAddress2] = p_contactProperties.ImAddress2;

                // A plain string is assigned to each email slot; the EWS EmailAddress type accepts
                // a string by implicit conversion and keeps it as the address.
                if (!string.IsNullOrEmpty(p_contactProperties.EmailAddress1))
                    contact.EmailAddresses[EmailAddressKey.EmailAddress1] = p_contactProperties.EmailAddress1;

                // The display name is set on the entry stored just above, so it only applies to an
                // address slot that the preceding check has already filled.
                if (!string.IsNullOrEmpty(p_contactProperties.EmailAddress1DisplayName))
                    contact.EmailAddresses[EmailAddressKey.EmailAddress1].Name = p_contactProperties.EmailAddress1DisplayName;

                if (!string.IsNullOrEmpty(p_contactProperties.EmailAddress2))
                    contact.EmailAddresses[EmailAddressKey.EmailAddress2] = p_contactProperties.EmailAddress2;

                if (!string.IsNullOrEmpty(p_contactProperties.EmailAddress2DisplayName))
                    contact.EmailAddresses[EmailAddressKey.EmailAddress2].Name = p_contactProperties.EmailAddress2DisplayName;

                if (!string.IsNullOrEmpty(p_contactProperties.EmailAddress3))
                    contact.EmailAddresses[EmailAddressKey.EmailAddress3] = p_contactProperties.EmailAddress3; 

                if (!string.IsNullOrEmpty(p_contactProperties.EmailAddress3DisplayName))
                    contact.EmailAddresses[EmailAddressKey.EmailAddress3].Name = p_contactProperties.EmailAddress3DisplayName;

                #region Home Address
                // An entry is created and stored for the home, business and other addresses even
                // when all of its source fields are empty, so all three keys are assigned unless
                // the assignment itself throws.
                PhysicalAddressEntry homeAddressEntry = new PhysicalAddressEntry();

                if (!string.IsNullOrEmpty(p_contactProperties.Home_StreetAddress))
                {
                    homeAddressEntry.Street = p_contactProperties.Home_StreetAddress;
                }
                if (!string.IsNullOrEmpty(p_contactProperties.Home_City))
                    homeAddressEntry.City = p_contactProperties.Home_City;
                if (!string.IsNullOrEmpty(p_contactProperties.Home_State))
                    homeAddressEntry.State = p_contactProperties.Home_State;
                if (!string.IsNullOrEmpty(p_contactProperties.Home_Zip))
                    homeAddressEntry.PostalCode = p_contactProperties.Home_Zip;
                if (!string.IsNullOrEmpty(p_contactProperties.Home_Country))
                    homeAddressEntry.CountryOrRegion = p_contactProperties.Home_Country;


                // Any exception from storing the entry is swallowed, so a rejected address drops
                // only this entry and the rest of the contact is still saved.
                try
                {
                    contact.PhysicalAddresses[PhysicalAddressKey.Home] = homeAddressEntry;
                }
                catch { }
                #endregion

                #region Business Address
                // Filled and stored the same way as the home address, under the Business key.
                PhysicalAddressEntry businessAddressEntry = new PhysicalAddressEntry();

                if (!string.IsNullOrEmpty(p_contactProperties.Business_StreetAddress))
                {
                    businessAddressEntry.Street = p_contactProperties.Business_StreetAddress;
                }
                if (!string.IsNullOrEmpty(p_contactProperties.Business_City))
                    businessAddressEntry.City = p_contactProperties.Business_City;
                if (!string.IsNullOrEmpty(p_contactProperties.Business_State))
                    businessAddressEntry.State = p_contactProperties.Business_State;
                if (!string.IsNullOrEmpty(p_contactProperties.Business_Zip))
                    businessAddressEntry.PostalCode = p_contactProperties.Business_Zip;
                if (!string.IsNullOrEmpty(p_contactProperties.Business_Country))
                    businessAddressEntry.CountryOrRegion = p_contactProperties.Business_Country;

                try
                {
                    contact.PhysicalAddresses[PhysicalAddressKey.Business] = businessAddressEntry;
                }
                catch { }
                #endregion

                #region Other Address
                // Filled and stored the same way as the home address, under the Other key.
                PhysicalAddressEntry otherAddressEntry = new PhysicalAddressEntry();

                if (!string.IsNullOrEmpty(p_contactProperties.Other_StreetAddress))
                {
                    otherAddressEntry.Street = p_contactProperties.Other_StreetAddress;
                }
                if (!string.IsNullOrEmpty(p_contactProperties.Other_City))
                    otherAddressEntry.City = p_contactProperties.Other_City;
                if (!string.IsNullOrEmpty(p_contactProperties.Other_State))
                    otherAddressEntry.State = p_contactProperties.Other_State;
                if (!string.IsNullOrEmpty(p_contactProperties.Other_Zip))
                    otherAddressEntry.PostalCode = p_contactProperties.Other_Zip;
                if (!string.IsNullOrEmpty(p_contactProperties.Other_Country))
                    otherAddressEntry.CountryOrRegion = p_contactProperties.Other_Country;


                try
                {
                    contact.PhysicalAddresses[PhysicalAddressKey.Other] = otherAddressEntry;
                }
                catch { }
                #endregion

                if (p_contactProperties.MailingAddress != null)
                {
                    // The match ignores case: "home" becomes "HOME" and selects the home entry. A
                    // value such as "Work" matches no case, so PostalAddressIndex stays unset, as
                    // it also does when MailingAddress is null.
                    switch (p_contactProperties.MailingAddress.ToUpper())
                    {
                        case "BUSINESS": contact.PostalAddressIndex = PhysicalAddressIndex.Business;
                           break;
                        case "HOME" : contact.PostalAddressIndex = PhysicalAddressIndex.Home;
                           break;
                        case "NONE" : contact.PostalAddressIndex = PhysicalAddressIndex.None;
                           break;
                        case "OTHER" : contact.PostalAddressIndex = PhysicalAddressIndex.Other;
                           break;
                    default : break;
                    }
                }
            
                if (!string.IsNullOrEmpty(p_contactProperties.OfficeLocation))
                    contact.OfficeLocation = p_contactProperties.OfficeLocation;

                if (!string.IsNullOrEmpty(p_contactProperties.Profession))
                    contact.Profession = p_contactProperties.Profession;

                if (!string.IsNullOrEmpty(p_contactProperties.Manager))
                    contact.Manager = p_contactProperties.Manager;

                if (!string.IsNullOrEmpty(p_contactProperties.AssistantName))
                    contact.AssistantName = p_contactProperties.AssistantName;

                if (!string.IsNullOrEmpty(p_contactProperties.NickName))
                    contact.NickName = p_contactProperties.NickName;

                if (!string.IsNullOrEmpty(p_contactProperties.SpouseName))
                    contact.SpouseName = p_contactProperties.SpouseName;

                // DateTime.MinValue marks "no date" in the source properties, so only real dates
                // are sent.
                if (DateTime.MinValue != p_contactProperties.Birthday)
                    contact.Birthday = p_contactProperties.Birthday;

                if (DateTime.MinValue != p_contactProperties.WeddingAnniversary)
                    contact.WeddingAnniversary = p_contactProperties.WeddingAnniversary;

                // The HTML body wins when both are present; the plain Body is used only when
                // HTMLBody is null or empty.
                if (!string.IsNullOrEmpty(p_contactProperties.HTMLBody))
                {
                    contact.Body = p_contactProperties.HTMLBody;
                }
                else if(!string.IsNullOrEmpty(p_contactProperties.Body))
                {
                    contact.Body = p_contactProperties.Body;
                }

                if (!string.IsNullOrEmpty(p_contactProperties.Categories))
                {
                    // Split only on commas with no trimming. For example, "Work,VIP" gives two
                    // categories, while "Work, VIP" keeps the leading space in " VIP".
                    string[] categoryes = p_contactProperties.Categories.Split(',');
                    if (categoryes != null)
                    {
                        foreach (string categorey in categoryes)
                        {
                            contact.Categories.Add(categorey);
                        }
                    }
                }

                // Set to true once an attempt completes. Later loop iterations then do nothing,
                // and reaching the final return true implies this flag was set.
                bool mailSaved = false;

                // Attempts 1 to 3. If attempt 1 fails, the code pauses and runs attempt 2. If that
                // also fails, it pauses and runs attempt 3, and a third failure logs the error and
                // returns false. Any exception from the save, the attachment upload or the Email
                // setup lands in the handler below.
                for(int i=1; i<=3; i++)
                {
                    try
                    {
                        if (!mailSaved)
                        {
                            // The timing covers the save and the attachment upload of this attempt
                            // only, not any earlier attempts or retry pauses.
                            Stopwatch sw = new Stopwatch();
                            sw.Start();

                            try
                            {
                                // The first choice is to create the item directly in the target
                                // folder.
                                contact.Save(p_saveContactInFolder);
                            }
                            catch (Exception ec)
                            {
                                // Fallback: save to the mailbox's default contacts location, then
                                // move the item into the target folder.
                                contact.Save();
                                // Move returns the item as it now sits in the target folder. It is
                                // reassigned here so that attachments and the logged GivenName
                                // refer to the moved copy.
                                contact = (Contact)contact.Move(p_saveContactInFolder);
                            }

                            // Attachments are handled only after the contact exists on the server,
                            // and only when the list has at least one entry.
                            if (p_contactProperties.AttachmentList != null && p_contactProperties.AttachmentList.Count > 0)
                            {
                                Email objEmail = new Email(m_Office365Engine);
                                // The engine's handlers are attached for upload-rate,
                                // large-attachment and blocked-attachment notices raised while
                                // attachments are added.
                                objEmail.GetUploadRateEvent += new Email.GetUploadRateDelegate(m_Office365Engine.objEmail_GetUploadRateEvent);//For UploadRate logging.
                                objEmail.IsLargeAttachmentEvent += new Email.IsLargeAttachment(m_Office365Engine.objEmail_IsLargeAttachmentEvent);
                                objEmail.IsBlockedAttachmentEvent += new Email.IsBlockedAttachment(m_Office365Engine.objEmail_IsBlockedAttachmentEvent);

                                // The list is turned into comma-separated form by the helper, and
                                // the saved contact is passed as the item to attach to, with the
                                // given name as the label. The same list is then passed to
                                // deleteAttachments.
                                objEmail.addAttachments(objEmail.commaSeparatedAttachmentList(p_contactProperties.AttachmentList), contact, p_contactProperties.GivenName);
                                objEmail.deleteAttachments(p_contactProperties.AttachmentList);

                                // The same three handlers are detached again, so this helper holds
                                // no references to the engine's handlers after this contact.
                                objEmail.GetUploadRateEvent -= new Email.GetUploadRateDelegate(m_Office365Engine.objEmail_GetUploadRateEvent);
                                objEmail.IsLargeAttachmentEvent -= new Email.IsLargeAttachment(m_Office365Engine.objEmail_IsLargeAttachmentEvent);
                                objEmail.IsBlockedAttachmentEvent -= new Email.IsBlockedAttachment(m_Office365Engine.objEmail_IsBlockedAttachmentEvent);
                                objEmail = null;
                            }

                            sw.Stop();
                            // Rate reporting sits in its own swallowed try, so a failure here does
                            // not stop mailSaved from being set; it cannot trigger a retry of an
                            // already saved contact.
                            try
                            {
                                //Send the data back to the caller 

                                if (this.GetUploadRateEvent != null)
                                {
                                    // The rate text is computed from the source document's size
                                    // and this attempt's stopwatch.
                                    GetUploadRateEvent(new Email(m_Office365Engine).calculateUploadRate(p_contactProperties.OrignalNSFDocumentSize, sw));
                                }
                            }
                            catch { }

                            mailSaved = true;
                        }
                    }
                    catch (Exception es)
                    {
                        try
                        {
                            // The pause length in milliseconds comes from the RetrySleep config
                            // key. When the key is missing, it defaults to 10000, which is 10
                            // seconds. A non-numeric value makes Convert throw inside this try, so
                            // the retry then runs with no pause.
                            string retrySleep = new Email(m_Office365Engine).getValueFromAppConfig("RetrySleep");

                            if (retrySleep == null)
                            {
                                retrySleep = "10000";
                            }

                            // The code pauses only before attempts 2 and 3; after the last failure
                            // it does not wait.
                            if (!mailSaved && i != 3)
                            {
                                System.Threading.Thread.Sleep(Convert.ToInt32(retrySleep));
                            }
                        }
                        catch { }

                        // Reached only when the third attempt has also failed. Both log lines
                        // carry the same exception, and the second one adds the contact's given
                        // name so the failing record can be found.
                        if (!mailSaved && i == 3)
                        {
                            ExceptionLogger.logError("Office365Writer ContactClass Class saveContact() : Could not save contact", es);
                            
                            ExceptionLogger.logError("GivenName : " + contact.GivenName, es);
                            return false;

                        }
                    }
                }
               
                }
            catch (Exception ex)
            {
                // Catches failures while building the contact before the retry loop, such as an
                // exception from setting a display name. These are logged and reported as false
                // without any retry.
                ExceptionLogger.logError("Office365Writer ContactClass Class saveContact() :", ex);
                return false;
            }
            // Reached only when some attempt set mailSaved, because a third failure returns early.
            return true;
        }

        /// <summary>
        /// This function saves contact group in the Office365 SaveContactInFolder
        /// </summary>
        /// <param name="exchangeService">Exchange service object of specific user</param>
        /// <param name="saveContactInFolder">Folder id of folder inside which, contact will be saved</param>
        /// <param name="contactProperties">Properties of cotanct to be save</param>
        /// <returns>returns true if success otherwise false</returns>
        internal bool saveContactGroup(ExchangeService p_exchangeService, FolderId p_saveContactGroupInFolder, ContactGroupProperties p_contactGroupProperties)
        {
            try
            {
                // The group is built in memory with the same copy-if-non-empty rule as contacts;
                // members are collected before the save loop runs.
                ContactGroup contactGroup = new ContactGroup(p_exchangeService);
                // Stays null unless membersList is supplied, and that choice decides which member
                // source is used below.
                string[] useMembersList=null;

                // The HTML body is preferred over the plain body, as it is for contacts.
                if (!string.IsNullOrEmpty(p_contactGroupProperties.HTMLBody))
                {
                    contactGroup.Body = p_contactGroupProperties.HTMLBody;
                }
                else if (!string.IsNullOrEmpty(p_contactGroupProperties.Body))
                {
                    contactGroup.Body = p_contactGroupProperties.Body;
                }

                if (!string.IsNullOrEmpty(p_contactGroupProperties.Categories))
                {
                    // Split on commas without trimming, so spaces after commas stay part of the
                    // category name.
                    string[] categoryes = p_contactGroupProperties.Categories.Split(',');
                    if (categoryes != null)
                    {
                        foreach (string categorey in categoryes)
                        {
                            contactGroup.Categories.Add(categorey);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(p_contactGroupProperties.DisplayName))
                    contactGroup.DisplayName = p_contactGroupProperties.DisplayName;

                // The name-only membersList takes priority; the name-to-address dictionary is read
                // only when membersList is null.
                if (p_contactGroupProperties.membersList != null)
                    useMembersList = p_contactGroupProperties.membersList;

                if (useMembersList != null)
                {
                    // Walks every name in membersList; a failure for one member is swallowed so
                    // the remaining members are still added.
                    for (int i = 0; i <= useMembersList.Length-1; i++)
                    {

                        try
                        {
                            // Each name triggers a search of the Contacts folder, so a group with
                            // many members causes as many search calls.
                            string smtpAddress = searchContact(p_exchangeService, useMembersList[i]);
                            GroupMember member=null;
                            if (smtpAddress != null)
                            {
                                // A resolved address gives a member with that name and the address
                                // found by searchContact.
                                member = new GroupMember(useMembersList[i], smtpAddress);
                            }
                            else
                            {
                                // When no address is found, the name becomes a one-off member
                                // carrying only the name text.
                                member = new GroupMember(useMembersList[i], MailboxType.OneOff);
                            }

                            if (member != null)
                            {
                                contactGroup.Members.Add(member);
                            }
                        }
                        catch { }
                    }

                }
                else if (p_contactGroupProperties.memberNameAndSMTPAddressDictionary != null)
                {
                    // Dictionary keys are member names and values are SMTP addresses. Entries with
                    // a null key are skipped, and a null value gives a one-off member.
                    GroupMember member = null;
                    foreach (System.Collections.Generic.KeyValuePair<string, string> pair in p_contactGroupProperties.memberNameAndSMTPAddressDictionary)
                    {
                        member = null;

                        if (pair.Key != null)
                        {
                            if (pair.Value != null)
                            {
                                member = new GroupMember(pair.Key, pair.Value);
                            }
                            else
                            {
                                member = new GroupMember(pair.Key, MailboxType.OneOff);
                            }
                        }

                        if (member != null)
                        {
                            contactGroup.Members.Add(member);
                        }
                    }
                }

                // Same three-attempt retry as saveContact; here the timing covers only the save,
                // since groups carry no attachments.
                bool mailSaved = false;

                for (int i = 1; i <= 3; i++)
                {
                    try
                    {
                        if (!mailSaved)
                        {
                            Stopwatch sw = new Stopwatch();
                            sw.Start();

                            try
                            {
                                // The group is created directly in the target folder when
                                // possible.
                                contactGroup.Save(p_saveContactGroupInFolder);
                            }
                            catch (Exception ec)
                            {
                                // Fallback: save to the default folder and then move the group
                                // into the target folder.
                                contactGroup.Save();
                                contactGroup.Move(p_saveContactGroupInFolder);
                            }

                            sw.Stop();

                            try
                            {
                                //Send the data back to the caller 

                                if (this.GetUploadRateEvent != null)
                                {
                                    // Upload-rate text is built from the group's source document
                                    // size and the save time; any error here is swallowed and the
                                    // group still counts as saved.
                                    GetUploadRateEvent(new Email(m_Office365Engine).calculateUploadRate(p_contactGroupProperties.OrignalNSFDocumentSize, sw));
                                }
                            }
                            catch { }

                            mailSaved = true;

                        }
                    }
                    catch (Exception ec)
                    {
                        try
                        {
                            // The RetrySleep value and the 10000-millisecond default work as in
                            // saveContact.
                            string retrySleep = new Email(m_Office365Engine).getValueFromAppConfig("RetrySleep");

                            if (retrySleep == null)
                            {
                                retrySleep = "10000";
                            }

                            if (!mailSaved && i != 3)
                            {
                                System.Threading.Thread.Sleep(Convert.ToInt32(retrySleep));
                            }
                        }
                        catch { }

                        // After the third failure, the error is logged with the group's display
                        // name and the method returns false.
                        if(!mailSaved && i==3)
                        {
                            ExceptionLogger.logError("Office365Writer ContactClass Class saveContactGroup() : Could not save contact group ", ec);

                            ExceptionLogger.logError("DisplayName : " + contactGroup.DisplayName, ec);
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures raised while building the group before the retry loop; the
                // error is logged and false is returned.
                ExceptionLogger.logError("Office365Writer ContactClass Class saveContactGroup() :", ex);
                return false;
            }
            // Reached only after a successful save, because a third failure returns early.
            return true;
        }

        /// <summary>
        /// This function searches contact by name
        /// </summary>
        /// <param name="exchangeService">Exchange service object of specific user</param>
        /// <param name="MemberName">Member Name</param>
        /// <returns>returns smtp address</returns>
        private string searchContact(ExchangeService p_exchangeService, string MemberName)
        {
            // Stays null when nothing is found or an error occurs, and callers treat null as "add
            // as one-off member".
            string smtp_address = null;

            try
            {
                // The name is split on single spaces and each word is searched in turn. For "Jane
                // Doe", "Jane" is tried first; if any contact matched by it yields an address,
                // "Doe" is never searched.
                string[] nameArr = MemberName.Split(' ');

                for (int i = 0; i < nameArr.Length; i++)
                {
                    #region MyRegion

                    List<SearchFilter> searchFilterCollection = new List<SearchFilter>();

                    // A contact matches when the word appears anywhere in its given name,
                    // nickname, middle name or surname; the four conditions are combined with OR,
                    // and the search covers at most the first 10 items in the Contacts folder.
                    searchFilterCollection.Add(new SearchFilter.ContainsSubstring(ContactSchema.GivenName, nameArr[i]));
                    searchFilterCollection.Add(new SearchFilter.ContainsSubstring(ContactSchema.NickName, nameArr[i]));
                    searchFilterCollection.Add(new SearchFilter.ContainsSubstring(ContactSchema.MiddleName, nameArr[i]));
                    searchFilterCollection.Add(new SearchFilter.ContainsSubstring(ContactSchema.Surname, nameArr[i]));

                    //Create the search filter.
                    SearchFilter sfSearchFilter = new SearchFilter.SearchFilterCollection(LogicalOperator.Or, searchFilterCollection.ToArray());
                    //Execute FindItem operation with the search filter and the folder id.
                    FindItemsResults<Item> findResults = p_exchangeService.FindItems(
                       WellKnownFolderName.Contacts,
                       sfSearchFilter,
                       new ItemView(10));

                    // Items are examined in the order the server returns them, and the first one
                    // that yields any address ends the search.
                    foreach (Item item in findResults.Items)
                    {
                        try
                        {
                            // An item that is not a Contact makes the cast throw; the empty catch
                            // below skips it and moves on to the next item.
                            Contact dt = (Contact)item;
                            // Load fetches the item's properties from the server, one call per
                            // examined item.
                            dt.Load();

                            // The IM addresses are checked before the email addresses, and the
                            // first non-null result wins. Entries the contact lacks are skipped.
                            string imAddress;
                            EmailAddress emailAddress;
                            // imAddress is a string, which converts implicitly to the EWS
                            // EmailAddress type, so this call goes to the EmailAddress overload
                            // and returns the IM text itself as the address.
                            smtp_address = dt.ImAddresses.TryGetValue(ImAddressKey.ImAddress1, out imAddress) ? checkSmtpAdrressIsNull(imAddress) : null;
                            if (smtp_address == null)
                            {
                                smtp_address = dt.ImAddresses.TryGetValue(ImAddressKey.ImAddress2, out imAddress) ? checkSmtpAdrressIsNull(imAddress) : null;
                            }
                            if (smtp_address == null)
                            {
                                smtp_address = dt.ImAddresses.TryGetValue(ImAddressKey.ImAddress3, out imAddress) ? checkSmtpAdrressIsNull(imAddress) : null;
                            }
                            if (smtp_address == null)
                            {
                                smtp_address = dt.EmailAddresses.TryGetValue(EmailAddressKey.EmailAddress1, out emailAddress) ? checkSmtpAdrressIsNull(emailAddress) : null;
                            }
                            if (smtp_address == null)
                            {
                                smtp_address = dt.EmailAddresses.TryGetValue(EmailAddressKey.EmailAddress2, out emailAddress) ? checkSmtpAdrressIsNull(emailAddress) : null;
                            }
                            if (smtp_address == null)
                            {
                                smtp_address = dt.EmailAddresses.TryGetValue(EmailAddressKey.EmailAddress3, out emailAddress) ? checkSmtpAdrressIsNull(emailAddress) : null;
                            }

                            // Leaves the item loop once an address is found; the matching check
                            // after the loop then stops the word loop as well.
                            if (smtp_address != null)
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }

                    if (smtp_address != null)
                    {
                        break;
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Search errors are logged, and the method returns whatever address was found
                // before the failure, or null.
                ExceptionLogger.logError("Office365Writer ContactClass Class searchContact() :", ex);
            }
            return smtp_address;
        }

        /// <summary>
        /// Returns the text name of the given enum value, or null if that conversion throws.
        /// </summary>
        private string checkSmtpAdrressIsNull(ImAddressKey smtpAdress)
        {
            try
            {
                #region MyRegion
                return smtpAdress.ToString();
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer ContactClass Class checkSmtpAdrressIsNull() :", ex);
            }
            return null;
        }
        /// <summary>
        /// Returns the entry's Address when it is non-null, otherwise null. A null entry throws
        /// inside the try, which is logged, and null is returned.
        /// </summary>
        private string checkSmtpAdrressIsNull(EmailAddress smtpAdress)
        {
            try
            {
                #region MyRegion
                if (smtpAdress.Address != null)
                {
                    return smtpAdress.Address;
                }
                #endregion
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer ContactClass Class checkSmtpAdrressIsNull() :", ex);
            }
            return null;
        }
    }
}

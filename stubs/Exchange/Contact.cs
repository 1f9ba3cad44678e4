// Stand-in for the Exchange Web Services Managed API (contacts and contact groups): a plain working replacement, see README.
using System;
using System.Collections.Generic;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum FileAsMapping { None, SurnameCommaGivenName }

    public enum PhoneNumberKey
    {
        AssistantPhone, BusinessFax, BusinessPhone, BusinessPhone2, Callback, CarPhone, CompanyMainPhone, HomeFax, HomePhone,
        HomePhone2, Isdn, MobilePhone, OtherFax, OtherTelephone, Pager, PrimaryPhone, RadioPhone, Telex, TtyTddPhone
    }

    public enum ImAddressKey { ImAddress1, ImAddress2, ImAddress3 }

    public enum EmailAddressKey { EmailAddress1, EmailAddress2, EmailAddress3 }

    public enum PhysicalAddressKey { Business, Home, Other }

    public enum PhysicalAddressIndex { None, Business, Home, Other }

    public enum MailboxType { Unknown, OneOff }

    public class EmailAddress
    {
        internal EmailAddress(string address)
        {
            Address = address;
        }

        public string Name { get; set; }
        public string Address { get; set; }

        public static implicit operator EmailAddress(string address)
        {
            return new EmailAddress(address);
        }
    }

    public class PhysicalAddressEntry
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string CountryOrRegion { get; set; }
    }

    /// <summary>A contact, kept as n.contact; a missing dictionary entry throws KeyNotFoundException when read.</summary>
    public class Contact : Item
    {
        private readonly Dictionary<PhoneNumberKey, string> m_phones = new Dictionary<PhoneNumberKey, string>();
        private readonly Dictionary<ImAddressKey, string> m_ims = new Dictionary<ImAddressKey, string>();
        private readonly Dictionary<EmailAddressKey, EmailAddress> m_emails = new Dictionary<EmailAddressKey, EmailAddress>();
        private readonly Dictionary<PhysicalAddressKey, PhysicalAddressEntry> m_addresses = new Dictionary<PhysicalAddressKey, PhysicalAddressEntry>();

        public Contact(ExchangeService service) : base(service)
        {
        }

        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string Surname { get; set; }
        public string NickName { get; set; }
        public FileAsMapping FileAsMapping { get; set; }
        public string JobTitle { get; set; }
        public string Department { get; set; }
        public string CompanyName { get; set; }
        public string BusinessHomePage { get; set; }
        public string OfficeLocation { get; set; }
        public string Profession { get; set; }
        public string Manager { get; set; }
        public string AssistantName { get; set; }
        public string SpouseName { get; set; }
        public DateTime? Birthday { get; set; }
        public DateTime? WeddingAnniversary { get; set; }
        public PhysicalAddressIndex PostalAddressIndex { get; set; }

        public Dictionary<PhoneNumberKey, string> PhoneNumbers
        {
            get { return m_phones; }
        }

        public Dictionary<ImAddressKey, string> ImAddresses
        {
            get { return m_ims; }
        }

        public Dictionary<EmailAddressKey, EmailAddress> EmailAddresses
        {
            get { return m_emails; }
        }

        public Dictionary<PhysicalAddressKey, PhysicalAddressEntry> PhysicalAddresses
        {
            get { return m_addresses; }
        }

        internal override string Extension
        {
            get { return ".contact"; }
        }

        internal override WellKnownFolderName DefaultFolder
        {
            get { return WellKnownFolderName.Contacts; }
        }

        internal override List<KeyValuePair<string, string>> GetFields()
        {
            List<KeyValuePair<string, string>> fields = base.GetFields();
            if (FileAsMapping == FileAsMapping.SurnameCommaGivenName)
            {
                Fields.Add(fields, "FileAs", string.IsNullOrEmpty(Surname) || string.IsNullOrEmpty(GivenName)
                    ? (Surname ?? "") + (GivenName ?? "") : Surname + ", " + GivenName);
            }
            foreach (KeyValuePair<PhoneNumberKey, string> phone in m_phones)
            {
                Fields.Add(fields, "PhoneNumber." + phone.Key, phone.Value);
            }
            foreach (KeyValuePair<ImAddressKey, string> im in m_ims)
            {
                Fields.Add(fields, "ImAddress." + im.Key, im.Value);
            }
            foreach (KeyValuePair<EmailAddressKey, EmailAddress> email in m_emails)
            {
                Fields.Add(fields, "EmailAddress." + email.Key, email.Value.Address);
                if (email.Value.Name != null)
                {
                    Fields.Add(fields, "EmailAddress." + email.Key + ".Name", email.Value.Name);
                }
            }
            foreach (KeyValuePair<PhysicalAddressKey, PhysicalAddressEntry> address in m_addresses)
            {
                List<KeyValuePair<string, string>> parts = new List<KeyValuePair<string, string>>();
                Fields.AddScalars(address.Value, parts);
                foreach (KeyValuePair<string, string> part in parts)
                {
                    Fields.Add(fields, "PhysicalAddress." + address.Key + "." + part.Key, part.Value);
                }
            }
            return fields;
        }

        internal override void SetFields(List<KeyValuePair<string, string>> fields)
        {
            base.SetFields(fields);
            m_phones.Clear();
            m_ims.Clear();
            m_emails.Clear();
            m_addresses.Clear();
            foreach (KeyValuePair<string, string> field in fields)
            {
                string[] key = field.Key.Split('.');
                if (key.Length == 2 && key[0] == "PhoneNumber")
                {
                    m_phones[(PhoneNumberKey)Enum.Parse(typeof(PhoneNumberKey), key[1])] = field.Value;
                }
                else if (key.Length == 2 && key[0] == "ImAddress")
                {
                    m_ims[(ImAddressKey)Enum.Parse(typeof(ImAddressKey), key[1])] = field.Value;
                }
                else if (key.Length == 2 && key[0] == "EmailAddress")
                {
                    m_emails[(EmailAddressKey)Enum.Parse(typeof(EmailAddressKey), key[1])] = field.Value;
                }
                else if (key.Length == 3 && key[0] == "EmailAddress")
                {
                    m_emails[(EmailAddressKey)Enum.Parse(typeof(EmailAddressKey), key[1])].Name = field.Value;
                }
                else if (key.Length == 3 && key[0] == "PhysicalAddress")
                {
                    PhysicalAddressKey addressKey = (PhysicalAddressKey)Enum.Parse(typeof(PhysicalAddressKey), key[1]);
                    if (!m_addresses.ContainsKey(addressKey))
                    {
                        m_addresses[addressKey] = new PhysicalAddressEntry();
                    }
                    Fields.SetScalar(m_addresses[addressKey], key[2], field.Value);
                }
            }
        }
    }

    public class GroupMember
    {
        internal readonly string Name;
        internal readonly string Address;

        public GroupMember(string name, string smtpAddress)
        {
            Name = name;
            Address = smtpAddress;
        }

        public GroupMember(string name, MailboxType mailboxType)
        {
            // The mailbox type is ignored, and the text becomes the member's name with no address,
            // so GetFields writes it as a bare name. EWS keeps the type in the member's address
            // information.
            Name = name;
        }
    }

    /// <summary>A contact group, kept as n.contactgroup; a member is "name &lt;address&gt;" or a one-off "name".</summary>
    public class ContactGroup : Item
    {
        private readonly List<GroupMember> m_members = new List<GroupMember>();

        public ContactGroup(ExchangeService service) : base(service)
        {
        }

        public string DisplayName { get; set; }

        public List<GroupMember> Members
        {
            get { return m_members; }
        }

        internal override string Extension
        {
            get { return ".contactgroup"; }
        }

        internal override WellKnownFolderName DefaultFolder
        {
            get { return WellKnownFolderName.Contacts; }
        }

        internal override List<KeyValuePair<string, string>> GetFields()
        {
            List<KeyValuePair<string, string>> fields = base.GetFields();
            foreach (GroupMember member in m_members)
            {
                Fields.Add(fields, "Member", member.Address == null ? member.Name : member.Name + " <" + member.Address + ">");
            }
            return fields;
        }

        internal override void SetFields(List<KeyValuePair<string, string>> fields)
        {
            base.SetFields(fields);
            m_members.Clear();
            foreach (KeyValuePair<string, string> field in fields)
            {
                if (field.Key != "Member")
                {
                    continue;
                }
                int open = field.Value.LastIndexOf(" <", StringComparison.Ordinal);
                m_members.Add(open >= 0 && field.Value.EndsWith(">")
                    ? new GroupMember(field.Value.Substring(0, open), field.Value.Substring(open + 2, field.Value.Length - open - 3))
                    : new GroupMember(field.Value, MailboxType.OneOff));
            }
        }
    }
}

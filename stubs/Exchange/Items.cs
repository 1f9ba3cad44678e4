// Stand-in for the Exchange Web Services Managed API (items, messages, tasks, attachments): a plain working replacement, see README.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using MimeKit;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum BodyType { HTML, Text }

    public enum Importance { Low, Normal, High }

    public enum Sensitivity { Normal, Private }

    public enum ConflictResolutionMode { AutoResolve }

    public enum MapiPropertyType { Integer, SystemTime }

    public enum TaskStatus { NotStarted, InProgress, Completed, WaitingOnOthers, Deferred }

    public class MessageBody
    {
        internal readonly string Text;

        private MessageBody(string text)
        {
            Text = text;
            BodyType = BodyType.HTML;
        }

        public BodyType BodyType { get; set; }

        public static implicit operator MessageBody(string text)
        {
            return new MessageBody(text);
        }
    }

    /// <summary>The attachments of an item; those added since the last Save/Update are written by the next one.</summary>
    public class AttachmentCollection
    {
        private readonly List<KeyValuePair<string, byte[]>> m_pending = new List<KeyValuePair<string, byte[]>>();

        public void AddFileAttachment(string name, byte[] content)
        {
            if (string.IsNullOrEmpty(name) || content == null)
            {
                throw new ArgumentException("An attachment needs a name and content.");
            }
            m_pending.Add(new KeyValuePair<string, byte[]>(name, content));
        }

        internal void WritePending(string dir)
        {
            foreach (KeyValuePair<string, byte[]> attachment in m_pending)
            {
                Directory.CreateDirectory(dir);
                string name = attachment.Key.Replace('/', '_').Replace('\\', '_');
                string path = Path.Combine(dir, name);
                for (int i = 2; File.Exists(path); i++)
                {
                    path = Path.Combine(dir, Path.GetFileNameWithoutExtension(name) + " (" + i + ")" + Path.GetExtension(name));
                }
                File.WriteAllBytes(path, attachment.Value);
            }
            m_pending.Clear();
        }
    }

    /// <summary>
    /// An item of a mailbox folder, kept as files named by its number in the folder: the main file
    /// (n.eml, n.appointment, n.contact, n.contactgroup, n.task), n.properties beside a message and the
    /// folder n.attachments.
    /// </summary>
    public abstract class Item
    {
        internal readonly ExchangeService Service;
        internal string UniqueId;
        private readonly List<string> m_categories = new List<string>();
        private readonly AttachmentCollection m_attachments = new AttachmentCollection();

        internal Item(ExchangeService service)
        {
            Service = service;
            Importance = Importance.Normal;
        }

        public string Subject { get; set; }
        public MessageBody Body { get; set; }
        public Importance Importance { get; set; }
        public Sensitivity Sensitivity { get; set; }
        public bool IsReminderSet { get; set; }
        public DateTime ReminderDueBy { get; set; }
        public int ReminderMinutesBeforeStart { get; set; }

        public List<string> Categories
        {
            get { return m_categories; }
        }

        public AttachmentCollection Attachments
        {
            get { return m_attachments; }
        }

        internal abstract string Extension { get; }
        internal abstract WellKnownFolderName DefaultFolder { get; }

        public void Save(FolderId parentFolderId)
        {
            if (UniqueId != null)
            {
                throw new InvalidOperationException("This item already has an ID; use Update() to change it.");
            }
            Validate();
            lock (ExchangeStore.Sync)
            {
                string file = ExchangeStore.NewItemFile(Service.FolderPath(parentFolderId), Extension);
                WriteFiles(file);
                m_attachments.WritePending(AttachmentFolder(file));
                UniqueId = ExchangeStore.UniqueId(file);
            }
        }

        public void Save()
        {
            Save(DefaultFolder);
        }

        /// <summary>
        /// The files move on disk, and this same object is returned with its UniqueId changed to
        /// the new file. In EWS, Move leaves the original object as it is and returns a separate
        /// Item for the moved copy.
        /// </summary>
        public Item Move(FolderId destinationFolderId)
        {
            lock (ExchangeStore.Sync)
            {
                string file = StoredFile();
                string target = ExchangeStore.NewItemFile(Service.FolderPath(destinationFolderId), Extension);
                File.Move(file, target);
                if (File.Exists(PropertiesFile(file)))
                {
                    File.Move(PropertiesFile(file), PropertiesFile(target));
                }
                if (Directory.Exists(AttachmentFolder(file)))
                {
                    Directory.Move(AttachmentFolder(file), AttachmentFolder(target));
                }
                UniqueId = ExchangeStore.UniqueId(target);
            }
            return this;
        }

        /// <summary>Writes the item's properties again and the attachments added since it was saved.</summary>
        public void Update(ConflictResolutionMode conflictResolutionMode)
        {
            // conflictResolutionMode is ignored: the files are overwritten with the current
            // property values. In EWS the mode is sent to the server, which uses it to decide what
            // happens to changes made since the item was loaded.
            Validate();
            lock (ExchangeStore.Sync)
            {
                string file = StoredFile();
                WriteFiles(file);
                m_attachments.WritePending(AttachmentFolder(file));
            }
        }

        public void Load()
        {
            lock (ExchangeStore.Sync)
            {
                ReadFiles(StoredFile());
            }
        }

        internal static Item Open(ExchangeService service, string file)
        {
            Type kind = KindOf(file);
            Item item = (Item)Activator.CreateInstance(kind, service);
            item.ReadFiles(file);
            item.UniqueId = ExchangeStore.UniqueId(file);
            return item;
        }

        internal static Type KindOf(string file)
        {
            switch (Path.GetExtension(file))
            {
                case ".eml": return typeof(EmailMessage);
                case ".appointment": return typeof(Appointment);
                case ".contact": return typeof(Contact);
                case ".contactgroup": return typeof(ContactGroup);
                case ".task": return typeof(Task);
                default: return null;
            }
        }

        /// <summary>The main file of the saved item; it must still exist in a folder of the session's mailbox.</summary>
        private string StoredFile()
        {
            if (UniqueId == null)
            {
                throw new InvalidOperationException("This operation can't be performed because the item has no ID; save it first.");
            }
            string file = ExchangeStore.FullPath(UniqueId);
            Service.FolderPath(new FolderId(ExchangeStore.UniqueId(Path.GetDirectoryName(file))));
            if (!File.Exists(file))
            {
                throw new InvalidOperationException("The specified object was not found in the store.");
            }
            return file;
        }

        internal static string PropertiesFile(string file)
        {
            return Path.ChangeExtension(file, ".properties");
        }

        internal static string AttachmentFolder(string file)
        {
            return Path.ChangeExtension(file, ".attachments");
        }

        internal virtual void Validate()
        {
        }

        internal virtual void WriteFiles(string file)
        {
            Fields.WriteFile(file, GetFields());
        }

        internal virtual void ReadFiles(string file)
        {
            SetFields(Fields.ReadFile(file));
        }

        internal virtual List<KeyValuePair<string, string>> GetFields()
        {
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            Fields.AddScalars(this, fields);
            if (Body != null)
            {
                Fields.Add(fields, "Body", Body.Text);
                Fields.Add(fields, "BodyType", Body.BodyType.ToString());
            }
            foreach (string category in m_categories)
            {
                Fields.Add(fields, "Category", category);
            }
            return fields;
        }

        internal virtual void SetFields(List<KeyValuePair<string, string>> fields)
        {
            m_categories.Clear();
            foreach (KeyValuePair<string, string> field in fields)
            {
                if (Fields.SetScalar(this, field.Key, field.Value))
                {
                    continue;
                }
                if (field.Key == "Body")
                {
                    Body = field.Value;
                }
                else if (field.Key == "BodyType" && Body != null)
                {
                    Body.BodyType = (BodyType)Enum.Parse(typeof(BodyType), field.Value);
                }
                else if (field.Key == "Category")
                {
                    m_categories.Add(field.Value);
                }
            }
        }

        /// <summary>The stored values of a property, for search filters.</summary>
        internal IEnumerable<string> ValuesOf(string propertyName)
        {
            foreach (KeyValuePair<string, string> field in GetFields())
            {
                if (field.Key == propertyName)
                {
                    yield return field.Value;
                }
            }
        }
    }

    public class MimeContent
    {
        public MimeContent()
        {
        }

        public byte[] Content { get; set; }
    }

    public class ExtendedPropertyDefinition
    {
        internal readonly string Key;
        internal readonly MapiPropertyType Type;

        public ExtendedPropertyDefinition(int tag, MapiPropertyType mapiType)
        {
            Key = "0x" + tag.ToString("X4") + "." + mapiType;
            Type = mapiType;
        }

        internal object Convert(object value)
        {
            return Type == MapiPropertyType.SystemTime
                ? (object)System.Convert.ToDateTime(value, CultureInfo.InvariantCulture)
                : System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A message: n.eml holds its MIME content as given, n.properties the rest (read, extended properties, and subject, from and date read from the MIME).</summary>
    public class EmailMessage : Item
    {
        private readonly SortedDictionary<string, object> m_extended = new SortedDictionary<string, object>();

        public EmailMessage(ExchangeService service) : base(service)
        {
        }

        public MimeContent MimeContent { get; set; }
        public bool IsRead { get; set; }

        public void SetExtendedProperty(ExtendedPropertyDefinition extendedPropertyDefinition, object value)
        {
            m_extended[extendedPropertyDefinition.Key] = extendedPropertyDefinition.Convert(value);
        }

        internal override string Extension
        {
            get { return ".eml"; }
        }

        internal override WellKnownFolderName DefaultFolder
        {
            get { return WellKnownFolderName.Drafts; }
        }

        internal override void WriteFiles(string file)
        {
            byte[] mime = MimeContent != null && MimeContent.Content != null ? MimeContent.Content : new byte[0];
            List<KeyValuePair<string, string>> header = new List<KeyValuePair<string, string>>();
            if (mime.Length > 0)
            {
                MimeMessage message = MimeMessage.Load(new MemoryStream(mime));
                Subject = message.Subject ?? Subject;
                Fields.Add(header, "From", message.From.ToString());
                if (message.Date != DateTimeOffset.MinValue)
                {
                    Fields.Add(header, "Date", message.Date.ToString("yyyy-MM-dd HH:mm:ss zzz", CultureInfo.InvariantCulture));
                }
            }
            File.WriteAllBytes(file, mime);
            List<KeyValuePair<string, string>> fields = GetFields();
            fields.AddRange(header);
            Fields.WriteFile(PropertiesFile(file), fields);
        }

        internal override void ReadFiles(string file)
        {
            MimeContent = new MimeContent();
            MimeContent.Content = File.ReadAllBytes(file);
            string properties = PropertiesFile(file);
            SetFields(File.Exists(properties) ? Fields.ReadFile(properties) : new List<KeyValuePair<string, string>>());
        }

        internal override List<KeyValuePair<string, string>> GetFields()
        {
            List<KeyValuePair<string, string>> fields = base.GetFields();
            foreach (KeyValuePair<string, object> property in m_extended)
            {
                Fields.Add(fields, "ExtendedProperty." + property.Key, Fields.ToText(property.Value));
            }
            return fields;
        }

        internal override void SetFields(List<KeyValuePair<string, string>> fields)
        {
            base.SetFields(fields);
            m_extended.Clear();
            foreach (KeyValuePair<string, string> field in fields)
            {
                if (field.Key.StartsWith("ExtendedProperty.", StringComparison.Ordinal))
                {
                    string key = field.Key.Substring("ExtendedProperty.".Length);
                    Type type = key.EndsWith(".SystemTime", StringComparison.Ordinal) ? typeof(DateTime) : typeof(int);
                    m_extended[key] = Fields.FromText(type, field.Value);
                }
            }
        }
    }

    public class Task : Item
    {
        public Task(ExchangeService service) : base(service)
        {
        }

        public DateTime? StartDate { get; set; }
        public DateTime? DueDate { get; set; }
        public TaskStatus Status { get; set; }
        public double PercentComplete { get; set; }

        internal override string Extension
        {
            get { return ".task"; }
        }

        internal override WellKnownFolderName DefaultFolder
        {
            get { return WellKnownFolderName.Tasks; }
        }

        internal override void Validate()
        {
            if (PercentComplete < 0 || PercentComplete > 100)
            {
                throw new InvalidOperationException("PercentComplete must be between 0 and 100.");
            }
        }
    }

    /// <summary>The stand-in's readable item files: one "Key: value" line per field, \ and line breaks escaped.</summary>
    internal static class Fields
    {
        internal static void Add(List<KeyValuePair<string, string>> fields, string key, string value)
        {
            fields.Add(new KeyValuePair<string, string>(key, value ?? ""));
        }

        internal static void WriteFile(string path, List<KeyValuePair<string, string>> fields)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> field in fields)
            {
                string value = field.Value.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
                text.Append(field.Key).Append(": ").Append(value).Append('\n');
            }
            File.WriteAllText(path, text.ToString(), new UTF8Encoding(false));
        }

        internal static List<KeyValuePair<string, string>> ReadFile(string path)
        {
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                int colon = line.IndexOf(": ", StringComparison.Ordinal);
                if (colon <= 0)
                {
                    continue;
                }
                StringBuilder value = new StringBuilder();
                string raw = line.Substring(colon + 2);
                for (int i = 0; i < raw.Length; i++)
                {
                    char c = raw[i];
                    if (c == '\\' && i + 1 < raw.Length)
                    {
                        char next = raw[++i];
                        c = next == 'n' ? '\n' : next == 'r' ? '\r' : next;
                    }
                    value.Append(c);
                }
                fields.Add(new KeyValuePair<string, string>(line.Substring(0, colon), value.ToString()));
            }
            return fields;
        }

        /// <summary>Adds every set public scalar property (text, number, yes/no, date, enumeration), base class first.</summary>
        internal static void AddScalars(object obj, List<KeyValuePair<string, string>> fields)
        {
            List<Type> types = new List<Type>();
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                types.Insert(0, type);
            }
            List<PropertyInfo> properties = new List<PropertyInfo>();
            foreach (Type type in types)
            {
                properties.AddRange(type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly));
            }
            foreach (PropertyInfo property in properties)
            {
                if (property.GetSetMethod() == null || !IsScalar(property.PropertyType))
                {
                    continue;
                }
                object value = property.GetValue(obj, null);
                if (value != null && !(value is DateTime && (DateTime)value == DateTime.MinValue))
                {
                    Add(fields, property.Name, ToText(value));
                }
            }
        }

        internal static bool SetScalar(object obj, string key, string value)
        {
            PropertyInfo property = obj.GetType().GetProperty(key, BindingFlags.Public | BindingFlags.Instance);
            if (property == null || property.GetSetMethod() == null || !IsScalar(property.PropertyType))
            {
                return false;
            }
            property.SetValue(obj, FromText(property.PropertyType, value), null);
            return true;
        }

        private static bool IsScalar(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type == typeof(string) || type.IsPrimitive || type.IsEnum || type == typeof(DateTime);
        }

        internal static string ToText(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            }
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        internal static object FromText(Type type, string text)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(DateTime))
            {
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}

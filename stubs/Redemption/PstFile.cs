// Stand-in for the Redemption COM classes (Redemption namespace): reads and writes the PST text file described in FORMAT.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Redemption
{
    /// <summary>
    /// Stores are kept in a tab-separated UTF-8 text file of STORE, FOLDER, ITEM, P, A and END
    /// lines, with folders numbered from 1 in depth-first order and parent 0 for the root. This is
    /// not the binary PST format that Redemption writes through MAPI.
    /// </summary>
    internal static class PstFile
    {
        internal const string Header = "PST-STAND-IN\t1";
        internal const string IpmRootName = "Top of Personal Folders";
        internal const string DateFormat = "yyyy-MM-ddTHH:mm:ss.fff";

        internal static string DefaultFolderName(rdoDefaultFolders folderType)
        {
            switch (folderType)
            {
                case rdoDefaultFolders.olFolderDeletedItems: return "Deleted Items";
                case rdoDefaultFolders.olFolderOutbox: return "Outbox";
                case rdoDefaultFolders.olFolderSentMail: return "Sent Items";
                case rdoDefaultFolders.olFolderInbox: return "Inbox";
                case rdoDefaultFolders.olFolderCalendar: return "Calendar";
                case rdoDefaultFolders.olFolderContacts: return "Contacts";
                case rdoDefaultFolders.olFolderJournal: return "Journal";
                case rdoDefaultFolders.olFolderNotes: return "Notes";
                case rdoDefaultFolders.olFolderTasks: return "Tasks";
                default: return "Drafts";
            }
        }

        /// <summary>The default item class of a folder made with type: an rdoDefaultFolders value, an "IPF.*" class or null.</summary>
        internal static string MessageClassOfFolder(object type)
        {
            if (type == null)
            {
                return "IPM.Note";
            }
            if (type is string)
            {
                string folderClass = (string)type;
                return folderClass.StartsWith("IPF.", StringComparison.OrdinalIgnoreCase) ? "IPM." + folderClass.Substring(4) : "IPM.Note";
            }
            switch ((rdoDefaultFolders)Convert.ToInt32(type))
            {
                case rdoDefaultFolders.olFolderCalendar: return "IPM.Appointment";
                case rdoDefaultFolders.olFolderContacts: return "IPM.Contact";
                case rdoDefaultFolders.olFolderTasks: return "IPM.Task";
                case rdoDefaultFolders.olFolderJournal: return "IPM.Activity";
                case rdoDefaultFolders.olFolderNotes: return "IPM.StickyNote";
                default: return "IPM.Note";
            }
        }

        /// <summary>The message class of an item made with type: a message class or an rdoItemType value.</summary>
        internal static string MessageClassOfItem(object type)
        {
            if (type is string)
            {
                return (string)type;
            }
            // Item types other than appointment, contact and task, such as posts and distribution
            // lists, get IPM.Note in this stub, whereas Redemption gives them their own message
            // class.
            switch ((rdoItemType)Convert.ToInt32(type))
            {
                case rdoItemType.olAppointmentItem: return "IPM.Appointment";
                case rdoItemType.olContactItem: return "IPM.Contact";
                case rdoItemType.olTaskItem: return "IPM.Task";
                default: return "IPM.Note";
            }
        }

        /// <summary>Writes the whole store: a temporary file first, then moved over the PST.</summary>
        internal static void Write(RDOPstStore store)
        {
            StringBuilder text = new StringBuilder();
            text.Append(Header).Append('\n');
            text.Append("STORE\t").Append(escape(store.Name)).Append('\n');
            List<RDOFolder> folders = new List<RDOFolder>();
            collect(store.RootFolder, folders);
            foreach (RDOFolder folder in folders)
            {
                text.Append("FOLDER\t").Append(folders.IndexOf(folder) + 1).Append('\t')
                    .Append(folder.Parent == null ? 0 : folders.IndexOf(folder.Parent) + 1).Append('\t')
                    .Append(escape(folder.DefaultMessageClass)).Append('\t').Append(escape(folder.Name)).Append('\n');
            }
            for (int i = 0; i < folders.Count; i++)
            {
                foreach (RDOMail item in folders[i].Items)
                {
                    record(item, i + 1, text);
                }
            }
            string directory = Path.GetDirectoryName(store.PstPath);
            Directory.CreateDirectory(directory);
            string temporary = store.PstPath + ".tmp";
            File.WriteAllText(temporary, text.ToString(), new UTF8Encoding(false));
            if (File.Exists(store.PstPath))
            {
                File.Delete(store.PstPath);
            }
            File.Move(temporary, store.PstPath);
        }

        /// <summary>Adds the record of a newly saved item at the end of the file.</summary>
        internal static void Append(RDOPstStore store, RDOMail item)
        {
            List<RDOFolder> folders = new List<RDOFolder>();
            collect(store.RootFolder, folders);
            StringBuilder text = new StringBuilder();
            record(item, folders.IndexOf(item.Parent) + 1, text);
            File.AppendAllText(store.PstPath, text.ToString(), new UTF8Encoding(false));
        }

        private static void record(RDOMail item, int folderNumber, StringBuilder text)
        {
            text.Append("ITEM\t").Append(folderNumber).Append('\t').Append(escape(item.EntryID)).Append('\n');
            foreach (KeyValuePair<string, string> property in item.Properties)
            {
                text.Append("P\t").Append(escape(property.Key)).Append('\t').Append(escape(property.Value)).Append('\n');
            }
            foreach (RDOAttachment attachment in item.Attachments)
            {
                text.Append("A\t").Append(escape(attachment.FileName)).Append('\t').Append(Convert.ToBase64String(attachment.Data)).Append('\n');
            }
            text.Append("END\n");
        }

        /// <summary>Reads the store's file into its folders and items.</summary>
        internal static void Read(RDOPstStore store)
        {
            // The whole file is parsed into memory at once, and any file not headed by this stub's
            // own header line is refused, so a real PST file cannot be opened here.
            string[] lines = File.ReadAllText(store.PstPath, Encoding.UTF8).Split('\n');
            if (lines[0].TrimEnd('\r') != Header)
            {
                throw new InvalidDataException("'" + store.PstPath + "' is not a PST file of this program.");
            }
            List<RDOFolder> folders = new List<RDOFolder>();
            RDOMail item = null;
            for (int n = 1; n < lines.Length; n++)
            {
                string line = lines[n].TrimEnd('\r');
                if (line.Length == 0)
                {
                    continue;
                }
                string[] fields = line.Split('\t');
                switch (fields[0])
                {
                    case "STORE":
                        store.Name = unescape(fields[1]);
                        break;
                    case "FOLDER":
                        int parentIndex = int.Parse(fields[2], CultureInfo.InvariantCulture);
                        RDOFolder parent = parentIndex == 0 ? null : folders[parentIndex - 1];
                        RDOFolder folder = new RDOFolder(store, parent, unescape(fields[4]), unescape(fields[3]));
                        folders.Add(folder);
                        if (parent == null)
                        {
                            store.RootFolder = folder;
                        }
                        else
                        {
                            parent.Folders.attach(folder);
                        }
                        break;
                    case "ITEM":
                        item = null;
                        RDOFolder owner = folders[int.Parse(fields[1], CultureInfo.InvariantCulture) - 1];
                        Dictionary<string, string> properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        int end = n + 1;
                        for (; end < lines.Length && lines[end].TrimEnd('\r') != "END"; end++)
                        {
                            string[] property = lines[end].TrimEnd('\r').Split('\t');
                            if (property[0] == "P")
                            {
                                properties[unescape(property[1])] = unescape(property[2]);
                            }
                        }
                        string messageClass;
                        item = RDOMail.create(properties.TryGetValue("MessageClass", out messageClass) ? messageClass : "IPM.Note");
                        foreach (KeyValuePair<string, string> property in properties)
                        {
                            item.Properties[property.Key] = property.Value;
                        }
                        item.EntryID = unescape(fields[2]);
                        item.Parent = owner;
                        owner.Items.attach(item);
                        break;
                    case "A":
                        item.Attachments.attach(new RDOAttachment { FileName = unescape(fields[1]), Data = Convert.FromBase64String(fields[2]) });
                        break;
                    case "P":
                    case "END":
                        break;
                    default:
                        throw new InvalidDataException("Line " + (n + 1) + " of '" + store.PstPath + "' is not understood.");
                }
            }
            if (store.RootFolder == null || store.RootFolder.Folders.Item(IpmRootName) == null)
            {
                throw new InvalidDataException("'" + store.PstPath + "' has no '" + IpmRootName + "' folder.");
            }
        }

        private static void collect(RDOFolder folder, List<RDOFolder> folders)
        {
            folders.Add(folder);
            foreach (RDOFolder child in folder.Folders)
            {
                collect(child, folders);
            }
        }

        private static string escape(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string unescape(string value)
        {
            StringBuilder text = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length)
                {
                    char next = value[++i];
                    text.Append(next == 't' ? '\t' : next == 'r' ? '\r' : next == 'n' ? '\n' : next);
                }
                else
                {
                    text.Append(value[i]);
                }
            }
            return text.ToString();
        }
    }
}

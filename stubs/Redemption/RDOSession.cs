// Stand-in for the Redemption COM classes (Redemption namespace): sessions, PST stores and folders; a PST is a plain text file (FORMAT.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Redemption
{
    /// <summary>The well-known folders of a store (the usual folder constant values).</summary>
    public enum rdoDefaultFolders
    {
        olFolderDeletedItems = 3,
        olFolderOutbox = 4,
        olFolderSentMail = 5,
        olFolderInbox = 6,
        olFolderCalendar = 9,
        olFolderContacts = 10,
        olFolderJournal = 11,
        olFolderNotes = 12,
        olFolderTasks = 13,
        olFolderDrafts = 16
    }

    /// <summary>The kinds of item RDOItems.Add makes.</summary>
    public enum rdoItemType
    {
        olMailItem = 0,
        olAppointmentItem = 1,
        olContactItem = 2,
        olTaskItem = 3
    }

    /// <summary>A session holding the PST stores opened in it.</summary>
    public class RDOSession
    {
        private readonly RDOStores m_stores = new RDOStores();

        public RDOStores Stores
        {
            get { return m_stores; }
        }

        public bool LoggedOn
        {
            get { return m_stores.Count > 0; }
        }

        /// <summary>Opens the PST at <paramref name="path"/>, creating it when there is none, and makes it the default store.</summary>
        public RDOPstStore LogonPstStore(string path, int format = 1, string displayName = "", string password = "", int encryption = 0)
        {
            RDOPstStore store = m_stores.AddPSTStore(path, format, displayName);
            m_stores.DefaultStore = store;
            return store;
        }

        public RDOFolder GetDefaultFolder(rdoDefaultFolders folderType)
        {
            if (m_stores.DefaultStore == null)
            {
                throw new InvalidOperationException("The session is not logged on to a store.");
            }
            return m_stores.DefaultStore.GetDefaultFolder(folderType);
        }

        /// <summary>Writes every store and closes them.</summary>
        public void Logoff()
        {
            foreach (RDOStore store in m_stores)
            {
                store.flush();
            }
            m_stores.clear();
        }
    }

    /// <summary>The stores of a session.</summary>
    public class RDOStores : IEnumerable<RDOStore>
    {
        private readonly List<RDOStore> m_list = new List<RDOStore>();

        public int Count
        {
            get { return m_list.Count; }
        }

        public RDOStore DefaultStore { get; set; }

        /// <summary>A store by 1-based position or by name; null when there is none.</summary>
        public RDOStore Item(object index)
        {
            if (index is string)
            {
                return m_list.Find(s => string.Equals(s.Name, (string)index, StringComparison.OrdinalIgnoreCase));
            }
            int i = Convert.ToInt32(index);
            return i >= 1 && i <= m_list.Count ? m_list[i - 1] : null;
        }

        /// <summary>Opens the PST at <paramref name="path"/> (created when missing) and adds it to the session.</summary>
        public RDOPstStore AddPSTStore(string path, int format = 1, string displayName = "")
        {
            string fullPath = Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
            foreach (RDOStore open in m_list)
            {
                RDOPstStore pst = open as RDOPstStore;
                if (pst != null && pst.PstPath == fullPath)
                {
                    return pst;
                }
            }
            RDOPstStore store = new RDOPstStore(fullPath, displayName);
            m_list.Add(store);
            if (DefaultStore == null)
            {
                DefaultStore = store;
            }
            return store;
        }

        public IEnumerator<RDOStore> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal void clear()
        {
            m_list.Clear();
            DefaultStore = null;
        }
    }

    /// <summary>A message store: a root folder holding the IPM root ("Top of Personal Folders") and its folders.</summary>
    public abstract class RDOStore
    {
        public string Name { get; set; }

        public RDOFolder RootFolder { get; internal set; }

        /// <summary>The folder the user sees as the top of the store.</summary>
        public RDOFolder IPMRootFolder
        {
            get { return RootFolder.Folders.Item(PstFile.IpmRootName); }
        }

        /// <summary>The well-known folder under the IPM root, made (and written) when it is not there yet.</summary>
        public RDOFolder GetDefaultFolder(rdoDefaultFolders folderType)
        {
            string name = PstFile.DefaultFolderName(folderType);
            RDOFolder folder = IPMRootFolder.Folders.Item(name);
            return folder ?? IPMRootFolder.Folders.Add(name, folderType);
        }

        internal abstract void flush();

        internal abstract void append(RDOMail item);
    }

    /// <summary>A PST store kept as a plain text file at <see cref="PstPath"/>.</summary>
    public class RDOPstStore : RDOStore
    {
        internal RDOPstStore(string fullPath, string displayName)
        {
            PstPath = fullPath;
            if (File.Exists(fullPath))
            {
                PstFile.Read(this);
            }
            else
            {
                Name = string.IsNullOrEmpty(displayName) ? Path.GetFileNameWithoutExtension(fullPath) : displayName;
                RootFolder = new RDOFolder(this, null, "", "IPM.Note");
                RDOFolder ipm = new RDOFolder(this, RootFolder, PstFile.IpmRootName, "IPM.Note");
                RootFolder.Folders.attach(ipm);
                ipm.Folders.attach(new RDOFolder(this, ipm, PstFile.DefaultFolderName(rdoDefaultFolders.olFolderDeletedItems), "IPM.Note"));
                flush();
            }
        }

        public string PstPath { get; private set; }

        internal override void flush()
        {
            lock (this)
            {
                PstFile.Write(this);
            }
        }

        internal override void append(RDOMail item)
        {
            lock (this)
            {
                PstFile.Append(this, item);
            }
        }
    }

    /// <summary>A folder: its sub-folders and its items.</summary>
    public class RDOFolder
    {
        private string m_name;

        internal RDOFolder(RDOStore store, RDOFolder parent, string name, string defaultMessageClass)
        {
            Store = store;
            Parent = parent;
            m_name = name;
            DefaultMessageClass = defaultMessageClass;
            Folders = new RDOFolders(this);
            Items = new RDOItems(this);
        }

        /// <summary>The folder name; setting it renames the folder in the file.</summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; Store.flush(); }
        }

        /// <summary>The message class of the items Items.Add makes when given no type, such as "IPM.Note" or "IPM.Appointment".</summary>
        public string DefaultMessageClass { get; internal set; }

        public RDOFolders Folders { get; private set; }

        public RDOItems Items { get; private set; }

        /// <summary>The folder holding this one; null for the root folder.</summary>
        public RDOFolder Parent { get; private set; }

        public RDOStore Store { get; private set; }

        /// <summary>The path from the store: "\\Store name\\Inbox\\Sub".</summary>
        public string FolderPath
        {
            get { return Parent == null ? "\\\\" + Store.Name : (Parent.Parent == null ? Parent.FolderPath : Parent.FolderPath + "\\" + m_name); }
        }
    }

    /// <summary>The sub-folders of a folder.</summary>
    public class RDOFolders : IEnumerable<RDOFolder>
    {
        private readonly RDOFolder m_owner;
        private readonly List<RDOFolder> m_list = new List<RDOFolder>();

        internal RDOFolders(RDOFolder owner)
        {
            m_owner = owner;
        }

        public int Count
        {
            get { return m_list.Count; }
        }

        /// <summary>A sub-folder by 1-based position or by name (ignoring case); null when there is none.</summary>
        public RDOFolder Item(object index)
        {
            if (index is string)
            {
                return m_list.Find(f => string.Equals(f.Name, (string)index, StringComparison.OrdinalIgnoreCase));
            }
            int i = Convert.ToInt32(index);
            return i >= 1 && i <= m_list.Count ? m_list[i - 1] : null;
        }

        /// <summary>
        /// Makes a sub-folder and writes the store. <paramref name="type"/> is an rdoDefaultFolders value (olFolderCalendar
        /// makes a calendar folder, ...), a folder class such as "IPF.Appointment", or null for a mail folder.
        /// A name already used under this folder throws.
        /// </summary>
        public RDOFolder Add(string name, object type = null)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("A folder needs a name.");
            }
            if (Item(name) != null)
            {
                throw new InvalidOperationException("A folder named '" + name + "' already exists in '" + m_owner.Name + "'.");
            }
            RDOFolder folder = new RDOFolder(m_owner.Store, m_owner, name, PstFile.MessageClassOfFolder(type));
            m_list.Add(folder);
            m_owner.Store.flush();
            return folder;
        }

        /// <summary>Removes the sub-folder at a 1-based position with everything in it, and writes the store.</summary>
        public void Remove(int index)
        {
            m_list.RemoveAt(index - 1);
            m_owner.Store.flush();
        }

        public IEnumerator<RDOFolder> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal void attach(RDOFolder folder)
        {
            m_list.Add(folder);
        }
    }

    /// <summary>The saved items of a folder.</summary>
    public class RDOItems : IEnumerable<RDOMail>
    {
        private readonly RDOFolder m_owner;
        private readonly List<RDOMail> m_list = new List<RDOMail>();

        internal RDOItems(RDOFolder owner)
        {
            m_owner = owner;
        }

        public int Count
        {
            get { return m_list.Count; }
        }

        /// <summary>The item at a 1-based position; null when there is none.</summary>
        public RDOMail Item(int index)
        {
            return index >= 1 && index <= m_list.Count ? m_list[index - 1] : null;
        }

        /// <summary>
        /// Makes a new item in this folder, kept only once its Save is called. <paramref name="type"/> is a message class
        /// ("IPM.Note", "IPM.Appointment", "IPM.Contact", "IPM.Task"), an rdoItemType, or null for the folder's default.
        /// Cast the result to RDOAppointmentItem, RDOContactItem or RDOTaskItem as made.
        /// </summary>
        public RDOMail Add(object type = null)
        {
            string messageClass = type == null ? m_owner.DefaultMessageClass : PstFile.MessageClassOfItem(type);
            RDOMail item = RDOMail.create(messageClass);
            item.Parent = m_owner;
            item.EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
            return item;
        }

        /// <summary>Removes the item at a 1-based position and writes the store.</summary>
        public void Remove(int index)
        {
            m_list.RemoveAt(index - 1);
            m_owner.Store.flush();
        }

        public IEnumerator<RDOMail> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal bool contains(RDOMail item)
        {
            return m_list.Contains(item);
        }

        internal void attach(RDOMail item)
        {
            m_list.Add(item);
        }
    }
}

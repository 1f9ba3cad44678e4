// Stand-in for the Exchange Web Services Managed API (folders, ids, search filters, views): a plain working replacement, see README.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum WellKnownFolderName
    {
        MsgFolderRoot, Inbox, SentItems, Drafts, DeletedItems, JunkEmail, Calendar, Contacts, Tasks,
        ArchiveRoot, ArchiveMsgFolderRoot, ArchiveDeletedItems
    }

    /// <summary>A well-known folder of the session's mailbox, or a folder by its path under the server folder.</summary>
    public class FolderId
    {
        internal readonly string UniqueId;
        internal readonly WellKnownFolderName WellKnownName;

        internal FolderId(string uniqueId)
        {
            UniqueId = uniqueId;
        }

        internal FolderId(WellKnownFolderName folderName)
        {
            WellKnownName = folderName;
        }

        public static implicit operator FolderId(WellKnownFolderName folderName)
        {
            return new FolderId(folderName);
        }

        public override string ToString()
        {
            return UniqueId ?? WellKnownName.ToString();
        }
    }

    public class Folder
    {
        private readonly ExchangeService m_service;

        public Folder(ExchangeService service)
        {
            m_service = service;
        }

        public FolderId Id { get; private set; }
        public string DisplayName { get; set; }
        public string FolderClass { get; set; }

        public static Folder Bind(ExchangeService service, WellKnownFolderName name)
        {
            lock (ExchangeStore.Sync)
            {
                return Open(service, service.FolderPath(name));
            }
        }

        /// <summary>Creates the folder under the parent; refuses a name a sibling already has.</summary>
        public void Save(FolderId parentFolderId)
        {
            if (Id != null)
            {
                throw new InvalidOperationException("This folder already has an ID; it has been saved.");
            }
            if (string.IsNullOrEmpty(DisplayName))
            {
                throw new InvalidOperationException("The folder's DisplayName must be set.");
            }
            lock (ExchangeStore.Sync)
            {
                string parent = m_service.FolderPath(parentFolderId);
                foreach (string sub in ExchangeStore.SubFolders(parent))
                {
                    if (string.Equals(Open(m_service, sub).DisplayName, DisplayName, StringComparison.OrdinalIgnoreCase))
                    {
                        // A clash throws InvalidOperationException here. In EWS the server refuses
                        // the request with the ErrorFolderExists code, and the call throws
                        // ServiceResponseException.
                        throw new InvalidOperationException("A folder with the specified name already exists.");
                    }
                }
                string dir = Path.Combine(parent, ExchangeStore.EscapeName(DisplayName));
                Directory.CreateDirectory(dir);
                ExchangeStore.WriteFolderFile(dir, DisplayName, FolderClass);
                Id = new FolderId(ExchangeStore.UniqueId(dir));
            }
        }

        internal static Folder Open(ExchangeService service, string dir)
        {
            Folder folder = new Folder(service);
            folder.Id = new FolderId(ExchangeStore.UniqueId(dir));
            folder.DisplayName = Path.GetFileName(dir);
            string file = Path.Combine(dir, ExchangeStore.FolderFile);
            if (File.Exists(file))
            {
                foreach (KeyValuePair<string, string> field in Fields.ReadFile(file))
                {
                    if (field.Key == "DisplayName")
                    {
                        folder.DisplayName = field.Value;
                    }
                    else if (field.Key == "FolderClass")
                    {
                        folder.FolderClass = field.Value;
                    }
                }
            }
            return folder;
        }

        internal IEnumerable<string> ValuesOf(string propertyName)
        {
            return propertyName == "DisplayName" ? new[] { DisplayName } : new string[0];
        }
    }

    /// <summary>A property searched by a filter; its name is the key the stand-in stores it under.</summary>
    public class PropertyDefinition
    {
        internal readonly string Name;

        internal PropertyDefinition(string name)
        {
            Name = name;
        }
    }

    public static class FolderSchema
    {
        public static readonly PropertyDefinition DisplayName = new PropertyDefinition("DisplayName");
    }

    public static class ContactSchema
    {
        public static readonly PropertyDefinition GivenName = new PropertyDefinition("GivenName");
        public static readonly PropertyDefinition NickName = new PropertyDefinition("NickName");
        public static readonly PropertyDefinition MiddleName = new PropertyDefinition("MiddleName");
        public static readonly PropertyDefinition Surname = new PropertyDefinition("Surname");
    }

    public enum LogicalOperator { And, Or }

    public abstract class SearchFilter
    {
        internal abstract bool Matches(Func<string, IEnumerable<string>> valuesOf);

        /// <summary>True when a value of the property contains the text, ignoring case.</summary>
        public class ContainsSubstring : SearchFilter
        {
            private readonly PropertyDefinition m_property;
            private readonly string m_value;

            public ContainsSubstring(PropertyDefinition propertyDefinition, string value)
            {
                m_property = propertyDefinition;
                m_value = value ?? "";
            }

            internal override bool Matches(Func<string, IEnumerable<string>> valuesOf)
            {
                foreach (string value in valuesOf(m_property.Name))
                {
                    if (value != null && value.IndexOf(m_value, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public class SearchFilterCollection : SearchFilter
        {
            private readonly LogicalOperator m_operator;
            private readonly List<SearchFilter> m_filters;

            public SearchFilterCollection(LogicalOperator logicalOperator, params SearchFilter[] searchFilters)
            {
                m_operator = logicalOperator;
                m_filters = new List<SearchFilter>(searchFilters);
            }

            internal override bool Matches(Func<string, IEnumerable<string>> valuesOf)
            {
                if (m_filters.Count == 0)
                {
                    return true;
                }
                foreach (SearchFilter filter in m_filters)
                {
                    bool match = filter.Matches(valuesOf);
                    if (m_operator == LogicalOperator.Or && match)
                    {
                        return true;
                    }
                    if (m_operator == LogicalOperator.And && !match)
                    {
                        return false;
                    }
                }
                return m_operator == LogicalOperator.And;
            }
        }
    }

    public class FolderView
    {
        internal readonly int PageSize;

        public FolderView(int pageSize)
        {
            PageSize = pageSize;
        }
    }

    public class ItemView
    {
        internal readonly int PageSize;

        public ItemView(int pageSize)
        {
            PageSize = pageSize;
        }
    }

    public class FindFoldersResults
    {
        private readonly Collection<Folder> m_folders = new Collection<Folder>();

        public Collection<Folder> Folders
        {
            get { return m_folders; }
        }
    }

    public class FindItemsResults<TItem> where TItem : Item
    {
        private readonly Collection<TItem> m_items = new Collection<TItem>();

        public Collection<TItem> Items
        {
            get { return m_items; }
        }
    }
}

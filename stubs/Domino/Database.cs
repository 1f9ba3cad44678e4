// Stand-in for the Lotus Notes/Domino COM classes (Domino namespace): a plain working replacement, see README.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Domino
{
    public interface IDatabase
    {
        object Views { get; }
        NotesDocument GetDocumentByID(string noteId);
    }

    public interface IView
    {
        string Name { get; }
        bool IsFolder { get; }
        NotesViewEntryCollection AllEntries { get; }
        NotesDocument GetFirstDocument();
        NotesDocument GetNextDocument(NotesDocument document);
    }

    /// <summary>An NSF file (see FORMAT.md), read whole when opened and written whole by NotesDocument.Save.</summary>
    public class NotesDatabase : IDatabase
    {
        private readonly NotesSession m_session;
        internal readonly string FullPath;
        internal string ReplicaID = "";
        internal string Title = "";
        internal readonly List<NotesView> ViewList = new List<NotesView>();
        internal readonly List<NotesDocument> Documents = new List<NotesDocument>();

        internal NotesDatabase(NotesSession session, string fullPath, string filePath)
        {
            m_session = session;
            FullPath = fullPath;
            FilePath = filePath;
            NsfFile.Read(this);
        }

        public NotesSession Parent { get { return m_session; } }

        public string FileName { get { return Path.GetFileName(FullPath); } }

        /// <summary>The path relative to the server folder ("mail\jdoe.nsf"), or the full path of a local file.</summary>
        public string FilePath { get; private set; }

        public object Views { get { return ViewList.Cast<object>().ToArray(); } }

        /// <summary>The view or folder of that name or alias (no case), or null.</summary>
        public NotesView GetView(string name)
        {
            return ViewList.FirstOrDefault(v => v.Names.Any(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)));
        }

        public NotesDocument GetDocumentByID(string noteId)
        {
            string wanted = (noteId ?? "").Trim().TrimStart('0');
            return Documents.FirstOrDefault(d => string.Equals(d.NoteID.TrimStart('0'), wanted, StringComparison.OrdinalIgnoreCase));
        }

        public override string ToString()
        {
            return FilePath;
        }
    }

    public class NotesView : IView
    {
        internal readonly List<string> Names;
        internal readonly List<NotesDocument> Entries = new List<NotesDocument>();

        internal NotesView(List<string> names, bool isFolder)
        {
            Names = names;
            IsFolder = isFolder;
        }

        /// <summary>The full name; folder levels are separated by '\'.</summary>
        public string Name { get { return Names[0]; } }

        public bool IsFolder { get; private set; }

        public NotesViewEntryCollection AllEntries { get { return new NotesViewEntryCollection(Entries.Count); } }

        public NotesDocument GetFirstDocument()
        {
            return Entries.Count > 0 ? Entries[0] : null;
        }

        /// <summary>The document after the given one in this view; null at the end or when it is not in the view.</summary>
        public NotesDocument GetNextDocument(NotesDocument document)
        {
            int index = Entries.IndexOf(document);
            if (index < 0 && document != null)
                index = Entries.FindIndex(d => d.NoteID == document.NoteID);
            return index >= 0 && index + 1 < Entries.Count ? Entries[index + 1] : null;
        }
    }

    public class NotesViewEntryCollection
    {
        internal NotesViewEntryCollection(int count)
        {
            Count = count;
        }

        public int Count { get; private set; }
    }

    public class NotesDocument
    {
        private static readonly object[] Missing = { "" };
        internal readonly NotesDatabase Database;
        internal readonly List<NotesItem> ItemList = new List<NotesItem>();

        internal NotesDocument(NotesDatabase database, string noteId, string universalId)
        {
            Database = database;
            NoteID = noteId;
            UniversalID = universalId;
        }

        public string NoteID { get; private set; }

        public string UniversalID { get; private set; }

        /// <summary>Every value of the first item of that name (no case), or {""} when there is none.</summary>
        public object[] GetItemValue(string itemName)
        {
            NotesItem item = GetFirstItem(itemName);
            return item == null ? (object[])Missing.Clone() : (object[])item.Values;
        }

        public NotesItem GetFirstItem(string name)
        {
            return ItemList.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public bool HasItem(string name)
        {
            return GetFirstItem(name) != null;
        }

        public void RemoveItem(string name)
        {
            ItemList.RemoveAll(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Writes the whole database file back.</summary>
        public bool Save(bool force, bool makeResponse, bool markRead)
        {
            NsfFile.Write(Database);
            return true;
        }

        /// <summary>The attachment of that file name held by a $FILE item, or null.</summary>
        public NotesEmbeddedObject GetAttachment(string fileName)
        {
            NotesItem item = ItemList.FirstOrDefault(i => i.Kind == IT_TYPE.ATTACHMENT && string.Equals(i.FileName, fileName, StringComparison.OrdinalIgnoreCase));
            return item == null ? null : new NotesEmbeddedObject(item);
        }

        public object Items { get { return ItemList.Cast<object>().ToArray(); } }

        /// <summary>The values of $UpdatedBy.</summary>
        public object Authors { get { return GetItemValue("$UpdatedBy"); } }

        /// <summary>The values of SecretEncryptionKeys.</summary>
        public object EncryptionKeys { get { return GetItemValue("SecretEncryptionKeys"); } }

        /// <summary>0: documents here never come from a full-text search.</summary>
        public int FTSearchScore { get { return 0; } }

        public bool HasEmbedded { get { return ItemList.Any(i => i.Kind == IT_TYPE.ATTACHMENT); } }

        public bool IsDeleted { get { return !Database.Documents.Contains(this); } }

        public bool IsEncrypted { get { return HasItem("$Seal") || HasItem("$SealData"); } }

        public bool IsNewNote { get { return false; } }

        public bool IsProfile { get { return NameOfProfile.Length > 0; } }

        public bool IsResponse { get { return HasItem("$REF"); } }

        public bool IsSigned { get { return HasItem("$Signature"); } }

        public bool IsUIDocOpen { get { return false; } }

        public bool IsValid { get { return !IsDeleted; } }

        public bool SaveMessageOnSend { get { return false; } }

        public bool SentByAgent { get { return HasItem("$AssistMail"); } }

        public bool SignOnSend { get { return GetText("Sign") == "1"; } }

        public string HttpURL { get { return ""; } }

        public string Key { get { return GetText("$ProfileKey"); } }

        public string NameOfProfile { get { return GetText("$Name"); } }

        public string NotesURL { get { return "notes:///" + Database.ReplicaID + "/0/" + UniversalID; } }

        public string Signer { get { return GetText("$Signer"); } }

        public string Verifier { get { return GetText("$Signer"); } }

        /// <summary>The size in bytes of the document's item names, values and attachments.</summary>
        public int Size
        {
            get { return ItemList.Sum(i => Encoding.UTF8.GetByteCount(i.Name + i.Text) + (i.Content == null ? 0 : i.Content.Length)); }
        }

        /// <summary>The first value of each item, in item order.</summary>
        public object ColumnValues { get { return ItemList.Select(i => ((object[])i.Values)[0]).ToArray(); } }

        private string GetText(string name)
        {
            return GetItemValue(name)[0].ToString();
        }
    }
}

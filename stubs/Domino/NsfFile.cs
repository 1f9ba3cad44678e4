// Stand-in for the Lotus Notes/Domino COM classes (Domino namespace): a plain working replacement, see README.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Domino
{
    /// <summary>Reads and writes the line-oriented NSF text format described in FORMAT.md.</summary>
    internal static class NsfFile
    {
        /// <summary>
        /// Loads a database from a UTF-8 text file of keyword lines and writes it back: Read fills
        /// the views, documents and items of a NotesDatabase, where each item line belongs to the
        /// most recent doc line, and Write rebuilds every line from that in-memory state. Domino's
        /// own NSF files are a binary database format and are not read this way.
        /// </summary>
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private static readonly string[] DateFormats = { DateFormat, "yyyy-MM-dd HH:mm", "yyyy-MM-dd" };

        internal static void Read(NotesDatabase db)
        {
            NotesDocument doc = null;
            string[] lines = File.ReadAllLines(db.FullPath, Encoding.UTF8);
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n];
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;
                int space = line.IndexOf(' ');
                string keyword = space < 0 ? line : line.Substring(0, space);
                string rest = space < 0 ? "" : line.Substring(space + 1);
                try
                {
                    switch (keyword)
                    {
                        case "replica": db.ReplicaID = rest.Trim(); break;
                        case "title": db.Title = rest; break;
                        case "view":
                        case "folder":
                            db.ViewList.Add(new NotesView(rest.Split('|').Select(s => s.Trim()).ToList(), keyword == "folder"));
                            break;
                        case "doc":
                            string[] ids = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            if (ids.Length != 2 || db.GetDocumentByID(ids[0]) != null)
                                throw new FormatException("expected a new NoteID and a UniversalID");
                            doc = new NotesDocument(db, ids[0], ids[1]);
                            db.Documents.Add(doc);
                            break;
                        case "in":
                            NotesView view = db.GetView(rest.Trim());
                            if (doc == null || view == null)
                                throw new FormatException("unknown view or no document");
                            view.Entries.Add(doc);
                            break;
                        default:
                            if (doc == null)
                                throw new FormatException("item outside a document");
                            ReadItem(doc, keyword, rest);
                            break;
                    }
                }
                catch (Exception e)
                {
                    throw new FormatException(db.FullPath + " line " + (n + 1) + ": " + e.Message, e);
                }
            }
        }

        private static void ReadItem(NotesDocument doc, string keyword, string rest)
        {
            int equals = rest.IndexOf('=');
            if (equals <= 0)
                throw new FormatException("expected Name=value");
            string name = rest.Substring(0, equals);
            string value = rest.Substring(equals + 1);
            if (keyword == "file")
            {
                NotesItem attachment = new NotesItem("$FILE", IT_TYPE.ATTACHMENT);
                attachment.FileName = name;
                attachment.Content = Convert.FromBase64String(value.Trim());
                doc.ItemList.Add(attachment);
                return;
            }
            IT_TYPE kind;
            switch (keyword)
            {
                case "text": kind = IT_TYPE.TEXT; break;
                case "number": kind = IT_TYPE.NUMBERS; break;
                case "date": kind = IT_TYPE.DATETIMES; break;
                case "rich":
                case "link": kind = IT_TYPE.RICHTEXT; break;
                default: throw new FormatException("unknown keyword " + keyword);
            }
            NotesItem item = doc.GetFirstItem(name);
            if (item == null)
            {
                item = kind == IT_TYPE.RICHTEXT ? new NotesRichTextItem(name) : new NotesItem(name, kind);
                doc.ItemList.Add(item);
            }
            else if (item.Kind != kind)
            {
                throw new FormatException("item " + name + " has two kinds");
            }
            if (keyword == "rich")
                ((NotesRichTextItem)item).Paragraphs.Add(value);
            else if (keyword == "link")
                ((NotesRichTextItem)item).Doclinks.Add(ReadLink(value));
            else if (kind == IT_TYPE.NUMBERS)
                item.ValueList.Add(double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture));
            else if (kind == IT_TYPE.DATETIMES)
                item.ValueList.Add(DateTime.ParseExact(value.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None));
            else
                item.ValueList.Add(value);
        }

        private static NotesRichTextDoclink ReadLink(string value)
        {
            string[] f = value.Split(new[] { '|' }, 6);
            if (f.Length != 6)
                throw new FormatException("a link needs 6 fields: replica|viewunid|docunid|server|hotspot|comment");
            return new NotesRichTextDoclink { DBReplicaID = f[0], ViewUNID = f[1], DocUNID = f[2], ServerHint = f[3], HotSpotText = f[4], DisplayComment = f[5] };
        }

        /// <summary>
        /// Rewrites the entire file from memory on every save and drops any # comment lines; in
        /// Domino, NotesDocument.Save writes only that one note.
        /// </summary>
        internal static void Write(NotesDatabase db)
        {
            var text = new StringBuilder();
            text.Append("# NSF text file (see FORMAT.md)\n");
            if (db.ReplicaID.Length > 0)
                text.Append("replica ").Append(db.ReplicaID).Append('\n');
            if (db.Title.Length > 0)
                text.Append("title ").Append(db.Title).Append('\n');
            foreach (NotesView view in db.ViewList)
                text.Append(view.IsFolder ? "folder " : "view ").Append(string.Join("|", view.Names)).Append('\n');
            foreach (NotesDocument doc in db.Documents)
            {
                text.Append("\ndoc ").Append(doc.NoteID).Append(' ').Append(doc.UniversalID).Append('\n');
                foreach (NotesView view in db.ViewList.Where(v => v.Entries.Contains(doc)))
                    text.Append("in ").Append(view.Name).Append('\n');
                foreach (NotesItem item in doc.ItemList)
                    WriteItem(text, item);
            }
            File.WriteAllText(db.FullPath, text.ToString(), new UTF8Encoding(false));
        }

        private static void WriteItem(StringBuilder text, NotesItem item)
        {
            if (item.Kind == IT_TYPE.ATTACHMENT)
            {
                text.Append("file ").Append(item.FileName).Append('=').Append(Convert.ToBase64String(item.Content)).Append('\n');
                return;
            }
            var rich = item as NotesRichTextItem;
            if (rich != null)
            {
                foreach (string paragraph in rich.Paragraphs)
                    text.Append("rich ").Append(item.Name).Append('=').Append(paragraph).Append('\n');
                foreach (NotesRichTextDoclink l in rich.Doclinks)
                    text.Append("link ").Append(item.Name).Append('=').Append(string.Join("|", l.DBReplicaID, l.ViewUNID, l.DocUNID, l.ServerHint, l.HotSpotText, l.DisplayComment)).Append('\n');
                return;
            }
            string keyword = item.Kind == IT_TYPE.NUMBERS ? "number " : item.Kind == IT_TYPE.DATETIMES ? "date " : "text ";
            foreach (object value in item.ValueList)
            {
                string shown = value is DateTime ? ((DateTime)value).ToString(((DateTime)value).TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : DateFormat, CultureInfo.InvariantCulture)
                    : value is double ? ((double)value).ToString("R", CultureInfo.InvariantCulture) : value.ToString();
                text.Append(keyword).Append(item.Name).Append('=').Append(shown).Append('\n');
            }
        }
    }
}

// Stand-in for the Lotus Notes/Domino COM classes (Domino namespace): a plain working replacement, see README.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Domino
{
    /// <summary>One item of a document: text, number or date values, rich text, or one $FILE attachment.</summary>
    public class NotesItem
    {
        internal readonly IT_TYPE Kind;
        internal readonly List<object> ValueList = new List<object>();
        internal string FileName;
        internal byte[] Content;

        internal NotesItem(string name, IT_TYPE kind)
        {
            Name = name;
            Kind = kind;
        }

        public string Name { get; private set; }

        public IT_TYPE type { get { return Kind; } }

        /// <summary>An object[]: every value; the plain text of rich text; the file name of an attachment.</summary>
        public object Values
        {
            get
            {
                if (Kind == IT_TYPE.ATTACHMENT || Kind == IT_TYPE.RICHTEXT)
                    return new object[] { Text };
                return ValueList.Count == 0 ? new object[] { "" } : ValueList.ToArray();
            }
        }

        /// <summary>The values as text, several values separated by ";".</summary>
        public virtual string Text
        {
            get { return Kind == IT_TYPE.ATTACHMENT ? FileName : string.Join(";", ValueList.Select(v => v.ToString())); }
        }
    }

    /// <summary>Rich text: paragraphs of plain text and doclinks.</summary>
    public class NotesRichTextItem : NotesItem
    {
        internal readonly List<string> Paragraphs = new List<string>();
        internal readonly List<NotesRichTextDoclink> Doclinks = new List<NotesRichTextDoclink>();

        internal NotesRichTextItem(string name) : base(name, IT_TYPE.RICHTEXT)
        {
        }

        /// <summary>The paragraphs joined by CR LF.</summary>
        public override string Text { get { return string.Join("\r\n", Paragraphs); } }

        /// <summary>The plain text, tabs removed when asked, wrapped at lineLength characters when it is above 0.</summary>
        public string GetFormattedText(bool stripTabs, int lineLength)
        {
            var result = new StringBuilder();
            foreach (string paragraph in Paragraphs)
            {
                string line = stripTabs ? paragraph.Replace("\t", "") : paragraph;
                while (lineLength > 0 && line.Length > lineLength)
                {
                    int cut = line.LastIndexOf(' ', lineLength);
                    if (cut <= 0)
                        cut = lineLength;
                    result.Append(line.Substring(0, cut)).Append("\r\n");
                    line = line.Substring(cut).TrimStart(' ');
                }
                result.Append(line).Append("\r\n");
            }
            return result.ToString();
        }

        public NotesRichTextNavigator CreateNavigator()
        {
            return new NotesRichTextNavigator(this);
        }
    }

    /// <summary>Walks the elements of one kind: doclinks, or paragraphs (one text run each). There are no OLE objects.</summary>
    public class NotesRichTextNavigator
    {
        private readonly NotesRichTextItem m_item;
        private RT_ELEM m_kind;
        private int m_position = -1;

        internal NotesRichTextNavigator(NotesRichTextItem item)
        {
            m_item = item;
        }

        public bool FindFirstElement(RT_ELEM type)
        {
            m_kind = type;
            m_position = Elements(type).Count > 0 ? 0 : -1;
            return m_position == 0;
        }

        /// <summary>The first element: a NotesRichTextDoclink, or the paragraph text; null when there is none.</summary>
        public object GetFirstElement(RT_ELEM type)
        {
            return FindFirstElement(type) ? Elements(type)[0] : null;
        }

        /// <summary>The element occurrence places after the current one; null at the end.</summary>
        public object GetNextElement(RT_ELEM type, int occurrence)
        {
            if (type != m_kind || m_position < 0)
                m_position = -1;
            m_kind = type;
            List<object> elements = Elements(type);
            m_position += Math.Max(occurrence, 1);
            if (m_position >= elements.Count)
                return null;
            return elements[m_position];
        }

        private List<object> Elements(RT_ELEM type)
        {
            switch (type)
            {
                case RT_ELEM.RTELEM_TYPE_DOCLINK:
                    return m_item.Doclinks.Cast<object>().ToList();
                case RT_ELEM.RTELEM_TYPE_TEXTPARAGRAPH:
                case RT_ELEM.RTELEM_TYPE_TEXTRUN:
                    return m_item.Paragraphs.Cast<object>().ToList();
                default:
                    return new List<object>();
            }
        }
    }

    public class NotesRichTextDoclink
    {
        public string DBReplicaID { get; internal set; }
        public string ViewUNID { get; internal set; }
        public string DocUNID { get; internal set; }
        public string ServerHint { get; internal set; }
        public string HotSpotText { get; internal set; }
        public string DisplayComment { get; internal set; }
    }

    /// <summary>A file attachment of a $FILE item.</summary>
    public class NotesEmbeddedObject
    {
        private readonly NotesItem m_item;

        internal NotesEmbeddedObject(NotesItem item)
        {
            m_item = item;
        }

        public void ExtractFile(string fullPath)
        {
            File.WriteAllBytes(fullPath, m_item.Content);
        }
    }
}

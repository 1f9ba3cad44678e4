// Stand-in for the Chilkat mail classes (CHILKATMAILLib2 namespace): the called members, with the MIME work done by MimeKit, see README.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;

namespace CHILKATMAILLib2
{
    /// <summary>The mail object as the callers declare it.</summary>
    public interface ChilkatEmail2
    {
        string subject { get; set; }
        string Body { get; set; }
        string FromAddress { get; set; }
        DateTime LocalDate { get; set; }
        DateTime EmailDate { get; }
        int NumAttachments { get; }
        int Size { get; }
        int LoadEml(string path);
        int SaveEml(string path);
        string GetMime();
        string GetAttachmentFilename(int index);
        int SaveAttachedFile(int index, string directory);
        int DropSingleAttachment(int index);
        int AddHtmlAlternativeBody(string html);
        int AddMultipleTo(string list);
        int AddCC(string name, string address);
        int AddBcc(string name, string address);
        int AddHeaderField(string name, string value);
    }

    /// <summary>The concrete mail object: one MIME message held as a MimeKit MimeMessage.</summary>
    public class ChilkatEmail2Class : ChilkatEmail2
    {
        private MimeMessage m_message = new MimeMessage();
        private string m_text;
        private string m_html;

        public string subject
        {
            get { return m_message.Subject ?? ""; }
            set { m_message.Subject = value ?? ""; }
        }

        /// <summary>The plain-text body.</summary>
        public string Body
        {
            get { return m_message.TextBody ?? ""; }
            set { m_text = value ?? ""; rebuildBody(); }
        }

        public string FromAddress
        {
            get { MailboxAddress from = m_message.From.Mailboxes.FirstOrDefault(); return from == null ? "" : from.Address; }
            set { m_message.From.Clear(); m_message.From.Add(address("", value)); }
        }

        /// <summary>The message date in local time; DateTime.MinValue when the message has none.</summary>
        public DateTime LocalDate
        {
            get { return hasDate() ? m_message.Date.LocalDateTime : DateTime.MinValue; }
            set { m_message.Date = new DateTimeOffset(value); }
        }

        /// <summary>The message date in UTC; DateTime.MinValue when the message has none.</summary>
        public DateTime EmailDate
        {
            get { return hasDate() ? m_message.Date.UtcDateTime : DateTime.MinValue; }
        }

        public int NumAttachments
        {
            get { return attachments().Count; }
        }

        /// <summary>The size in bytes of the whole MIME text.</summary>
        public int Size
        {
            get { return mimeBytes().Length; }
        }

        /// <summary>Parses an .eml file into this object; 1 when read, 0 otherwise.</summary>
        public int LoadEml(string path)
        {
            try
            {
                m_message = MimeMessage.Load(localPath(path));
                m_text = null;
                m_html = null;
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>Writes the message as an .eml file; 1 when written.</summary>
        public int SaveEml(string path)
        {
            // Unlike Chilkat, whose methods report failure through their return value, this stub
            // lets a failed write throw and otherwise returns 1.
            File.WriteAllBytes(localPath(path), mimeBytes());
            return 1;
        }

        public string GetMime()
        {
            return Encoding.UTF8.GetString(mimeBytes());
        }

        /// <summary>The file name of attachment <paramref name="index"/> (0-based), or null.</summary>
        public string GetAttachmentFilename(int index)
        {
            List<MimeEntity> list = attachments();
            if (index < 0 || index >= list.Count)
            {
                return null;
            }
            return fileName(list[index], index);
        }

        /// <summary>Writes attachment <paramref name="index"/> as directory/name (name as GetAttachmentFilename gives it); 1 when written.</summary>
        public int SaveAttachedFile(int index, string directory)
        {
            List<MimeEntity> list = attachments();
            if (index < 0 || index >= list.Count || string.IsNullOrEmpty(directory))
            {
                return 0;
            }
            try
            {
                string dir = localPath(directory);
                Directory.CreateDirectory(dir);
                using (FileStream stream = File.Create(Path.Combine(dir, fileName(list[index], index))))
                {
                    MimePart part = list[index] as MimePart;
                    if (part != null)
                    {
                        part.Content.DecodeTo(stream);
                    }
                    else
                    {
                        ((MessagePart)list[index]).Message.WriteTo(stream);
                    }
                }
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>Removes attachment <paramref name="index"/>; the later ones move down by one.</summary>
        public int DropSingleAttachment(int index)
        {
            List<MimeEntity> list = attachments();
            if (index < 0 || index >= list.Count)
            {
                return 0;
            }
            if (m_message.Body == list[index])
            {
                m_message.Body = new TextPart("plain") { Text = "" };
                return 1;
            }
            return remove(m_message.Body as Multipart, list[index]) ? 1 : 0;
        }

        public int AddHtmlAlternativeBody(string html)
        {
            m_html = html ?? "";
            rebuildBody();
            return 1;
        }

        /// <summary>Adds every address of a comma-separated list to To.</summary>
        public int AddMultipleTo(string list)
        {
            InternetAddressList parsed;
            if (InternetAddressList.TryParse(list ?? "", out parsed))
            {
                m_message.To.AddRange(parsed);
            }
            else
            {
                foreach (string one in (list ?? "").Split(','))
                {
                    if (one.Trim().Length > 0)
                    {
                        m_message.To.Add(address("", one.Trim()));
                    }
                }
            }
            return 1;
        }

        public int AddCC(string name, string address)
        {
            m_message.Cc.Add(this.address(name, address));
            return 1;
        }

        public int AddBcc(string name, string address)
        {
            m_message.Bcc.Add(this.address(name, address));
            return 1;
        }

        /// <summary>Sets a header field, replacing one of the same name.</summary>
        public int AddHeaderField(string name, string value)
        {
            m_message.Headers[name] = value ?? "";
            return 1;
        }

        private bool hasDate()
        {
            return m_message.Headers.Contains(HeaderId.Date) && m_message.Date != DateTimeOffset.MinValue;
        }

        private byte[] mimeBytes()
        {
            if (m_message.Body == null)
            {
                m_message.Body = new TextPart("plain") { Text = "" };
            }
            using (MemoryStream stream = new MemoryStream())
            {
                m_message.WriteTo(stream);
                return stream.ToArray();
            }
        }

        /// <summary>The attachments in document order: parts marked as attachments, and named parts outside multipart/related.</summary>
        private List<MimeEntity> attachments()
        {
            List<MimeEntity> list = new List<MimeEntity>();
            collect(m_message.Body, false, list);
            return list;
        }

        private static void collect(MimeEntity entity, bool inRelated, List<MimeEntity> list)
        {
            Multipart multipart = entity as Multipart;
            if (multipart != null)
            {
                bool related = multipart.ContentType.IsMimeType("multipart", "related");
                foreach (MimeEntity child in multipart)
                {
                    collect(child, related, list);
                }
            }
            else if (entity != null && (entity.IsAttachment || (!inRelated && entity is MimePart && ((MimePart)entity).FileName != null)))
            {
                list.Add(entity);
            }
        }

        private static bool remove(Multipart multipart, MimeEntity target)
        {
            if (multipart == null)
            {
                return false;
            }
            if (multipart.Remove(target))
            {
                return true;
            }
            foreach (MimeEntity child in multipart)
            {
                if (remove(child as Multipart, target))
                {
                    return true;
                }
            }
            return false;
        }

        private static string fileName(MimeEntity entity, int index)
        {
            string name = entity is MimePart ? ((MimePart)entity).FileName : null;
            if (string.IsNullOrEmpty(name) && entity.ContentDisposition != null)
            {
                name = entity.ContentDisposition.FileName;
            }
            if (string.IsNullOrEmpty(name) && entity is MessagePart)
            {
                name = (((MessagePart)entity).Message.Subject ?? "message") + ".eml";
            }
            if (string.IsNullOrEmpty(name))
            {
                name = "attachment" + (index + 1);
            }
            // Only the last part of a name carrying a folder is kept.
            return name.Substring(Math.Max(name.LastIndexOf('/'), name.LastIndexOf('\\')) + 1);
        }

        /// <summary>Puts the text and HTML bodies set so far in front of the existing attachments.</summary>
        private void rebuildBody()
        {
            List<MimeEntity> kept = attachments();
            MimeEntity text = null;
            if (m_text != null && m_html != null)
            {
                Multipart alternative = new Multipart("alternative");
                alternative.Add(textPart("plain", m_text));
                alternative.Add(textPart("html", m_html));
                text = alternative;
            }
            else
            {
                text = m_html != null ? textPart("html", m_html) : textPart("plain", m_text ?? "");
            }
            if (kept.Count == 0)
            {
                m_message.Body = text;
                return;
            }
            Multipart mixed = new Multipart("mixed");
            mixed.Add(text);
            foreach (MimeEntity attachment in kept)
            {
                mixed.Add(attachment);
            }
            m_message.Body = mixed;
        }

        private static TextPart textPart(string subtype, string text)
        {
            TextPart part = new TextPart(subtype);
            part.SetText(Encoding.UTF8, text);
            part.ContentTransferEncoding = ContentEncoding.QuotedPrintable;
            return part;
        }

        /// <summary>A mailbox for an address; a value that is no mail address (such as a Notes name) becomes a name with an empty address.</summary>
        private MailboxAddress address(string name, string value)
        {
            MailboxAddress parsed;
            if (MailboxAddress.TryParse(value ?? "", out parsed))
            {
                if (!string.IsNullOrEmpty(name))
                {
                    parsed.Name = name;
                }
                return parsed;
            }
            return new MailboxAddress(string.IsNullOrEmpty(name) ? value ?? "" : name, "");
        }

        private static string localPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}

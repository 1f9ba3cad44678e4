// Stand-in for the Lotus Notes/Domino COM classes (Domino namespace): a plain working replacement, see README.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Domino
{
    public enum DB_TYPES { DATABASE }

    public enum RT_ELEM { RTELEM_TYPE_DOCLINK, RTELEM_TYPE_OLE, RTELEM_TYPE_TEXTPARAGRAPH, RTELEM_TYPE_TEXTRUN }

    /// <summary>The kind of an item; the member names are what NotesItem.type.ToString() gives.</summary>
    public enum IT_TYPE { TEXT, NUMBERS, DATETIMES, RICHTEXT, ATTACHMENT }

    /// <summary>A Notes session. Initialize checks the password against the Notes ID file named by
    /// the NotesIdFile setting; a Domino server is a folder under the DominoServerDirectory setting.</summary>
    public class NotesSession
    {
        private bool m_initialized;
        private string m_userName = "";

        public void Initialize(string password)
        {
            string idFile = Setting("NotesIdFile");
            if (!File.Exists(idFile))
                throw new COMException("Notes ID file not found: " + idFile, unchecked((int)0x80004005));
            string[] lines = File.ReadAllLines(idFile);
            string expected = lines.Length > 0 ? lines[0] : "";
            if (password != expected)
                throw new COMException("Wrong Notes ID password.", unchecked((int)0x80004005));
            m_userName = lines.Length > 1 ? lines[1].Trim() : "";
            m_initialized = true;
        }

        /// <summary>The common name of the ID's user ("CN=Pat Admin/O=Example" gives "Pat Admin").</summary>
        public string CommonUserName
        {
            get { CheckInitialized(); return CommonName(m_userName); }
        }

        public NotesDbDirectory GetDbDirectory(string server)
        {
            CheckInitialized();
            return new NotesDbDirectory(this, ServerFolder(server));
        }

        /// <summary>Opens a database; server "" means a local file. Returns null when the file does not
        /// exist (createOnFail is not supported: nothing is ever created).</summary>
        public NotesDatabase GetDatabase(string server, string path, bool createOnFail)
        {
            CheckInitialized();
            if (string.IsNullOrEmpty(path))
                return null;
            if (string.IsNullOrEmpty(server))
            {
                string full = Path.GetFullPath(path);
                return File.Exists(full) ? new NotesDatabase(this, full, full) : null;
            }
            string root = ServerFolder(server);
            string found = root;
            foreach (string part in path.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                found = FindEntry(found, part);
                if (found == null)
                    return null;
            }
            if (!File.Exists(found))
                return null;
            return new NotesDatabase(this, found, RelativePath(root, found));
        }

        public override string ToString()
        {
            return "NotesSession " + m_userName;
        }

        internal static string RelativePath(string root, string file)
        {
            return file.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar, '/').Replace(Path.DirectorySeparatorChar, '\\');
        }

        private void CheckInitialized()
        {
            if (!m_initialized)
                throw new COMException("Notes session is not initialized.", unchecked((int)0x80004005));
        }

        /// <summary>The folder of a server: the subfolder of DominoServerDirectory named after the server's
        /// common name ("Mail01/Example" and "CN=Mail01/O=Example" both give "Mail01"), any case.</summary>
        private static string ServerFolder(string server)
        {
            string root = Setting("DominoServerDirectory");
            string folder = Directory.Exists(root) ? FindEntry(root, CommonName(server)) : null;
            if (folder == null || !Directory.Exists(folder))
                throw new COMException("Server " + server + " not responding.", unchecked((int)0x80004005));
            return folder;
        }

        private static string CommonName(string name)
        {
            string first = (name ?? "").Split('/')[0].Trim();
            return first.StartsWith("CN=", StringComparison.OrdinalIgnoreCase) ? first.Substring(3) : first;
        }

        /// <summary>The entry of a folder whose name matches without case, or null.</summary>
        private static string FindEntry(string folder, string name)
        {
            if (!Directory.Exists(folder) || name.Length == 0)
                return null;
            return Directory.GetFileSystemEntries(folder)
                .FirstOrDefault(e => string.Equals(Path.GetFileName(e), name, StringComparison.OrdinalIgnoreCase));
        }

        private static string Setting(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrEmpty(value))
                throw new COMException("The setting " + key + " is missing.", unchecked((int)0x80004005));
            return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value));
        }
    }

    public class NotesSessionClass : NotesSession
    {
    }

    /// <summary>The databases of a server folder (every .nsf below it), walked as a cursor.</summary>
    public class NotesDbDirectory
    {
        private readonly NotesSession m_session;
        private readonly string m_folder;
        private List<string> m_files;
        private int m_position;

        internal NotesDbDirectory(NotesSession session, string folder)
        {
            m_session = session;
            m_folder = folder;
        }

        public NotesDatabase GetFirstDatabase(DB_TYPES type)
        {
            m_files = Directory.GetFiles(m_folder, "*", SearchOption.AllDirectories)
                .Where(f => f.EndsWith(".nsf", StringComparison.OrdinalIgnoreCase))
                .OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToList();
            m_position = -1;
            return GetNextDatabase();
        }

        public NotesDatabase GetNextDatabase()
        {
            if (m_files == null || m_position + 1 >= m_files.Count)
                return null;
            m_position++;
            string file = m_files[m_position];
            return new NotesDatabase(m_session, file, NotesSession.RelativePath(m_folder, file));
        }
    }
}

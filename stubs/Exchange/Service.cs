// Stand-in for the Exchange Web Services Managed API (service, credentials, Autodiscover): a plain working replacement, see README.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Exchange.WebServices.Autodiscover;

[assembly: InternalsVisibleTo("System.Management.Automation")]

namespace Microsoft.Exchange.WebServices.Autodiscover
{
    public class AutodiscoverLocalException : Exception
    {
        public AutodiscoverLocalException(string message) : base(message) { }
    }
}

namespace Microsoft.Exchange.WebServices.Data
{
    /// <summary>
    /// Only three versions are defined here, while the real ExchangeVersion enum also has later
    /// ones such as Exchange2010_SP2 and Exchange2013.
    /// </summary>
    public enum ExchangeVersion { Exchange2007_SP1, Exchange2010, Exchange2010_SP1 }

    /// <summary>
    /// Only SmtpAddress is defined here; the real ConnectingIdType also has PrincipalName and SID.
    /// </summary>
    public enum ConnectingIdType { SmtpAddress }

    public class WebCredentials
    {
        internal readonly string UserName;
        internal readonly string Password;
        internal readonly string Domain;

        public WebCredentials(string username, string password) : this(username, password, null) { }

        public WebCredentials(string username, string password, string domain)
        {
            UserName = username;
            Password = password;
            Domain = domain;
        }
    }

    public class ImpersonatedUserId
    {
        internal readonly string Id;

        public ImpersonatedUserId(ConnectingIdType idType, string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("The impersonated user ID must not be null or empty.", "id");
            }
            Id = id;
        }
    }

    /// <summary>A session with the Exchange stand-in server (a folder, see ExchangeStore).</summary>
    public class ExchangeService
    {
        private readonly ExchangeVersion m_version;

        public ExchangeService(ExchangeVersion requestedServerVersion)
        {
            // The requested version is stored but nothing in this stub reads it. The real service
            // sends it with every request as the requested server version.
            m_version = requestedServerVersion;
            Timeout = 100000;
        }

        public WebCredentials Credentials { get; set; }
        public Uri Url { get; set; }
        public int Timeout { get; set; }
        public ImpersonatedUserId ImpersonatedUserId { get; set; }

        /// <summary>Finds the service for the mailbox. The stand-in server never redirects, so the callback is not asked.</summary>
        public void AutodiscoverUrl(string emailAddress, Func<string, bool> validateRedirectionUrlCallback)
        {
            if (ExchangeStore.FindAccount(emailAddress) == null)
            {
                throw new InvalidOperationException("Autodiscover found no mailbox for the address '" + emailAddress + "'.");
            }
            if (ExchangeStore.SignIn(Credentials) == null)
            {
                throw new AutodiscoverLocalException("The Autodiscover service couldn't be located.");
            }
            // The Url is always this fixed local address, whatever the mailbox. The real call sets
            // the EWS endpoint that Autodiscover returns for the address.
            Url = new Uri("http://localhost/EWS/Exchange.asmx");
        }

        public FindFoldersResults FindFolders(FolderId parentFolderId, SearchFilter searchFilter, FolderView view)
        {
            FindFoldersResults results = new FindFoldersResults();
            lock (ExchangeStore.Sync)
            {
                string dir = FolderPath(parentFolderId);
                foreach (string sub in ExchangeStore.SubFolders(dir))
                {
                    if (results.Folders.Count >= view.PageSize)
                    {
                        break;
                    }
                    Folder folder = Folder.Open(this, sub);
                    if (searchFilter == null || searchFilter.Matches(folder.ValuesOf))
                    {
                        results.Folders.Add(folder);
                    }
                }
            }
            return results;
        }

        public FindItemsResults<Item> FindItems(WellKnownFolderName parentFolderName, SearchFilter searchFilter, ItemView view)
        {
            FindItemsResults<Item> results = new FindItemsResults<Item>();
            lock (ExchangeStore.Sync)
            {
                string dir = FolderPath(parentFolderName);
                foreach (string file in ExchangeStore.ItemFiles(dir))
                {
                    if (results.Items.Count >= view.PageSize)
                    {
                        break;
                    }
                    Item item = Item.Open(this, file);
                    if (searchFilter == null || searchFilter.Matches(item.ValuesOf))
                    {
                        results.Items.Add(item);
                    }
                }
            }
            return results;
        }

        /// <summary>The folder of the mailbox this session works in: the impersonated one, else the signed-in one.</summary>
        internal string MailboxPath()
        {
            if (Url == null)
            {
                // A missing Url gives an InvalidOperationException here, where the real API throws
                // a ServiceLocalException with this message.
                throw new InvalidOperationException("The Url property on the ExchangeService object must be set.");
            }
            ExchangeStore.Account user = ExchangeStore.SignIn(Credentials);
            if (user == null)
            {
                // Bad credentials surface here as an UnauthorizedAccessException, raised before
                // any request is made. The real API reports a 401 from the server as a
                // ServiceRequestException.
                throw new UnauthorizedAccessException("The request failed. The remote server returned an error: (401) Unauthorized.");
            }
            ExchangeStore.Account target = user;
            if (ImpersonatedUserId != null && !string.Equals(ImpersonatedUserId.Id, user.Address, StringComparison.OrdinalIgnoreCase))
            {
                if (!user.MayImpersonate)
                {
                    // Refused impersonation is an UnauthorizedAccessException in this stub. The
                    // real server answers with an error response that the API raises as a
                    // ServiceResponseException.
                    throw new UnauthorizedAccessException("The account does not have permission to impersonate the requested user.");
                }
                target = ExchangeStore.FindAccount(ImpersonatedUserId.Id);
                if (target == null)
                {
                    // An unknown impersonated address gives an InvalidOperationException here,
                    // while the real API raises the server's no-mailbox error as a
                    // ServiceResponseException.
                    throw new InvalidOperationException("The SMTP address has no mailbox associated with it: " + ImpersonatedUserId.Id);
                }
            }
            return ExchangeStore.OpenMailbox(target.Address);
        }

        /// <summary>The directory of a folder of this session's mailbox.</summary>
        internal string FolderPath(FolderId folderId)
        {
            if (folderId == null)
            {
                throw new ArgumentNullException("folderId");
            }
            string mailbox = MailboxPath();
            if (folderId.UniqueId == null)
            {
                return ExchangeStore.WellKnownPath(mailbox, folderId.WellKnownName);
            }
            string dir = ExchangeStore.FullPath(folderId.UniqueId);
            string mailboxName = folderId.UniqueId.Split('/')[0];
            if (!string.Equals(mailboxName, Path.GetFileName(mailbox), StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("Access is denied. Check credentials and try again.");
            }
            if (!Directory.Exists(dir))
            {
                throw new InvalidOperationException("The specified folder could not be found in the store.");
            }
            return dir;
        }
    }

    /// <summary>
    /// The Exchange stand-in server: the folder named by the appSetting ExchangeServerDirectory, holding
    /// accounts.txt (address;password;may-impersonate per line) and one folder per mailbox (see README).
    /// </summary>
    internal static class ExchangeStore
    {
        internal static readonly object Sync = new object();
        internal const string FolderFile = "folder.txt";
        internal const string AccountsFile = "accounts.txt";

        internal class Account
        {
            internal string Address;
            internal string Password;
            internal bool MayImpersonate;
        }

        internal static string Root
        {
            get
            {
                string value = ConfigurationManager.AppSettings["ExchangeServerDirectory"];
                if (string.IsNullOrEmpty(value))
                {
                    throw new InvalidOperationException("The appSettings key ExchangeServerDirectory is not set.");
                }
                string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value));
                Directory.CreateDirectory(root);
                return root;
            }
        }

        internal static List<Account> ReadAccounts()
        {
            List<Account> accounts = new List<Account>();
            string file = Path.Combine(Root, AccountsFile);
            if (!File.Exists(file))
            {
                return accounts;
            }
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                int first = line.IndexOf(';');
                int last = line.LastIndexOf(';');
                if (line.Length == 0 || line.StartsWith("#") || first < 0 || last == first)
                {
                    continue;
                }
                string flag = line.Substring(last + 1).Trim().ToLowerInvariant();
                accounts.Add(new Account
                {
                    Address = line.Substring(0, first).Trim(),
                    Password = line.Substring(first + 1, last - first - 1),
                    MayImpersonate = flag == "yes" || flag == "true" || flag == "1"
                });
            }
            return accounts;
        }

        internal static Account FindAccount(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                return null;
            }
            lock (Sync)
            {
                foreach (Account account in ReadAccounts())
                {
                    if (string.Equals(account.Address, address.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        return account;
                    }
                }
            }
            return null;
        }

        /// <summary>The account the credentials name, or null when it is unknown or the password is wrong.</summary>
        internal static Account SignIn(WebCredentials credentials)
        {
            if (credentials == null || string.IsNullOrEmpty(credentials.UserName))
            {
                return null;
            }
            Account account = FindAccount(credentials.UserName);
            if (account == null && !string.IsNullOrEmpty(credentials.Domain))
            {
                account = FindAccount(credentials.UserName + "@" + credentials.Domain);
            }
            return account != null && account.Password == credentials.Password ? account : null;
        }

        /// <summary>Adds an account with its mailbox; refuses an address that already has one.</summary>
        internal static void AddAccount(string address, string password, bool mayImpersonate)
        {
            if (string.IsNullOrEmpty(address) || address.Contains(";") || address.Contains("/") || address.Contains("\\"))
            {
                throw new ArgumentException("The mailbox address '" + address + "' is not valid.");
            }
            lock (Sync)
            {
                if (FindAccount(address) != null)
                {
                    throw new InvalidOperationException("The mailbox '" + address + "' already exists.");
                }
                File.AppendAllText(Path.Combine(Root, AccountsFile),
                    address + ";" + password + ";" + (mayImpersonate ? "yes" : "no") + Environment.NewLine);
                OpenMailbox(address);
            }
        }

        private static readonly Dictionary<WellKnownFolderName, string[]> WellKnownFolders = new Dictionary<WellKnownFolderName, string[]>
        {
            { WellKnownFolderName.MsgFolderRoot, new[] { "Top of Information Store", null } },
            { WellKnownFolderName.Inbox, new[] { "Inbox", "IPF.Note", "MsgFolderRoot" } },
            { WellKnownFolderName.SentItems, new[] { "Sent Items", "IPF.Note", "MsgFolderRoot" } },
            { WellKnownFolderName.Drafts, new[] { "Drafts", "IPF.Note", "MsgFolderRoot" } },
            { WellKnownFolderName.DeletedItems, new[] { "Deleted Items", "IPF.Note", "MsgFolderRoot" } },
            { WellKnownFolderName.JunkEmail, new[] { "Junk Email", "IPF.Note", "MsgFolderRoot" } },
            { WellKnownFolderName.Calendar, new[] { "Calendar", "IPF.Appointment", "MsgFolderRoot" } },
            { WellKnownFolderName.Contacts, new[] { "Contacts", "IPF.Contact", "MsgFolderRoot" } },
            { WellKnownFolderName.Tasks, new[] { "Tasks", "IPF.Task", "MsgFolderRoot" } },
            { WellKnownFolderName.ArchiveRoot, new[] { "Archive Root", null } },
            { WellKnownFolderName.ArchiveMsgFolderRoot, new[] { "Top of Information Store", null } },
            { WellKnownFolderName.ArchiveDeletedItems, new[] { "Deleted Items", "IPF.Note" } },
        };

        /// <summary>
        /// The directory of a well-known folder: the ones with a parent (the mailbox's Inbox, Sent Items, ... under its
        /// MsgFolderRoot) lie there under their display name, the others in the mailbox under their well-known name.
        /// </summary>
        internal static string WellKnownPath(string mailbox, WellKnownFolderName name)
        {
            string[] known = WellKnownFolders[name];
            return known.Length > 2 ? Path.Combine(mailbox, known[2], EscapeName(known[0])) : Path.Combine(mailbox, name.ToString());
        }

        /// <summary>The mailbox folder of an address, made with its well-known folders when missing.</summary>
        internal static string OpenMailbox(string address)
        {
            lock (Sync)
            {
                string mailbox = Path.Combine(Root, address.Trim().ToLowerInvariant());
                foreach (KeyValuePair<WellKnownFolderName, string[]> known in WellKnownFolders)
                {
                    string dir = WellKnownPath(mailbox, known.Key);
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                        WriteFolderFile(dir, known.Value[0], known.Value[1]);
                    }
                }
                return mailbox;
            }
        }

        internal static void WriteFolderFile(string dir, string displayName, string folderClass)
        {
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            fields.Add(new KeyValuePair<string, string>("DisplayName", displayName));
            if (folderClass != null)
            {
                fields.Add(new KeyValuePair<string, string>("FolderClass", folderClass));
            }
            Fields.WriteFile(Path.Combine(dir, FolderFile), fields);
        }

        internal static string FullPath(string uniqueId)
        {
            return Path.Combine(Root, uniqueId.Replace('/', Path.DirectorySeparatorChar));
        }

        internal static string UniqueId(string path)
        {
            string root = Root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return path.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/');
        }

        /// <summary>The sub-folders of a folder (not the attachment folders of its items), in name order.</summary>
        internal static List<string> SubFolders(string dir)
        {
            List<string> dirs = new List<string>();
            foreach (string sub in Directory.GetDirectories(dir))
            {
                if (ItemNumber(Path.GetFileName(sub)) < 0 || !sub.EndsWith(".attachments", StringComparison.Ordinal))
                {
                    dirs.Add(sub);
                }
            }
            dirs.Sort(StringComparer.Ordinal);
            return dirs;
        }

        /// <summary>The main files of the items of a folder (n.eml, n.appointment, ...), in number order.</summary>
        internal static List<string> ItemFiles(string dir)
        {
            List<string> files = new List<string>();
            foreach (string file in Directory.GetFiles(dir))
            {
                if (ItemNumber(Path.GetFileName(file)) >= 0 && Item.KindOf(file) != null)
                {
                    files.Add(file);
                }
            }
            files.Sort((a, b) => ItemNumber(Path.GetFileName(a)).CompareTo(ItemNumber(Path.GetFileName(b))));
            return files;
        }

        /// <summary>The number an item's files start with ("12" of "12.eml"), or -1.</summary>
        internal static int ItemNumber(string name)
        {
            int dot = name.IndexOf('.');
            int number;
            return dot > 0 && int.TryParse(name.Substring(0, dot), out number) ? number : -1;
        }

        /// <summary>A free item file name in a folder: the next number with the given extension.</summary>
        internal static string NewItemFile(string dir, string extension)
        {
            int next = 1;
            foreach (string entry in Directory.GetFileSystemEntries(dir))
            {
                next = Math.Max(next, ItemNumber(Path.GetFileName(entry)) + 1);
            }
            return Path.Combine(dir, next + extension);
        }

        /// <summary>A folder's directory name: its display name with %, / and \ (and a leading dot) escaped.</summary>
        internal static string EscapeName(string displayName)
        {
            string name = displayName.Replace("%", "%25").Replace("/", "%2F").Replace("\\", "%5C");
            return name.StartsWith(".") ? "%2E" + name.Substring(1) : name;
        }
    }
}

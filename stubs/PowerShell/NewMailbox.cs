// Stand-in for Exchange's remote PowerShell: the New-Mailbox cmdlet, writing the directory user over LDAP and the mailbox into the Exchange stand-in; see README.
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Text;
using Microsoft.Exchange.WebServices.Data;

namespace System.Management.Automation
{
    /// <summary>
    /// New-Mailbox: creates the directory user (objectClass user) in the organizational unit given, or
    /// mail-enables the user of that sAMAccountName when it exists without a mailbox, then adds the
    /// account and its mailbox folder to the Exchange stand-in.
    /// </summary>
    internal static class NewMailbox
    {
        internal static void Run(WSManConnectionInfo connection, Dictionary<string, object> parameters)
        {
            string upn = Text(parameters, "UserPrincipalName");
            string name = Text(parameters, "Name");
            string alias = Text(parameters, "Alias");
            SecureString secure = parameters.ContainsKey("Password") ? parameters["Password"] as SecureString : null;
            if (string.IsNullOrEmpty(upn) || !upn.Contains("@") || string.IsNullOrEmpty(name) || secure == null)
            {
                throw new ArgumentException("New-Mailbox needs the parameters Name, UserPrincipalName (name@domain) and Password.");
            }
            if (string.IsNullOrEmpty(alias))
            {
                alias = upn.Substring(0, upn.IndexOf('@'));
            }
            string password = PSCredential.PlainText(secure);
            if (ExchangeStore.FindAccount(upn) != null)
            {
                throw new InvalidOperationException("The mailbox '" + upn + "' already exists.");
            }

            DirectoryConnection directory = new DirectoryConnection(connection);
            Dictionary<string, string> mailAttributes = new Dictionary<string, string>
            {
                { "mail", upn },
                { "mailNickname", alias },
                { "homeMDB", DatabaseDN(Text(parameters, "Database"), directory.DomainDN) },
                { "homeMTA", "CN=Microsoft MTA,CN=" + DirectoryConnection.EscapeRdn(directory.ServerName) + ",CN=Servers,CN=Configuration," + directory.DomainDN },
                { "msExchHomeServerName", directory.ServerName },
            };
            SearchResult existing = directory.FindOne("(sAMAccountName=" + DirectoryConnection.EscapeFilter(alias) + ")");
            DirectoryEntry user;
            if (existing == null)
            {
                string container = directory.FindContainer(Text(parameters, "OrganizationalUnit"));
                user = directory.Entry(container).Children.Add("CN=" + DirectoryConnection.EscapeRdn(name), "user");
                user.Properties["objectClass"].Value = "user";
                Set(user, "cn", name);
                Set(user, "sAMAccountName", alias);
                Set(user, "userPrincipalName", upn);
                Set(user, "givenName", Text(parameters, "FirstName"));
                Set(user, "sn", Text(parameters, "LastName"));
                Set(user, "objectCategory", "person");
                Set(user, "userAccountControl", "512");
                Set(user, "userPassword", password);
            }
            else
            {
                // Mono gives null, not an empty collection, for an attribute the entry lacks.
                if (existing.Properties["mail"] != null && existing.Properties["mail"].Count > 0)
                {
                    throw new InvalidOperationException("The user '" + alias + "' already has a mailbox.");
                }
                user = directory.Entry(DirectoryConnection.DnOf(existing));
            }
            foreach (KeyValuePair<string, string> attribute in mailAttributes)
            {
                Set(user, attribute.Key, attribute.Value);
            }
            user.CommitChanges();

            ExchangeStore.AddAccount(upn, password, false);
        }

        /// <summary>The DN of a mailbox database given by name, as Exchange keeps it in homeMDB (a DN is kept as given).</summary>
        private static string DatabaseDN(string database, string domainDN)
        {
            return string.IsNullOrEmpty(database) || database.Contains("=") ? database
                : "CN=" + DirectoryConnection.EscapeRdn(database) + ",CN=Databases,CN=Configuration," + domainDN;
        }

        private static string Text(Dictionary<string, object> parameters, string name)
        {
            object value;
            return parameters.TryGetValue(name, out value) && value != null ? value.ToString() : null;
        }

        /// <summary>Sets a text value (the directory stand-in takes text values only); an empty value is left out.</summary>
        private static void Set(DirectoryEntry entry, string attribute, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                entry.Properties[attribute].Value = value;
            }
        }
    }

    /// <summary>
    /// The directory reached from a remote session's credential "domain\user": the LDAP host is the domain
    /// name, the naming context its DC= parts; the user is bound by DN (given, found by name, or CN=user
    /// under the domain).
    /// </summary>
    internal class DirectoryConnection
    {
        internal readonly string Host;
        internal readonly string DomainDN;
        internal readonly string ServerName;
        private readonly string m_user;
        private readonly string m_password;
        private string m_bindDN;

        internal DirectoryConnection(WSManConnectionInfo connection)
        {
            string hostName = connection.ConnectionUri != null ? connection.ConnectionUri.Host : "";
            int dot = hostName.IndexOf('.');
            ServerName = dot > 0 ? hostName.Substring(0, dot) : hostName;
            string userName = connection.Credential.UserName;
            int slash = userName.IndexOf('\\');
            Host = slash > 0 ? userName.Substring(0, slash) : (dot > 0 ? hostName.Substring(dot + 1) : hostName);
            m_user = slash > 0 ? userName.Substring(slash + 1) : userName;
            m_password = PSCredential.PlainText(connection.Credential.Password);
            DomainDN = "DC=" + string.Join(",DC=", Host.Split('.'));
        }

        internal DirectoryEntry Entry(string dn)
        {
            return new DirectoryEntry("LDAP://" + Host + "/" + dn, BindDN, m_password);
        }

        private string BindDN
        {
            get
            {
                if (m_bindDN == null)
                {
                    m_bindDN = m_user.Contains("=") ? m_user : FindUserDN();
                }
                return m_bindDN;
            }
        }

        private string FindUserDN()
        {
            try
            {
                string user = EscapeFilter(m_user);
                DirectorySearcher searcher = new DirectorySearcher(new DirectoryEntry("LDAP://" + Host + "/" + DomainDN),
                    "(|(sAMAccountName=" + user + ")(userPrincipalName=" + user + ")(cn=" + user + "))");
                SearchResultCollection results = searcher.FindAll();
                if (results.Count > 0)
                {
                    return DnOf(results[0]);
                }
            }
            catch (Exception)
            {
                // Anonymous reading refused: fall back to the account directly under the domain.
            }
            return "CN=" + EscapeRdn(m_user) + "," + DomainDN;
        }

        /// <summary>Binds with the credential; throws when the directory refuses it.</summary>
        internal void CheckSignIn()
        {
            DirectorySearcher searcher = new DirectorySearcher(Entry(DomainDN), "(objectClass=*)");
            searcher.SearchScope = SearchScope.Base;
            if (searcher.FindAll().Count == 0)
            {
                throw new InvalidOperationException("The directory has no entry " + DomainDN + ".");
            }
        }

        internal SearchResult FindOne(string filter)
        {
            SearchResultCollection results = new DirectorySearcher(Entry(DomainDN), filter).FindAll();
            return results.Count > 0 ? results[0] : null;
        }

        /// <summary>
        /// The DN of an organizational unit or container given as a DN, as "Name[,Parent...]" (the CN=/OU=
        /// prefixes left out) or as a canonical name "domain/Parent/Name"; none means CN=Users.
        /// </summary>
        internal string FindContainer(string unit)
        {
            if (string.IsNullOrEmpty(unit))
            {
                return "CN=Users," + DomainDN;
            }
            List<string> names = new List<string>();
            if (unit.Contains("/"))
            {
                string[] canonical = unit.Split('/');
                for (int i = canonical.Length - 1; i >= 0; i--)
                {
                    if (i > 0 || !string.Equals(canonical[i], Host, StringComparison.OrdinalIgnoreCase))
                    {
                        names.Add(canonical[i].Trim());
                    }
                }
            }
            else
            {
                foreach (string part in unit.Split(','))
                {
                    if (!part.Trim().StartsWith("DC=", StringComparison.OrdinalIgnoreCase))
                    {
                        names.Add(RdnValue(part));
                    }
                }
            }
            if (names.Count == 0)
            {
                return DomainDN;
            }
            string leaf = EscapeFilter(names[0]);
            SearchResultCollection results = new DirectorySearcher(Entry(DomainDN),
                "(&(|(cn=" + leaf + ")(ou=" + leaf + "))(!(objectClass=user)))").FindAll();
            foreach (SearchResult result in results)
            {
                string dn = DnOf(result);
                List<string> path = new List<string>();
                foreach (string part in dn.Split(','))
                {
                    if (!part.Trim().StartsWith("DC=", StringComparison.OrdinalIgnoreCase))
                    {
                        path.Add(RdnValue(part));
                    }
                }
                if (string.Equals(string.Join(",", path), string.Join(",", names), StringComparison.OrdinalIgnoreCase))
                {
                    return dn;
                }
            }
            throw new InvalidOperationException("The organizational unit '" + unit + "' was not found in the directory.");
        }

        private static string RdnValue(string part)
        {
            int equals = part.IndexOf('=');
            return (equals >= 0 ? part.Substring(equals + 1) : part).Trim();
        }

        /// <summary>The DN of a search result, from its path LDAP://host[:port]/DN.</summary>
        internal static string DnOf(SearchResult result)
        {
            string path = result.Path;
            int slash = path.IndexOf('/', "LDAP://".Length);
            return Uri.UnescapeDataString(path.Substring(slash + 1));
        }

        internal static string EscapeFilter(string value)
        {
            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29");
        }

        internal static string EscapeRdn(string value)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                if (",+\"\\<>;=".IndexOf(c) >= 0)
                {
                    escaped.Append('\\');
                }
                escaped.Append(c);
            }
            return escaped.ToString();
        }
    }
}

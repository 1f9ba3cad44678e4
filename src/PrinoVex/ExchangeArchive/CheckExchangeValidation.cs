/*
 * Checks that an Exchange destination can be reached through Active Directory and finds a
 * mail-enabled user whose home store has a given name, returning a text status code instead of
 * throwing. There are three lookup routes. connectToExchange binds a server or a configured LDAP
 * path, confirms that the domain's Users container binds, and then scans every person user.
 * executeOnDomainQuery lists the direct children of one container and falls back to
 * executeOnServerQuery, which searches the whole server. Each route turns exceptions into codes by
 * matching message text, and a match copies homeMDB, homeMTA and msExchHomeServerName into the
 * public fields for the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using PrinoVex.ExchangeArchive;
using System.DirectoryServices;
using log4net;
using System.Collections;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// A caller runs one of the query methods, checks for "NO_ERROR" and only then reads the three
    /// public path fields, which stay on the instance between calls.
    /// </summary>
    class CheckExchangeValidation
    {

        #region Members

        //The following varible store the paths which is used for getting connected to the exchange import-sorce class
        //The following values taken as input from the user from destination Section
        public string m_strHomeMDBPath;
        /// <summary>
        /// Written together with m_strHomeMDBPath by a successful match; after
        /// MAILSTORE_NAME_NOT_FOUND or a failure these fields may still hold values from an earlier
        /// call.
        /// </summary>
        public string m_strHomeMTAPath;
        public string m_strExchHomeServerName;
        /// <summary>
        /// Static, so every instance writes through the same logger.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("CheckExchangeValidation class");

        #endregion

        #region Constructors

        public CheckExchangeValidation()
        {
            // Applies the log4net settings from the application configuration again each time an
            // instance is built.
            log4net.Config.XmlConfigurator.Configure();
        }

        #endregion


        #region Methods
        //This method validates all the inputs given in the Exchange Destintion section
        /* It is used for connecting to the Exchange(exchange 2003 and above) Destintion and
         * retrieving some of the attributes like HOMEMDB,HOMEMTA and assign them to the
         * respective member variables of the class
         */
        public string connectToExchange(String p_strServerName, String p_strDomainName,
                                        String p_strMailStoreName, String p_strUsrName, String p_strPwd)
        {
            string strErrMsg = null;
            string strLDAPPath = null;
            String l_SelectedDomain = null;
            Boolean bMailStoreFound = false;

            DirectoryEntry entry = null;
            DirectorySearcher sr;
            SearchResultCollection result;
            try
            {
                // Progress messages are logged at Error level, so they appear even when the
                // threshold hides Debug and Info.
                m_objLogFile.Error("   -> Start Connection");
                #region NEW CODE :: 22-5-19
                strLDAPPath = System.Configuration.ConfigurationManager.AppSettings.Get("LDAPConnString");
                if (strLDAPPath == "" || strLDAPPath == null)
                {
                    entry = new DirectoryEntry("LDAP://" + p_strServerName,
                                                       p_strUsrName, p_strPwd, AuthenticationTypes.Secure);
                }
                else
                {
                    entry = new DirectoryEntry(strLDAPPath, p_strUsrName, p_strPwd, AuthenticationTypes.Secure);
                }
                #endregion
                m_objLogFile.Error("   -> Connected to server successfully");
                sr = new DirectorySearcher(entry);
                m_objLogFile.Error(" -> Get the Directory Searcher Instance");
                // Requires both user class and person category, which excludes computer accounts
                // because they are users of another category.
                sr.Filter = "(&(objectClass=user)(objectcategory=person))";
                m_objLogFile.Error(" -> Filter the Direcotry Searcher Obejct");
                // A bind or search error raised up to here is classified by the first catch; an
                // error raised later, while results are read, is classified by the last catch.
                result = sr.FindAll();
                m_objLogFile.Error(" -> Get the Result Collection from the DirectorySearcher.FindAll()");
            }
            catch (Exception e)
            {
                // The result depends on the English message text, so any other wording, including
                // a localized one, ends as UNABLE_TO_CONNECT.
                if (e.Message.Contains("The server is not operational."))
                {
                    strErrMsg = "SERVER_NAME_NOT_FOUND";
                }
                else if (e.Message.Contains("Logon failure: unknown user name or bad password."))
                {
                    strErrMsg = "LOG_ON_FAILURE";
                }
                else
                {

                    strErrMsg = "UNABLE_TO_CONNECT";
                }

                m_objLogFile.Error("CheckExchangeValidation class connectToExchange() [Check Server Name]: " + e.Message + " Stack Strace : " + e.StackTrace);
                return strErrMsg;
            }
            DirectoryEntry loopDrtObj;
            try
            {
                # region Create DC String

                //Domain name entered by now in AD format: corp.example.com to DC=corp,DC=example,DC=com
                l_SelectedDomain = "DC=" + p_strDomainName.Replace(".", ",DC=");

                //Bind the Root Object (the constructor does not bind; RefreshCache does, and throws
                //for a domain that does not answer or has no such container)
                 strLDAPPath = "LDAP://" + p_strDomainName + "/CN=Users," + l_SelectedDomain;
                new DirectoryEntry(strLDAPPath,p_strUsrName, p_strPwd, AuthenticationTypes.Secure).RefreshCache();

                #endregion
            }
            catch (Exception ex)
            {
                // The domain is checked only after the server bind succeeded, so a bad server name
                // is reported before a bad domain name.
                strErrMsg = "DOMAIN_NAME_INVALID";
                m_objLogFile.Error("CheckExchangeValidation class connectToExchange() [Check Domain Name]: " + ex.Message + ex.StackTrace);
                m_objLogFile.Error("DomainPath :: " + strLDAPPath);

                return strErrMsg;
            }
            try
            {
                // The users come from the server-wide search made earlier, not from the Users
                // container just bound.
                foreach (SearchResult k in result)
                {
                    loopDrtObj = k.GetDirectoryEntry();
                    // Users without a mail value are skipped before any other attribute is read.
                    if (loopDrtObj.Properties["mail"].Value != null)
                    {
                        string strUserHomeMDB = null;
                        // An entry with mail but without cn, mailNickname or homeMDB reads them as
                        // empty, so a user without a mailbox does not match and the scan goes on.
                        String strCommonName = Convert.ToString(loopDrtObj.Properties["cn"].Value);
                        String strMailNickName = Convert.ToString(loopDrtObj.Properties["mailNickname"].Value);
                        strUserHomeMDB = Convert.ToString(loopDrtObj.Properties["homeMDB"].Value);
                        // Only the first RDN of homeMDB is compared, without case, as in the other
                        // two methods: "Store" does not match "CN=Store2,...".
                        if (strUserHomeMDB.Split(',')[0].Equals("CN=" + p_strMailStoreName, StringComparison.OrdinalIgnoreCase) && bMailStoreFound == false)
                        {
                            bMailStoreFound = true;
                            m_strHomeMDBPath = strUserHomeMDB;
                            // homeMTA and msExchHomeServerName are read with ToString. A matching
                            // user without either one therefore throws, which ends the scan in the
                            // last catch with m_strHomeMDBPath already overwritten.
                            m_strHomeMTAPath = loopDrtObj.Properties["homeMTA"].Value.ToString();
                            m_strExchHomeServerName = loopDrtObj.Properties["msExchHomeServerName"].Value.ToString();
                        }
                    }
                    // Stops at the first match, so when several mailboxes share the store, the
                    // first user returned by the search supplies the paths.
                    if (bMailStoreFound == true)
                        break;
                }

                if (bMailStoreFound == false)
                {
                    strErrMsg = "MAILSTORE_NAME_NOT_FOUND";
                    return strErrMsg;
                }
                else
                {
                    strErrMsg = "NO_ERROR";
                    return strErrMsg;
                }
            }
            catch (Exception ex)
            {
                // Here the same message gives RESULT_COLL_FAILURE rather than
                // SERVER_NAME_NOT_FOUND, which lets a caller tell a failure while reading results
                // from one at connect time.
                if (ex.Message.Contains("The server is not operational."))
                {
                    strErrMsg = "RESULT_COLL_FAILURE";
                }
                else
                {

                    strErrMsg = "UNABLE_TO_CONNECT";
                }

                m_objLogFile.Error("CheckExchangeValidation class connectToExchange()[Check MailStore Name]: " + ex.Message + " Stack Strace : " + ex.StackTrace);
                return strErrMsg;
            }
        }

        public string executeOnDomainQuery(String p_strServerName, String p_strDomainName,
                                        String p_strMailStoreName, String p_strUsrName, String p_strPwd,
                                        String p_strSysMailboxPath, String p_strExchServerName)
        {
            string strErrMsg = null;
            Boolean bMailStoreFound = false;
            DirectoryEntry entryInLoop = null;
            String HomeMDB=null, HomeMTA=null;

            try
            {
                //Replace Users with CN=Users
                if (p_strSysMailboxPath == "Users")
                {
                    p_strSysMailboxPath = "CN=Users";
                }

                // This static value is shared by the rest of the program and is set before any
                // lookup, so it changes even when the query fails.
                MessageClass.strExchServerName = p_strExchServerName;

                #region Create DC String

                // HomeMDB receives the DC form of the domain, for example
                // "DC=corp,DC=example,DC=com", and becomes the tail of the bind path.
                createDCString(p_strDomainName, out HomeMDB, out HomeMTA);

                //Bind the Root Object
                entryInLoop = new DirectoryEntry("LDAP://" + p_strDomainName + "/" + p_strSysMailboxPath + "," +
                    HomeMDB, p_strUsrName, p_strPwd, AuthenticationTypes.Secure);

                m_objLogFile.Debug(" ------- Get the User List Entry from the domain  ------");
                m_objLogFile.Debug(" strDomainName : " + p_strDomainName);

                #endregion

                // Children lists only one level, so users in nested containers are not seen. The
                // constructor above does not contact the server, so a wrong path or bad
                // credentials first fail here, in the outer catch, which starts the fallback.
                foreach (DirectoryEntry entry in entryInLoop.Children)
                {
                    try
                    {
                        if (entry.Properties["mail"].Value != null)
                        {
                            string strUserHomeMDB = null;
                            // cn, mailNickname and homeMDB are read with ToString, so a
                            // mail-enabled child lacking any of them throws; the inner catch logs
                            // it and moves to the next child.
                            String strCommonName = entry.Properties["cn"].Value.ToString();
                            String strMailNickName = entry.Properties["mailNickname"].Value.ToString();
                            strUserHomeMDB = entry.Properties["homeMDB"].Value.ToString() as string;

                            string[] TobeCheck = strUserHomeMDB.Split(',');

                            // Only the first RDN is compared, without case: store "Store1" matches
                            // "CN=store1,CN=SG1,..." but not "CN=Store10,...".
                            if (TobeCheck[0].Equals("CN=" + p_strMailStoreName, StringComparison.OrdinalIgnoreCase) && bMailStoreFound == false)
                            {
                                m_strHomeMDBPath = strUserHomeMDB;
                                m_strHomeMTAPath = entry.Properties["homeMTA"].Value.ToString();
                                m_strExchHomeServerName = entry.Properties["msExchHomeServerName"].Value.ToString();
                                bMailStoreFound = true;
                            }
                        }
                        if (bMailStoreFound == true)
                            break;
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            // Reading entry.Name can itself throw, so the nested catch logs the
                            // stack trace instead.
                            m_objLogFile.Error("User Name::" + entry.Name);
                        }
                        catch
                        {
                            m_objLogFile.Error("Error while accessing User mail property :: " + ex.StackTrace);
                        }
                        m_objLogFile.Error("CheckExchangeValidation class executeOnDomainQuery()(Inner Forloop): " + ex.Message);
                        m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                        continue;
                    }
                }

                if (bMailStoreFound == false)
                {
                    strErrMsg = "MAILSTORE_NAME_NOT_FOUND";
                    return strErrMsg;
                }
                else
                {
                    strErrMsg = "NO_ERROR";
                    return strErrMsg;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CheckExchangeValidation class executeOnDomainQuery() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                if (ex.Message.Contains("Logon failure: unknown user name or bad password."))
                {
                    strErrMsg = "LOG_ON_FAILURE";
                }
                else if (ex.Message.Contains("The server is not operational."))
                {
                    strErrMsg = "RESULT_COLL_FAILURE";
                }
                else
                {
                    strErrMsg = "UNABLE_TO_CONNECT";
                }

                // Whatever failed above, the caller receives the status of a server-wide search
                // made with the same credentials.
                strErrMsg = executeOnServerQuery(p_strServerName, p_strDomainName, p_strMailStoreName, p_strUsrName,
                                                 p_strPwd, p_strSysMailboxPath);
            }

            return strErrMsg;

        }//End of executeOnDomainQuery

        /// <summary>
        /// Binds the server's default naming context, ignoring both LDAPConnString and the domain
        /// name, and searches every person user. A user with missing attributes is logged and
        /// skipped instead of ending the scan.
        /// </summary>
        public string executeOnServerQuery(String p_strServerName, String p_strDomainName,
                                        String p_strMailStoreName, String p_strUsrName, String p_strPwd,
                                        String p_strSysMailboxPath)
        {
            string strErrMsg = null;
            Boolean bMailStoreFound = false;
            DirectoryEntry entry = null;
            DirectorySearcher sr;
            SearchResultCollection result;
            DirectoryEntry loopDrtObj;


            try
            {

                    #region NEW CODE :: 22-5-19
                    entry = new DirectoryEntry("LDAP://" + p_strServerName,
                                                       p_strUsrName, p_strPwd, AuthenticationTypes.Secure);

                    #endregion
                    sr = new DirectorySearcher(entry);
                    sr.Filter = "(&(objectClass=user)(objectcategory=person))";
                    result = sr.FindAll();

                    foreach (SearchResult k in result)
                    {
                        loopDrtObj = k.GetDirectoryEntry();

                        try
                        {
                            // This per-user try keeps one damaged or incomplete entry from
                            // stopping the whole scan.
                            if (loopDrtObj.Properties["mail"].Value != null)
                            {
                                string strhomeMDB = null;
                                String strCommonName = loopDrtObj.Properties["cn"].Value.ToString();
                                String strMailNickName = loopDrtObj.Properties["mailNickname"].Value.ToString();
                                strhomeMDB = loopDrtObj.Properties["homeMDB"].Value.ToString() as string;
                                //parse and go for homeMDB check                       

                                string[] TobeCheck = strhomeMDB.Split(',');

                                if (TobeCheck[0].Equals("CN=" + p_strMailStoreName, StringComparison.OrdinalIgnoreCase) && bMailStoreFound == false)
                                {
                                    bMailStoreFound = true;
                                    m_strHomeMDBPath = strhomeMDB;
                                    m_strHomeMTAPath = loopDrtObj.Properties["homeMTA"].Value.ToString();
                                    m_strExchHomeServerName = loopDrtObj.Properties["msExchHomeServerName"].Value.ToString();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                m_objLogFile.Error("executeOnServerQuery()[User Name]::" + loopDrtObj.Name);
                            }
                            catch 
                            {
                                m_objLogFile.Error("Error while accessing User mail property :: " + ex.StackTrace);
                            }
                            m_objLogFile.Error("CheckExchangeValidation class executeOnServerQuery()(Inner Forloop): " + ex.Message);
                            m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                            continue;
                        }
                        if (bMailStoreFound == true)
                            break;
                    }


                    if (bMailStoreFound == false)
                    {
                        strErrMsg = "MAILSTORE_NAME_NOT_FOUND";
                        return strErrMsg;
                    }
                    else
                    {
                        strErrMsg = "NO_ERROR";
                        return strErrMsg;
                    }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CheckExchangeValidation class executeOnServerQuery() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                // Windows' texts first, then Mono's ("Invalid Credentials", "Connect Error").
                if (ex.Message.Contains("Logon failure: unknown user name or bad password.") || ex.Message.Contains("Invalid Credentials"))
                {
                    strErrMsg = "LOG_ON_FAILURE";
                }
                else if (ex.Message.Contains("The server is not operational.") || ex.Message.Contains("Connect Error"))
                {
                    strErrMsg = "RESULT_COLL_FAILURE";
                }
                else
                {
                    strErrMsg = "UNABLE_TO_CONNECT";
                }
                return strErrMsg;
            }

        }//End of executeOnServerQuery

        /// <summary>
        /// Splits a dotted domain into its DC form and a shortened name. For "corp.example.com" the
        /// outputs are "DC=corp,DC=example,DC=com" and "corp.example".
        /// </summary>
        private void createDCString(String FullDomainName, out string p_strDCString, out string p_strDomainDN)
        {
            p_strDCString = null;
            p_strDomainDN = null;
            System.Text.StringBuilder strDomainString = new System.Text.StringBuilder();
            try
            {
                string[] DomainParts = FullDomainName.Split('.');
                // Removes every occurrence of "." plus the last label. A single-label name such as
                // "local" has no such occurrence and is returned unchanged.
                p_strDomainDN = FullDomainName.Replace("."+(DomainParts[DomainParts.Length - 1]).ToString(), "");

                for (int i = 0; i < DomainParts.Length; i++)
                {
                    strDomainString.Append("DC=" + DomainParts[i] + ",");
                }

                p_strDCString = strDomainString.ToString();
                // Each label appended a trailing comma, and only the last one is trimmed here.
                p_strDCString = p_strDCString.TrimEnd(',');
            }
            catch (Exception ex)
            {
                // On a null name, Split throws and both outputs stay null.
                m_objLogFile.Error("CheckExchangeValidation class createDCString() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                m_objLogFile.Debug("p_strDCString : " + p_strDCString);
            }
        }

        /// <summary>
        /// Binds with the process's own credentials, not the user and password the other methods
        /// take. It collects the name of each object in the Domain category, and on an error it
        /// logs and returns whatever was gathered so far, possibly nothing.
        /// </summary>
        private ArrayList GetDomainList(String p_strServerName)
        {
            ArrayList DomainList = new ArrayList();

            try
            {
                DirectoryEntry entry = new DirectoryEntry("LDAP://" + p_strServerName);
                DirectorySearcher ds = new DirectorySearcher(entry);
                ds.Filter = "objectCategory=Domain";
                SearchResultCollection searchResultCollection =
                    ds.FindAll();

                foreach (SearchResult searchResult in searchResultCollection)
                {
                    ResultPropertyCollection resultPropCollection =
                        searchResult.Properties;


                    // A result can carry several name values, and each one is added as text.
                    foreach (Object domain in resultPropCollection["name"])
                    {
                        DomainList.Add(domain.ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CheckExchangeValidation class GetDomainList() : " + ex.Message);
            }

            return DomainList;
        }

        #endregion
    }
}

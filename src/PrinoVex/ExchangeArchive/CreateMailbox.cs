using System;
using System.Collections.Generic;
using System.Text;
using System.DirectoryServices;
using System.Windows.Forms;
using log4net;
using System.Management.Automation;
using System.Security;
using System.Security.Cryptography;
using System.Management.Automation.Runspaces;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Creates a directory user and makes it mail enabled, either by writing Exchange 2003
    /// attributes directly over LDAP or by running New-Mailbox in a remote Exchange PowerShell
    /// session. Every public and private step logs its own failure and returns, so callers never
    /// see an exception.
    /// </summary>
    class CreateMailbox
    {
        //Class Variables
        private string m_strServerName;
        private string m_strDomainName;
        private string m_strUserName;
        private string m_strPassword;
        private string m_strMailStoreName;
        private string m_strHomeMDBPath;
        private string m_strHomeMTAPath;
        private string m_strExchHomeServerName;
        private bool m_bSAMAcctNameExist;
        private string m_strMailNickName;
        private string m_strUserOUPath;
        public static ILog m_objLogFile = LogManager.GetLogger("CreateMailbox Class");

        public CreateMailbox()
        {
        }

        /// <summary>
        /// This method is really very important. this method does
        /// the following functionality
        /// 1. Creates User on AD and same user will convert into mail enabled user
        /// 2. Create system mailbox with previous created mail enabled user
        /// </summary>
        /// <param name="p_objExchInfo">gets infor about exchange details</param>
        public string createActiveDirUser(ExchangeInfoClass p_objExchInfo, string p_strSAMAccountName)
        {
            // Any failure is logged and swallowed; the caller then gets whatever nickname was set
            // before the failure, which may be null.
            try
            {
                //assigning class variables from form values
                m_strMailNickName = null;
                m_strDomainName = p_objExchInfo.m_strDomainName;
                m_strServerName = p_objExchInfo.m_strServerName;
                m_strMailStoreName = p_objExchInfo.m_strMailStoreName;
                m_strHomeMDBPath = p_objExchInfo.m_strHomeMDBPath;
                m_strHomeMTAPath = p_objExchInfo.m_strHomeMTAPath;
                m_strExchHomeServerName = p_objExchInfo.m_strExchHomeServerName;
                m_strUserName = p_objExchInfo.m_strUserName;
                m_strPassword = p_objExchInfo.m_strPassword;
                m_strUserOUPath = p_objExchInfo.m_strUserOUPath;

                // if OU path is not provided then take 'cn=users' as OU path
                if (m_strUserOUPath == "" || m_strUserOUPath == null)
                {
                    m_strUserOUPath = "CN=Users";
                }
                //Checking user with SAMAccountName exist or not
                //if it does not then create new User n assign mail attributes
                m_bSAMAcctNameExist = SearchSAMAcctName(m_strUserOUPath, p_strSAMAccountName);

                // A false here also covers a failed search, since SearchSAMAcctName returns false
                // on any error, so a lookup failure leads to an attempt to create the user.
                if (m_bSAMAcctNameExist == false)
                {
                    //if exchange version is 2003 then create User
                    //and mail attributes
                    if (p_objExchInfo.m_strExchVer == "exch2003")
                    {
                        // The returned login name is the same value as the nickname written to
                        // mailNickname for the new user, or null when the user was not made.
                        m_strMailNickName = CreateMailBoxUserForExch2003(p_strSAMAccountName, m_strUserOUPath);
                    }
                    else
                    {
                        // New-Mailbox uses this field for Alias, Name and UserPrincipalName, so it
                        // has to be set before the script runs; a failed script sets it back to null.
                        m_strMailNickName = p_strSAMAccountName;
                        runPowerShellScript(false);
                    }
                }
                else
                {
                    //For existing users
                    //Check whether the sAMAccountname user is mails enabled or not
                    //If not then make it mail enabled
                    if (SearchMailboxForSAMAcctName(m_strUserOUPath, p_strSAMAccountName) == false)
                    {
                        if (p_objExchInfo.m_strExchVer == "exch2003")
                        {
                            // The return value of this branch is the nickname set inside
                            // CreateMailboxForSAMAcctName, or null if no child matched.
                            CreateMailboxForSAMAcctName(p_strSAMAccountName, m_strUserOUPath);
                        }
                        else
                        {
                            m_strMailNickName = p_strSAMAccountName;
                            runPowerShellScript(false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CreateMailbox class -> createActiveDirUser() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
            // Null means no mailbox name was found or assigned for this account.
            return m_strMailNickName;
        }

        /// <summary>
        /// Scans every person object below the server root and matches on mailNickname. Entries
        /// that have "mail" but no mailNickname do not match.
        /// </summary>
        private bool searchUser(string p_strMailboxName)
        {
            bool bUserFound = false;
            try
            {
                // Each DoEvents call pumps the UI message loop so the form stays responsive during
                // the slow directory scan.
                Application.DoEvents();

                DirectoryEntry objDirEntry = new DirectoryEntry("LDAP://" + m_strServerName, m_strUserName, m_strPassword, AuthenticationTypes.Secure);
                DirectorySearcher AdSearch = new DirectorySearcher(objDirEntry);
                AdSearch.Filter = "(&(objectClass=user)(objectcategory=person))";

                SearchResultCollection ADEnteries = AdSearch.FindAll();
                DirectoryEntry foundUser;

                foreach (SearchResult adEntery in ADEnteries)
                {
                    Application.DoEvents();
                    foundUser = adEntery.GetDirectoryEntry();
                    if (foundUser.Properties["mail"].Value != null)
                    {
                        if (Convert.ToString(foundUser.Properties["mailNickname"].Value) == p_strMailboxName)
                        {
                            bUserFound = true;
                        }
                    }
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CreateMailbox class -> searchUser() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
            return bUserFound;
        }

        /// <summary>
        /// Search Mailbox for existing SAMAccountname user
        /// </summary>
        /// <param name="p_strUserFolderName">Query OU path</param>
        /// <param name="p_strsAMAcctName">sAMAccountname user</param>
        /// <returns></returns>
        private bool SearchMailboxForSAMAcctName(string p_strUserFolderName, string p_strsAMAcctName)
        {
            bool bMailBoxFound = false;
            string strDCString=null;
            string strDomainDN = null;

            try
            {
                //generate DCString string and Domain Name part seperated
                //from Full Domain Name
                createDCString(m_strDomainName, out strDCString, out strDomainDN);

                //Query the Active Directory having LDAP path with OU and DC
                DirectoryEntry objDirEntry = new DirectoryEntry
                    ("LDAP://" + m_strDomainName + "/" + p_strUserFolderName + "," + strDCString, m_strUserName, m_strPassword, AuthenticationTypes.Secure);

                foreach (DirectoryEntry ChildEntry in objDirEntry.Children)
                {
                    Application.DoEvents();
                    // An entry without sAMAccountName or mailNickname throws; the empty catch
                    // skips just that entry and lets the scan go on.
                    try
                    {
                        //Execute one by one entries for sAMAccountName
                        //And compare with the sAMAccountName user
                        if (ChildEntry.Properties["mail"].Value != null)
                        {
                            // The comparison is case-insensitive because sAMAccountName is matched
                            // without regard to case.
                            if (ChildEntry.Properties["sAMAccountName"].Value.ToString().ToUpper() == p_strsAMAcctName.ToUpper())
                            {
                                //this step is very very important. to get mailNickname attribute
                                //value from the already existing user having sAMAccountName
                                //This step will ensure unique account of all Exch User
                                m_strMailNickName = ChildEntry.Properties["mailNickname"].Value.ToString();
                                bMailBoxFound = true;
                            }
                        }
                    }
                    catch { }
                    //Exit query
                    if (bMailBoxFound == true)
                    {
                        break;
                    }
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CreateMailbox class -> SearchMailboxForSAMAcctName() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            return bMailBoxFound;
        }

        /// <summary>
        /// Search for sAMAccount name in Active Directory
        /// if match is found then return true else return false
        /// </summary>
        /// <param name="p_strUserFolderName">Query OU path</param>
        /// <param name="p_strsAMAcctName">sAMAccountName to search in AD</param>
        /// <returns></returns>
        private bool SearchSAMAcctName(string p_strUserFolderName, string p_strsAMAcctName)
        {
            bool bMailBoxFound = false;
            string strDCString=null;
            string strDomainDN =null;

            try
            {
                //Generate DC string from full domain name
                createDCString(m_strDomainName, out strDCString, out strDomainDN);

                //Query the Active Directory having LDAP path with OU and DC
                DirectoryEntry objDirEntry = new DirectoryEntry
                    ("LDAP://" + m_strDomainName + "/" + p_strUserFolderName + "," + strDCString, m_strUserName, m_strPassword, AuthenticationTypes.Secure);

                foreach (DirectoryEntry ChildEntry in objDirEntry.Children)
                {
                    Application.DoEvents();
                    try
                    {
                        //Execute one by one entries for sAMAccountName
                        //And compare with the sAMAccountName user
                        if (ChildEntry.Properties["sAMAccountName"].Value != null)
                        {
                            if (ChildEntry.Properties["sAMAccountName"].Value.ToString().ToUpper() == p_strsAMAcctName.ToUpper())
                            {
                                bMailBoxFound = true;
                            }
                        }
                    }
                    catch { }
                    //Exit query
                    if (bMailBoxFound == true)
                    {
                        break;
                    }
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Checking sAMAccountName -> " + p_strsAMAcctName);
                m_objLogFile.Error("CreateMailbox class -> searchUserDomainQuery() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            return bMailBoxFound;
        }

        /// <summary>
        /// Search for sAMAccountName in the specified OU path
        /// if match is found then mail enables the user
        /// </summary>
        /// <param name="p_strSAMAcctName">sAMAccountName to search</param>
        /// <param name="p_strOUPath">OU path to query</param>

        private void CreateMailboxForSAMAcctName(string p_strSAMAcctName, string p_strOUPath)
        {
            string strDCString = null;
            string strDomainDN = null;
            string strMailNickName = null;

            try
            {
                strMailNickName = p_strSAMAcctName;

                // The literal "Users" is rewritten to "CN=Users". Any other OU string is used
                // exactly as given, so it must already carry its prefix.
                if (p_strOUPath == "Users")
                {
                    p_strOUPath = "CN=Users";
                }

                //Generate DC string from full domain name
                createDCString(m_strDomainName, out strDCString, out strDomainDN);

                //Query the Active Directory having LDAP path with OU and DC
                DirectoryEntry objDirEntry = new DirectoryEntry
                    ("LDAP://" + m_strDomainName + "/" + p_strOUPath + "," + strDCString, m_strUserName, m_strPassword, AuthenticationTypes.Secure);

                // Unlike the search methods, there is no per-entry catch here, so a single failing
                // entry stops the loop and is logged by the outer catch.
                foreach (DirectoryEntry ChildEntry in objDirEntry.Children)
                {
                    Application.DoEvents();
                    //Execute one by one entries for sAMAccountName
                    //And compare with the sAMAccountName user
                    if (ChildEntry.Properties["sAMAccountName"].Value != null)
                    {
                        if (ChildEntry.Properties["sAMAccountName"].Value.ToString().ToUpper() == p_strSAMAcctName.ToUpper())
                        {
                            //assigning sAMAccountname
                            ChildEntry.Properties["mailNickname"].Value = strMailNickName;
                            ChildEntry.Properties["homeMDB"].Value = m_strHomeMDBPath;
                            ChildEntry.Properties["mDBUseDefaults"].Value = "TRUE";
                            ChildEntry.Properties["msExchHomeServerName"].Value = m_strExchHomeServerName;
                            
                            ChildEntry.CommitChanges();

                            //set the account control flags of the user account: a normal account, whose
                            //password stays required (as text: Mono sends text values only)
                            ChildEntry.Properties["userAccountControl"].Value = "512";

                            ChildEntry.CommitChanges();

                            m_strMailNickName = strMailNickName;
                        }
                    }
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CreateMailbox class -> CreateMailboxForSAMAcctName() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Create sAMAccountName with its Mail attributes
        /// Specially for Exchange 2003
        /// </summary>
        /// <param name="p_strMailBoxName">Mailbox name for the user</param>
        /// <param name="p_strOUPath">OU path where user to be stored</param>
        /// <returns></returns>
        private string CreateMailBoxUserForExch2003(string p_strMailBoxName, string p_strOUPath)
        {
            string strMailBoxName = null;
            string strMailNickName = null;
            string strLoginName = null;
            string strDCString = null;
            string strDomainDN = null;

            try
            {
                strMailBoxName = p_strMailBoxName;
                strMailNickName = p_strMailBoxName;
                strLoginName = p_strMailBoxName;

                if (p_strOUPath == "Users")
                {
                    p_strOUPath = "CN=Users";
                }

                //Generate DC string from full domain name
                createDCString(m_strDomainName, out strDCString, out strDomainDN);

                //Query the Active Directory having LDAP path with OU and DC
                DirectoryEntry objDirEntry = new DirectoryEntry
                    ("LDAP://" + m_strDomainName + "/" + p_strOUPath + "," + strDCString, m_strUserName, m_strPassword, AuthenticationTypes.Secure);

                DirectoryEntry newUser = objDirEntry.Children.Add("cn=" + strMailBoxName, "user");
                // Mono's directory classes do not send the class given to Add.
                newUser.Properties["objectClass"].Value = "user";

                newUser.Properties["sAMAccountName"].Add(strLoginName);
                newUser.Properties["homeMTA"].Value = m_strHomeMTAPath;
                newUser.Properties["homeMDB"].Value = m_strHomeMDBPath;
                newUser.Properties["mailNickname"].Value = strMailNickName;
                newUser.Properties["userPrincipalName"].Value = strLoginName + "@" + m_strDomainName;
                newUser.Properties["msExchHomeServerName"].Value = m_strExchHomeServerName;

                // The object has to exist before userAccountControl is set, so there are two
                // separate commits.
                newUser.CommitChanges();

                //set the account control flags of the user account: a normal account, disabled until
                //an administrator gives it a password (as text: Mono sends text values only)
                newUser.Properties["userAccountControl"].Value = "514";

                newUser.CommitChanges();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CreateMailbox class -> CreateMailBoxUserForExch2003() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                strLoginName = null;
            }
            // Null when the user was not created.
            return strLoginName;
        }

        /// <summary>
        /// Create DCString from Full Domain
        /// converting FQDN to active directory format
        /// </summary>
        /// <param name="FullDomainName">FQD Name</param>
        /// <param name="p_strDCString">DC string</param>
        /// <param name="p_strDomainDN">Domain Name part without Host Type</param>
        private void createDCString(string FullDomainName, out string p_strDCString, out string p_strDomainDN)
        {
            string[] FullDomainArr;
            StringBuilder DCBuilder = new StringBuilder();

            p_strDCString = null;
            p_strDomainDN = null;
            try
            {
                FullDomainArr = FullDomainName.Split('.');
                // Replace removes every occurrence of "." followed by the last label, not only the
                // one at the end of the name.
                p_strDomainDN = FullDomainName.Replace("."+FullDomainArr[FullDomainArr.Length-1].ToString(), "");
                foreach (string DCEntery in FullDomainArr)
                {
                    DCBuilder.Append("DC=" + DCEntery + ",");
                }
                p_strDCString = DCBuilder.ToString();
                // Removes the trailing comma left by the loop.
                p_strDCString = p_strDCString.TrimEnd(',');
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CheckExchangeValidation class createDCString() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                m_objLogFile.Debug("p_strDCString : " + p_strDCString);
            }
        }

        /// <summary>
        /// To create mailbox from powershell using dotnet framework
        /// </summary>
        /// <param name="p_bCreateMultiMailbox">if multi mailbox creation is happening then pass true</param>
        private void runPowerShellScript(bool p_bCreateMultiMailbox)
        {
            string userID = null;
            string webServiceURL = null;
            Runspace currentPSRunspace = null;
            PowerShell currentPowerShell = null;

            try
            {
                // Exchange management shell with ID for starting PS session

                userID = m_strDomainName + "\\" + m_strUserName;

                // Note: Use the server address to your environment, server name, password, domain name
                webServiceURL = "http://" + m_strServerName + "." + m_strDomainName + "/powershell";

                // clean up the OU path
                //power shell scripts does not require OU path prefix 
                m_strUserOUPath = m_strUserOUPath.Replace("CN=", "");
                m_strUserOUPath = m_strUserOUPath.Replace("OU=", "");
                //and take a nested path as its canonical name: Sub,Parent to domain/Parent/Sub
                string[] arrOUNames = m_strUserOUPath.Split(',');
                Array.Reverse(arrOUNames);
                m_strUserOUPath = m_strDomainName + "/" + string.Join("/", arrOUNames);

                //pass plain text password in dotNet SecureString format
                SecureString passWOrd = new SecureString();
                foreach (char C in m_strPassword)
                {
                    passWOrd.AppendChar(C);
                }

                //start pssession with the npassword credentials
                PSCredential credentialForSesssion = new PSCredential(userID, passWOrd);

                //Create WSMan connection object with powershell url, schema, SecureCredentials
                WSManConnectionInfo remoteShellConnectionInfo = new WSManConnectionInfo(
                 new Uri(webServiceURL),
                 "http://schemas.microsoft.com/powershell/Microsoft.Exchange",
                 credentialForSesssion);

                //Open new runspace for the connection
                //Using Runspace on a remote Exchange server creates a remote Windows PowerShell session
                currentPSRunspace = RunspaceFactory.CreateRunspace(remoteShellConnectionInfo);

                //Set connection authentication mechanism to Kerberos authentication
                remoteShellConnectionInfo.AuthenticationMechanism = AuthenticationMechanism.Kerberos;

                //instantiate powershell object
                currentPowerShell = PowerShell.Create();

                PSCommand addMailBoxCmdLet = new PSCommand();

                if (p_bCreateMultiMailbox == false)
                {
                    //In create mailboxes case using a PSCommand object adds cmdlt
                    addMailBoxCmdLet.AddCommand("New-Mailbox");

                    //Add parameters to the cmdlt object
                    addMailBoxCmdLet.AddParameter("UserPrincipalName", m_strMailNickName + "@" + m_strDomainName);
                    addMailBoxCmdLet.AddParameter("Alias", m_strMailNickName);
                    addMailBoxCmdLet.AddParameter("Database", m_strMailStoreName);
                    addMailBoxCmdLet.AddParameter("Name", m_strMailNickName);
                    addMailBoxCmdLet.AddParameter("OrganizationalUnit", m_strUserOUPath);
                    // The new mailbox gets a generated password of its own, not the operator's, and
                    // the user must change it at first logon.
                    byte[] arrNewPassword = new byte[16];
                    RandomNumberGenerator.Create().GetBytes(arrNewPassword);
                    addMailBoxCmdLet.AddParameter("Password", new System.Net.NetworkCredential("", Convert.ToBase64String(arrNewPassword)).SecurePassword);
                    addMailBoxCmdLet.AddParameter("FirstName", m_strMailNickName);
                    addMailBoxCmdLet.AddParameter("LastName", "");
                    addMailBoxCmdLet.AddParameter("DisplayName", m_strMailNickName);
                    addMailBoxCmdLet.AddParameter("ResetPasswordOnNextLogon", true);
                }

                currentPowerShell.Commands = addMailBoxCmdLet;

                // The runspace has to be open before it is attached to the PowerShell object and
                // Invoke is called. Both are disposed below, which closes the remote session.
                currentPSRunspace.Open();

                currentPowerShell.Runspace = currentPSRunspace;

                currentPowerShell.Invoke();

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("CheckExchangeValidation class runPowerShellScript() : " + ex.Message);
                m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
                // No mailbox was made: the caller gets no mailbox name.
                m_strMailNickName = null;
            }
            finally
            {
                if (currentPowerShell != null)
                {
                    currentPowerShell.Dispose();
                }
                if (currentPSRunspace != null)
                {
                    currentPSRunspace.Dispose();
                }
            }

        }
    }

}

// Stand-in for Exchange's remote PowerShell (System.Management.Automation and .Runspaces): a plain working replacement, see README.
using System;
using System.Collections.Generic;
using System.Management.Automation.Runspaces;
using System.Runtime.InteropServices;
using System.Security;

namespace System.Management.Automation
{
    public class PSCredential
    {
        internal readonly string UserName;
        internal readonly SecureString Password;

        public PSCredential(string userName, SecureString password)
        {
            if (string.IsNullOrEmpty(userName) || password == null)
            {
                throw new ArgumentNullException(userName == null ? "userName" : "password");
            }
            UserName = userName;
            Password = password;
        }

        internal static string PlainText(SecureString secure)
        {
            IntPtr text = Marshal.SecureStringToGlobalAllocUnicode(secure);
            try
            {
                return Marshal.PtrToStringUni(text);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(text);
            }
        }
    }

    /// <summary>Commands to run, each with its named parameters.</summary>
    public class PSCommand
    {
        internal readonly List<KeyValuePair<string, Dictionary<string, object>>> Commands =
            new List<KeyValuePair<string, Dictionary<string, object>>>();

        public PSCommand AddCommand(string command)
        {
            Commands.Add(new KeyValuePair<string, Dictionary<string, object>>(
                command, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)));
            return this;
        }

        public PSCommand AddParameter(string parameterName, object value)
        {
            if (Commands.Count == 0)
            {
                throw new InvalidOperationException("A command is required to add a parameter.");
            }
            Commands[Commands.Count - 1].Value[parameterName] = value;
            return this;
        }
    }

    /// <summary>Runs the commands in the remote Exchange session of its runspace; the stand-in knows New-Mailbox.</summary>
    public class PowerShell : IDisposable
    {
        private PowerShell()
        {
            Commands = new PSCommand();
        }

        public PSCommand Commands { get; set; }
        public Runspace Runspace { get; set; }

        public static PowerShell Create()
        {
            return new PowerShell();
        }

        /// <summary>
        /// Only New-Mailbox is run here, and nothing is returned, whereas PowerShell.Invoke runs
        /// any command and returns its output objects; any other command, or a missing runspace,
        /// throws InvalidOperationException here.
        /// </summary>
        public void Invoke()
        {
            foreach (KeyValuePair<string, Dictionary<string, object>> command in Commands.Commands)
            {
                if (Runspace == null || !string.Equals(command.Key, "New-Mailbox", StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidOperationException("The term '" + command.Key + "' is not recognized as the name of a cmdlet, function, script file, or operable program.");
                }
                if (!Runspace.IsOpen)
                {
                    throw new InvalidOperationException("The runspace is not open.");
                }
                NewMailbox.Run(Runspace.ConnectionInfo, command.Value);
            }
        }

        public void Dispose()
        {
        }
    }
}

namespace System.Management.Automation.Runspaces
{
    public enum AuthenticationMechanism { Default, Basic, Negotiate, Kerberos }

    public class WSManConnectionInfo
    {
        internal readonly Uri ConnectionUri;
        internal readonly string ShellUri;
        internal readonly PSCredential Credential;

        public WSManConnectionInfo(Uri uri, string shellUri, PSCredential credential)
        {
            ConnectionUri = uri;
            ShellUri = shellUri;
            Credential = credential;
        }

        /// <summary>
        /// This is stored but never read in this stub, whereas a real WS-Management connection uses
        /// it to choose how to authenticate.
        /// </summary>
        public AuthenticationMechanism AuthenticationMechanism { get; set; }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace(WSManConnectionInfo connectionInfo)
        {
            if (connectionInfo == null)
            {
                throw new ArgumentNullException("connectionInfo");
            }
            return new Runspace(connectionInfo);
        }
    }

    /// <summary>A remote session; opening it signs in to the directory with the connection's credential.</summary>
    public class Runspace : IDisposable
    {
        internal readonly WSManConnectionInfo ConnectionInfo;
        internal bool IsOpen;

        internal Runspace(WSManConnectionInfo connectionInfo)
        {
            ConnectionInfo = connectionInfo;
        }

        /// <summary>
        /// Opening only binds to the directory named by the credential and reads the domain entry;
        /// no remote shell at the connection URI is contacted, unlike a real remote runspace.
        /// </summary>
        public void Open()
        {
            if (IsOpen)
            {
                throw new InvalidOperationException("The runspace is already open.");
            }
            new DirectoryConnection(ConnectionInfo).CheckSignIn();
            IsOpen = true;
        }

        /// <summary>Closes the session.</summary>
        public void Dispose()
        {
            IsOpen = false;
        }
    }
}

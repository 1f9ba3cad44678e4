/*
 * Builds an Exchange Web Services client for one mailbox. Each Authenticate overload picks the
 * protocol version, attaches user credentials, finds the service endpoint through Autodiscover and
 * raises the client timeout; the second overload also makes requests on behalf of another SMTP
 * address. Both overloads replace the process-wide certificate callback in ServicePointManager, so
 * RemoteCertificateValidationCallback then judges every HTTPS connection the process opens. On
 * failure an event carrying the user ID is raised, the error is logged and null is returned, so
 * callers must subscribe before calling Authenticate to be told of failures.
 */
using System;
using Microsoft.Exchange.WebServices.Autodiscover;
using System.Net;
using Microsoft.Exchange.WebServices.Data;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Runtime.CompilerServices;

namespace Office365Writer
{
    /// <summary>
    /// Authenticate Class is used 
    /// 1. to Authenticate the credentials
    /// 2. To Get the Exchange Services
    /// </summary>
    class Initiate
    {
        # region Delegate Methods - Office365SoapClientHelper

        /// <summary>
        /// Handlers receive the user ID passed to Authenticate; this one is raised when setup
        /// throws AutodiscoverLocalException.
        /// </summary>
        internal delegate void InvalidCredentials(string office365UserID);
        /// <summary>
        /// Raised for any exception other than AutodiscoverLocalException, whatever its cause, so
        /// it covers more than unknown users.
        /// </summary>
        internal delegate void UserNotFound(string office365UserId);        

        /// <summary>
        /// Each event stays null until a handler is attached; Authenticate checks for null before
        /// raising it, so with no subscriber the failure is only logged.
        /// </summary>
        internal event InvalidCredentials InvalidCredentialsEvent;
        internal event UserNotFound UserNotFoundEvent;

        # endregion

        # region Authenticate Method - Initiate

        /// <summary>
        /// Authenticate Method - Initiate is used to authenticate the Exchange Web Services Connection
        /// </summary>
        /// <param name="p_office365UserId">Office365 User Id </param>
        /// <param name="p_office365UserPassword">Office365 User Password</param>
        /// <param name="p_domainName">Domain Name</param>
        /// <returns>ExchangeService</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ExchangeService Authenticate(string p_office365UserId, string p_office365UserPassword, string p_domainName, Office365Engine.ExchangeServerVersion p_serverVersion)
        {
            ExchangeService exchangeService = null; ;
            try
            {
                try
                {
                    // Assignment replaces any callback set earlier anywhere in the process rather
                    // than adding to it, and it runs before the version check, so it happens even
                    // when null is returned for an unmapped version.
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(RemoteCertificateValidationCallback);

                    // Only three versions are mapped; any other value leaves the service null, and
                    // the method returns null without raising an event or logging.
                    switch (p_serverVersion)
                    {
                        case Office365Engine.ExchangeServerVersion.EXCHANGE2007SP1:
                            exchangeService = new ExchangeService(ExchangeVersion.Exchange2007_SP1);
                            break;
                        case Office365Engine.ExchangeServerVersion.EXCHANGE2010:
                            exchangeService = new ExchangeService(ExchangeVersion.Exchange2010);
                            break;
                        case Office365Engine.ExchangeServerVersion.EXCHANGE2010SP1:
                            exchangeService = new ExchangeService(ExchangeVersion.Exchange2010_SP1);
                            break;
                        default:
                            exchangeService = null;
                            break;
                    }

                    if (exchangeService != null)
                    {
                        // If the user ID or password is null or empty, the service object is
                        // returned as built, with no credentials and no endpoint URL set.
                        if (!string.IsNullOrEmpty(p_office365UserId))
                        {
                            if (!string.IsNullOrEmpty(p_office365UserPassword))
                            {

                                // Only null selects the two-argument credentials; an empty domain
                                // string still goes to the three-argument form.
                                if (p_domainName != null)
                                {
                                    exchangeService.Credentials = new WebCredentials(p_office365UserId, p_office365UserPassword, p_domainName);
                                }
                                else
                                {
                                    exchangeService.Credentials = new WebCredentials(p_office365UserId, p_office365UserPassword);
                                }

                                // Autodiscover looks up the user ID as an e-mail address and
                                // follows a redirect only when RedirectionUrlValidationCallback
                                // accepts it; an exception here reaches the catch blocks below, so
                                // null is returned.
                                exchangeService.AutodiscoverUrl(p_office365UserId, RedirectionUrlValidationCallback);
                                if (exchangeService != null && exchangeService.Url != null)
                                {

                                    HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(exchangeService.Url);
                                    if (webRequest != null)
                                    {
                                        webRequest.KeepAlive = false;
                                        webRequest.SendChunked = true;
                                        webRequest.ReadWriteTimeout = int.MaxValue;
                                        webRequest.Timeout = int.MaxValue;
                                        // The timeout is in milliseconds, and int.MaxValue is
                                        // 2,147,483,647 ms, about 24.8 days, so the client in
                                        // practice never times a call out.
                                        exchangeService.Timeout = int.MaxValue;
                                                
                                    }
                                }
                            }
                        }
                    }
                }
                catch (AutodiscoverLocalException localExp)
                {
                    // AutodiscoverLocalException is treated as a credential failure: the event
                    // fires, the error is logged and null is returned even though a service object
                    // was already built.
                    if (InvalidCredentialsEvent != null)
                    {
                        InvalidCredentialsEvent(p_office365UserId);
                    }
                    ExceptionLogger.logError("Office365Writer Initiate Class Authenticate() :", localExp);
                    return null;
                }
                catch (Exception exp)
                {
                    if (UserNotFoundEvent != null)
                    {
                        UserNotFoundEvent(p_office365UserId);
                    }
                    ExceptionLogger.logError("Office365Writer Initiate Class Authenticate() :", exp);
                    return null;
                }
            }
            catch (Exception exp)
            {
                // Reached only if an event handler or the logger inside the inner catch blocks
                // throws; then the service object built so far is returned instead of null.
                ExceptionLogger.logError("Office365Writer Initiate Class Authenticate() :", exp);
            }


            return exchangeService;
        }

        /// <summary>
        /// Authenticate Method - Initiate is used to authenticate the Exchange Web Services Connection
        /// </summary>
        /// <param name="p_office365UserId">Office365 User Id </param>
        /// <param name="p_office365UserPassword">Office365 User Password</param>
        /// <param name="p_domainName">Domain Name</param>
        /// <returns>ExchangeService</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ExchangeService Authenticate(string p_office365UserId, string p_office365UserPassword, string p_domainName, bool p_isImpersonation, string p_impersonatorID , Office365Engine.ExchangeServerVersion p_serverVersion)
        {
            ExchangeService exchangeService = null; ;
            try
            {
                try
                {
                    // As in the first overload, the global certificate callback is replaced on
                    // every call.
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(RemoteCertificateValidationCallback);

                    switch (p_serverVersion)
                    {
                        case Office365Engine.ExchangeServerVersion.EXCHANGE2007SP1:
                            exchangeService = new ExchangeService(ExchangeVersion.Exchange2007_SP1);
                            break;
                        case Office365Engine.ExchangeServerVersion.EXCHANGE2010:
                            exchangeService = new ExchangeService(ExchangeVersion.Exchange2010);
                            break;
                        case Office365Engine.ExchangeServerVersion.EXCHANGE2010SP1:
                            exchangeService = new ExchangeService(ExchangeVersion.Exchange2010_SP1);
                            break;
                        default:
                            exchangeService = null;
                            break;
                    }

                    if (exchangeService != null)
                    {
                        if (!string.IsNullOrEmpty(p_office365UserId))
                        {
                            if (!string.IsNullOrEmpty(p_office365UserPassword))
                            {

                                if (p_domainName != null)
                                {
                                    exchangeService.Credentials = new WebCredentials(p_office365UserId, p_office365UserPassword, p_domainName);
                                }
                                else
                                {
                                    exchangeService.Credentials = new WebCredentials(p_office365UserId, p_office365UserPassword);
                                }

                                // Discovery uses p_office365UserId, not the impersonated address.
                                exchangeService.AutodiscoverUrl(p_office365UserId, RedirectionUrlValidationCallback);

                                // The impersonated SMTP address is set only after the endpoint has
                                // been found with the signed-in user's own ID, and the returned
                                // service then names p_impersonatorID on the requests it makes.
                                if (p_isImpersonation)
                                {
                                    exchangeService.ImpersonatedUserId = new ImpersonatedUserId(ConnectingIdType.SmtpAddress, p_impersonatorID);
                                }
                                
                                if (exchangeService != null && exchangeService.Url != null)
                                {
                                    HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(exchangeService.Url);
                                    if (webRequest != null)
                                    {
                                        webRequest.KeepAlive = false;
                                        webRequest.SendChunked = true;
                                        webRequest.ReadWriteTimeout = int.MaxValue;
                                        webRequest.Timeout = int.MaxValue;
                                        exchangeService.Timeout = int.MaxValue;
                                    }
                                }
                                
                            }
                        }
                    }
                }
                catch (AutodiscoverLocalException localExp)
                {
                    if (InvalidCredentialsEvent != null)
                    {
                        InvalidCredentialsEvent(p_office365UserId);
                    }
                    ExceptionLogger.logError("Office365Writer Initiate Class Authenticate() :", localExp);
                    return null;
                }
                catch (Exception exp)
                {
                    if (UserNotFoundEvent != null)
                    {
                        UserNotFoundEvent(p_office365UserId);
                    }
                    ExceptionLogger.logError("Office365Writer Initiate Class Authenticate() :", exp);
                    return null;

                }
            }
            catch (Exception exp)
            {
                ExceptionLogger.logError("Office365Writer Initiate Class Authenticate() :", exp);
            }


            return exchangeService;
        }

        /// <summary>
        /// Redirection URL Validation Callback
        /// </summary>
        /// <param name="redirectionUrl">Redirection Url</param>
        /// <returns>bool</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool RedirectionUrlValidationCallback(string redirectionUrl)
        {
            // Accepts a redirect only when the URL equals one fixed string exactly, case included;
            // any other redirect target is refused.
            return redirectionUrl == "https://autodiscover-s.outlook.com/autodiscover/autodiscover.xml";
        }

        /// <summary>
        /// Remote Certificate Validation Callback
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="certificate">Certificate</param>
        /// <param name="chain">Chain</param>
        /// <param name="sslPolicyErrors">SSL Policy Errors</param>
        /// <returns>bool</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool RemoteCertificateValidationCallback(Object sender
                                                        , X509Certificate certificate
                                                        , X509Chain chain
                                                        , SslPolicyErrors sslPolicyErrors)
        {
            // Accepts a server certificate only when the platform reported no SSL policy errors; a
            // name mismatch, chain errors or a missing certificate each make the connection fail.
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        # endregion
    }
}

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Application-wide names shown in titles and alerts, and the main window once it is built.
    /// </summary>
    static class MessageClass
    {
        public static MainForm objMailForm;
        public static string CompanyName = "PrinoVex Software";
        public static string strAppName = "PrinoVex Mail Migration 2010";
        public static string strAppVersion = "1.0";
        public static string strAppTitle = strAppName + " v" + strAppVersion;
        public static string strExchServerName;
    }
}

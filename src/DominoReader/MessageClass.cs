using System.Runtime.CompilerServices;
using Office365Writer;

namespace DominoReader
{
    /// <summary>
    /// MessageClass holds the company name and the application title
    /// </summary>
    static class MessageClass
    {
        /// <summary>
        /// Set once by the static constructor and read as display text in messages.
        /// </summary>
        public static string CompanyName;
        public static string strAppTitle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static MessageClass()
        {
            CompanyName = "PrinoVex Software";
            strAppTitle = "PrinoVex Mail Migration 2010 v1.0";
        }
    }
}

using System.Windows.Forms;

namespace PrinoVex.ExportToExchange
{
    /// <summary>
    /// The migration options, named as the option page passes them on.
    /// </summary>
    public class CommonUtils
    {
        public enum EnumConvSelected { NsfToPst, NsfToExchange, NsfToExchangeOnline, DominoToExchangeOnline }
    }

    /// <summary>
    /// Shares the grid of NSF files and user IDs with the later steps of the wizard.
    /// </summary>
    internal static class ObjectHolder
    {
        public static DataGridView nsfUserIdAndPassGridView;
    }
}

using System.Windows.Forms;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Edits the folder names the migrations use (filled by the menus issue).
    /// </summary>
    public class FolderMapping : Form
    {
        public FolderMapping()
        {
            throw new System.NotImplementedException("FolderMapping");
        }
    }
}

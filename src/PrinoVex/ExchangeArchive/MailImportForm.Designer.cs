namespace PrinoVex.ExchangeArchive
{
    partial class MailImportForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnBrowseFolder;
        private System.Windows.Forms.TextBox txtMsgFolderPath;
        private System.Windows.Forms.Label lblSelectMsgFolder;
        private System.Windows.Forms.Label lblDestPstPath;
        private System.Windows.Forms.TextBox txtDestPstPath;
        private System.Windows.Forms.Button btnSelectPst;
        public System.Windows.Forms.FolderBrowserDialog selectDestMsgFolder;
        private System.Windows.Forms.OpenFileDialog openPSTFileDialog;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblMsgFileCnt;
        private System.Windows.Forms.Label lblCountOfMsg;
        private System.Windows.Forms.ProgressBar prgbarMailImport;
        private System.Windows.Forms.Button btnOk;
    }
}

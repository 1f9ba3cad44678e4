namespace DominoReader
{
    public partial class LogonUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public System.Windows.Forms.ImageList imageList;
        public System.Windows.Forms.Panel pnlConnectDomino;
        public System.Windows.Forms.TextBox notesPasswordTxt;
        public System.Windows.Forms.TextBox dominoServerTxt;
        public System.Windows.Forms.Label notesPassword;
        public System.Windows.Forms.Label serverName;
        public System.Windows.Forms.Button connectButton;
        public System.Windows.Forms.Panel pnlSecondStep;
        public System.Windows.Forms.Label lblStep2;
        public System.Windows.Forms.Panel pnlAction;
        public System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.Button btnPrevious;
        public System.Windows.Forms.Button btnNext;
        public System.Windows.Forms.TableLayoutPanel tblMain;
        public System.Windows.Forms.Panel pnlForDataGridViewCntrl;
        public System.Windows.Forms.DataGridView dgviewForDominoMailbox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlPageNavigation;
        private System.Windows.Forms.LinkLabel lnkLbl_N;
        private System.Windows.Forms.LinkLabel lnkLbl_O;
        private System.Windows.Forms.LinkLabel lnkLbl_P;
        private System.Windows.Forms.LinkLabel lnkLbl_Q;
        private System.Windows.Forms.LinkLabel lnkLbl_R;
        private System.Windows.Forms.LinkLabel lnkLbl_S;
        private System.Windows.Forms.LinkLabel lnkLbl_T;
        private System.Windows.Forms.LinkLabel lnkLbl_U;
        private System.Windows.Forms.LinkLabel lnkLbl_V;
        private System.Windows.Forms.LinkLabel lnkLbl_W;
        private System.Windows.Forms.LinkLabel lnkLbl_Y;
        private System.Windows.Forms.LinkLabel lnkLbl_Z;
        private System.Windows.Forms.LinkLabel lnkLbl_J;
        private System.Windows.Forms.LinkLabel lnkLbl_K;
        private System.Windows.Forms.LinkLabel lnkLbl_L;
        private System.Windows.Forms.LinkLabel lnkLbl_M;
        private System.Windows.Forms.LinkLabel lnkLbl_C;
        private System.Windows.Forms.LinkLabel lnkLbl_D;
        private System.Windows.Forms.LinkLabel lnkLbl_E;
        private System.Windows.Forms.LinkLabel lnkLbl_F;
        private System.Windows.Forms.LinkLabel lnkLbl_G;
        private System.Windows.Forms.LinkLabel lnkLbl_H;
        private System.Windows.Forms.LinkLabel lnkLbl_I;
        private System.Windows.Forms.LinkLabel lnkLbl_B;
        private System.Windows.Forms.LinkLabel lnkLbl_A;
        private System.Windows.Forms.LinkLabel lnkLbl_All;
        private System.Windows.Forms.LinkLabel lblPrev;
        private System.Windows.Forms.LinkLabel lblNext;
        private System.Windows.Forms.LinkLabel lnlLbl_X;
        public System.Windows.Forms.Button btnUnselectAll;
        public System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Label lblPageCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIndex;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelMailbox;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMailboxName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExMailbox;
    }
}

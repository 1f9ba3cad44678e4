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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlConnectDomino = new System.Windows.Forms.Panel();
            this.serverName = new System.Windows.Forms.Label();
            this.dominoServerTxt = new System.Windows.Forms.TextBox();
            this.notesPassword = new System.Windows.Forms.Label();
            this.notesPasswordTxt = new System.Windows.Forms.TextBox();
            this.connectButton = new System.Windows.Forms.Button();
            this.pnlSecondStep = new System.Windows.Forms.Panel();
            this.lblStep2 = new System.Windows.Forms.Label();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnUnselectAll = new System.Windows.Forms.Button();
            this.pnlForDataGridViewCntrl = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlPageNavigation = new System.Windows.Forms.Panel();
            this.lnkLbl_A = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_B = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_C = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_D = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_E = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_F = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_G = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_H = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_I = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_J = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_K = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_L = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_M = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_N = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_O = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_P = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_Q = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_R = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_S = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_T = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_U = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_V = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_W = new System.Windows.Forms.LinkLabel();
            this.lnlLbl_X = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_Y = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_Z = new System.Windows.Forms.LinkLabel();
            this.lnkLbl_All = new System.Windows.Forms.LinkLabel();
            this.lblPrev = new System.Windows.Forms.LinkLabel();
            this.lblPageCount = new System.Windows.Forms.Label();
            this.lblNext = new System.Windows.Forms.LinkLabel();
            this.dgviewForDominoMailbox = new System.Windows.Forms.DataGridView();
            this.colIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSelMailbox = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colMailboxName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExMailbox = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tblMain.SuspendLayout();
            this.pnlConnectDomino.SuspendLayout();
            this.pnlSecondStep.SuspendLayout();
            this.pnlForDataGridViewCntrl.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlPageNavigation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgviewForDominoMailbox)).BeginInit();
            this.pnlAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tblMain
            // 
            this.tblMain.BackColor = System.Drawing.Color.Transparent;
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.pnlConnectDomino, 0, 0);
            this.tblMain.Controls.Add(this.pnlSecondStep, 0, 1);
            this.tblMain.Controls.Add(this.pnlForDataGridViewCntrl, 0, 2);
            this.tblMain.Controls.Add(this.pnlAction, 0, 3);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 4;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblMain.Size = new System.Drawing.Size(800, 500);
            this.tblMain.TabIndex = 0;
            // 
            // pnlConnectDomino
            // 
            this.pnlConnectDomino.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.pnlConnectDomino.Controls.Add(this.serverName);
            this.pnlConnectDomino.Controls.Add(this.dominoServerTxt);
            this.pnlConnectDomino.Controls.Add(this.notesPassword);
            this.pnlConnectDomino.Controls.Add(this.notesPasswordTxt);
            this.pnlConnectDomino.Controls.Add(this.connectButton);
            this.pnlConnectDomino.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConnectDomino.Location = new System.Drawing.Point(3, 3);
            this.pnlConnectDomino.Name = "pnlConnectDomino";
            this.pnlConnectDomino.Size = new System.Drawing.Size(794, 64);
            this.pnlConnectDomino.TabIndex = 0;
            // 
            // serverName
            // 
            this.serverName.AutoSize = true;
            this.serverName.BackColor = System.Drawing.Color.Transparent;
            this.serverName.Location = new System.Drawing.Point(25, 12);
            this.serverName.Name = "serverName";
            this.serverName.Size = new System.Drawing.Size(106, 13);
            this.serverName.TabIndex = 0;
            this.serverName.Text = "Domino server name:";
            // 
            // dominoServerTxt
            // 
            this.dominoServerTxt.Location = new System.Drawing.Point(160, 9);
            this.dominoServerTxt.Name = "dominoServerTxt";
            this.dominoServerTxt.Size = new System.Drawing.Size(220, 20);
            this.dominoServerTxt.TabIndex = 1;
            // 
            // notesPassword
            // 
            this.notesPassword.AutoSize = true;
            this.notesPassword.BackColor = System.Drawing.Color.Transparent;
            this.notesPassword.Location = new System.Drawing.Point(25, 38);
            this.notesPassword.Name = "notesPassword";
            this.notesPassword.Size = new System.Drawing.Size(97, 13);
            this.notesPassword.TabIndex = 2;
            this.notesPassword.Text = "Notes ID password:";
            // 
            // notesPasswordTxt
            // 
            this.notesPasswordTxt.Location = new System.Drawing.Point(160, 35);
            this.notesPasswordTxt.Name = "notesPasswordTxt";
            this.notesPasswordTxt.PasswordChar = '*';
            this.notesPasswordTxt.Size = new System.Drawing.Size(220, 20);
            this.notesPasswordTxt.TabIndex = 3;
            this.notesPasswordTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.notesPasswordTxt_KeyPress);
            // 
            // connectButton
            // 
            this.connectButton.BackColor = System.Drawing.Color.Transparent;
            this.connectButton.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.connectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.connectButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.connectButton.Location = new System.Drawing.Point(395, 33);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(75, 23);
            this.connectButton.TabIndex = 4;
            this.connectButton.Text = "Connect";
            this.connectButton.UseVisualStyleBackColor = false;
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click_1);
            // 
            // pnlSecondStep
            // 
            this.pnlSecondStep.BackColor = System.Drawing.Color.Transparent;
            this.pnlSecondStep.Controls.Add(this.lblStep2);
            this.pnlSecondStep.Controls.Add(this.btnSelectAll);
            this.pnlSecondStep.Controls.Add(this.btnUnselectAll);
            this.pnlSecondStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSecondStep.Location = new System.Drawing.Point(3, 73);
            this.pnlSecondStep.Name = "pnlSecondStep";
            this.pnlSecondStep.Size = new System.Drawing.Size(794, 28);
            this.pnlSecondStep.TabIndex = 1;
            // 
            // lblStep2
            // 
            this.lblStep2.AutoSize = true;
            this.lblStep2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.lblStep2.Location = new System.Drawing.Point(25, 6);
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.Size = new System.Drawing.Size(290, 16);
            this.lblStep2.TabIndex = 0;
            this.lblStep2.Text = "Select the Domino mailboxes to migrate";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.Enabled = false;
            this.btnSelectAll.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.btnSelectAll.Location = new System.Drawing.Point(614, 3);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(85, 23);
            this.btnSelectAll.TabIndex = 1;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnUnselectAll
            // 
            this.btnUnselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnselectAll.BackColor = System.Drawing.Color.Transparent;
            this.btnUnselectAll.Enabled = false;
            this.btnUnselectAll.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.btnUnselectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnselectAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.btnUnselectAll.Location = new System.Drawing.Point(704, 3);
            this.btnUnselectAll.Name = "btnUnselectAll";
            this.btnUnselectAll.Size = new System.Drawing.Size(85, 23);
            this.btnUnselectAll.TabIndex = 2;
            this.btnUnselectAll.Text = "Unselect All";
            this.btnUnselectAll.UseVisualStyleBackColor = false;
            this.btnUnselectAll.Click += new System.EventHandler(this.btnUnselectAll_Click);
            // 
            // pnlForDataGridViewCntrl
            // 
            this.pnlForDataGridViewCntrl.Controls.Add(this.tableLayoutPanel1);
            this.pnlForDataGridViewCntrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlForDataGridViewCntrl.Location = new System.Drawing.Point(3, 107);
            this.pnlForDataGridViewCntrl.Name = "pnlForDataGridViewCntrl";
            this.pnlForDataGridViewCntrl.Size = new System.Drawing.Size(794, 350);
            this.pnlForDataGridViewCntrl.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlPageNavigation, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgviewForDominoMailbox, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(794, 350);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlPageNavigation
            // 
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_A);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_B);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_C);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_D);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_E);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_F);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_G);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_H);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_I);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_J);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_K);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_L);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_M);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_N);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_O);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_P);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_Q);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_R);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_S);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_T);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_U);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_V);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_W);
            this.pnlPageNavigation.Controls.Add(this.lnlLbl_X);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_Y);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_Z);
            this.pnlPageNavigation.Controls.Add(this.lnkLbl_All);
            this.pnlPageNavigation.Controls.Add(this.lblPrev);
            this.pnlPageNavigation.Controls.Add(this.lblPageCount);
            this.pnlPageNavigation.Controls.Add(this.lblNext);
            this.pnlPageNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPageNavigation.Enabled = false;
            this.pnlPageNavigation.Location = new System.Drawing.Point(3, 3);
            this.pnlPageNavigation.Name = "pnlPageNavigation";
            this.pnlPageNavigation.Size = new System.Drawing.Size(788, 50);
            this.pnlPageNavigation.TabIndex = 0;
            // 
            // lnkLbl_A
            // 
            this.lnkLbl_A.Location = new System.Drawing.Point(8, 6);
            this.lnkLbl_A.Name = "lnkLbl_A";
            this.lnkLbl_A.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_A.TabIndex = 0;
            this.lnkLbl_A.TabStop = true;
            this.lnkLbl_A.Text = "A";
            this.lnkLbl_A.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_A_LinkClicked);
            // 
            // lnkLbl_B
            // 
            this.lnkLbl_B.Location = new System.Drawing.Point(30, 6);
            this.lnkLbl_B.Name = "lnkLbl_B";
            this.lnkLbl_B.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_B.TabIndex = 1;
            this.lnkLbl_B.TabStop = true;
            this.lnkLbl_B.Text = "B";
            this.lnkLbl_B.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_B_LinkClicked);
            // 
            // lnkLbl_C
            // 
            this.lnkLbl_C.Location = new System.Drawing.Point(52, 6);
            this.lnkLbl_C.Name = "lnkLbl_C";
            this.lnkLbl_C.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_C.TabIndex = 2;
            this.lnkLbl_C.TabStop = true;
            this.lnkLbl_C.Text = "C";
            this.lnkLbl_C.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_C_LinkClicked);
            // 
            // lnkLbl_D
            // 
            this.lnkLbl_D.Location = new System.Drawing.Point(74, 6);
            this.lnkLbl_D.Name = "lnkLbl_D";
            this.lnkLbl_D.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_D.TabIndex = 3;
            this.lnkLbl_D.TabStop = true;
            this.lnkLbl_D.Text = "D";
            this.lnkLbl_D.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_D_LinkClicked);
            // 
            // lnkLbl_E
            // 
            this.lnkLbl_E.Location = new System.Drawing.Point(96, 6);
            this.lnkLbl_E.Name = "lnkLbl_E";
            this.lnkLbl_E.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_E.TabIndex = 4;
            this.lnkLbl_E.TabStop = true;
            this.lnkLbl_E.Text = "E";
            this.lnkLbl_E.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_E_LinkClicked);
            // 
            // lnkLbl_F
            // 
            this.lnkLbl_F.Location = new System.Drawing.Point(118, 6);
            this.lnkLbl_F.Name = "lnkLbl_F";
            this.lnkLbl_F.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_F.TabIndex = 5;
            this.lnkLbl_F.TabStop = true;
            this.lnkLbl_F.Text = "F";
            this.lnkLbl_F.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_F_LinkClicked);
            // 
            // lnkLbl_G
            // 
            this.lnkLbl_G.Location = new System.Drawing.Point(140, 6);
            this.lnkLbl_G.Name = "lnkLbl_G";
            this.lnkLbl_G.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_G.TabIndex = 6;
            this.lnkLbl_G.TabStop = true;
            this.lnkLbl_G.Text = "G";
            this.lnkLbl_G.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_G_LinkClicked);
            // 
            // lnkLbl_H
            // 
            this.lnkLbl_H.Location = new System.Drawing.Point(162, 6);
            this.lnkLbl_H.Name = "lnkLbl_H";
            this.lnkLbl_H.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_H.TabIndex = 7;
            this.lnkLbl_H.TabStop = true;
            this.lnkLbl_H.Text = "H";
            this.lnkLbl_H.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_H_LinkClicked);
            // 
            // lnkLbl_I
            // 
            this.lnkLbl_I.Location = new System.Drawing.Point(184, 6);
            this.lnkLbl_I.Name = "lnkLbl_I";
            this.lnkLbl_I.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_I.TabIndex = 8;
            this.lnkLbl_I.TabStop = true;
            this.lnkLbl_I.Text = "I";
            this.lnkLbl_I.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_I_LinkClicked);
            // 
            // lnkLbl_J
            // 
            this.lnkLbl_J.Location = new System.Drawing.Point(206, 6);
            this.lnkLbl_J.Name = "lnkLbl_J";
            this.lnkLbl_J.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_J.TabIndex = 9;
            this.lnkLbl_J.TabStop = true;
            this.lnkLbl_J.Text = "J";
            this.lnkLbl_J.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_J_LinkClicked);
            // 
            // lnkLbl_K
            // 
            this.lnkLbl_K.Location = new System.Drawing.Point(228, 6);
            this.lnkLbl_K.Name = "lnkLbl_K";
            this.lnkLbl_K.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_K.TabIndex = 10;
            this.lnkLbl_K.TabStop = true;
            this.lnkLbl_K.Text = "K";
            this.lnkLbl_K.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_K_LinkClicked);
            // 
            // lnkLbl_L
            // 
            this.lnkLbl_L.Location = new System.Drawing.Point(250, 6);
            this.lnkLbl_L.Name = "lnkLbl_L";
            this.lnkLbl_L.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_L.TabIndex = 11;
            this.lnkLbl_L.TabStop = true;
            this.lnkLbl_L.Text = "L";
            this.lnkLbl_L.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_L_LinkClicked);
            // 
            // lnkLbl_M
            // 
            this.lnkLbl_M.Location = new System.Drawing.Point(272, 6);
            this.lnkLbl_M.Name = "lnkLbl_M";
            this.lnkLbl_M.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_M.TabIndex = 12;
            this.lnkLbl_M.TabStop = true;
            this.lnkLbl_M.Text = "M";
            this.lnkLbl_M.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_M_LinkClicked);
            // 
            // lnkLbl_N
            // 
            this.lnkLbl_N.Location = new System.Drawing.Point(294, 6);
            this.lnkLbl_N.Name = "lnkLbl_N";
            this.lnkLbl_N.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_N.TabIndex = 13;
            this.lnkLbl_N.TabStop = true;
            this.lnkLbl_N.Text = "N";
            this.lnkLbl_N.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_N_LinkClicked);
            // 
            // lnkLbl_O
            // 
            this.lnkLbl_O.Location = new System.Drawing.Point(316, 6);
            this.lnkLbl_O.Name = "lnkLbl_O";
            this.lnkLbl_O.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_O.TabIndex = 14;
            this.lnkLbl_O.TabStop = true;
            this.lnkLbl_O.Text = "O";
            this.lnkLbl_O.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_O_LinkClicked);
            // 
            // lnkLbl_P
            // 
            this.lnkLbl_P.Location = new System.Drawing.Point(338, 6);
            this.lnkLbl_P.Name = "lnkLbl_P";
            this.lnkLbl_P.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_P.TabIndex = 15;
            this.lnkLbl_P.TabStop = true;
            this.lnkLbl_P.Text = "P";
            this.lnkLbl_P.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_P_LinkClicked);
            // 
            // lnkLbl_Q
            // 
            this.lnkLbl_Q.Location = new System.Drawing.Point(360, 6);
            this.lnkLbl_Q.Name = "lnkLbl_Q";
            this.lnkLbl_Q.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_Q.TabIndex = 16;
            this.lnkLbl_Q.TabStop = true;
            this.lnkLbl_Q.Text = "Q";
            this.lnkLbl_Q.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_Q_LinkClicked);
            // 
            // lnkLbl_R
            // 
            this.lnkLbl_R.Location = new System.Drawing.Point(382, 6);
            this.lnkLbl_R.Name = "lnkLbl_R";
            this.lnkLbl_R.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_R.TabIndex = 17;
            this.lnkLbl_R.TabStop = true;
            this.lnkLbl_R.Text = "R";
            this.lnkLbl_R.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_R_LinkClicked);
            // 
            // lnkLbl_S
            // 
            this.lnkLbl_S.Location = new System.Drawing.Point(404, 6);
            this.lnkLbl_S.Name = "lnkLbl_S";
            this.lnkLbl_S.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_S.TabIndex = 18;
            this.lnkLbl_S.TabStop = true;
            this.lnkLbl_S.Text = "S";
            this.lnkLbl_S.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_S_LinkClicked);
            // 
            // lnkLbl_T
            // 
            this.lnkLbl_T.Location = new System.Drawing.Point(426, 6);
            this.lnkLbl_T.Name = "lnkLbl_T";
            this.lnkLbl_T.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_T.TabIndex = 19;
            this.lnkLbl_T.TabStop = true;
            this.lnkLbl_T.Text = "T";
            this.lnkLbl_T.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_T_LinkClicked);
            // 
            // lnkLbl_U
            // 
            this.lnkLbl_U.Location = new System.Drawing.Point(448, 6);
            this.lnkLbl_U.Name = "lnkLbl_U";
            this.lnkLbl_U.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_U.TabIndex = 20;
            this.lnkLbl_U.TabStop = true;
            this.lnkLbl_U.Text = "U";
            this.lnkLbl_U.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_U_LinkClicked);
            // 
            // lnkLbl_V
            // 
            this.lnkLbl_V.Location = new System.Drawing.Point(470, 6);
            this.lnkLbl_V.Name = "lnkLbl_V";
            this.lnkLbl_V.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_V.TabIndex = 21;
            this.lnkLbl_V.TabStop = true;
            this.lnkLbl_V.Text = "V";
            this.lnkLbl_V.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_V_LinkClicked);
            // 
            // lnkLbl_W
            // 
            this.lnkLbl_W.Location = new System.Drawing.Point(492, 6);
            this.lnkLbl_W.Name = "lnkLbl_W";
            this.lnkLbl_W.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_W.TabIndex = 22;
            this.lnkLbl_W.TabStop = true;
            this.lnkLbl_W.Text = "W";
            this.lnkLbl_W.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_W_LinkClicked);
            // 
            // lnlLbl_X
            // 
            this.lnlLbl_X.Location = new System.Drawing.Point(514, 6);
            this.lnlLbl_X.Name = "lnlLbl_X";
            this.lnlLbl_X.Size = new System.Drawing.Size(20, 17);
            this.lnlLbl_X.TabIndex = 23;
            this.lnlLbl_X.TabStop = true;
            this.lnlLbl_X.Text = "X";
            this.lnlLbl_X.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnlLbl_X_LinkClicked);
            // 
            // lnkLbl_Y
            // 
            this.lnkLbl_Y.Location = new System.Drawing.Point(536, 6);
            this.lnkLbl_Y.Name = "lnkLbl_Y";
            this.lnkLbl_Y.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_Y.TabIndex = 24;
            this.lnkLbl_Y.TabStop = true;
            this.lnkLbl_Y.Text = "Y";
            this.lnkLbl_Y.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_Y_LinkClicked);
            // 
            // lnkLbl_Z
            // 
            this.lnkLbl_Z.Location = new System.Drawing.Point(558, 6);
            this.lnkLbl_Z.Name = "lnkLbl_Z";
            this.lnkLbl_Z.Size = new System.Drawing.Size(20, 17);
            this.lnkLbl_Z.TabIndex = 25;
            this.lnkLbl_Z.TabStop = true;
            this.lnkLbl_Z.Text = "Z";
            this.lnkLbl_Z.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_Z_LinkClicked);
            // 
            // lnkLbl_All
            // 
            this.lnkLbl_All.Location = new System.Drawing.Point(580, 6);
            this.lnkLbl_All.Name = "lnkLbl_All";
            this.lnkLbl_All.Size = new System.Drawing.Size(28, 17);
            this.lnkLbl_All.TabIndex = 26;
            this.lnkLbl_All.TabStop = true;
            this.lnkLbl_All.Text = "All";
            this.lnkLbl_All.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLbl_All_LinkClicked);
            // 
            // lblPrev
            // 
            this.lblPrev.Enabled = false;
            this.lblPrev.Location = new System.Drawing.Point(8, 29);
            this.lblPrev.Name = "lblPrev";
            this.lblPrev.Size = new System.Drawing.Size(70, 17);
            this.lblPrev.TabIndex = 27;
            this.lblPrev.TabStop = true;
            this.lblPrev.Text = "< Previous";
            this.lblPrev.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblPrev_LinkClicked);
            // 
            // lblPageCount
            // 
            this.lblPageCount.Location = new System.Drawing.Point(85, 29);
            this.lblPageCount.Name = "lblPageCount";
            this.lblPageCount.Size = new System.Drawing.Size(130, 17);
            this.lblPageCount.TabIndex = 28;
            this.lblPageCount.Text = "0 - 0 of 0";
            this.lblPageCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNext
            // 
            this.lblNext.Enabled = false;
            this.lblNext.Location = new System.Drawing.Point(220, 29);
            this.lblNext.Name = "lblNext";
            this.lblNext.Size = new System.Drawing.Size(60, 17);
            this.lblNext.TabIndex = 29;
            this.lblNext.TabStop = true;
            this.lblNext.Text = "Next >";
            this.lblNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblNext_LinkClicked);
            // 
            // dgviewForDominoMailbox
            // 
            this.dgviewForDominoMailbox.AllowUserToAddRows = false;
            this.dgviewForDominoMailbox.AllowUserToDeleteRows = false;
            this.dgviewForDominoMailbox.AllowUserToResizeRows = false;
            this.dgviewForDominoMailbox.BackgroundColor = System.Drawing.Color.White;
            this.dgviewForDominoMailbox.ColumnHeadersHeight = 23;
            this.dgviewForDominoMailbox.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgviewForDominoMailbox.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIndex,
            this.colSelMailbox,
            this.colMailboxName,
            this.ExMailbox});
            this.dgviewForDominoMailbox.Controls.Add(this.checkboxHeader);
            this.dgviewForDominoMailbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgviewForDominoMailbox.Location = new System.Drawing.Point(3, 59);
            this.dgviewForDominoMailbox.MultiSelect = false;
            this.dgviewForDominoMailbox.Name = "dgviewForDominoMailbox";
            this.dgviewForDominoMailbox.RowHeadersVisible = false;
            this.dgviewForDominoMailbox.Size = new System.Drawing.Size(788, 288);
            this.dgviewForDominoMailbox.TabIndex = 1;
            this.dgviewForDominoMailbox.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgviewForDominoMailbox_CellClick);
            this.dgviewForDominoMailbox.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgviewForDominoMailbox_CellEndEdit);
            // 
            // checkboxHeader
            // 
            this.checkboxHeader.BackColor = System.Drawing.Color.Transparent;
            this.checkboxHeader.Location = new System.Drawing.Point(63, 5);
            this.checkboxHeader.Name = "checkboxHeader";
            this.checkboxHeader.Size = new System.Drawing.Size(15, 15);
            this.checkboxHeader.TabIndex = 0;
            this.checkboxHeader.CheckedChanged += new System.EventHandler(this.checkboxHeader_CheckedChanged);
            // 
            // colIndex
            // 
            this.colIndex.DataPropertyName = "Index";
            this.colIndex.HeaderText = "No.";
            this.colIndex.Name = "colIndex";
            this.colIndex.ReadOnly = true;
            this.colIndex.Width = 50;
            // 
            // colSelMailbox
            // 
            this.colSelMailbox.DataPropertyName = "SelectedValue";
            this.colSelMailbox.FalseValue = false;
            this.colSelMailbox.HeaderText = "";
            this.colSelMailbox.Name = "colSelMailbox";
            this.colSelMailbox.TrueValue = true;
            this.colSelMailbox.Width = 40;
            // 
            // colMailboxName
            // 
            this.colMailboxName.DataPropertyName = "MailboxName";
            this.colMailboxName.HeaderText = "Mailbox Name";
            this.colMailboxName.Name = "colMailboxName";
            this.colMailboxName.ReadOnly = true;
            this.colMailboxName.Width = 330;
            // 
            // ExMailbox
            // 
            this.ExMailbox.HeaderText = "Exchange Mailbox";
            this.ExMailbox.Name = "ExMailbox";
            this.ExMailbox.Visible = false;
            this.ExMailbox.Width = 300;
            // 
            // pnlAction
            // 
            this.pnlAction.BackColor = System.Drawing.Color.Transparent;
            this.pnlAction.Controls.Add(this.btnPrevious);
            this.pnlAction.Controls.Add(this.btnNext);
            this.pnlAction.Controls.Add(this.btnCancel);
            this.pnlAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAction.Location = new System.Drawing.Point(3, 463);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(794, 34);
            this.pnlAction.TabIndex = 3;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.BackColor = System.Drawing.Color.Transparent;
            this.btnPrevious.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.btnPrevious.Location = new System.Drawing.Point(543, 6);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(75, 23);
            this.btnPrevious.TabIndex = 0;
            this.btnPrevious.Text = "Previous";
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click_2);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.Enabled = false;
            this.btnNext.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.btnNext.Location = new System.Drawing.Point(626, 6);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click_2);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.btnCancel.Location = new System.Drawing.Point(709, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // LogonUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tblMain);
            this.Name = "LogonUserControl";
            this.Size = new System.Drawing.Size(800, 500);
            this.tblMain.ResumeLayout(false);
            this.pnlConnectDomino.ResumeLayout(false);
            this.pnlConnectDomino.PerformLayout();
            this.pnlSecondStep.ResumeLayout(false);
            this.pnlSecondStep.PerformLayout();
            this.pnlForDataGridViewCntrl.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlPageNavigation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgviewForDominoMailbox)).EndInit();
            this.pnlAction.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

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

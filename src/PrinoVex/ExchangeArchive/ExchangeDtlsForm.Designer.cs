namespace PrinoVex.ExchangeArchive
{
    partial class ExchangeDtlsForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbxExchDetails = new System.Windows.Forms.GroupBox();
            this.lblServerName = new System.Windows.Forms.Label();
            this.txtNameofServer = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNameofDomain = new System.Windows.Forms.TextBox();
            this.lblUsrName = new System.Windows.Forms.Label();
            this.txtUsrName = new System.Windows.Forms.TextBox();
            this.lblPwd = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.lblNameofMailStore = new System.Windows.Forms.Label();
            this.txtNameofMailStore = new System.Windows.Forms.TextBox();
            this.lblSystemMailboxPath = new System.Windows.Forms.Label();
            this.txtSysMailboxPath = new System.Windows.Forms.TextBox();
            this.lblOUPath = new System.Windows.Forms.Label();
            this.txtOUPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtExchServerName = new System.Windows.Forms.TextBox();
            this.lblExchangeVersion = new System.Windows.Forms.Label();
            this.rbtnExch2003 = new System.Windows.Forms.RadioButton();
            this.rbtnExch2007 = new System.Windows.Forms.RadioButton();
            this.rbtnExch2010 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblHelpInfo = new System.Windows.Forms.Label();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbxExchDetails.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxExchDetails
            // 
            this.gbxExchDetails.Controls.Add(this.lblServerName);
            this.gbxExchDetails.Controls.Add(this.txtNameofServer);
            this.gbxExchDetails.Controls.Add(this.label2);
            this.gbxExchDetails.Controls.Add(this.txtNameofDomain);
            this.gbxExchDetails.Controls.Add(this.lblUsrName);
            this.gbxExchDetails.Controls.Add(this.txtUsrName);
            this.gbxExchDetails.Controls.Add(this.lblPwd);
            this.gbxExchDetails.Controls.Add(this.txtPwd);
            this.gbxExchDetails.Controls.Add(this.lblNameofMailStore);
            this.gbxExchDetails.Controls.Add(this.txtNameofMailStore);
            this.gbxExchDetails.Controls.Add(this.lblSystemMailboxPath);
            this.gbxExchDetails.Controls.Add(this.txtSysMailboxPath);
            this.gbxExchDetails.Controls.Add(this.lblOUPath);
            this.gbxExchDetails.Controls.Add(this.txtOUPath);
            this.gbxExchDetails.Controls.Add(this.label1);
            this.gbxExchDetails.Controls.Add(this.txtExchServerName);
            this.gbxExchDetails.Controls.Add(this.lblExchangeVersion);
            this.gbxExchDetails.Controls.Add(this.rbtnExch2003);
            this.gbxExchDetails.Controls.Add(this.rbtnExch2007);
            this.gbxExchDetails.Controls.Add(this.rbtnExch2010);
            this.gbxExchDetails.Location = new System.Drawing.Point(12, 12);
            this.gbxExchDetails.Name = "gbxExchDetails";
            this.gbxExchDetails.Size = new System.Drawing.Size(530, 285);
            this.gbxExchDetails.TabIndex = 0;
            this.gbxExchDetails.TabStop = false;
            this.gbxExchDetails.Text = "Active Directory and Exchange server details";
            // 
            // lblServerName
            // 
            this.lblServerName.Location = new System.Drawing.Point(15, 28);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(165, 16);
            this.lblServerName.TabIndex = 0;
            this.lblServerName.Text = "Active Directory server:";
            // 
            // txtNameofServer
            // 
            this.txtNameofServer.Location = new System.Drawing.Point(185, 25);
            this.txtNameofServer.Name = "txtNameofServer";
            this.txtNameofServer.Size = new System.Drawing.Size(325, 20);
            this.txtNameofServer.TabIndex = 1;
            this.txtNameofServer.Enter += new System.EventHandler(this.txtNameofServer_Enter);
            this.txtNameofServer.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNameofServer_KeyUp);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(165, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Domain name:";
            // 
            // txtNameofDomain
            // 
            this.txtNameofDomain.Location = new System.Drawing.Point(185, 53);
            this.txtNameofDomain.Name = "txtNameofDomain";
            this.txtNameofDomain.Size = new System.Drawing.Size(325, 20);
            this.txtNameofDomain.TabIndex = 3;
            this.txtNameofDomain.Enter += new System.EventHandler(this.txtNameofDomain_Enter);
            // 
            // lblUsrName
            // 
            this.lblUsrName.Location = new System.Drawing.Point(15, 84);
            this.lblUsrName.Name = "lblUsrName";
            this.lblUsrName.Size = new System.Drawing.Size(165, 16);
            this.lblUsrName.TabIndex = 4;
            this.lblUsrName.Text = "Administrator user name:";
            // 
            // txtUsrName
            // 
            this.txtUsrName.Location = new System.Drawing.Point(185, 81);
            this.txtUsrName.Name = "txtUsrName";
            this.txtUsrName.Size = new System.Drawing.Size(325, 20);
            this.txtUsrName.TabIndex = 5;
            this.txtUsrName.Enter += new System.EventHandler(this.txtUsrName_Enter);
            // 
            // lblPwd
            // 
            this.lblPwd.Location = new System.Drawing.Point(15, 112);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(165, 16);
            this.lblPwd.TabIndex = 6;
            this.lblPwd.Text = "Administrator password:";
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(185, 109);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(325, 20);
            this.txtPwd.TabIndex = 7;
            this.txtPwd.Enter += new System.EventHandler(this.txtPwd_Enter);
            // 
            // lblNameofMailStore
            // 
            this.lblNameofMailStore.Location = new System.Drawing.Point(15, 140);
            this.lblNameofMailStore.Name = "lblNameofMailStore";
            this.lblNameofMailStore.Size = new System.Drawing.Size(165, 16);
            this.lblNameofMailStore.TabIndex = 8;
            this.lblNameofMailStore.Text = "Mail store name:";
            // 
            // txtNameofMailStore
            // 
            this.txtNameofMailStore.Location = new System.Drawing.Point(185, 137);
            this.txtNameofMailStore.Name = "txtNameofMailStore";
            this.txtNameofMailStore.Size = new System.Drawing.Size(325, 20);
            this.txtNameofMailStore.TabIndex = 9;
            this.txtNameofMailStore.Enter += new System.EventHandler(this.txtNameofMailStore_Enter);
            // 
            // lblSystemMailboxPath
            // 
            this.lblSystemMailboxPath.Location = new System.Drawing.Point(15, 168);
            this.lblSystemMailboxPath.Name = "lblSystemMailboxPath";
            this.lblSystemMailboxPath.Size = new System.Drawing.Size(165, 16);
            this.lblSystemMailboxPath.TabIndex = 10;
            this.lblSystemMailboxPath.Text = "System mailbox path:";
            // 
            // txtSysMailboxPath
            // 
            this.txtSysMailboxPath.Location = new System.Drawing.Point(185, 165);
            this.txtSysMailboxPath.Name = "txtSysMailboxPath";
            this.txtSysMailboxPath.Size = new System.Drawing.Size(325, 20);
            this.txtSysMailboxPath.TabIndex = 11;
            this.txtSysMailboxPath.Enter += new System.EventHandler(this.txtSysMailboxPath_Enter);
            // 
            // lblOUPath
            // 
            this.lblOUPath.Location = new System.Drawing.Point(15, 196);
            this.lblOUPath.Name = "lblOUPath";
            this.lblOUPath.Size = new System.Drawing.Size(165, 16);
            this.lblOUPath.TabIndex = 12;
            this.lblOUPath.Text = "Organisational unit (OU) path:";
            // 
            // txtOUPath
            // 
            this.txtOUPath.Location = new System.Drawing.Point(185, 193);
            this.txtOUPath.Name = "txtOUPath";
            this.txtOUPath.Size = new System.Drawing.Size(325, 20);
            this.txtOUPath.TabIndex = 13;
            this.txtOUPath.Enter += new System.EventHandler(this.txtOUPath_Enter);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 224);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 16);
            this.label1.TabIndex = 14;
            this.label1.Text = "Exchange server name:";
            // 
            // txtExchServerName
            // 
            this.txtExchServerName.Location = new System.Drawing.Point(185, 221);
            this.txtExchServerName.Name = "txtExchServerName";
            this.txtExchServerName.Size = new System.Drawing.Size(325, 20);
            this.txtExchServerName.TabIndex = 15;
            // 
            // lblExchangeVersion
            // 
            this.lblExchangeVersion.Location = new System.Drawing.Point(15, 252);
            this.lblExchangeVersion.Name = "lblExchangeVersion";
            this.lblExchangeVersion.Size = new System.Drawing.Size(165, 16);
            this.lblExchangeVersion.TabIndex = 16;
            this.lblExchangeVersion.Text = "Exchange server version:";
            // 
            // rbtnExch2003
            // 
            this.rbtnExch2003.AutoSize = true;
            this.rbtnExch2003.Location = new System.Drawing.Point(185, 250);
            this.rbtnExch2003.Name = "rbtnExch2003";
            this.rbtnExch2003.Size = new System.Drawing.Size(95, 17);
            this.rbtnExch2003.TabIndex = 17;
            this.rbtnExch2003.Text = "Exchange 2003";
            this.rbtnExch2003.UseVisualStyleBackColor = true;
            this.rbtnExch2003.Click += new System.EventHandler(this.rbtnExch2003_Click);
            // 
            // rbtnExch2007
            // 
            this.rbtnExch2007.AutoSize = true;
            this.rbtnExch2007.Location = new System.Drawing.Point(295, 250);
            this.rbtnExch2007.Name = "rbtnExch2007";
            this.rbtnExch2007.Size = new System.Drawing.Size(95, 17);
            this.rbtnExch2007.TabIndex = 18;
            this.rbtnExch2007.Text = "Exchange 2007";
            this.rbtnExch2007.UseVisualStyleBackColor = true;
            this.rbtnExch2007.Click += new System.EventHandler(this.rbtnExch2007_Click);
            // 
            // rbtnExch2010
            // 
            this.rbtnExch2010.AutoSize = true;
            this.rbtnExch2010.Checked = true;
            this.rbtnExch2010.Location = new System.Drawing.Point(405, 250);
            this.rbtnExch2010.Name = "rbtnExch2010";
            this.rbtnExch2010.Size = new System.Drawing.Size(95, 17);
            this.rbtnExch2010.TabIndex = 19;
            this.rbtnExch2010.TabStop = true;
            this.rbtnExch2010.Text = "Exchange 2010";
            this.rbtnExch2010.UseVisualStyleBackColor = true;
            this.rbtnExch2010.Click += new System.EventHandler(this.rbtnExch2010_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblHelpInfo);
            this.panel1.Location = new System.Drawing.Point(12, 305);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(6, 4, 6, 4);
            this.panel1.Size = new System.Drawing.Size(530, 50);
            this.panel1.TabIndex = 1;
            // 
            // lblHelpInfo
            // 
            this.lblHelpInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHelpInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.lblHelpInfo.Location = new System.Drawing.Point(6, 4);
            this.lblHelpInfo.Name = "lblHelpInfo";
            this.lblHelpInfo.Size = new System.Drawing.Size(516, 40);
            this.lblHelpInfo.TabIndex = 0;
            this.lblHelpInfo.Text = "Enter the details of the Active Directory and the Exchange server where the mailboxes are to " +
    "be created; a hint for each field is shown here.";
            // 
            // pnlAction
            // 
            this.pnlAction.Controls.Add(this.btnOk);
            this.pnlAction.Controls.Add(this.btnCancel);
            this.pnlAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAction.Location = new System.Drawing.Point(0, 360);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(554, 40);
            this.pnlAction.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(386, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click_1);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(467, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ExchangeDtlsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 400);
            this.Controls.Add(this.gbxExchDetails);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlAction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExchangeDtlsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exchange Server Details";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExchangeDtlsForm_FormClosing);
            this.Load += new System.EventHandler(this.ExchangeDtlsForm_Load);
            this.gbxExchDetails.ResumeLayout(false);
            this.gbxExchDetails.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.pnlAction.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

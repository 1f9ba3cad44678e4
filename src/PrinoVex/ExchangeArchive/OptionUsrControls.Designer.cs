namespace PrinoVex.ExchangeArchive
{
    partial class OptionUsrControls
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlheadingPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbtnNsfToPst = new System.Windows.Forms.RadioButton();
            this.lblTipForNsfToPst = new System.Windows.Forms.Label();
            this.rbtnNsfToExchange = new System.Windows.Forms.RadioButton();
            this.lblTipForNsfToExchange = new System.Windows.Forms.Label();
            this.rbtnNsfToExchangeOnline = new System.Windows.Forms.RadioButton();
            this.lblTipForNsfToExchangeOnline = new System.Windows.Forms.Label();
            this.rbtnDominoToExchange = new System.Windows.Forms.RadioButton();
            this.lblTipForDominoToExchange = new System.Windows.Forms.Label();
            this.rbtnDominoToOffice365 = new System.Windows.Forms.RadioButton();
            this.lblTipForDominoToPST = new System.Windows.Forms.Label();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlheadingPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlheadingPanel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlAction, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(800, 500);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlheadingPanel
            // 
            this.pnlheadingPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.pnlheadingPanel.Controls.Add(this.label1);
            this.pnlheadingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlheadingPanel.Location = new System.Drawing.Point(3, 3);
            this.pnlheadingPanel.Name = "pnlheadingPanel";
            this.pnlheadingPanel.Size = new System.Drawing.Size(794, 54);
            this.pnlheadingPanel.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(25, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(380, 22);
            this.label1.TabIndex = 0;
            this.label1.Text = "Step 1: Select the Migration Option";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.rbtnNsfToPst);
            this.panel1.Controls.Add(this.lblTipForNsfToPst);
            this.panel1.Controls.Add(this.rbtnNsfToExchange);
            this.panel1.Controls.Add(this.lblTipForNsfToExchange);
            this.panel1.Controls.Add(this.rbtnNsfToExchangeOnline);
            this.panel1.Controls.Add(this.lblTipForNsfToExchangeOnline);
            this.panel1.Controls.Add(this.rbtnDominoToExchange);
            this.panel1.Controls.Add(this.lblTipForDominoToExchange);
            this.panel1.Controls.Add(this.rbtnDominoToOffice365);
            this.panel1.Controls.Add(this.lblTipForDominoToPST);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 63);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(794, 394);
            this.panel1.TabIndex = 1;
            // 
            // rbtnNsfToPst
            // 
            this.rbtnNsfToPst.AutoSize = true;
            this.rbtnNsfToPst.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnNsfToPst.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.rbtnNsfToPst.Location = new System.Drawing.Point(40, 15);
            this.rbtnNsfToPst.Name = "rbtnNsfToPst";
            this.rbtnNsfToPst.Size = new System.Drawing.Size(380, 20);
            this.rbtnNsfToPst.TabIndex = 0;
            this.rbtnNsfToPst.TabStop = true;
            this.rbtnNsfToPst.Text = "Lotus Notes NSF files to Microsoft Outlook (PST)";
            this.rbtnNsfToPst.UseVisualStyleBackColor = true;
            // 
            // lblTipForNsfToPst
            // 
            this.lblTipForNsfToPst.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTipForNsfToPst.ForeColor = System.Drawing.Color.DimGray;
            this.lblTipForNsfToPst.Location = new System.Drawing.Point(58, 38);
            this.lblTipForNsfToPst.Name = "lblTipForNsfToPst";
            this.lblTipForNsfToPst.Size = new System.Drawing.Size(700, 30);
            this.lblTipForNsfToPst.TabIndex = 1;
            this.lblTipForNsfToPst.Text = "Converts the mail folders, contacts, calendar entries and to-dos of one or more NSF files into " +
    "Microsoft Outlook PST files saved in a folder you choose.";
            // 
            // rbtnNsfToExchange
            // 
            this.rbtnNsfToExchange.AutoSize = true;
            this.rbtnNsfToExchange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnNsfToExchange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.rbtnNsfToExchange.Location = new System.Drawing.Point(40, 77);
            this.rbtnNsfToExchange.Name = "rbtnNsfToExchange";
            this.rbtnNsfToExchange.Size = new System.Drawing.Size(380, 20);
            this.rbtnNsfToExchange.TabIndex = 2;
            this.rbtnNsfToExchange.TabStop = true;
            this.rbtnNsfToExchange.Text = "Lotus Notes NSF files to Microsoft Exchange Server";
            this.rbtnNsfToExchange.UseVisualStyleBackColor = true;
            this.rbtnNsfToExchange.CheckedChanged += new System.EventHandler(this.rbtnNsfToExchange_CheckedChanged);
            // 
            // lblTipForNsfToExchange
            // 
            this.lblTipForNsfToExchange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTipForNsfToExchange.ForeColor = System.Drawing.Color.DimGray;
            this.lblTipForNsfToExchange.Location = new System.Drawing.Point(58, 100);
            this.lblTipForNsfToExchange.Name = "lblTipForNsfToExchange";
            this.lblTipForNsfToExchange.Size = new System.Drawing.Size(700, 30);
            this.lblTipForNsfToExchange.TabIndex = 3;
            this.lblTipForNsfToExchange.Text = "Creates a user and mailbox on your on-premises Exchange server for each NSF file and imports " +
    "the file\'s mail, contacts, calendar entries and to-dos into that mailbox.";
            // 
            // rbtnNsfToExchangeOnline
            // 
            this.rbtnNsfToExchangeOnline.AutoSize = true;
            this.rbtnNsfToExchangeOnline.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnNsfToExchangeOnline.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.rbtnNsfToExchangeOnline.Location = new System.Drawing.Point(40, 139);
            this.rbtnNsfToExchangeOnline.Name = "rbtnNsfToExchangeOnline";
            this.rbtnNsfToExchangeOnline.Size = new System.Drawing.Size(380, 20);
            this.rbtnNsfToExchangeOnline.TabIndex = 4;
            this.rbtnNsfToExchangeOnline.TabStop = true;
            this.rbtnNsfToExchangeOnline.Text = "Lotus Notes NSF files to Exchange Online (Office 365)";
            this.rbtnNsfToExchangeOnline.UseVisualStyleBackColor = true;
            // 
            // lblTipForNsfToExchangeOnline
            // 
            this.lblTipForNsfToExchangeOnline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTipForNsfToExchangeOnline.ForeColor = System.Drawing.Color.DimGray;
            this.lblTipForNsfToExchangeOnline.Location = new System.Drawing.Point(58, 162);
            this.lblTipForNsfToExchangeOnline.Name = "lblTipForNsfToExchangeOnline";
            this.lblTipForNsfToExchangeOnline.Size = new System.Drawing.Size(700, 30);
            this.lblTipForNsfToExchangeOnline.TabIndex = 5;
            this.lblTipForNsfToExchangeOnline.Text = "Migrates the mail folders, calendar entries and contact groups of each NSF file into the " +
    "online archive of an existing Office 365 user.";
            // 
            // rbtnDominoToExchange
            // 
            this.rbtnDominoToExchange.AutoSize = true;
            this.rbtnDominoToExchange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnDominoToExchange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.rbtnDominoToExchange.Location = new System.Drawing.Point(40, 201);
            this.rbtnDominoToExchange.Name = "rbtnDominoToExchange";
            this.rbtnDominoToExchange.Size = new System.Drawing.Size(380, 20);
            this.rbtnDominoToExchange.TabIndex = 6;
            this.rbtnDominoToExchange.TabStop = true;
            this.rbtnDominoToExchange.Text = "Domino server mailboxes to Microsoft Exchange Server";
            this.rbtnDominoToExchange.UseVisualStyleBackColor = true;
            this.rbtnDominoToExchange.CheckedChanged += new System.EventHandler(this.rbtnDominoToExchange_CheckedChanged);
            // 
            // lblTipForDominoToExchange
            // 
            this.lblTipForDominoToExchange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTipForDominoToExchange.ForeColor = System.Drawing.Color.DimGray;
            this.lblTipForDominoToExchange.Location = new System.Drawing.Point(58, 224);
            this.lblTipForDominoToExchange.Name = "lblTipForDominoToExchange";
            this.lblTipForDominoToExchange.Size = new System.Drawing.Size(700, 30);
            this.lblTipForDominoToExchange.TabIndex = 7;
            this.lblTipForDominoToExchange.Text = "Signs in to a Domino server, lists its mailboxes by letter and migrates the ones you pick " +
    "into the Exchange mailboxes you name for them.";
            // 
            // rbtnDominoToOffice365
            // 
            this.rbtnDominoToOffice365.AutoSize = true;
            this.rbtnDominoToOffice365.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnDominoToOffice365.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.rbtnDominoToOffice365.Location = new System.Drawing.Point(40, 263);
            this.rbtnDominoToOffice365.Name = "rbtnDominoToOffice365";
            this.rbtnDominoToOffice365.Size = new System.Drawing.Size(380, 20);
            this.rbtnDominoToOffice365.TabIndex = 8;
            this.rbtnDominoToOffice365.TabStop = true;
            this.rbtnDominoToOffice365.Text = "Domino server mailboxes to Exchange Online (Office 365)";
            this.rbtnDominoToOffice365.UseVisualStyleBackColor = true;
            // 
            // lblTipForDominoToPST
            // 
            this.lblTipForDominoToPST.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTipForDominoToPST.ForeColor = System.Drawing.Color.DimGray;
            this.lblTipForDominoToPST.Location = new System.Drawing.Point(58, 286);
            this.lblTipForDominoToPST.Name = "lblTipForDominoToPST";
            this.lblTipForDominoToPST.Size = new System.Drawing.Size(700, 30);
            this.lblTipForDominoToPST.TabIndex = 9;
            this.lblTipForDominoToPST.Text = "Signs in to a Domino server, lists its mailboxes by letter and migrates the ones you pick " +
    "into the online archives of existing Office 365 users.";
            // 
            // pnlAction
            // 
            this.pnlAction.BackColor = System.Drawing.Color.Transparent;
            this.pnlAction.Controls.Add(this.btnNext);
            this.pnlAction.Controls.Add(this.btnCancel);
            this.pnlAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAction.Location = new System.Drawing.Point(3, 463);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(794, 34);
            this.pnlAction.TabIndex = 2;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.btnNext.Location = new System.Drawing.Point(626, 6);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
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
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // OptionUsrControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "OptionUsrControls";
            this.Size = new System.Drawing.Size(800, 500);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlheadingPanel.ResumeLayout(false);
            this.pnlheadingPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlAction.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

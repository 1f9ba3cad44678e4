namespace PrinoVex.ExchangeArchive
{
    partial class MainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importMSGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerComponentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lotusNotesPasswordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderMappingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preRequisiteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateProductToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbl_Main = new System.Windows.Forms.TableLayoutPanel();
            this.picHeader = new System.Windows.Forms.PictureBox();
            this.ToolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStrpHomeBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrpMigrationBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Support = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.Helpbtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.Exit = new System.Windows.Forms.ToolStripButton();
            this.pnlMainBody = new System.Windows.Forms.Panel();
            this.WelCome = new PrinoVex.UIFramework.WelCome();
            this.mainMenu.SuspendLayout();
            this.tbl_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
            this.ToolStripMain.SuspendLayout();
            this.pnlMainBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.actionsToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(884, 24);
            this.mainMenu.TabIndex = 0;
            // 
            // actionsToolStripMenuItem
            // 
            this.actionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importMSGToolStripMenuItem,
            this.registerComponentToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
            this.actionsToolStripMenuItem.Text = "&Actions";
            // 
            // importMSGToolStripMenuItem
            // 
            this.importMSGToolStripMenuItem.Name = "importMSGToolStripMenuItem";
            this.importMSGToolStripMenuItem.Text = "Import MSG";
            this.importMSGToolStripMenuItem.Click += new System.EventHandler(this.importMSGToolStripMenuItem_Click);
            // 
            // registerComponentToolStripMenuItem
            // 
            this.registerComponentToolStripMenuItem.Name = "registerComponentToolStripMenuItem";
            this.registerComponentToolStripMenuItem.Text = "Register Component";
            this.registerComponentToolStripMenuItem.Click += new System.EventHandler(this.registerComponentToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lotusNotesPasswordToolStripMenuItem,
            this.folderMappingToolStripMenuItem,
            this.checkLogFileToolStripMenuItem,
            this.viewReportToolStripMenuItem,
            this.preRequisiteToolStripMenuItem1});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "&Options";
            // 
            // lotusNotesPasswordToolStripMenuItem
            // 
            this.lotusNotesPasswordToolStripMenuItem.Name = "lotusNotesPasswordToolStripMenuItem";
            this.lotusNotesPasswordToolStripMenuItem.Text = "Lotus Notes Password";
            this.lotusNotesPasswordToolStripMenuItem.Click += new System.EventHandler(this.lotusNotesPasswordToolStripMenuItem_Click);
            // 
            // folderMappingToolStripMenuItem
            // 
            this.folderMappingToolStripMenuItem.Name = "folderMappingToolStripMenuItem";
            this.folderMappingToolStripMenuItem.Text = "Folder Mapping";
            this.folderMappingToolStripMenuItem.Click += new System.EventHandler(this.folderMappingToolStripMenuItem_Click);
            // 
            // checkLogFileToolStripMenuItem
            // 
            this.checkLogFileToolStripMenuItem.Name = "checkLogFileToolStripMenuItem";
            this.checkLogFileToolStripMenuItem.Text = "Check Log File";
            this.checkLogFileToolStripMenuItem.Click += new System.EventHandler(this.checkLogFileToolStripMenuItem_Click);
            // 
            // viewReportToolStripMenuItem
            // 
            this.viewReportToolStripMenuItem.Name = "viewReportToolStripMenuItem";
            this.viewReportToolStripMenuItem.Text = "View Report";
            this.viewReportToolStripMenuItem.Click += new System.EventHandler(this.viewReportToolStripMenuItem_Click);
            // 
            // preRequisiteToolStripMenuItem1
            // 
            this.preRequisiteToolStripMenuItem1.Name = "preRequisiteToolStripMenuItem1";
            this.preRequisiteToolStripMenuItem1.Text = "Prerequisite";
            this.preRequisiteToolStripMenuItem1.Click += new System.EventHandler(this.preRequisiteToolStripMenuItem1_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.activateProductToolStripMenuItem,
            this.aboutUsToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Text = "Contents";
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // activateProductToolStripMenuItem
            // 
            this.activateProductToolStripMenuItem.Name = "activateProductToolStripMenuItem";
            this.activateProductToolStripMenuItem.Text = "Activate Product";
            this.activateProductToolStripMenuItem.Click += new System.EventHandler(this.activateProductToolStripMenuItem_Click);
            // 
            // aboutUsToolStripMenuItem
            // 
            this.aboutUsToolStripMenuItem.Name = "aboutUsToolStripMenuItem";
            this.aboutUsToolStripMenuItem.Text = "About Us";
            this.aboutUsToolStripMenuItem.Click += new System.EventHandler(this.aboutUsToolStripMenuItem_Click);
            // 
            // tbl_Main
            // 
            this.tbl_Main.ColumnCount = 1;
            this.tbl_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_Main.Controls.Add(this.picHeader, 0, 0);
            this.tbl_Main.Controls.Add(this.ToolStripMain, 0, 1);
            this.tbl_Main.Controls.Add(this.pnlMainBody, 0, 2);
            this.tbl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_Main.Location = new System.Drawing.Point(0, 24);
            this.tbl_Main.Name = "tbl_Main";
            this.tbl_Main.RowCount = 3;
            this.tbl_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tbl_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tbl_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_Main.Size = new System.Drawing.Size(884, 587);
            this.tbl_Main.TabIndex = 1;
            // 
            // picHeader
            // 
            this.picHeader.BackColor = System.Drawing.Color.SteelBlue;
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picHeader.Margin = new System.Windows.Forms.Padding(0);
            this.picHeader.Name = "picHeader";
            this.picHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picHeader.TabStop = false;
            // 
            // ToolStripMain
            // 
            this.ToolStripMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStripMain.ImageList = this.imageList;
            this.ToolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStrpHomeBtn,
            this.toolStripSeparator1,
            this.toolStrpMigrationBtn,
            this.toolStripSeparator2,
            this.Support,
            this.toolStripSeparator3,
            this.Helpbtn,
            this.toolStripSeparator4,
            this.Exit});
            this.ToolStripMain.Name = "ToolStripMain";
            this.ToolStripMain.TabIndex = 1;
            // 
            // toolStrpHomeBtn
            // 
            this.toolStrpHomeBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStrpHomeBtn.Name = "toolStrpHomeBtn";
            this.toolStrpHomeBtn.Text = "Home";
            this.toolStrpHomeBtn.Click += new System.EventHandler(this.toolStrpDashboardBtn_Click);
            // 
            // toolStrpMigrationBtn
            // 
            this.toolStrpMigrationBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStrpMigrationBtn.Name = "toolStrpMigrationBtn";
            this.toolStrpMigrationBtn.Text = "Migration";
            this.toolStrpMigrationBtn.Click += new System.EventHandler(this.toolStrpMigrationBtn_Click);
            // 
            // Support
            // 
            this.Support.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Support.Name = "Support";
            this.Support.Text = "Support";
            this.Support.Click += new System.EventHandler(this.Support_Click);
            // 
            // Helpbtn
            // 
            this.Helpbtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Helpbtn.Name = "Helpbtn";
            this.Helpbtn.Text = "Help";
            this.Helpbtn.Click += new System.EventHandler(this.Help_Click);
            // 
            // Exit
            // 
            this.Exit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Exit.Name = "Exit";
            this.Exit.Text = "Exit";
            this.Exit.Click += new System.EventHandler(this.Exit_Click);
            // 
            // pnlMainBody
            // 
            this.pnlMainBody.Controls.Add(this.WelCome);
            this.pnlMainBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainBody.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMainBody.Name = "pnlMainBody";
            this.pnlMainBody.TabIndex = 2;
            // 
            // WelCome
            // 
            this.WelCome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WelCome.Name = "WelCome";
            this.WelCome.TabIndex = 0;
            this.WelCome.SendProductLinkEvent += new PrinoVex.UIFramework.LinkEventHandler(this.WelCome_SendProductLinkEvent);
            this.WelCome.SendHelpLinkEvent += new PrinoVex.UIFramework.LinkEventHandler(this.WelCome_SendHelpLinkEvent);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 611);
            this.Controls.Add(this.tbl_Main);
            this.Controls.Add(this.mainMenu);
            this.MainMenuStrip = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PrinoVex Mail Migration 2010";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.tbl_Main.ResumeLayout(false);
            this.tbl_Main.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
            this.ToolStripMain.ResumeLayout(false);
            this.ToolStripMain.PerformLayout();
            this.pnlMainBody.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

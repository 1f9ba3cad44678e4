namespace PrinoVex.ExchangeArchive
{
    partial class FilterUsrCntrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.mainTable = new System.Windows.Forms.TableLayoutPanel();
            this.pnlFilterHeading = new System.Windows.Forms.Panel();
            this.lblFilterHeader = new System.Windows.Forms.Label();
            this.pnlFilterBody = new System.Windows.Forms.Panel();
            this.pnlAction = new System.Windows.Forms.Panel();
            this.grpCategories = new System.Windows.Forms.GroupBox();
            this.grpMailFolders = new System.Windows.Forms.GroupBox();
            this.grpDateRange = new System.Windows.Forms.GroupBox();
            this.grpExclude = new System.Windows.Forms.GroupBox();
            this.grpDestination = new System.Windows.Forms.GroupBox();
            this.chkMail = new System.Windows.Forms.CheckBox();
            this.chkContacts = new System.Windows.Forms.CheckBox();
            this.chkCalendar = new System.Windows.Forms.CheckBox();
            this.chkToDo = new System.Windows.Forms.CheckBox();
            this.chkAllFolders = new System.Windows.Forms.CheckBox();
            this.chkInbox = new System.Windows.Forms.CheckBox();
            this.chkSentItems = new System.Windows.Forms.CheckBox();
            this.chkDrafts = new System.Windows.Forms.CheckBox();
            this.chkTrash = new System.Windows.Forms.CheckBox();
            this.chkJunkMail = new System.Windows.Forms.CheckBox();
            this.chkCustomFolder = new System.Windows.Forms.CheckBox();
            this.chkMailInterval = new System.Windows.Forms.CheckBox();
            this.chkCalendarInterval = new System.Windows.Forms.CheckBox();
            this.chkToDoInterval = new System.Windows.Forms.CheckBox();
            this.chkExcludeSentItems = new System.Windows.Forms.CheckBox();
            this.chkExcludeDeletedItems = new System.Windows.Forms.CheckBox();
            this.chkExcludeFolders = new System.Windows.Forms.CheckBox();
            this.dtpMailFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpMailTo = new System.Windows.Forms.DateTimePicker();
            this.dtpCalendarFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpCalendarTo = new System.Windows.Forms.DateTimePicker();
            this.dtpToDoFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpToDoTo = new System.Windows.Forms.DateTimePicker();
            this.txtCustomFolders = new System.Windows.Forms.TextBox();
            this.txtExcludeFolders = new System.Windows.Forms.TextBox();
            this.txtDestination = new System.Windows.Forms.TextBox();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.mainTable.SuspendLayout();
            this.pnlFilterHeading.SuspendLayout();
            this.pnlFilterBody.SuspendLayout();
            this.pnlAction.SuspendLayout();
            this.grpCategories.SuspendLayout();
            this.grpMailFolders.SuspendLayout();
            this.grpDateRange.SuspendLayout();
            this.grpExclude.SuspendLayout();
            this.grpDestination.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTable
            // 
            this.mainTable.BackColor = System.Drawing.Color.Transparent;
            this.mainTable.ColumnCount = 1;
            this.mainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTable.Controls.Add(this.pnlFilterHeading, 0, 0);
            this.mainTable.Controls.Add(this.pnlFilterBody, 0, 1);
            this.mainTable.Controls.Add(this.pnlAction, 0, 2);
            this.mainTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTable.Location = new System.Drawing.Point(0, 0);
            this.mainTable.Name = "mainTable";
            this.mainTable.RowCount = 3;
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.mainTable.Size = new System.Drawing.Size(720, 350);
            this.mainTable.TabIndex = 0;
            // 
            // pnlFilterHeading
            // 
            this.pnlFilterHeading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.pnlFilterHeading.Controls.Add(this.lblFilterHeader);
            this.pnlFilterHeading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilterHeading.Name = "pnlFilterHeading";
            this.pnlFilterHeading.TabIndex = 0;
            // 
            // lblFilterHeader
            // 
            this.lblFilterHeader.AutoSize = true;
            this.lblFilterHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblFilterHeader.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFilterHeader.Location = new System.Drawing.Point(25, 21);
            this.lblFilterHeader.MinimumSize = new System.Drawing.Size(0, 25);
            this.lblFilterHeader.Name = "lblFilterHeader";
            this.lblFilterHeader.TabIndex = 0;
            this.lblFilterHeader.Text = "Step 3: Select the Items to Migrate";
            // 
            // pnlFilterBody
            // 
            this.pnlFilterBody.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.pnlFilterBody.Controls.Add(this.grpCategories);
            this.pnlFilterBody.Controls.Add(this.grpMailFolders);
            this.pnlFilterBody.Controls.Add(this.grpDateRange);
            this.pnlFilterBody.Controls.Add(this.grpExclude);
            this.pnlFilterBody.Controls.Add(this.grpDestination);
            this.pnlFilterBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilterBody.Name = "pnlFilterBody";
            this.pnlFilterBody.TabIndex = 1;
            // 
            // pnlAction
            // 
            this.pnlAction.BackColor = System.Drawing.Color.Transparent;
            this.pnlAction.Controls.Add(this.btnPrevious);
            this.pnlAction.Controls.Add(this.btnStart);
            this.pnlAction.Controls.Add(this.btnCancel);
            this.pnlAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.TabIndex = 2;
            // 
            // grpCategories
            // 
            this.grpCategories.Controls.Add(this.chkMail);
            this.grpCategories.Controls.Add(this.chkContacts);
            this.grpCategories.Controls.Add(this.chkCalendar);
            this.grpCategories.Controls.Add(this.chkToDo);
            this.grpCategories.Location = new System.Drawing.Point(10, 5);
            this.grpCategories.Name = "grpCategories";
            this.grpCategories.Size = new System.Drawing.Size(150, 122);
            this.grpCategories.TabIndex = 1;
            this.grpCategories.TabStop = false;
            this.grpCategories.Text = "Categories";
            // 
            // grpMailFolders
            // 
            this.grpMailFolders.Controls.Add(this.chkAllFolders);
            this.grpMailFolders.Controls.Add(this.chkInbox);
            this.grpMailFolders.Controls.Add(this.chkSentItems);
            this.grpMailFolders.Controls.Add(this.chkDrafts);
            this.grpMailFolders.Controls.Add(this.chkTrash);
            this.grpMailFolders.Controls.Add(this.chkJunkMail);
            this.grpMailFolders.Controls.Add(this.chkCustomFolder);
            this.grpMailFolders.Controls.Add(this.txtCustomFolders);
            this.grpMailFolders.Location = new System.Drawing.Point(170, 5);
            this.grpMailFolders.Name = "grpMailFolders";
            this.grpMailFolders.Size = new System.Drawing.Size(255, 122);
            this.grpMailFolders.TabIndex = 2;
            this.grpMailFolders.TabStop = false;
            this.grpMailFolders.Text = "Mail Folders";
            // 
            // grpDateRange
            // 
            this.grpDateRange.Controls.Add(this.chkMailInterval);
            this.grpDateRange.Controls.Add(this.chkCalendarInterval);
            this.grpDateRange.Controls.Add(this.chkToDoInterval);
            this.grpDateRange.Controls.Add(this.dtpMailFrom);
            this.grpDateRange.Controls.Add(this.dtpMailTo);
            this.grpDateRange.Controls.Add(this.dtpCalendarFrom);
            this.grpDateRange.Controls.Add(this.dtpCalendarTo);
            this.grpDateRange.Controls.Add(this.dtpToDoFrom);
            this.grpDateRange.Controls.Add(this.dtpToDoTo);
            this.grpDateRange.Location = new System.Drawing.Point(435, 5);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(272, 122);
            this.grpDateRange.TabIndex = 3;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Text = "Date Range (from - to)";
            // 
            // grpExclude
            // 
            this.grpExclude.Controls.Add(this.chkExcludeSentItems);
            this.grpExclude.Controls.Add(this.chkExcludeDeletedItems);
            this.grpExclude.Controls.Add(this.chkExcludeFolders);
            this.grpExclude.Controls.Add(this.txtExcludeFolders);
            this.grpExclude.Location = new System.Drawing.Point(10, 132);
            this.grpExclude.Name = "grpExclude";
            this.grpExclude.Size = new System.Drawing.Size(415, 72);
            this.grpExclude.TabIndex = 4;
            this.grpExclude.TabStop = false;
            this.grpExclude.Text = "Exclude";
            // 
            // grpDestination
            // 
            this.grpDestination.Controls.Add(this.txtDestination);
            this.grpDestination.Controls.Add(this.btnBrowse);
            this.grpDestination.Location = new System.Drawing.Point(435, 132);
            this.grpDestination.Name = "grpDestination";
            this.grpDestination.Size = new System.Drawing.Size(272, 72);
            this.grpDestination.TabIndex = 5;
            this.grpDestination.TabStop = false;
            this.grpDestination.Text = "Destination Folder of the PST Files";
            // 
            // chkMail
            // 
            this.chkMail.AutoSize = true;
            this.chkMail.Checked = true;
            this.chkMail.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMail.Location = new System.Drawing.Point(12, 20);
            this.chkMail.Name = "chkMail";
            this.chkMail.Size = new System.Drawing.Size(130, 17);
            this.chkMail.TabIndex = 6;
            this.chkMail.Text = "Mails";
            this.chkMail.UseVisualStyleBackColor = true;
            this.chkMail.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkContacts
            // 
            this.chkContacts.AutoSize = true;
            this.chkContacts.Checked = true;
            this.chkContacts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkContacts.Location = new System.Drawing.Point(12, 44);
            this.chkContacts.Name = "chkContacts";
            this.chkContacts.Size = new System.Drawing.Size(130, 17);
            this.chkContacts.TabIndex = 7;
            this.chkContacts.Text = "Contacts";
            this.chkContacts.UseVisualStyleBackColor = true;
            this.chkContacts.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkCalendar
            // 
            this.chkCalendar.AutoSize = true;
            this.chkCalendar.Checked = true;
            this.chkCalendar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCalendar.Location = new System.Drawing.Point(12, 68);
            this.chkCalendar.Name = "chkCalendar";
            this.chkCalendar.Size = new System.Drawing.Size(130, 17);
            this.chkCalendar.TabIndex = 8;
            this.chkCalendar.Text = "Calendar";
            this.chkCalendar.UseVisualStyleBackColor = true;
            this.chkCalendar.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkToDo
            // 
            this.chkToDo.AutoSize = true;
            this.chkToDo.Checked = true;
            this.chkToDo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkToDo.Location = new System.Drawing.Point(12, 92);
            this.chkToDo.Name = "chkToDo";
            this.chkToDo.Size = new System.Drawing.Size(130, 17);
            this.chkToDo.TabIndex = 9;
            this.chkToDo.Text = "To Do";
            this.chkToDo.UseVisualStyleBackColor = true;
            this.chkToDo.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkAllFolders
            // 
            this.chkAllFolders.AutoSize = true;
            this.chkAllFolders.Checked = true;
            this.chkAllFolders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllFolders.Location = new System.Drawing.Point(12, 20);
            this.chkAllFolders.Name = "chkAllFolders";
            this.chkAllFolders.Size = new System.Drawing.Size(110, 17);
            this.chkAllFolders.TabIndex = 10;
            this.chkAllFolders.Text = "All folders";
            this.chkAllFolders.UseVisualStyleBackColor = true;
            this.chkAllFolders.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkInbox
            // 
            this.chkInbox.AutoSize = true;
            this.chkInbox.Location = new System.Drawing.Point(12, 44);
            this.chkInbox.Name = "chkInbox";
            this.chkInbox.Size = new System.Drawing.Size(110, 17);
            this.chkInbox.TabIndex = 11;
            this.chkInbox.Text = "Inbox";
            this.chkInbox.UseVisualStyleBackColor = true;
            this.chkInbox.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkSentItems
            // 
            this.chkSentItems.AutoSize = true;
            this.chkSentItems.Location = new System.Drawing.Point(12, 68);
            this.chkSentItems.Name = "chkSentItems";
            this.chkSentItems.Size = new System.Drawing.Size(110, 17);
            this.chkSentItems.TabIndex = 12;
            this.chkSentItems.Text = "Sent Items";
            this.chkSentItems.UseVisualStyleBackColor = true;
            this.chkSentItems.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkDrafts
            // 
            this.chkDrafts.AutoSize = true;
            this.chkDrafts.Location = new System.Drawing.Point(12, 92);
            this.chkDrafts.Name = "chkDrafts";
            this.chkDrafts.Size = new System.Drawing.Size(110, 17);
            this.chkDrafts.TabIndex = 13;
            this.chkDrafts.Text = "Drafts";
            this.chkDrafts.UseVisualStyleBackColor = true;
            this.chkDrafts.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkTrash
            // 
            this.chkTrash.AutoSize = true;
            this.chkTrash.Location = new System.Drawing.Point(130, 20);
            this.chkTrash.Name = "chkTrash";
            this.chkTrash.Size = new System.Drawing.Size(110, 17);
            this.chkTrash.TabIndex = 14;
            this.chkTrash.Text = "Trash";
            this.chkTrash.UseVisualStyleBackColor = true;
            this.chkTrash.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkJunkMail
            // 
            this.chkJunkMail.AutoSize = true;
            this.chkJunkMail.Location = new System.Drawing.Point(130, 44);
            this.chkJunkMail.Name = "chkJunkMail";
            this.chkJunkMail.Size = new System.Drawing.Size(110, 17);
            this.chkJunkMail.TabIndex = 15;
            this.chkJunkMail.Text = "Junk Mail";
            this.chkJunkMail.UseVisualStyleBackColor = true;
            this.chkJunkMail.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkCustomFolder
            // 
            this.chkCustomFolder.AutoSize = true;
            this.chkCustomFolder.Location = new System.Drawing.Point(130, 68);
            this.chkCustomFolder.Name = "chkCustomFolder";
            this.chkCustomFolder.Size = new System.Drawing.Size(110, 17);
            this.chkCustomFolder.TabIndex = 16;
            this.chkCustomFolder.Text = "Other folders:";
            this.chkCustomFolder.UseVisualStyleBackColor = true;
            this.chkCustomFolder.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkMailInterval
            // 
            this.chkMailInterval.AutoSize = true;
            this.chkMailInterval.Location = new System.Drawing.Point(12, 22);
            this.chkMailInterval.Name = "chkMailInterval";
            this.chkMailInterval.Size = new System.Drawing.Size(80, 17);
            this.chkMailInterval.TabIndex = 17;
            this.chkMailInterval.Text = "Mails";
            this.chkMailInterval.UseVisualStyleBackColor = true;
            this.chkMailInterval.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkCalendarInterval
            // 
            this.chkCalendarInterval.AutoSize = true;
            this.chkCalendarInterval.Location = new System.Drawing.Point(12, 54);
            this.chkCalendarInterval.Name = "chkCalendarInterval";
            this.chkCalendarInterval.Size = new System.Drawing.Size(80, 17);
            this.chkCalendarInterval.TabIndex = 18;
            this.chkCalendarInterval.Text = "Calendar";
            this.chkCalendarInterval.UseVisualStyleBackColor = true;
            this.chkCalendarInterval.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkToDoInterval
            // 
            this.chkToDoInterval.AutoSize = true;
            this.chkToDoInterval.Location = new System.Drawing.Point(12, 86);
            this.chkToDoInterval.Name = "chkToDoInterval";
            this.chkToDoInterval.Size = new System.Drawing.Size(80, 17);
            this.chkToDoInterval.TabIndex = 19;
            this.chkToDoInterval.Text = "To Do";
            this.chkToDoInterval.UseVisualStyleBackColor = true;
            this.chkToDoInterval.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkExcludeSentItems
            // 
            this.chkExcludeSentItems.AutoSize = true;
            this.chkExcludeSentItems.Location = new System.Drawing.Point(12, 20);
            this.chkExcludeSentItems.Name = "chkExcludeSentItems";
            this.chkExcludeSentItems.Size = new System.Drawing.Size(110, 17);
            this.chkExcludeSentItems.TabIndex = 20;
            this.chkExcludeSentItems.Text = "Sent Items";
            this.chkExcludeSentItems.UseVisualStyleBackColor = true;
            this.chkExcludeSentItems.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkExcludeDeletedItems
            // 
            this.chkExcludeDeletedItems.AutoSize = true;
            this.chkExcludeDeletedItems.Location = new System.Drawing.Point(130, 20);
            this.chkExcludeDeletedItems.Name = "chkExcludeDeletedItems";
            this.chkExcludeDeletedItems.Size = new System.Drawing.Size(120, 17);
            this.chkExcludeDeletedItems.TabIndex = 21;
            this.chkExcludeDeletedItems.Text = "Deleted Items";
            this.chkExcludeDeletedItems.UseVisualStyleBackColor = true;
            this.chkExcludeDeletedItems.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // chkExcludeFolders
            // 
            this.chkExcludeFolders.AutoSize = true;
            this.chkExcludeFolders.Location = new System.Drawing.Point(12, 44);
            this.chkExcludeFolders.Name = "chkExcludeFolders";
            this.chkExcludeFolders.Size = new System.Drawing.Size(110, 17);
            this.chkExcludeFolders.TabIndex = 22;
            this.chkExcludeFolders.Text = "Folders:";
            this.chkExcludeFolders.UseVisualStyleBackColor = true;
            this.chkExcludeFolders.CheckedChanged += new System.EventHandler(this.filterOption_CheckedChanged);
            // 
            // dtpMailFrom
            // 
            this.dtpMailFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpMailFrom.Location = new System.Drawing.Point(92, 20);
            this.dtpMailFrom.Name = "dtpMailFrom";
            this.dtpMailFrom.Size = new System.Drawing.Size(84, 20);
            this.dtpMailFrom.TabIndex = 23;
            // 
            // dtpMailTo
            // 
            this.dtpMailTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpMailTo.Location = new System.Drawing.Point(180, 20);
            this.dtpMailTo.Name = "dtpMailTo";
            this.dtpMailTo.Size = new System.Drawing.Size(84, 20);
            this.dtpMailTo.TabIndex = 24;
            // 
            // dtpCalendarFrom
            // 
            this.dtpCalendarFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpCalendarFrom.Location = new System.Drawing.Point(92, 52);
            this.dtpCalendarFrom.Name = "dtpCalendarFrom";
            this.dtpCalendarFrom.Size = new System.Drawing.Size(84, 20);
            this.dtpCalendarFrom.TabIndex = 25;
            // 
            // dtpCalendarTo
            // 
            this.dtpCalendarTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpCalendarTo.Location = new System.Drawing.Point(180, 52);
            this.dtpCalendarTo.Name = "dtpCalendarTo";
            this.dtpCalendarTo.Size = new System.Drawing.Size(84, 20);
            this.dtpCalendarTo.TabIndex = 26;
            // 
            // dtpToDoFrom
            // 
            this.dtpToDoFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpToDoFrom.Location = new System.Drawing.Point(92, 84);
            this.dtpToDoFrom.Name = "dtpToDoFrom";
            this.dtpToDoFrom.Size = new System.Drawing.Size(84, 20);
            this.dtpToDoFrom.TabIndex = 27;
            // 
            // dtpToDoTo
            // 
            this.dtpToDoTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpToDoTo.Location = new System.Drawing.Point(180, 84);
            this.dtpToDoTo.Name = "dtpToDoTo";
            this.dtpToDoTo.Size = new System.Drawing.Size(84, 20);
            this.dtpToDoTo.TabIndex = 28;
            // 
            // txtCustomFolders
            // 
            this.txtCustomFolders.Location = new System.Drawing.Point(130, 92);
            this.txtCustomFolders.Name = "txtCustomFolders";
            this.txtCustomFolders.Size = new System.Drawing.Size(110, 20);
            this.txtCustomFolders.TabIndex = 29;
            // 
            // txtExcludeFolders
            // 
            this.txtExcludeFolders.Location = new System.Drawing.Point(130, 42);
            this.txtExcludeFolders.Name = "txtExcludeFolders";
            this.txtExcludeFolders.Size = new System.Drawing.Size(280, 20);
            this.txtExcludeFolders.TabIndex = 30;
            // 
            // txtDestination
            // 
            this.txtDestination.Location = new System.Drawing.Point(12, 24);
            this.txtDestination.Name = "txtDestination";
            this.txtDestination.Size = new System.Drawing.Size(180, 20);
            this.txtDestination.TabIndex = 31;
            // 
            // btnPrevious
            // 
            this.btnPrevious.BackColor = System.Drawing.Color.Transparent;
            this.btnPrevious.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.btnPrevious.Location = new System.Drawing.Point(234, 5);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(63, 22);
            this.btnPrevious.TabIndex = 32;
            this.btnPrevious.Text = "Previous";
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnStart
            // 
            this.btnStart.BackColor = System.Drawing.Color.Transparent;
            this.btnStart.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStart.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.btnStart.Location = new System.Drawing.Point(305, 5);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(63, 22);
            this.btnStart.TabIndex = 33;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.btnCancel.Location = new System.Drawing.Point(376, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 22);
            this.btnCancel.TabIndex = 34;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.Transparent;
            this.btnBrowse.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.btnBrowse.Location = new System.Drawing.Point(198, 23);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(63, 22);
            this.btnBrowse.TabIndex = 35;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // FilterUsrCntrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mainTable);
            this.Name = "FilterUsrCntrl";
            this.Size = new System.Drawing.Size(720, 350);
            this.mainTable.ResumeLayout(false);
            this.pnlFilterHeading.ResumeLayout(false);
            this.pnlFilterHeading.PerformLayout();
            this.pnlFilterBody.ResumeLayout(false);
            this.pnlAction.ResumeLayout(false);
            this.grpCategories.ResumeLayout(false);
            this.grpCategories.PerformLayout();
            this.grpMailFolders.ResumeLayout(false);
            this.grpMailFolders.PerformLayout();
            this.grpDateRange.ResumeLayout(false);
            this.grpDateRange.PerformLayout();
            this.grpExclude.ResumeLayout(false);
            this.grpExclude.PerformLayout();
            this.grpDestination.ResumeLayout(false);
            this.grpDestination.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mainTable;
        private System.Windows.Forms.Panel pnlFilterHeading;
        private System.Windows.Forms.Label lblFilterHeader;
        private System.Windows.Forms.Panel pnlFilterBody;
        private System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.GroupBox grpCategories;
        private System.Windows.Forms.GroupBox grpMailFolders;
        private System.Windows.Forms.GroupBox grpDateRange;
        private System.Windows.Forms.GroupBox grpExclude;
        private System.Windows.Forms.GroupBox grpDestination;
        internal System.Windows.Forms.CheckBox chkMail;
        internal System.Windows.Forms.CheckBox chkContacts;
        internal System.Windows.Forms.CheckBox chkCalendar;
        internal System.Windows.Forms.CheckBox chkToDo;
        internal System.Windows.Forms.CheckBox chkAllFolders;
        internal System.Windows.Forms.CheckBox chkInbox;
        internal System.Windows.Forms.CheckBox chkSentItems;
        internal System.Windows.Forms.CheckBox chkDrafts;
        internal System.Windows.Forms.CheckBox chkTrash;
        internal System.Windows.Forms.CheckBox chkJunkMail;
        internal System.Windows.Forms.CheckBox chkCustomFolder;
        internal System.Windows.Forms.CheckBox chkMailInterval;
        internal System.Windows.Forms.CheckBox chkCalendarInterval;
        internal System.Windows.Forms.CheckBox chkToDoInterval;
        internal System.Windows.Forms.CheckBox chkExcludeSentItems;
        internal System.Windows.Forms.CheckBox chkExcludeDeletedItems;
        internal System.Windows.Forms.CheckBox chkExcludeFolders;
        internal System.Windows.Forms.DateTimePicker dtpMailFrom;
        internal System.Windows.Forms.DateTimePicker dtpMailTo;
        internal System.Windows.Forms.DateTimePicker dtpCalendarFrom;
        internal System.Windows.Forms.DateTimePicker dtpCalendarTo;
        internal System.Windows.Forms.DateTimePicker dtpToDoFrom;
        internal System.Windows.Forms.DateTimePicker dtpToDoTo;
        internal System.Windows.Forms.TextBox txtCustomFolders;
        internal System.Windows.Forms.TextBox txtExcludeFolders;
        internal System.Windows.Forms.TextBox txtDestination;
        internal System.Windows.Forms.Button btnPrevious;
        internal System.Windows.Forms.Button btnStart;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnBrowse;
    }
}

using System;
using System.Media;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using RsClass;

namespace Example {
    public partial class Form1 : System.Windows.Forms.Form {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView1 = new BufferedListView();
            this.No = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.EPC = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ReadCnt = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ReadCntBar = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.rssi = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.rssiBar = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.Antenna = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.Channel = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.UserMemory = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.TID = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.APassword = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.KPassword = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.Comment = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.EpcPanel = new System.Windows.Forms.Panel();
            this.UserPanel = new System.Windows.Forms.Panel();
            this.PassPanel = new System.Windows.Forms.Panel();
            this.LockPanel = new System.Windows.Forms.Panel();
            this.KillPanel = new System.Windows.Forms.Panel();
            this.OthersPanel = new System.Windows.Forms.Panel();
            this.SensorTag_panel = new System.Windows.Forms.Panel();
            this.ReadPanel = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.startButton = new System.Windows.Forms.Button();
            this.stopButton = new System.Windows.Forms.Button();
            this.lblTest = new System.Windows.Forms.Label();
            this.expandButton = new System.Windows.Forms.Button();
            this.SetPanel = new System.Windows.Forms.GroupBox();
            this.lblTotalReadsTxt = new System.Windows.Forms.Label();
            this.lblActiveReads = new System.Windows.Forms.Label();
            this.lbl_ERROR = new System.Windows.Forms.Label();
            this.lblTotalSeconds = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SetPanel_lblIpAddress = new System.Windows.Forms.Label();
            this.SetPanel_cmbIp = new System.Windows.Forms.ComboBox();
            this.SetPanel_TextIpAddress = new System.Windows.Forms.TextBox();
            this.SetPanel_lblIpAddress2 = new System.Windows.Forms.Label();
            this.SetPanel_lblLevel = new System.Windows.Forms.Label();
            this.SetPanel_cmbLevel = new System.Windows.Forms.ComboBox();
            this.SetPanel_lvlUpButton = new System.Windows.Forms.Button();
            this.SetPanel_lvlDnButton = new System.Windows.Forms.Button();
            this.SetPanel_lblChannel = new System.Windows.Forms.Label();
            this.SetPanel_cmbChannel = new System.Windows.Forms.ComboBox();
            this.SetPanel_lblAntenna = new System.Windows.Forms.Label();
            this.SetPanel_chkAnt1 = new System.Windows.Forms.CheckBox();
            this.SetPanel_chkAnt2 = new System.Windows.Forms.CheckBox();
            this.SetPanel_chkAnt3 = new System.Windows.Forms.CheckBox();
            this.SetPanel_chkAnt4 = new System.Windows.Forms.CheckBox();
            this.SetPanel_chkAnt5 = new System.Windows.Forms.CheckBox();
            this.SetPanel_chkAnt6 = new System.Windows.Forms.CheckBox();
            this.SetPanel_chkPsave = new System.Windows.Forms.CheckBox();
            this.SetPanel_lblSuppress = new System.Windows.Forms.Label();
            this.SetPanel_cmbSuppress = new System.Windows.Forms.ComboBox();
            this.SetPanel_lblReadMode = new System.Windows.Forms.Label();
            this.SetPanel_cmbReadMode = new System.Windows.Forms.ComboBox();
            this.SetPanel_lblReadSec = new System.Windows.Forms.Label();
            this.SetPanel_cmbReadSec = new System.Windows.Forms.ComboBox();
            this.SetPanel_lblCycle = new System.Windows.Forms.Label();
            this.SetPanel_cmbCycle = new System.Windows.Forms.ComboBox();
            this.SetPanel_RadioInv = new System.Windows.Forms.RadioButton();
            this.SetPanel_RadioMem = new System.Windows.Forms.RadioButton();
            this.SetPanel_RadioMargin = new System.Windows.Forms.RadioButton();
            this.SetPanel_cmbUsr = new System.Windows.Forms.ComboBox();
            this.SetPanel_cmbTid = new System.Windows.Forms.ComboBox();
            this.SetPanel_cmbRsv = new System.Windows.Forms.ComboBox();
            this.SetPanel_cmbEpc = new System.Windows.Forms.ComboBox();
            this.SetPanel_lblPass = new System.Windows.Forms.Label();
            this.SetPanel_TextPass = new System.Windows.Forms.TextBox();
            this.SetPanel_lblFilter = new System.Windows.Forms.Label();
            this.SetPanel_lblFilter_sub = new System.Windows.Forms.Label();
            this.SetPanel_textFilter = new System.Windows.Forms.TextBox();
            this.SetPanel_btnFilter = new System.Windows.Forms.Button();
            this.SetPanel_btnOthers = new System.Windows.Forms.Button();
            this.EpcPanel_lblTitle = new System.Windows.Forms.Label();
            this.EpcPanel_lblAfterChange = new System.Windows.Forms.Label();
            this.EpcPanel_Box1 = new System.Windows.Forms.TextBox();
            this.EpcPanel_haifun1 = new System.Windows.Forms.Label();
            this.EpcPanel_Box2 = new System.Windows.Forms.TextBox();
            this.EpcPanel_haifun2 = new System.Windows.Forms.Label();
            this.EpcPanel_Box3 = new System.Windows.Forms.TextBox();
            this.EpcPanel_haifun3 = new System.Windows.Forms.Label();
            this.EpcPanel_Box4 = new System.Windows.Forms.TextBox();
            this.EpcPanel_haifun4 = new System.Windows.Forms.Label();
            this.EpcPanel_Box5 = new System.Windows.Forms.TextBox();
            this.EpcPanel_haifun5 = new System.Windows.Forms.Label();
            this.EpcPanel_Box6 = new System.Windows.Forms.TextBox();
            this.EpcPanel_haifun6 = new System.Windows.Forms.Label();
            this.EpcPanel_Box7 = new System.Windows.Forms.TextBox();
            this.EpcPanel_haifun7 = new System.Windows.Forms.Label();
            this.EpcPanel_Box8 = new System.Windows.Forms.TextBox();
            this.EpcPanel_CautionLabel = new System.Windows.Forms.Label();
            this.EpcPanel_lblPass = new System.Windows.Forms.Label();
            this.EpcPanel_TextPass = new System.Windows.Forms.TextBox();
            this.EpcPanel_OkButton = new System.Windows.Forms.Button();
            this.EpcPanel_CloseButton = new System.Windows.Forms.Button();
            this.EpcPanel_LogButton = new System.Windows.Forms.Button();
            this.UserPanel_lblTitle = new System.Windows.Forms.Label();
            this.UserPanel_lblBytes = new System.Windows.Forms.Label();
            this.UserPanel_cmbBytes = new System.Windows.Forms.ComboBox();
            this.UserPanel_lblMemory = new System.Windows.Forms.Label();
            this.UserPanel_RadioHex = new System.Windows.Forms.RadioButton();
            this.UserPanel_RadioStr = new System.Windows.Forms.RadioButton();
            this.UserPanel_BoxHex = new System.Windows.Forms.TextBox();
            this.UserPanel_BoxStr = new System.Windows.Forms.TextBox();
            this.UserPanel_lblPass = new System.Windows.Forms.Label();
            this.UserPanel_TextPass = new System.Windows.Forms.TextBox();
            this.UserPanel_OkButton = new System.Windows.Forms.Button();
            this.UserPanel_CloseButton = new System.Windows.Forms.Button();
            this.UserPanel_LogButton = new System.Windows.Forms.Button();
            this.PassPanel_lblTitle = new System.Windows.Forms.Label();
            this.PassPanel_lblAccess = new System.Windows.Forms.Label();
            this.PassPanel_textAccess = new System.Windows.Forms.TextBox();
            this.PassPanel_lblKill = new System.Windows.Forms.Label();
            this.PassPanel_textKill = new System.Windows.Forms.TextBox();
            this.PassPanel_lblPass = new System.Windows.Forms.Label();
            this.PassPanel_TextPass = new System.Windows.Forms.TextBox();
            this.PassPanel_OkButton = new System.Windows.Forms.Button();
            this.PassPanel_CloseButton = new System.Windows.Forms.Button();
            this.PassPanel_LogButton = new System.Windows.Forms.Button();
            this.LockPanel_lblTitle = new System.Windows.Forms.Label();
            this.LockPanel_lblMB = new System.Windows.Forms.Label();
            this.LockPanel_cmbMB = new System.Windows.Forms.ComboBox();
            this.LockPanel_lblAction = new System.Windows.Forms.Label();
            this.LockPanel_cmbAction = new System.Windows.Forms.ComboBox();
            this.LockPanel_pictureBox = new System.Windows.Forms.PictureBox();
            this.LockPanel_VerifyButton = new System.Windows.Forms.Button();
            this.LockPanel_lblPass = new System.Windows.Forms.Label();
            this.LockPanel_TextPass = new System.Windows.Forms.TextBox();
            this.LockPanel_OkButton = new System.Windows.Forms.Button();
            this.LockPanel_CloseButton = new System.Windows.Forms.Button();
            this.LockPanel_LogButton = new System.Windows.Forms.Button();
            this.KillPanel_lblTitle = new System.Windows.Forms.Label();
            this.KillPanel_lblKill = new System.Windows.Forms.Label();
            this.KillPanel_TextKill = new System.Windows.Forms.TextBox();
            this.KillPanel_lblPass = new System.Windows.Forms.Label();
            this.KillPanel_TextPass = new System.Windows.Forms.TextBox();
            this.KillPanel_OkButton = new System.Windows.Forms.Button();
            this.KillPanel_CloseButton = new System.Windows.Forms.Button();
            this.KillPanel_LogButton = new System.Windows.Forms.Button();
            this.OthersPanel_lblTitle = new System.Windows.Forms.Label();
            this.OthersPanel_lblRead = new System.Windows.Forms.Label();
            this.OthersPanel_lblSens = new System.Windows.Forms.Label();
            this.OthersPanel_TextSens = new System.Windows.Forms.TextBox();
            this.OthersPanel_lblDwel = new System.Windows.Forms.Label();
            this.OthersPanel_TextDwel = new System.Windows.Forms.TextBox();
            this.OthersPanel_lblPopu = new System.Windows.Forms.Label();
            this.OthersPanel_TextPopu = new System.Windows.Forms.TextBox();
            this.OthersPanel_lblMargin = new System.Windows.Forms.Label();
            this.OthersPanel_lblMarginStart = new System.Windows.Forms.Label();
            this.OthersPanel_cmbMarginStart = new System.Windows.Forms.ComboBox();
            this.OthersPanel_lblMarginStep = new System.Windows.Forms.Label();
            this.OthersPanel_cmbMarginStep = new System.Windows.Forms.ComboBox();
            this.OthersPanel_CloseButton = new System.Windows.Forms.Button();
            this.SensorTag_label = new System.Windows.Forms.Label();
            this.ReadPanel_lblTitle = new System.Windows.Forms.Label();
            this.ReadPanel_lblResut = new System.Windows.Forms.Label();
            this.ReadPanel_ContinueButton = new System.Windows.Forms.Button();
            this.ReadPanel_CloseButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenu1_one_epc_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu2_all_epc_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu3_epc_change = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu4_usermemory_change = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu5_pass_change = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu6_lock_change = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu7_kill_change = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu.SuspendLayout();
            this.EpcPanel.SuspendLayout();
            this.UserPanel.SuspendLayout();
            this.PassPanel.SuspendLayout();
            this.LockPanel.SuspendLayout();
            this.KillPanel.SuspendLayout();
            this.OthersPanel.SuspendLayout();
            this.SensorTag_panel.SuspendLayout();
            this.ReadPanel.SuspendLayout();
            this.SetPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockPanel_pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // EpcPanel
            // 
            this.EpcPanel.Controls.Add(this.EpcPanel_lblTitle);
            this.EpcPanel.Controls.Add(this.EpcPanel_lblAfterChange);
            this.EpcPanel.Controls.Add(this.EpcPanel_Box1);
            this.EpcPanel.Controls.Add(this.EpcPanel_haifun1);
            this.EpcPanel.Controls.Add(this.EpcPanel_Box2);
            this.EpcPanel.Controls.Add(this.EpcPanel_haifun2);
            this.EpcPanel.Controls.Add(this.EpcPanel_Box3);
            this.EpcPanel.Controls.Add(this.EpcPanel_haifun3);
            this.EpcPanel.Controls.Add(this.EpcPanel_Box4);
            this.EpcPanel.Controls.Add(this.EpcPanel_haifun4);
            this.EpcPanel.Controls.Add(this.EpcPanel_Box5);
            this.EpcPanel.Controls.Add(this.EpcPanel_haifun5);
            this.EpcPanel.Controls.Add(this.EpcPanel_Box6);
            this.EpcPanel.Controls.Add(this.EpcPanel_haifun6);
            this.EpcPanel.Controls.Add(this.EpcPanel_Box7);
            this.EpcPanel.Controls.Add(this.EpcPanel_haifun7);
            this.EpcPanel.Controls.Add(this.EpcPanel_Box8);
            this.EpcPanel.Controls.Add(this.EpcPanel_CautionLabel);
            this.EpcPanel.Controls.Add(this.EpcPanel_lblPass);
            this.EpcPanel.Controls.Add(this.EpcPanel_TextPass);
            this.EpcPanel.Controls.Add(this.EpcPanel_OkButton);
            this.EpcPanel.Controls.Add(this.EpcPanel_CloseButton);
            this.EpcPanel.Controls.Add(this.EpcPanel_LogButton);
            this.EpcPanel.Location = new System.Drawing.Point(180, 150);
            this.EpcPanel.Name = "EpcPanel";
            this.EpcPanel.Size = new System.Drawing.Size(520, 300);
            this.EpcPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EpcPanel.Visible = false;
            this.EpcPanel.TabIndex = 0;
            // 
            // UserPanel
            // 
            this.UserPanel.Controls.Add(this.UserPanel_lblTitle);
            this.UserPanel.Controls.Add(this.UserPanel_lblBytes);
            this.UserPanel.Controls.Add(this.UserPanel_cmbBytes);
            this.UserPanel.Controls.Add(this.UserPanel_lblMemory);
            this.UserPanel.Controls.Add(this.UserPanel_RadioHex);
            this.UserPanel.Controls.Add(this.UserPanel_RadioStr);
            this.UserPanel.Controls.Add(this.UserPanel_BoxHex);
            this.UserPanel.Controls.Add(this.UserPanel_BoxStr);
            this.UserPanel.Controls.Add(this.UserPanel_lblPass);
            this.UserPanel.Controls.Add(this.UserPanel_TextPass);
            this.UserPanel.Controls.Add(this.UserPanel_OkButton);
            this.UserPanel.Controls.Add(this.UserPanel_CloseButton);
            this.UserPanel.Controls.Add(this.UserPanel_LogButton);
            this.UserPanel.Location = new System.Drawing.Point(180, 150);
            this.UserPanel.Name = "UserPanel";
            this.UserPanel.Size = new System.Drawing.Size(520, 300);
            this.UserPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.UserPanel.Visible = false;
            this.UserPanel.TabIndex = 1;
            // 
            // PassPanel
            // 
            this.PassPanel.Controls.Add(this.PassPanel_lblTitle);
            this.PassPanel.Controls.Add(this.PassPanel_lblAccess);
            this.PassPanel.Controls.Add(this.PassPanel_textAccess);
            this.PassPanel.Controls.Add(this.PassPanel_lblKill);
            this.PassPanel.Controls.Add(this.PassPanel_textKill);
            this.PassPanel.Controls.Add(this.PassPanel_lblPass);
            this.PassPanel.Controls.Add(this.PassPanel_TextPass);
            this.PassPanel.Controls.Add(this.PassPanel_OkButton);
            this.PassPanel.Controls.Add(this.PassPanel_CloseButton);
            this.PassPanel.Controls.Add(this.PassPanel_LogButton);
            this.PassPanel.Location = new System.Drawing.Point(180, 150);
            this.PassPanel.Name = "PassPanel";
            this.PassPanel.Size = new System.Drawing.Size(520, 300);
            this.PassPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PassPanel.Visible = false;
            this.PassPanel.TabIndex = 2;
            // 
            // LockPanel
            // 
            this.LockPanel.Controls.Add(this.LockPanel_lblTitle);
            this.LockPanel.Controls.Add(this.LockPanel_lblMB);
            this.LockPanel.Controls.Add(this.LockPanel_cmbMB);
            this.LockPanel.Controls.Add(this.LockPanel_lblAction);
            this.LockPanel.Controls.Add(this.LockPanel_cmbAction);
            this.LockPanel.Controls.Add(this.LockPanel_pictureBox);
            this.LockPanel.Controls.Add(this.LockPanel_VerifyButton);
            this.LockPanel.Controls.Add(this.LockPanel_lblPass);
            this.LockPanel.Controls.Add(this.LockPanel_TextPass);
            this.LockPanel.Controls.Add(this.LockPanel_OkButton);
            this.LockPanel.Controls.Add(this.LockPanel_CloseButton);
            this.LockPanel.Controls.Add(this.LockPanel_LogButton);
            this.LockPanel.Location = new System.Drawing.Point(327, 200);
            this.LockPanel.Name = "LockPanel";
            this.LockPanel.Size = new System.Drawing.Size(500, 300);
            this.LockPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LockPanel.Visible = false;
            this.LockPanel.TabIndex = 3;
            // 
            // KillPanel
            // 
            this.KillPanel.Controls.Add(this.KillPanel_lblTitle);
            this.KillPanel.Controls.Add(this.KillPanel_lblKill);
            this.KillPanel.Controls.Add(this.KillPanel_TextKill);
            this.KillPanel.Controls.Add(this.KillPanel_lblPass);
            this.KillPanel.Controls.Add(this.KillPanel_TextPass);
            this.KillPanel.Controls.Add(this.KillPanel_OkButton);
            this.KillPanel.Controls.Add(this.KillPanel_CloseButton);
            this.KillPanel.Controls.Add(this.KillPanel_LogButton);
            this.KillPanel.Location = new System.Drawing.Point(180, 150);
            this.KillPanel.Name = "KillPanel";
            this.KillPanel.Size = new System.Drawing.Size(520, 300);
            this.KillPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.KillPanel.Visible = false;
            this.KillPanel.TabIndex = 4;
            // 
            // OthersPanel
            // 
            this.OthersPanel.Controls.Add(this.OthersPanel_lblTitle);
            this.OthersPanel.Controls.Add(this.OthersPanel_lblRead);
            this.OthersPanel.Controls.Add(this.OthersPanel_lblSens);
            this.OthersPanel.Controls.Add(this.OthersPanel_TextSens);
            this.OthersPanel.Controls.Add(this.OthersPanel_lblDwel);
            this.OthersPanel.Controls.Add(this.OthersPanel_TextDwel);
            this.OthersPanel.Controls.Add(this.OthersPanel_lblPopu);
            this.OthersPanel.Controls.Add(this.OthersPanel_TextPopu);
            this.OthersPanel.Controls.Add(this.OthersPanel_lblMargin);
            this.OthersPanel.Controls.Add(this.OthersPanel_lblMarginStart);
            this.OthersPanel.Controls.Add(this.OthersPanel_cmbMarginStart);
            this.OthersPanel.Controls.Add(this.OthersPanel_lblMarginStep);
            this.OthersPanel.Controls.Add(this.OthersPanel_cmbMarginStep);
            this.OthersPanel.Controls.Add(this.OthersPanel_CloseButton);
            this.OthersPanel.Location = new System.Drawing.Point(180, 150);
            this.OthersPanel.Name = "OthersPanel";
            this.OthersPanel.Size = new System.Drawing.Size(520, 300);
            this.OthersPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.OthersPanel.Visible = false;
            this.OthersPanel.TabIndex = 5;
            // 
            // SensorTag_panel
            // 
            this.SensorTag_panel.Controls.Add(this.SensorTag_label);
            this.SensorTag_panel.Location = new System.Drawing.Point(180, 150);
            this.SensorTag_panel.Name = "SensorTag_panel";
            this.SensorTag_panel.Size = new System.Drawing.Size(520, 300);
            this.SensorTag_panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SensorTag_panel.Visible = false;
            this.SensorTag_panel.TabIndex = 6;
            // 
            // ReadPanel
            // 
            this.ReadPanel.Controls.Add(this.ReadPanel_lblTitle);
            this.ReadPanel.Controls.Add(this.ReadPanel_lblResut);
            this.ReadPanel.Controls.Add(this.ReadPanel_ContinueButton);
            this.ReadPanel.Controls.Add(this.ReadPanel_CloseButton);
            this.ReadPanel.Location = new System.Drawing.Point(180, 150);
            this.ReadPanel.Name = "ReadPanel";
            this.ReadPanel.Size = new System.Drawing.Size(520, 300);
            this.ReadPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ReadPanel.Visible = false;
            this.ReadPanel.TabIndex = 7;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("メイリオ", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(12, 14);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(590, 30);
            this.lblTitle.TabIndex = 8;
            this.lblTitle.Text = "UHF RFIDﾘｰﾀﾞ ﾃﾞﾓ";
            // 
            // startButton
            // 
            this.startButton.Font = new System.Drawing.Font("メイリオ", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.startButton.Location = new System.Drawing.Point(612, 10);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(125, 42);
            this.startButton.TabIndex = 9;
            this.startButton.Text = "読取開始";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // stopButton
            // 
            this.stopButton.Font = new System.Drawing.Font("メイリオ", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stopButton.Location = new System.Drawing.Point(748, 10);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(125, 42);
            this.stopButton.TabIndex = 10;
            this.stopButton.Text = "読取終了";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // lblTest
            // 
            this.lblTest.Location = new System.Drawing.Point(910, 24);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new System.Drawing.Size(370, 20);
            this.lblTest.TabIndex = 11;
            this.lblTest.Text = "";
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.No,
            this.EPC,
            this.ReadCnt,
            this.ReadCntBar,
            this.rssi,
            this.rssiBar,
            this.Antenna,
            this.Channel,
            this.UserMemory,
            this.TID,
            this.APassword,
            this.KPassword,
            this.Comment});
            this.listView1.Location = new System.Drawing.Point(12, 60);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(861, 546);
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.MultiSelect = false;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.TabIndex = 12;
            this.listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseClick);
            // 
            // No
            // 
            this.No.Text = "No";
            this.No.Width = 51;
            // 
            // EPC
            // 
            this.EPC.Text = "EPC";
            this.EPC.Width = 280;
            // 
            // ReadCnt
            // 
            this.ReadCnt.Text = "ﾘｰﾄﾞ数";
            this.ReadCnt.Width = 70;
            // 
            // ReadCntBar
            // 
            this.ReadCntBar.Text = "";
            this.ReadCntBar.Width = 80;
            // 
            // rssi
            // 
            this.rssi.Text = "RSSI";
            this.rssi.Width = 80;
            // 
            // rssiBar
            // 
            this.rssiBar.Text = "";
            this.rssiBar.Width = 80;
            // 
            // Antenna
            // 
            this.Antenna.Text = "ｱﾝﾃﾅID";
            this.Antenna.Width = 80;
            // 
            // Channel
            // 
            this.Channel.Text = "ﾁｬﾈﾙID";
            this.Channel.Width = 80;
            // 
            // UserMemory
            // 
            this.UserMemory.Text = "ﾘｰﾄﾞ数履歴（古 ← → 新）";
            this.UserMemory.Width = 415;
            // 
            // TID
            // 
            this.TID.Text = "TID";
            this.TID.Width = 0;
            // 
            // APassword
            // 
            this.APassword.Text = "ｱｸｾｽﾊﾟｽﾜｰﾄﾞ";
            this.APassword.Width = 0;
            // 
            // KPassword
            // 
            this.KPassword.Text = "ｷﾙﾊﾟｽﾜｰﾄﾞ";
            this.KPassword.Width = 0;
            // 
            // Comment
            // 
            this.Comment.Text = "EPC(ﾍｯﾀﾞ付)";
            this.Comment.Width = 0;
            // 
            // expandButton
            // 
            this.expandButton.Location = new System.Drawing.Point(881, 350);
            this.expandButton.Name = "expandButton";
            this.expandButton.Size = new System.Drawing.Size(24, 60);
            this.expandButton.TabIndex = 13;
            this.expandButton.Text = "》";
            this.expandButton.UseVisualStyleBackColor = true;
            this.expandButton.Click += new System.EventHandler(this.expandButton_Click);
            // 
            // SetPanel
            // 
            this.SetPanel.Controls.Add(this.SetPanel_lblIpAddress);
            this.SetPanel.Controls.Add(this.SetPanel_cmbIp);
            this.SetPanel.Controls.Add(this.SetPanel_TextIpAddress);
            this.SetPanel.Controls.Add(this.SetPanel_lblIpAddress2);
            this.SetPanel.Controls.Add(this.SetPanel_lblLevel);
            this.SetPanel.Controls.Add(this.SetPanel_cmbLevel);
            this.SetPanel.Controls.Add(this.SetPanel_lvlUpButton);
            this.SetPanel.Controls.Add(this.SetPanel_lvlDnButton);
            this.SetPanel.Controls.Add(this.SetPanel_lblChannel);
            this.SetPanel.Controls.Add(this.SetPanel_cmbChannel);
            this.SetPanel.Controls.Add(this.SetPanel_lblAntenna);
            this.SetPanel.Controls.Add(this.SetPanel_chkAnt1);
            this.SetPanel.Controls.Add(this.SetPanel_chkAnt2);
            this.SetPanel.Controls.Add(this.SetPanel_chkAnt3);
            this.SetPanel.Controls.Add(this.SetPanel_chkAnt4);
            this.SetPanel.Controls.Add(this.SetPanel_chkAnt5);
            this.SetPanel.Controls.Add(this.SetPanel_chkAnt6);
            this.SetPanel.Controls.Add(this.SetPanel_chkPsave);
            this.SetPanel.Controls.Add(this.SetPanel_lblSuppress);
            this.SetPanel.Controls.Add(this.SetPanel_cmbSuppress);
            this.SetPanel.Controls.Add(this.SetPanel_lblReadMode);
            this.SetPanel.Controls.Add(this.SetPanel_cmbReadMode);
            this.SetPanel.Controls.Add(this.SetPanel_lblReadSec);
            this.SetPanel.Controls.Add(this.SetPanel_cmbReadSec);
            this.SetPanel.Controls.Add(this.SetPanel_lblCycle);
            this.SetPanel.Controls.Add(this.SetPanel_cmbCycle);
            this.SetPanel.Controls.Add(this.SetPanel_RadioInv);
            this.SetPanel.Controls.Add(this.SetPanel_RadioMem);
            this.SetPanel.Controls.Add(this.SetPanel_RadioMargin);
            this.SetPanel.Controls.Add(this.SetPanel_cmbUsr);
            this.SetPanel.Controls.Add(this.SetPanel_cmbTid);
            this.SetPanel.Controls.Add(this.SetPanel_cmbRsv);
            this.SetPanel.Controls.Add(this.SetPanel_cmbEpc);
            this.SetPanel.Controls.Add(this.SetPanel_lblPass);
            this.SetPanel.Controls.Add(this.SetPanel_TextPass);
            this.SetPanel.Controls.Add(this.SetPanel_lblFilter);
            this.SetPanel.Controls.Add(this.SetPanel_lblFilter_sub);
            this.SetPanel.Controls.Add(this.SetPanel_textFilter);
            this.SetPanel.Controls.Add(this.SetPanel_btnFilter);
            this.SetPanel.Controls.Add(this.SetPanel_btnOthers);
            this.SetPanel.Location = new System.Drawing.Point(910, 50);
            this.SetPanel.Name = "SetPanel";
            this.SetPanel.Size = new System.Drawing.Size(375, 560);
            this.SetPanel.TabIndex = 14;
            this.SetPanel.Text = "設定";
            // 
            // lblTotalReadsTxt
            // 
            this.lblTotalReadsTxt.Location = new System.Drawing.Point(12, 614);
            this.lblTotalReadsTxt.Name = "lblTotalReadsTxt";
            this.lblTotalReadsTxt.Size = new System.Drawing.Size(190, 22);
            this.lblTotalReadsTxt.TabIndex = 15;
            this.lblTotalReadsTxt.Text = "合計リスト数：0";
            // 
            // lblActiveReads
            // 
            this.lblActiveReads.Location = new System.Drawing.Point(205, 614);
            this.lblActiveReads.Name = "lblActiveReads";
            this.lblActiveReads.Size = new System.Drawing.Size(160, 22);
            this.lblActiveReads.TabIndex = 16;
            this.lblActiveReads.Text = "(アクティブ：0)";
            // 
            // lbl_ERROR
            // 
            this.lbl_ERROR.Location = new System.Drawing.Point(370, 614);
            this.lbl_ERROR.Name = "lbl_ERROR";
            this.lbl_ERROR.Size = new System.Drawing.Size(300, 22);
            this.lbl_ERROR.ForeColor = System.Drawing.Color.Red;
            this.lbl_ERROR.Visible = false;
            this.lbl_ERROR.TabIndex = 17;
            this.lbl_ERROR.Text = "通信エラー";
            // 
            // lblTotalSeconds
            // 
            this.lblTotalSeconds.Location = new System.Drawing.Point(12, 642);
            this.lblTotalSeconds.Name = "lblTotalSeconds";
            this.lblTotalSeconds.Size = new System.Drawing.Size(861, 22);
            this.lblTotalSeconds.TabIndex = 18;
            this.lblTotalSeconds.Text = "( 経過秒数： 0秒 )　合計リード数：0　リード数/秒：0";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(1155, 620);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(130, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.TabIndex = 19;
            // 
            // SetPanel_lblIpAddress
            // 
            this.SetPanel_lblIpAddress.Location = new System.Drawing.Point(10, 25);
            this.SetPanel_lblIpAddress.Name = "SetPanel_lblIpAddress";
            this.SetPanel_lblIpAddress.Size = new System.Drawing.Size(80, 20);
            this.SetPanel_lblIpAddress.TabIndex = 0;
            this.SetPanel_lblIpAddress.Text = "接続先";
            // 
            // SetPanel_cmbIp
            // 
            this.SetPanel_cmbIp.Location = new System.Drawing.Point(95, 22);
            this.SetPanel_cmbIp.Name = "SetPanel_cmbIp";
            this.SetPanel_cmbIp.Size = new System.Drawing.Size(180, 23);
            this.SetPanel_cmbIp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SetPanel_cmbIp.Visible = false;
            this.SetPanel_cmbIp.TabIndex = 1;
            this.SetPanel_cmbIp.SelectedIndexChanged += new System.EventHandler(this.SetPanel_cmbIp_SelectedIndexChanged);
            // 
            // SetPanel_TextIpAddress
            // 
            this.SetPanel_TextIpAddress.Location = new System.Drawing.Point(95, 22);
            this.SetPanel_TextIpAddress.Name = "SetPanel_TextIpAddress";
            this.SetPanel_TextIpAddress.Size = new System.Drawing.Size(180, 23);
            this.SetPanel_TextIpAddress.TabIndex = 2;
            this.SetPanel_TextIpAddress.Text = "";
            this.SetPanel_TextIpAddress.LostFocus += new System.EventHandler(this.SetPanel_TextIpAddress_LostFocus);
            this.SetPanel_TextIpAddress.DoubleClick += new System.EventHandler(this.SetPanel_TextIpAddress_DoubleClick);
            // 
            // SetPanel_lblIpAddress2
            // 
            this.SetPanel_lblIpAddress2.Location = new System.Drawing.Point(95, 47);
            this.SetPanel_lblIpAddress2.Name = "SetPanel_lblIpAddress2";
            this.SetPanel_lblIpAddress2.Size = new System.Drawing.Size(270, 16);
            this.SetPanel_lblIpAddress2.TabIndex = 3;
            this.SetPanel_lblIpAddress2.Text = "(ﾀﾞﾌﾞﾙｸﾘｯｸでCOM選択)";
            // 
            // SetPanel_lblLevel
            // 
            this.SetPanel_lblLevel.Location = new System.Drawing.Point(10, 72);
            this.SetPanel_lblLevel.Name = "SetPanel_lblLevel";
            this.SetPanel_lblLevel.Size = new System.Drawing.Size(80, 20);
            this.SetPanel_lblLevel.TabIndex = 4;
            this.SetPanel_lblLevel.Text = "送信出力";
            // 
            // SetPanel_cmbLevel
            // 
            this.SetPanel_cmbLevel.Location = new System.Drawing.Point(95, 69);
            this.SetPanel_cmbLevel.Name = "SetPanel_cmbLevel";
            this.SetPanel_cmbLevel.Size = new System.Drawing.Size(110, 23);
            this.SetPanel_cmbLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SetPanel_cmbLevel.TabIndex = 5;
            this.SetPanel_cmbLevel.SelectedIndexChanged += new System.EventHandler(this.SetPanel_cmbLevel_SelectedIndexChanged);
            // 
            // SetPanel_lvlUpButton
            // 
            this.SetPanel_lvlUpButton.Location = new System.Drawing.Point(212, 68);
            this.SetPanel_lvlUpButton.Name = "SetPanel_lvlUpButton";
            this.SetPanel_lvlUpButton.Size = new System.Drawing.Size(34, 25);
            this.SetPanel_lvlUpButton.TabIndex = 6;
            this.SetPanel_lvlUpButton.Text = "▲";
            this.SetPanel_lvlUpButton.UseVisualStyleBackColor = true;
            this.SetPanel_lvlUpButton.Click += new System.EventHandler(this.SetPanel_lvlUpButton_Click);
            // 
            // SetPanel_lvlDnButton
            // 
            this.SetPanel_lvlDnButton.Location = new System.Drawing.Point(250, 68);
            this.SetPanel_lvlDnButton.Name = "SetPanel_lvlDnButton";
            this.SetPanel_lvlDnButton.Size = new System.Drawing.Size(34, 25);
            this.SetPanel_lvlDnButton.TabIndex = 7;
            this.SetPanel_lvlDnButton.Text = "▼";
            this.SetPanel_lvlDnButton.UseVisualStyleBackColor = true;
            this.SetPanel_lvlDnButton.Click += new System.EventHandler(this.SetPanel_lvlDnButton_Click);
            // 
            // SetPanel_lblChannel
            // 
            this.SetPanel_lblChannel.Location = new System.Drawing.Point(10, 101);
            this.SetPanel_lblChannel.Name = "SetPanel_lblChannel";
            this.SetPanel_lblChannel.Size = new System.Drawing.Size(80, 20);
            this.SetPanel_lblChannel.TabIndex = 8;
            this.SetPanel_lblChannel.Text = "ﾁｬﾈﾙ";
            // 
            // SetPanel_cmbChannel
            // 
            this.SetPanel_cmbChannel.Location = new System.Drawing.Point(95, 98);
            this.SetPanel_cmbChannel.Name = "SetPanel_cmbChannel";
            this.SetPanel_cmbChannel.Size = new System.Drawing.Size(180, 23);
            this.SetPanel_cmbChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SetPanel_cmbChannel.TabIndex = 9;
            this.SetPanel_cmbChannel.SelectedIndexChanged += new System.EventHandler(this.SetPanel_cmbChannel_SelectedIndexChanged);
            // 
            // SetPanel_lblAntenna
            // 
            this.SetPanel_lblAntenna.Location = new System.Drawing.Point(10, 129);
            this.SetPanel_lblAntenna.Name = "SetPanel_lblAntenna";
            this.SetPanel_lblAntenna.Size = new System.Drawing.Size(80, 20);
            this.SetPanel_lblAntenna.TabIndex = 10;
            this.SetPanel_lblAntenna.Text = "ｱﾝﾃﾅ";
            // 
            // SetPanel_chkAnt1
            // 
            this.SetPanel_chkAnt1.Location = new System.Drawing.Point(95, 127);
            this.SetPanel_chkAnt1.Name = "SetPanel_chkAnt1";
            this.SetPanel_chkAnt1.Size = new System.Drawing.Size(42, 22);
            this.SetPanel_chkAnt1.TabIndex = 11;
            this.SetPanel_chkAnt1.Text = "1";
            this.SetPanel_chkAnt1.CheckStateChanged += new System.EventHandler(this.SetPanel_chkAnt1_CheckStateChanged);
            // 
            // SetPanel_chkAnt2
            // 
            this.SetPanel_chkAnt2.Location = new System.Drawing.Point(140, 127);
            this.SetPanel_chkAnt2.Name = "SetPanel_chkAnt2";
            this.SetPanel_chkAnt2.Size = new System.Drawing.Size(42, 22);
            this.SetPanel_chkAnt2.TabIndex = 12;
            this.SetPanel_chkAnt2.Text = "2";
            this.SetPanel_chkAnt2.CheckStateChanged += new System.EventHandler(this.SetPanel_chkAnt2_CheckStateChanged);
            // 
            // SetPanel_chkAnt3
            // 
            this.SetPanel_chkAnt3.Location = new System.Drawing.Point(185, 127);
            this.SetPanel_chkAnt3.Name = "SetPanel_chkAnt3";
            this.SetPanel_chkAnt3.Size = new System.Drawing.Size(42, 22);
            this.SetPanel_chkAnt3.TabIndex = 13;
            this.SetPanel_chkAnt3.Text = "3";
            this.SetPanel_chkAnt3.CheckStateChanged += new System.EventHandler(this.SetPanel_chkAnt3_CheckStateChanged);
            // 
            // SetPanel_chkAnt4
            // 
            this.SetPanel_chkAnt4.Location = new System.Drawing.Point(230, 127);
            this.SetPanel_chkAnt4.Name = "SetPanel_chkAnt4";
            this.SetPanel_chkAnt4.Size = new System.Drawing.Size(42, 22);
            this.SetPanel_chkAnt4.TabIndex = 14;
            this.SetPanel_chkAnt4.Text = "4";
            this.SetPanel_chkAnt4.CheckStateChanged += new System.EventHandler(this.SetPanel_chkAnt4_CheckStateChanged);
            // 
            // SetPanel_chkAnt5
            // 
            this.SetPanel_chkAnt5.Location = new System.Drawing.Point(275, 127);
            this.SetPanel_chkAnt5.Name = "SetPanel_chkAnt5";
            this.SetPanel_chkAnt5.Size = new System.Drawing.Size(42, 22);
            this.SetPanel_chkAnt5.TabIndex = 15;
            this.SetPanel_chkAnt5.Text = "5";
            this.SetPanel_chkAnt5.CheckStateChanged += new System.EventHandler(this.SetPanel_chkAnt5_CheckStateChanged);
            // 
            // SetPanel_chkAnt6
            // 
            this.SetPanel_chkAnt6.Location = new System.Drawing.Point(320, 127);
            this.SetPanel_chkAnt6.Name = "SetPanel_chkAnt6";
            this.SetPanel_chkAnt6.Size = new System.Drawing.Size(42, 22);
            this.SetPanel_chkAnt6.TabIndex = 16;
            this.SetPanel_chkAnt6.Text = "6";
            this.SetPanel_chkAnt6.CheckStateChanged += new System.EventHandler(this.SetPanel_chkAnt6_CheckStateChanged);
            // 
            // SetPanel_chkPsave
            // 
            this.SetPanel_chkPsave.Location = new System.Drawing.Point(95, 152);
            this.SetPanel_chkPsave.Name = "SetPanel_chkPsave";
            this.SetPanel_chkPsave.Size = new System.Drawing.Size(270, 22);
            this.SetPanel_chkPsave.TabIndex = 17;
            this.SetPanel_chkPsave.Text = "省電力(10秒無操作で読取停止)";
            this.SetPanel_chkPsave.CheckStateChanged += new System.EventHandler(this.SetPanel_chkPsave_CheckStateChanged);
            // 
            // SetPanel_lblSuppress
            // 
            this.SetPanel_lblSuppress.Location = new System.Drawing.Point(10, 182);
            this.SetPanel_lblSuppress.Name = "SetPanel_lblSuppress";
            this.SetPanel_lblSuppress.Size = new System.Drawing.Size(80, 20);
            this.SetPanel_lblSuppress.TabIndex = 18;
            this.SetPanel_lblSuppress.Text = "重複抑制";
            // 
            // SetPanel_cmbSuppress
            // 
            this.SetPanel_cmbSuppress.Location = new System.Drawing.Point(95, 179);
            this.SetPanel_cmbSuppress.Name = "SetPanel_cmbSuppress";
            this.SetPanel_cmbSuppress.Size = new System.Drawing.Size(180, 23);
            this.SetPanel_cmbSuppress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SetPanel_cmbSuppress.TabIndex = 19;
            this.SetPanel_cmbSuppress.SelectedIndexChanged += new System.EventHandler(this.SetPanel_cmbSuppress_SelectedIndexChanged);
            // 
            // SetPanel_lblReadMode
            // 
            this.SetPanel_lblReadMode.Location = new System.Drawing.Point(10, 211);
            this.SetPanel_lblReadMode.Name = "SetPanel_lblReadMode";
            this.SetPanel_lblReadMode.Size = new System.Drawing.Size(80, 20);
            this.SetPanel_lblReadMode.TabIndex = 20;
            this.SetPanel_lblReadMode.Text = "読取ﾓｰﾄﾞ";
            // 
            // SetPanel_cmbReadMode
            // 
            this.SetPanel_cmbReadMode.Location = new System.Drawing.Point(95, 208);
            this.SetPanel_cmbReadMode.Name = "SetPanel_cmbReadMode";
            this.SetPanel_cmbReadMode.Size = new System.Drawing.Size(180, 23);
            this.SetPanel_cmbReadMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SetPanel_cmbReadMode.TabIndex = 21;
            this.SetPanel_cmbReadMode.SelectedIndexChanged += new System.EventHandler(this.SetPanel_cmbReadMode_SelectedIndexChanged);
            // 
            // SetPanel_lblReadSec
            // 
            this.SetPanel_lblReadSec.Location = new System.Drawing.Point(10, 240);
            this.SetPanel_lblReadSec.Name = "SetPanel_lblReadSec";
            this.SetPanel_lblReadSec.Size = new System.Drawing.Size(80, 20);
            this.SetPanel_lblReadSec.TabIndex = 22;
            this.SetPanel_lblReadSec.Text = "読取時間";
            // 
            // SetPanel_cmbReadSec
            // 
            this.SetPanel_cmbReadSec.Location = new System.Drawing.Point(95, 237);
            this.SetPanel_cmbReadSec.Name = "SetPanel_cmbReadSec";
            this.SetPanel_cmbReadSec.Size = new System.Drawing.Size(110, 23);
            this.SetPanel_cmbReadSec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SetPanel_cmbReadSec.TabIndex = 23;
            this.SetPanel_cmbReadSec.SelectedIndexChanged += new System.EventHandler(this.SetPanel_cmbReadSec_SelectedIndexChanged);
            // 
            // SetPanel_lblCycle
            // 
            this.SetPanel_lblCycle.Location = new System.Drawing.Point(10, 269);
            this.SetPanel_lblCycle.Name = "SetPanel_lblCycle";
            this.SetPanel_lblCycle.Size = new System.Drawing.Size(80, 20);
            this.SetPanel_lblCycle.TabIndex = 24;
            this.SetPanel_lblCycle.Text = "読取回数";
            // 
            // SetPanel_cmbCycle
            // 
            this.SetPanel_cmbCycle.Location = new System.Drawing.Point(95, 266);
            this.SetPanel_cmbCycle.Name = "SetPanel_cmbCycle";
            this.SetPanel_cmbCycle.Size = new System.Drawing.Size(110, 23);
            this.SetPanel_cmbCycle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SetPanel_cmbCycle.TabIndex = 25;
            this.SetPanel_cmbCycle.SelectedIndexChanged += new System.EventHandler(this.SetPanel_cmbCycle_SelectedIndexChanged);
            // 
            // SetPanel_RadioInv
            // 
            this.SetPanel_RadioInv.Location = new System.Drawing.Point(10, 298);
            this.SetPanel_RadioInv.Name = "SetPanel_RadioInv";
            this.SetPanel_RadioInv.Size = new System.Drawing.Size(110, 22);
            this.SetPanel_RadioInv.TabIndex = 26;
            this.SetPanel_RadioInv.Text = "ｲﾝﾍﾞﾝﾄﾘ";
            this.SetPanel_RadioInv.CheckedChanged += new System.EventHandler(this.SetPanel_Radio_CheckedChanged);
            // 
            // SetPanel_RadioMem
            // 
            this.SetPanel_RadioMem.Location = new System.Drawing.Point(125, 298);
            this.SetPanel_RadioMem.Name = "SetPanel_RadioMem";
            this.SetPanel_RadioMem.Size = new System.Drawing.Size(110, 22);
            this.SetPanel_RadioMem.TabIndex = 27;
            this.SetPanel_RadioMem.Text = "ﾒﾓﾘ読取";
            this.SetPanel_RadioMem.CheckedChanged += new System.EventHandler(this.SetPanel_Radio_CheckedChanged);
            // 
            // SetPanel_RadioMargin
            // 
            this.SetPanel_RadioMargin.Location = new System.Drawing.Point(240, 298);
            this.SetPanel_RadioMargin.Name = "SetPanel_RadioMargin";
            this.SetPanel_RadioMargin.Size = new System.Drawing.Size(120, 22);
            this.SetPanel_RadioMargin.TabIndex = 28;
            this.SetPanel_RadioMargin.Text = "ﾏｰｼﾞﾝ測定";
            this.SetPanel_RadioMargin.CheckedChanged += new System.EventHandler(this.SetPanel_Radio_CheckedChanged);
            // 
            // SetPanel_cmbUsr
            // 
            this.SetPanel_cmbUsr.Location = new System.Drawing.Point(10, 326);
            this.SetPanel_cmbUsr.Name = "SetPanel_cmbUsr";
            this.SetPanel_cmbUsr.Size = new System.Drawing.Size(170, 23);
            this.SetPanel_cmbUsr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SetPanel_cmbUsr.TabIndex = 29;
            this.SetPanel_cmbUsr.SelectedIndexChanged += new System.EventHandler(this.SetPanel_cmbUsr_SelectedIndexChanged);
            // 
            // SetPanel_cmbTid
            // 
            this.SetPanel_cmbTid.Location = new System.Drawing.Point(190, 326);
            this.SetPanel_cmbTid.Name = "SetPanel_cmbTid";
            this.SetPanel_cmbTid.Size = new System.Drawing.Size(170, 23);
            this.SetPanel_cmbTid.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SetPanel_cmbTid.TabIndex = 30;
            this.SetPanel_cmbTid.SelectedIndexChanged += new System.EventHandler(this.SetPanel_cmbTid_SelectedIndexChanged);
            // 
            // SetPanel_cmbRsv
            // 
            this.SetPanel_cmbRsv.Location = new System.Drawing.Point(10, 355);
            this.SetPanel_cmbRsv.Name = "SetPanel_cmbRsv";
            this.SetPanel_cmbRsv.Size = new System.Drawing.Size(170, 23);
            this.SetPanel_cmbRsv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SetPanel_cmbRsv.TabIndex = 31;
            this.SetPanel_cmbRsv.SelectedIndexChanged += new System.EventHandler(this.SetPanel_cmbRsv_SelectedIndexChanged);
            // 
            // SetPanel_cmbEpc
            // 
            this.SetPanel_cmbEpc.Location = new System.Drawing.Point(190, 355);
            this.SetPanel_cmbEpc.Name = "SetPanel_cmbEpc";
            this.SetPanel_cmbEpc.Size = new System.Drawing.Size(170, 23);
            this.SetPanel_cmbEpc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SetPanel_cmbEpc.TabIndex = 32;
            this.SetPanel_cmbEpc.SelectedIndexChanged += new System.EventHandler(this.SetPanel_cmbEpc_SelectedIndexChanged);
            // 
            // SetPanel_lblPass
            // 
            this.SetPanel_lblPass.Location = new System.Drawing.Point(10, 392);
            this.SetPanel_lblPass.Name = "SetPanel_lblPass";
            this.SetPanel_lblPass.Size = new System.Drawing.Size(110, 20);
            this.SetPanel_lblPass.TabIndex = 33;
            this.SetPanel_lblPass.Text = "ｱｸｾｽﾊﾟｽﾜｰﾄﾞ";
            // 
            // SetPanel_TextPass
            // 
            this.SetPanel_TextPass.Location = new System.Drawing.Point(125, 389);
            this.SetPanel_TextPass.Name = "SetPanel_TextPass";
            this.SetPanel_TextPass.Size = new System.Drawing.Size(110, 23);
            this.SetPanel_TextPass.MaxLength = 8;
            this.SetPanel_TextPass.TabIndex = 34;
            this.SetPanel_TextPass.Text = "";
            this.SetPanel_TextPass.LostFocus += new System.EventHandler(this.EpcPanel_TextPass_LostFocus);
            // 
            // SetPanel_lblFilter
            // 
            this.SetPanel_lblFilter.AutoSize = true;
            this.SetPanel_lblFilter.Location = new System.Drawing.Point(10, 426);
            this.SetPanel_lblFilter.Name = "SetPanel_lblFilter";
            this.SetPanel_lblFilter.Size = new System.Drawing.Size(185, 20);
            this.SetPanel_lblFilter.TabIndex = 35;
            this.SetPanel_lblFilter.Text = "EPCフィルタ";
            // 
            // SetPanel_lblFilter_sub
            // 
            this.SetPanel_lblFilter_sub.Location = new System.Drawing.Point(100, 426);
            this.SetPanel_lblFilter_sub.Name = "SetPanel_lblFilter_sub";
            this.SetPanel_lblFilter_sub.Size = new System.Drawing.Size(100, 20);
            this.SetPanel_lblFilter_sub.TabIndex = 36;
            this.SetPanel_lblFilter_sub.Text = "(現在無効)";
            // 
            // SetPanel_textFilter
            // 
            this.SetPanel_textFilter.Location = new System.Drawing.Point(10, 450);
            this.SetPanel_textFilter.Name = "SetPanel_textFilter";
            this.SetPanel_textFilter.Size = new System.Drawing.Size(275, 23);
            this.SetPanel_textFilter.TabIndex = 37;
            this.SetPanel_textFilter.Text = "";
            this.SetPanel_textFilter.LostFocus += new System.EventHandler(this.SetPanel_textFilter_LostFocus);
            // 
            // SetPanel_btnFilter
            // 
            this.SetPanel_btnFilter.Location = new System.Drawing.Point(292, 449);
            this.SetPanel_btnFilter.Name = "SetPanel_btnFilter";
            this.SetPanel_btnFilter.Size = new System.Drawing.Size(70, 25);
            this.SetPanel_btnFilter.TabIndex = 38;
            this.SetPanel_btnFilter.Text = "設定";
            this.SetPanel_btnFilter.UseVisualStyleBackColor = true;
            this.SetPanel_btnFilter.Click += new System.EventHandler(this.SetPanel_btnFilter_Click);
            // 
            // SetPanel_btnOthers
            // 
            this.SetPanel_btnOthers.Location = new System.Drawing.Point(10, 500);
            this.SetPanel_btnOthers.Name = "SetPanel_btnOthers";
            this.SetPanel_btnOthers.Size = new System.Drawing.Size(352, 40);
            this.SetPanel_btnOthers.TabIndex = 39;
            this.SetPanel_btnOthers.Text = "その他設定";
            this.SetPanel_btnOthers.UseVisualStyleBackColor = true;
            this.SetPanel_btnOthers.Click += new System.EventHandler(this.SetPanel_btnOthers_Click);
            // 
            // EpcPanel_lblTitle
            // 
            this.EpcPanel_lblTitle.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.EpcPanel_lblTitle.Location = new System.Drawing.Point(10, 10);
            this.EpcPanel_lblTitle.Name = "EpcPanel_lblTitle";
            this.EpcPanel_lblTitle.Size = new System.Drawing.Size(495, 40);
            this.EpcPanel_lblTitle.TabIndex = 0;
            this.EpcPanel_lblTitle.Text = "EPC書換";
            // 
            // EpcPanel_lblAfterChange
            // 
            this.EpcPanel_lblAfterChange.Location = new System.Drawing.Point(10, 60);
            this.EpcPanel_lblAfterChange.Name = "EpcPanel_lblAfterChange";
            this.EpcPanel_lblAfterChange.Size = new System.Drawing.Size(300, 20);
            this.EpcPanel_lblAfterChange.TabIndex = 1;
            this.EpcPanel_lblAfterChange.Text = "書換後のEPC（16進数）";
            // 
            // EpcPanel_Box1
            // 
            this.EpcPanel_Box1.Location = new System.Drawing.Point(15, 85);
            this.EpcPanel_Box1.Name = "EpcPanel_Box1";
            this.EpcPanel_Box1.Size = new System.Drawing.Size(48, 23);
            this.EpcPanel_Box1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.EpcPanel_Box1.MaxLength = 4;
            this.EpcPanel_Box1.TabIndex = 2;
            this.EpcPanel_Box1.Text = "";
            // 
            // EpcPanel_haifun1
            // 
            this.EpcPanel_haifun1.Location = new System.Drawing.Point(64, 88);
            this.EpcPanel_haifun1.Name = "EpcPanel_haifun1";
            this.EpcPanel_haifun1.Size = new System.Drawing.Size(12, 20);
            this.EpcPanel_haifun1.TabIndex = 3;
            this.EpcPanel_haifun1.Text = "-";
            // 
            // EpcPanel_Box2
            // 
            this.EpcPanel_Box2.Location = new System.Drawing.Point(77, 85);
            this.EpcPanel_Box2.Name = "EpcPanel_Box2";
            this.EpcPanel_Box2.Size = new System.Drawing.Size(48, 23);
            this.EpcPanel_Box2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.EpcPanel_Box2.MaxLength = 4;
            this.EpcPanel_Box2.TabIndex = 4;
            this.EpcPanel_Box2.Text = "";
            // 
            // EpcPanel_haifun2
            // 
            this.EpcPanel_haifun2.Location = new System.Drawing.Point(126, 88);
            this.EpcPanel_haifun2.Name = "EpcPanel_haifun2";
            this.EpcPanel_haifun2.Size = new System.Drawing.Size(12, 20);
            this.EpcPanel_haifun2.TabIndex = 5;
            this.EpcPanel_haifun2.Text = "-";
            // 
            // EpcPanel_Box3
            // 
            this.EpcPanel_Box3.Location = new System.Drawing.Point(139, 85);
            this.EpcPanel_Box3.Name = "EpcPanel_Box3";
            this.EpcPanel_Box3.Size = new System.Drawing.Size(48, 23);
            this.EpcPanel_Box3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.EpcPanel_Box3.MaxLength = 4;
            this.EpcPanel_Box3.TabIndex = 6;
            this.EpcPanel_Box3.Text = "";
            // 
            // EpcPanel_haifun3
            // 
            this.EpcPanel_haifun3.Location = new System.Drawing.Point(188, 88);
            this.EpcPanel_haifun3.Name = "EpcPanel_haifun3";
            this.EpcPanel_haifun3.Size = new System.Drawing.Size(12, 20);
            this.EpcPanel_haifun3.TabIndex = 7;
            this.EpcPanel_haifun3.Text = "-";
            // 
            // EpcPanel_Box4
            // 
            this.EpcPanel_Box4.Location = new System.Drawing.Point(201, 85);
            this.EpcPanel_Box4.Name = "EpcPanel_Box4";
            this.EpcPanel_Box4.Size = new System.Drawing.Size(48, 23);
            this.EpcPanel_Box4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.EpcPanel_Box4.MaxLength = 4;
            this.EpcPanel_Box4.TabIndex = 8;
            this.EpcPanel_Box4.Text = "";
            // 
            // EpcPanel_haifun4
            // 
            this.EpcPanel_haifun4.Location = new System.Drawing.Point(250, 88);
            this.EpcPanel_haifun4.Name = "EpcPanel_haifun4";
            this.EpcPanel_haifun4.Size = new System.Drawing.Size(12, 20);
            this.EpcPanel_haifun4.TabIndex = 9;
            this.EpcPanel_haifun4.Text = "-";
            // 
            // EpcPanel_Box5
            // 
            this.EpcPanel_Box5.Location = new System.Drawing.Point(263, 85);
            this.EpcPanel_Box5.Name = "EpcPanel_Box5";
            this.EpcPanel_Box5.Size = new System.Drawing.Size(48, 23);
            this.EpcPanel_Box5.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.EpcPanel_Box5.MaxLength = 4;
            this.EpcPanel_Box5.TabIndex = 10;
            this.EpcPanel_Box5.Text = "";
            // 
            // EpcPanel_haifun5
            // 
            this.EpcPanel_haifun5.Location = new System.Drawing.Point(312, 88);
            this.EpcPanel_haifun5.Name = "EpcPanel_haifun5";
            this.EpcPanel_haifun5.Size = new System.Drawing.Size(12, 20);
            this.EpcPanel_haifun5.TabIndex = 11;
            this.EpcPanel_haifun5.Text = "-";
            // 
            // EpcPanel_Box6
            // 
            this.EpcPanel_Box6.Location = new System.Drawing.Point(325, 85);
            this.EpcPanel_Box6.Name = "EpcPanel_Box6";
            this.EpcPanel_Box6.Size = new System.Drawing.Size(48, 23);
            this.EpcPanel_Box6.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.EpcPanel_Box6.MaxLength = 4;
            this.EpcPanel_Box6.TabIndex = 12;
            this.EpcPanel_Box6.Text = "";
            // 
            // EpcPanel_haifun6
            // 
            this.EpcPanel_haifun6.Location = new System.Drawing.Point(374, 88);
            this.EpcPanel_haifun6.Name = "EpcPanel_haifun6";
            this.EpcPanel_haifun6.Size = new System.Drawing.Size(12, 20);
            this.EpcPanel_haifun6.TabIndex = 13;
            this.EpcPanel_haifun6.Text = "-";
            // 
            // EpcPanel_Box7
            // 
            this.EpcPanel_Box7.Location = new System.Drawing.Point(387, 85);
            this.EpcPanel_Box7.Name = "EpcPanel_Box7";
            this.EpcPanel_Box7.Size = new System.Drawing.Size(48, 23);
            this.EpcPanel_Box7.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.EpcPanel_Box7.MaxLength = 4;
            this.EpcPanel_Box7.TabIndex = 14;
            this.EpcPanel_Box7.Text = "";
            // 
            // EpcPanel_haifun7
            // 
            this.EpcPanel_haifun7.Location = new System.Drawing.Point(436, 88);
            this.EpcPanel_haifun7.Name = "EpcPanel_haifun7";
            this.EpcPanel_haifun7.Size = new System.Drawing.Size(12, 20);
            this.EpcPanel_haifun7.TabIndex = 15;
            this.EpcPanel_haifun7.Text = "-";
            // 
            // EpcPanel_Box8
            // 
            this.EpcPanel_Box8.Location = new System.Drawing.Point(449, 85);
            this.EpcPanel_Box8.Name = "EpcPanel_Box8";
            this.EpcPanel_Box8.Size = new System.Drawing.Size(48, 23);
            this.EpcPanel_Box8.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.EpcPanel_Box8.MaxLength = 4;
            this.EpcPanel_Box8.TabIndex = 16;
            this.EpcPanel_Box8.Text = "";
            // 
            // EpcPanel_CautionLabel
            // 
            this.EpcPanel_CautionLabel.Location = new System.Drawing.Point(10, 115);
            this.EpcPanel_CautionLabel.Name = "EpcPanel_CautionLabel";
            this.EpcPanel_CautionLabel.Size = new System.Drawing.Size(495, 20);
            this.EpcPanel_CautionLabel.ForeColor = System.Drawing.Color.Red;
            this.EpcPanel_CautionLabel.TabIndex = 17;
            this.EpcPanel_CautionLabel.Text = "";
            // 
            // EpcPanel_lblPass
            // 
            this.EpcPanel_lblPass.Location = new System.Drawing.Point(10, 155);
            this.EpcPanel_lblPass.Name = "EpcPanel_lblPass";
            this.EpcPanel_lblPass.Size = new System.Drawing.Size(110, 20);
            this.EpcPanel_lblPass.TabIndex = 18;
            this.EpcPanel_lblPass.Text = "ｱｸｾｽﾊﾟｽﾜｰﾄﾞ";
            // 
            // EpcPanel_TextPass
            // 
            this.EpcPanel_TextPass.Location = new System.Drawing.Point(125, 152);
            this.EpcPanel_TextPass.Name = "EpcPanel_TextPass";
            this.EpcPanel_TextPass.Size = new System.Drawing.Size(110, 23);
            this.EpcPanel_TextPass.MaxLength = 8;
            this.EpcPanel_TextPass.TabIndex = 19;
            this.EpcPanel_TextPass.Text = "";
            this.EpcPanel_TextPass.LostFocus += new System.EventHandler(this.EpcPanel_TextPass_LostFocus);
            // 
            // EpcPanel_OkButton
            // 
            this.EpcPanel_OkButton.Location = new System.Drawing.Point(125, 245);
            this.EpcPanel_OkButton.Name = "EpcPanel_OkButton";
            this.EpcPanel_OkButton.Size = new System.Drawing.Size(110, 35);
            this.EpcPanel_OkButton.TabIndex = 20;
            this.EpcPanel_OkButton.Text = "実行";
            this.EpcPanel_OkButton.UseVisualStyleBackColor = true;
            this.EpcPanel_OkButton.Click += new System.EventHandler(this.EpcPanel_OkButton_Click);
            // 
            // EpcPanel_CloseButton
            // 
            this.EpcPanel_CloseButton.Location = new System.Drawing.Point(245, 245);
            this.EpcPanel_CloseButton.Name = "EpcPanel_CloseButton";
            this.EpcPanel_CloseButton.Size = new System.Drawing.Size(110, 35);
            this.EpcPanel_CloseButton.TabIndex = 21;
            this.EpcPanel_CloseButton.Text = "閉じる";
            this.EpcPanel_CloseButton.UseVisualStyleBackColor = true;
            this.EpcPanel_CloseButton.Click += new System.EventHandler(this.EpcPanel_CloseButton_Click);
            // 
            // EpcPanel_LogButton
            // 
            this.EpcPanel_LogButton.Location = new System.Drawing.Point(420, 245);
            this.EpcPanel_LogButton.Name = "EpcPanel_LogButton";
            this.EpcPanel_LogButton.Size = new System.Drawing.Size(80, 35);
            this.EpcPanel_LogButton.TabIndex = 22;
            this.EpcPanel_LogButton.Text = "ログ";
            this.EpcPanel_LogButton.UseVisualStyleBackColor = true;
            this.EpcPanel_LogButton.Click += new System.EventHandler(this.EpcPanel_LogButton_Click);
            // 
            // UserPanel_lblTitle
            // 
            this.UserPanel_lblTitle.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.UserPanel_lblTitle.Location = new System.Drawing.Point(10, 10);
            this.UserPanel_lblTitle.Name = "UserPanel_lblTitle";
            this.UserPanel_lblTitle.Size = new System.Drawing.Size(495, 22);
            this.UserPanel_lblTitle.TabIndex = 0;
            this.UserPanel_lblTitle.Text = "ﾕｰｻﾞﾒﾓﾘ書換";
            // 
            // UserPanel_lblBytes
            // 
            this.UserPanel_lblBytes.Location = new System.Drawing.Point(10, 42);
            this.UserPanel_lblBytes.Name = "UserPanel_lblBytes";
            this.UserPanel_lblBytes.Size = new System.Drawing.Size(60, 20);
            this.UserPanel_lblBytes.TabIndex = 1;
            this.UserPanel_lblBytes.Text = "ﾊﾞｲﾄ数";
            // 
            // UserPanel_cmbBytes
            // 
            this.UserPanel_cmbBytes.Location = new System.Drawing.Point(75, 39);
            this.UserPanel_cmbBytes.Name = "UserPanel_cmbBytes";
            this.UserPanel_cmbBytes.Size = new System.Drawing.Size(70, 23);
            this.UserPanel_cmbBytes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.UserPanel_cmbBytes.TabIndex = 2;
            this.UserPanel_cmbBytes.SelectedIndexChanged += new System.EventHandler(this.UserPanel_cmbBytes_SelectedIndexChanged);
            // 
            // UserPanel_lblMemory
            // 
            this.UserPanel_lblMemory.Location = new System.Drawing.Point(170, 42);
            this.UserPanel_lblMemory.Name = "UserPanel_lblMemory";
            this.UserPanel_lblMemory.Size = new System.Drawing.Size(80, 20);
            this.UserPanel_lblMemory.TabIndex = 3;
            this.UserPanel_lblMemory.Text = "ﾕｰｻﾞﾒﾓﾘ";
            // 
            // UserPanel_RadioHex
            // 
            this.UserPanel_RadioHex.Location = new System.Drawing.Point(255, 40);
            this.UserPanel_RadioHex.Name = "UserPanel_RadioHex";
            this.UserPanel_RadioHex.Size = new System.Drawing.Size(80, 22);
            this.UserPanel_RadioHex.TabIndex = 4;
            this.UserPanel_RadioHex.Text = "16進数";
            // 
            // UserPanel_RadioStr
            // 
            this.UserPanel_RadioStr.Location = new System.Drawing.Point(340, 40);
            this.UserPanel_RadioStr.Name = "UserPanel_RadioStr";
            this.UserPanel_RadioStr.Size = new System.Drawing.Size(80, 22);
            this.UserPanel_RadioStr.TabIndex = 5;
            this.UserPanel_RadioStr.Text = "文字列";
            // 
            // UserPanel_BoxHex
            // 
            this.UserPanel_BoxHex.Location = new System.Drawing.Point(10, 70);
            this.UserPanel_BoxHex.Name = "UserPanel_BoxHex";
            this.UserPanel_BoxHex.Size = new System.Drawing.Size(495, 70);
            this.UserPanel_BoxHex.Multiline = true;
            this.UserPanel_BoxHex.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.UserPanel_BoxHex.TabIndex = 6;
            this.UserPanel_BoxHex.Text = "";
            this.UserPanel_BoxHex.Enter += new System.EventHandler(this.UserPanel_BoxHex_Enter);
            // 
            // UserPanel_BoxStr
            // 
            this.UserPanel_BoxStr.Location = new System.Drawing.Point(10, 148);
            this.UserPanel_BoxStr.Name = "UserPanel_BoxStr";
            this.UserPanel_BoxStr.Size = new System.Drawing.Size(495, 70);
            this.UserPanel_BoxStr.Multiline = true;
            this.UserPanel_BoxStr.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.UserPanel_BoxStr.TabIndex = 7;
            this.UserPanel_BoxStr.Text = "";
            this.UserPanel_BoxStr.Enter += new System.EventHandler(this.UserPanel_BoxStr_Enter);
            // 
            // UserPanel_lblPass
            // 
            this.UserPanel_lblPass.Location = new System.Drawing.Point(10, 231);
            this.UserPanel_lblPass.Name = "UserPanel_lblPass";
            this.UserPanel_lblPass.Size = new System.Drawing.Size(110, 20);
            this.UserPanel_lblPass.TabIndex = 8;
            this.UserPanel_lblPass.Text = "ｱｸｾｽﾊﾟｽﾜｰﾄﾞ";
            // 
            // UserPanel_TextPass
            // 
            this.UserPanel_TextPass.Location = new System.Drawing.Point(125, 228);
            this.UserPanel_TextPass.Name = "UserPanel_TextPass";
            this.UserPanel_TextPass.Size = new System.Drawing.Size(110, 23);
            this.UserPanel_TextPass.MaxLength = 8;
            this.UserPanel_TextPass.TabIndex = 9;
            this.UserPanel_TextPass.Text = "";
            this.UserPanel_TextPass.LostFocus += new System.EventHandler(this.EpcPanel_TextPass_LostFocus);
            // 
            // UserPanel_OkButton
            // 
            this.UserPanel_OkButton.Location = new System.Drawing.Point(125, 258);
            this.UserPanel_OkButton.Name = "UserPanel_OkButton";
            this.UserPanel_OkButton.Size = new System.Drawing.Size(110, 35);
            this.UserPanel_OkButton.TabIndex = 10;
            this.UserPanel_OkButton.Text = "ﾕｰｻﾞﾒﾓﾘ読込";
            this.UserPanel_OkButton.UseVisualStyleBackColor = true;
            this.UserPanel_OkButton.Click += new System.EventHandler(this.UserPanel_OkButton_Click);
            // 
            // UserPanel_CloseButton
            // 
            this.UserPanel_CloseButton.Location = new System.Drawing.Point(245, 258);
            this.UserPanel_CloseButton.Name = "UserPanel_CloseButton";
            this.UserPanel_CloseButton.Size = new System.Drawing.Size(110, 35);
            this.UserPanel_CloseButton.TabIndex = 11;
            this.UserPanel_CloseButton.Text = "閉じる";
            this.UserPanel_CloseButton.UseVisualStyleBackColor = true;
            this.UserPanel_CloseButton.Click += new System.EventHandler(this.UserPanel_CloseButton_Click);
            // 
            // UserPanel_LogButton
            // 
            this.UserPanel_LogButton.Location = new System.Drawing.Point(420, 258);
            this.UserPanel_LogButton.Name = "UserPanel_LogButton";
            this.UserPanel_LogButton.Size = new System.Drawing.Size(80, 35);
            this.UserPanel_LogButton.TabIndex = 12;
            this.UserPanel_LogButton.Text = "ログ";
            this.UserPanel_LogButton.UseVisualStyleBackColor = true;
            this.UserPanel_LogButton.Click += new System.EventHandler(this.EpcPanel_LogButton_Click);
            // 
            // PassPanel_lblTitle
            // 
            this.PassPanel_lblTitle.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PassPanel_lblTitle.Location = new System.Drawing.Point(10, 10);
            this.PassPanel_lblTitle.Name = "PassPanel_lblTitle";
            this.PassPanel_lblTitle.Size = new System.Drawing.Size(495, 40);
            this.PassPanel_lblTitle.TabIndex = 0;
            this.PassPanel_lblTitle.Text = "パスワード書換";
            // 
            // PassPanel_lblAccess
            // 
            this.PassPanel_lblAccess.Location = new System.Drawing.Point(10, 73);
            this.PassPanel_lblAccess.Name = "PassPanel_lblAccess";
            this.PassPanel_lblAccess.Size = new System.Drawing.Size(150, 20);
            this.PassPanel_lblAccess.TabIndex = 1;
            this.PassPanel_lblAccess.Text = "ｱｸｾｽﾊﾟｽﾜｰﾄﾞ";
            // 
            // PassPanel_textAccess
            // 
            this.PassPanel_textAccess.Location = new System.Drawing.Point(165, 70);
            this.PassPanel_textAccess.Name = "PassPanel_textAccess";
            this.PassPanel_textAccess.Size = new System.Drawing.Size(110, 23);
            this.PassPanel_textAccess.MaxLength = 8;
            this.PassPanel_textAccess.TabIndex = 2;
            this.PassPanel_textAccess.Text = "";
            // 
            // PassPanel_lblKill
            // 
            this.PassPanel_lblKill.Location = new System.Drawing.Point(10, 108);
            this.PassPanel_lblKill.Name = "PassPanel_lblKill";
            this.PassPanel_lblKill.Size = new System.Drawing.Size(150, 20);
            this.PassPanel_lblKill.TabIndex = 3;
            this.PassPanel_lblKill.Text = "ｷﾙﾊﾟｽﾜｰﾄﾞ";
            // 
            // PassPanel_textKill
            // 
            this.PassPanel_textKill.Location = new System.Drawing.Point(165, 105);
            this.PassPanel_textKill.Name = "PassPanel_textKill";
            this.PassPanel_textKill.Size = new System.Drawing.Size(110, 23);
            this.PassPanel_textKill.MaxLength = 8;
            this.PassPanel_textKill.TabIndex = 4;
            this.PassPanel_textKill.Text = "";
            // 
            // PassPanel_lblPass
            // 
            this.PassPanel_lblPass.Location = new System.Drawing.Point(10, 155);
            this.PassPanel_lblPass.Name = "PassPanel_lblPass";
            this.PassPanel_lblPass.Size = new System.Drawing.Size(150, 20);
            this.PassPanel_lblPass.TabIndex = 5;
            this.PassPanel_lblPass.Text = "照合用ｱｸｾｽﾊﾟｽﾜｰﾄﾞ";
            // 
            // PassPanel_TextPass
            // 
            this.PassPanel_TextPass.Location = new System.Drawing.Point(165, 152);
            this.PassPanel_TextPass.Name = "PassPanel_TextPass";
            this.PassPanel_TextPass.Size = new System.Drawing.Size(110, 23);
            this.PassPanel_TextPass.MaxLength = 8;
            this.PassPanel_TextPass.TabIndex = 6;
            this.PassPanel_TextPass.Text = "";
            this.PassPanel_TextPass.LostFocus += new System.EventHandler(this.EpcPanel_TextPass_LostFocus);
            // 
            // PassPanel_OkButton
            // 
            this.PassPanel_OkButton.Location = new System.Drawing.Point(125, 245);
            this.PassPanel_OkButton.Name = "PassPanel_OkButton";
            this.PassPanel_OkButton.Size = new System.Drawing.Size(110, 35);
            this.PassPanel_OkButton.TabIndex = 7;
            this.PassPanel_OkButton.Text = "パスワード読込";
            this.PassPanel_OkButton.UseVisualStyleBackColor = true;
            this.PassPanel_OkButton.Click += new System.EventHandler(this.PassPanel_OkButton_Click);
            // 
            // PassPanel_CloseButton
            // 
            this.PassPanel_CloseButton.Location = new System.Drawing.Point(245, 245);
            this.PassPanel_CloseButton.Name = "PassPanel_CloseButton";
            this.PassPanel_CloseButton.Size = new System.Drawing.Size(110, 35);
            this.PassPanel_CloseButton.TabIndex = 8;
            this.PassPanel_CloseButton.Text = "閉じる";
            this.PassPanel_CloseButton.UseVisualStyleBackColor = true;
            this.PassPanel_CloseButton.Click += new System.EventHandler(this.PassPanel_CloseButton_Click);
            // 
            // PassPanel_LogButton
            // 
            this.PassPanel_LogButton.Location = new System.Drawing.Point(420, 245);
            this.PassPanel_LogButton.Name = "PassPanel_LogButton";
            this.PassPanel_LogButton.Size = new System.Drawing.Size(80, 35);
            this.PassPanel_LogButton.TabIndex = 9;
            this.PassPanel_LogButton.Text = "ログ";
            this.PassPanel_LogButton.UseVisualStyleBackColor = true;
            this.PassPanel_LogButton.Click += new System.EventHandler(this.EpcPanel_LogButton_Click);
            // 
            // LockPanel_lblTitle
            // 
            this.LockPanel_lblTitle.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LockPanel_lblTitle.Location = new System.Drawing.Point(10, 10);
            this.LockPanel_lblTitle.Name = "LockPanel_lblTitle";
            this.LockPanel_lblTitle.Size = new System.Drawing.Size(475, 40);
            this.LockPanel_lblTitle.TabIndex = 0;
            this.LockPanel_lblTitle.Text = "ロック";
            // 
            // LockPanel_lblMB
            // 
            this.LockPanel_lblMB.Location = new System.Drawing.Point(10, 68);
            this.LockPanel_lblMB.Name = "LockPanel_lblMB";
            this.LockPanel_lblMB.Size = new System.Drawing.Size(90, 20);
            this.LockPanel_lblMB.TabIndex = 1;
            this.LockPanel_lblMB.Text = "対象ﾒﾓﾘ";
            // 
            // LockPanel_cmbMB
            // 
            this.LockPanel_cmbMB.Location = new System.Drawing.Point(105, 65);
            this.LockPanel_cmbMB.Name = "LockPanel_cmbMB";
            this.LockPanel_cmbMB.Size = new System.Drawing.Size(160, 23);
            this.LockPanel_cmbMB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LockPanel_cmbMB.Items.AddRange(new object[] {
            "キルパスワード",
            "アクセスパスワード",
            "EPC",
            "TID",
            "ユーザメモリ"});
            this.LockPanel_cmbMB.TabIndex = 2;
            // 
            // LockPanel_lblAction
            // 
            this.LockPanel_lblAction.Location = new System.Drawing.Point(10, 103);
            this.LockPanel_lblAction.Name = "LockPanel_lblAction";
            this.LockPanel_lblAction.Size = new System.Drawing.Size(90, 20);
            this.LockPanel_lblAction.TabIndex = 3;
            this.LockPanel_lblAction.Text = "操作";
            // 
            // LockPanel_cmbAction
            // 
            this.LockPanel_cmbAction.Location = new System.Drawing.Point(105, 100);
            this.LockPanel_cmbAction.Name = "LockPanel_cmbAction";
            this.LockPanel_cmbAction.Size = new System.Drawing.Size(160, 23);
            this.LockPanel_cmbAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LockPanel_cmbAction.Items.AddRange(new object[] {
            "アンロック",
            "ロック",
            "パーマアンロック",
            "パーマロック"});
            this.LockPanel_cmbAction.TabIndex = 4;
            // 
            // LockPanel_pictureBox
            // 
            this.LockPanel_pictureBox.Location = new System.Drawing.Point(300, 60);
            this.LockPanel_pictureBox.Name = "LockPanel_pictureBox";
            this.LockPanel_pictureBox.Size = new System.Drawing.Size(64, 64);
            this.LockPanel_pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LockPanel_pictureBox.TabStop = false;
            this.LockPanel_pictureBox.TabIndex = 5;
            // 
            // LockPanel_VerifyButton
            // 
            this.LockPanel_VerifyButton.Location = new System.Drawing.Point(380, 75);
            this.LockPanel_VerifyButton.Name = "LockPanel_VerifyButton";
            this.LockPanel_VerifyButton.Size = new System.Drawing.Size(80, 35);
            this.LockPanel_VerifyButton.TabIndex = 6;
            this.LockPanel_VerifyButton.Text = "確認";
            this.LockPanel_VerifyButton.UseVisualStyleBackColor = true;
            this.LockPanel_VerifyButton.Click += new System.EventHandler(this.LockPanel_VerifyButton_Click);
            // 
            // LockPanel_lblPass
            // 
            this.LockPanel_lblPass.Location = new System.Drawing.Point(10, 155);
            this.LockPanel_lblPass.Name = "LockPanel_lblPass";
            this.LockPanel_lblPass.Size = new System.Drawing.Size(110, 20);
            this.LockPanel_lblPass.TabIndex = 7;
            this.LockPanel_lblPass.Text = "ｱｸｾｽﾊﾟｽﾜｰﾄﾞ";
            // 
            // LockPanel_TextPass
            // 
            this.LockPanel_TextPass.Location = new System.Drawing.Point(125, 152);
            this.LockPanel_TextPass.Name = "LockPanel_TextPass";
            this.LockPanel_TextPass.Size = new System.Drawing.Size(110, 23);
            this.LockPanel_TextPass.MaxLength = 8;
            this.LockPanel_TextPass.TabIndex = 8;
            this.LockPanel_TextPass.Text = "";
            this.LockPanel_TextPass.LostFocus += new System.EventHandler(this.EpcPanel_TextPass_LostFocus);
            // 
            // LockPanel_OkButton
            // 
            this.LockPanel_OkButton.Location = new System.Drawing.Point(115, 245);
            this.LockPanel_OkButton.Name = "LockPanel_OkButton";
            this.LockPanel_OkButton.Size = new System.Drawing.Size(110, 35);
            this.LockPanel_OkButton.TabIndex = 9;
            this.LockPanel_OkButton.Text = "実行";
            this.LockPanel_OkButton.UseVisualStyleBackColor = true;
            this.LockPanel_OkButton.Click += new System.EventHandler(this.LockPanel_OkButton_Click);
            // 
            // LockPanel_CloseButton
            // 
            this.LockPanel_CloseButton.Location = new System.Drawing.Point(235, 245);
            this.LockPanel_CloseButton.Name = "LockPanel_CloseButton";
            this.LockPanel_CloseButton.Size = new System.Drawing.Size(110, 35);
            this.LockPanel_CloseButton.TabIndex = 10;
            this.LockPanel_CloseButton.Text = "閉じる";
            this.LockPanel_CloseButton.UseVisualStyleBackColor = true;
            this.LockPanel_CloseButton.Click += new System.EventHandler(this.PassPanel_CloseButton_Click);
            // 
            // LockPanel_LogButton
            // 
            this.LockPanel_LogButton.Location = new System.Drawing.Point(405, 245);
            this.LockPanel_LogButton.Name = "LockPanel_LogButton";
            this.LockPanel_LogButton.Size = new System.Drawing.Size(80, 35);
            this.LockPanel_LogButton.TabIndex = 11;
            this.LockPanel_LogButton.Text = "ログ";
            this.LockPanel_LogButton.UseVisualStyleBackColor = true;
            this.LockPanel_LogButton.Click += new System.EventHandler(this.EpcPanel_LogButton_Click);
            // 
            // KillPanel_lblTitle
            // 
            this.KillPanel_lblTitle.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.KillPanel_lblTitle.Location = new System.Drawing.Point(10, 10);
            this.KillPanel_lblTitle.Name = "KillPanel_lblTitle";
            this.KillPanel_lblTitle.Size = new System.Drawing.Size(495, 40);
            this.KillPanel_lblTitle.TabIndex = 0;
            this.KillPanel_lblTitle.Text = "キル";
            // 
            // KillPanel_lblKill
            // 
            this.KillPanel_lblKill.Location = new System.Drawing.Point(10, 73);
            this.KillPanel_lblKill.Name = "KillPanel_lblKill";
            this.KillPanel_lblKill.Size = new System.Drawing.Size(110, 20);
            this.KillPanel_lblKill.TabIndex = 1;
            this.KillPanel_lblKill.Text = "ｷﾙﾊﾟｽﾜｰﾄﾞ";
            // 
            // KillPanel_TextKill
            // 
            this.KillPanel_TextKill.Location = new System.Drawing.Point(125, 70);
            this.KillPanel_TextKill.Name = "KillPanel_TextKill";
            this.KillPanel_TextKill.Size = new System.Drawing.Size(110, 23);
            this.KillPanel_TextKill.MaxLength = 8;
            this.KillPanel_TextKill.TabIndex = 2;
            this.KillPanel_TextKill.Text = "00000000";
            this.KillPanel_TextKill.LostFocus += new System.EventHandler(this.KillPanel_TextKill_LostFocus);
            // 
            // KillPanel_lblPass
            // 
            this.KillPanel_lblPass.Location = new System.Drawing.Point(10, 155);
            this.KillPanel_lblPass.Name = "KillPanel_lblPass";
            this.KillPanel_lblPass.Size = new System.Drawing.Size(110, 20);
            this.KillPanel_lblPass.TabIndex = 3;
            this.KillPanel_lblPass.Text = "ｱｸｾｽﾊﾟｽﾜｰﾄﾞ";
            // 
            // KillPanel_TextPass
            // 
            this.KillPanel_TextPass.Location = new System.Drawing.Point(125, 152);
            this.KillPanel_TextPass.Name = "KillPanel_TextPass";
            this.KillPanel_TextPass.Size = new System.Drawing.Size(110, 23);
            this.KillPanel_TextPass.MaxLength = 8;
            this.KillPanel_TextPass.TabIndex = 4;
            this.KillPanel_TextPass.Text = "";
            this.KillPanel_TextPass.LostFocus += new System.EventHandler(this.EpcPanel_TextPass_LostFocus);
            // 
            // KillPanel_OkButton
            // 
            this.KillPanel_OkButton.Location = new System.Drawing.Point(125, 245);
            this.KillPanel_OkButton.Name = "KillPanel_OkButton";
            this.KillPanel_OkButton.Size = new System.Drawing.Size(110, 35);
            this.KillPanel_OkButton.TabIndex = 5;
            this.KillPanel_OkButton.Text = "実行";
            this.KillPanel_OkButton.UseVisualStyleBackColor = true;
            this.KillPanel_OkButton.Click += new System.EventHandler(this.KillPanel_OkButton_Click);
            // 
            // KillPanel_CloseButton
            // 
            this.KillPanel_CloseButton.Location = new System.Drawing.Point(245, 245);
            this.KillPanel_CloseButton.Name = "KillPanel_CloseButton";
            this.KillPanel_CloseButton.Size = new System.Drawing.Size(110, 35);
            this.KillPanel_CloseButton.TabIndex = 6;
            this.KillPanel_CloseButton.Text = "閉じる";
            this.KillPanel_CloseButton.UseVisualStyleBackColor = true;
            this.KillPanel_CloseButton.Click += new System.EventHandler(this.PassPanel_CloseButton_Click);
            // 
            // KillPanel_LogButton
            // 
            this.KillPanel_LogButton.Location = new System.Drawing.Point(420, 245);
            this.KillPanel_LogButton.Name = "KillPanel_LogButton";
            this.KillPanel_LogButton.Size = new System.Drawing.Size(80, 35);
            this.KillPanel_LogButton.TabIndex = 7;
            this.KillPanel_LogButton.Text = "ログ";
            this.KillPanel_LogButton.UseVisualStyleBackColor = true;
            this.KillPanel_LogButton.Click += new System.EventHandler(this.EpcPanel_LogButton_Click);
            // 
            // OthersPanel_lblTitle
            // 
            this.OthersPanel_lblTitle.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OthersPanel_lblTitle.Location = new System.Drawing.Point(10, 10);
            this.OthersPanel_lblTitle.Name = "OthersPanel_lblTitle";
            this.OthersPanel_lblTitle.Size = new System.Drawing.Size(495, 25);
            this.OthersPanel_lblTitle.TabIndex = 0;
            this.OthersPanel_lblTitle.Text = "その他設定";
            // 
            // OthersPanel_lblRead
            // 
            this.OthersPanel_lblRead.Location = new System.Drawing.Point(10, 45);
            this.OthersPanel_lblRead.Name = "OthersPanel_lblRead";
            this.OthersPanel_lblRead.Size = new System.Drawing.Size(200, 20);
            this.OthersPanel_lblRead.TabIndex = 1;
            this.OthersPanel_lblRead.Text = "読取設定";
            // 
            // OthersPanel_lblSens
            // 
            this.OthersPanel_lblSens.Location = new System.Drawing.Point(25, 73);
            this.OthersPanel_lblSens.Name = "OthersPanel_lblSens";
            this.OthersPanel_lblSens.Size = new System.Drawing.Size(180, 20);
            this.OthersPanel_lblSens.TabIndex = 2;
            this.OthersPanel_lblSens.Text = "受信感度ﾌｨﾙﾀ(dBm)";
            // 
            // OthersPanel_TextSens
            // 
            this.OthersPanel_TextSens.Location = new System.Drawing.Point(210, 70);
            this.OthersPanel_TextSens.Name = "OthersPanel_TextSens";
            this.OthersPanel_TextSens.Size = new System.Drawing.Size(80, 23);
            this.OthersPanel_TextSens.TabIndex = 3;
            this.OthersPanel_TextSens.Text = "";
            this.OthersPanel_TextSens.LostFocus += new System.EventHandler(this.OthersPanel_TextSens_LostFocus);
            // 
            // OthersPanel_lblDwel
            // 
            this.OthersPanel_lblDwel.Location = new System.Drawing.Point(25, 103);
            this.OthersPanel_lblDwel.Name = "OthersPanel_lblDwel";
            this.OthersPanel_lblDwel.Size = new System.Drawing.Size(180, 20);
            this.OthersPanel_lblDwel.TabIndex = 4;
            this.OthersPanel_lblDwel.Text = "ﾄﾞｳｪﾙﾀｲﾑ(ms)";
            // 
            // OthersPanel_TextDwel
            // 
            this.OthersPanel_TextDwel.Location = new System.Drawing.Point(210, 100);
            this.OthersPanel_TextDwel.Name = "OthersPanel_TextDwel";
            this.OthersPanel_TextDwel.Size = new System.Drawing.Size(80, 23);
            this.OthersPanel_TextDwel.TabIndex = 5;
            this.OthersPanel_TextDwel.Text = "";
            this.OthersPanel_TextDwel.LostFocus += new System.EventHandler(this.OthersPanel_TextDwel_LostFocus);
            // 
            // OthersPanel_lblPopu
            // 
            this.OthersPanel_lblPopu.Location = new System.Drawing.Point(25, 133);
            this.OthersPanel_lblPopu.Name = "OthersPanel_lblPopu";
            this.OthersPanel_lblPopu.Size = new System.Drawing.Size(180, 20);
            this.OthersPanel_lblPopu.TabIndex = 6;
            this.OthersPanel_lblPopu.Text = "ﾀｸﾞ数見込み";
            // 
            // OthersPanel_TextPopu
            // 
            this.OthersPanel_TextPopu.Location = new System.Drawing.Point(210, 130);
            this.OthersPanel_TextPopu.Name = "OthersPanel_TextPopu";
            this.OthersPanel_TextPopu.Size = new System.Drawing.Size(80, 23);
            this.OthersPanel_TextPopu.TabIndex = 7;
            this.OthersPanel_TextPopu.Text = "";
            this.OthersPanel_TextPopu.LostFocus += new System.EventHandler(this.OthersPanel_TextPopu_LostFocus);
            // 
            // OthersPanel_lblMargin
            // 
            this.OthersPanel_lblMargin.Location = new System.Drawing.Point(10, 170);
            this.OthersPanel_lblMargin.Name = "OthersPanel_lblMargin";
            this.OthersPanel_lblMargin.Size = new System.Drawing.Size(200, 20);
            this.OthersPanel_lblMargin.TabIndex = 8;
            this.OthersPanel_lblMargin.Text = "ﾏｰｼﾞﾝ測定";
            // 
            // OthersPanel_lblMarginStart
            // 
            this.OthersPanel_lblMarginStart.Location = new System.Drawing.Point(25, 198);
            this.OthersPanel_lblMarginStart.Name = "OthersPanel_lblMarginStart";
            this.OthersPanel_lblMarginStart.Size = new System.Drawing.Size(180, 20);
            this.OthersPanel_lblMarginStart.TabIndex = 9;
            this.OthersPanel_lblMarginStart.Text = "開始出力";
            // 
            // OthersPanel_cmbMarginStart
            // 
            this.OthersPanel_cmbMarginStart.Location = new System.Drawing.Point(210, 195);
            this.OthersPanel_cmbMarginStart.Name = "OthersPanel_cmbMarginStart";
            this.OthersPanel_cmbMarginStart.Size = new System.Drawing.Size(110, 23);
            this.OthersPanel_cmbMarginStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OthersPanel_cmbMarginStart.TabIndex = 10;
            this.OthersPanel_cmbMarginStart.SelectedIndexChanged += new System.EventHandler(this.OthersPanel_cmbMarginStart_SelectedIndexChanged);
            // 
            // OthersPanel_lblMarginStep
            // 
            this.OthersPanel_lblMarginStep.Location = new System.Drawing.Point(25, 228);
            this.OthersPanel_lblMarginStep.Name = "OthersPanel_lblMarginStep";
            this.OthersPanel_lblMarginStep.Size = new System.Drawing.Size(180, 20);
            this.OthersPanel_lblMarginStep.TabIndex = 11;
            this.OthersPanel_lblMarginStep.Text = "ｽﾃｯﾌﾟ";
            // 
            // OthersPanel_cmbMarginStep
            // 
            this.OthersPanel_cmbMarginStep.Location = new System.Drawing.Point(210, 225);
            this.OthersPanel_cmbMarginStep.Name = "OthersPanel_cmbMarginStep";
            this.OthersPanel_cmbMarginStep.Size = new System.Drawing.Size(110, 23);
            this.OthersPanel_cmbMarginStep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OthersPanel_cmbMarginStep.Items.AddRange(new object[] {
            "0.5 dB",
            "1.0 dB",
            "1.5 dB",
            "2.0 dB"});
            this.OthersPanel_cmbMarginStep.TabIndex = 12;
            this.OthersPanel_cmbMarginStep.SelectedIndexChanged += new System.EventHandler(this.OthersPanel_cmbMarginStep_SelectedIndexChanged);
            // 
            // OthersPanel_CloseButton
            // 
            this.OthersPanel_CloseButton.Location = new System.Drawing.Point(395, 255);
            this.OthersPanel_CloseButton.Name = "OthersPanel_CloseButton";
            this.OthersPanel_CloseButton.Size = new System.Drawing.Size(110, 35);
            this.OthersPanel_CloseButton.TabIndex = 13;
            this.OthersPanel_CloseButton.Text = "閉じる";
            this.OthersPanel_CloseButton.UseVisualStyleBackColor = true;
            this.OthersPanel_CloseButton.Click += new System.EventHandler(this.PassPanel_CloseButton_Click);
            // 
            // SensorTag_label
            // 
            this.SensorTag_label.Location = new System.Drawing.Point(10, 10);
            this.SensorTag_label.Name = "SensorTag_label";
            this.SensorTag_label.Size = new System.Drawing.Size(495, 275);
            this.SensorTag_label.TabIndex = 0;
            this.SensorTag_label.Text = "ｾﾝｻﾀｸﾞ";
            // 
            // ReadPanel_lblTitle
            // 
            this.ReadPanel_lblTitle.Font = new System.Drawing.Font("メイリオ", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ReadPanel_lblTitle.Location = new System.Drawing.Point(10, 10);
            this.ReadPanel_lblTitle.Name = "ReadPanel_lblTitle";
            this.ReadPanel_lblTitle.Size = new System.Drawing.Size(495, 40);
            this.ReadPanel_lblTitle.TabIndex = 0;
            this.ReadPanel_lblTitle.Text = "メモリ読取中...";
            // 
            // ReadPanel_lblResut
            // 
            this.ReadPanel_lblResut.Location = new System.Drawing.Point(10, 60);
            this.ReadPanel_lblResut.Name = "ReadPanel_lblResut";
            this.ReadPanel_lblResut.Size = new System.Drawing.Size(495, 150);
            this.ReadPanel_lblResut.TabIndex = 1;
            this.ReadPanel_lblResut.Text = "";
            // 
            // ReadPanel_ContinueButton
            // 
            this.ReadPanel_ContinueButton.Location = new System.Drawing.Point(125, 245);
            this.ReadPanel_ContinueButton.Name = "ReadPanel_ContinueButton";
            this.ReadPanel_ContinueButton.Size = new System.Drawing.Size(110, 35);
            this.ReadPanel_ContinueButton.TabIndex = 2;
            this.ReadPanel_ContinueButton.Text = "Continue";
            this.ReadPanel_ContinueButton.UseVisualStyleBackColor = true;
            this.ReadPanel_ContinueButton.Click += new System.EventHandler(this.ReadPanel_ContinueButton_Click);
            // 
            // ReadPanel_CloseButton
            // 
            this.ReadPanel_CloseButton.Location = new System.Drawing.Point(245, 245);
            this.ReadPanel_CloseButton.Name = "ReadPanel_CloseButton";
            this.ReadPanel_CloseButton.Size = new System.Drawing.Size(110, 35);
            this.ReadPanel_CloseButton.TabIndex = 3;
            this.ReadPanel_CloseButton.Text = "閉じる";
            this.ReadPanel_CloseButton.UseVisualStyleBackColor = true;
            this.ReadPanel_CloseButton.Click += new System.EventHandler(this.ReadPanel_CloseButton_Click);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenu1_one_epc_copy,
            this.contextMenu2_all_epc_copy,
            this.contextMenu3_epc_change,
            this.contextMenu4_usermemory_change,
            this.contextMenu5_pass_change,
            this.contextMenu6_lock_change,
            this.contextMenu7_kill_change});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(270, 158);
            this.contextMenu.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextMenu_Closed);
            // 
            // contextMenu1_one_epc_copy
            // 
            this.contextMenu1_one_epc_copy.Name = "contextMenu1_one_epc_copy";
            this.contextMenu1_one_epc_copy.Size = new System.Drawing.Size(269, 22);
            this.contextMenu1_one_epc_copy.Text = "選択したRFタグの情報をコピー";
            this.contextMenu1_one_epc_copy.Click += new System.EventHandler(this.contextMenu1_one_epc_copy_Click);
            // 
            // contextMenu2_all_epc_copy
            // 
            this.contextMenu2_all_epc_copy.Name = "contextMenu2_all_epc_copy";
            this.contextMenu2_all_epc_copy.Size = new System.Drawing.Size(269, 22);
            this.contextMenu2_all_epc_copy.Text = "全てのRFタグの情報をコピー";
            this.contextMenu2_all_epc_copy.Click += new System.EventHandler(this.contextMenu2_all_epc_copy_Click);
            // 
            // contextMenu3_epc_change
            // 
            this.contextMenu3_epc_change.Name = "contextMenu3_epc_change";
            this.contextMenu3_epc_change.Size = new System.Drawing.Size(269, 22);
            this.contextMenu3_epc_change.Text = "EPC書換";
            this.contextMenu3_epc_change.Click += new System.EventHandler(this.contextMenu3_epc_change_Click);
            // 
            // contextMenu4_usermemory_change
            // 
            this.contextMenu4_usermemory_change.Name = "contextMenu4_usermemory_change";
            this.contextMenu4_usermemory_change.Size = new System.Drawing.Size(269, 22);
            this.contextMenu4_usermemory_change.Text = "ﾕｰｻﾞﾒﾓﾘ読書き";
            this.contextMenu4_usermemory_change.Click += new System.EventHandler(this.contextMenu4_usermemory_change_Click);
            // 
            // contextMenu5_pass_change
            // 
            this.contextMenu5_pass_change.Name = "contextMenu5_pass_change";
            this.contextMenu5_pass_change.Size = new System.Drawing.Size(269, 22);
            this.contextMenu5_pass_change.Text = "パスワード書換";
            this.contextMenu5_pass_change.Click += new System.EventHandler(this.contextMenu5_pass_change_Click);
            // 
            // contextMenu6_lock_change
            // 
            this.contextMenu6_lock_change.Name = "contextMenu6_lock_change";
            this.contextMenu6_lock_change.Size = new System.Drawing.Size(269, 22);
            this.contextMenu6_lock_change.Text = "ロック";
            this.contextMenu6_lock_change.Click += new System.EventHandler(this.contextMenu6_lock_change_Click);
            // 
            // contextMenu7_kill_change
            // 
            this.contextMenu7_kill_change.Name = "contextMenu7_kill_change";
            this.contextMenu7_kill_change.Size = new System.Drawing.Size(269, 22);
            this.contextMenu7_kill_change.Text = "キル";
            this.contextMenu7_kill_change.Click += new System.EventHandler(this.contextMenu7_kill_change_Click);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1300, 680);
            this.Controls.Add(this.EpcPanel);
            this.Controls.Add(this.UserPanel);
            this.Controls.Add(this.PassPanel);
            this.Controls.Add(this.LockPanel);
            this.Controls.Add(this.KillPanel);
            this.Controls.Add(this.OthersPanel);
            this.Controls.Add(this.SensorTag_panel);
            this.Controls.Add(this.ReadPanel);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.lblTest);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.expandButton);
            this.Controls.Add(this.SetPanel);
            this.Controls.Add(this.lblTotalReadsTxt);
            this.Controls.Add(this.lblActiveReads);
            this.Controls.Add(this.lbl_ERROR);
            this.Controls.Add(this.lblTotalSeconds);
            this.Controls.Add(this.pictureBox1);
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.contextMenu.ResumeLayout(false);
            this.EpcPanel.ResumeLayout(false);
            this.EpcPanel.PerformLayout();
            this.UserPanel.ResumeLayout(false);
            this.UserPanel.PerformLayout();
            this.PassPanel.ResumeLayout(false);
            this.PassPanel.PerformLayout();
            this.LockPanel.ResumeLayout(false);
            this.LockPanel.PerformLayout();
            this.KillPanel.ResumeLayout(false);
            this.KillPanel.PerformLayout();
            this.OthersPanel.ResumeLayout(false);
            this.OthersPanel.PerformLayout();
            this.SensorTag_panel.ResumeLayout(false);
            this.SensorTag_panel.PerformLayout();
            this.ReadPanel.ResumeLayout(false);
            this.ReadPanel.PerformLayout();
            this.SetPanel.ResumeLayout(false);
            this.SetPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LockPanel_pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private int read_ini(string p_section, string p_key, int p_min, int p_max, int p_default)
        {
            string txt = ini[p_section, p_key];
            if (txt == "")
            {
                Log_WriteLine("read_ini() ERROR: " + p_key + " does not exist.");
                ini[p_section, p_key] = p_default.ToString();
                return p_default;
            }
            int value;
            try
            {
                value = int.Parse(txt);
            }
            catch (Exception)
            {
                Log_WriteLine("read_ini() ERROR: " + p_key + " has invalid value:" + txt + "(not integer)");
                ini[p_section, p_key] = p_default.ToString();
                return p_default;
            }
            if (value < p_min || value > p_max)
            {
                Log_WriteLine("read_ini() ERROR: " + p_key + " has invalid value:" + txt + "(min:" + p_min + ", max:" + p_max + ") Use default:" + p_default);
                ini[p_section, p_key] = p_default.ToString();
                return p_default;
            }
            if (p_key == "g_usr_bytes" && value != 2 && value != 4 && value != 8 && value != 16 && value != 32 && value != 64 && value != 128)
            {
                Log_WriteLine("read_ini() ERROR: " + p_key + " has invalid value:" + txt + " Use default:" + p_default);
                ini[p_section, p_key] = p_default.ToString();
                return p_default;
            }
            if (p_key == "read_mode"  && (value!=0 && value!=1 && value!=2 && value!=3 && value!=5 && value!=1000))
            {
                Log_WriteLine("read_ini() ERROR: " + p_key + " has invalid value:" + txt + " Use default:" + p_default);
                ini[p_section, p_key] = p_default.ToString();
                return p_default;
            }
            Log_WriteLine("read_ini() OK: " + p_key + "=" + txt);
            return value;
        }
        private string read_ini(string p_section, string p_key)
        {
            string txt = ini[p_section, p_key];
            Log_WriteLine("read_ini()   : " + p_key + "=" + txt);
            return txt;
        }
        private void SetPanel_RadioInv_enable()
        {
            No.Text = "No";
            No.Width = 51;

            Channel.Text = "ﾁｬﾈﾙID";
            Channel.Width = 80;

            rssiBar.Width = 80;

            UserMemory.Text = g_ReadCntHistory_Text;
            UserMemory.Width = 415;
            TID.Width = 0;
            APassword.Width = 0;
            KPassword.Width = 0;
            Comment.Width = 0;

            rssi.Width = 80;
            Antenna.Text = "ｱﾝﾃﾅID";
            Antenna.Width = 80;
            change_max_port_num();
        }
        private void SetPanel_RadioMem_enable()
        {
            No.Text = "No";
            No.Width = 51;

            Channel.Text = "ﾁｬﾈﾙID";
            Channel.Width = 80;

            rssiBar.Width = 80;

            UserMemory.Text = "ﾕｰｻﾞﾒﾓﾘ";
            UserMemory.Width = 160;
            TID.Width = 160;
            APassword.Width = 105;
            KPassword.Width = 100;
            Comment.Width = 150;

            rssi.Width = 80;
            Antenna.Text = "ｱﾝﾃﾅID";
            Antenna.Width = 80;
            change_max_port_num();
        }

        private void SetPanel_RadioMargin_enable()
        {
            No.Text = "No";
            No.Width = 51;
            Channel.Text = "ﾁｬﾈﾙID";
            Channel.Width = 0;

            rssiBar.Width = 80;

            change_MarginTest_Text();
            UserMemory.Text = g_MarginTest_Text;
            UserMemory.Width = 500;
            TID.Width = 0;
            APassword.Width = 0;
            KPassword.Width = 0;
            Comment.Width = 0;

            rssi.Width = 80;
            Antenna.Text = "ｱﾝﾃﾅID";
            Antenna.Width = 80;
            SetPanel_cmbReadSec.SelectedIndex = 0;
            SetPanel_cmbCycle.SelectedIndex = 0;
            change_max_port_num();
        }

        private void SetPanel_RadioDirection_enable()
        {
            No.Text = "状態";
            No.Width = 120;

            Channel.Text = "[1C|1B|1A][2A|2B|2C]";
            Channel.Width = 200;

            rssiBar.Width = 0;

            UserMemory.Text = g_ReadCntHistory_Text;
            UserMemory.Width = 415;
            TID.Width = 0;
            APassword.Width = 0;
            KPassword.Width = 0;
            Comment.Width = 0;

            rssi.Width = 0;
            Antenna.Text = "ｱﾝﾃﾅ";
            Antenna.Width = 60;
            change_max_port_num();
        }
        private void SetPanel_Radio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (SetPanel_RadioInv.Checked)
            {
                if (g_readstatus == 1)
                {
                    SetPanel_RadioInv_enable();
                }
                g_read_mode_0inv_1mem = 0;
                g_read_target_label = "（ｲﾝﾍﾞﾝﾄﾘ実行）";
                g_Access_0r1e2t3u4i = 4;
                if (g_readstatus == 1 && (g_UseLlrp_flg == false)) startInventory(1);
                if (g_readstatus == 1 && (g_UseLlrp_flg == true)) LlrpClient.deleteAccessSpec();
            }
            else if (SetPanel_RadioMem.Checked)
            {
                if (g_readstatus == 1)
                {
                    SetPanel_RadioMem_enable();
                }
                g_read_mode_0inv_1mem = 1;
                if (g_readstatus == 1 && (g_UseLlrp_flg == false)) stopInventory();
            }
            else if (SetPanel_RadioMargin.Checked)
            {
                if (g_readstatus == 1)
                {
                    SetPanel_RadioMargin_enable();
                }
                g_read_mode_0inv_1mem = 2;
            }
            ini["OTHERS", "read_mode_0inv_1mem"] = g_read_mode_0inv_1mem.ToString();
            Log_WriteLine("SetPanel_Radio_CheckedChanged() g_read_mode_0inv_1mem: " + g_read_mode_0inv_1mem);
        }

        private void expandButton_Click(object sender, System.EventArgs e)
        {
            if (g_listView1_expand_flg == 0)
            {
                expandButton.Text = "《";
                expandButton.Location = new System.Drawing.Point(1251, 350);
                listView1.Size = new System.Drawing.Size(1231, 546);
                SetPanel.Visible = false;
                g_listView1_expand_flg = 1;
            }
            else
            {
                SetPanel.Visible = true;
                expandButton.Text = "》";
                expandButton.Location = new System.Drawing.Point(881, 350);
                listView1.Size = new System.Drawing.Size(861, 546);
                g_listView1_expand_flg = 0;
            }
        }
        private void SetPanel_TextIpAddress_DoubleClick(object sender, System.EventArgs e)
        {
            string[] pn = SerialPort.GetPortNames();
            SetPanel_cmbIp.Items.Clear();
            SetPanel_cmbIp.Items.Add(SetPanel_TextIpAddress.Text);
            SetPanel_cmbIp.SelectedIndex = 0;
            for (int i = 0; i < pn.Length; i++) SetPanel_cmbIp.Items.Add(pn[i]);
            SetPanel_cmbIp.Visible = true;
        }
        private void SetPanel_cmbIp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (SetPanel_cmbIp.SelectedIndex != 0)
            {
                SetPanel_TextIpAddress.Text = SetPanel_cmbIp.Text;
                SetPanel_cmbIp.Visible = false;
                SetPanel_TextIpAddress_LostFocus_sub();
            }

        }
        private void SetPanel_btnOthers_Click(object sender, System.EventArgs e)
        {
            OthersPanel.Visible = true;
            startButton.Enabled = false;
            stopButton.Enabled = false;
            SetPanel.Enabled = false;
        }
        public int read_ini_int(string p_file, string p_key, int p_min, int p_max, int p_default)
        {
            try
            {
                string content = System.IO.File.ReadAllText(p_file + ".ini");
                string[] lines = content.Split('\n');
                string txt = "";
                for (int i = 0; i < lines.Length; i++)
                {
                    if (lines[i].StartsWith(p_key + "="))
                    {
                        txt = lines[i].Substring((p_key + "=").Length);
                        break;
                    }
                }
                if (txt != "")
                {
                    int value = int.Parse(txt);
                    if (value < p_min || value > p_max)
                    {
                        Log_WriteLine("★★★ ERROR: read_ini_int() " + p_key + "'s value is out of range: " + txt);
                        return p_default;
                    }
                    Log_WriteLine("read_ini_int() success. " + p_file + " " + p_key + "=" + value);
                    return value;
                }
                Log_WriteLine("read_ini_int() " + p_key + " doesn't exist. use default: " + p_default);
                return p_default;
            }
            catch
            {
                Log_WriteLine("read_ini_int() " + p_key + " file not found:" + p_file + ".ini use default: " + p_default);
                return p_default;
            }
        }

        private bool write_ini_str(string p_file, string p_key, string p_value)
        {
            try
            {
                string content = "";
                if (System.IO.File.Exists(p_file + ".ini"))
                {
                    content = System.IO.File.ReadAllText(p_file + ".ini", System.Text.Encoding.UTF8);
                }
                string[] lines = content.Split('\n');
                bool foundFlg = false;
                for (int i = 0; i < lines.Length; i++)
                {
                    if (lines[i].StartsWith(p_key + "="))
                    {
                        lines[i] = p_key + "=" + p_value;
                        foundFlg = true;
                    }
                }
                string newContent = string.Join("\n", lines);
                if (foundFlg == false)
                {
                    if (newContent == "")
                    {
                        newContent = newContent + p_key + "=" + p_value;
                    }
                    else
                    {
                        newContent = newContent + "\n" + p_key + "=" + p_value;
                    }
                }
                System.IO.File.WriteAllText(p_file + ".ini", newContent);
                Log_WriteLine("write_ini_str() OK: " + p_key + "=" + p_value);
                return true;
            }
            catch (Exception ex)
            {
                Log_WriteLine("★★★ ERROR: write_ini_str() " + p_key + "=" + p_value + " ex=" + ex.Message);
                return false;
            }
        }

        private bool change_module_bps(int bps)
        {
            int rt = http_get("/reader/module/085setoemdata?address=164&data=" + bps + "&secret=WARNING");
            if (rt == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

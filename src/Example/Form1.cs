/*
 * Sets up the main window of a tag-reader tool and supplies the tick-count helpers its threads use
 * for timing. Form1_Load does the setup in a fixed order. It enforces a single running instance
 * through a named mutex, then opens a log file and a CSV file named after the executable in the
 * application directory. It then reads settings from the matching ini file, copies them into the
 * settings controls, and starts two background threads. change_g_VERSION_to_datetime reshapes the
 * dotted g_VERSION string before it reaches the window title. GetTickCount and CalcTickSpan turn
 * Environment.TickCount into a 64-bit counter that survives wrap-around, and into clamped int
 * spans; a lock guards their shared static counters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Threading;//スレッド
using System.IO.Ports;//COMポート
using System.Globalization;//System.Globalization.NumberStyles.AllowHexSpecifier
using System.IO;
using System.Media;

namespace Example
{
    /// <summary>
    /// Form1 の概要の説明です。
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        private const int MAX_TAGLIST_COUNT = 255;	// 最大TAGリスト数
        private const int MAX_MAXCNT = 99999999;
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MOVE = 0xF010;
        private const int SC_SIZE = 0xF000;
        private const int ARRAY_SIZE = 40;
        //カスタムチューニング用
        private static System.IO.TextWriter g_stream_log_sync;
        //カスタムチューニング用 終了

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        static extern int SendMessageGetTextLength(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Both public overloads bind the same user32 SendMessage export. The string overload
        /// marshals lParam as a pointer to a native string, and the int overload passes it as a
        /// plain integer.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int uMsg, int wParam, string lParam);
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int uMsg, int wParam, int lParam);
        /// <summary>
        /// SetCapture routes mouse input to the given window until ReleaseCapture is called, so
        /// each capture should be paired with a release.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SetCapture")]
        public static extern bool SetCapture(IntPtr hWnd);
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();


        //多重起動チェック用ロック
        System.Threading.Mutex g_lock_Mutex;


        // csv
        private static System.IO.TextWriter g_stream_csv_sync;

        /// <summary>
        /// Static and assigned once in Form1_Load, so every read_ini call made before that point
        /// has no file to read.
        /// </summary>
        private static IniFile ini;

        /// <summary>
        /// This and g_cnt_per_sec_subSpan stay null until the end of Form1_Load allocates three
        /// elements for each.
        /// </summary>
        private static int[] g_cnt_per_sec_subCnt;
        private static int[] g_cnt_per_sec_subSpan;

        private BufferedListView listView1;
        private System.Windows.Forms.ColumnHeader No;
        private System.Windows.Forms.ColumnHeader EPC;
        private System.Windows.Forms.ColumnHeader ReadCnt;
        private System.Windows.Forms.ColumnHeader ReadCntBar;
        private System.Windows.Forms.ColumnHeader rssi;
        private System.Windows.Forms.ColumnHeader rssiBar;
        private System.Windows.Forms.ColumnHeader Comment;
        private System.Windows.Forms.ColumnHeader UserMemory;
        private System.Windows.Forms.ColumnHeader TID;
        private System.Windows.Forms.ColumnHeader APassword;
        private System.Windows.Forms.ColumnHeader KPassword;
        private System.Windows.Forms.ColumnHeader Antenna;
        private System.Windows.Forms.ColumnHeader Channel;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.Button expandButton;
        private System.Windows.Forms.Button SetPanel_lvlUpButton;
        private System.Windows.Forms.Button SetPanel_lvlDnButton;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.Label lblTotalSeconds;
        private System.Windows.Forms.Label lblTotalReadsTxt;
        private System.Windows.Forms.Label lblActiveReads;
        private System.Windows.Forms.Label SetPanel_lblFilter;
        private System.Windows.Forms.TextBox SetPanel_TextIpAddress;
        private System.Windows.Forms.Label SetPanel_lblLevel;
        private System.Windows.Forms.ComboBox SetPanel_cmbLevel;
        private System.Windows.Forms.Label SetPanel_lblIpAddress;
        private System.Windows.Forms.Label SetPanel_lblIpAddress2;
        private System.Windows.Forms.Label SetPanel_lblChannel;
        private System.Windows.Forms.Label SetPanel_lblAntenna;
        private System.Windows.Forms.CheckBox SetPanel_chkAnt1;
        private System.Windows.Forms.CheckBox SetPanel_chkAnt2;
        private System.Windows.Forms.CheckBox SetPanel_chkAnt3;
        private System.Windows.Forms.CheckBox SetPanel_chkAnt4;
        private System.Windows.Forms.CheckBox SetPanel_chkAnt5;
        private System.Windows.Forms.CheckBox SetPanel_chkAnt6;
        private System.Windows.Forms.CheckBox SetPanel_chkPsave;
        private System.Windows.Forms.GroupBox SetPanel;
        private System.Windows.Forms.ComboBox SetPanel_cmbCycle;
        private System.Windows.Forms.Label SetPanel_lblCycle;
        private System.Windows.Forms.ComboBox SetPanel_cmbSuppress;
        private System.Windows.Forms.Label SetPanel_lblSuppress;
        private System.Windows.Forms.Label SetPanel_lblReadMode;
        private System.Windows.Forms.ComboBox SetPanel_cmbReadMode;
        private System.Windows.Forms.ComboBox SetPanel_cmbReadSec;
        private System.Windows.Forms.Label SetPanel_lblReadSec;
        private System.Windows.Forms.RadioButton SetPanel_RadioInv;
        private System.Windows.Forms.RadioButton SetPanel_RadioMem;
        private System.Windows.Forms.RadioButton UserPanel_RadioStr;
        private System.Windows.Forms.RadioButton UserPanel_RadioHex;
        private System.Windows.Forms.Panel ReadPanel;
        private System.Windows.Forms.Panel EpcPanel;
        private System.Windows.Forms.Panel UserPanel;
        private System.Windows.Forms.Label EpcPanel_haifun5;
        private System.Windows.Forms.Label EpcPanel_haifun4;
        private System.Windows.Forms.Label EpcPanel_haifun3;
        private System.Windows.Forms.Label EpcPanel_haifun2;
        private System.Windows.Forms.Label EpcPanel_haifun1;
        private System.Windows.Forms.Button ReadPanel_CloseButton;
        private System.Windows.Forms.Button ReadPanel_ContinueButton;
        private System.Windows.Forms.Button EpcPanel_CloseButton;
        private System.Windows.Forms.Button EpcPanel_OkButton;
        private System.Windows.Forms.Button UserPanel_CloseButton;
        private System.Windows.Forms.Button UserPanel_OkButton;
        private System.Windows.Forms.TextBox UserPanel_BoxStr;
        private System.Windows.Forms.TextBox UserPanel_BoxHex;
        private System.Windows.Forms.TextBox EpcPanel_Box6;
        private System.Windows.Forms.TextBox EpcPanel_Box5;
        private System.Windows.Forms.TextBox EpcPanel_Box4;
        private System.Windows.Forms.TextBox EpcPanel_Box3;
        private System.Windows.Forms.TextBox EpcPanel_Box2;
        private System.Windows.Forms.TextBox EpcPanel_Box1;
        private System.Windows.Forms.Label EpcPanel_lblAfterChange;
        private System.Windows.Forms.Label UserPanel_lblMemory;
        private System.Windows.Forms.Label ReadPanel_lblTitle;
        private System.Windows.Forms.Label ReadPanel_lblResut;
        private System.Windows.Forms.Label EpcPanel_lblTitle;
        private System.Windows.Forms.Label UserPanel_lblTitle;
        private System.Windows.Forms.Label UserPanel_lblBytes;
        private System.Windows.Forms.ComboBox UserPanel_cmbBytes;

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenu;

        private System.Windows.Forms.ToolStripMenuItem contextMenu1_one_epc_copy;
        private System.Windows.Forms.ToolStripMenuItem contextMenu2_all_epc_copy;
        private System.Windows.Forms.ToolStripMenuItem contextMenu3_epc_change;
        private System.Windows.Forms.ToolStripMenuItem contextMenu4_usermemory_change;
        private System.Windows.Forms.ToolStripMenuItem contextMenu5_pass_change;
        private System.Windows.Forms.ToolStripMenuItem contextMenu6_lock_change;
        private System.Windows.Forms.ToolStripMenuItem contextMenu7_kill_change;
        private System.Windows.Forms.ComboBox SetPanel_cmbChannel;
        private System.Windows.Forms.Label EpcPanel_CautionLabel;
        private System.Windows.Forms.TextBox SetPanel_textFilter;
        private System.Windows.Forms.Label SetPanel_lblFilter_sub;
        private System.Windows.Forms.Button SetPanel_btnFilter;
        private System.Windows.Forms.Label EpcPanel_lblPass;
        private System.Windows.Forms.TextBox EpcPanel_TextPass;
        private System.Windows.Forms.TextBox UserPanel_TextPass;
        private System.Windows.Forms.Label UserPanel_lblPass;
        private System.Windows.Forms.Label lblTest;
        private System.Windows.Forms.Panel PassPanel;
        private System.Windows.Forms.Label PassPanel_lblKill;
        private System.Windows.Forms.Label PassPanel_lblPass;
        private System.Windows.Forms.TextBox PassPanel_TextPass;
        private System.Windows.Forms.Label PassPanel_lblTitle;
        private System.Windows.Forms.Button PassPanel_CloseButton;
        private System.Windows.Forms.Button PassPanel_OkButton;
        private System.Windows.Forms.TextBox PassPanel_textKill;
        private System.Windows.Forms.TextBox PassPanel_textAccess;
        private System.Windows.Forms.Label PassPanel_lblAccess;
        private System.Windows.Forms.Panel LockPanel;
        private System.Windows.Forms.ComboBox LockPanel_cmbAction;
        private System.Windows.Forms.ComboBox LockPanel_cmbMB;
        private System.Windows.Forms.Label LockPanel_lblAction;
        private System.Windows.Forms.Label LockPanel_lblPass;
        private System.Windows.Forms.TextBox LockPanel_TextPass;
        private System.Windows.Forms.Label LockPanel_lblTitle;
        private System.Windows.Forms.Button LockPanel_CloseButton;
        private System.Windows.Forms.Button LockPanel_OkButton;
        private System.Windows.Forms.Label LockPanel_lblMB;
        private System.Windows.Forms.Button PassPanel_LogButton;
        private System.Windows.Forms.Button LockPanel_LogButton;
        private System.Windows.Forms.Button EpcPanel_LogButton;
        private System.Windows.Forms.Button UserPanel_LogButton;
        private System.Windows.Forms.Button LockPanel_VerifyButton;
        private System.Windows.Forms.PictureBox LockPanel_pictureBox;
        private System.Windows.Forms.Panel KillPanel;
        private System.Windows.Forms.Label KillPanel_lblKill;
        private System.Windows.Forms.TextBox KillPanel_TextKill;
        private System.Windows.Forms.Button KillPanel_LogButton;
        private System.Windows.Forms.Label KillPanel_lblPass;
        private System.Windows.Forms.TextBox KillPanel_TextPass;
        private System.Windows.Forms.Label KillPanel_lblTitle;
        private System.Windows.Forms.Button KillPanel_CloseButton;
        private System.Windows.Forms.Button KillPanel_OkButton;
        private System.Windows.Forms.Panel SensorTag_panel;
        private System.Windows.Forms.Label SensorTag_label;
        private System.Windows.Forms.Button SetPanel_btnOthers;
        private System.Windows.Forms.RadioButton SetPanel_RadioMargin;
        private System.Windows.Forms.ComboBox SetPanel_cmbUsr;
        private System.Windows.Forms.ComboBox SetPanel_cmbTid;
        private System.Windows.Forms.ComboBox SetPanel_cmbRsv;
        private System.Windows.Forms.ComboBox SetPanel_cmbEpc;
        private System.Windows.Forms.Label OthersPanel_lblTitle;
        private System.Windows.Forms.Button OthersPanel_CloseButton;
        private System.Windows.Forms.Label OthersPanel_lblSens;
        private System.Windows.Forms.Label OthersPanel_lblDwel;
        private System.Windows.Forms.Label OthersPanel_lblRead;
        private System.Windows.Forms.Label OthersPanel_lblPopu;
        private System.Windows.Forms.Label SetPanel_lblPass;
        private System.Windows.Forms.TextBox OthersPanel_TextSens;
        private System.Windows.Forms.TextBox OthersPanel_TextDwel;
        private System.Windows.Forms.TextBox OthersPanel_TextPopu;
        private System.Windows.Forms.TextBox SetPanel_TextPass;
        private System.Windows.Forms.Label OthersPanel_lblMargin;
        private System.Windows.Forms.Label OthersPanel_lblMarginStart;
        private System.Windows.Forms.Panel OthersPanel;
        private System.Windows.Forms.ComboBox OthersPanel_cmbMarginStep;
        private System.Windows.Forms.ComboBox OthersPanel_cmbMarginStart;
        private System.Windows.Forms.Label OthersPanel_lblMarginStep;
        private System.Windows.Forms.ComboBox SetPanel_cmbIp;
        private System.Windows.Forms.Label lbl_ERROR;
        private System.Windows.Forms.Label EpcPanel_haifun7;
        private System.Windows.Forms.Label EpcPanel_haifun6;
        private System.Windows.Forms.TextBox EpcPanel_Box8;
        private System.Windows.Forms.TextBox EpcPanel_Box7;

        /// <summary>
        /// Stays null unless a .wav file named after the executable exists beside it, so any use
        /// has to check for null first.
        /// </summary>
        private SoundPlayer g_demo_wav = null;
        /// <summary>
        /// This and g_end_datetime both start as the construction time, so a span between them is
        /// zero until one is updated.
        /// </summary>
        private DateTime g_start_datetime = DateTime.Now;
        private DateTime g_end_datetime = DateTime.Now;
        /// <summary>
        /// Starts as an empty placeholder item rather than null, so code reading the selection
        /// before any click still gets an object.
        /// </summary>
        private ListViewItem g_listView1_selected_item = new ListViewItem();
        /// <summary>
        /// Holds ten slots, and Form1_Load fills each one with a new instance. RsClass_Port runs in
        /// parallel with it, one entry per slot, starting as "".
        /// </summary>
        private RsClassDll.RsClass[] RsClass = new RsClassDll.RsClass[10];
        private int RsClass_No = 0;
        private string[] RsClass_Port = new string[10];
        /// <summary>
        /// Designer-owned container, left null here and managed by the designer code.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the controls; settings, files, mutex and threads are all created later in
        /// Form1_Load, so none of them exist between construction and Load.
        /// </summary>
        public Form1()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

        }


        //TOP画面
        private void Form1_Load(Object sender, EventArgs e)
        {
            // Pinning both the minimum and maximum to the designed size stops the user from
            // resizing the window by dragging.
            this.MinimumSize = this.Size;
            this.MaximumSize = this.Size;
            // Filling every slot up front lets later code index any of the ten readers without a
            // null check.
            for (int i = 0; i < RsClass.Length; i++)
            {
                RsClass[i] = new RsClassDll.RsClass();
                RsClass_Port[i] = "";
            }
            lblTest.Text = Form1.G_TESTID;

            //多重起動チェック
            g_lock_Mutex = new System.Threading.Mutex(false, "app6749");

            // A zero timeout tries the mutex once without blocking. It returns false when another
            // process already holds the same name, and keeping the mutex in a field keeps the lock
            // alive for the form's lifetime.
            bool has_lock = g_lock_Mutex.WaitOne(0, false);
            if (has_lock == false)
            {
                MessageBox.Show("アプリケーションは既に起動しています。");
                // Sets g_CONNECT_ERROR before closing, and the return skips the rest of Load, so a
                // second instance opens no log or CSV file.
                g_CONNECT_ERROR = 4;
                Close();
                return;
            }

            //このアプリケーションのパスを取得
            string top_path = System.AppDomain.CurrentDomain.BaseDirectory;

            // FriendlyName is the executable's file name. Cutting it at the first dot turns
            // "Example.exe" into "Example", and "My.Tool.exe" into just "My". A name with no dot
            // makes IndexOf return -1, and Substring then throws.
            string ini_file_name;
            ini_file_name = System.AppDomain.CurrentDomain.FriendlyName;
            ini_file_name = ini_file_name.Substring(0, ini_file_name.IndexOf("."));

            // The base name is already cut at its first dot, so this yields, for example, the
            // application directory plus "Example.log".
            string log_file = top_path + System.IO.Path.GetFileNameWithoutExtension(ini_file_name) + ".log";

            // Opened with append set to false, so each start overwrites the previous log. The
            // Synchronized wrapper serialises writes from the UI and background threads. AutoFlush
            // pushes each line to disk immediately, and text is encoded as Shift_JIS.
            g_stream_log_sync = System.IO.TextWriter.Synchronized(new System.IO.StreamWriter(log_file, false, System.Text.Encoding.GetEncoding("shift_jis")) { AutoFlush = true });

            // The ini, like the log and csv, lies in the application directory.
            ini = new IniFile(top_path + ini_file_name + ".ini");



            // The title label and window caption are built from g_model_name plus the ini title.
            g_app_title = read_ini("OTHERS", "app_title");
            lblTitle.Text = g_model_name + g_app_title;
            // Must run before the caption is set on the next line, because it rewrites g_VERSION
            // in place.
            change_g_VERSION_to_datetime();
            this.Text = g_model_name + g_app_title + g_VERSION;

            // Stored in tenths of a dBm, so the default of 200 means 20.0 dBm, and the 0 to 300
            // span covers 0.0 to 30.0 dBm.
            g_level_tenth_dbm = read_ini("RF", "level_tenth_dbm", 0, 300, 200);
            g_channel_index = read_ini("RF", "channel_index", 0, 13, 0);

            string wav_file = top_path + System.IO.Path.GetFileNameWithoutExtension(ini_file_name) + ".wav";
            // The sound player is only created when the file exists; otherwise g_demo_wav keeps
            // its null value.
            if (System.IO.File.Exists(wav_file))
                g_demo_wav = new SoundPlayer(wav_file);
            // Written only after this.Text is final, so the log header carries the reformatted
            // version.
            Log_WriteLine("------------------------------------------------------------");
            Log_WriteLine(this.Text);
            Log_WriteLine("------------------------------------------------------------");

            g_debug = read_ini("OTHERS", "debug", 0, 1, 0);
            g_ip_address = read_ini("OTHERS", "ip_address");
            // The two transport flags are tested independently and case-sensitively. "COM3" sets
            // the serial flag, "host:5084" sets the LLRP flag, and "com3" sets neither.
            g_UseSerial_flg = g_ip_address.StartsWith("COM") ? true : false;
            g_UseLlrp_flg = g_ip_address.EndsWith(":5084") ? true : false;
            // Each antenna flag is 0 or 1. Only antenna 1 defaults to on, and each flag later
            // ticks its own checkbox.
            g_ant1_use = read_ini("RF", "ant1_use", 0, 1, 1);
            g_ant2_use = read_ini("RF", "ant2_use", 0, 1, 0);
            g_ant3_use = read_ini("RF", "ant3_use", 0, 1, 0);
            g_ant4_use = read_ini("RF", "ant4_use", 0, 1, 0);
            g_ant5_use = read_ini("RF", "ant5_use", 0, 1, 0);
            g_ant6_use = read_ini("RF", "ant6_use", 0, 1, 0);


            // The value is later used directly as the index into the four cmbSuppress entries, so
            // session 0 to 3 lines up with those items one to one.
            g_session = read_ini("INVENTORY", "session", 0, 3, 0);
            //モードインデックス
            g_modeindex = read_ini("INVENTORY", "modeindex", 0, 5, 1);
            // The four numbers after tag_population follow the pattern the usr_bytes comment
            // spells out: minimum, maximum, then default.
            g_tag_population = read_ini("INVENTORY", "tag_population", 0, 65535, 32);
            g_filter_rssi = read_ini("INVENTORY", "filter_rssi", -99, 0, -99);
            g_max_read_sec = read_ini("INVENTORY", "max_read_sec", 0, 60, 0);
            g_psave_timer = read_ini("INVENTORY", "psave_timer", 0, 60, 0);
            // A nonzero timer ticks the power-save checkbox. Zero leaves the checkbox as the
            // designer set it.
            if (g_psave_timer > 0)
                SetPanel_chkPsave.Checked = true;
            g_max_read_counter = read_ini("INVENTORY", "max_read_counter", 0, 60, 0);

            g_sleep_rate = read_ini("INVENTORY", "sleep_rate", 0, 200, 20);
            g_dwelltime = read_ini("INVENTORY", "dwelltime", 0, 300, 0);//0～Dwell_Time(ms)//
            Load_epc_filter_setting();

            // The byte counts for user memory, TID, password and EPC are later mapped onto their
            // combos. Only the listed sizes get their own entry.
            g_usr_bytes = read_ini("OTHERS", "usr_bytes", 0, 64, 4);//USRﾒﾓﾘ：0～4(default)～64バイト
            g_tid_bytes = read_ini("OTHERS", "tid_bytes", 0, 12, 4);//TID：0(OFF)/4(default)/12バイト
            g_rsv_bytes = read_ini("OTHERS", "rsv_bytes", 0, 8, 4);//PassWord：0(OFF)/4(default)/8バイト
            g_epc_bytes = read_ini("OTHERS", "epc_bytes", 0, 16, 4);//EPC：0(OFF)/4(default)/16バイト
            // Selects which of the three radio buttons is checked further down: 0 for inventory, 1
            // for memory, 2 for margin.
            g_read_mode_0inv_1mem = read_ini("OTHERS", "read_mode_0inv_1mem", 0, 2, 0);

            // Hyphens are stripped so a value such as "1234-5678" becomes "12345678" before the
            // hex parse below.
            string pw_str = read_ini("OTHERS", "access_password");
            pw_str = pw_str.Replace("-", "");
            // Start and step of the margin test, also in tenths of a dBm. The step is confined to
            // 5 to 20, that is 0.5 to 2.0 dBm.
            g_MarginTest_start_tenthdBm = read_ini("OTHERS", "MarginTest_start_tenthdBm", 0, 300, 100);
            g_MarginTest_step_tenthdBm = read_ini("OTHERS", "MarginTest_step_tenthdBm", 5, 20, 10);
            g_no_delete_csv_file = read_ini("OTHERS", "no_delete_csv_file", 0, 1, 0);

            string csv_file = top_path + System.IO.Path.GetFileNameWithoutExtension(ini_file_name) + ".csv";
            // When no_delete_csv_file is 1 the CSV is appended to. Otherwise it is truncated at
            // every start, like the log.
            g_stream_csv_sync = System.IO.TextWriter.Synchronized(new System.IO.StreamWriter(csv_file, (g_no_delete_csv_file == 1) ? true : false, System.Text.Encoding.GetEncoding("shift_jis")) { AutoFlush = true });

            // Captures the column header text as the designer left it, before any later code
            // changes the header.
            g_ReadCntHistory_Text = UserMemory.Text;


            // The same stripped password string is copied into all six password boxes, so each
            // panel starts from the ini value.
            EpcPanel_TextPass.Text = pw_str;
            UserPanel_TextPass.Text = pw_str;
            SetPanel_TextPass.Text = pw_str;
            PassPanel_TextPass.Text = pw_str;
            LockPanel_TextPass.Text = pw_str;
            KillPanel_TextPass.Text = pw_str;

            // UInt32.Parse throws on an empty string, so an empty setting is replaced with "0"
            // first.
            if (pw_str == "") pw_str = "0";
            // AllowHexSpecifier reads the digits as hex without a "0x" prefix, so "12345678"
            // becomes 0x12345678, or 305419896. Non-hex characters, or more than eight digits,
            // throw here, and the exception is not caught.
            g_access_password = UInt32.Parse(pw_str, System.Globalization.NumberStyles.AllowHexSpecifier);

            // The kill password is taken from the designer's text in the box, not from the ini.
            g_kill_password = KillPanel_TextKill.Text;
            SetPanel_TextIpAddress.Text = g_ip_address;
            if (g_ant1_use == 1) SetPanel_chkAnt1.Checked = true;
            if (g_ant2_use == 1) SetPanel_chkAnt2.Checked = true;
            if (g_ant3_use == 1) SetPanel_chkAnt3.Checked = true;
            if (g_ant4_use == 1) SetPanel_chkAnt4.Checked = true;
            if (g_ant5_use == 1) SetPanel_chkAnt5.Checked = true;
            if (g_ant6_use == 1) SetPanel_chkAnt6.Checked = true;
            OthersPanel_TextDwel.Text = g_dwelltime.ToString();
            OthersPanel_TextPopu.Text = g_tag_population.ToString();
            OthersPanel_TextSens.Text = g_filter_rssi.ToString();

            change_max_port_num();
            change_specified_mode();
            change_min_max_powerlevel();

            // Item order matches the session number, because SelectedIndex is assigned g_session
            // directly. Reordering or removing an entry would change which session is shown.
            SetPanel_cmbSuppress.Items.Add("無効(Session0)");
            SetPanel_cmbSuppress.Items.Add("有効(Session1)");
            SetPanel_cmbSuppress.Items.Add("有効(Session2)");
            SetPanel_cmbSuppress.Items.Add("有効(TagFocus)");
            SetPanel_cmbSuppress.SelectedIndex = g_session;

            // Entries 1 to 6 stand for 1, 5, 10, 20, 30 and 60 seconds, matching the if-chain that
            // selects among them below.
            SetPanel_cmbReadSec.Items.Add("無効");
            SetPanel_cmbReadSec.Items.Add("1秒");
            SetPanel_cmbReadSec.Items.Add("5秒");
            SetPanel_cmbReadSec.Items.Add("10秒");
            SetPanel_cmbReadSec.Items.Add("20秒");
            SetPanel_cmbReadSec.Items.Add("30秒");
            SetPanel_cmbReadSec.Items.Add("60秒");

            // Entries 1 to 6 stand for 1, 5, 10, 20, 30 and 60 cycles, matching the if-chain on
            // g_max_read_counter below.
            SetPanel_cmbCycle.Items.Add("無効");
            SetPanel_cmbCycle.Items.Add("1回");
            SetPanel_cmbCycle.Items.Add("5回");
            SetPanel_cmbCycle.Items.Add("10回");
            SetPanel_cmbCycle.Items.Add("20回");
            SetPanel_cmbCycle.Items.Add("30回");
            SetPanel_cmbCycle.Items.Add("60回");

            SetPanel_cmbUsr.Items.Add("ﾕｰｻﾞﾒﾓﾘ 無効");
            SetPanel_cmbUsr.Items.Add("ﾕｰｻﾞﾒﾓﾘ 4ﾊﾞｲﾄ");
            SetPanel_cmbUsr.Items.Add("ﾕｰｻﾞﾒﾓﾘ 8ﾊﾞｲﾄ");
            SetPanel_cmbUsr.Items.Add("ﾕｰｻﾞﾒﾓﾘ 16ﾊﾞｲﾄ");
            SetPanel_cmbUsr.Items.Add("ﾕｰｻﾞﾒﾓﾘ 32ﾊﾞｲﾄ");
            SetPanel_cmbUsr.Items.Add("ﾕｰｻﾞﾒﾓﾘ 64ﾊﾞｲﾄ");
            // Picks the user-memory entry from g_usr_bytes; the mapping is done in that helper
            // rather than inline like the others.
            SetPanel_cmbUsr_SelectedIndex();


            SetPanel_cmbTid.Items.Add("TID 無効");
            SetPanel_cmbTid.Items.Add("TID 4ﾊﾞｲﾄ");
            SetPanel_cmbTid.Items.Add("TID 12ﾊﾞｲﾄ");
            // Only 4 and 12 have entries. Any other value, for example 8, shows "無効" at index 0
            // while g_tid_bytes itself keeps 8.
            switch (g_tid_bytes)
            {
                case 4: SetPanel_cmbTid.SelectedIndex = 1; break;
                case 12: SetPanel_cmbTid.SelectedIndex = 2; break;
                default: SetPanel_cmbTid.SelectedIndex = 0; break;
            }

            SetPanel_cmbRsv.Items.Add("ﾊﾟｽﾜｰﾄﾞ 無効");
            SetPanel_cmbRsv.Items.Add("ﾊﾟｽﾜｰﾄﾞ 4ﾊﾞｲﾄ");
            SetPanel_cmbRsv.Items.Add("ﾊﾟｽﾜｰﾄﾞ 8ﾊﾞｲﾄ");
            // Only 4 and 8 have entries. Any other value, for example 2, shows index 0 while
            // g_rsv_bytes itself keeps 2.
            switch (g_rsv_bytes)
            {
                case 4: SetPanel_cmbRsv.SelectedIndex = 1; break;
                case 8: SetPanel_cmbRsv.SelectedIndex = 2; break;
                default: SetPanel_cmbRsv.SelectedIndex = 0; break;
            }

            SetPanel_cmbEpc.Items.Add("EPC 無効");
            SetPanel_cmbEpc.Items.Add("EPC 4ﾊﾞｲﾄ");
            SetPanel_cmbEpc.Items.Add("EPC 16ﾊﾞｲﾄ");
            // Only 4 and 16 have entries. Any other value, for example 8, shows index 0 while
            // g_epc_bytes itself keeps 8.
            switch (g_epc_bytes)
            {
                case 4: SetPanel_cmbEpc.SelectedIndex = 1; break;
                case 16: SetPanel_cmbEpc.SelectedIndex = 2; break;
                default: SetPanel_cmbEpc.SelectedIndex = 0; break;
            }

            // Only the six listed values select their own entry. A value such as 15 shows index 0,
            // "無効", while g_max_read_sec still holds 15.
            if (g_max_read_sec == 1) SetPanel_cmbReadSec.SelectedIndex = 1;
            else if (g_max_read_sec == 5) SetPanel_cmbReadSec.SelectedIndex = 2;
            else if (g_max_read_sec == 10) SetPanel_cmbReadSec.SelectedIndex = 3;
            else if (g_max_read_sec == 20) SetPanel_cmbReadSec.SelectedIndex = 4;
            else if (g_max_read_sec == 30) SetPanel_cmbReadSec.SelectedIndex = 5;
            else if (g_max_read_sec == 60) SetPanel_cmbReadSec.SelectedIndex = 6;
            else SetPanel_cmbReadSec.SelectedIndex = 0;

            SetPanel_cmbReadMode.Items.Add("ﾓｰﾄﾞ0(ID:382)");
            SetPanel_cmbReadMode.Items.Add("ﾓｰﾄﾞ1(ID:343)");
            SetPanel_cmbReadMode.Items.Add("ﾓｰﾄﾞ2(ID:342)");
            SetPanel_cmbReadMode.Items.Add("ﾓｰﾄﾞ3(ID:324)");
            SetPanel_cmbReadMode.Items.Add("ﾓｰﾄﾞ4(ID:325)");

            // Modes 0, 2, 3 and 4 map to the same index. Mode 1, mode 5 and anything else fall to
            // index 1.
            switch (g_modeindex)
            {
                case 0: SetPanel_cmbReadMode.SelectedIndex = 0; break;
                case 2: SetPanel_cmbReadMode.SelectedIndex = 2; break;
                case 3: SetPanel_cmbReadMode.SelectedIndex = 3; break;
                case 4: SetPanel_cmbReadMode.SelectedIndex = 4; break;
                default: SetPanel_cmbReadMode.SelectedIndex = 1; break;
            }


            // Works like the read-seconds chain: a count such as 15 shows index 0 while
            // g_max_read_counter keeps 15.
            if (g_max_read_counter == 1) SetPanel_cmbCycle.SelectedIndex = 1;
            else if (g_max_read_counter == 5) SetPanel_cmbCycle.SelectedIndex = 2;
            else if (g_max_read_counter == 10) SetPanel_cmbCycle.SelectedIndex = 3;
            else if (g_max_read_counter == 20) SetPanel_cmbCycle.SelectedIndex = 4;
            else if (g_max_read_counter == 30) SetPanel_cmbCycle.SelectedIndex = 5;
            else if (g_max_read_counter == 60) SetPanel_cmbCycle.SelectedIndex = 6;
            else SetPanel_cmbCycle.SelectedIndex = 0;


            // Each branch checks one radio button and calls its matching enable routine. A value
            // outside 0 to 2 would check none of them.
            if (g_read_mode_0inv_1mem == 0)
            {
                SetPanel_RadioInv.Checked = true;
                SetPanel_RadioInv_enable();
            }
            else if (g_read_mode_0inv_1mem == 1)
            {
                SetPanel_RadioMem.Checked = true;
                SetPanel_RadioMem_enable();
            }
            else if (g_read_mode_0inv_1mem == 2)
            {
                SetPanel_RadioMargin.Checked = true;
                SetPanel_RadioMargin_enable();
            }


            // ロックパネル セットアップ
            LockPanel.Location = new System.Drawing.Point(327, 200);
            // Both lock combos start at their first entry.
            LockPanel_cmbMB.SelectedIndex = 0;
            LockPanel_cmbAction.SelectedIndex = 0;

            //判定画像を取得
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The manifest resource name must match exactly. GetManifestResourceStream returns
            // null for an unknown name, and the Bitmap construction then fails.
            System.Drawing.Bitmap myBitmap = new System.Drawing.Bitmap(myAssembly.GetManifestResourceStream("Example.lock_verify.png"));
            LockPanel_pictureBox.Image = myBitmap;


            // As background threads, these two do not keep the process alive once the form closes.
            // They start after every setting above is loaded.
            Thread p = new Thread(new ThreadStart(UpdateListViewThread));
            p.IsBackground = true;
            p.Start();

            Thread q = new Thread(new ThreadStart(UpdateBackColorThread));
            q.IsBackground = true;
            q.Start();

            change_sndButton_stopButton_status();

            // Three counters and three spans are allocated.
            g_cnt_per_sec_subCnt = new int[3];
            g_cnt_per_sec_subSpan = new int[3];

            LlrpClient.initLlrpClient();

            setGpiEnable();

        }

        /// <summary>
        /// Reformats g_VERSION, expected as four dot-separated parts. A three-digit first part
        /// becomes "1.05" from "105", and a two-digit one gets "0." in front. A four-digit second
        /// part keeps its last two digits, and a three-digit third part gets a leading zero. For
        /// example, "7.1234.999.3" becomes " ver.0.07 34/09/99 (build 3)". Fewer than two or three
        /// parts makes the indexing throw.
        /// </summary>
        void change_g_VERSION_to_datetime()
        {
            string[] version_array = g_VERSION.Split('.');
            if (version_array[0].Length == 3)
            {
                version_array[0] = version_array[0].Substring(0, 1) + "." + version_array[0].Substring(1, 2);
            }
            else if (version_array[0].Length == 2)
            {
                version_array[0] = "0." + version_array[0];
            }
            else if (version_array[0].Length == 1)
            {
                version_array[0] = "0.0" + version_array[0];
            }

            if (version_array[1].Length == 4)
            {
                version_array[1] = version_array[1].Substring(2, 2);
            }

            if (version_array[2].Length == 3)
            {
                version_array[2] = "0" + version_array[2];
            }

            // The string is rewritten only when the second part ended with two digits and the
            // third with four. Otherwise g_VERSION is left as it was, and the fourth part is never
            // read.
            if (version_array[1].Length == 2 && version_array[2].Length == 4)
            {
                g_VERSION = " ver." + version_array[0] + " " +
                    version_array[1] + "/" + version_array[2].Substring(0, 2) + "/" + version_array[2].Substring(2, 2) +
                    " (build " + version_array[3] + ")";
            }
        }

        //マルチスレッド(Stopwatch導入前のソース)
        //******************* GetTickCount *******************
        public static long GetTickCount(){
            int thistime;
            // The read, the wrap test and the store of the last value must happen as one step.
            // Without the lock, two threads could both miss a wrap or count the same wrap twice.
            lock (g_GetTickCount_lockObject)
            {
                thistime = Environment.TickCount;
                // Environment.TickCount is an int that rolls from int.MaxValue to negative values
                // after about 24.9 days. A reading lower than the previous one is counted as one
                // wrap, so a wrap is only seen if some call falls in each cycle.
                if (thistime < g_GetTickCount_lasttime)
                {
                    g_GetTickCount_overflow_times++;
                    Log_WriteLine("GetTickCount() OVERFLOW_TIMES changed to " + g_GetTickCount_overflow_times);
                }
                g_GetTickCount_lasttime = thistime;
                // 0x100000000 is 2^32 as a long, so the multiply is 64-bit. For example, a last
                // reading of int.MaxValue followed by int.MinValue+10 raises the wrap count to 1.
                // That gives -2147483638 + 4294967296 = 2147483658, which is int.MaxValue plus 11
                // and continues the count.
                long ret = thistime + 0x100000000 * g_GetTickCount_overflow_times;
                if(ret<0) Log_WriteLine("★★★ ERROR: GetTickCount() ret<0. ret=" + ret);
                return ret;
            }
        }
        /// <summary>
        /// Returns after minus before in milliseconds, as an int. For example, after 5000 and
        /// before 2000 give 3000, and swapping them gives -3000.
        /// </summary>
        public static int CalcTickSpan(long after, long before)
        {
            int diff32 = 0;
            long diff = after - before;
            if (diff >= 0)
            {
                // A gap beyond int.MaxValue, about 24.8 days, cannot fit in the result. It is
                // clamped to int.MaxValue and logged as an error.
                if (diff > int.MaxValue)
                {
                    Log_WriteLine("★★★ ERROR: CalcTickSpan() diff>int.MaxValue. after=" + after + " before=" + before);
                    diff32 = int.MaxValue;
                }
                else
                {
                    diff32 = (int)diff;
                    // Spans over 1,000,000 ms, about 16.7 minutes, are logged but still returned
                    // unchanged.
                    if (diff32 > 1000000)
                    {
                        Log_WriteLine("CalcTickSpan() span=" + diff32 + " a=" + after + " b=" + before);
                    }
                }
            }
            else
            {
                // The negative side mirrors the positive one: results below int.MinValue clamp to
                // it, and spans below -1,000,000 are only logged.
                if (diff < int.MinValue)
                {
                    Log_WriteLine("★★★ ERROR: CalcTickSpan() diff<int.MinValue. after=" + after + " before=" + before);
                    diff32 = int.MinValue;
                }
                else
                {
                    diff32 = (int)diff;
                    if(diff32<-1000000)
                    {
                        Log_WriteLine("CalcTickSpan() span=" + diff32 + " a=" + after + " b=" + before);
                    }
                }
            }
            return diff32;
        }
    }
}

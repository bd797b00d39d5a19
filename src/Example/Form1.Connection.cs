/*
 * Manages the form's link to the reader module and keeps the settings controls in step with what
 * the reader reports. connect_reader opens a serial slot, a host checked by ping, or an LLRP
 * client, and check_reader_status then confirms the link. HTTP requests go through http_get, which
 * holds a lock for the whole call and parses the line-based JSON reply with json_get. Depending on
 * the URL, http_get then refreshes the model, antenna count and power limits, or feeds tag rows
 * into the tag list. When limits change, change_specified_mode, change_max_port_num and
 * change_min_max_powerlevel rebuild the channel, antenna and level controls, and the last of these
 * also rebuilds the margin test controls. The other helpers check and format EPC filter and access
 * data, build TAGLIST entries and append sensor readings to a log file.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using RWxL2106_demo_app;

namespace Example
{
    public partial class Form1 : Form
    {
        /******************************************/
        /* initial_values                         */
        /******************************************/
        private void change_specified_mode()
        {
            // The channel list depends on the model type prefix. "specified" gets entry 0 (all
            // channels) plus 13 channels, "registered" gets entry 0 plus 6, and any other type,
            // including an empty one, gets entry 0 plus 4. The saved index is lowered to the last
            // entry before the list is rebuilt, so SelectedIndex never points past the end. For
            // example, index 10 carried into registered mode becomes 6.
            if (g_model_type.StartsWith("specified"))
            {
                g_model_type_mode = "（特定小電力無線局モード）";
                if (g_channel_index > 13) g_channel_index = 13;
                SetPanel_cmbChannel.Items.Clear();
                SetPanel_cmbChannel.Items.Add("全ﾁｬﾈﾙを使用(0)");
                SetPanel_cmbChannel.Items.Add("916.8MHz(ﾁｬﾈﾙ1)");
                SetPanel_cmbChannel.Items.Add("918.0MHz(ﾁｬﾈﾙ2)");
                SetPanel_cmbChannel.Items.Add("919.2MHz(ﾁｬﾈﾙ3)");
                SetPanel_cmbChannel.Items.Add("920.4MHz(ﾁｬﾈﾙ4)");
                SetPanel_cmbChannel.Items.Add("920.6MHz(ﾁｬﾈﾙ5)");
                SetPanel_cmbChannel.Items.Add("920.8MHz(ﾁｬﾈﾙ6)");
                SetPanel_cmbChannel.Items.Add("921.0MHz(ﾁｬﾈﾙ7)");
                SetPanel_cmbChannel.Items.Add("921.2MHz(ﾁｬﾈﾙ8)");
                SetPanel_cmbChannel.Items.Add("921.4MHz(ﾁｬﾈﾙ9)");
                SetPanel_cmbChannel.Items.Add("921.6MHz(ﾁｬﾈﾙ10)");
                SetPanel_cmbChannel.Items.Add("921.8MHz(ﾁｬﾈﾙ11)");
                SetPanel_cmbChannel.Items.Add("922.0MHz(ﾁｬﾈﾙ12)");
                SetPanel_cmbChannel.Items.Add("922.2MHz(ﾁｬﾈﾙ13)");
                SetPanel_cmbChannel.SelectedIndex = g_channel_index;
            }
            else if (g_model_type.StartsWith("registered"))
            {
                g_model_type_mode = "（登録局モード）";
                if (g_channel_index > 6) g_channel_index = 6;
                SetPanel_cmbChannel.Items.Clear();
                SetPanel_cmbChannel.Items.Add("全ﾁｬﾈﾙを使用(0)");
                SetPanel_cmbChannel.Items.Add("916.8MHz(ﾁｬﾈﾙ1)");
                SetPanel_cmbChannel.Items.Add("918.0MHz(ﾁｬﾈﾙ2)");
                SetPanel_cmbChannel.Items.Add("919.2MHz(ﾁｬﾈﾙ3)");
                SetPanel_cmbChannel.Items.Add("920.4MHz(ﾁｬﾈﾙ4)");
                SetPanel_cmbChannel.Items.Add("920.6MHz(ﾁｬﾈﾙ5)");
                SetPanel_cmbChannel.Items.Add("920.8MHz(ﾁｬﾈﾙ6)");
                SetPanel_cmbChannel.SelectedIndex = g_channel_index;
            }
            else
            {
                g_model_type_mode = "（免許局モード）";
                if (g_channel_index > 4) g_channel_index = 4;
                SetPanel_cmbChannel.Items.Clear();
                SetPanel_cmbChannel.Items.Add("全ﾁｬﾈﾙを使用(0)");
                SetPanel_cmbChannel.Items.Add("916.8MHz(ﾁｬﾈﾙ1)");
                SetPanel_cmbChannel.Items.Add("918.0MHz(ﾁｬﾈﾙ2)");
                SetPanel_cmbChannel.Items.Add("919.2MHz(ﾁｬﾈﾙ3)");
                SetPanel_cmbChannel.Items.Add("920.4MHz(ﾁｬﾈﾙ4)");
                SetPanel_cmbChannel.SelectedIndex = g_channel_index;
            }
            // g_model_type_mode is also used by callers to build the window caption, so it must be
            // set before they rebuild the title.
            Log_WriteLine("change_specified_mode() g_model_type_mode=" + g_model_type_mode);
        }
        private void change_max_port_num()
        {
            Log_WriteLine("change_max_port_num() g_max_port_num=" + g_max_port_num);

            // Only values 1 to 6 match a branch. Each enables checkboxes 1..n, disables the rest
            // and unchecks the disabled ones, so no unavailable antenna stays selected. Any other
            // value, such as 0 from an unparsable reply, leaves the checkboxes as they were.
            if (g_max_port_num == 1)
            {
                SetPanel_chkAnt6.Enabled = false; SetPanel_chkAnt5.Enabled = false; SetPanel_chkAnt4.Enabled = false; 
                SetPanel_chkAnt3.Enabled = false; SetPanel_chkAnt2.Enabled = false; SetPanel_chkAnt1.Enabled = true;
                SetPanel_chkAnt6.Checked = false; SetPanel_chkAnt5.Checked = false; SetPanel_chkAnt4.Checked = false; 
                SetPanel_chkAnt3.Checked = false; SetPanel_chkAnt2.Checked = false;
            }
            if (g_max_port_num == 2)
            {
                SetPanel_chkAnt6.Enabled = false; SetPanel_chkAnt5.Enabled = false; SetPanel_chkAnt4.Enabled = false;
                SetPanel_chkAnt3.Enabled = false; SetPanel_chkAnt2.Enabled = true; SetPanel_chkAnt1.Enabled = true;
                SetPanel_chkAnt6.Checked = false; SetPanel_chkAnt5.Checked = false; SetPanel_chkAnt4.Checked = false;
                SetPanel_chkAnt3.Checked = false;
            }
            if (g_max_port_num == 3)
            {
                SetPanel_chkAnt6.Enabled = false; SetPanel_chkAnt5.Enabled = false; SetPanel_chkAnt4.Enabled = false;
                SetPanel_chkAnt3.Enabled = true; SetPanel_chkAnt2.Enabled = true; SetPanel_chkAnt1.Enabled = true;
                SetPanel_chkAnt6.Checked = false; SetPanel_chkAnt5.Checked = false; SetPanel_chkAnt4.Checked = false;
            }
            if (g_max_port_num == 4)
            {
                SetPanel_chkAnt6.Enabled = false; SetPanel_chkAnt5.Enabled = false; SetPanel_chkAnt4.Enabled = true;
                SetPanel_chkAnt3.Enabled = true; SetPanel_chkAnt2.Enabled = true; SetPanel_chkAnt1.Enabled = true;
                SetPanel_chkAnt6.Checked = false; SetPanel_chkAnt5.Checked = false; 
            }
            if (g_max_port_num == 5)
            {
                SetPanel_chkAnt6.Enabled = false; SetPanel_chkAnt5.Enabled = true; SetPanel_chkAnt4.Enabled = true;
                SetPanel_chkAnt3.Enabled = true; SetPanel_chkAnt2.Enabled = true; SetPanel_chkAnt1.Enabled = true;
                SetPanel_chkAnt6.Checked = false;
            }
            if (g_max_port_num == 6)
            {
                SetPanel_chkAnt6.Enabled = true; SetPanel_chkAnt5.Enabled = true; SetPanel_chkAnt4.Enabled = true;
                SetPanel_chkAnt3.Enabled = true; SetPanel_chkAnt2.Enabled = true; SetPanel_chkAnt1.Enabled = true;
            }
        }
        private void change_min_max_powerlevel()
        {
            Log_WriteLine("change_min_max_powerlevel() g_min_powerlevel=" + g_min_powerlevel + " g_max_powerlevel=" + g_max_powerlevel);

            // Levels are held in tenths of a dBm. The current level is clamped into [min, max]
            // before the list is rebuilt, so the index computed below stays inside the list.
            if (g_level_tenth_dbm > g_max_powerlevel) g_level_tenth_dbm = g_max_powerlevel;
            if (g_level_tenth_dbm < g_min_powerlevel) g_level_tenth_dbm = g_min_powerlevel;

            SetPanel_cmbLevel.Items.Clear();
            // Adds one entry per 0.5 dB from max down to min. Max 300 and min 100 give 41 entries,
            // from "30.0 dBm" to "10.0 dBm", and i=295 prints as "29.5 dBm".
            for (int i = g_max_powerlevel; i >= g_min_powerlevel; i = i - 5)
                SetPanel_cmbLevel.Items.Add((i / 10).ToString() + "." + (i % 10).ToString() + " dBm");
            // The index counts 5-tenth steps down from max: level 250 with max 300 selects index
            // 10. A level off that grid truncates to the entry above it, so 252 selects index 9,
            // "25.5 dBm".
            SetPanel_cmbLevel.SelectedIndex = (g_max_powerlevel - g_level_tenth_dbm) / 5;

            // The margin test start uses the same range and list layout, so it has to be rebuilt
            // whenever the limits change.
            change_MarginTest_settings();
        }
        private void change_MarginTest_settings()
        {
            // The start level is clamped the same way, so the index below stays inside the rebuilt
            // list.
            if (g_MarginTest_start_tenthdBm > g_max_powerlevel) g_MarginTest_start_tenthdBm = g_max_powerlevel;
            if (g_MarginTest_start_tenthdBm < g_min_powerlevel) g_MarginTest_start_tenthdBm = g_min_powerlevel;

            OthersPanel_cmbMarginStart.Items.Clear();
            for (int i = g_max_powerlevel; i >= g_min_powerlevel; i = i - 5)
                OthersPanel_cmbMarginStart.Items.Add((i / 10).ToString() + "." + (i % 10).ToString() + " dBm");
            OthersPanel_cmbMarginStart.SelectedIndex = (g_max_powerlevel - g_MarginTest_start_tenthdBm) / 5;

            // Maps the step in tenths of a dB to the step list: 5, 10, 15 and 20 give indexes 0 to
            // 3. Any other value selects index 1 and resets the step to 10, so the field and the
            // control agree.
            switch(g_MarginTest_step_tenthdBm)
            {
                case 5: OthersPanel_cmbMarginStep.SelectedIndex = 0; break;
                case 10: OthersPanel_cmbMarginStep.SelectedIndex = 1; break;
                case 15: OthersPanel_cmbMarginStep.SelectedIndex = 2; break;
                case 20: OthersPanel_cmbMarginStep.SelectedIndex = 3; break;
                default: OthersPanel_cmbMarginStep.SelectedIndex = 1; g_MarginTest_step_tenthdBm = 10; break;
            }
        }

        //マージン測定の履歴ヘッダ：4回ごとの出力レベル（4文字）を空白区切りで並べる
        private void change_MarginTest_Text()
        {
            g_MarginTest_Text = "";
            // Writes at most ARRAY_SIZE/4 levels, rising by the step from the start and stopping
            // once a level exceeds max. Start 100, step 10 and max 130 give "10.0 11.0 12.0 13.0".
            // D2 pads the whole part, so 95 prints as "09.5" and each level keeps four characters.
            for (int i = 0; i < ARRAY_SIZE / 4; i++)
            {
                int level = g_MarginTest_start_tenthdBm + i * g_MarginTest_step_tenthdBm;
                if (level > g_max_powerlevel) break;
                if (i > 0) g_MarginTest_Text += " ";
                g_MarginTest_Text += (level / 10).ToString("D2") + "." + (level % 10);
            }
        }
        private void SetPanel_cmbUsr_SelectedIndex()
        {            
            // Maps a byte count to the list position: 4, 8, 16, 32 and 64 give indexes 1 to 5. Any
            // other count, including 0, selects index 0.
            switch(g_usr_bytes)
            {
                case 4: SetPanel_cmbUsr.SelectedIndex = 1; break;
                case 8: SetPanel_cmbUsr.SelectedIndex = 2; break;
                case 16: SetPanel_cmbUsr.SelectedIndex = 3; break;
                case 32: SetPanel_cmbUsr.SelectedIndex = 4; break;
                case 64: SetPanel_cmbUsr.SelectedIndex = 5; break;
                default: SetPanel_cmbUsr.SelectedIndex = 0; break;
            }
        }
        /******************************************/
        /* form close processes                   */
        /******************************************/
        private void Load_epc_filter_setting()
        {
            // Reads the filter settings from the INVENTORY section; the trailing comments mark
            // bank 1 (EPC) and start bit 32 as the defaults.
            g_epc_filter_flg = read_ini("INVENTORY", "epc_filter_flg", 0, 1, 0);
            g_epc_filter_string = read_ini("INVENTORY", "epc_filter_string");
            g_epc_filter_memorybank = read_ini("INVENTORY", "epc_filter_memorybank", 0, 3, 1); //EPC
            g_epc_filter_start_bit = read_ini("INVENTORY", "epc_filter_start_bit", 0, 255, 32); //32bit
            
            // Only a non-default bank or start bit rewrites the filter label with the bank name
            // and start bit, and moves the sublabel. A bank outside 0 to 3 leaves the label text
            // unchanged.
            if (g_epc_filter_memorybank != 1 || g_epc_filter_start_bit != 32)
            {
                SetPanel_lblFilter_sub.Location = new Point(198, 426);
                switch(g_epc_filter_memorybank)
                {
                    case 0: SetPanel_lblFilter.Text = "RSVフィルタ startbit=" + g_epc_filter_start_bit; break;
                    case 1: SetPanel_lblFilter.Text = "EPCフィルタ startbit=" + g_epc_filter_start_bit; break;
                    case 2: SetPanel_lblFilter.Text = "TIDフィルタ startbit=" + g_epc_filter_start_bit; break;
                    case 3: SetPanel_lblFilter.Text = "USRフィルタ startbit=" + g_epc_filter_start_bit; break;
                }
            }
            // The check runs before the textbox and status label are filled. It stores a valid
            // string without separators and can force the flag to 0, so the status shown is the
            // checked state, not the raw ini value. An invalid string is left as read and shown
            // with hyphens added.
            check_epc_filter_string(g_epc_filter_string);
            SetPanel_textFilter.Text = add_haifun_to_hex_string(g_epc_filter_string);
            SetPanel_lblFilter_sub.Text = (g_epc_filter_flg == 1) ? "(現在有効)" : "(現在無効)";
        }
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Error code 4 skips every shutdown step, so no reader calls are made while closing.
            if (g_CONNECT_ERROR == 4) return; //端末接続エラーの場合は何もしない

            // Shutdown order: stop a running inventory, clear the read state, signal the update
            // thread to exit, then reset the module. The two sleeps then hold the closing for
            // about one second in total.
            if (g_readstatus == 1)
            {
                stopInventory();
            }
            g_readstatus = 0;
            g_update_thread_exit_flg = 1;
            resetModule();
            Thread.Sleep(500);
            Thread.Sleep(500);
        }
        /******************************************/
        /* epc filter utils                       */
        /******************************************/
        private bool check_epc_filter_string(string epc)
        {
            // Strips hyphens and spaces, so "0123-4567 89AB" becomes "0123456789AB" before the
            // length and digit checks.
            while (epc.IndexOf("-") >= 0)
            {
                epc = epc.Replace("-", "");
            }
            while (epc.IndexOf(" ") >= 0)
            {
                epc = epc.Replace(" ", "");
            }
            // An empty string is valid and means no filter: the stored string is cleared, the flag
            // is turned off and the method returns true.
            if (epc.Length == 0)
            {
                g_epc_filter_string = "";
                g_epc_filter_flg = 0;
                return true;
            }
            // Requires an even count of 2 to 24 hex digits, which is 1 to 12 whole bytes. On
            // failure only the flag is cleared, and g_epc_filter_string keeps its previous value.
            if (epc.Length % 2 != 0 || epc.Length > 24 || epc.Length < 2)
            {
                Log_WriteLine("    g_epc_filter_string 長さエラー： 文字列の長さが2から24バイトの偶数バイトではない。g_epc_filter_flgを0にします。");
                g_epc_filter_flg = 0;
                return false;
            }
            foreach (char c in epc)
            {
                if (!Uri.IsHexDigit(c))
                {
                    Log_WriteLine("    g_epc_filter_string 文字エラー： 文字列が16進数文字列ではない。g_epc_filter_flgを0にします。");
                    g_epc_filter_flg = 0;
                    return false;
                }
            }
            // Only a fully valid string is stored, without separators, and turns the filter on.
            g_epc_filter_string = epc;
            g_epc_filter_flg = 1;
            return true;
        }

        /// <summary>
        /// Inserts a hyphen after every fourth character except at the end: "0123456789AB" becomes
        /// "0123-4567-89AB" and "012345" becomes "0123-45". Hyphens already in the input count as
        /// characters, so the input should have none.
        /// </summary>
        private string add_haifun_to_hex_string(string epc)
        {
            var n = "";
            for (int i = 0; i < epc.Length; i++)
            {
                n += epc.Substring(i, 1);
                if (i % 4 == 3 && i < epc.Length - 1) n += "-";
            }
            return n;
        }

        /// <summary>
        /// Accepts only hex digit strings whose length is a nonzero multiple of 4, which is whole
        /// 16-bit words. Unlike the EPC check, it does not strip separators, so "0123-4567" fails
        /// and an empty string fails.
        /// </summary>
        private static bool check_access_data(string data)
        {
            if (data.Length % 4 != 0 || data.Length < 4)
            {
                Log_WriteLine("    check_access_data() 長さエラー");
                return false;
            }
            foreach (char c in data)
            {
                if (!Uri.IsHexDigit(c))
                {
                    Log_WriteLine("    check_access_data() 文字エラー");
                    return false;
                }
            }
            return true;
        }
        /******************************************/
        /* connect_reader                         */
        /******************************************/
        // シリアル接続では、以下のRsClassポートを使用する 
        // RsClass_Port配列は、g_ip_addressを格納する。
        private int update_rsclass_port(string port)
        {
            // Scans ten slots. It returns the first slot that already holds this port, or claims
            // the first empty one. Slots fill in order, so stopping at the first empty slot cannot
            // skip a stored port. An empty string marks a free slot. Returns -1 when all ten slots
            // hold other ports.
            for (int i = 0; i < 10; i++)
            {
                if (RsClass_Port[i] == "")
                {
                    RsClass_Port[i] = port;
                    return i;
                }
                if (RsClass_Port[i] == port)
                {
                    return i;
                }
            }
            return -1; //不採用
        }
        private bool connect_reader()
        {
            Log_WriteLine("connect_reader()... ");
            // Serial link: if no slot is free or InitHttpApi fails, control leaves the if block
            // and reaches FAILURE.
            if(g_UseSerial_flg)
            {
                RsClass_No = update_rsclass_port(g_ip_address);
                if(RsClass_No != -1)
                {
                    Log_WriteLine("connect_reader() RsClass_No=" + RsClass_No + " g_ip_address=" + g_ip_address);
                    if (RsClass[RsClass_No].InitHttpApi(g_ip_address) == true) {
                        Log_WriteLine("SUCCESS: connect_reader() g_ip_address=" + g_ip_address);
                        return true;
                    }
                }
            }
            else
            {
                // Without LLRP, reachability is judged by ping alone, tried twice with up to 1250
                // ms each. The HTTP service itself is only checked later by check_reader_status.
                if (g_UseLlrp_flg == false)
                {
                    if (ping(g_ip_address) == false)
                    {
                        if (ping(g_ip_address) == false)
                        {
                            goto FAILURE; //ERROR
                        }
                    }
                }
                else
                {
                    // With LLRP, the link counts as up once the client opens the reader.
                    if(LlrpClient.readerOpen(g_ip_address) == false)
                    {
                        goto FAILURE; //ERROR
                    }
                }

                Log_WriteLine("SUCCESS: connect_reader() g_ip_address=" + g_ip_address);
                return true;
            }
        FAILURE:
            Log_WriteLine("ERROR: connect_reader() FAILED. g_ip_address=" + g_ip_address);
            return false;
        }

        private bool ping(string ip) {
            try {
                using (Ping p = new Ping()) {
                    // Waits up to 1250 ms for an echo reply; only a Success status counts.
                    PingReply reply = p.Send(ip, 1250); 
                    return (reply.Status == IPStatus.Success);
                }
            }
            catch {
                // Any exception, such as a host name that cannot be resolved, counts as
                // unreachable.
                return false;
            }
        }

        private bool check_reader_status()
        {
            Log_WriteLine("check_reader_status()... ");
            // Over HTTP, the status request both confirms the link (code 0) and, inside http_get,
            // refreshes the model name, type, port count and power limits.
            if (g_UseLlrp_flg == false)
            {
                if (http_get("/reader/module/003status") != 0)
                {
                    goto FAILURE; //ERROR
                }
            }
            else
            {
                // Over LLRP, the model name comes from the reader capabilities, and the controls
                // are refreshed only when it differs from the stored name.
                var model_name = LlrpClient.getReaderCapabilities();
                if(model_name != g_model_name)
                {
                    Log_WriteLine("check_reader_status() g_model_name set from " + g_model_name + " to " + model_name);
                    g_model_name = model_name;
                    // Known models set the type and limits. An unknown name keeps the previous
                    // type and limits but still updates the name and reruns every refresh below.
                    switch(g_model_name) {
                        case "RWHL2006": case "RWHL2106":
                            g_model_type = "licensed";
                            g_max_port_num = 6; g_min_powerlevel = 100; g_max_powerlevel = 300;
                            break;
                        case "RWRL2006": case "RWRL2106":
                            g_model_type = "registered";
                            g_max_port_num = 6; g_min_powerlevel = 100; g_max_powerlevel = 300;
                            break;
                        case "RWLL2006": case "RWLL2106":
                            g_model_type = "specified";
                            g_max_port_num = 6; g_min_powerlevel = 100; g_max_powerlevel = 240;
                            break;
                    }
                    // change_specified_mode must run before the caption is built, because it sets
                    // g_model_type_mode used there.
                    change_specified_mode();
                    lblTitle.Text = g_model_name + g_app_title;
                    this.Text = g_model_name + g_app_title + g_VERSION + g_model_type_mode;
                    change_max_port_num();
                    change_min_max_powerlevel();
                }
            }
            Log_WriteLine("SUCCESS: check_reader_status()");
            return true;
        // FAILURE is reached only from the HTTP branch; the LLRP branch always returns true.
        FAILURE:
            Log_WriteLine("ERROR: check_reader_status() FAILED.");
            return false;
        }

        private string ProcessHttpApi(string ip, int port, string url, string user, string pass)
        {
            string response = "";
            int timeout = 2000;
            WebClientWithTimeout webClient = null;
            Stream stream = null;

            try
            {
                webClient = new WebClientWithTimeout();
                webClient.Timeout = timeout; //2秒のタイムアウト
                // Proxyのチェックルーチンを高速化する対策
                // さらに、request.Proxyにnullを入れるとプロキシのチェックを行わないので高速になる。
                webClient.Proxy = null;
                // Credentials are attached only when a user name is given.
                if (user != "")
                    webClient.Credentials = new NetworkCredential(user, pass);

                stream = webClient.OpenRead("http://" + ip + ":" + port + url);
                //StreamReaderのコンストラクタにはResponseStreamとエンコードを指定する
                var sr = new StreamReader(stream, Encoding.GetEncoding("us-ascii"));
                response = sr.ReadToEnd();
                sr.Close();
                stream.Close();
                webClient.Dispose();
            }
            catch
            {
                // Any failure returns a made-up body whose "response" value is 9999, the same code
                // http_get uses for failure, so callers parse both cases the same way.
                response = "{\r\n\"response\":\"9999\"\r\n\"message\":\"exception_occured\"\r\n}";
            }
            finally
            {
                if (stream != null) stream.Close();
                if (webClient != null) webClient.Dispose();
            }
            return response;
        }

        /// <summary>
        /// Raw-socket form of the request. It sends a hand-built HTTP/1.0 GET with optional Basic
        /// authorization and returns what one Read delivers, at most 30000 bytes, with the status
        /// line and headers included.
        /// </summary>
        private string ProcessHttpApi2(string ip, int port, string url, string user, string pass)
        {
            string response = "";
            int timeout = 2000;
            System.Net.Sockets.TcpClient c = null;

            try {
                c = new System.Net.Sockets.TcpClient();
                c.SendTimeout = timeout; c.ReceiveTimeout = timeout;
                byte[] buf = new byte[30000];

                //connectTimeout  == 2000
                IAsyncResult result = c.BeginConnect(ip, port, null, null);
                // Waits on BeginConnect for 2 seconds. On timeout the client is closed and the
                // failure body returned.
                bool success = result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(2));
                if (success)
                    Log_WriteLine("ProcessHttpApi2() success");
                else {
                    Log_WriteLine("ProcessHttpApi2() failure");
                    c.Close();
                    response = "{\r\n\"response\":\"9999\"\r\n\"message\":\"exception_occured\"\r\n}";
                    return response;
                }

                System.Net.Sockets.NetworkStream s = c.GetStream();
                if (user != "")  {
                    // Basic credentials are "user:pass" in ASCII, Base64-encoded.
                    var authorization = Convert.ToBase64String(Encoding.GetEncoding("us-ascii").GetBytes(user + ":" + pass));
                    byte[] req = Encoding.ASCII.GetBytes("GET " + url + " HTTP/1.0\r\nAuthorization: Basic " + authorization + "\r\nHost: " + ip + ":" + port + "\r\n\r\n");
                    s.Write(req, 0, req.Length);
                }
                else {
                    byte[] req = Encoding.ASCII.GetBytes("GET " + url + " HTTP/1.0\r\nHost: " + ip + ":" + port + "\r\n\r\n");
                    s.Write(req, 0, req.Length);
                }
                s.Flush();

                // Only this single Read is taken, so the result is whatever has arrived by then.
                int n = s.Read(buf, 0, buf.Length);
                response = Encoding.ASCII.GetString(buf, 0, n);
                c.Close();
            }
            catch {
                response = "{\r\n\"response\":\"9999\"\r\n\"message\":\"exception_occured\"\r\n}";
            }
            finally {
                if (c != null) c.Close();
            }
            return response;
        }

        /// <summary>
        /// Overload that returns only the code. It takes g_http_get_lockObject2, then the overload
        /// below takes g_http_get_lockObject, and the reply body is dropped.
        /// </summary>
        private int http_get(string url)
        {
            lock (g_http_get_lockObject2) {
                var http_result = "";
                return http_get(url, ref http_result);
            }
        }

        /// <summary>
        /// Returns the reader's integer "response" code, or 9999 when the request fails or the
        /// reply has no integer code, and records it in g_http_get_last_response_code. Everything
        /// runs under g_http_get_lockObject, including the control updates the reply triggers.
        /// </summary>
        private int http_get(string url, ref string http_result)
        {
            lock (g_http_get_lockObject)
            {
                int response = 9999;
                Log_WriteLine("http_get()... url=" + url);
                if (g_UseSerial_flg)
                {
                    // Serial requests go to the slot chosen by connect_reader. With no slot, the
                    // method jumps to FAST_BREAK with 9999 and leaves http_result unchanged.
                    if (RsClass_No != -1)
                    {
                        RsClass[RsClass_No].ProcessHttpApi(url, ref http_result);
                    }
                    else goto FAST_BREAK;
                }
                else
                { //TCP_Ethernet
                    try
                    {
                        // Pings at most once a second. If 1000 ms or more have passed since the
                        // last successful ping, it pings again; a call 400 ms after a good ping
                        // skips it. A failed ping builds an exception body and ends with 9999
                        // before any HTTP request.
                        int msec = CalcTickSpan(GetTickCount(), g_last_ping_success_msec);
                        if (msec >= 1000)
                        {
                            if (ping(g_ip_address)) {
                                g_last_ping_success_msec = GetTickCount();
                            }
                            else
                            {
                                http_result = "{\r\n\"exception\":\"ping_error_to_" + g_ip_address + "\"\r\n}";
                                Log_WriteLine("ERROR: http_get() exception=" + http_result);
                                goto FAST_BREAK;
                            }
                        }
                        // Requests go to port 8888 with fixed credentials through ProcessHttpApi.
                        http_result = ProcessHttpApi(g_ip_address, 8888, url, "User", "Pass");
                    }
                    catch (Exception e)
                    {
                        // The exception body has no "response" key, so the parse below yields
                        // 9999.
                        http_result = "{\r\n\"exception\":\"" + e.Message + "\"\r\n}";
                        Log_WriteLine("ERROR: http_get() exception=" + http_result);
                    }
                }

                // Full replies are logged only in debug mode; otherwise the log keeps the first
                // 100 characters.
                if (g_debug == 1 || http_result.Length <= 100)
                    Log_WriteLine("http_get() http_result=" + http_result);
                else
                    Log_WriteLine("http_get() http_result=" + http_result.Substring(0, 100) + "(省略)");

                //response code check
                if (!int.TryParse(json_get(http_result, "response"), out response)) response = 9999;
                else
                {
                    //モデル名、サポートアンテナ数、最小電力、最大電力を更新
                    if (url.IndexOf("/reader/module/003status") >= 0 && (response == 0))
                    {
                        // Only a 003status reply with code 0 updates the model. Name and type are
                        // compared together, and the mode and captions are rebuilt only when
                        // either changes.
                        string model_name = json_get(http_result, "model_name");
                        string model_type = json_get(http_result, "model_type");
                        if (g_model_name != model_name || g_model_type != model_type)
                        {
                            g_model_name = model_name;
                            g_model_type = model_type;
                            change_specified_mode();
                            lblTitle.Text = g_model_name + g_app_title;
                            this.Text = g_model_name + g_app_title + g_VERSION + g_model_type_mode;
                        }

                        // A missing or unparsable port count parses as 0. That differs from any
                        // real count, so it is stored and passed to change_max_port_num, where it
                        // matches no branch.
                        int max_port_num = 0; int.TryParse(json_get(http_result, "max_port_num"), out max_port_num);
                        if (g_max_port_num != max_port_num)
                        {
                            g_max_port_num = max_port_num;
                            change_max_port_num();
                        }

                        // Both limits are compared as a pair, so the level lists are rebuilt once
                        // even when both change.
                        int min_powerlevel = 0; int.TryParse(json_get(http_result, "min_powerlevel"), out min_powerlevel);
                        int max_powerlevel = 0; int.TryParse(json_get(http_result, "max_powerlevel"), out max_powerlevel);
                        if (g_min_powerlevel != min_powerlevel || g_max_powerlevel != max_powerlevel)
                        {
                            g_min_powerlevel = min_powerlevel; g_max_powerlevel = max_powerlevel;
                            change_min_max_powerlevel();
                        }
                    }

                    //ステータス、タグ読取時間を更新
                    if (url.IndexOf("/reader/inventory/015status") >= 0)
                    {
                        // This branch and the ones below do not check the code. They run for any
                        // integer code, including 9999 from ProcessHttpApi's failure body, so the
                        // status text can come from an error reply.
                        g_inventory_status_message = json_get(http_result, "message");
                        g_inventory_readtime_sec = json_get(http_result, "readtime_sec");
                    }

                    //getList→ステータスを更新
                    if (url.IndexOf("/reader/inventory/014getlist") >= 0 || url.IndexOf("/reader/access/read/024getlist") >= 0)
                    {
                        g_inventory_status_message = json_get(http_result, "status");
                    }

                    if (url.IndexOf("/reader/inventory/014getlist") >= 0 || url.IndexOf("/reader/access/read/024getlist") >= 0 ||
                        url.IndexOf("/reader/access/read/027start_1time") >= 0 || url.IndexOf("/reader/inventory/017start_1time") >= 0 ||
                        url.IndexOf("/reader/access/write/037start_1time") >= 0 || url.IndexOf("/reader/access/kill/047start_1time") >= 0 || 
                        url.IndexOf("/reader/access/lock/057start_1time") >= 0)
                    {
                        // For list and single-shot replies, count gives the number of tag blocks.
                        // An unparsable count jumps to FAST_BREAK and keeps the parsed code. A
                        // count above 300 skips tag handling entirely.
                        string count = json_get(http_result, "count");
                        if (g_debug == 1) Log_WriteLine("http_get() count=" + count);
                        if (!int.TryParse(count, out g_lastgeListCnt)) goto FAST_BREAK;
                        if (g_lastgeListCnt <= 300)
                        {
                            int pos = 0;
                            for (int tag_index = 1; tag_index <= g_lastgeListCnt; tag_index++)
                            {
                                // Tag keys are numbered from 1 with three digits, such as x001Epc
                                // and x001Rssi. pos moves forward after each found key, so fields
                                // must appear in the order Epc, Rssi, AntId, ChanId, AccessData,
                                // with tags ascending. A missing key returns "" and leaves pos
                                // where it was.
                                var str_i = "x" + string.Format("{0:D3}", tag_index);
                                var str_Epc = json_get(http_result, str_i + "Epc", ref pos);
                                Log_WriteLine("str_i=" + str_i + " Epc=" + str_Epc);
                                // Missing numeric fields default to "0", so Rssi, AntId and ChanId
                                // parse as 0.
                                var str_Rssi = json_get(http_result, str_i + "Rssi", ref pos); if (str_Rssi == "") str_Rssi = "0";
                                int Rssi; int.TryParse(str_Rssi, out Rssi);
                                var str_AntId = json_get(http_result, str_i + "AntId", ref pos); if (str_AntId == "") str_AntId = "0";
                                int AntId; int.TryParse(str_AntId, out AntId);
                                var str_ChanId = json_get(http_result, str_i + "ChanId", ref pos); if (str_ChanId == "") str_ChanId = "0";
                                int ChanId; int.TryParse(str_ChanId, out ChanId);

                                //アクセス結果をタグ情報に上書き
                                bool valid_access_data = false; //READ_SUCCESSもしくはメモリデータ
                                string str_AccessData = "";
                                if (url.IndexOf("/reader/inventory/014getlist") >= 0) { //インベントリの場合
                                    str_AccessData = ""; //インベントリではEPCしかデータがないので空白
                                } else { //アクセスの場合
                                    // On a successful read the READ_SUCCESS_ prefix is removed, so
                                    // "READ_SUCCESS_017DF430" becomes "017DF430" and is marked
                                    // valid. g_accessData ends up holding the last tag's data.
                                    str_AccessData = json_get(http_result, str_i + "AccessData", ref pos); //e.g.017DF430
                                    if (str_AccessData.StartsWith("READ_SUCCESS_"))
                                    {
                                        str_AccessData = str_AccessData.Replace("READ_SUCCESS_", "");
                                        valid_access_data = true;
                                    }
                                    g_accessData = str_AccessData;
                                }

                                //アクセス１回のEPCフィルタ終了判定
                                if (g_epc_filter_string2 == str_Epc.Replace("-", "") && url.IndexOf("/reader/access/read/027start_1time") >= 0 && valid_access_data) {
                                    // The flag is set when the tag's EPC, with hyphens removed,
                                    // equals g_epc_filter_string2 and the single-shot operation
                                    // succeeded. A read needs the READ_SUCCESS_ prefix; write,
                                    // kill and lock need exactly WRITE_SUCCESS, KILL_SUCCESS or
                                    // LOCK_SUCCESS. This method only sets the flag and never
                                    // clears it.
                                    g_access_1success_flg = 1;
                                }
                                else if (g_epc_filter_string2 == str_Epc.Replace("-", "") && url.IndexOf("/reader/access/write/037start_1time") >= 0 && str_AccessData == "WRITE_SUCCESS")
                                {
                                    g_access_1success_flg = 1;
                                }
                                else if (g_epc_filter_string2 == str_Epc.Replace("-", "") && url.IndexOf("/reader/access/kill/047start_1time") >= 0 && str_AccessData == "KILL_SUCCESS")
                                {
                                    g_access_1success_flg = 1;
                                }
                                else if (g_epc_filter_string2 == str_Epc.Replace("-", "") && url.IndexOf("/reader/access/lock/057start_1time") >= 0 && str_AccessData == "LOCK_SUCCESS")
                                {
                                    g_access_1success_flg = 1;
                                }

                                //読取状態なら保存する
                                if (g_readstatus == 1)
                                {
                                    // Rows are saved only while reading (g_readstatus 1);
                                    // otherwise the tag blocks serve only the flag checks above.
                                    // The tag list update gets phase 0 and the current access
                                    // mode.
                                    Csv_WriteLine(str_Epc, AntId);
                                    //更新する
                                    update_taglist_from_getlist(str_Epc, Rssi, 0, AntId, ChanId, str_AccessData, g_Access_0r1e2t3u4i);
                                }
                            }
                        }
                    }
                }
            FAST_BREAK: 
                Log_WriteLine("http_get()... response_code=" + response);
                // The code is stored on every exit path, since each path passes through
                // FAST_BREAK.
                g_http_get_last_response_code = response;
                return response;
            }//lockObject
        }

        private string json_get(string json, string search)
        {
            // Expects each key on its own CRLF-ended line as "key":"value" plus one final
            // character. That last character is dropped, the quoted key and colon are skipped, and
            // quotes are removed. "response":"9999" loses its closing quote and yields 9999, and
            // "count":"5", loses the comma and yields 5. Only the first match is used. Returns ""
            // when the key or a following CRLF is missing.
            int index = json.IndexOf("\"" + search + "\"");
            if (index == -1) return "";
            string after_str = json.Substring(index);
            int last_index = after_str.IndexOf("\r\n");
            if (last_index == -1) return "";
            string ret = after_str.Substring(0, last_index - 1).Substring(search.Length + 3).Replace("\"", "");
            return ret;
        }
        private string json_get(string json, string search, ref int pos)
        {
            // Parses the same way, but searches from pos and, on a match, moves pos to the CRLF
            // ending that line. A key found 50 characters past pos 100, with its CRLF 20
            // characters later, sets pos to 170.
            int index = json.Substring(pos).IndexOf("\"" + search + "\"");
            if (index == -1) return "";
            string after_str = json.Substring(pos + index);
            int last_index = after_str.IndexOf("\r\n");
            if (last_index == -1) return "";
            string ret = after_str.Substring(0, last_index - 1).Substring(search.Length + 3).Replace("\"", "");
            pos = pos + index + last_index;
            return ret;
        }

        private static void add_1tag(string Epc, int Rssi, int Phase, int Antenna, int Channel, string Data, int MBank)
        {
            // A new tag starts with both its count and its maximum count at 1.
            add_1tag_sub(Epc, Rssi, Phase, Antenna, Channel, Data, 1, MBank);
        }
        private static void add_1tag_sub(string Epc, int Rssi, int Phase, int Antenna, int Channel, string Data, int Cnt, int MBank)
        {
            // Text fields start empty, listViewID -1 marks the tag as not yet shown, and Array
            // gets ARRAY_SIZE zeroed slots.
            TAGLIST T = new TAGLIST();
            T.Epc = Epc; T.MaxCnt = Cnt; T.Cnt = Cnt; T.Rssi = Rssi; T.Phase = Phase;
            T.Seen = 0; T.UnSeen = 0; T.listViewID = -1; T.RegFilter = 0; T.UserMemory = ""; T.TID = "";
            T.APassword = ""; T.KPassword = ""; T.Comment = "";
            T.Antenna = Antenna; T.Channel = Channel;
            T.Array = new int[ARRAY_SIZE]; T.Status = 0; T.ArrayText = "";

            //Data をセットする
            if (Data != "" && g_Access_0r1e2t3u4i == 3) {
                T.UserMemory = Data;
            }
            else if (Data != "" && g_Access_0r1e2t3u4i == 2) {
                T.TID = Data;
            }
            else if (Data != "" && g_Access_0r1e2t3u4i == 1) {
                T.Comment = Data;
            }
            else if (Data != "" && g_Access_0r1e2t3u4i == 0) {
                // Mode 0: 16 characters fill KPassword with the first 8 and APassword with the
                // last 8; 8 characters fill only KPassword.
                if (Data.Length == 16) {
                    T.KPassword = Data.Substring(0, 8); T.APassword = Data.Substring(8, 8);
                }
                else if (Data.Length == 8) {
                    T.KPassword = Data.Substring(0, 8);
                }
                else if (Data.StartsWith("READ_ERROR")) {
                    // A READ_ERROR reply marks KPassword when at least 4 reserved bytes are read,
                    // and marks both fields when exactly 8 are read.
                    if (g_rsv_bytes >= 4) {
                        T.KPassword = "READ_ERROR";
                    }
                    if (g_rsv_bytes == 8) {
                        T.KPassword = "READ_ERROR";
                        T.APassword = "READ_ERROR";
                    }
                }
            }
            // The tag is appended to the shared static list, and g_taglist_Count is raised with
            // it.
            taglist.Add(T); g_taglist_Count++;
        }

        private static string display_temp(int temp)
        {
            string ret = "";
            // Formats hundredths with a sign and two decimals: -1205 becomes "-12.05" and 5
            // becomes "0.05".
            if (temp < 0) { ret += "-"; temp *= -1; }
            ret += (temp / 100).ToString();
            ret += ".";
            ret += string.Format("{0:D2}", temp % 100);
            return ret;
        }

        private static void add_sensor_tag_log(string str_Epc, int temp, int humid, int pres, int ill)
        {
            // Builds one CSV line from a timestamp, the EPC, temperature and humidity in
            // hundredths, pressure in tenths and raw illuminance. For example, 2534, 4567, 10132
            // and 300 give "25.34,45.67,1013.2,300".
            var str_log = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "," + str_Epc + "," + display_temp(temp) + "," +
                            (humid / 100) + "." + string.Format("{0:D2}", humid % 100) + "," +
                            (pres / 10) + "." + (pres % 10) + "," + ill;
            StreamWriter sw;
            string filePath = AppDomain.CurrentDomain.BaseDirectory + "sensor_taglist.log";
            // Opens sensor_taglist.log in the application folder in append mode with Shift_JIS
            // encoding, then writes and closes it on each call.
            sw = new StreamWriter(filePath, true, Encoding.GetEncoding("shift_jis"));
            sw.WriteLine(str_log); sw.Close();
        }
    }
}

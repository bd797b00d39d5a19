/*
 * Sends commands to an RFID reader and merges what it reports into the shared static tag list. For
 * most commands, g_UseLlrp_flg picks the transport on each call: an HTTP-style command path
 * through http_get (where 0 means success), or the LlrpClient object. Most methods log a start
 * line, then either "ERROR:" with false or "SUCCESS:" with true. Periodic memory reading moves to
 * a different tag bank on every sixth pass of g_UpdateListView_loop_cnt. Single-tag read, write,
 * lock and kill first set an EPC filter and connect. They then configure before starting, judge
 * the outcome from the shared g_access_1success_flg and g_accessData, clear the filter, and append
 * a line to access.log.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using RsClass;
using LLRP;

namespace Example
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Merges one read into the existing taglist entry at ID_found, which must be below
        /// g_taglist_Count. Rssi, Phase, Antenna and Channel are overwritten by the latest read.
        /// Data goes to at most one column, chosen by the static g_Access_0r1e2t3u4i field: 0
        /// Reserve passwords, 1 Comment, 2 TID, 3 UserMemory. An empty Data, or a field value of 4,
        /// leaves every data column as it was.
        /// </summary>
        private static void update_1tag(int ID_found, string Epc, int Rssi, int Phase, int Antenna, int Channel, string Data, int MBank)
        {
            taglist[ID_found].MaxCnt += 1;
            // Once MaxCnt reaches MAX_MAXCNT, further reads leave it there, while Cnt on the next
            // line keeps counting with no cap.
            if (taglist[ID_found].MaxCnt > MAX_MAXCNT) taglist[ID_found].MaxCnt = MAX_MAXCNT;
            taglist[ID_found].Cnt += 1;
            taglist[ID_found].Rssi = Rssi;
            taglist[ID_found].Phase = Phase;
            taglist[ID_found].Antenna = Antenna;
            taglist[ID_found].Channel = Channel;

            //表示するメモリバンクは現在のメモリバンク「g_Access_0r1e2t3u4i」の値を使う。
            if (Data != "" && g_Access_0r1e2t3u4i == 3) //表示対象はユーザメモリ
            {
                taglist[ID_found].UserMemory = Data;
            }
            else if (Data != "" && g_Access_0r1e2t3u4i == 2) //表示対象はTID
            {
                taglist[ID_found].TID = Data;
            }
            else if (Data != "" && g_Access_0r1e2t3u4i == 1) //表示対象はComment
            {
                taglist[ID_found].Comment = Data;
            }
            else if (Data != "" && g_Access_0r1e2t3u4i == 0) //表示対象はReserve
            {
                // Length counts characters. A 16-character Reserve read such as "1111AAAA2222BBBB"
                // is split into KPassword "1111AAAA" and APassword "2222BBBB". An 8-character read
                // sets only KPassword. Any other length that does not start with READ_ERROR
                // changes nothing.
                if (Data.Length == 16)
                {
                    //もしPWリードでKillAccessPWが16バイトならキスパ、アクスパに分けて表示
                    taglist[ID_found].KPassword = Data.Substring(0, 8);
                    taglist[ID_found].APassword = Data.Substring(8, 8);
                }
                else if (Data.Length == 8)
                {
                    //もしPWリードでキルパスワードが8バイトならキスパに表示
                    taglist[ID_found].KPassword = Data.Substring(0, 8);
                }
                else if (Data.StartsWith("READ_ERROR"))
                {
                    // A failed Reserve read is marked according to how many bytes were requested.
                    // With a g_rsv_bytes of 4 or more, KPassword is marked, and exactly 8 also
                    // marks APassword. Below 4, nothing is marked.
                    if (g_rsv_bytes >= 4) //Reserve指定時
                    {
                        taglist[ID_found].KPassword = "READ_ERROR";
                    }
                    if (g_rsv_bytes == 8) //Reserve指定時
                    {
                        taglist[ID_found].KPassword = "READ_ERROR";
                        taglist[ID_found].APassword = "READ_ERROR";
                    }
                }
            }

        }

        /// <summary>
        /// Public static entry point that files one reported tag. Existing entries are found by EPC
        /// and updated through update_1tag. Unseen EPCs are added through add_1tag only while
        /// g_taglist_Count is below MAX_TAGLIST_COUNT; once the list is full, reads of new EPCs are
        /// dropped without any log line. Inside this method, the parameter named
        /// g_Access_0r1e2t3u4i hides the static field of the same name.
        /// </summary>
        public static void update_taglist_from_getlist(
            string Epc, int Rssi, int Phase, int Antenna, int Channel, string Data, int g_Access_0r1e2t3u4i)
        {
            if (g_debug == 1)
            {
                Log_WriteLine("update_taglist_from_getlist()... Epc=" + Epc + " Data=" + Data);
            }
            int ID_found = -1;
            // Linear scan where the first match wins. String == is an ordinal, case-sensitive
            // comparison, so "3000-AB" and "3000AB" count as different tags.
            for (int i = 0; i < g_taglist_Count; i++)
            {
                if (taglist[i].Epc == Epc)
                {
                    ID_found = i;
                    break;
                }
            }
            if (ID_found == -1)
            {
                if (g_taglist_Count < MAX_TAGLIST_COUNT)
                {
                    add_1tag(Epc, Rssi, Phase, Antenna, Channel, Data, g_Access_0r1e2t3u4i);
                    ID_found = g_taglist_Count - 1; // これから表示するタグのIDindex番号として
                }
            }
            else
            {
                update_1tag(ID_found, Epc, Rssi, Phase, Antenna, Channel, Data, g_Access_0r1e2t3u4i);
            }
        }

        /// <summary>
        /// Puts the reader module back to its defaults: an HTTP reset command, or an LLRP
        /// factory-default reset. g_resetModule_ErrMsg is cleared first, so after a failure the
        /// caller sees only this call's reason. Only HTTP return code 9997 fills it. Other HTTP
        /// failures, and LLRP failures, leave it empty.
        /// </summary>
        private bool resetModule()
        {
            Log_WriteLine("resetModule()... ");
            g_resetModule_ErrMsg = "";

            if (!g_UseLlrp_flg)
            {
                int retcode = http_get("/reader/module/004reset");

                if (retcode != 0)
                {
                    // The message asks the user to disable the embedded application setting.
                    if (retcode == 9997) g_resetModule_ErrMsg = "組込アプリケーションの設定を無効に設定してください。";
                    Log_WriteLine("ERROR: resetModule()");
                    return false;
                }
            }
            else
            {
                if (!LlrpClient.resetToFactoryDefault()) { Log_WriteLine("ERROR: resetModule()"); return false; }
            }

            Log_WriteLine("SUCCESS: resetModule()");
            return true;
        }

        /// <summary>
        /// GPI inputs need explicit enabling only under LLRP, where the result of
        /// setReaderConfigGpiConfig is passed straight back. The HTTP path sends nothing and
        /// reports success.
        /// </summary>
        private bool setGpiEnable()
        {
            Log_WriteLine("setGpiEnable()... ");

            if (g_UseLlrp_flg)
            {
                return LlrpClient.setReaderConfigGpiConfig();
            }
            else
            {
                //HTTPでは個別のGPI設定はなし。GPI設定は常時有効
                return true;
            }
        }

        /// <summary>
        /// Pushes session, tag population, channel index and mode index to the reader. Over HTTP,
        /// the dwell time decides auto_dwelltime. A g_dwelltime below 10 (for example 5) sends
        /// auto_dwelltime=1. A value of 10 or more (for example 200) sends 0, and
        /// setAntennaIndividual then supplies the fixed per-port dwelltime.
        /// </summary>
        private bool setAntennaCommon()
        {
            Log_WriteLine("setAntennaCommon()... ");

            if (!g_UseLlrp_flg)
            {
                if (g_dwelltime >= 10)
                {
                    if (http_get("/reader/antenna/common/006setconfig?session=" + g_session +
                        "&population=" + g_tag_population +
                        "&channelindex=" + g_channel_index +
                        "&modeindex=" + g_modeindex +
                        "&auto_dwelltime=0") != 0)
                    { Log_WriteLine("ERROR: setAntennaCommon()"); return false; }
                }
                else
                {
                    if (http_get("/reader/antenna/common/006setconfig?session=" + g_session +
                        "&population=" + g_tag_population +
                        "&channelindex=" + g_channel_index +
                        "&modeindex=" + g_modeindex +
                        "&auto_dwelltime=1") != 0)
                    { Log_WriteLine("ERROR: setAntennaCommon()"); return false; }
                }
            }
            else
            {
                // LLRP does not take channel index 0 here. It is replaced by 1 both in
                // g_channel_index and in SetPanel_cmbChannel, so the settings panel shows the
                // value actually sent. This sets the control directly rather than through Invoke.
                if (g_channel_index == 0)
                {
                    g_channel_index = 1;
                    SetPanel_cmbChannel.SelectedIndex = 1;
                }

                // Under LLRP, transmit power g_level_tenth_dbm is also part of the common
                // configuration. The HTTP path sends power per port instead.
                if (!LlrpClient.setReaderConfigCommon(g_session, g_tag_population, g_channel_index, g_modeindex, g_level_tenth_dbm))
                { Log_WriteLine("ERROR: setAntennaCommon()"); return false; }
            }

            Log_WriteLine("SUCCESS: setAntennaCommon()");
            return true;
        }

        /// <summary>
        /// Configures ports 1 to g_max_port_num in order. The first failing port ends the loop and
        /// leaves later ports untouched. Any port number above 6 is sent with antennastatus 0 by
        /// setAntennaIndividual.
        /// </summary>
        private bool setAntennaIndividualAll()
        {
            for (int i = 1; i <= g_max_port_num; i++)
            {
                if (!setAntennaIndividual(i)) { Log_WriteLine("ERROR: setAntennaIndividualAll()"); return false; }
            }

            // Under LLRP, the RoSpec is deleted and added again after the antenna settings change.
            // The method returns true whatever these two calls return.
            if (g_UseLlrp_flg)
            {
                LlrpClient.deleteRoSpec();
                LlrpClient.addRoSpec();
            }

            Log_WriteLine("SUCCESS: setAntennaIndividualAll()");
            return true;
        }

        //利用有無が1のアンテナポートのみ設定する。
        private bool setAntennaIndividual_onlyEnabled()
        {
            // Always walks ports 1 to 6, whatever g_max_port_num is. A port whose use flag is not
            // exactly 1 is skipped with no request, so its previous reader settings stay in place.
            for (int i = 1; i <= 6; i++)
            {
                int val = 0;
                if (i == 1) val = g_ant1_use;
                if (i == 2) val = g_ant2_use;
                if (i == 3) val = g_ant3_use;
                if (i == 4) val = g_ant4_use;
                if (i == 5) val = g_ant5_use;
                if (i == 6) val = g_ant6_use;

                if ((val == 1) && !setAntennaIndividual(i)) { Log_WriteLine("ERROR: setAntennaIndividual_onlyEnabled()"); return false; }
            }

            Log_WriteLine("SUCCESS: setAntennaIndividual_onlyEnabled()");
            return true;
        }

        /// <summary>
        /// Configures one port. The port's use flag (0 for any i outside 1 to 6) is sent as
        /// antennastatus, together with power and the RSSI threshold g_filter_rssi.
        /// </summary>
        private bool setAntennaIndividual(int i)
        {
            Log_WriteLine("setAntennaIndividual()... ant=" + i);

            int antennastatus = 0;
            if (i == 1) antennastatus = g_ant1_use;
            if (i == 2) antennastatus = g_ant2_use;
            if (i == 3) antennastatus = g_ant3_use;
            if (i == 4) antennastatus = g_ant4_use;
            if (i == 5) antennastatus = g_ant5_use;
            if (i == 6) antennastatus = g_ant6_use;

            if (!g_UseLlrp_flg)
            {

                // dwelltime is only sent when it is 10 or more. This matches auto_dwelltime=0 from
                // setAntennaCommon. For i=2, status 1, power 250, dwell 100 and sensibility -70,
                // the path is
                // "/reader/antenna/2/008setconfig?antennastatus=1&powerlevel=250&dwelltime=100&sensibility=-70".
                if (g_dwelltime >= 10)
                {
                    if (http_get("/reader/antenna/" + i + "/008setconfig?antennastatus=" + antennastatus + "&powerlevel=" + g_level_tenth_dbm + "&dwelltime=" + g_dwelltime + "&sensibility=" + g_filter_rssi) != 0)
                    { Log_WriteLine("ERROR: setAntennaIndividual()"); return false; }
                }
                else
                {
                    if (http_get("/reader/antenna/" + i + "/008setconfig?antennastatus=" + antennastatus + "&powerlevel=" + g_level_tenth_dbm + "&sensibility=" + g_filter_rssi) != 0)
                    { Log_WriteLine("ERROR: setAntennaIndividual()"); return false; }
                }
            }
            else
            {
                // LLRP configures only enabled ports. For a disabled port, no request is sent and
                // success is still logged and returned.
                if (antennastatus == 1)
                {
                    if (!LlrpClient.setReaderConfigIndividual(i, g_channel_index, g_level_tenth_dbm))
                    { Log_WriteLine("ERROR: setAntennaIndividual()"); return false; }
                }
            }

            Log_WriteLine("SUCCESS: setAntennaIndividual()");
            return true;
        }

        /// <summary>
        /// Sets or clears EPC filter slot chan1to3 with memory bank mb, start bit and mask length.
        /// Over HTTP, an empty Epc is sent as mask "00", with masklen_bit as given. Under LLRP,
        /// only slot 1 is applied, using just EnFlg and Epc; mb, start and masklen_bit play no
        /// part.
        /// </summary>
        private bool setEpcFilter(int EnFlg, string Epc, int chan1to3, int mb, int start, int masklen_bit)
        {
            Log_WriteLine("setEpcFilter()... EnFlg=" + EnFlg + " Epc=" + Epc + " chan1to3=" + chan1to3 + " mb=" + mb + " start=" + start + " masklen_bit=" + masklen_bit);

            if (!g_UseLlrp_flg)
            {
                if (http_get("/reader/antenna/common/filter/" + chan1to3 + "/010setconfig?&filterstatus=" + EnFlg +
                        "&f_memorybank=" + mb +
                        "&f_start_bit=" + start +
                        "&f_mask=" + ((Epc == "") ? "00" : Epc) +
                        "&f_masklen_bit=" + masklen_bit) != 0)
                { Log_WriteLine("ERROR: setEpcFilter()"); return false; }
            }
            else
            {
                if (chan1to3 == 1)
                {
                    if (!LlrpClient.setReaderConfigFilter(EnFlg, Epc))
                    { Log_WriteLine("ERROR: setEpcFilter()"); return false; }
                }
                else
                {
                    // Slots 2 and 3 are not applied under LLRP, yet the method still logs success
                    // and returns true.
                    Log_WriteLine("Skip setEpcFilter() （未実装項目）");
                }
            }

            Log_WriteLine("SUCCESS: setEpcFilter()");
            return true;
        }
        private bool setEpcFilter(int EnFlg, string Epc, int chan1to3, int mb, int start)
        {
            // Derives the mask length at 4 bits per hex character: "30001234" gives 32 bits, and
            // an empty Epc gives 0. A '-' is counted too ("3000-1234" gives 36), so the EPC should
            // be passed without dashes. A null Epc throws at Epc.Length.
            return setEpcFilter(EnFlg, Epc, chan1to3, mb, start, Epc.Length * 4); 
        }

        private bool set_inv_config(int mode0or1)
        {
            Log_WriteLine("set_inv_config()... mode=" + mode0or1);

            if (!g_UseLlrp_flg)
            {
                int stop_timer = 0;
                // A two-port reader with g_max_read_sec 0 gets a 60-second stop timer. Every other
                // combination sends g_max_read_sec unchanged; for example, 4 ports with 0 seconds
                // sends stop_timer=0.
                if ((g_max_port_num == 2) && (g_max_read_sec == 0))
                {
                    stop_timer = 60;
                }
                else
                {
                    stop_timer = g_max_read_sec;
                }

                // get_chanid_flg=1 and trigger=0 are fixed. The stop counter, sleep rate and
                // power-save timer come from the globals.
                if (http_get("/reader/inventory/012setconfig" +
                    "?stop_timer=" + stop_timer +
                    "&stop_counter=" + g_max_read_counter +
                    "&get_chanid_flg=1&sleep_rate=" + g_sleep_rate +
                    "&psave_timer=" + g_psave_timer +
                    "&trigger=0") != 0)
                { Log_WriteLine("ERROR: set_inv_config()"); return false; }
            }
            else
            {
                //HTTP版では必要だが、LLRP版では機能分離仕様なので、この関数ではタイマー等の設定はできない。
                Log_WriteLine("Skip set_inv_config() （未実装項目）timer counter sleep_rateの設定機能がLLRPにない");
            }

            Log_WriteLine("SUCCESS: set_inv_config()");
            return true;
        }

        /// <summary>
        /// Over HTTP, continue_flg is passed through as the continue parameter. Under LLRP it is
        /// ignored, and the RoSpec must be enabled before it is started; a failed enable skips the
        /// start.
        /// </summary>
        private bool startInventory(int continue_flg)
        {
            Log_WriteLine("startInventory()... for inventory continue=" + continue_flg);

            if (!g_UseLlrp_flg)
            {
                if (http_get("/reader/inventory/013start?continue=" + continue_flg) != 0)
                { Log_WriteLine("ERROR: startInventory()"); return false; }
            }
            else
            {
                if (!LlrpClient.enableRoSpec()) { Log_WriteLine("ERROR: startInventory()"); return false; }
                if (!LlrpClient.startRoSpec()) { Log_WriteLine("ERROR: startInventory()"); return false; }
            }

            Log_WriteLine("SUCCESS: startInventory()");
            return true;
        }

        private bool stopInventory()
        {
            Log_WriteLine("stopInventory()... for inventory");

            if (!g_UseLlrp_flg)
            {
                if (http_get("/reader/inventory/016stop") != 0)
                { Log_WriteLine("ERROR: stopInventory()"); return false; }
            }
            else
            {
                // Stops the RoSpec, then deletes it and the AccessSpec. The first failing step
                // ends the method, so the deletions after it do not run.
                if (!LlrpClient.stopRoSpec()) { Log_WriteLine("ERROR: stopInventory()"); return false; }
                if (!LlrpClient.deleteRoSpec()) { Log_WriteLine("ERROR: stopInventory()"); return false; }
                if (!LlrpClient.deleteAccessSpec()) { Log_WriteLine("ERROR: stopInventory()"); return false; }
            }

            Log_WriteLine("SUCCESS: stopInventory()");
            return true;
        }

        private bool serialClose()
        {
            Log_WriteLine("serialClose()...");
            // The close command goes out through http_get only when g_UseSerial_flg is set.
            // Otherwise nothing is sent and false is returned.
            if (g_UseSerial_flg)
            {
                int retcode = http_get("/reader/module/099serial_close");
                if (retcode == 0)
                {
                    Log_WriteLine("SUCCESS: serialClose()");
                    return true;
                }
                else
                {
                    Log_WriteLine("ERROR: serialClose() response_code=" + retcode);
                    return false;
                }
            }
            else
            {
                Log_WriteLine("serialClose()... cannot close serial via http.");
                return false;
            }
        }

        /// <summary>
        /// Reads six GPI states into the ref arguments.
        /// </summary>
        private bool getGpiBulk(ref int val1, ref int val2, ref int val3, ref int val4, ref int val5, ref int val6)
        {
            Log_WriteLine("getGpiBulk()...");
            if (!g_UseLlrp_flg)
            {
                string content = "";
                int retcode = http_get("/reader/module/061getgpi", ref content);
                if (retcode == 0)
                {
                    //0と1以外の値は-1とする
                    for (int i = 1; i <= 6; i++)
                    {
                        // Anything json_get returns other than the exact strings "0" or "1"
                        // becomes -1. For example, gpi1 "1", gpi2 "0" and gpi3 "x" give 1, 0 and
                        // -1.
                        string str = json_get(content, "gpi" + i);
                        int val = -1;
                        if (str == "0") val = 0;
                        if (str == "1") val = 1;
                        switch (i)
                        {
                            case 1: val1 = val; break;
                            case 2: val2 = val; break;
                            case 3: val3 = val; break;
                            case 4: val4 = val; break;
                            case 5: val5 = val; break;
                            case 6: val6 = val; break;
                        }
                    }
                }
                else
                {
                    Log_WriteLine("ERROR: getGpiBulk()");
                    // A failed HTTP request sets all six outputs to -1, so callers can tell them
                    // apart from real 0/1 states.
                    val1 = -1; val2 = -1; val3 = -1; val4 = -1; val5 = -1; val6 = -1;
                    return false;
                }
            }
            else
            {
                // The LLRP path does not check this call, and the method returns true whatever it
                // does.
                LlrpClient.getReaderConfigGpiState(ref val1, ref val2, ref val3, ref val4, ref val5, ref val6);
            }

            Log_WriteLine("SUCCESS: getGpiBulk() " + val1 + " " + val2 + " " + val3 + " " + val4 + " " + val5 + " " + val6);
            return true;
        }

        private bool setGpoBulk(int val1, int val2, int val3, int val4, int val5, int val6)
        {
            Log_WriteLine("setGpoBulk()..." + val1 + " " + val2 + " " + val3 + " " + val4 + " " + val5 + " " + val6);

            if (!g_UseLlrp_flg)
            {
                //0と1以外は指定しない、複数指定可能なので次のように組み立てる。
                string url = "/reader/module/062setgpo?";
                // Only values 0 or 1 go into the query, each followed by '&'. For val1=1, val2=-1,
                // val3=0 and the rest 5, the URL becomes "/reader/module/062setgpo?gpo1=1&gpo3=0"
                // once the trailing '&' is cut.
                for (int i = 1; i <= 6; i++)
                {
                    switch (i)
                    {
                        case 1: if (val1 == 0 || val1 == 1) { url = url + "gpo1=" + val1 + "&"; } break;
                        case 2: if (val2 == 0 || val2 == 1) { url = url + "gpo2=" + val2 + "&"; } break;
                        case 3: if (val3 == 0 || val3 == 1) { url = url + "gpo3=" + val3 + "&"; } break;
                        case 4: if (val4 == 0 || val4 == 1) { url = url + "gpo4=" + val4 + "&"; } break;
                        case 5: if (val5 == 0 || val5 == 1) { url = url + "gpo5=" + val5 + "&"; } break;
                        case 6: if (val6 == 0 || val6 == 1) { url = url + "gpo6=" + val6 + "&"; } break;
                    }
                }
                // If no value was 0 or 1, the URL is unchanged and false is returned. No request
                // is sent and no error line is logged.
                if (url == "/reader/module/062setgpo?") return false;
                url = url.Substring(0, url.Length - 1);
                int retcode = http_get(url);
                if (retcode != 0)
                {
                    Log_WriteLine("ERROR: setGpoBulk()");
                    return false;
                }
            }
            else
            {
                // LLRP receives all six values unfiltered, and its result is not checked.
                LlrpClient.setReaderConfigGpoData(val1, val2, val3, val4, val5, val6);
            }

            Log_WriteLine("SUCCESS: setGpoBulk()");
            return true;
        }

        private string getList()
        {
            Log_WriteLine("getList()... ");
            // Returns the status text that the reply handling writes into
            // g_inventory_status_message during http_get. It is cleared first, so an old status is
            // never returned. On a failed request, whatever was written is still returned,
            // possibly "". Mode 1 fetches the memory-read list and any other mode fetches the
            // inventory list. LLRP always returns "".
            if (!g_UseLlrp_flg)
            {
                g_inventory_status_message = ""; // This variable will be updated by the background server thread
                if (g_read_mode_0inv_1mem == 1) //メモリ読み取りモード
                {
                    if (http_get("/reader/access/read/024getlist") != 0)
                    { Log_WriteLine("ERROR: getList()"); return g_inventory_status_message; }
                }
                else
                {
                    if (http_get("/reader/inventory/014getlist") != 0)
                    { Log_WriteLine("ERROR: getList()"); return g_inventory_status_message; }
                }
            }
            else
            {
                g_inventory_status_message = "";
                // This variable will be updated by the background server thread
            }

            Log_WriteLine("SUCCESS: getList() " + g_inventory_status_message);
            return g_inventory_status_message;
        }

        /// <summary>
        /// Picks the next bank for periodic reads, returning 0 to 3 or 4 for inventory only. If all
        /// four byte counts sum to zero, it returns 4. Otherwise it steps down from the current
        /// value, wrapping from 0 to 3 and skipping banks whose byte count is 0, with the starting
        /// bank tried last. For example, with current 3, TID 0 bytes and EPC 12 bytes, bank 2 is
        /// skipped and 1 is returned. From a start between 0 and 4, the loop ends within four
        /// steps, because a non-zero sum means at least one count is non-zero.
        /// </summary>
        private static int change_g_Access_0r1e2t3u4i()
        {
            int loop_tmp = g_Access_0r1e2t3u4i;
            if ((g_usr_bytes + g_tid_bytes + g_rsv_bytes + g_epc_bytes) == 0)
            {
                return 4;
            }

            while (true)
            {
                //UserMemory→TID→EPC→Reserve→UserMemory→... の順に、読み取りバイト数が0でないバンクを選ぶ
                loop_tmp -= 1; if (loop_tmp < 0) loop_tmp = 3;
                switch (loop_tmp)
                {
                    case 0: if (g_rsv_bytes != 0) return loop_tmp; break;
                    case 1: if (g_epc_bytes != 0) return loop_tmp; break;
                    case 2: if (g_tid_bytes != 0) return loop_tmp; break;
                    case 3: if (g_usr_bytes != 0) return loop_tmp; break;
                }
            }
        }


        private bool setMemoryReadConfig_change()
        {

            // Save the old value of g_Access_0r1e2t3u4i
            int old_g_Access_0r1e2t3u4i = g_Access_0r1e2t3u4i;

            // This variable will be updated by this function, to correct index based on usrbytes mask tidbytes rsvbytes
            int updated_g_Access_0r1e2t3u4i = -1;

            {
                int startWord = 0;
                int readWord = 0;
                // The bank only moves when the loop counter is a multiple of 6 (0, 6, 12 and so
                // on). The passes between keep reading the same bank.
                if (g_UpdateListView_loop_cnt % 6 == 0)
                {
                    updated_g_Access_0r1e2t3u4i = change_g_Access_0r1e2t3u4i();
                    Log_WriteLine("setMemoryReadConfig_change()... change g_Access_0r1e2t3u4i from " +
                        old_g_Access_0r1e2t3u4i + " to " + updated_g_Access_0r1e2t3u4i);

                    bool change_flg = true;
                    // ここから呼ばれるリード処理の範囲
                    switch (updated_g_Access_0r1e2t3u4i)
                    {
                        // Byte counts become 16-bit words by integer division, and every bank is
                        // read from word 0. For example, g_usr_bytes 8 reads 4 words, while 5
                        // reads 2 words and leaves the last byte unread.
                        case 0: startWord = 0; readWord = g_rsv_bytes / 2; g_read_target_label = "（ﾊﾟｽﾜｰﾄﾞ " + g_rsv_bytes + "ﾊﾞｲﾄ ﾘｰﾄﾞ実行）"; break;//RESERVE設定済み
                        case 1: startWord = 0; readWord = g_epc_bytes / 2; g_read_target_label = "（EPC " + g_epc_bytes + "ﾊﾞｲﾄ ﾘｰﾄﾞ実行）"; break;//EPC設定済み
                        case 2: startWord = 0; readWord = g_tid_bytes / 2; g_read_target_label = "（TID  " + g_tid_bytes + "ﾊﾞｲﾄ ﾘｰﾄﾞ実行）"; break;//TID設定済み
                        case 3: startWord = 0; readWord = g_usr_bytes / 2; g_read_target_label = "（ﾕｰｻﾞﾒﾓﾘ  " + g_usr_bytes + "ﾊﾞｲﾄ ﾘｰﾄﾞ実行）"; break;//ユーザメモリ設定済み
                        // Value 4 means inventory only. The label is updated, the LLRP AccessSpec
                        // is removed, no read is configured, and g_Access_0r1e2t3u4i keeps its
                        // previous value.
                        default: g_read_target_label = "（ｲﾝﾍﾞﾝﾄﾘ実行）"; // case 4:
                            if (g_UseLlrp_flg)
                            {
                                LlrpClient.deleteAccessSpec();
                            }
                            change_flg = false;
                            break;
                    }
                    if (change_flg)
                    {
                        if (setMemoryReadConfig_1time(
                            updated_g_Access_0r1e2t3u4i,
                            startWord, //setMemoryReadConfig()は毎回、上書きしている。上書きしている理由はstartWordを前回値のまま引き継いではならないから
                            readWord
                            ) == false)
                        {
                            Log_WriteLine("ERROR: setMemoryReadConfig_change()");
                            return false;
                        }
                        // The field changes only after the reader has accepted the new read
                        // configuration. On failure, false is returned and the old bank index
                        // stays.
                        g_Access_0r1e2t3u4i = updated_g_Access_0r1e2t3u4i;
                    }
                }
                else
                {
                    Log_WriteLine("setMemoryReadConfig_change()... no change g_Access_0r1e2t3u4i=" + g_Access_0r1e2t3u4i);
                }

                Log_WriteLine("SUCCESS: setMemoryReadConfig_change()");
                return true;
            }
        }

        /// <summary>
        /// Installs a one-shot read of readWord words from startWord in bank MBank, using
        /// g_access_password.
        /// </summary>
        private bool setMemoryReadConfig_1time(int MBank, int startWord, int readWord)
        {
            Log_WriteLine("setMemoryReadConfig_1time()...");

            if (!g_UseLlrp_flg)
            {
                if (http_get("/reader/access/read/022setconfig?r_memorybank=" + MBank + "&r_start_word=" + startWord + "&r_readlen_word=" + readWord + "&r_access_password=" + g_access_password)!= 0)
                { Log_WriteLine("ERROR: setMemoryReadConfig_1time()"); return false; }
            }
            else
            {
                // Under LLRP, the old AccessSpec is deleted, a read spec is added, and it is then
                // enabled, stopping at the first failure. The EPC filter is passed only while
                // g_epc_filter_flg2 is 1; otherwise the filter string is empty.
                if (!LlrpClient.deleteAccessSpec()) { Log_WriteLine("ERROR: setMemoryReadConfig_1time()"); return false; }
                if (!LlrpClient.addAccessSpec(2, MBank, startWord, readWord, g_access_password, 
                    ((g_epc_filter_flg2 == 1) ? g_epc_filter_string2 : ""), ""))
                { Log_WriteLine("ERROR: setMemoryReadConfig_1time()"); return false; }
                if (!LlrpClient.enableAccessSpec()) { Log_WriteLine("ERROR: setMemoryReadConfig_1time()"); return false; }
            }

            Log_WriteLine("SUCCESS: setMemoryReadConfig_1time()");
            return true;
        }

        private void change_listView1_column_header(int i)
        {
            // Control.Invoke runs the header change on the UI thread and waits for it. Only the
            // column for bank i, out of columns 5 to 8, gets a title; any other i, such as 4,
            // blanks all four. The list view must have at least nine columns.
            Invoke((MethodInvoker)delegate
            {
                for (int j = 5; j <= 8; j++)
                {
                    switch (j)
                    {
                        case 5: listView1.Columns[j].Text = ((i == 0) ? "Reserve" : ""); break;
                        case 6: listView1.Columns[j].Text = ((i == 1) ? "Comment" : ""); break;
                        case 7: listView1.Columns[j].Text = ((i == 2) ? "TID" : ""); break;
                        case 8: listView1.Columns[j].Text = ((i == 3) ? "UserMemory" : ""); break;

                    }
                }
            });
        }

        /// <summary>
        /// HTTP only, with no LLRP branch. The request asks for a single inventory pass, and
        /// continue is 0 only on the first pass, when g_UpdateListView_loop_cnt is 0.
        /// </summary>
        private bool startInventory_1time(int async)
        {
            int continue_flg = 0;

            //呼出回数が1回目のみ継続なし（continue=0）
            if (g_UpdateListView_loop_cnt == 0) continue_flg = 0; else continue_flg = 1;
            Log_WriteLine("startInventory_1time()... async=" + async + " continue=" + continue_flg);
            int retcode = http_get("/reader/inventory/017start_1time?async=" + async + "&continue=" + continue_flg);
            if (retcode == 0)
            {
                Log_WriteLine("SUCCESS: startInventory_1time()");
                return true;
            }
            else
            {
                Log_WriteLine("ERROR: startInventory_1time() response_code=" + retcode);
                return false;
            }
        }


        private string getInvStatusTime()
        {
            if (!g_UseLlrp_flg)
            {
                Log_WriteLine("getInvStatusTime()... "); g_inventory_status_message = ""; // これから呼び出しているサブルーチン内でこの変数は更新される
                // The http_get return code is ignored. The method returns whatever status text the
                // reply handling left in g_inventory_status_message, which is "" if it wrote none.
                http_get("/reader/inventory/015status"); //リアルタイム表示する場合は毎回アクセスする命令
                Log_WriteLine("getInvStatusTime() g_inventory_status_message=" + g_inventory_status_message); return g_inventory_status_message;
            }
            else
            {
                return "";
            }
        }

        private bool startMemoryRead_1time(int async)
        {
            if (!g_UseLlrp_flg)
            {
                int start_flg = 0; //for memory read
                // continue is 1 only when the loop counter is at least 1 and g_readstatus is
                // non-zero. For example, loop 3 with g_readstatus 0 sends continue=0.
                if (g_UpdateListView_loop_cnt < 1) start_flg = 0;
                else start_flg = 1;
                if (g_readstatus == 0) start_flg = 0;

                int retcode = 0;
                Log_WriteLine("startMemoryRead_1time()... async=" + async + " continue=" + start_flg);
                retcode = http_get("/reader/access/read/027start_1time?async=" + async + "&continue=" + start_flg);
                if (retcode == 0)
                {
                    Log_WriteLine("SUCCESS: startMemoryRead_1time()");
                    return true;
                }
                else
                {
                    Log_WriteLine("ERROR: startMemoryRead_1time() response_code=" + retcode);
                    return false;
                }
            }
            else
            {
                // Under LLRP, the installed AccessSpec only runs while an inventory runs. So the
                // inventory runs for a fixed 600 ms and is then stopped, which also deletes the
                // RoSpec and the AccessSpec. async is not used here, and Thread.Sleep blocks the
                // calling thread for the whole window.
                Log_WriteLine("startMemoryRead_1time()... startInventory()");
                if (!startInventory(0)) return false;

                Thread.Sleep(600); //モジュールがリードタスクを予定した時間だけ待つのではなく、アクセスレスポンスが来るまで待つモードを設定して、モジュールに待たせてもよい。

                Log_WriteLine("startMemoryRead_1time()... stopInventory()");
                if (!stopInventory()) return false;

                return true;
            }
        }

        /// <summary>
        /// Reads one tag's memory. The method sets the EPC filter, connects, configures, starts,
        /// and then takes the outcome from g_access_1success_flg and g_accessData, which are filled
        /// elsewhere while the read runs. Both are reset first, so a value left by an earlier
        /// access cannot be reported. The configure and start return values are not checked; only
        /// the flag decides. If g_CONNECT_ERROR is non-zero, readResult keeps the caller's value,
        /// false is returned, and the attempt is still logged.
        /// </summary>
        private bool memory_read(int MBank, int startWord, int readWord, ref string readResult, string Epc)
        {
            g_accessData = ""; // Where to find the last result of read

            bool resultCode = false;

            g_epc_filter_flg2 = 1;
            // Dashes are stripped from the filter, so "3000-1234-ABCD" becomes "30001234ABCD".
            g_epc_filter_string2 = Epc.Replace("-", "");

            ConnectRFIDReader(1);

            g_access_1success_flg = 0;
            if (g_CONNECT_ERROR == 0)
            {
                // Updates the memory read config if need
                setMemoryReadConfig_1time(MBank, startWord, readWord);

                // Starts the memory 1 time read
                startMemoryRead_1time(0);

                if (g_access_1success_flg == 1)
                {
                    resultCode = true;
                    readResult = g_accessData;
                }
                else
                {
                    readResult = g_accessData;
                    if (readResult == "") readResult = "NO_RESPONSE";
                }
            }
                
            g_epc_filter_flg2 = 0; //次回の自動巡回でEPCを分けて表示するために解除しないとだめ
            
            //成功・失敗にかかわらずaccess.logに記録する
            string filePath_query = AppDomain.CurrentDomain.BaseDirectory + "access.log";
            // Appends to access.log in the application base directory, creating it if needed, in
            // Shift_JIS. The line has a millisecond timestamp and a masked access password.
            StreamWriter oStreamWriter_query = new StreamWriter(filePath_query, true, Encoding.GetEncoding("Shift_JIS"));
            oStreamWriter_query.WriteLine(DateTime.Now.ToString("yy/MM/dd HH:mm:ss.fff ") + "[READ ] Epc=" + Epc + " MBank=" + MBank + display_MBank(MBank) + " startWord=" + startWord + " readWord=" + readWord + " access_pass=********" + " readResult=" + readResult);
            oStreamWriter_query.Close();

            return resultCode;
        }
        private string display_access_pass(uint access_password)
        {
            // Formats the password as 8 uppercase hex digits, for example 0x1A2B gives "00001A2B".
            // The uint is converted as an Int64, so values above 0x7FFFFFFF stay non-negative,
            // there are at most 8 digits and the pad count is never negative.
            string buf = Convert.ToString(access_password, 16);
            int num = buf.Length;
            for (int i = 0; i < 8 - num; i++)
            {
                buf = "0" + buf;
            }
            return (buf.ToUpper());
        }

        /// <summary>
        /// Installs a one-shot write of Data, a hex string, from startWord. The word count is
        /// Data.Length / 4 at four hex characters per 16-bit word: "12345678" gives 2 words. A
        /// length that is not a multiple of 4 rounds down (6 characters give 1 word), while the
        /// full Data string is still sent.
        /// </summary>
        private bool setMemoryWriteConfig_1time(int MBank, int startWord, string Data)
        {
            Log_WriteLine("setMemoryWriteConfig_1time()...");

            if (!g_UseLlrp_flg)
            {
                int retcode = http_get("/reader/access/write/032setconfig?w_memorybank=" + MBank + "&w_start_word=" + startWord + "&w_writedata=" + Data + "&w_writelen_word=" + (Data.Length / 4) + "&w_access_password=" + g_access_password);
                if (retcode != 0)
                { Log_WriteLine("ERROR: setMemoryWriteConfig_1time()"); return false; }
            }
            else
            {
                // Under LLRP, the old AccessSpec is deleted, a write spec carrying Data is added,
                // and it is then enabled, stopping at the first failure.
                if (!LlrpClient.deleteAccessSpec()) { Log_WriteLine("ERROR: setMemoryWriteConfig_1time()"); return false; }
                if (!LlrpClient.addAccessSpec(3, MBank, startWord, Data.Length / 4, g_access_password, 
                    ((g_epc_filter_flg2 == 1) ? g_epc_filter_string2 : ""), Data))
                { Log_WriteLine("ERROR: setMemoryWriteConfig_1time()"); return false; }
                if (!LlrpClient.enableAccessSpec()) { Log_WriteLine("ERROR: setMemoryWriteConfig_1time()"); return false; }
            }

            Log_WriteLine("SUCCESS: setMemoryWriteConfig_1time()");
            return true;
        }

        private bool startMemoryWrite_1time()
        {
            if (!g_UseLlrp_flg)
            {
                Log_WriteLine("startMemoryWrite_1time()... for inventory");
                int retcode = http_get("/reader/access/write/037start_1time");
                if (retcode == 0)
                {
                    Log_WriteLine("SUCCESS: startMemoryWrite_1time()");
                    return true;
                }
                else
                {
                    Log_WriteLine("ERROR: startMemoryWrite_1time() response_code=" + retcode);
                    return false;
                }
            }
            else
            {
                Log_WriteLine("startMemoryWrite_1time()... startInventory()");
                // The LLRP write runs the same way as the LLRP read: a 600 ms inventory window
                // during which the AccessSpec can execute, followed by stop and teardown.
                if (!startInventory(0)) return false;

                Thread.Sleep(600); //モジュールがリードタスクを予定した時間だけ待つのではなく、アクセスレスポンスが来るまで待つモードを設定して、モジュールに待たせてもよい。

                Log_WriteLine("startMemoryWrite_1time()... stopInventory()");
                if (!stopInventory()) return false;

                return true;
            }
        }

        /// <summary>
        /// タグメモリ書き込み
        /// </summary>
        /// <param name="MBank">メモリバンク 0=Reserved（プライベート）、1=EPC、2=TID、3=User </param>
        /// <param name="startWord">スタートワード </param>
        /// <param name="writeData">書込みデータ </param>
        /// <param name="writeResult">書込み結果。応答がない場合「NO_RESPONSE」</param>
        /// <returns>成功時true、失敗時false</returns>
        private bool memory_write(int MBank, int startWord, string writeData, ref string writeResult, string Epc)
        {
            g_accessData = ""; // Where to find the last result of read
            // Dashes are removed before the word count and the log, so "1234-5678" becomes
            // "12345678", which is 2 words.
            writeData = writeData.Replace("-", "");

            bool resultCode = false;
            
            // 対象タグのEPCでフィルタする
            g_epc_filter_flg2 = 1;
            g_epc_filter_string2 = Epc.Replace("-", "");
            
            // The same sequence as memory_read: filter, connect, reset the success flag,
            // configure, start, and judge only by g_access_1success_flg.
            ConnectRFIDReader(1);

            g_access_1success_flg = 0;
            if (g_CONNECT_ERROR == 0)
            {
                // Updates the memory write config if need
                setMemoryWriteConfig_1time(MBank, startWord, writeData);

                // Starts the memory 1 time write
                startMemoryWrite_1time();

                if (g_access_1success_flg == 1)
                {
                    resultCode = true;
                    writeResult = g_accessData;
                }
                else
                {
                    writeResult = g_accessData;
                    if(writeResult == "") writeResult = "NO_RESPONSE";
                }
            }

            g_epc_filter_flg2 = 0; //次回の自動巡回でEPCを分けて表示するために解除しないとだめ

            //成功・失敗にかかわらずaccess.logに記録する
            string filePath_write = AppDomain.CurrentDomain.BaseDirectory + "access.log";
            StreamWriter oStreamWriter_write = new StreamWriter(filePath_write, true, Encoding.GetEncoding("Shift_JIS"));
            // The written data is logged in full with a 0x prefix, while the access password is
            // masked.
            oStreamWriter_write.WriteLine(DateTime.Now.ToString("yy/MM/dd HH:mm:ss.fff ") + "[WRITE] Epc=" + Epc + " MBank=" + MBank + display_MBank(MBank) + " startWord=" + startWord + " writeData=0x" + writeData + " access_pass=********" + " writeResult=" + writeResult);
            oStreamWriter_write.Close();

            return resultCode;
        }
        /// <summary>
        /// Six-character bank tags appended after the bank number in access.log. Banks outside 0 to
        /// 3 get a blank "(    )".
        /// </summary>
        private string display_MBank(int MBank)
        {
            switch (MBank)
            {
                case 0: return "(PASS)";
                case 1: return "(EPC )";
                case 2: return "(TID )";
                case 3: return "(USER)";
                default: return "(    )";
            }
        }

        /// <summary>
        /// ロックまたはアンロック等を実行する。
        /// </summary>
        /// <param name="Name_0k1a2e3t4u">ロック対象名 0:キルパスワード、1:アクセスパスワード、2:EPC、3:TID、4:ユーザメモリ</param>
        /// <param name="Action_0u1l2pu3pl">ロック動作 0:アンロック、1:ロック、2:パーマアンロック、3:パーマロック</param>
        /// <param name="lockResult">ロック結果。応答がない場合「NO_RESPONSE」</param>
        /// <returns>成功時true、失敗時false</returns>
        private bool lock_write(int Name_0k1a2e3t4u, int Action_0u1l2pu3pl, ref string lockResult, string Epc)
        {
            g_accessData = ""; // Where to find the last result of read

            bool resultCode = false;

            // 対象タグのEPCでフィルタする
            g_epc_filter_flg2 = 1;
            g_epc_filter_string2 = Epc.Replace("-", "");

            // Uses the same filter, connect, configure, start and flag sequence as memory_read.
            // The results of setMemoryLockConfig_1time and startMemoryLock_1time are not checked.
            ConnectRFIDReader(1);

            g_access_1success_flg = 0;
            if (g_CONNECT_ERROR == 0)
            {
                // Updates the memory lock config if need
                setMemoryLockConfig_1time(Name_0k1a2e3t4u, Action_0u1l2pu3pl);

                // Starts the memory 1 time lock
                startMemoryLock_1time();

                if (g_access_1success_flg == 1)
                {
                    resultCode = true;
                    lockResult = g_accessData;
                }
                else
                {
                    lockResult = g_accessData;
                    if (lockResult == "") lockResult = "NO_RESPONSE";
                }
            }
            g_epc_filter_flg2 = 0; //次回の自動巡回でEPCを分けて表示するために解除しないとだめ

            //成功・失敗にかかわらずaccess.logに記録する
            string filePath_query = AppDomain.CurrentDomain.BaseDirectory + "access.log";
            StreamWriter oStreamWriter_query = new StreamWriter(filePath_query, true, Encoding.GetEncoding("Shift_JIS"));
            // Out-of-range type or action codes are logged as "ERROR" through the display helpers.
            oStreamWriter_query.WriteLine(DateTime.Now.ToString("yy/MM/dd HH:mm:ss.fff ") + "[LOCK ] Epc=" + Epc + " Type=" + display_LockName(Name_0k1a2e3t4u) + " Action=" + display_LockAction(Action_0u1l2pu3pl) + " access_pass=********" + " lockResult=" + lockResult);
            oStreamWriter_query.Close();

            return resultCode;
        }

        /// <summary>
        /// キルを実行する。
        /// </summary>
        /// <param name="killResult">キル結果。応答がない場合「NO_RESPONSE」</param>
        /// <returns>成功時true、失敗時false</returns>
        private bool kill_exec(ref string killResult, string Epc)
        {
            g_accessData = "";

            bool resultCode = false;

            // 対象タグのEPCでフィルタする
            g_epc_filter_flg2 = 1;
            g_epc_filter_string2 = Epc.Replace("-", "");

            ConnectRFIDReader(1);

            g_access_1success_flg = 0;
            if (g_CONNECT_ERROR == 0)
            {
                if (!g_UseLlrp_flg)
                {
                    // g_kill_password is parsed as hex and sent in decimal, so "0000ABCD" becomes
                    // 43981. Non-hex text throws FormatException, and more than 32 bits throws
                    // OverflowException, before any request is sent. The start request is sent
                    // only if the setconfig request returned 0.
                    if (http_get("/reader/access/kill/042setconfig?k_kill_password=" + Convert.ToUInt32(g_kill_password, 16) + "&k_access_password=" + g_access_password) == 0)
                        http_get("/reader/access/kill/047start_1time");
                }
                else if (LlrpClient.deleteAccessSpec() && LlrpClient.addAccessSpec(4, 0, 0, 0, g_access_password, g_epc_filter_string2, g_kill_password) && LlrpClient.enableAccessSpec())
                {
                    // LLRPではAccessSpecはインベントリ中のみ実行される
                    if (startInventory(0))
                    {
                        // The LLRP condition short-circuits, so the inventory runs only if the
                        // delete, the add of the kill spec (with the kill password as data) and
                        // the enable all succeeded. After 600 ms, the inventory is stopped and the
                        // stop result is ignored.
                        Thread.Sleep(600);
                        stopInventory();
                    }
                }

                if (g_access_1success_flg == 1)
                {
                    resultCode = true;
                    killResult = g_accessData;
                }
                else
                {
                    killResult = g_accessData;
                    if (killResult == "") killResult = "NO_RESPONSE";
                }
            }
            g_epc_filter_flg2 = 0;

            //成功・失敗にかかわらずaccess.logに記録する
            StreamWriter oStreamWriter_query = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "access.log", true, Encoding.GetEncoding("Shift_JIS"));
            // Both passwords are masked in the log line.
            oStreamWriter_query.WriteLine(DateTime.Now.ToString("yy/MM/dd HH:mm:ss.fff ") + "[KILL ] Epc=" + Epc + " kill_pass=********" + " access_pass=********" + " killResult=" + killResult);
            oStreamWriter_query.Close();

            return resultCode;
        }
        /// <summary>
        /// Labels padded to a common width so access.log columns line up. Codes outside 0 to 4 give
        /// "ERROR".
        /// </summary>
        private string display_LockName(int Name_0k1a2e3t4u)
        {
            switch (Name_0k1a2e3t4u)
            {
                case 0: return "キルパスワード    ";
                case 1: return "アクセスパスワード";
                case 2: return "EPC               ";
                case 3: return "TID               ";
                case 4: return "ユーザメモリ      ";
                default: return "ERROR";
            }
        }
        /// <summary>
        /// Padded lock-action labels for access.log. Codes outside 0 to 3 give "ERROR".
        /// </summary>
        private string display_LockAction(int Action_0u1l2pu3pl)
        {
            switch (Action_0u1l2pu3pl)
            {
                case 0: return "アンロック      ";
                case 1: return "ロック          ";
                case 2: return "パーマアンロック";
                case 3: return "パーマロック    ";
                default: return "ERROR";
            }
        }
        /// <summary>
        /// Maps the action code to a privilege code: unlock 0→3, lock 1→0, permanent unlock 2→1,
        /// permanent lock 3→2. Any unknown action falls back to 3, the same as unlock.
        /// </summary>
        private int get_LockPayloadPrivilege(int Action_0u1l2pu3pl)
        {
            switch (Action_0u1l2pu3pl)
            {
                case 0: return 3;
                case 1: return 0;
                case 2: return 1;
                case 3: return 2;
                default: return 3;
            }
        }
    }
}

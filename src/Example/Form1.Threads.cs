/*
 * Runs an RFID reader session from a WinForms form: it connects to and configures the reader,
 * starts and stops inventory, and runs background loops that poll tag lists and carry out tag
 * memory jobs. ConnectRFIDReader runs a fixed chain of setup calls and records the outcome in
 * g_CONNECT_ERROR. startButton_Click_sub checks that value before it starts inventory and sets
 * g_readstatus to 1. UpdateListViewThread is a worker loop: while g_readstatus is 1 it calls
 * UpdateListViewThread_sub_read once per cycle, and otherwise it runs whichever context-menu read,
 * write, lock or kill retry loop has its flag set. Worker code reaches controls only through
 * Invoke or BeginInvoke, and UpdateBackColorThread separately refreshes list colours and the error
 * label. The UI thread and the workers coordinate through shared g_ fields such as g_readstatus,
 * g_stopButton_stop_req_flg and g_update_thread_exit_flg.
 */
using System;
using System.Collections.Generic;
using System.Collections; // System.Collections.Queue
using System.Collections.Concurrent; // ConcurrentQueue
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Media;
using System.Text; // StringBuilder
using System.Threading;
using System.Windows.Forms;
using System.Reflection;

namespace Example
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Prepares one lock operation for one memory area. Name_0k1a2e3t4u picks area 0 to 4 and
        /// Action_0u1l2pu3pl picks action 0 to 3; on the HTTP path these map to a query parameter
        /// name and value, and values outside those ranges leave Name or Action empty. Returns true
        /// only when every step succeeded; any failing step jumps to lbError, which logs and
        /// returns false.
        /// </summary>
        bool setMemoryLockConfig_1time(int Name_0k1a2e3t4u, int Action_0u1l2pu3pl)
        {
            Log_WriteLine("setMemoryLockConfig_1time()...");
            int result = 0;
            string Name = "";
            string Action = "";

            if (!g_UseLlrp_flg)
            {
                switch (Name_0k1a2e3t4u)
                {
                    case 0: Name = "l_memory_kill"; break;
                    case 1: Name = "l_memory_access"; break;
                    case 2: Name = "l_memory_epc"; break;
                    case 3: Name = "l_memory_tid"; break;
                    case 4: Name = "l_memory_user"; break;
                }
                switch (Action_0u1l2pu3pl)
                {
                    case 0: Action = "unlock"; break;
                    case 1: Action = "lock"; break;
                    case 2: Action = "perma_unlock"; break;
                    case 3: Action = "perma_lock"; break;
                }

                // All five areas are first sent as no_change, and then a second request names only
                // the selected area. For example, Name 2 with Action 1 sends "l_memory_epc=lock".
                // A nonzero http_get result at either request aborts the method.
                result = http_get("/reader/access/lock/052setconfig?l_memory_kill=no_change&l_memory_access=no_change&l_memory_epc=no_change&l_memory_tid=no_change&l_memory_user=no_change&l_access_password=" + g_access_password);
                if (result != 0) goto lbError;
                result = http_get("/reader/access/lock/052setconfig?" + Name + "=" + Action + "&l_access_password=" + g_access_password);
                if (result != 0) goto lbError;
            }
            else // g_UseLlrp_flg
            {
                // On the LLRP path the existing access spec is deleted, a new one is added, and
                // then it is enabled, in that order. The area index is passed through unchanged,
                // the action goes through get_LockPayloadPrivilege, and the EPC filter string is
                // passed only when g_epc_filter_flg2 is 1 (otherwise an empty string).
                if (LlrpClient.deleteAccessSpec() == false) goto lbError;
                if (LlrpClient.addAccessSpec(5, Name_0k1a2e3t4u, get_LockPayloadPrivilege(Action_0u1l2pu3pl), 0, g_access_password, g_epc_filter_flg2 == 1 ? g_epc_filter_string2 : "", "") == false) goto lbError;
                if (LlrpClient.enableAccessSpec() == false) goto lbError;
            }

            Log_WriteLine("SUCCESS: setMemoryLockConfig_1time()");
            return true;
        lbError:
            Log_WriteLine("ERROR: setMemoryLockConfig_1time()");
            return false;
        }

        /// <summary>
        /// Triggers the lock that setMemoryLockConfig_1time prepared, so it is meant to be called
        /// after that method. The HTTP path sends one start request and returns true only for
        /// result 0. The LLRP path instead runs a short inventory window.
        /// </summary>
        bool startMemoryLock_1time()
        {
            if (!g_UseLlrp_flg)
            {
                Log_WriteLine("startMemoryLock_1time()... for inventory");
                int result = http_get("/reader/access/lock/057start_1time");
                if (result == 0)
                {
                    Log_WriteLine("SUCCESS: startMemoryLock_1time()");
                    return true;
                }
                else
                {
                    Log_WriteLine("ERROR: startMemoryLock_1time() response_code=" + result);
                    return false;
                }
            }
            else // g_UseLlrp_flg
            {
                Log_WriteLine("startMemoryWrite_1time()... startInventory()");
                if (startInventory(0) == false) return false;
                // The 600 ms sleep is the length of the inventory window. A failure of
                // stopInventory returns false even though the start succeeded.
                Thread.Sleep(600);
                Log_WriteLine("startMemoryWrite_1time()... stopInventory()");
                if (stopInventory() == false) return false;
                return true;
            }
        }

        /// <summary>
        /// Runs the setup steps in a fixed order, and the first failure stops the chain.
        /// g_CONNECT_ERROR ends as 0 on success, 2 when connecting or the status check fails, and 1
        /// when a configuration step fails. g_http_get_last_response_code is set to 0 on success
        /// and 1 on failure, and UpdateBackColorThread watches it to show or hide lbl_ERROR.
        /// mode0or1 is used only by set_inv_config.
        /// </summary>
        bool ConnectRFIDReader(int mode0or1)
        {
            Log_WriteLine("ConnectRFIDReader() 開始 mode=" + mode0or1 + " g_UseSerial_flg=" + g_UseSerial_flg + " g_UseLlrp_flg=" + g_UseLlrp_flg);
            g_CONNECT_ERROR = 0;
            string errstr = "";
            // A connection-level failure sets 2 and skips the remaining branches, falling through
            // to lbError.
            if (connect_reader() == false)
            {
                g_CONNECT_ERROR = 2;
                errstr = "リーダ接続エラー(check_connect)";
            }
            else if (check_reader_status() == false)
            {
                g_CONNECT_ERROR = 2;
                errstr = "リーダ接続エラー(check_reader_status)";
            }
            else
            {
                // resetModule() は初回接続時のみ
                if (g_resetModule_exec_flg == 0)
                {
                    // g_resetModule_exec_flg is set to 1 only after resetModule succeeds, so a
                    // failed reset is tried again on the next connect.
                    if (resetModule() == false)
                    {
                        g_CONNECT_ERROR = 1;
                        errstr = "設定エラー(reset)";
                        goto lbError;
                    }
                    g_resetModule_exec_flg = 1;
                }

                if (!setGpiEnable())
                {
                    g_CONNECT_ERROR = 1;
                    errstr = "設定エラー(setGpiEnable)";
                }
                else if (!setAntennaCommon())
                {
                    g_CONNECT_ERROR = 1;
                    errstr = "設定エラー(setAntennaCommon)";
                }
                else if (!setAntennaIndividualAll())
                {
                    g_CONNECT_ERROR = 1;
                    errstr = "設定エラー(setAntennaIndividual)";
                }
                else if (!setEpcFilter(g_epc_filter_flg, g_epc_filter_string, 1, g_epc_filter_memorybank, g_epc_filter_start_bit))
                {
                    g_CONNECT_ERROR = 1;
                    errstr = "設定エラー(setEpcFilter) chan1";
                }
                else
                {

                    // On the HTTP path the channel 2 filter is always sent, even when
                    // g_epc_filter_flg2 is 0. It always uses bank 1 and start bit 32.
                    if (!g_UseLlrp_flg)
                    {
                        if (!setEpcFilter(g_epc_filter_flg2, g_epc_filter_string2, 2, 1, 32))
                        {
                            g_CONNECT_ERROR = 1;
                            errstr = "設定エラー(setEpcFilter) chan2";
                            goto lbError;
                        }
                    }
                    else
                    {
                        if (g_epc_filter_flg2 == 1)
                        {
                            if (!setEpcFilter(g_epc_filter_flg2, g_epc_filter_string2, 2, 1, 32))
                            {
                                g_CONNECT_ERROR = 1;
                                errstr = "設定エラー(setEpcFilter) chan2";
                                goto lbError;
                            }
                        }
                        // LLRPの時はフィルタを追加するだけなので2回目はエラーになるため何もしない
                    }
                    // epc3 は g_epc_filter_flg2 に権利を取られる
                    if (g_epc_filter_flg2 == 0)
                    {
                        // With no channel 2 filter, channel 3 is sent disabled with an empty
                        // string at bank 1, bit 16.
                        if (!setEpcFilter(0, "", 3, 1, 16))
                        {
                            g_CONNECT_ERROR = 1;
                            errstr = "設定エラー(setEpcFilter) chan3";
                            goto lbError;
                        }
                    }
                    else
                    {
                        // With a channel 2 filter, channel 3 is enabled with a value that
                        // calc_epc_3rd_bytes derives from the channel 2 string. This uses the
                        // setEpcFilter overload that takes an extra argument, 5.
                        if (!setEpcFilter(1, calc_epc_3rd_bytes(g_epc_filter_string2), 3, 1, 16, 5))
                        {
                            g_CONNECT_ERROR = 1;
                            errstr = "設定エラー(setEpcFilter) chan3";
                            goto lbError;
                        }
                    }

                    // set_inv_config runs last, and its success is the only way this method
                    // returns true.
                    if (set_inv_config(mode0or1) == false)
                    {
                        g_CONNECT_ERROR = 1;
                        errstr = "設定エラー(set_inv_config)";
                    }
                    else
                    {
                        g_http_get_last_response_code = 0;
                        return true;
                    }
                }
            }
        // lbError is reached both by goto and by falling out of the else-if chains, for example
        // when setGpiEnable fails. Either way the method reports failure.
        lbError:
            g_http_get_last_response_code = 1;
            // The shown message joins the failing step's errstr with whatever g_resetModule_ErrMsg
            // holds.
            MessageBox_Show_And_Log("エラーが発生しました（" + errstr + "）。" + g_resetModule_ErrMsg);
            return false;
        }

        /// <summary>
        /// Delegates to startButton_Click_sub so that the worker's auto-restart can run the same
        /// start logic without a click.
        /// </summary>
        void startButton_Click(object sender, EventArgs e) // メインパネル（開始ボタン）が押されたとき
        {
            Log_WriteLine("読取開始ボタン startButton_Click()");
            startButton_Click_sub();
        }

        /// <summary>
        /// Takes one of two paths. When already reading (g_readstatus 1), it only restarts
        /// inventory: always on the LLRP path, and only in mode 0 on the HTTP path, with no
        /// reconnect. Otherwise it reconnects, starts inventory as the mode requires, clears the
        /// lists and sets g_readstatus to 1, which the worker loop picks up. It touches controls,
        /// so it must run on the UI thread; the worker calls it inside Invoke.
        /// </summary>
        void startButton_Click_sub()
        {
            Log_WriteLine("startButton_Click_sub() 読取開始：出力レベル：" + g_level_tenth_dbm + "tenth dBm");
            if (g_readstatus == 1) // 読み取り開始中では、デバイスに対して特に何もしない
            {
                if (g_UseLlrp_flg)
                {
                    // 強制読み取り開始
                    startInventory(0);
                }
                else
                {
                    if (g_read_mode_0inv_1mem == 0) // 通常の読み取りモード
                        startInventory(0); // リーダの状態に関係なく読み取り開始（更新）
                }
            }
            else
            {
                // Because the flag is cleared before ConnectRFIDReader, channels 2 and 3 are
                // configured through their flag-0 branches.
                g_epc_filter_flg2 = 0; // 読み取りリストパネルの絞り込みをクリア
                if (g_read_mode_0inv_1mem == 2)
                {
                    // Margin mode (2) forces session 0 and keeps the suppress combo box in step
                    // with it.
                    if (g_session >= 1)
                    {
                        g_session = 0;
                        SetPanel_cmbSuppress.SelectedIndex = 0;
                    }
                }
                // The return value is ignored and the outcome is read from g_CONNECT_ERROR. On
                // failure ConnectRFIDReader has already shown the message, so nothing else happens
                // here.
                ConnectRFIDReader(0);
                if (g_CONNECT_ERROR == 0) // 正常に接続できたなら
                {
                    if (g_UseLlrp_flg)
                    {
                        // In margin mode on LLRP, the power is reset to the margin start level
                        // before the antenna settings are applied, so the first step begins there.
                        // UpdateListViewThread_sub_read then raises the level.
                        if (g_read_mode_0inv_1mem == 2)
                        {
                            g_level_tenth_dbm = g_MarginTest_start_tenthdBm;
                            setAntennaIndividual_onlyEnabled();
                        }
                        startInventory(0);
                        // On the LLRP path the read-seconds and cycle combos are reset to index 0
                        // and locked. On the HTTP path they are re-enabled.
                        SetPanel_cmbReadSec.SelectedIndex = 0;
                        SetPanel_cmbReadSec.Enabled = false;
                        SetPanel_cmbCycle.SelectedIndex = 0;
                        SetPanel_cmbCycle.Enabled = false;
                    }
                    else
                    {
                        if (g_read_mode_0inv_1mem == 0) // 通常の読み取りモード
                            startInventory(0); // リーダの状態に関係なく読み取り開始（更新）
                        SetPanel_cmbReadSec.Enabled = true;
                        SetPanel_cmbCycle.Enabled = true;
                    }
                    // The lists are cleared before g_readstatus becomes 1, because g_readstatus is
                    // the value the worker loop tests before it starts a read cycle.
                    get_ready_for_inventory();
                    g_readstatus = 1;
                    change_sndButton_stopButton_status(); // 開始／終了ボタンのON/OFF状態を変更
                    g_listView1_selected_item_ID = 0; // リストパネルの選択行位置（記憶用）
                }
            }
        }

        /// <summary>
        /// Resets everything a new run counts from: list contents, tag lists, labels, start and end
        /// times, the three per-second counter slots and the loop counter. The loop counter matters
        /// in margin mode because the power level is derived from it. g_Access_0r1e2t3u4i = 4
        /// selects the plain one-shot inventory in mode 1, and the 50-second timer restarts from
        /// now.
        /// </summary>
        void get_ready_for_inventory()
        {
            listView1.Items.Clear(); // リストビューの中身を空に
            listView1_buf.Clear();
            g_listView1_buf_Count = 0;
            lblTotalReadsTxt.Text = "合計リスト数：0";
            lblActiveReads.Text = "(アクティブ：0)";
            lblTotalSeconds.Text = "( 経過秒数： 0秒 )　合計リード数：0　リード数/秒：0";
            taglist.Clear();
            sensor_taglist.Clear();
            g_taglist_Count = 0;
            g_start_datetime = DateTime.Now;
            g_end_datetime = DateTime.Now;
            for (int i = 0; i < 3; i++) { g_cnt_per_sec_subCnt[i] = 0; g_cnt_per_sec_subSpan[i] = 0; }
            g_read_target_label = "（ｲﾝﾍﾞﾝﾄﾘ実行）";
            g_stopped_by_timer_flg = false;
            g_demo_wav_play_flg = 0;
            g_UpdateListView_loop_cnt = 0;
            g_Access_0r1e2t3u4i = 4;
            g_50sec_cnt_starttime = GetTickCount();
        }

        /// <summary>
        /// Does not talk to the reader. It raises g_stopButton_stop_req_flg, which the worker
        /// answers by calling stopInventory, and sets g_readstatus to 0, which starts the worker's
        /// after-stop passes. Only the fonts change here; the worker restores the full button and
        /// panel state on its third after-stop pass.
        /// </summary>
        void stopButton_Click(object sender, EventArgs e) // 終了ボタンが押されたとき
        {
            Log_WriteLine("読取終了ボタン stopButton_Click()");
            g_stopButton_stop_req_flg = true;
            g_readstatus = 0;
            startButton.Font = new Font("メイリオ", 11, FontStyle.Regular);
            stopButton.Font = new Font("メイリオ", 11, FontStyle.Bold);
        }

        void stopTriggerButton_Click(object sender, EventArgs e) // ﾄﾘｶﾞﾘﾘｰﾀﾞ終了 ぼたんが押されたとき
        {
        }

        /// <summary>
        /// Shows the reading state only when g_readstatus is 1 and the last connect had no error.
        /// In that state the IP address and other-settings controls are locked, and the mode radios
        /// are disabled after the current mode's panel is enabled. Otherwise controls are
        /// re-enabled and every list row is reset to black text. Both paths end with SetPanel and
        /// both buttons enabled. It touches controls, so the worker calls it through Invoke.
        /// </summary>
        void change_sndButton_stopButton_status() // 開始／終了ボタンのON/OFF状態を変更
        {
            Log_WriteLine("status: g_readstatus=" + g_readstatus + " g_CONNECT_ERROR=" + g_CONNECT_ERROR);
            if ((g_readstatus == 1) && (g_CONNECT_ERROR == 0))
            {
                startButton.Font = new Font("メイリオ", 11, FontStyle.Bold);
                stopButton.Font = new Font("メイリオ", 11, FontStyle.Regular);
                SetPanel_TextIpAddress.Enabled = false;
                SetPanel_btnOthers.Enabled = false;
                if (g_read_mode_0inv_1mem == 0)
                    SetPanel_RadioInv_enable();
                else if (g_read_mode_0inv_1mem == 1)
                    SetPanel_RadioMem_enable();
                else if (g_read_mode_0inv_1mem == 2)
                    SetPanel_RadioMargin_enable();
                SetPanel_RadioInv.Enabled = false;
                SetPanel_RadioMem.Enabled = false;
                SetPanel_RadioMargin.Enabled = false;
            }
            else
            {
                startButton.Font = new Font("メイリオ", 11, FontStyle.Regular);
                stopButton.Font = new Font("メイリオ", 11, FontStyle.Bold);
                SetPanel_TextIpAddress.Enabled = true;
                SetPanel_btnOthers.Enabled = true;
                for (int i = 0; i < listView1.Items.Count; i++)// 読取終了時はListView1の全アイテムを黒文字にする
                {
                    listView1.Items[i].ForeColor = Color.Black;
                }
                SetPanel_RadioInv.Enabled = true;
                SetPanel_RadioMem.Enabled = true;
                SetPanel_RadioMargin.Enabled = true;
            }
            SetPanel.Enabled = true;
            startButton.Enabled = true;
            stopButton.Enabled = true;
        }

        /// <summary>
        /// Runs at most one pending context-menu job per idle pass, checking flags in the order
        /// shown. Each job clears its own flag when it finishes normally, so a second pending job
        /// waits for a later pass.
        /// </summary>
        void UpdateListViewThread_sub_sleep()
        {
            if (g_contextMenu3_read_flg)
            {
                AccessExecThread_contextMenu3_read();
            }
            else if (g_contextMenu3_write_flg)
            {
                AccessExecThread_contextMenu3_write();
            }
            else if (g_contextMenu4_read_flg)
            {
                AccessExecThread_contextMenu4_read();
            }
            else if (g_contextMenu4_write_flg)
            {
                AccessExecThread_contextMenu4_write();
            }
            else if (g_contextMenu5_read_flg)
            {
                AccessExecThread_contextMenu5_read();
            }
            else if (g_contextMenu5_write_flg)
            {
                AccessExecThread_contextMenu5_write();
            }
            else if (g_contextMenu6_write_flg)
            {
                AccessExecThread_contextMenu6_write();
            }
            else if (g_contextMenu7_write_flg)
            {
                AccessExecThread_contextMenu7_write();
            }
        } // UpdateListViewThread_sub_sleep()

        /// <summary>
        /// Performs one read cycle, aiming for g_ms_loop_cycle milliseconds measured from
        /// tickInvCycleStart. It branches on g_read_mode_0inv_1mem: 0 is continuous inventory, 1 is
        /// single memory read and 2 is margin test. Each branch polls getList and may drop
        /// g_readstatus to 0 when the reader reports a stop. It then refreshes the list, sleeps out
        /// the rest of the cycle, and plays the read sound.
        /// </summary>
        void UpdateListViewThread_sub_read()// 読取中にリーダからタグ情報を取得してリストビューを更新
        {
            //------------
            long tickInvCycleStart=0;
            string result;

            Log_WriteLine("UpdateListViewThread_sub_read()... loop_cnt=" + g_UpdateListView_loop_cnt);
            tickInvCycleStart = GetTickCount();
            update_TotalSeconds();
            result = "";
            // A value of 0 means the 50-second timer has not been started yet.
            if (g_50sec_cnt_starttime == 0) g_50sec_cnt_starttime = GetTickCount();
            if (g_read_mode_0inv_1mem == 0) // 通常の読み取りモード
            {
                result = getList();
                if (!g_UseLlrp_flg) // RS6010,RS7010,RFU2ダイレクトの場合のみ使用
                {
                    // The prefixed "stopped_by_..." results must be tested before plain "stopped",
                    // which would also match them. Only the stop-timer case sets
                    // g_stopped_by_timer_flg, which can later trigger the worker's auto-restart.
                    if (result.StartsWith("stopped_by_stop_timer"))
                    {
                        Log_WriteLine("UpdateListViewThread_sub_read() g_readstatus=0 stopped_by_stop_timer");
                        g_stopped_by_timer_flg = true;
                        g_readstatus = 0;
                    }
                    else if (result.StartsWith("stopped_by_stop_counter"))
                    {
                        Log_WriteLine("UpdateListViewThread_sub_read() g_readstatus=0 stopped_by_stop_counter");
                        g_readstatus = 0;
                    }
                    else if (result.StartsWith("stopped"))
                    {
                        Log_WriteLine("UpdateListViewThread_sub_read() g_readstatus=0 stopped_by_trigger?");
                        g_readstatus = 0;
                        // 手動終了するとここになる（n個で終了、かつ、n個を超えてｲﾝﾍﾞﾝﾄﾘされ、かつ、stop コマンドされない場合は無限ループで下記に来ないように対策してある。）
                    }
                    else if (result == "")
                    {
                        Log_WriteLine("★★★ ERROR: UpdateListViewThread_sub_read() getList() failed.");
                    }
                }
                // RFU530x7 かつ 50秒リードモードの場合はリード開始が自動で終了してしまっているため再度リード開始する
                if (CalcTickSpan(GetTickCount(), g_50sec_cnt_starttime) >= 50000 && g_max_port_num == 2 && g_max_read_sec == 0)
                {
                    if (!g_UseLlrp_flg) // RS6010,RS7010,RFU2ダイレクトの場合のみ使用
                        startInventory(0);
                    g_50sec_cnt_starttime = GetTickCount();
                }
            }
            if (g_read_mode_0inv_1mem == 1) // シングルメモリリードの場合
            {
                // The memory read settings are re-applied every cycle. On the HTTP path the
                // one-shot start is then chosen by g_Access_0r1e2t3u4i, where 4 (set by
                // get_ready_for_inventory) means plain inventory.
                setMemoryReadConfig_change();
                if (!g_UseLlrp_flg) // RS6010,RS7010,RFU2ダイレクトの場合のみ使用
                {
                    if (g_Access_0r1e2t3u4i != 4) // 通常以外（機能調整）
                        startMemoryRead_1time(1); // read_targetは関数内でセットされる
                    else
                        startInventory_1time(1);
                }
                // Polls getList every 50 ms until a result starting with "stopped" arrives. On the
                // LLRP path the loop also ends once g_ms_loop_cycle milliseconds have passed since
                // the cycle began.
                while (true)
                {
                    Thread.Sleep(50);
                    result = getList();
                    if (result.StartsWith("stopped_by_stop_timer"))
                    {
                        g_stopped_by_timer_flg = true;
                        g_readstatus = 0;
                        break;
                    }
                    else if (result.StartsWith("stopped_by_stop_counter"))
                    {
                        g_readstatus = 0;
                        break;
                    }
                    else if (result.StartsWith("stopped")) // 
                        break;
                    if (g_UseLlrp_flg) // g_UseLlrp_flgの場合たた醸し続ける
                    {
                        if (CalcTickSpan(GetTickCount(), tickInvCycleStart) >= g_ms_loop_cycle)
                            break;
                    }
                }
            }
            if (g_read_mode_0inv_1mem == 2) // マージン測定の場合
            {
                bool endFlg = false;
                // The loop counter indexes per-pass data, so the test ends once it reaches
                // ARRAY_SIZE. The power rises every fourth pass: level = start + (loop_cnt / 4) *
                // step. For example, start 100, step 10 and loop_cnt 8 give 100 + 2*10 = 120 tenth
                // dBm, and passes 9 to 11 keep 120. A level above g_max_powerlevel is rolled back
                // and ends the test.
                if (g_UpdateListView_loop_cnt >= ARRAY_SIZE)
                {
                    endFlg = true; // 配列の最大数分を超えたら討ち切り
                }
                else
                {
                    if (g_UpdateListView_loop_cnt % 4 == 0) // ４秒で1レベルアップ
                    {
                        int prev_level = g_level_tenth_dbm;
                        g_level_tenth_dbm = g_MarginTest_start_tenthdBm + (g_UpdateListView_loop_cnt / 4) * g_MarginTest_step_tenthdBm;
                        if (g_level_tenth_dbm > g_max_powerlevel)
                        {
                            g_level_tenth_dbm = prev_level;
                            endFlg = true; // 最大出力を超えたら終了
                        }
                        else
                        {
                            // The combo index is (g_max_powerlevel - level) / 5; for example, max
                            // 300 and level 120 give (300-120)/5 = 36. The change goes through
                            // Invoke because this runs on the worker thread, and
                            // setAntennaIndividual_onlyEnabled then applies the new level.
                            this.Invoke((MethodInvoker)delegate () { SetPanel_cmbLevel.SelectedIndex = (g_max_powerlevel - g_level_tenth_dbm) / 5; });
                            setAntennaIndividual_onlyEnabled();
                        }
                    }
                    if (!endFlg)
                    {
                        if (!g_UseLlrp_flg) // RS6010,RS7010,RFU2ダイレクトの場合のみ使用
                            startInventory_1time(1);
                        // Uses the same polling as mode 1, but every 25 ms.
                        while (true)
                        {
                            Thread.Sleep(25);
                            result = getList();
                            if (result.StartsWith("stopped_by_stop_timer"))
                            {
                                g_stopped_by_timer_flg = true;
                                g_readstatus = 0;
                                break;
                            }
                            else if (result.StartsWith("stopped_by_stop_counter"))
                            {
                                g_readstatus = 0;
                                break;
                            }
                            else if (result.StartsWith("stopped")) // 
                                break;
                            if (g_UseLlrp_flg) // g_UseLlrp_flgの場合たた醸し続ける
                            {
                                if (CalcTickSpan(GetTickCount(), tickInvCycleStart) >= g_ms_loop_cycle)
                                    break;
                            }
                        }
                    }
                }
                // Setting g_readstatus to 0 starts the after-stop passes. On LLRP the stop request
                // makes the worker call stopInventory right after this cycle returns.
                if (endFlg)
                {
                    Log_WriteLine("UpdateListViewThread_sub_read() MarginTest END");
                    g_readstatus = 0;
                    if (g_UseLlrp_flg) g_stopButton_stop_req_flg = true;
                }
            }
            // The list is refreshed before the sleep, so reads from this cycle appear without
            // waiting for the remaining time.
            update_listview1_text();
            int restMs = CalcTickSpan(GetTickCount(), tickInvCycleStart);
            Log_WriteLine("UpdateListViewThread_sub_read() getList()... ms=" + restMs);
            // Only the unused part of the cycle is slept, with a floor of 0. For example, a 1000
            // ms cycle that spent 350 ms sleeps 650 ms, and one that spent 1200 ms sleeps 0.
            restMs = g_ms_loop_cycle - restMs;
            if (restMs < 0) restMs = 0;
            Log_WriteLine("UpdateListViewThread_sub_read() Sleep()...   ms=" + restMs);
            Thread.Sleep(restMs);
            // Runs after the sleep and plays only if reading is still on at that point.
            sound_play_if_read();

        } // UpdateListViewThread_sub_read()

        /// <summary>
        /// Worker loop that runs until g_update_thread_exit_flg is 1. cnt_after_readstop starts at
        /// 4 so that no after-stop passes run before the first read. Reading resets it to 0, and
        /// each pass with g_readstatus 0 raises it toward 4, which gives exactly three final update
        /// passes after a stop. An exception is logged and the loop carries on with the next pass.
        /// </summary>
        private void UpdateListViewThread()// タグリストビュー
        {
            int cnt_after_readstop = 4;

            while (true)
            {
                try
                {
                    if (g_update_thread_exit_flg == 1)
                    {
                        Log_WriteLine("UpdateListViewThread() スレッド終了1");
                        return;
                    }
                    if (g_readstatus == 1)
                    {
                        cnt_after_readstop = 0;
                        UpdateListViewThread_sub_read();
                    }
                    else // g_readstatus!=1
                    {
                        UpdateListViewThread_sub_sleep();
                    }
                    // The counter advances while reading and during the three after-stop passes,
                    // and stays fixed once idle. Margin mode derives its power step from this
                    // counter.
                    if (cnt_after_readstop <= 3)
                        g_UpdateListView_loop_cnt++; // AfterReadStop中はtotalReadが増えてしまうため何もしない
                    // The stop request is handled here on the worker thread, so stopInventory runs
                    // after the current cycle has finished rather than in the click handler.
                    if (g_stopButton_stop_req_flg)
                    {
                        stopInventory();
                        g_stopButton_stop_req_flg = false;
                    }
                    if (g_readstatus == 0)
                    {
                        // Traced from a stop: the counter goes 0 to 1, 2, 3, and each of those
                        // passes sleeps one cycle, polls getList once more, refreshes the list and
                        // updates the status label. At 3 the buttons are restored. The next pass
                        // reaches 4 and only sleeps 100 ms.
                        if (cnt_after_readstop <= 3) cnt_after_readstop++;
                        if (cnt_after_readstop <= 3)
                        {
                            Log_WriteLine("UpdateListViewThread()... after_readstop_loop_cnt=" + cnt_after_readstop);
                            Thread.Sleep(g_ms_loop_cycle);
                            getList();
                            update_listview1_text();
                            String lblTotalSeconds_text_work;
                            if (g_total_sec_host > 0)
                            {
                                // Reads per second use integer division, so 1000 reads over 3 s
                                // shows 333. The zero-second case is handled separately to avoid
                                // dividing by zero.
                                lblTotalSeconds_text_work = "( 経過秒数： " + g_total_sec_host + "秒 )　合計リード数：" + g_total_cnt + "　合計リード数/秒：" + (g_total_cnt / g_total_sec_host);
                            }
                            else
                            {
                                lblTotalSeconds_text_work = "( 経過秒数： " + g_total_sec_host + "秒 )　合計リード数：" + g_total_cnt + "　合計リード数/秒：0";
                            }
                            Log_WriteLine(lblTotalSeconds_text_work);
                            // AfterStopUpdateState carries the prepared label text to the UI
                            // thread. Invoke blocks the worker until the update has run.
                            AfterStopUpdateState after_stop = new AfterStopUpdateState();
                            after_stop.Owner = this; after_stop.lblTotalSeconds_text = lblTotalSeconds_text_work;
                            this.Invoke(new MethodInvoker(after_stop.UpdateStatus));
                            if (cnt_after_readstop == 3)
                            {
                                this.Invoke((MethodInvoker)delegate ()
                                {
                                    change_sndButton_stopButton_status(); // 開始／終了ボタンのON/OFF状態を変更
                                    // Auto-restart needs the stop to have come from the stop
                                    // timer, plus the same port and read-seconds condition as the
                                    // 50-second restart. startButton_Click_sub is safe to call
                                    // here because it already runs on the UI thread inside this
                                    // Invoke.
                                    if (g_stopped_by_timer_flg && g_max_port_num == 2 && g_max_read_sec == 0)
                                    {
                                        Log_WriteLine("UpdateListViewThread() auto_restart !!!!!");
                                        startButton_Click_sub();
                                    }
                                });
                            }
                        }
                        Thread.Sleep(100);
                    }
                }
                catch (Exception e)
                {
                    Log_WriteLine("UpdateListViewThread: " + e.Message);
                    Log_WriteLine("UpdateListViewThread: " + e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Rebuilds the first byte of a four-hex-digit word and keeps the second byte. The first
        /// byte becomes (second hex digit mod 8) + (byte length / 2) * 8. For example, "3000" with
        /// length 8 gives 0 + 4*8 = 32 = 0x20, so the word becomes "2000". With length 12 it gives
        /// 0 + 48 = 0x30, so the word is unchanged and nothing is logged. The word must have at
        /// least four characters and a hex digit at index 1.
        /// </summary>
        void change_Epc_2nd_word()
        {
            string new_2nd_word = ""; // _MEM_BANK_EPC の除外EPCがある場合に除外EPCと異なる単語値にする
            int word = Convert.ToInt32(g_write_Epc_2nd_word[1].ToString(), 16); // 2バイト目の下位4bit
            word %= 8; // 0･･･7 の範囲にする
            word += (g_contextMenu3_write_EPC_byte_len / 2) * 8; // 初期値+7までのワード数を求める
            new_2nd_word = word.ToString("X2") + g_write_Epc_2nd_word.Substring(2, 2); // 1バイトをHEXへ変換
            if (new_2nd_word != g_write_Epc_2nd_word)
            {
                Log_WriteLine("change_Epc_2nd_word() before=" + g_write_Epc_2nd_word + " after:" + new_2nd_word);
                g_write_Epc_2nd_word = new_2nd_word;
            }
        }

        /// <summary>
        /// Writes the adjusted word followed by the new EPC into bank 1 from word 1, addressing the
        /// tag by g_contextMenu3_read_EPC. The loop runs while the read panel is visible and either
        /// no write has succeeded or g_ReadPanel_Continue_flg is set. Without continue it stops at
        /// the first success; with continue it repeats until the panel is hidden. A "NO_RESPONSE"
        /// failure is not counted as an error. Every pass pushes the counts to the UI, and the flag
        /// is cleared before the finish handler runs.
        /// </summary>
        void AccessExecThread_contextMenu3_write()
        {
            bool success_flg = false;
            string writeResult = "";
            int cnt = 0;
            int error_cnt = 0;
            int success_cnt = 0;

            change_Epc_2nd_word();
            EpcWriteResult state = new EpcWriteResult(); state.Owner = this;
            while (g_ReadPanel_Visible_flg == true && (success_flg == false || g_ReadPanel_Continue_flg == true))
            {
                cnt++;
                // The adjusted word from change_Epc_2nd_word is placed directly before the EPC
                // data, so the write covers word 1 and the words after it.
                success_flg = memory_write(1, 1, g_write_Epc_2nd_word + g_contextMenu3_write_EPC, ref writeResult, g_contextMenu3_read_EPC);
                if (success_flg)
                {
                    success_cnt++;
                }
                else if (writeResult != "NO_RESPONSE")
                {
                    error_cnt++;
                }
                try
                {
                    state.writeResult = writeResult; state.cnt = cnt; state.error_cnt = error_cnt; state.success_cnt = success_cnt;
                    this.Invoke(new MethodInvoker(state.ShowResultCounts));
                }
                catch // 画面を閉じられた場合などのための対策
                {
                    return; // MethodInvokerのerrorで異常終了するため抜ける
                }
            }
            g_contextMenu3_write_flg = false;
            this.Invoke(new MethodInvoker(state.FinishEpcWrite));
        }

        /// <summary>
        /// Follows the same retry and counting pattern as the EPC write, writing
        /// g_contextMenu4_write_DATA to bank 3 from word 0 on the tag selected by
        /// g_contextMenu4_read_EPC.
        /// </summary>
        void AccessExecThread_contextMenu4_write()
        {
            bool success_flg = false;
            string writeResult = "";
            int cnt = 0;
            int error_cnt = 0;
            int success_cnt = 0;
            UserMemoryWriteResult state = new UserMemoryWriteResult(); state.Owner = this;
            while (g_ReadPanel_Visible_flg == true && (success_flg == false || g_ReadPanel_Continue_flg == true))
            {
                cnt++;
                success_flg = memory_write(3, 0, g_contextMenu4_write_DATA, ref writeResult, g_contextMenu4_read_EPC);
                if (success_flg)
                {
                    success_cnt++;
                }
                else if (writeResult != "NO_RESPONSE")
                {
                    error_cnt++;
                }
                try
                {
                    state.writeResult = writeResult; state.cnt = cnt; state.error_cnt = error_cnt; state.success_cnt = success_cnt;
                    this.Invoke(new MethodInvoker(state.ShowResultCounts));
                }
                catch // 画面を閉じられた場合などのための対策
                {
                    return; // MethodInvokerのerrorで異常終了するため抜ける
                }
            }
            g_contextMenu4_write_flg = false;
            this.Invoke(new MethodInvoker(state.FinishUserWrite));
        }

        /// <summary>
        /// Follows the same retry pattern, writing g_contextMenu5_write_DATA to bank 0 from word 0
        /// on the tag selected by g_contextMenu5_read_EPC.
        /// </summary>
        void AccessExecThread_contextMenu5_write()
        {
            bool success_flg = false;
            string writeResult = "";
            int cnt = 0;
            int error_cnt = 0;
            int success_cnt = 0;
            PasswordWriteResult state = new PasswordWriteResult(); state.Owner = this;
            while (g_ReadPanel_Visible_flg == true && (success_flg == false || g_ReadPanel_Continue_flg == true))
            {
                cnt++;
                success_flg = memory_write(0, 0, g_contextMenu5_write_DATA, ref writeResult, g_contextMenu5_read_EPC);
                if (success_flg)
                {
                    success_cnt++;
                }
                else if (writeResult != "NO_RESPONSE")
                {
                    error_cnt++;
                }
                try
                {
                    state.writeResult = writeResult; state.cnt = cnt; state.error_cnt = error_cnt; state.success_cnt = success_cnt;
                    this.Invoke(new MethodInvoker(state.ShowResultCounts));
                }
                catch // 画面を閉じられた場合などのための対策
                {
                    return; // MethodInvokerのerrorで異常終了するため抜ける
                }
            }
            g_contextMenu5_write_flg = false;
            this.Invoke(new MethodInvoker(state.FinishPassWrite));
        }

        /// <summary>
        /// Follows the same retry pattern, but each attempt is a lock_write using the area and
        /// action held in g_contextMenu6_write_Name and g_contextMenu6_write_Action.
        /// </summary>
        void AccessExecThread_contextMenu6_write()
        {
            bool success_flg = false;
            string writeResult = "";
            int cnt = 0;
            int error_cnt = 0;
            int success_cnt = 0;
            LockWriteResult state = new LockWriteResult(); state.Owner = this;

            while (g_ReadPanel_Visible_flg == true && (success_flg == false || g_ReadPanel_Continue_flg == true))
            {
                cnt++;
                success_flg = lock_write(g_contextMenu6_write_Name, g_contextMenu6_write_Action, ref writeResult, g_contextMenu6_read_EPC);
                if (success_flg)
                {
                    success_cnt++;
                }
                else if (writeResult != "NO_RESPONSE")
                {
                    error_cnt++;
                }
                try
                {
                    state.writeResult = writeResult; state.cnt = cnt; state.error_cnt = error_cnt; state.success_cnt = success_cnt;
                    this.Invoke(new MethodInvoker(state.ShowResultCounts));
                }
                catch // 画面を閉じられた場合などのための対策
                {
                    return; // MethodInvokerのerrorで異常終了するため抜ける
                }
            }
            g_contextMenu6_write_flg = false;
            this.Invoke(new MethodInvoker(state.FinishLockWrite));
        }

        /// <summary>
        /// Follows the same retry pattern, but each attempt is kill_exec on the tag selected by
        /// g_contextMenu7_read_EPC.
        /// </summary>
        void AccessExecThread_contextMenu7_write()
        {
            bool success_flg = false;
            string writeResult = "";
            int cnt = 0;
            int error_cnt = 0;
            int success_cnt = 0;
            KillWriteResult state = new KillWriteResult(); state.Owner = this;

            while (g_ReadPanel_Visible_flg == true && (success_flg == false || g_ReadPanel_Continue_flg == true))
            {
                cnt++;
                success_flg = kill_exec(ref writeResult, g_contextMenu7_read_EPC);
                if (success_flg)
                {
                    success_cnt++;
                }
                else if (writeResult != "NO_RESPONSE")
                {
                    error_cnt++;
                }
                try
                {
                    state.writeResult = writeResult; state.cnt = cnt; state.error_cnt = error_cnt; state.success_cnt = success_cnt;
                    this.Invoke(new MethodInvoker(state.ShowResultCounts));
                }
                catch // 画面を閉じられた場合などのための対策
                {
                    return; // MethodInvokerのerrorで異常終了するため抜ける
                }
            }
            g_contextMenu7_write_flg = false;
            this.Invoke(new MethodInvoker(state.FinishKillWrite));
        }

        /// <summary>
        /// Removes hyphens and counts hex pairs. For example, "3000-1234-ABCD" leaves 12
        /// characters, which is 6 bytes. An odd leftover character is dropped by the integer
        /// division.
        /// </summary>
        int get_Epc_byte_len(String Epc)
        {
            Epc = Epc.Replace("-", "");
            return Epc.Length / 2;
        }

        /// <summary>
        /// Unlike the write loops, this loop ends at the first successful read; there is no
        /// continue mode. Only the final result is applied to the form, and only after the flag is
        /// cleared.
        /// </summary>
        void AccessExecThread_contextMenu3_read()
        {
            string readResult = "";
            bool read_success = false;
            int cnt = 0;
            int error_cnt = 0;
            int success_cnt = 0;
            EpcReadResult state = new EpcReadResult(); state.Owner = this;
            while (g_ReadPanel_Visible_flg == true && read_success == false)
            {
                cnt++;
                // Reads from bank 1 word 1 for EPC words + 1 words. A 12-byte EPC gives 12/2 + 1 =
                // 7 words: the word at offset 1 plus six EPC words.
                read_success = memory_read(1, 1, get_Epc_byte_len(g_contextMenu3_read_EPC) / 2 + 1, ref readResult, g_contextMenu3_read_EPC);

                if (read_success)
                {
                    success_cnt++;
                }
                else if (readResult != "NO_RESPONSE")
                {
                    error_cnt++;
                }
                try
                {
                    state.readResult = readResult; state.read_success = read_success; state.cnt = cnt; state.error_cnt = error_cnt; state.success_cnt = success_cnt;
                    this.Invoke(new MethodInvoker(state.ShowResultCounts));
                }
                catch
                {
                    return; // MethodInvokerのerrorで異常終了するため抜ける
                }
            }
            g_contextMenu3_read_flg = false;
            this.Invoke(new MethodInvoker(state.ApplyEpcReadResult));
        }

        void AccessExecThread_contextMenu4_read()
        {
            string readResult = "";
            bool read_success = false;
            int cnt = 0;
            int error_cnt = 0;
            int success_cnt = 0;
            UserMemoryReadResult state = new UserMemoryReadResult(); state.Owner = this;
            while (g_ReadPanel_Visible_flg == true && read_success == false)
            {
                cnt++;
                // The word count is g_usr_bytes / 2, so an odd byte count is rounded down to whole
                // words.
                read_success = memory_read(3, 0, g_usr_bytes / 2, ref readResult, g_contextMenu4_read_EPC);
                if (read_success)
                {
                    success_cnt++;
                }
                else if (readResult != "NO_RESPONSE")
                {
                    error_cnt++;
                }
                try
                {
                    state.readResult = readResult; state.read_success = read_success; state.cnt = cnt; state.error_cnt = error_cnt; state.success_cnt = success_cnt;
                    this.Invoke(new MethodInvoker(state.ShowResultCounts));
                }
                catch
                {
                    return; // MethodInvokerのerrorで異常終了するため抜ける
                }
            }
            g_contextMenu4_read_flg = false;
            this.Invoke(new MethodInvoker(state.ApplyUserMemoryRead));
        }

        void AccessExecThread_contextMenu5_read()
        {
            string readResult = "";
            bool read_success = false;
            int cnt = 0;
            int error_cnt = 0;
            int success_cnt = 0;
            PasswordReadResult state = new PasswordReadResult(); state.Owner = this;
            while (g_ReadPanel_Visible_flg == true && read_success == false)
            {
                cnt++;
                // Reads a fixed 4 words from bank 0, starting at word 0.
                read_success = memory_read(0, 0, 4, ref readResult, g_contextMenu5_read_EPC);
                if (read_success)
                {
                    success_cnt++;
                }
                else if (readResult != "NO_RESPONSE")
                {
                    error_cnt++;
                }
                try
                {
                    state.readResult = readResult; state.read_success = read_success; state.cnt = cnt; state.error_cnt = error_cnt; state.success_cnt = success_cnt;
                    this.Invoke(new MethodInvoker(state.ShowResultCounts));
                }
                catch
                {
                    return; // MethodInvokerのerrorで異常終了するため抜ける
                }
            }
            g_contextMenu5_read_flg = false;
            this.Invoke(new MethodInvoker(state.ApplyPasswordRead));
        }

        /// <summary>
        /// TotalSeconds is truncated, so 2.9 s is recorded as 2.
        /// </summary>
        void update_TotalSeconds()
        {
            g_end_datetime = DateTime.Now;
            g_total_sec_host = (int)(g_end_datetime - g_start_datetime).TotalSeconds;
        }

        /// <summary>
        /// Plays at most once per time the flag is raised, then resets the flag. Nothing plays once
        /// reading has stopped.
        /// </summary>
        void sound_play_if_read()
        {
            if (g_readstatus == 1)
            {
                if (g_demo_wav_play_flg >= 1)
                {
                    Log_WriteLine("sound_play_if_read() Play()");
                    if(g_demo_wav != null)
                    {
                        g_demo_wav.Play();
                    }
                    g_demo_wav_play_flg = 0; // TimerClickEventHandler でスピードがOK判定かつ動作中は１になる
                }
            }
        }

        /// <summary>
        /// Runs every 75 ms until g_update_thread_exit_flg is 1. While reading, it queues a
        /// background-colour refresh with BeginInvoke, which does not wait, so the loop never
        /// blocks on the UI thread. g_lbl_ERROR_flg remembers whether lbl_ERROR is shown, so the
        /// label is changed only when g_http_get_last_response_code switches between zero and
        /// nonzero.
        /// </summary>
        private void UpdateBackColorThread()// タグリストビュー
        {
        // Invokeを使ってメインスレッドから呼び出す
            while (true)
            {
                if (g_update_thread_exit_flg == 1)
                {
                    Log_WriteLine("UpdateBackColorThread() スレッド終了");
                    return;
                }
                if (g_readstatus == 1)
                {
                    this.BeginInvoke((MethodInvoker)delegate ()
                    {
                        update_listview1_BackColor();
                    });
                }
                if (g_http_get_last_response_code != 0)
                {
                    if (g_lbl_ERROR_flg == 0)
                    {
                        this.BeginInvoke((MethodInvoker)delegate ()
                        {
                            lbl_ERROR.Visible = true;
                        });
                        g_lbl_ERROR_flg = 1;
                    }
                }
                else
                {
                    if (g_lbl_ERROR_flg == 1)
                    {
                        this.BeginInvoke((MethodInvoker)delegate ()
                        {
                            lbl_ERROR.Visible = false;
                        });
                        g_lbl_ERROR_flg = 0;
                    }
                }
                Thread.Sleep(75);
            }
        }
    }
}

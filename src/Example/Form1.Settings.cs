/*
 * Turns per-cycle tag read counts into list-view rows and rate figures, and handles the
 * settings-panel controls that store reader options. update_listview1_text walks taglist and
 * updates each tag's seen counter and its read-history text. It copies each tag into listView1_buf
 * through copy_taglist2listView1_buf, clears the cycle counts, works out reads per second and
 * then, throttled by tag count, posts a ReadStatusUpdater to the UI thread.
 * copy_listView1_buf2listView1 pushes that buffer into listView1 under the same lock that guards
 * the writes. The event handlers check input, save it to the ini store and a matching g_ field,
 * and reconfigure the reader when g_readstatus is 1.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Linq;
using RWxL2106_demo_app;
using LLRP;

namespace Example
{
    public partial class Form1 : Form
    {
        #region function

        //---------------------------ここから　taglistの処理------------------------------
        //リスト画面更新
        private void update_listview1_text()
        {
            // The updater collects this cycle's figures on the worker side; only the finished
            // object is handed to the UI thread at the end, so the UI never sees half-computed
            // counters.
            ReadStatusUpdater updater = new ReadStatusUpdater();
            updater.Owner = this;

            //初期化
            updater.ActiveCnt = 0;      //連続確認中のタグ数
            // Sum of every tag's Cnt for this cycle; it feeds the three-slot reads-per-second
            // window below and is not shown directly.
            int Total_taglist_Cnt = 0;
            updater.cnt_per_sec = 0;
            updater.lblTotalSeconds_text = "";

            // g_total_cnt is rebuilt from scratch each call by adding up every tag's MaxCnt, so it
            // always equals the current sum rather than growing across calls.
            g_total_cnt = 0; //UIに表示する累計検出数
            // For each tag, a nonzero Cnt raises Seen (held at 255 so it cannot overflow) and
            // clears UnSeen, while a zero Cnt resets Seen to 0, so Seen counts consecutive cycles
            // with reads.
            Log_WriteLine("update_listview1_text() BEGIN taglist.Count=" + g_taglist_Count);

            //taglist内を探索
            for (int i = 0; i < g_taglist_Count; i++)
            {                
                //tagが存在する時
                if (taglist[i].Cnt > 0)
                {
                    //一度以上検出していたら検出時間カウンター(タグの連続確認カウンター)を加算
                    if (taglist[i].Seen < 255)
                        taglist[i].Seen++;

                    // 連続確認用カウンターをリセット
                    taglist[i].UnSeen = 0;
                }
                //tagが一つも無い時
                else
                {
                    //検出時間カウンターをリセット
                    taglist[i].Seen = 0;
                }

                //リストを更新
                //モードがinventoryの時
                if ((g_readstatus == 1) && (g_read_mode_0inv_1mem == 0))
                {
                    //taglist[i].Arrayに1秒間のカウントを保存
                    taglist[i].Array[g_UpdateListView_loop_cnt % ARRAY_SIZE] = taglist[i].Cnt;



                    //1秒間のカウント数検出リストArrayの内容を文字配列用StringBuilder asに保存
                    StringBuilder @as = new StringBuilder();
                    // Inventory mode keeps Array as a ring buffer indexed by loop count modulo
                    // ARRAY_SIZE and renders the last ARRAY_SIZE cycles from oldest to newest;
                    // slots before cycle 0 (a negative loop_cnt early in a run) are padded with
                    // '.'.
                    for (int loop_cnt = g_UpdateListView_loop_cnt - ARRAY_SIZE + 1; loop_cnt <= g_UpdateListView_loop_cnt; loop_cnt++)
                    {
                        if (loop_cnt >= 0)
                        {
                            // Each count becomes one character: 0 gives '.', 1 to 15 give one hex
                            // digit and anything above 15 gives 'G'; counts 0, 3, 12 and 20 render
                            // as ".3CG".
                            if (taglist[i].Array[loop_cnt % ARRAY_SIZE] == 0) @as.Append(".");
                            else if (taglist[i].Array[loop_cnt % ARRAY_SIZE] > 15) @as.Append("G");  //array値に15以上はありえないのでガード
                            else @as.Append(String.Format("{0:X1}", taglist[i].Array[loop_cnt % ARRAY_SIZE]));
                        }
                        else
                        {
                            @as.Append(".");
                        }
                    }
                    // ArrayText is what copy_taglist2listView1_buf shows in the user-memory column
                    // whenever g_read_mode_0inv_1mem is not 1.
                    taglist[i].ArrayText = @as.ToString();

                    Log_WriteLine("update_listview1_text() Array=" + taglist[i].ArrayText);
                }
                //モードがmemoryの時
                if ((g_readstatus == 1) && (g_read_mode_0inv_1mem == 2) && (g_UpdateListView_loop_cnt < ARRAY_SIZE))
                {
                    //taglist[i].Arrayに1秒間のカウントを保存
                    taglist[i].Array[g_UpdateListView_loop_cnt % ARRAY_SIZE] = taglist[i].Cnt;

                    //1秒間のカウント数検出リストArrayの内容を文字配列用StringBuilder asに保存
                    StringBuilder @as = new StringBuilder();

                    // In mode 2 the history only grows from slot 0 up to the current loop count
                    // and stops once the count reaches ARRAY_SIZE. A space follows every fourth
                    // character, so at loop count 5 the text has six symbols such as "1.2. 3."
                    // split after the fourth.
                    for (int loop_cnt = 0; loop_cnt <= g_UpdateListView_loop_cnt; loop_cnt++)
                    {
                        //4文字に1回区切り文字の空白を入れる
                        if (loop_cnt % 4 == 0 && loop_cnt != 0)
                            @as.Append(" ");

                        if (loop_cnt >= 0)
                        {
                            if (taglist[i].Array[loop_cnt % ARRAY_SIZE] == 0) @as.Append(".");
                            else if (taglist[i].Array[loop_cnt % ARRAY_SIZE] > 15) @as.Append("G");  //array値に15以上はありえないのでガード
                            else @as.Append(String.Format("{0:X1}", taglist[i].Array[loop_cnt % ARRAY_SIZE]));
                        }
                        else
                        {
                            @as.Append(".");//配列が最初から埋まっていく加算方式だから。
                        }
                    }
                    // The text is replaced each cycle; while the loop count is ARRAY_SIZE or more
                    // the mode-2 text from the last filling cycle is left as it was.
                    taglist[i].ArrayText = @as.ToString();
                    Log_WriteLine("update_listview1_text() loop_cnt=" + g_UpdateListView_loop_cnt + " Array=" + taglist[i].ArrayText);
                }


                //全データを出力リストに保存
                copy_taglist2listView1_buf(i);


                //タグ検出数とタグの確認頻度を計算
                g_total_cnt += taglist[i].MaxCnt; //累計カウント数
                // Cnt is summed here before it is cleared at the end of the loop;
                // copy_taglist2listView1_buf has already used it for the ReadCntBar column.
                Total_taglist_Cnt += taglist[i].Cnt; //現在検出しているタグの累計数
                if (taglist[i].Cnt >= 1)
                {
                    // ActiveCnt counts tags with at least one read this cycle.
                    updater.ActiveCnt++; //今検出しているタグの数
                    // The sound flag is only ever set here, never cleared, so any tag read in any
                    // cycle turns it on.
                    g_demo_wav_play_flg = 1;
                }

                // Clearing Cnt after it has been copied and summed makes the next cycle start
                // counting from zero; moving this earlier would blank the read bar and the rate.
                taglist[i].Cnt = 0; //1秒間に検出したタグ数をクリアしておく
            }

            // Three-slot rolling window keyed by loop count modulo 3, holding each cycle's total
            // reads and its length in milliseconds.
            g_cnt_per_sec_subCnt[g_UpdateListView_loop_cnt % 3] = Total_taglist_Cnt;
            g_cnt_per_sec_subSpan[g_UpdateListView_loop_cnt % 3] = g_ms_loop_cycle;


            Log_WriteLine("update_listview1_text() Total_taglist_Cnt=" + Total_taglist_Cnt + " timespan=" + g_ms_loop_cycle);
            // Dividing by zero is avoided when all three stored spans are zero.
            if (g_cnt_per_sec_subSpan[0] + g_cnt_per_sec_subSpan[1] + g_cnt_per_sec_subSpan[2] > 0)
            {
                // Rate is total reads over the three slots times 1000 divided by total
                // milliseconds, in integer math: 30, 40 and 50 reads over three 1000 ms spans give
                // 120000 / 3000 = 40 per second.
                updater.cnt_per_sec = (g_cnt_per_sec_subCnt[0] + g_cnt_per_sec_subCnt[1] + g_cnt_per_sec_subCnt[2]) * 1000 / (g_cnt_per_sec_subSpan[0] + g_cnt_per_sec_subSpan[1] + g_cnt_per_sec_subSpan[2]);
            }
            else
            {
                updater.cnt_per_sec = 0;
            }


            //再描画
            //listView1はタグの数によって描画を間引く
            if (g_taglist_Count >= 300)
            {
                // Redraw thinning: with 300 or more tags only every 8th cycle posts to the UI, 150
                // or more every 4th, 75 or more every 2nd, and fewer tags every cycle. All
                // counters above are still updated on skipped cycles; only the BeginInvoke is left
                // out.
                if (g_UpdateListView_loop_cnt % 8 != 0) return;
            }
            else if (g_taglist_Count >= 150)
            {
                if (g_UpdateListView_loop_cnt % 4 != 0) return;
            }
            else if (g_taglist_Count >= 75)
            {
                if (g_UpdateListView_loop_cnt % 2 != 0) return;
            }
            //listView1は全て描画
            this.BeginInvoke(new MethodInvoker(updater.UpdateReadStatus));
        }

        //taglist[i]をlistView1_bufへコピー（初回は行を追加）
        private void copy_taglist2listView1_buf(int i)
        {
            // The same lock is taken by copy_listView1_buf2listView1, so the UI thread never reads
            // a row while this method is writing it.
            lock (g_copy_taglist_lockObject)
            {
                // A listViewID of -1 marks a tag that has no row yet; it gets the next row at the
                // end of the buffer, and RegFilter is given the same index.
                if (taglist[i].listViewID == -1)
                {
                    listView1_buf.Add(new LISTVIEW1_BUF());
                    g_listView1_buf_Count = listView1_buf.Count;
                    // get_taglistID and FinishEpcWrite find the tag by its row index.
                    taglist[i].listViewID = g_listView1_buf_Count - 1;
                    taglist[i].RegFilter = taglist[i].listViewID;
                }
                LISTVIEW1_BUF buf = listView1_buf[taglist[i].listViewID];
                buf.Number = (taglist[i].listViewID + 1).ToString(); // listView1_MouseClick parses it back
                buf.Epc = taglist[i].Epc;
                buf.ReadCnt = taglist[i].MaxCnt.ToString();
                // One bar per read this cycle, capped at 15 characters.
                buf.ReadCntBar = new string('|', Math.Min(taglist[i].Cnt, 15));
                buf.rssi = taglist[i].Rssi.ToString();
                // RSSI bar length is (Rssi + 100) / 4 clamped to 0..20: -60 gives 10 bars, -20 or
                // higher gives 20, and -100 or lower gives 0.
                buf.rssiBar = new string('|', Math.Max(0, Math.Min(20, (taglist[i].Rssi + 100) / 4)));
                buf.Antenna = taglist[i].Antenna.ToString();
                buf.Channel = taglist[i].Channel.ToString();
                // Mode 1 shows the tag's user memory; every other mode shows the read-history text
                // from update_listview1_text.
                buf.UserMemory = (g_read_mode_0inv_1mem == 1) ? taglist[i].UserMemory : taglist[i].ArrayText;
                buf.TID = taglist[i].TID;
                buf.APassword = taglist[i].APassword;
                buf.KPassword = taglist[i].KPassword;
                buf.Comment = taglist[i].Comment;
            }
        }

        //listView1_bufの内容をlistView1へ反映（UIスレッドから呼ぶ）
        private void copy_listView1_buf2listView1()
        {
            // Runs on the UI thread and reads listView1_buf under the lock shared with
            // copy_taglist2listView1_buf.
            lock (g_copy_taglist_lockObject)
            {
                // BeginUpdate/EndUpdate hold repainting until every row has been processed, so the
                // list redraws once per call.
                listView1.BeginUpdate();
                for (int i = 0; i < listView1_buf.Count; i++)
                {
                    LISTVIEW1_BUF buf = listView1_buf[i];
                    // The order of these 13 strings sets the column order and must match the
                    // list's columns and the SubItems index used below.
                    string[] text = { buf.Number, buf.Epc, buf.ReadCnt, buf.ReadCntBar, buf.rssi, buf.rssiBar, buf.Antenna,
                        buf.Channel, buf.UserMemory, buf.TID, buf.APassword, buf.KPassword, buf.Comment };
                    // Buffer rows with no list item yet are appended whole; rows are matched to
                    // items purely by position.
                    if (i >= listView1.Items.Count)
                    {
                        listView1.Items.Add(new ListViewItem(text));
                        continue;
                    }
                    for (int k = 0; k < text.Length; k++)
                    {
                        // Only changed cells are written, which keeps untouched cells from being
                        // reassigned on every refresh.
                        if (listView1.Items[i].SubItems[k].Text != text[k]) listView1.Items[i].SubItems[k].Text = text[k];
                    }
                }
                listView1.EndUpdate();
            }
        }

        /// <summary>
        /// Appends one CSV line with a millisecond timestamp, the message and the antenna number,
        /// and flushes at once so each line reaches the file before the next call.
        /// </summary>
        public void Csv_WriteLine(string msg, int ant)
        {
            string resmsg = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "," + msg + "," + ant;
            g_stream_csv_sync.WriteLine(resmsg);
            g_stream_csv_sync.Flush();
        }

        //ログ記録用
        static public void Csv_WriteLine_static(string msg, int ant)
        {
            // Same format and flushing as Csv_WriteLine, but static so it can be called without a
            // form instance.
            string resmsg = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "," + msg + "," + ant;
            g_stream_csv_sync.WriteLine(resmsg);
            g_stream_csv_sync.Flush();
        }

        //ログ記録用
        static public void Log_WriteLine(string msg)
        {
            // Log lines use a two-digit year and the fixed " [1] " marker; unlike the CSV writers
            // this does not flush.
            string resmsg = (DateTime.Now).ToString("yy/MM/dd HH:mm:ss.fff") + " [1] " + msg;
            g_stream_log_sync.WriteLine(resmsg);
        }

        /// <summary>
        /// Logs the text first, so it is recorded even while the modal box below blocks this thread
        /// until the user closes it.
        /// </summary>
        private static void MessageBox_Show_And_Log(string msg)
        {
            Log_WriteLine(msg);
            MessageBox.Show(msg);
        }


        //==================構成設定パネル======================


        //読取時間制限 コンボボックスが変更された時 SetPanel_cmbReadSec
        private void SetPanel_cmbReadSec_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo index maps to seconds: 0→0 (no limit), 1→1, 2→5, 3→10, 4→20, 5→30, 6→60; any
            // other index keeps the previous value.
            if (SetPanel_cmbReadSec.SelectedIndex == 0)
            {
                g_max_read_sec = 0;
            }
            if (SetPanel_cmbReadSec.SelectedIndex == 1)
                g_max_read_sec = 1;
            if (SetPanel_cmbReadSec.SelectedIndex == 2)
                g_max_read_sec = 5;
            if (SetPanel_cmbReadSec.SelectedIndex == 3)
                g_max_read_sec = 10;
            if (SetPanel_cmbReadSec.SelectedIndex == 4)
                g_max_read_sec = 20;
            if (SetPanel_cmbReadSec.SelectedIndex == 5)
                g_max_read_sec = 30;
            if (SetPanel_cmbReadSec.SelectedIndex == 6)
                g_max_read_sec = 60;

            // The value is saved even when reading is stopped; a running inventory is reconfigured
            // right away through set_inv_config(0).
            ini["INVENTORY", "max_read_sec"] = g_max_read_sec.ToString();
            Log_WriteLine("読取時間制限：" + g_max_read_sec + "秒(0=無制限)");

            if (g_readstatus == 1) //inventoryが起動中の時は再起動する
                set_inv_config(0);
        }


        //誘導方式
        private void SetPanel_cmbReadMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index itself is stored as the mode value; while reading, setAntennaCommon
            // applies it at once.
            g_modeindex = SetPanel_cmbReadMode.SelectedIndex;
            ini["INVENTORY", "modeindex"] = g_modeindex.ToString();
            Log_WriteLine("変調方式変更：" + g_modeindex);

            if (g_readstatus == 1) //inventoryが起動中の時は再起動する
                setAntennaCommon();
        }

        /// <summary>
        /// Each antenna check box handler follows the same pattern: save "1" or "0" to ini, update
        /// the matching g_antN_use, log it, and if reading, apply the change.
        /// </summary>
        private void SetPanel_chkAnt1_CheckStateChanged(object sender, EventArgs e)
        {
            //ini変数->変数はﾁｪｯｸﾎﾞｯｸｽ情報
            if (SetPanel_chkAnt1.Checked)
            {
                ini["RF", "ant1_use"] = "1";
                g_ant1_use = 1;
            }
            else
            {
                ini["RF", "ant1_use"] = "0";
                g_ant1_use = 0;

            }
            Log_WriteLine("使用アンテナ変更：g_ant1_use=" + g_ant1_use);
            if (g_readstatus == 1)
            {
                // Without LLRP only this antenna is reconfigured through setAntennaIndividual.
                if (!g_UseLlrp_flg)
                {
                    setAntennaIndividual(1);
                }
                else
                {
                    // With LLRP the reading spec is rebuilt in order: delete the old one, add one
                    // holding the new antenna set, enable it, then start it, since a spec must be
                    // enabled before it can be started.
                    LlrpClient.deleteRoSpec();
                    LlrpClient.addRoSpec();
                    LlrpClient.enableRoSpec();
                    LlrpClient.startRoSpec();
                }
            }
        }

        private void SetPanel_chkAnt2_CheckStateChanged(object sender, EventArgs e)
        {
            //ini変数->変数はﾁｪｯｸﾎﾞｯｸｽ情報
            if (SetPanel_chkAnt2.Checked)
            {
                ini["RF", "ant2_use"] = "1";
                g_ant2_use = 1;
            }
            else
            {
                ini["RF", "ant2_use"] = "0";
                g_ant2_use = 0;

            }
            Log_WriteLine("使用アンテナ変更：g_ant2_use=" + g_ant2_use);
            if (g_readstatus == 1)
            {
                if (!g_UseLlrp_flg)
                {
                    setAntennaIndividual(2);
                }
                else
                {
                    LlrpClient.deleteRoSpec();
                    LlrpClient.addRoSpec();
                    LlrpClient.enableRoSpec();
                    LlrpClient.startRoSpec();
                }
            }

        }

        private void SetPanel_chkAnt3_CheckStateChanged(object sender, EventArgs e)
        {
            if (SetPanel_chkAnt3.Checked)
            {
                ini["RF", "ant3_use"] = "1";
                g_ant3_use = 1;
            }
            else
            {
                ini["RF", "ant3_use"] = "0";
                g_ant3_use = 0;
            }
            Log_WriteLine("使用アンテナ変更：g_ant3_use=" + g_ant3_use);
            // This handler also logs the antenna 2 flag next to the antenna 3 change.
            Log_WriteLine("使用アンテナ変更：g_ant2_use=" + g_ant2_use);
            if (g_readstatus == 1)
            {
                if (!g_UseLlrp_flg)
                {
                    setAntennaIndividual(3);
                }
                else
                {
                    LlrpClient.deleteRoSpec();
                    LlrpClient.addRoSpec();
                    LlrpClient.enableRoSpec();
                    LlrpClient.startRoSpec();
                }
            }
        }

        private void SetPanel_chkAnt4_CheckStateChanged(object sender, EventArgs e)
        {
            //ini変数->変数はﾁｪｯｸﾎﾞｯｸｽ情報
            if (SetPanel_chkAnt4.Checked)
            {
                ini["RF", "ant4_use"] = "1";
                g_ant4_use = 1;
            }
            else
            {
                ini["RF", "ant4_use"] = "0";
                g_ant4_use = 0;
            }
            Log_WriteLine("使用アンテナ変更：g_ant4_use=" + g_ant4_use);
            if (g_readstatus == 1)
            {
                if (!g_UseLlrp_flg)
                {
                    setAntennaIndividual(4);
                }
                else
                {
                    LlrpClient.deleteRoSpec();
                    LlrpClient.addRoSpec();
                    LlrpClient.enableRoSpec();
                    LlrpClient.startRoSpec();
                }
            }
        }

        private void SetPanel_chkAnt5_CheckStateChanged(object sender, EventArgs e)
        {
            //ini変数->変数はﾁｪｯｸﾎﾞｯｸｽ情報
            if (SetPanel_chkAnt5.Checked)
            {
                ini["RF", "ant5_use"] = "1";
                g_ant5_use = 1;
            }
            else
            {
                ini["RF", "ant5_use"] = "0";
                g_ant5_use = 0;

            }
            Log_WriteLine("使用アンテナ変更：g_ant5_use=" + g_ant5_use);
            if (g_readstatus == 1)
            {
                if (!g_UseLlrp_flg)
                {
                    setAntennaIndividual(5);
                }
                else
                {
                    LlrpClient.deleteRoSpec();
                    LlrpClient.addRoSpec();
                    LlrpClient.enableRoSpec();
                    LlrpClient.startRoSpec();
                }
            }
        }

        private void SetPanel_chkAnt6_CheckStateChanged(object sender, EventArgs e)
        {
            //ini変数->変数はﾁｪｯｸﾎﾞｯｸｽ情報
            if (SetPanel_chkAnt6.Checked)
            {
                ini["RF", "ant6_use"] = "1";
                g_ant6_use = 1;
            }
            else
            {
                ini["RF", "ant6_use"] = "0";
                g_ant6_use = 0;

            }
            Log_WriteLine("使用アンテナ変更：g_ant6_use=" + g_ant6_use);
            if (g_readstatus == 1)
            {
                if (!g_UseLlrp_flg)
                {
                    setAntennaIndividual(6);
                }
                else
                {
                    LlrpClient.deleteRoSpec();
                    LlrpClient.addRoSpec();
                    LlrpClient.enableRoSpec();
                    LlrpClient.startRoSpec();
                }
            }
        }


        //省電力
        private void SetPanel_chkPsave_CheckStateChanged(object sender, EventArgs e)
        {
            // Checked sets a 10 power-save timer value and unchecked sets 0.
            if (SetPanel_chkPsave.Checked)
            {
                ini["INVENTORY", "psave_timer"] = "10";
                g_psave_timer = 10;
            }

            else
            {
                ini["INVENTORY", "psave_timer"] = "0";
                g_psave_timer = 0;
            }


            // The restart only happens on the non-LLRP path; with LLRP the new value is just
            // stored.
            if (g_readstatus == 1) //LLRPは省電力制御に非対応
            {
                if (!g_UseLlrp_flg)
                {
                    set_inv_config(0);

                }
            }
        }


        //自動終了制御判定 コンボボックスが変更された時 SetPanel_cmbCycle
        private void SetPanel_cmbCycle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same index-to-value mapping as the read-time combo (0, 1, 5, 10, 20, 30, 60), here
            // meaning a read-count limit where 0 means none.
            if (SetPanel_cmbCycle.SelectedIndex == 0)
                g_max_read_counter = 0;
            if (SetPanel_cmbCycle.SelectedIndex == 1)
                g_max_read_counter = 1;
            if (SetPanel_cmbCycle.SelectedIndex == 2)
                g_max_read_counter = 5;
            if (SetPanel_cmbCycle.SelectedIndex == 3)
                g_max_read_counter = 10;
            if (SetPanel_cmbCycle.SelectedIndex == 4)
                g_max_read_counter = 20;
            if (SetPanel_cmbCycle.SelectedIndex == 5)
                g_max_read_counter = 30;
            if (SetPanel_cmbCycle.SelectedIndex == 6)
                g_max_read_counter = 60;

            ini["INVENTORY", "max_read_counter"] = g_max_read_counter.ToString();
            Log_WriteLine("自動終了(ﾘｰﾄﾞ数)：" + g_max_read_counter + "回(0=無制限)");
            if (g_readstatus == 1) //inventoryが起動中の時は再起動する
                set_inv_config(0);
        }

        private void SetPanel_TextIpAddress_LostFocus(object sender, EventArgs e)
        {
            SetPanel_TextIpAddress_LostFocus_sub();
        }

        private void SetPanel_TextIpAddress_LostFocus_sub()
        {
            string ip_address_before = g_ip_address;
            // The text is written to ini and read back, so g_ip_address holds whatever the ini
            // store returns rather than the raw text box value.
            ini["OTHERS", "ip_address"] = SetPanel_TextIpAddress.Text;

            g_ip_address = ini["OTHERS", "ip_address"];
            if (ip_address_before != g_ip_address)
            {
                // Any change of address clears g_resetModule_exec_flg.
                g_resetModule_exec_flg = 0;
                // g_UseSerial_flg still reflects the old address here, because it is recomputed
                // only after this block.
                if (g_UseSerial_flg)
                {
                    // When the old value named a COM port, the serial link is closed through the
                    // HTTP endpoint before switching; the response code is only logged.
                    if (ip_address_before.StartsWith("COM"))//シリアルポートとしてCOM1等を入力していた場合
                    {
                        int response_code = http_get("/reader/module/099serial_close");
                        Log_WriteLine("SetPanel_TextIpAddress_LostFocus() 099serial_close() response_code=" + response_code);
                    }
                }
            }
            // Connection type comes from the text alone: a "COM" prefix selects serial, and a
            // ":5084" suffix (the standard LLRP port) selects LLRP.
            g_UseSerial_flg =  g_ip_address.StartsWith("COM")? true:false;
            g_UseLlrp_flg = g_ip_address.EndsWith(":5084") ? true : false;

            Log_WriteLine("IPアドレス変更：" + g_ip_address);
        }


        //---------------------------ここから　EPC照合UI系------------------------------

        private void SetPanel_textFilter_LostFocus(object sender, EventArgs e)
        {
            // Leaving the filter box and pressing the button both run the same check-and-apply
            // routine.
            SetPanel_btnFilter_Click_sub();
        }

        private void SetPanel_btnFilter_Click(object sender, EventArgs e)
        {
            SetPanel_btnFilter_Click_sub();
        }

        private void SetPanel_btnFilter_Click_sub()
        {
            // g_lockObject keeps the filter string and flag from changing while another path
            // holding the same lock uses them.
            lock (g_lockObject)
            {
                string tmp_epc_filter_string = SetPanel_textFilter.Text;   //e.g:111122223333444455556666 // 変更前一時保存
                if (check_epc_filter_string(tmp_epc_filter_string))//16進数であることと長さが24文字であることを確認。OKならg_epc_filter_string=tmp_epc_filter_stringして、ﾃｷｽﾄﾎﾞｯｸｽにAA-10-11-22-33と表示
                {
                    // The box is rewritten from g_epc_filter_string, not from the raw input, so
                    // the shown text matches what check_epc_filter_string accepted, with hyphens
                    // added.
                    SetPanel_textFilter.Text = add_haifun_to_hex_string(g_epc_filter_string);
                    SetPanel_lblFilter_sub.Text = (g_epc_filter_flg == 1 ? "(現在有効)" : "(現在無効)");
                    ini["INVENTORY", "epc_filter_flg"] = g_epc_filter_flg.ToString();
                    ini["INVENTORY", "epc_filter_string"] = g_epc_filter_string;
                    // The new filter is saved to ini and then sent to the reader with the stored
                    // memory bank and start bit.
                    setEpcFilter(g_epc_filter_flg, g_epc_filter_string, 1, g_epc_filter_memorybank, g_epc_filter_start_bit); // setEpcFilter(iniの0/1,文字列,filter固定,iniのepc_filter_memorybank,iniのepc_filter_start_bit)すると、EPCはフィルタされる。
                }
                else
                {
                    MessageBox_Show_And_Log("EPCフィルタの入力に誤りがあります。");
                    // Bad input is rejected with a message, and the saved filter settings are
                    // loaded back into place.
                    Load_epc_filter_setting();
                }
            }
        }
        //---------------------------ここまで　EPC照合UI系------------------------------

        //"detection setting"
        private void OthersPanel_TextSens_LostFocus(object sender, EventArgs e)
        {
            int num = 0;
            // Non-numeric input and values outside -99..0 are both rejected, and the box goes back
            // to the current g_filter_rssi.
            if (!Int32.TryParse(OthersPanel_TextSens.Text, out num))
            {
                MessageBox_Show_And_Log("受信感度の入力に誤りがあります。" + OthersPanel_TextSens.Text);
                OthersPanel_TextSens.Text = g_filter_rssi.ToString();
            }
            else
            {
                if (num < -99 || num > 0)
                {
                    MessageBox_Show_And_Log("受信感度の入力に誤りがあります。" + OthersPanel_TextSens.Text);
                    OthersPanel_TextSens.Text = g_filter_rssi.ToString();
                }
                else
                {
                    // The threshold is stored and saved only; the reader is not restarted here.
                    ini["INVENTORY", "filter_rssi"] = num.ToString();
                    g_filter_rssi = num;
                    Log_WriteLine("受信感度変更：" + num);
                }
            }
        }

        //"antenna power"
        private void SetPanel_cmbLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each combo step lowers power by 5 tenths (0.5 dBm) from g_max_powerlevel: a maximum
            // of 300 and index 4 give 280, that is 28.0 dBm.
            g_level_tenth_dbm = g_max_powerlevel - SetPanel_cmbLevel.SelectedIndex * 5;
            ini["RF", "level_tenth_dbm"] = g_level_tenth_dbm.ToString();
            Log_WriteLine("出力レベル変更：" + g_level_tenth_dbm + "tenth dBm");
            // Only antennas that are enabled are reconfigured while reading.
            if (g_readstatus == 1) //inventoryが起動中の時は再起動する
                setAntennaIndividual_onlyEnabled();
        }

        private void OthersPanel_TextDwel_LostFocus(object sender, EventArgs e)
        {
            int num = 0;
            if (!Int32.TryParse(OthersPanel_TextDwel.Text, out num))
            {
                MessageBox_Show_And_Log("アンテナ送信時間の入力に誤りがあります。" + OthersPanel_TextDwel.Text);
                OthersPanel_TextDwel.Text = g_dwelltime.ToString();
            }
            else
            {
                // Accepted dwell values are 0 or 10..300; 1..9 and anything outside 0..300 are
                // rejected and the old value goes back into the box.
                if (num < 0 || num > 300 || (num > 0 && num < 10))
                {
                    MessageBox_Show_And_Log("アンテナ送信時間の入力に誤りがあります。" + OthersPanel_TextDwel.Text);
                    OthersPanel_TextDwel.Text = g_dwelltime.ToString();
                }
                else
                {
                    ini["INVENTORY", "dwelltime"] = num.ToString();
                    g_dwelltime = num;
                    Log_WriteLine("アンテナ送信時間変更：" + num);
                }
            }
        }

        private void OthersPanel_TextPopu_LostFocus(object sender, EventArgs e)
        {
            int num = 0;
            if (!Int32.TryParse(OthersPanel_TextPopu.Text, out num))
            {
                MessageBox_Show_And_Log("タグポピュレーションの入力に誤りがあります。" + OthersPanel_TextPopu.Text);
                OthersPanel_TextPopu.Text = g_tag_population.ToString();
            }
            else
            {
                // Population is held to the unsigned 16-bit range 0..65535.
                if (num < 0 || num > 65535)
                {
                    MessageBox_Show_And_Log("タグポピュレーションの入力に誤りがあります。" + OthersPanel_TextPopu.Text);
                    OthersPanel_TextPopu.Text = g_tag_population.ToString();
                }
                else
                {
                    ini["INVENTORY", "tag_population"] = num.ToString();
                    g_tag_population = num;
                    Log_WriteLine("タグポピュレーション変更：" + num);
                }
            }
        }

        //マージン測定 開始レベル（最大出力から0.5dBm刻み）
        private void OthersPanel_cmbMarginStart_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (OthersPanel_cmbMarginStart.SelectedIndex < 0) return; // Items.Clear()中
            // Same 0.5 dBm-per-index mapping as the power combo, counted down from
            // g_max_powerlevel.
            g_MarginTest_start_tenthdBm = g_max_powerlevel - 5 * OthersPanel_cmbMarginStart.SelectedIndex;
            ini["OTHERS", "MarginTest_start_tenthdBm"] = g_MarginTest_start_tenthdBm.ToString();
            Log_WriteLine("マージン測定 開始レベル変更：" + g_MarginTest_start_tenthdBm + "tenth dBm");
        }

        //マージン測定 ステップ（0.5/1.0/1.5/2.0 dB）
        private void OthersPanel_cmbMarginStep_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index (no selection) is ignored, as in the start-level handler.
            if (OthersPanel_cmbMarginStep.SelectedIndex < 0) return;
            // Index 0..3 gives 5, 10, 15 or 20 tenths of a dB.
            g_MarginTest_step_tenthdBm = 5 * (OthersPanel_cmbMarginStep.SelectedIndex + 1);
            ini["OTHERS", "MarginTest_step_tenthdBm"] = g_MarginTest_step_tenthdBm.ToString();
            Log_WriteLine("マージン測定 ステップ変更：" + g_MarginTest_step_tenthdBm + "tenth dBm");
        }

        //read/write password
        //EpcPanel_TextPass
        private void EpcPanel_TextPass_LostFocus(object sender, EventArgs e)
        {
            // One handler serves all six password boxes; the sender's Name picks which box to
            // read, and "00000000" is used if no name matches.
            string new_password_text = "00000000";
            if (((TextBox)sender).Name == "EpcPanel_TextPass")
                new_password_text = EpcPanel_TextPass.Text;
            if (((TextBox)sender).Name == "UserPanel_TextPass")
                new_password_text = UserPanel_TextPass.Text;
            if (((TextBox)sender).Name == "SetPanel_TextPass")
                new_password_text = SetPanel_TextPass.Text;
            if (((TextBox)sender).Name == "PassPanel_TextPass")
                new_password_text = PassPanel_TextPass.Text;
            if (((TextBox)sender).Name == "LockPanel_TextPass")
                new_password_text = LockPanel_TextPass.Text;
            if (((TextBox)sender).Name == "KillPanel_TextPass")
                new_password_text = KillPanel_TextPass.Text;
            // Exactly eight uppercase hex digits are accepted, so lowercase letters or hyphens
            // fail.
            if (!Regex.IsMatch(new_password_text, "^[0-9A-F]{8}$", RegexOptions.ECMAScript))
            {
                MessageBox_Show_And_Log("照合用アクセスパスワードの入力に誤りがあります。アクセスパスワードが分からない場合は 00000000 を入力してください。" + new_password_text);
                // On failure only the box that lost focus is restored, from the ini value with its
                // hyphen removed.
                if (((TextBox)sender).Name == "EpcPanel_TextPass")
                    EpcPanel_TextPass.Text = read_ini("OTHERS", "access_password").Replace("-", "");
                if (((TextBox)sender).Name == "UserPanel_TextPass")
                    UserPanel_TextPass.Text = read_ini("OTHERS", "access_password").Replace("-", "");
                if (((TextBox)sender).Name == "SetPanel_TextPass")
                    SetPanel_TextPass.Text = read_ini("OTHERS", "access_password").Replace("-", "");
                if (((TextBox)sender).Name == "PassPanel_TextPass")
                    PassPanel_TextPass.Text = read_ini("OTHERS", "access_password").Replace("-", "");
                if (((TextBox)sender).Name == "LockPanel_TextPass")
                    LockPanel_TextPass.Text = read_ini("OTHERS", "access_password").Replace("-", "");
                if (((TextBox)sender).Name == "KillPanel_TextPass")
                    KillPanel_TextPass.Text = read_ini("OTHERS", "access_password").Replace("-", "");

            }
            else
            {
                // The ini keeps the password as four digits, a hyphen and four digits, while
                // g_access_password holds the same eight digits parsed as a hex uint.
                ini["OTHERS", "access_password"] = new_password_text.Substring(0, 4) + "-" + new_password_text.Substring(4, 4);
                g_access_password = uint.Parse(new_password_text, System.Globalization.NumberStyles.AllowHexSpecifier);
                // Every password box is set to the accepted value so all panels show the same
                // password.
                EpcPanel_TextPass.Text = new_password_text;
                UserPanel_TextPass.Text = new_password_text;
                SetPanel_TextPass.Text = new_password_text;
                PassPanel_TextPass.Text = new_password_text;
                LockPanel_TextPass.Text = new_password_text;
                KillPanel_TextPass.Text = new_password_text;
                Log_WriteLine("照合用アクセスパスワード変更");
            }
        }
        //kill password
        private void KillPanel_TextKill_LostFocus(object sender, EventArgs e)
        {
            string new_password_text = KillPanel_TextKill.Text;
            // Same eight-uppercase-hex rule as the access password; invalid input brings back the
            // current g_kill_password.
            if (!Regex.IsMatch(new_password_text, "^[0-9A-F]{8}$", RegexOptions.ECMAScript))
            {
                MessageBox_Show_And_Log("照合用キルパスワードの入力に誤りがあります。キルパスワードが分からない場合は パスワードの書換で確認してください。" + new_password_text);
                KillPanel_TextKill.Text = g_kill_password;
            }
            else
            {
                // All zeros is accepted after the warning is shown; it is stored in
                // g_kill_password only, not in the ini.
                if (new_password_text == "00000000")
                {
                    MessageBox_Show_And_Log("照合用キルパスワードが 00000000 の場合はキルを実行しても処理がされません。");
                }
                g_kill_password = new_password_text;
                Log_WriteLine("照合用キルパスワード変更");
            }
        }


        //"anti-collision"
        private void SetPanel_cmbSuppress_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is stored directly as the session number, and setAntennaCommon
            // applies it while reading.
            ini["INVENTORY", "session"] = SetPanel_cmbSuppress.SelectedIndex.ToString();
            g_session = SetPanel_cmbSuppress.SelectedIndex;
            Log_WriteLine("RFタグ応答抑制変更：" + g_session);

            if (g_readstatus == 1) //inventoryが起動中の時は再起動する
                setAntennaCommon();
        }
        private void SetPanel_cmbChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is stored directly as the channel index, and setAntennaCommon
            // applies it while reading.
            ini["RF", "channel_index"] = SetPanel_cmbChannel.SelectedIndex.ToString();
            g_channel_index = SetPanel_cmbChannel.SelectedIndex;
            Log_WriteLine("チャネル変更：" + g_channel_index);

            if (g_readstatus == 1) //inventoryが起動中の時は再起動する
                setAntennaCommon();
        }


        //taggetdata
        private void SetPanel_cmbUsr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index maps to user-memory bytes: 0→0, 1→4, 2→8, 3→16, 4→32, 5→64; other indices keep
            // the old value, and nothing is reapplied to a running read.
            if (SetPanel_cmbUsr.SelectedIndex == 1)
                g_usr_bytes = 4;

            if (SetPanel_cmbUsr.SelectedIndex == 2)
                g_usr_bytes = 8;

            if (SetPanel_cmbUsr.SelectedIndex == 3)
                g_usr_bytes = 16;

            if (SetPanel_cmbUsr.SelectedIndex == 4)
                g_usr_bytes = 32;

            if (SetPanel_cmbUsr.SelectedIndex == 5)
                g_usr_bytes = 64;

            if (SetPanel_cmbUsr.SelectedIndex == 0)
                g_usr_bytes = 0;

            ini["OTHERS", "usr_bytes"] = g_usr_bytes.ToString();
        }
        private void SetPanel_cmbTid_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index maps to TID bytes: 0→0, 1→4, 2→12.
            if (SetPanel_cmbTid.SelectedIndex == 1)
                g_tid_bytes = 4;

            if (SetPanel_cmbTid.SelectedIndex == 2)
                g_tid_bytes = 12;

            if (SetPanel_cmbTid.SelectedIndex == 0)
                g_tid_bytes = 0;

            ini["OTHERS", "tid_bytes"] = g_tid_bytes.ToString();
        }
        private void SetPanel_cmbRsv_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index maps to reserved-bank bytes: 0→0, 1→4, 2→8.
            if (SetPanel_cmbRsv.SelectedIndex == 1)
                g_rsv_bytes = 4;

            if (SetPanel_cmbRsv.SelectedIndex == 2)
                g_rsv_bytes = 8;

            if (SetPanel_cmbRsv.SelectedIndex == 0)
                g_rsv_bytes = 0;

            ini["OTHERS", "rsv_bytes"] = g_rsv_bytes.ToString();
        }
        private void SetPanel_cmbEpc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index maps to EPC-bank bytes: 0→0, 1→4, 2→16.
            if (SetPanel_cmbEpc.SelectedIndex == 1)
                g_epc_bytes = 4;

            if (SetPanel_cmbEpc.SelectedIndex == 2)
                g_epc_bytes = 16;

            if (SetPanel_cmbEpc.SelectedIndex == 0)
                g_epc_bytes = 0;

            ini["OTHERS", "epc_bytes"] = g_epc_bytes.ToString();
        }
        #endregion
    }
}

/*
 * Handles the tag list's context menu and the small panels used to rewrite a tag's EPC, user
 * memory and passwords, and to lock or kill it. Most action handlers follow the same steps. They
 * check the input and lay ReadPanel over the active panel as a busy display. They then store the
 * target EPC or data in a g_contextMenuN_ field and set the matching g_contextMenuN_ flag, so the
 * tag access itself is not done in these handlers. listView1_MouseClick records
 * g_listView1_selected_item_ID, and the per-tag menu handlers use it to read the target EPC from
 * column 1, so a click on a row must come first. The file also builds tab-separated clipboard
 * text, fades row colors by how long a tag has gone unseen, and holds the hex-string helpers used
 * by the copy output.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Reflection.Emit;

using LLRP.Fujitsu.Commands;
using LLRP;
using System.Threading;
using System.Text.RegularExpressions;
using LLRP.DataTypes;
using System.Drawing;
using LLRP.Fujitsu.Messages;

namespace Example
{
    public partial class Form1 : Form
    {
        #region EPC変更ウィンドウ
        // EPC変更Okボタン押下
        private void EpcPanel_OkButton_Click(object sender, EventArgs e)
        {
            // Checks the eight four-character EPC boxes in order. A filled box must hold exactly
            // four uppercase hex digits. The first empty box ends the EPC, and any filled box
            // after it is rejected. The kept boxes are joined with "-" and each one counts as two
            // bytes, so boxes 1–3 holding "0123", "4567" and "89AB" give "0123-4567-89AB" with a
            // byte length of 6. Each gap check jumps to the shared label with goto.
            Log_WriteLine("EpcPanel_OkButton_Click() start");
            //今回選択したEPCを取得する。
            String beforeEPC = listView1.Items[g_listView1_selected_item_ID].SubItems[1].Text;
            Log_WriteLine("beforeEPC: " + beforeEPC);

            // 入力されたEPCのByte数によって、入力エリアが入力できるかどうか判断する。
            String input_EPC = "";
            if (EpcPanel_Box1.Text != "")
            {
                if (false == Regex.IsMatch(EpcPanel_Box1.Text,
                        "^[0-9A-F]{4}$", RegexOptions.ECMAScript))
                {
                    MessageBox_Show_And_Log("EPCの入力に誤りがあります。" + EpcPanel_Box1.Text);
                    return;
                }
            }
            else
            {
                if (EpcPanel_Box2.Text != "" || EpcPanel_Box3.Text != "" ||
                    EpcPanel_Box4.Text != "" || EpcPanel_Box5.Text != "" ||
                    EpcPanel_Box6.Text != "" || EpcPanel_Box7.Text != "" ||
                    EpcPanel_Box8.Text != "")
                {
                    MessageBox_Show_And_Log("EPCの入力に誤りがあります。");
                    return;
                }
                // When box 1 is empty, every later box must also be empty, and the result is an
                // empty EPC with a byte length of 0.
                input_EPC = "";
                g_contextMenu3_write_EPC_byte_len = 0;
                goto EPCChangeEpcPanel_OkButton_Click_Next;
            }

            if (EpcPanel_Box2.Text != "")
            {
                if (false == Regex.IsMatch(EpcPanel_Box2.Text,
                        "^[0-9A-F]{4}$", RegexOptions.ECMAScript))
                {
                    MessageBox_Show_And_Log("EPCの入力に誤りがあります。" + EpcPanel_Box2.Text);
                    return;
                }
            }
            else
            {
                if (EpcPanel_Box3.Text != "" ||
                    EpcPanel_Box4.Text != "" || EpcPanel_Box5.Text != "" ||
                    EpcPanel_Box6.Text != "" || EpcPanel_Box7.Text != "" ||
                    EpcPanel_Box8.Text != "")
                {
                    MessageBox_Show_And_Log("EPCの入力に誤りがあります。");
                    return;
                }
                input_EPC = EpcPanel_Box1.Text;
                g_contextMenu3_write_EPC_byte_len = 2;
                goto EPCChangeEpcPanel_OkButton_Click_Next;
            }

            if (EpcPanel_Box3.Text != "")
            {
                if (false == Regex.IsMatch(EpcPanel_Box3.Text,
                        "^[0-9A-F]{4}$", RegexOptions.ECMAScript))
                {
                    MessageBox_Show_And_Log("EPCの入力に誤りがあります。" + EpcPanel_Box3.Text);
                    return;
                }
            }
            else
            {
                if (EpcPanel_Box4.Text != "" || EpcPanel_Box5.Text != "" ||
                    EpcPanel_Box6.Text != "" || EpcPanel_Box7.Text != "" ||
                    EpcPanel_Box8.Text != "")
                {
                    MessageBox_Show_And_Log("EPCの入力に誤りがあります。");
                    return;
                }
                input_EPC = EpcPanel_Box1.Text + "-" + EpcPanel_Box2.Text;
                g_contextMenu3_write_EPC_byte_len = 4;
                goto EPCChangeEpcPanel_OkButton_Click_Next;
            }

            if (EpcPanel_Box4.Text != "")
            {
                if (false == Regex.IsMatch(EpcPanel_Box4.Text,
                        "^[0-9A-F]{4}$", RegexOptions.ECMAScript))
                {
                    MessageBox_Show_And_Log("EPCの入力に誤りがあります。" + EpcPanel_Box4.Text);
                    return;
                }
            }
            else
            {
                if (EpcPanel_Box5.Text != "" ||
                    EpcPanel_Box6.Text != "" || EpcPanel_Box7.Text != "" ||
                    EpcPanel_Box8.Text != "")
                {
                    MessageBox_Show_And_Log("EPCの入力に誤りがあります。");
                    return;
                }
                input_EPC = EpcPanel_Box1.Text + "-" + EpcPanel_Box2.Text + "-" +
                            EpcPanel_Box3.Text;
                g_contextMenu3_write_EPC_byte_len = 6;
                goto EPCChangeEpcPanel_OkButton_Click_Next;
            }

            if (EpcPanel_Box5.Text != "")
            {
                if (false == Regex.IsMatch(EpcPanel_Box5.Text,
                        "^[0-9A-F]{4}$", RegexOptions.ECMAScript))
                {
                    MessageBox_Show_And_Log("EPCの入力に誤りがあります。" + EpcPanel_Box5.Text);
                    return;
                }
            }
            else
            {
                if (EpcPanel_Box6.Text != "" || EpcPanel_Box7.Text != "" ||
                    EpcPanel_Box8.Text != "")
                {
                    MessageBox_Show_And_Log("EPCの入力に誤りがあります。");
                    return;
                }
                input_EPC = EpcPanel_Box1.Text + "-" + EpcPanel_Box2.Text + "-" +
                            EpcPanel_Box3.Text + "-" + EpcPanel_Box4.Text;
                g_contextMenu3_write_EPC_byte_len = 8;
                goto EPCChangeEpcPanel_OkButton_Click_Next;
            }

            if (EpcPanel_Box6.Text != "")
            {
                if (false == Regex.IsMatch(EpcPanel_Box6.Text,
                        "^[0-9A-F]{4}$", RegexOptions.ECMAScript))
                {
                    MessageBox_Show_And_Log("EPCの入力に誤りがあります。" + EpcPanel_Box6.Text);
                    return;
                }
            }
            else
            {
                if (EpcPanel_Box7.Text != "" || EpcPanel_Box8.Text != "")
                {
                    MessageBox_Show_And_Log("EPCの入力に誤りがあります。");
                    return;
                }
                input_EPC = EpcPanel_Box1.Text + "-" + EpcPanel_Box2.Text + "-" +
                            EpcPanel_Box3.Text + "-" + EpcPanel_Box4.Text + "-" +
                            EpcPanel_Box5.Text;
                g_contextMenu3_write_EPC_byte_len = 10;
                goto EPCChangeEpcPanel_OkButton_Click_Next;
            }

            if (EpcPanel_Box7.Text != "")
            {
                if (false == Regex.IsMatch(EpcPanel_Box7.Text,
                        "^[0-9A-F]{4}$", RegexOptions.ECMAScript))
                {
                    MessageBox_Show_And_Log("EPCの入力に誤りがあります。" + EpcPanel_Box7.Text);
                    return;
                }
            }
            else
            {
                if (EpcPanel_Box8.Text != "")
                {
                    MessageBox_Show_And_Log("EPCの入力に誤りがあります。");
                    return;
                }
                input_EPC = EpcPanel_Box1.Text + "-" + EpcPanel_Box2.Text + "-" +
                            EpcPanel_Box3.Text + "-" + EpcPanel_Box4.Text + "-" +
                            EpcPanel_Box5.Text + "-" + EpcPanel_Box6.Text;
                g_contextMenu3_write_EPC_byte_len = 12;
                goto EPCChangeEpcPanel_OkButton_Click_Next;
            }

            if (EpcPanel_Box8.Text != "")
            {
                if (false == Regex.IsMatch(EpcPanel_Box8.Text,
                        "^[0-9A-F]{4}$", RegexOptions.ECMAScript))
                {
                    MessageBox_Show_And_Log("EPCの入力に誤りがあります。" + EpcPanel_Box8.Text);
                    return;
                }
                // All eight boxes filled gives the longest EPC, 16 bytes.
                input_EPC = EpcPanel_Box1.Text + "-" + EpcPanel_Box2.Text + "-" +
                            EpcPanel_Box3.Text + "-" + EpcPanel_Box4.Text + "-" +
                            EpcPanel_Box5.Text + "-" + EpcPanel_Box6.Text + "-" +
                            EpcPanel_Box7.Text + "-" + EpcPanel_Box8.Text;
                g_contextMenu3_write_EPC_byte_len = 16;
            }
            else
            {
                // Boxes 1–7 filled with box 8 empty gives 14 bytes.
                input_EPC = EpcPanel_Box1.Text + "-" + EpcPanel_Box2.Text + "-" +
                            EpcPanel_Box3.Text + "-" + EpcPanel_Box4.Text + "-" +
                            EpcPanel_Box5.Text + "-" + EpcPanel_Box6.Text + "-" +
                            EpcPanel_Box7.Text;
                g_contextMenu3_write_EPC_byte_len = 14;
            }

        // Every accepted path arrives here with input_EPC and g_contextMenu3_write_EPC_byte_len
        // set as a matching pair.
        EPCChangeEpcPanel_OkButton_Click_Next:
            Log_WriteLine("afterEPC:  " + input_EPC);
            Log_WriteLine("g_contextMenu3_write_EPC_byte_len:  " + g_contextMenu3_write_EPC_byte_len);

            // 変更後のEPCがリストにすでに表示されているかチエック
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                // Rejects a new EPC that already appears in column 1 of the list. A value equal to
                // beforeEPC is always let through, so resubmitting the current EPC is allowed.
                if (listView1.Items[i].SubItems[1].Text == input_EPC &&
                    input_EPC != beforeEPC)
                {
                    MessageBox_Show_And_Log("変更後のEPCがリストに存在します。" +
                        "存在しないEPCを入力してください。");
                    return;
                }
            }

            // EPC書込中のプログレスバー表示
            EpcPanel.Enabled = false;
            // EpcPanel is disabled and ReadPanel placed over it as the busy display. The Continue
            // button is shown and enabled, and its flag cleared, so each write starts with no
            // pending Continue.
            ReadPanel.Location = EpcPanel.Location;
            ReadPanel.Visible = true;
            g_ReadPanel_Visible_flg = true;
            ReadPanel_ContinueButton.Enabled = true;    // Add by R2W/R3W Ver3.16 20240523
            ReadPanel_ContinueButton.Visible = true;    // Add by R2W/R3W
            g_ReadPanel_Continue_flg = false;           // Add by R2W/R3W
            // g_contextMenu3_read_EPC is set by contextMenu3_epc_change_Click, so that handler
            // must have run before this one.
            ReadPanel_lblTitle.Text = g_contextMenu3_read_EPC + " メモリ書込中...";
            ReadPanel_lblResut.Text = "";
            ReadPanel.BringToFront();
            ReadPanel.Refresh();
            // The target EPC is stored before the write flag is raised.
            g_contextMenu3_write_EPC = input_EPC;
            g_contextMenu3_write_flg = true;
        }

        // EPC3rdバイトを作成する。
        private string calc_epc_3rd_bytes(String epc)
        {
            // Builds a two-character hex code from the length of epc. The first character is
            // epc.Length / 8 written as one lowercase hex digit. The second is "8" when there is a
            // remainder and "0" when there is none. For example, a 24-character string gives "30"
            // and a 28-character string gives "38".
            string epc_3rd_bytes = "";

            int int_epcLen = epc.Length / 8;
            // Only quotients 0 to 15 have a case. From 128 characters up no case matches, and the
            // result is just the trailing "0" or "8".
            switch(int_epcLen)
            {
                case 0:
                    epc_3rd_bytes = "0";
                    break;
                case 1:
                    epc_3rd_bytes = "1";
                    break;
                case 2:
                    epc_3rd_bytes = "2";
                    break;
                case 3:
                    epc_3rd_bytes = "3";
                    break;
                case 4:
                    epc_3rd_bytes = "4";
                    break;
                case 5:
                    epc_3rd_bytes = "5";
                    break;
                case 6:
                    epc_3rd_bytes = "6";
                    break;
                case 7:
                    epc_3rd_bytes = "7";
                    break;
                case 8:
                    epc_3rd_bytes = "8";
                    break;
                case 9:
                    epc_3rd_bytes = "9";
                    break;
                case 10:
                    epc_3rd_bytes = "a";
                    break;
                case 11:
                    epc_3rd_bytes = "b";
                    break;
                case 12:
                    epc_3rd_bytes = "c";
                    break;
                case 13:
                    epc_3rd_bytes = "d";
                    break;
                case 14:
                    epc_3rd_bytes = "e";
                    break;
                case 15:
                    epc_3rd_bytes = "f";
                    break;
            }

            // Any nonzero remainder, from 1 to 7 characters, adds the same "8".
            if (epc.Length % 8 != 0)
            {
                epc_3rd_bytes += "8";
            }
            else
            {
                epc_3rd_bytes += "0";
            }
            return epc_3rd_bytes;
        }

        /// <summary>
        /// Closing delegates to EpcPanel_CloseButton_Click_sub, which hides the panel and
        /// re-enables the main controls.
        /// </summary>
        private void EpcPanel_CloseButton_Click(object sender, EventArgs e)
        {
            EpcPanel_CloseButton_Click_sub();
        }
        #endregion


        #region EPC書込間題発生ウィンドウ
        // EPC書込間題発生Continueボタン押下
        private void ReadPanel_ContinueButton_Click(object sender, EventArgs e)
        {
            // The button disables itself so that one press sets g_ReadPanel_Continue_flg once.
            // show_ReadPanel and EpcPanel_OkButton_Click clear the flag and enable the button
            // again for the next write.
            ReadPanel_ContinueButton.Enabled = false;
            g_ReadPanel_Continue_flg = true;
        }

        // EPC書込間題発生Closetボタン押下
        private void ReadPanel_CloseButton_Click(object sender, EventArgs e)
        {
            // Only the busy display is hidden; this does not change the Enabled state of the panel
            // beneath it.
            ReadPanel.Visible = false;
            g_ReadPanel_Visible_flg = false;
        }
        #endregion


        #region EPC変更ウィンドウ
        /// <summary>
        /// Undoes the disabling of startButton, stopButton and SetPanel that was done when the EPC
        /// change was opened.
        /// </summary>
        private void EpcPanel_CloseButton_Click_sub()
        {
            EpcPanel.Visible = false;
            startButton.Enabled = true;
            stopButton.Enabled = true;
            SetPanel.Enabled = true;
        }
        #endregion


        #region ユーザメモリ読書きウィンドウ
        /// <summary>
        /// Maps the combo index to a byte count as 2^(index + 2), so index 0 gives 4 bytes and
        /// index 4 gives 64. This matches the 4, 8, 16, 32, 64 list built in usermemory_read. The
        /// value is saved to the ini file, and the OK button goes back to its read caption, so the
        /// next press reads the memory at the new size.
        /// </summary>
        private void UserPanel_cmbBytes_SelectedIndexChanged(object sender, EventArgs e)
        {
            g_usr_bytes = (int)Math.Pow(2, UserPanel_cmbBytes.SelectedIndex + 2);
            ini["OTHERS", "usr_bytes"] = g_usr_bytes.ToString();
            SetPanel_cmbUsr_SelectedIndex();
            UserPanel_OkButton.Text = "ﾕｰｻﾞﾒﾓﾘ読込";
        }

        private void UserPanel_OkButton_Click(object sender, EventArgs e)
        {
            // The button's caption doubles as its mode: the read caption triggers a read, and any
            // other caption triggers a write.
            if (UserPanel_OkButton.Text == "ﾕｰｻﾞﾒﾓﾘ読込")
            {
                usermemory_read();
            }
            else
            {
                usermemory_write();
            }

        }

        /// <summary>
        /// Inserts "-" after every four hex characters, e.g. "0123456789AB" becomes
        /// "0123-4567-89AB". Input that fails checkHexStr (an empty string included) is returned
        /// unchanged, and so is input whose length is not a multiple of four.
        /// </summary>
        public String addHaifun2HexString(String before_str)
        {
            string after_str = "";
            if (!checkHexStr(before_str))
            {
                return before_str;
            }

            if (before_str.Length % 4 != 0)
            {
                Log_WriteLine("addHaifun2HexString() Length NG=" + before_str.Length);
                return before_str;
            }

            // after_str is empty only before the first group, so no hyphen is placed in front of
            // it.
            for (int i = 0; i < before_str.Length / 4; i++)
            {
                if (after_str == "")
                {
                    after_str += before_str.Substring(i * 4, 4);
                }
                else
                {
                    after_str += "-" + before_str.Substring(i * 4, 4);
                }
            }

            return after_str;
        }

        /// <summary>
        /// Turns a hex string into printable ASCII text for the clipboard, and invalid hex gives
        /// "". Trailing "00" bytes are stripped first. Each remaining byte pair then becomes one
        /// character, with 0x00–0x1F and 0x7F–0xFF shown as '?'. For example, "41420000" is cut to
        /// "4142" and becomes "AB", while an all-zero string becomes "".
        /// </summary>
        private String convertHexString2String(String before_str)
        {
            Log_WriteLine("convertHexString2String(): before_str=" + before_str);
            if (!checkHexStr(before_str))
            {
                return "";
            }

            string after_str = "";
            // Each pass removes one "00" pair from the end. A "00" inside the data stays and later
            // shows as '?'.
            while (true)
            {
                if (before_str.Length < 2)
                {
                    break;
                }
                if (before_str.Substring(before_str.Length - 2, 2) == "00")
                {
                    before_str = before_str.Substring(0, before_str.Length - 2);
                }
                else
                {
                    break;
                }
            }

            if (before_str.Length % 2 == 0)
            {
                for (int i = 0; i < before_str.Length / 2; i++)
                {
                    int ss = Convert.ToInt32(before_str.Substring(i * 2, 2), 16);
                    if(ss<=0x1f || ss>=0x7f)
                    {
                        ss = 0x3f;
                    }
                    Char ch = Convert.ToChar(ss);
                    after_str += ch.ToString();
                }
            }
            return after_str;
        }

        /// <summary>
        /// Looks up a vendor name from a TID hex string of at least eight characters. The two
        /// characters at positions 3–4 are read as a hex vendor number, so "ABC01DEF" gives vendor
        /// 1. Invalid hex, shorter input or vendor number 0 give "". For vendor 1, a second ini
        /// section keyed by the three characters at positions 5–7 ("DEF" here) replaces the name
        /// when that key has a non-empty value.
        /// </summary>
        private String getVendorID(String tmp_tid)
        {
            if (!checkHexStr(tmp_tid))
            {
                return "";
            }

            string tmp_str = "";
            if (tmp_tid.Length >= 8)
            {
                int vendor_no = Convert.ToInt32(tmp_tid.Substring(3, 2), 16);
                if (vendor_no >= 1)
                {
                    tmp_str = ini["vendor", vendor_no.ToString()];
                    if (vendor_no == 1)
                    {
                        if (ini["vendor_impinj", tmp_tid.Substring(5, 3)] != "")
                        {
                            tmp_str = ini["vendor_impinj", tmp_tid.Substring(5, 3)];
                        }
                    }
                }
            }

            return tmp_str;
        }

        /// <summary>
        /// Accepts only a non-empty, even-length string made entirely of hex digits; Uri.IsHexDigit
        /// accepts both upper and lower case.
        /// </summary>
        private bool checkHexStr(String hex_str)
        {
            if (hex_str.Length == 0)
            {
                return false;
            }
            if (hex_str.Length % 2 == 1)
            {
                return false;
            }
            foreach (Char ss in hex_str)
            {
                if (!Uri.IsHexDigit(ss))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Hides UserPanel and gives back the main controls that usermemory_read disabled.
        /// </summary>
        private void UserPanel_CloseButton_Click(object sender, EventArgs e)
        {
            UserPanel.Visible = false;
            startButton.Enabled = true;
            stopButton.Enabled = true;
            SetPanel.Enabled = true;
        }

        /// <summary>
        /// Entering a box checks its radio button, and usermemory_write takes its data from
        /// whichever radio is checked.
        /// </summary>
        private void UserPanel_BoxHex_Enter(object sender, EventArgs e)
        {
            UserPanel_RadioHex.Checked = true;
        }

        private void UserPanel_BoxStr_Enter(object sender, EventArgs e)
        {
            UserPanel_RadioStr.Checked = true;
        }
        #endregion


        #region 【共通】読取状態制御
        /// <summary>
        /// Runs once per refresh and fades each tag row's background by its UnSeen count, which
        /// grows by one per call up to the mode's cap. With many tags only some calls repaint,
        /// because the three checks combine. From 75 tags every 2nd call repaints, from 150 every
        /// 6th, and from 300 every 12th, since the count must then divide by 2, 3 and 4. UnSeen
        /// still grows on calls that do not repaint.
        /// </summary>
        private void update_listview1_BackColor()
        {
            g_update_listview1_BackColor_cnt++;
            // Add by R2W/R3W 20s閾値追加
            bool modflg = true;
            if (g_taglist_Count >= 300)
            {
                if (g_update_listview1_BackColor_cnt % 4 != 0) modflg = false;
            }
            if (g_taglist_Count >= 150)
            {
                if (g_update_listview1_BackColor_cnt % 3 != 0) modflg = false;
            }
            if (g_taglist_Count >= 75)
            {
                if (g_update_listview1_BackColor_cnt % 2 != 0) modflg = false;
            }

            int tmp_lsv1cnt = listView1.Items.Count;
            // プログレスバーの代わりにタグ毎のリストの色に、最終リード時からの差を稼働
            listView1.BeginUpdate();
            for (int i = 0; i < g_taglist_Count; i++)
            {
                int tmp_ID = taglist[i].listViewID;

                // Rows whose listViewID is negative or past the current item count are skipped.
                if (tmp_ID >= 0 && tmp_ID < tmp_lsv1cnt)
                {
                    Color cellColor;
                    if (g_read_mode_0inv_1mem == 0 || g_read_mode_0inv_1mem == 2)
                    {
                        // In modes 0 and 2, UnSeen is capped at 20. With 20 the red value is
                        // 255 − 240 and the green value is 255 − 120, so each part stays in the
                        // 0–255 that Color.FromArgb needs.
                        if (taglist[i].UnSeen > 20) taglist[i].UnSeen = 20;
                        // For example, UnSeen 10 gives RGB(135, 195, 255), halfway between white
                        // and the darkest shade at 20.
                        cellColor = Color.FromArgb(
                            255 - taglist[i].UnSeen * 12,
                            255 - taglist[i].UnSeen * 6,
                            255);

                        if (modflg)     // Mod by R2W/R3W Ver3.17 20240525
                            listView1.Items[tmp_ID].BackColor = cellColor;    // Mod by R2W/R3W
                        // ForeColor is set only for UnSeen 0 to 3, so higher values leave the last
                        // color in place.
                        if (modflg && (taglist[i].UnSeen == 0)) listView1.Items[tmp_ID].ForeColor = Color.FromArgb(0, 128, 255);
                        if (modflg && (taglist[i].UnSeen == 1)) listView1.Items[tmp_ID].ForeColor = Color.FromArgb(0, 64, 255);
                        if (modflg && (taglist[i].UnSeen == 2)) listView1.Items[tmp_ID].ForeColor = Color.FromArgb(0, 0, 192);
                        if (modflg && (taglist[i].UnSeen == 3)) listView1.Items[tmp_ID].ForeColor = Color.Black;

                        // The color above uses the count before this increment, so UnSeen 0 paints
                        // pure white.
                        if (taglist[i].UnSeen < 20) taglist[i].UnSeen++;
                    }
                    else
                    {
                        // In mode 1 the steps are halved (6 and 3) and the cap is doubled to 40,
                        // so the red value again ends at 255 − 240.
                        cellColor = Color.FromArgb(
                            255 - taglist[i].UnSeen * 6,
                            255 - taglist[i].UnSeen * 3,
                            255);
                        if (modflg)     // Mod by R2W/R3W Ver3.17 20240525
                            listView1.Items[tmp_ID].BackColor = cellColor;    // Mod by R2W/R3W
                        if (modflg && (taglist[i].UnSeen == 0)) listView1.Items[tmp_ID].ForeColor = Color.FromArgb(0, 128, 255);
                        if (modflg && (taglist[i].UnSeen == 1)) listView1.Items[tmp_ID].ForeColor = Color.FromArgb(0, 64, 255);
                        if (modflg && (taglist[i].UnSeen == 2)) listView1.Items[tmp_ID].ForeColor = Color.FromArgb(0, 0, 192);
                        if (modflg && (taglist[i].UnSeen == 3)) listView1.Items[tmp_ID].ForeColor = Color.Black;

                        if (taglist[i].UnSeen < 40) taglist[i].UnSeen++;
                    }
                }
            }
            // BeginUpdate and EndUpdate wrap the loop so the list repaints once instead of once
            // per item.
            listView1.EndUpdate();
        }
        #endregion


        /// <summary>
        /// Raises the power level by up to two 5-unit steps, each taken only while the level is
        /// below g_max_powerlevel. For example, with a maximum of 300 and a level of 295, the first
        /// step reaches 300 and the second is skipped. The index formula treats index 0 as the
        /// maximum and each later index as 5 units lower, so level 290 maps to (300 − 290) / 5 = 2.
        /// </summary>
        private void SetPanel_lvlUpButton_Click(object sender, EventArgs e)
        {
            if (g_level_tenth_dbm < g_max_powerlevel) g_level_tenth_dbm += 5;
            if (g_level_tenth_dbm < g_max_powerlevel) g_level_tenth_dbm += 5;
            SetPanel_cmbLevel.SelectedIndex = (g_max_powerlevel - g_level_tenth_dbm) / 5;

            // During continuous reading (g_readstatus 1) the new level is applied at once.
            if (g_readstatus == 1)
                setAntennaIndividual_onlyEnabled();   // 連続中はすぐに設定する
        }

        /// <summary>
        /// Mirrors the up button: up to two 5-unit steps down, each taken only while above
        /// g_min_powerlevel, then the same index formula.
        /// </summary>
        private void SetPanel_lvlDnButton_Click(object sender, EventArgs e)
        {
            if (g_level_tenth_dbm > g_min_powerlevel) g_level_tenth_dbm -= 5;
            if (g_level_tenth_dbm > g_min_powerlevel) g_level_tenth_dbm -= 5;
            SetPanel_cmbLevel.SelectedIndex = (g_max_powerlevel - g_level_tenth_dbm) / 5;

            if (g_readstatus == 1)
                setAntennaIndividual_onlyEnabled();   // 連続中はすぐに設定する
        }

        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            // While reading, a click only clears the selection, so no menu opens and no target row
            // is recorded.
            if (g_readstatus == 1)
            {
                if (listView1.SelectedItems.Count == 0) return;
                ListViewItem tmp_listviewitem = listView1.SelectedItems[0];
                tmp_listviewitem.Selected = false;
            }
            else
            {
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left ||
                    (e.Button & MouseButtons.Right) == MouseButtons.Right)
                {
                    //ポップアップメニューを表示する。
                    Point scPoint = System.Windows.Forms.Cursor.Position;
                    // The menu is shown at the cursor before the selection is checked. With
                    // nothing selected, g_listView1_selected_item_ID keeps its previous value.
                    contextMenu.Show(scPoint);


                    if (listView1.SelectedItems.Count == 0) return;
                    //クリックされているアイテムを取得する
                    g_listView1_selected_item = listView1.SelectedItems[0];

                    //選択されていない状況に戻しておく。
                    g_listView1_selected_item.Selected = false;
                    //クリックされているアイテムを見やすくする
                    g_listView1_selected_item.ForeColor = SystemColors.HotTrack;
                    //フォントを太くして見やすくする。
                    g_listView1_selected_item.Font = new
                        Font(g_listView1_selected_item.Font, FontStyle.Bold);
                    // Turns the row's 1-based No text into the 0-based index that the menu
                    // handlers use with listView1.Items, e.g. "5" gives 4. The row is highlighted
                    // by color and bold font instead of selection, and contextMenu_Closed undoes
                    // that.
                    g_listView1_selected_item_ID = int.Parse(
                        g_listView1_selected_item.SubItems[0].Text) - 1;
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Puts back black text and a regular font on the row that listView1_MouseClick
        /// highlighted.
        /// </summary>
        private void contextMenu_Closed(object sender,
                     ToolStripDropDownClosedEventArgs e)
        {

            //選ばれた項目の文字の色を元に戻す。
            g_listView1_selected_item.ForeColor = Color.Black;
            g_listView1_selected_item.Font = new
                Font(g_listView1_selected_item.Font, FontStyle.Regular);
        }


        /// <summary>
        /// Builds the text on the UI thread, then sets the clipboard from a new STA thread, since
        /// the Windows clipboard needs a single-threaded apartment. Join blocks the UI until the
        /// copy and its message box have finished.
        /// </summary>
        private void contextMenu1_one_epc_copy_Click(object sender,
                     EventArgs e)
        {
            // g_clipboardText must be empty so that make_clickboardText writes the header row
            // first.
            g_clipboardText = "";
            make_clickboardText(g_listView1_selected_item_ID);
            Thread t = new Thread(
            new ThreadStart(one_epc_copy_Click));
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
        }
        /// <summary>
        /// Runs on the STA thread started above and uses the text already built there.
        /// </summary>
        private void one_epc_copy_Click()
        {
            System.Windows.Forms.Clipboard.SetText(g_clipboardText);
            MessageBox_Show_And_Log(
                "選択したRFタグに関する情報をタブ区切り形式でクリップボードにコピーしました。" +
                "\r\nメモ帳やエクセルなどのアプリケーションで貼り付けをして利用してください。");
        }


        /// <summary>
        /// The text is reset once, then one row is appended per list item, so the header appears
        /// only before the first row.
        /// </summary>
        private void contextMenu2_all_epc_copy_Click(object sender,
                     EventArgs e)
        {
            g_clipboardText = "";
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                make_clickboardText(i);
            }

            Thread t = new Thread(
              new ThreadStart(all_epc_copy_Click));
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
        }

        /// <summary>
        /// Appends one tab-separated row for list item i to g_clipboardText, adding a header row
        /// first when the text is still empty. In mode 1 the row holds user memory as text and as
        /// hyphenated hex, the TID vendor and hex, and columns 10–12. In modes 0 and 2 the row ends
        /// with one cell per ArrayText character. Items with no matching taglist entry add nothing.
        /// </summary>
        private void make_clickboardText(int i)
        {
            if (g_read_mode_0inv_1mem == 1)
            {
                if (g_clipboardText == "") g_clipboardText =
                    "No\tEPC\tﾘｰﾄﾞ数\tRSSI\tｱﾝﾃﾅID\tﾁｬﾈﾙID\tﾕｰｻﾞﾒﾓﾘ(文字列)\tﾕｰｻﾞﾒﾓﾘ(16進数)\t" +
                "TID(ベンダ情報)\tTID(16進数)\tｱｸｾｽﾊﾟｽﾜｰﾄﾞ\tｷﾙﾊﾟｽﾜｰﾄﾞ\t" +
                "EPC(ﾍｯﾀﾞ付)\r\n";

                int tmp_taglistID = get_taglistID(i);
                if (tmp_taglistID >= 0)
                {
                    g_clipboardText = g_clipboardText
                    + listView1.Items[i].SubItems[0].Text + "\t"
                    + listView1.Items[i].SubItems[1].Text + "\t"
                    + listView1.Items[i].SubItems[2].Text + "\t"
                    + listView1.Items[i].SubItems[4].Text + "\t"
                    + listView1.Items[i].SubItems[6].Text + "\t"
                    + listView1.Items[i].SubItems[7].Text + "\t"
                    + convertHexString2String(taglist[tmp_taglistID].UserMemory) + "\t"
                    + addHaifun2HexString(taglist[tmp_taglistID].UserMemory) + "\t"
                    + getVendorID(taglist[tmp_taglistID].TID) + "\t" // Mod by R202410
                    + addHaifun2HexString(taglist[tmp_taglistID].TID) + "\t"
                    + listView1.Items[i].SubItems[10].Text + "\t"
                    + listView1.Items[i].SubItems[11].Text + "\t"
                    + listView1.Items[i].SubItems[12].Text + "\r\n";
                }
            }
            else
            {
                if (g_clipboardText == "")
                {    // Mod by R202410 MarginTestResult RSSIの値を表示（その他は全て同じ良い）
                    if (g_read_mode_0inv_1mem == 0)
                    {
                        g_clipboardText =
                        "No\tEPC\tﾘｰﾄﾞ数\tRSSI\tｱﾝﾃﾅID\tﾁｬﾈﾙID\t";
                        g_clipboardText += "ﾘｰﾄﾞ数履歴\r\n";
                    }
                    else if (g_read_mode_0inv_1mem == 2)
                    {
                        g_clipboardText =
                            "No\tEPC\tﾘｰﾄﾞ数\tRSSI\tｱﾝﾃﾅID\t";
                        // In mode 2 each space in g_MarginTest_Text becomes four tabs, spreading
                        // its labels across the history columns.
                        g_clipboardText +=
                            g_MarginTest_Text.Replace(" ", "\t\t\t\t")
                            + "\r\n";
                    }
                }

                int tmp_taglistID = get_taglistID(i);
                if (tmp_taglistID >= 0)
                {
                    if (g_read_mode_0inv_1mem == 0)
                    {
                        g_clipboardText = g_clipboardText
                        + listView1.Items[i].SubItems[0].Text + "\t"
                        + listView1.Items[i].SubItems[1].Text + "\t"
                        + listView1.Items[i].SubItems[2].Text + "\t"
                        + listView1.Items[i].SubItems[4].Text + "\t"
                        + listView1.Items[i].SubItems[6].Text + "\t"
                        + listView1.Items[i].SubItems[7].Text + "\t";
                    }
                    else if (g_read_mode_0inv_1mem == 2)
                    {
                        g_clipboardText = g_clipboardText
                        + listView1.Items[i].SubItems[0].Text + "\t"
                        + listView1.Items[i].SubItems[1].Text + "\t"
                        + listView1.Items[i].SubItems[2].Text + "\t"
                        + listView1.Items[i].SubItems[4].Text + "\t"
                        + listView1.Items[i].SubItems[6].Text + "\t";
                    }

                    String arraytext2String = "";
                    // Spaces are removed, then each character becomes one cell: "." gives 0, a
                    // digit gives itself, and A–G give 10–16, so ".3A" yields cells 0, 3 and 10.
                    // Any other character yields an empty cell. A history longer than ARRAY_SIZE
                    // adds no cells, but the row still ends with a line break.
                    String tmp_arraytext = taglist[tmp_taglistID].ArrayText.Replace(" ", "");
                    if (tmp_arraytext.Length <= ARRAY_SIZE)
                    {
                        for (int k = 0; k < tmp_arraytext.Length; k++)
                        {
                            String tmp_arraytext_k = tmp_arraytext.Substring(k, 1);
                            String tmp_arraytext_k2 = "";
                            switch (tmp_arraytext_k)
                            {
                                case ".":
                                    tmp_arraytext_k2 = "0";
                                    break;
                                case "1":
                                    tmp_arraytext_k2 = "1";
                                    break;
                                case "2":
                                    tmp_arraytext_k2 = "2";
                                    break;
                                case "3":
                                    tmp_arraytext_k2 = "3";
                                    break;
                                case "4":
                                    tmp_arraytext_k2 = "4";
                                    break;
                                case "5":
                                    tmp_arraytext_k2 = "5";
                                    break;
                                case "6":
                                    tmp_arraytext_k2 = "6";
                                    break;
                                case "7":
                                    tmp_arraytext_k2 = "7";
                                    break;
                                case "8":
                                    tmp_arraytext_k2 = "8";
                                    break;
                                case "9":
                                    tmp_arraytext_k2 = "9";
                                    break;
                                case "A":
                                    tmp_arraytext_k2 = "10";
                                    break;
                                case "B":
                                    tmp_arraytext_k2 = "11";
                                    break;
                                case "C":
                                    tmp_arraytext_k2 = "12";
                                    break;
                                case "D":
                                    tmp_arraytext_k2 = "13";
                                    break;
                                case "E":
                                    tmp_arraytext_k2 = "14";
                                    break;
                                case "F":
                                    tmp_arraytext_k2 = "15";
                                    break;
                                case "G":
                                    tmp_arraytext_k2 = "16";
                                    break;
                            }
                            arraytext2String += tmp_arraytext_k2 + "\t";
                        }
                    }
                    g_clipboardText = g_clipboardText + arraytext2String + "\r\n";
                }
            }
        }


        /// <summary>
        /// Searches taglist in order and returns the first index whose listViewID equals the given
        /// row index, or -1 when none matches.
        /// </summary>
        private int get_taglistID(int listView1ID)
        {
            for (int i = 0; i < g_taglist_Count; i++)
            {
                if (taglist[i].listViewID == listView1ID) return i;
            }
            return -1;
        }

        /// <summary>
        /// Clipboard step for the all-rows copy, run on its own STA thread in the same way as
        /// one_epc_copy_Click.
        /// </summary>
        private void all_epc_copy_Click()
        {
            System.Windows.Forms.Clipboard.SetText(g_clipboardText);
            MessageBox_Show_And_Log(
                "RFタグリストに表示されている全てのRFタグの情報をタブ区切り形式でクリップボードにコピーしました。" +
                "\r\nメモ帳やエクセルなどのアプリケーションで貼り付けをして利用してください。");
        }

        /// <summary>
        /// Starts an EPC change for the selected row. It shows ReadPanel in read mode with no
        /// Continue button, disables the main controls and raises g_contextMenu3_read_flg with the
        /// target EPC. The title's byte length is the hex character count without hyphens divided
        /// by two, so "0123-4567-89AB" has 12 characters and 6 bytes.
        /// </summary>
        private void contextMenu3_epc_change_Click(object sender, EventArgs e)
        {
            String tmp_EPC = listView1.Items[g_listView1_selected_item_ID].SubItems[1].Text;

            // Mod by R2W/R3W EPC長を変える
            int tmp_epc_byte_len = tmp_EPC.Replace("-", "").Length / 2;
            ReadPanel.Size = EpcPanel.Size;     // Add by R2W/R3W
            ReadPanel.Location = EpcPanel.Location;
            ReadPanel.Visible = true;
            g_ReadPanel_Visible_flg = true;
            ReadPanel_ContinueButton.Visible = false;    // Add by R2W/R3W
            g_ReadPanel_Continue_flg = false;            // Add by R2W/R3W
            startButton.Enabled = false;
            stopButton.Enabled = false;
            SetPanel.Enabled = false;
            EpcPanel_lblTitle.Text = "EPC書換  －  対象EPC：" + tmp_EPC +
            "\n(EPC長：" + tmp_epc_byte_len + "バイト)";    // Mod by R2W/R3W
            ReadPanel_lblTitle.Text = tmp_EPC + " メモリ読取中...";
            ReadPanel_lblResut.Text = "";
            ReadPanel.BringToFront();

            ReadPanel.Refresh();

            // The EPC is stored before the read flag is raised.
            g_contextMenu3_read_EPC = tmp_EPC;
            g_contextMenu3_read_flg = true;
        }

        /// <summary>
        /// Calls usermemory_read through Invoke so that the panel changes run on the UI thread.
        /// </summary>
        private void contextMenu4_usermemory_change_Click(object sender, EventArgs e)
        {
            this.Invoke(new MethodInvoker(() => { usermemory_read(); }));
        }

        /// <summary>
        /// Resets UserPanel to read mode, covers it with ReadPanel and requests a read of the
        /// selected tag's user memory. The byte-size list is rebuilt as 4, 8, 16, 32, 64, with the
        /// entry equal to g_usr_bytes selected. If g_usr_bytes matches none of them, nothing is
        /// selected.
        /// </summary>
        private void usermemory_read()
        {
            String tmp_EPC = listView1.Items[g_listView1_selected_item_ID].SubItems[1].Text;


            UserPanel_lblTitle.Text = "ﾕｰｻﾞﾒﾓﾘ書換  －  対象EPC：" + tmp_EPC;
            ReadPanel_lblTitle.Text = tmp_EPC + " メモリ読取中...";
            ReadPanel_lblResut.Text = "";
            Log_WriteLine(UserPanel_lblTitle.Text);

            UserPanel_cmbBytes.Items.Clear();
            UserPanel_BoxHex.Text = "";
            UserPanel_BoxStr.Text = "";
            UserPanel_RadioHex.Checked = true;
            UserPanel_OkButton.Text = "ﾕｰｻﾞﾒﾓﾘ読込";
            UserPanel.Enabled = false;

            ReadPanel.Size = UserPanel.Size;   // Add by R2W/R3W
            ReadPanel.Location = UserPanel.Location;
            ReadPanel.Visible = true;
            g_ReadPanel_Visible_flg = true;
            ReadPanel_ContinueButton.Visible = false;    // Add by R2W/R3W
            g_ReadPanel_Continue_flg = false;            // Add by R2W/R3W
            ReadPanel.BringToFront();
            ReadPanel.Refresh();
            startButton.Enabled = false;
            stopButton.Enabled = false;
            SetPanel.Enabled = false;

            int tmp_usr_bytes = 4;
            for (int i = 0; i < 5; i++)
            {
                UserPanel_cmbBytes.Items.Add(tmp_usr_bytes);
                if (tmp_usr_bytes == g_usr_bytes)
                    UserPanel_cmbBytes.SelectedIndex = i;
                tmp_usr_bytes = tmp_usr_bytes * 2;
            }
            g_contextMenu4_read_EPC = tmp_EPC;
            g_contextMenu4_read_flg = true;
        }

        /// <summary>
        /// Builds the write data and requests a user-memory write. In string mode the text is
        /// encoded as ASCII and turned into hex, e.g. "AB" becomes "4142". In both modes the data
        /// is padded on the right with '0' to g_usr_bytes * 2 hex characters, so "4142" at 4 bytes
        /// becomes "41420000". PadRight never shortens, so longer input keeps its full length.
        /// </summary>
        private void usermemory_write()
        {
            // 文字列入力はASCIIの16進数に変換し、指定バイト数まで0で埋める
            String data = UserPanel_BoxHex.Text;
            if (UserPanel_RadioStr.Checked)
            {
                data = BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes(UserPanel_BoxStr.Text)).Replace("-", "");
            }
            data = data.PadRight(g_usr_bytes * 2, '0');
            if (!check_access_data(data))
            {
                MessageBox_Show_And_Log("ﾕｰｻﾞﾒﾓﾘの入力に誤りがあります。" + data);
                return;
            }
            // ReadPanel is shown with Continue enabled, and the data is stored before the write
            // flag is raised.
            show_ReadPanel(UserPanel, g_contextMenu4_read_EPC + " メモリ書込中...", true);
            g_contextMenu4_write_DATA = data;
            g_contextMenu4_write_flg = true;
        }

        // 読取・書込中パネルを対象パネルの上に表示する（Continueは書込のみ）
        private void show_ReadPanel(Panel panel, String title, bool write_flg)
        {
            // Lays ReadPanel over panel with the same size and location, then disables both panel
            // and the main controls. It also clears the Continue flag and enables and shows the
            // Continue button only when write_flg is true.
            panel.Enabled = false;
            ReadPanel.Size = panel.Size;
            ReadPanel.Location = panel.Location;
            ReadPanel.Visible = true;
            g_ReadPanel_Visible_flg = true;
            ReadPanel_ContinueButton.Enabled = write_flg;
            ReadPanel_ContinueButton.Visible = write_flg;
            g_ReadPanel_Continue_flg = false;
            ReadPanel_lblTitle.Text = title;
            ReadPanel_lblResut.Text = "";
            ReadPanel.BringToFront();
            ReadPanel.Refresh();
            startButton.Enabled = false;
            stopButton.Enabled = false;
            SetPanel.Enabled = false;
        }

        #region パスワード書換ウィンドウ
        /// <summary>
        /// Resets PassPanel to read mode and requests a password read of the selected tag.
        /// </summary>
        private void contextMenu5_pass_change_Click(object sender, EventArgs e)
        {
            String tmp_EPC = listView1.Items[g_listView1_selected_item_ID].SubItems[1].Text;
            PassPanel_lblTitle.Text = "パスワード書換  －  対象EPC：" + tmp_EPC;
            Log_WriteLine(PassPanel_lblTitle.Text);
            PassPanel_textKill.Text = "";
            PassPanel_textAccess.Text = "";
            PassPanel_OkButton.Text = "パスワード読込";
            show_ReadPanel(PassPanel, tmp_EPC + " メモリ読取中...", false);
            // The EPC is stored before the flag is raised, as in usermemory_read.
            g_contextMenu5_read_EPC = tmp_EPC;
            g_contextMenu5_read_flg = true;
        }

        private void PassPanel_OkButton_Click(object sender, EventArgs e)
        {
            if (PassPanel_OkButton.Text == "パスワード読込")
            {
                // In read mode the button repeats the read for the EPC stored when the panel was
                // opened, without looking at the list selection again.
                show_ReadPanel(PassPanel, g_contextMenu5_read_EPC + " メモリ読取中...", false);
                g_contextMenu5_read_flg = true;
                return;
            }
            // キルパスワード、アクセスパスワードの順に8桁の16進数（大文字）
            foreach (TextBox box in new TextBox[] { PassPanel_textKill, PassPanel_textAccess })
            {
                if (!Regex.IsMatch(box.Text, "^[0-9A-F]{8}$", RegexOptions.ECMAScript))
                {
                    MessageBox_Show_And_Log("パスワードの入力に誤りがあります。" + box.Text);
                    return;
                }
            }
            show_ReadPanel(PassPanel, g_contextMenu5_read_EPC + " メモリ書込中...", true);
            // The data is the kill password followed by the access password, 16 hex characters in
            // all, and this order defines its layout.
            g_contextMenu5_write_DATA = PassPanel_textKill.Text + PassPanel_textAccess.Text;
            g_contextMenu5_write_flg = true;
        }

        // PassPanel、LockPanel、KillPanel、OthersPanelの閉じるボタン共通
        private void PassPanel_CloseButton_Click(object sender, EventArgs e)
        {
            ((Control)sender).Parent.Visible = false;
            // Hides the sender's Parent, so each button using this handler must sit directly on
            // the panel it closes. The main controls are then re-enabled.
            startButton.Enabled = true;
            stopButton.Enabled = true;
            SetPanel.Enabled = true;
        }
        #endregion

        #region ロック・キルウィンドウ
        /// <summary>
        /// Opens LockPanel for the selected tag; no read is requested.
        /// </summary>
        private void contextMenu6_lock_change_Click(object sender, EventArgs e)
        {
            open_access_panel(LockPanel, LockPanel_lblTitle, "ロック");
        }

        /// <summary>
        /// Opens KillPanel for the selected tag in the same way.
        /// </summary>
        private void contextMenu7_kill_change_Click(object sender, EventArgs e)
        {
            open_access_panel(KillPanel, KillPanel_lblTitle, "キル");
        }

        /// <summary>
        /// Shows panel directly with the target EPC in its title and disables the main controls.
        /// Unlike show_ReadPanel, it places no ReadPanel and sets no flag.
        /// </summary>
        private void open_access_panel(Panel panel, System.Windows.Forms.Label title, String name)
        {
            title.Text = name + "  －  対象EPC：" + listView1.Items[g_listView1_selected_item_ID].SubItems[1].Text;
            Log_WriteLine(title.Text);
            panel.Visible = true;
            panel.Enabled = true;
            panel.BringToFront();
            startButton.Enabled = false;
            stopButton.Enabled = false;
            SetPanel.Enabled = false;
        }

        /// <summary>
        /// Stores both combo indices, each -1 if nothing is chosen. The target EPC is taken again
        /// from the current selection before the flag is raised.
        /// </summary>
        private void LockPanel_OkButton_Click(object sender, EventArgs e)
        {
            g_contextMenu6_write_Name = LockPanel_cmbMB.SelectedIndex;
            g_contextMenu6_write_Action = LockPanel_cmbAction.SelectedIndex;
            g_contextMenu6_read_EPC = listView1.Items[g_listView1_selected_item_ID].SubItems[1].Text;
            show_ReadPanel(LockPanel, g_contextMenu6_read_EPC + " ロック実行中...", true);
            g_contextMenu6_write_flg = true;
        }

        private void LockPanel_VerifyButton_Click(object sender, EventArgs e)
        {
            // Each press toggles the picture's visibility.
            LockPanel_pictureBox.Visible = !LockPanel_pictureBox.Visible;
        }

        /// <summary>
        /// Kill request: stores the EPC, shows ReadPanel with Continue enabled, then raises the
        /// flag.
        /// </summary>
        private void KillPanel_OkButton_Click(object sender, EventArgs e)
        {
            g_contextMenu7_read_EPC = listView1.Items[g_listView1_selected_item_ID].SubItems[1].Text;
            show_ReadPanel(KillPanel, g_contextMenu7_read_EPC + " キル実行中...", true);
            g_contextMenu7_write_flg = true;
        }

        // 各パネルのログボタン共通：access.logを開く
        private void EpcPanel_LogButton_Click(object sender, EventArgs e)
        {
            // Opens access.log from the program's base directory. Any exception from Process.Start
            // is shown in a message box instead of propagating.
            try
            {
                System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + "access.log");
            }
            catch (Exception ex)
            {
                MessageBox_Show_And_Log("access.logを開けませんでした。" + ex.Message);
            }
        }
        #endregion
    }

}

/*
 * Holds the form's shared static state: reader settings, inventory counters, tag lists, lock
 * objects and flags for the context-menu read and write operations. It also defines small nested
 * helper classes that carry the result of one tag operation and apply it to the form's controls. A
 * helper is filled with its counters, a result string and the Owner form. While the operation
 * runs, its ShowResultCounts writes the attempt, success and error summary into
 * ReadPanel_lblResut; afterwards its Finish or Apply method hides ReadPanel, clears
 * g_ReadPanel_Visible_flg, reports the outcome through MessageBox_Show_And_Log and re-enables the
 * matching panel. ReadStatusUpdater refreshes the live inventory labels and window title, then
 * uses BankHeaderLabels to star the active memory bank. These methods set control properties
 * directly, so Windows Forms requires them to run on the form's UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using RWxL2106_demo_app;

namespace Example
{
	public partial class Form1 : Form
	{
		private static int g_http_get_last_response_code = 0;
		private static int g_lbl_ERROR_flg = 0;
		private static int g_CONNECT_ERROR = 0;
		private static int g_demo_wav_play_flg = 0;
		/// <summary>
		/// Read once from the executing assembly at type initialization, in the four-part
		/// "major.minor.build.revision" form, and joined into the window title by
		/// AfterStopUpdateState and ReadStatusUpdater.
		/// </summary>
		private static string g_VERSION = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
		public static string G_TESTID = "";
		public static int g_debug = 0;
		/// <summary>
		/// One use flag per antenna port, six in all, matching g_max_port_num below.
		/// </summary>
		public static int g_ant1_use = 0;
		public static int g_ant2_use = 0;
		public static int g_ant3_use = 0;
		public static int g_ant4_use = 0;
		public static int g_ant5_use = 0;
		public static int g_ant6_use = 0;
		/// <summary>
		/// g_model_name, g_app_title, g_VERSION and g_model_type_mode are concatenated in that
		/// order to build the window title.
		/// </summary>
		public static string g_model_name = "リーダライタ";
		private static string g_model_type = "specified_low_power_radio_station";
		private static string g_model_type_mode = "（特定小電力モード）";
		/// <summary>
		/// Upper and lower power-level bounds; the margin test start value of 200 declared below
		/// falls between them.
		/// </summary>
		private static int g_max_powerlevel = 300;
		private static int g_min_powerlevel = 40;
		private static int g_level_tenth_dbm = 0;
		public static int g_max_port_num = 6;
		private static int g_channel_index = 0;
		private static int g_session = 0;
		private static int g_modeindex = 0;
		private static int g_tag_population = 0;
		private static int g_ms_loop_cycle = 243;
		private static int g_total_sec_host = 0;
		private static long g_50sec_cnt_starttime = 0;
		private static int g_total_cnt = 0;
		public static int g_filter_rssi = 0;
		private static int g_sleep_rate = 0;
		private static int g_dwelltime = 0;
		private static int g_epc_filter_flg = 0;
		private static int g_epc_filter_memorybank = 0;
		private static int g_epc_filter_start_bit = 0;
		private static string g_epc_filter_string = "";
		private static int g_epc_filter_flg2 = 0;
		private static string g_epc_filter_string2 = "";
		private static string g_ip_address = "";
		public static string g_ip_address_llrp_connected = "";
		private static int g_max_read_sec = 0;
		private static int g_max_read_counter = 0;
		// ﾕｰｻﾞﾒﾓﾘ、TIDﾒﾓﾘ、ﾘｻｰﾌﾞﾒﾓﾘは無条件に4バイトで固定し、EPCも4バイトを初期値とする 20150602
		private static int g_usr_bytes = 4; //使用量
		private static int g_tid_bytes = 4; //使用量
		private static int g_rsv_bytes = 4; //使用量
		private static int g_epc_bytes = 4; //使用量
		private static string g_app_title = "";
		/// <summary>
		/// Shared between the form and any worker code, which is why these lists are public static
		/// rather than per-instance.
		/// </summary>
		public static List<SENSOR_TAGLIST> sensor_taglist = new List<SENSOR_TAGLIST>();
		public static List<TAGLIST> taglist = new List<TAGLIST>();
		/// <summary>
		/// FinishEpcWrite loops up to this count instead of taglist.Count, so it must never exceed
		/// the number of entries actually in taglist.
		/// </summary>
		public static int g_taglist_Count = 0;
		/// <summary>
		/// Buffered rows for listView1; ReadStatusUpdater copies them into the control and reports
		/// their count as the total list size.
		/// </summary>
		private static List<LISTVIEW1_BUF> listView1_buf = new List<LISTVIEW1_BUF>();
		private static int g_listView1_buf_Count = 0;
		private static int g_update_thread_exit_flg = 0;
		public static int g_readstatus = 0;
		private static object g_lockObject = new object();
		public static int g_access_1success_flg = 0;
		public static string g_accessData = "";
		private static int g_listView1_selected_item_ID = 0;
		private static string g_clipboardText = "";
		/// <summary>
		/// BankHeaderLabels reads this mode: 0 puts the read-count history text in the UserMemory
		/// header, 2 puts the margin-test text there, and any other value shows the plain
		/// user-memory caption.
		/// </summary>
		private static int g_read_mode_0inv_1mem = 0;
		private static int g_UpdateListView_loop_cnt = 0;
		/// <summary>
		/// The DoubleBuffered getter always returns true and the setter discards its value, so
		/// double buffering stays on and cannot be turned off, which reduces flicker when rows are
		/// updated often.
		/// </summary>
		private class BufferedListView : ListView
		{
			protected override bool DoubleBuffered
			{
				get { return true; }
				set {}
			}
		}
		private static uint g_update_listview1_BackColor_cnt = 0;
		/// <summary>
		/// Passed as Index to BankHeaderLabels: 0 stars both password headers, 1 the EPC header, 2
		/// TID, 3 user memory; any other value stars none.
		/// </summary>
		public static int g_Access_0r1e2t3u4i = 0;
		private static int g_listView1_expand_flg = 0;
		private static string g_read_target_label = "";
		private static uint g_access_password = 0;
		private static string g_kill_password = "";
		private static int g_resetModule_exec_flg = 0;
		private static int g_lastgeListCnt;
		private static bool g_stopButton_stop_req_flg = false;
		private static string g_inventory_status_message = "";
		private static string g_inventory_readtime_sec = "";
		private static bool g_UseSerial_flg = false;
		private static bool g_UseLlrp_flg = false;
		/// <summary>
		/// Overwritten by ApplyEpcReadResult with the first four hex characters of a successful
		/// EPC-bank read.
		/// </summary>
		private static string g_write_Epc_2nd_word = "3000";
		private static object g_http_get_lockObject = new object();
		private static object g_http_get_lockObject2 = new object();
		private static object g_copy_taglist_lockObject = new object();
		private static bool g_stopped_by_timer_flg = false;
		private static int g_psave_timer = 0;
		private static long g_last_ping_success_msec = 0;

		/// <summary>
		/// Kept equal to ReadPanel.Visible; every Finish and Apply method clears both together.
		/// </summary>
		private static bool g_ReadPanel_Visible_flg = false;
		private static string g_ReadCntHistory_Text = "";
		private static string g_MarginTest_Text = "";
		private static int g_MarginTest_start_tenthdBm = 200;
		private static int g_MarginTest_step_tenthdBm = 5;
		private static int g_no_delete_csv_file = 0;
		/// <summary>
		/// The contextMenu3 fields carry one EPC rewrite: ApplyEpcReadResult fills the read EPC and
		/// byte length, and FinishEpcWrite swaps the read EPC for the write EPC everywhere it is
		/// listed.
		/// </summary>
		private static bool g_contextMenu3_read_flg = false;
		private static bool g_contextMenu3_write_flg = false;
		private static string g_contextMenu3_read_EPC = "";
		private static string g_contextMenu3_write_EPC = "";
		private static int g_contextMenu3_write_EPC_byte_len = 0;
		/// <summary>
		/// After a confirmed user-memory write, g_contextMenu4_write_DATA is copied back into the
		/// user panel boxes.
		/// </summary>
		private static bool g_contextMenu4_read_flg = false;
		private static bool g_contextMenu4_write_flg = false;
		private static string g_contextMenu4_read_EPC = "";
		private static string g_contextMenu4_write_DATA = "";
		private static bool g_ReadPanel_Continue_flg = false; // 読取中断途中で画面表示後、Del押下で、読取再開するのに使う。
		private static bool g_contextMenu5_read_flg = false;
		private static bool g_contextMenu5_write_flg = false;
		private static string g_contextMenu5_read_EPC = "";
		private static string g_contextMenu5_write_DATA = "";
		private static bool g_contextMenu6_write_flg = false;
		private static string g_contextMenu6_read_EPC = "";
		private static int g_contextMenu6_write_Name = -1;
		private static int g_contextMenu6_write_Action = -1;
		private static bool g_contextMenu7_write_flg = false;
		private static string g_contextMenu7_read_EPC = "";

		private static object g_GetTickCount_lockObject = new object();
		private static int g_GetTickCount_overflow_times = 0;
		private static int g_GetTickCount_lasttime = 0;

		private static string g_resetModule_ErrMsg = "";

		/// <summary>
		/// Updates the bank column headers so that only the bank chosen by Index carries a ★
		/// marker.
		/// </summary>
		private sealed class BankHeaderLabels
		{
			public Form1 Owner;
			public int Index;

			public void UpdateLabels()
			{
				// In modes 0 and 2 the UserMemory header shows status text instead, so index 3
				// only gets its star in the other modes.
				if (Form1.g_read_mode_0inv_1mem == 0)
				{
					Owner.UserMemory.Text = Form1.g_ReadCntHistory_Text;
				}
				else if (Form1.g_read_mode_0inv_1mem == 2)
				{
					Owner.UserMemory.Text = Form1.g_MarginTest_Text;
				}
				else
				{
					Owner.UserMemory.Text = (Index == 3) ? "ﾕｰｻﾞﾒﾓﾘ ★" : "ﾕｰｻﾞﾒﾓﾘ";
				}
				Owner.TID.Text = (Index == 2) ? "TID ★" : "TID";
				Owner.APassword.Text = (Index == 0) ? "ｱｸｾｽﾊﾟｽ ★" : "ｱｸｾｽﾊﾟｽﾜｰﾄﾞ";
				Owner.KPassword.Text = (Index == 0) ? "ｷﾙﾊﾟｽ ★" : "ｷﾙﾊﾟｽﾜｰﾄﾞ";
				Owner.Comment.Text = (Index == 1) ? "EPC(ﾍｯﾀﾞ付) ★" : "EPC(ﾍｯﾀﾞ付)";
			}
		}

		/// <summary>
		/// Rebuilds the title without the reading suffix that ReadStatusUpdater appends, and puts
		/// back the final elapsed-time text once inventory stops.
		/// </summary>
		private sealed class AfterStopUpdateState
		{
			public string lblTotalSeconds_text;
			public Form1 Owner;

			public void UpdateStatus()
			{
				Owner.lblTotalSeconds.Text = lblTotalSeconds_text;
				Owner.Text = Form1.g_model_name + Form1.g_app_title + Form1.g_VERSION + Form1.g_model_type_mode;
			}
		}

		/// <summary>
		/// Carries the outcome of an EPC rewrite, which FinishEpcWrite then applies to every place
		/// the old EPC is listed.
		/// </summary>
		private sealed class EpcWriteResult
		{
			public string writeResult;
			public int cnt;
			public int error_cnt;
			public int success_cnt;
			public Form1 Owner;

			/// <summary>
			/// For example, cnt 3, success_cnt 1 and error_cnt 2 give one line with the three
			/// counts separated by ideographic spaces, then writeResult on a second line.
			/// </summary>
			public void ShowResultCounts()
			{
				Owner.ReadPanel_lblResut.Text = "試行回数：" + cnt + "\u3000\u3000成功回数：" + success_cnt + "\u3000\u3000エラー回数：" + error_cnt + "\n最近の結果：" + writeResult;
			}

			/// <summary>
			/// A single success counts as a confirmed write, whatever the error count.
			/// </summary>
			public void FinishEpcWrite()
			{
				Owner.ReadPanel.Visible = false;
				Form1.g_ReadPanel_Visible_flg = false;
				if (success_cnt > 0)
				{
					Form1.MessageBox_Show_And_Log("書換の応答を確認しました。");
					// Column 1 holds the EPC text and is compared by exact string equality, so it
					// must use the same hyphenated form as g_contextMenu3_read_EPC or the row is
					// not renamed.
					for (int i = 0; i < Owner.listView1.Items.Count; i++)
					{
						if (Owner.listView1.Items[i].SubItems[1].Text == Form1.g_contextMenu3_read_EPC)
						{
							Owner.listView1.Items[i].SubItems[1].Text = Form1.g_contextMenu3_write_EPC;
						}
					}
					// Every buffered row with the old EPC is renamed so the next copy into
					// listView1 does not bring the old value back.
					for (int i = 0; i < Form1.listView1_buf.Count; i++)
					{
						if (Form1.listView1_buf[i].Epc == Form1.g_contextMenu3_read_EPC)
						{
							Form1.listView1_buf[i].Epc = Form1.g_contextMenu3_write_EPC;
						}
					}
					// Here the entry is found by RegFilter matching the selected item ID, not by
					// EPC, and only the first match is changed.
					for (int i = 0; i < Form1.g_taglist_Count; i++)
					{
						if (Form1.taglist[i].RegFilter == Form1.g_listView1_selected_item_ID)
						{
							Form1.taglist[i].Epc = Form1.g_contextMenu3_write_EPC;
							break;
						}
					}
					Owner.EpcPanel_CloseButton_Click_sub();
				}
				else
				{
					Form1.MessageBox_Show_And_Log("書換の応答が確認できませんでした。再度書換を実施してください。\r\n(EPCの一部のみが書き換えられた可能性もありますので、再度読取することをお勧めします)\r\n(" + writeResult + ")");
				}
				// Runs on both paths, so the EPC panel is never left disabled after a write
				// attempt.
				Owner.EpcPanel.Enabled = true;
			}
		}

		/// <summary>
		/// On success, shows the written data again as hex and as text through
		/// convertHexString2String.
		/// </summary>
		private sealed class UserMemoryWriteResult
		{
			public string writeResult;
			public int cnt;
			public int error_cnt;
			public int success_cnt;
			public Form1 Owner;

			public void ShowResultCounts()
			{
				Owner.ReadPanel_lblResut.Text = "試行回数：" + cnt + "\u3000\u3000成功回数：" + success_cnt + "\u3000\u3000エラー回数：" + error_cnt + "\n最近の結果：" + writeResult;
			}

			public void FinishUserWrite()
			{
				Owner.ReadPanel.Visible = false;
				Form1.g_ReadPanel_Visible_flg = false;
				if (success_cnt > 0)
				{
					Form1.MessageBox_Show_And_Log("書換の応答を確認しました。");
					Owner.UserPanel_BoxHex.Text = Form1.g_contextMenu4_write_DATA;
					Owner.UserPanel_BoxStr.Text = Owner.convertHexString2String(Form1.g_contextMenu4_write_DATA);
				}
				else
				{
					Form1.MessageBox_Show_And_Log("書換の応答が確認できませんでした。再度書換を実施してください。\r\n(" + writeResult + ")");
				}
				Owner.UserPanel.Enabled = true;
			}
		}

		/// <summary>
		/// Same pattern as the EPC write result, but no list is updated and PassPanel is
		/// re-enabled.
		/// </summary>
		private sealed class PasswordWriteResult
		{
			public string writeResult;
			public int cnt;
			public int error_cnt;
			public int success_cnt;
			public Form1 Owner;

			public void ShowResultCounts()
			{
				Owner.ReadPanel_lblResut.Text = "試行回数：" + cnt + "\u3000\u3000成功回数：" + success_cnt + "\u3000\u3000エラー回数：" + error_cnt + "\n最近の結果：" + writeResult;
			}

			public void FinishPassWrite()
			{
				Owner.ReadPanel.Visible = false;
				Form1.g_ReadPanel_Visible_flg = false;
				if (success_cnt > 0)
				{
					Form1.MessageBox_Show_And_Log("書換の応答を確認しました。");
				}
				else
				{
					Form1.MessageBox_Show_And_Log("書換の応答が確認できませんでした。再度書換を実施してください。\r\n(" + writeResult + ")");
				}
				Owner.PassPanel.Enabled = true;
			}
		}

		/// <summary>
		/// Same reporting pattern; only LockPanel is re-enabled afterwards.
		/// </summary>
		private sealed class LockWriteResult
		{
			public string writeResult;
			public int cnt;
			public int error_cnt;
			public int success_cnt;
			public Form1 Owner;

			public void ShowResultCounts()
			{
				Owner.ReadPanel_lblResut.Text = "試行回数：" + cnt + "\u3000\u3000成功回数：" + success_cnt + "\u3000\u3000エラー回数：" + error_cnt + "\n最近の結果：" + writeResult;
			}

			public void FinishLockWrite()
			{
				Owner.ReadPanel.Visible = false;
				Form1.g_ReadPanel_Visible_flg = false;
				if (success_cnt > 0)
				{
					Form1.MessageBox_Show_And_Log("書換の応答を確認しました。");
				}
				else
				{
					Form1.MessageBox_Show_And_Log("書換の応答が確認できませんでした。再度書換を実施してください。\r\n(" + writeResult + ")");
				}
				Owner.LockPanel.Enabled = true;
			}
		}

		/// <summary>
		/// Same reporting pattern; only KillPanel is re-enabled afterwards.
		/// </summary>
		private sealed class KillWriteResult
		{
			public string writeResult;
			public int cnt;
			public int error_cnt;
			public int success_cnt;
			public Form1 Owner;

			public void ShowResultCounts()
			{
				Owner.ReadPanel_lblResut.Text = "試行回数：" + cnt + "\u3000\u3000成功回数：" + success_cnt + "\u3000\u3000エラー回数：" + error_cnt + "\n最近の結果：" + writeResult;
			}

			public void FinishKillWrite()
			{
				Owner.ReadPanel.Visible = false;
				Form1.g_ReadPanel_Visible_flg = false;
				if (success_cnt > 0)
				{
					Form1.MessageBox_Show_And_Log("書換の応答を確認しました。");
				}
				else
				{
					Form1.MessageBox_Show_And_Log("書換の応答が確認できませんでした。再度書換を実施してください。\r\n(" + writeResult + ")");
				}
				Owner.KillPanel.Enabled = true;
			}
		}

		private sealed class EpcReadResult
		{
			public string readResult;
			public bool read_success;
			public int cnt;
			public int error_cnt;
			public int success_cnt;
			public Form1 Owner;

			public void ShowResultCounts()
			{
				Owner.ReadPanel_lblResut.Text = "試行回数：" + cnt + "\u3000\u3000成功回数：" + success_cnt + "\u3000\u3000エラー回数：" + error_cnt + "\n最近の結果：" + readResult;
			}

			/// <summary>
			/// On a failed read it reports the error and closes the EPC panel before touching any
			/// global state. On a length mismatch the second word and byte length are already
			/// stored when it aborts.
			/// </summary>
			public void ApplyEpcReadResult()
			{
				Owner.ReadPanel.Visible = false;
				Form1.g_ReadPanel_Visible_flg = false;
				if (!read_success)
				{
					Form1.MessageBox_Show_And_Log("書換対象RFタグの読取ができませんでした。読取範囲内にRFタグを置いてください。\r\n(" + readResult + ")");
					Owner.EpcPanel_CloseButton_Click_sub();
					return;
				}
				Form1.g_write_Epc_2nd_word = readResult.Substring(0, 4);
				// The first byte is divided by 8, which keeps its upper five bits as a word count,
				// then doubled into bytes; with the default "3000", 0x30 is 48, 48 / 8 is 6 words
				// and 6 * 2 is 12 bytes.
				Form1.g_contextMenu3_write_EPC_byte_len = Convert.ToInt32(readResult.Substring(0, 2), 16) / 8 * 2;
				Form1.Log_WriteLine("AccessExecThread_contextMenu3_read() g_contextMenu3_write_EPC_byte_len=" + Form1.g_contextMenu3_write_EPC_byte_len);

				// Everything after the first four hex characters is the EPC, hyphenated before it
				// is stored and before its length is checked against the value derived above.
				Form1.g_contextMenu3_read_EPC = Owner.addHaifun2HexString(readResult.Substring(4));
				if (Owner.get_Epc_byte_len(Form1.g_contextMenu3_read_EPC) != Form1.g_contextMenu3_write_EPC_byte_len)
				{
					Form1.MessageBox_Show_And_Log("書換対象RFタグのEPC長さエラー Epc:" + Form1.g_contextMenu3_read_EPC + " Len:" + Form1.g_contextMenu3_write_EPC_byte_len);
					Owner.EpcPanel_CloseButton_Click_sub();
					return;
				}

				int len = Form1.g_contextMenu3_write_EPC_byte_len;
				string epc = Form1.g_contextMenu3_read_EPC;
				// Only eight four-character groups fit in the boxes, so an EPC longer than 16
				// bytes gets a caution.
				Owner.EpcPanel_CautionLabel.Text = (len > 16) ? "(書換時にEPC長を16バイト以下に変更します)" : "";
				// Offsets step by 5 because each four-hex group is followed by one separator. Box
				// n is filled only when len is at least 2n; for example, len 12 fills boxes 1 to 6
				// and leaves 7 and 8 empty.
				Owner.EpcPanel_Box1.Text = (len >= 2) ? epc.Substring(0, 4) : "";
				Owner.EpcPanel_Box2.Text = (len >= 4) ? epc.Substring(5, 4) : "";
				Owner.EpcPanel_Box3.Text = (len >= 6) ? epc.Substring(10, 4) : "";
				Owner.EpcPanel_Box4.Text = (len >= 8) ? epc.Substring(15, 4) : "";
				Owner.EpcPanel_Box5.Text = (len >= 10) ? epc.Substring(20, 4) : "";
				Owner.EpcPanel_Box6.Text = (len >= 12) ? epc.Substring(25, 4) : "";
				Owner.EpcPanel_Box7.Text = (len >= 14) ? epc.Substring(30, 4) : "";
				Owner.EpcPanel_Box8.Text = (len >= 16) ? epc.Substring(35, 4) : "";

				Owner.EpcPanel.Visible = true;
				Owner.EpcPanel.Enabled = true;
			}
		}

		private sealed class UserMemoryReadResult
		{
			public string readResult;
			public bool read_success;
			public int cnt;
			public int error_cnt;
			public int success_cnt;
			public Form1 Owner;

			public void ShowResultCounts()
			{
				Owner.ReadPanel_lblResut.Text = "試行回数：" + cnt + "\u3000\u3000成功回数：" + success_cnt + "\u3000\u3000エラー回数：" + error_cnt + "\n最近の結果：" + readResult;
			}

			/// <summary>
			/// UserPanel is shown on both paths, so the user can still type data after a failed
			/// read.
			/// </summary>
			public void ApplyUserMemoryRead()
			{
				Owner.ReadPanel.Visible = false;
				Form1.g_ReadPanel_Visible_flg = false;
				if (read_success)
				{
					Owner.UserPanel_BoxHex.Text = readResult;
					Owner.UserPanel_BoxStr.Text = Owner.convertHexString2String(readResult);
					Owner.UserPanel_OkButton.Text = "ﾕｰｻﾞﾒﾓﾘ書換";
					// The hex box allows two characters per byte and the text box one; with
					// g_usr_bytes at 4 that is 8 and 4.
					Owner.UserPanel_BoxHex.MaxLength = Form1.g_usr_bytes * 2;
					Owner.UserPanel_BoxStr.MaxLength = Form1.g_usr_bytes;
				}
				else
				{
					Form1.MessageBox_Show_And_Log("ユーザメモリの読取に失敗しました。\r\n(" + readResult + ")");
				}
				Owner.UserPanel.Visible = true;
				Owner.UserPanel.Enabled = true;
			}
		}

		private sealed class PasswordReadResult
		{
			public string readResult;
			public bool read_success;
			public int cnt;
			public int error_cnt;
			public int success_cnt;
			public Form1 Owner;

			public void ShowResultCounts()
			{
				Owner.ReadPanel_lblResut.Text = "試行回数：" + cnt + "\u3000\u3000成功回数：" + success_cnt + "\u3000\u3000エラー回数：" + error_cnt + "\n最近の結果：" + readResult;
			}

			/// <summary>
			/// readResult must hold at least 16 characters on success: the first 8 go to the kill
			/// box and the next 8 to the access box, and Substring throws on anything shorter.
			/// </summary>
			public void ApplyPasswordRead()
			{
				Owner.ReadPanel.Visible = false;
				Form1.g_ReadPanel_Visible_flg = false;
				if (read_success)
				{
					Owner.PassPanel_textKill.Text = readResult.Substring(0, 8);
					Owner.PassPanel_textAccess.Text = readResult.Substring(8, 8);
					Owner.PassPanel_OkButton.Text = "パスワード書換";
				}
				else
				{
					Form1.MessageBox_Show_And_Log("パスワードの読取に失敗しました。\r\n(" + readResult + ")");
				}
				Owner.PassPanel.Visible = true;
				Owner.PassPanel.Enabled = true;
			}
		}

		/// <summary>
		/// Produces the periodic status shown while inventory runs.
		/// </summary>
		private sealed class ReadStatusUpdater
		{
			public int ActiveCnt;
			public int cnt_per_sec;
			public string lblTotalSeconds_text;
			public Form1 Owner;

			public void UpdateReadStatus()
			{
				// Buffered rows are copied into listView1 before the counters are read, so the
				// total list count matches what is displayed.
				Owner.copy_listView1_buf2listView1();
				// The {0,2} format right-aligns the rate to width 2: 5 becomes " 5", and 123 stays
				// "123".
				lblTotalSeconds_text = "( 経過秒数： " + Form1.g_total_sec_host + "秒 )\u3000合計リード数：" + Form1.g_total_cnt + "\u3000リード数/秒：" + string.Format("{0,2}", cnt_per_sec) + Form1.g_read_target_label;
				Form1.Log_WriteLine(lblTotalSeconds_text);
				Owner.lblTotalSeconds.Text = lblTotalSeconds_text;
				Owner.lblActiveReads.Text = "(アクティブ：" + ActiveCnt + ")";
				Owner.lblTotalReadsTxt.Text = "合計リスト数：" + Form1.listView1_buf.Count.ToString();
				Owner.Text = Form1.g_model_name + Form1.g_app_title + Form1.g_VERSION + Form1.g_model_type_mode + " (読取開始中)";
				// Refreshes the bank stars on every status tick, so a change to
				// g_Access_0r1e2t3u4i shows up without extra calls.
				new BankHeaderLabels { Owner = Owner, Index = Form1.g_Access_0r1e2t3u4i }.UpdateLabels();
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ReaderStandIn;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Example.Tests
{
    /// <summary>Runs the jobs in their order in shared/jobs.md: one form serves them all and Close ends it.</summary>
    public class ByName : ITestCaseOrderer
    {
        /// <summary>
        /// Ordinal order of the method names runs the jobs as numbered, and the two-digit numbers
        /// keep that right (Job10 after Job09). Of the two Job05 methods, "Job05_R…" sorts before
        /// "Job05_S…".
        /// </summary>
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> cases) where T : ITestCase
        {
            return cases.OrderBy(c => c.TestMethod.Method.Name, StringComparer.Ordinal);
        }
    }

    [Collection("App")]
    [TestCaseOrderer("Example.Tests.ByName", "Example.Tests")]
    public class FormTests
    {
        /// <summary>
        /// There are three six-group EPCs and one four-group EPC. The last is the one Job07
        /// rewrites and the margin test never reads.
        /// </summary>
        static readonly string[] Epcs = { "3008-33B2-DDD9-0140-0000-0001", "3008-33B2-DDD9-0140-0000-0002", "3008-33B2-DDD9-0140-0000-0003", "1234-5678-9ABC-DEF0" };
        readonly AppFixture app;
        public FormTests(AppFixture app) { this.app = app; }

        [Fact]
        public void Job01_StartShowsTheIniSettings()
        {
            Assert.Contains("RFIDタグ読書きツール", app.Ui(() => app.Form.Text));
            Assert.Equal("127.0.0.1", app.Text("SetPanel_TextIpAddress"));
            Assert.True(app.Ui(() => app.Control<CheckBox>("SetPanel_chkAnt2").Checked));
            Assert.Equal("20.0 dBm", app.Text("SetPanel_cmbLevel"));

            // a second copy finds the running one's mutex, says so and closes
            var second = new System.Threading.Thread(() => Application.Run(new Form1()));
            second.SetApartmentState(System.Threading.ApartmentState.STA);
            second.Start();
            // The second copy must close by itself within 20 s, while the first stays open.
            Assert.True(second.Join(20000));
            Assert.Equal(4, app.Get<int>("g_CONNECT_ERROR"));
            Assert.False(app.Form.IsDisposed);
        }

        [Fact]
        public void Job02_InventoryOverHttpListsEachTag()
        {
            // Reading is done when all four tags are listed and each row's column 8 holds more
            // than dots.
            string[][] rows = app.Read(r => r.Length == 4 && r.All(c => c[8].Trim('.') != ""));
            // Both sides are sorted, because list order is not checked.
            Assert.Equal(Epcs.OrderBy(e => e), rows.Select(r => r[1]).OrderBy(e => e));
            string[] first = rows.Single(r => r[1] == Epcs[0]);
            Assert.Equal(new[] { "-42", "1" }, new[] { first[4], first[6] });
            Assert.True(int.Parse(first[2]) > 0 && int.Parse(first[7]) > 0);
            Assert.Equal("合計リスト数：4", app.Text("lblTotalReadsTxt"));
            Assert.Equal("stopped", app.Http.Status);
        }

        [Fact]
        public void Job03_MemoryReadFillsEachBankInTurn()
        {
            app.Ui(() => app.Control<RadioButton>("SetPanel_RadioMem").Checked = true);
            app.Select("SetPanel_cmbTid", 2);
            app.Select("SetPanel_cmbUsr", 3);
            app.Select("SetPanel_cmbRsv", 2);
            app.Select("SetPanel_cmbEpc", 2);
            var starred = new HashSet<string>(); // the header marks each bank as it is read
            string[][] rows = app.Read(r =>
            {
                // The marks are gathered at every poll and unioned, since they need not all show
                // at once.
                starred.UnionWith(app.Ui(() => app.Control<ListView>("listView1").Columns.Cast<ColumnHeader>().Where(c => c.Text.Contains("★")).Select(c => c.Text).ToArray()));
                return r.Length == 4 && r.All(c => c[8] != "" && c[9] != "" && c[10] != "" && c[11] != "" && c[12] != "");
            });
            // The mode goes back to inventory before the asserts, so a failure does not leave
            // memory mode set for the later jobs.
            app.Ui(() => app.Control<RadioButton>("SetPanel_RadioInv").Checked = true);
            string[] second = rows.Single(r => r[1] == Epcs[1]);
            // Ten hex digits are padded with '0' to 32, i.e. 22 zeros.
            Assert.Equal("68656C6C6F".PadRight(32, '0'), second[8]);
            Assert.Equal("E20034120123456789AB0002", second[9]);
            Assert.Equal(new[] { "00000000", "00000000" }, new[] { second[10], second[11] });
            // The EPC bank ends with the word 3000 followed by the EPC without dashes.
            Assert.EndsWith("3000" + Epcs[1].Replace("-", ""), second[12]);
            Assert.Equal(new[] { "EPC(ﾍｯﾀﾞ付) ★", "TID ★", "ｱｸｾｽﾊﾟｽ ★", "ｷﾙﾊﾟｽ ★", "ﾕｰｻﾞﾒﾓﾘ ★" }, starred.OrderBy(n => n, StringComparer.Ordinal));
        }

        [Fact]
        public void Job04_MarginTestStepsThePowerUp()
        {
            app.Ui(() => app.Control<RadioButton>("SetPanel_RadioMargin").Checked = true);
            app.Click("startButton");
            AppFixture.WaitUntil(() => app.Get<int>("g_readstatus") == 1);
            // The header shows ten steps of 1.0 dBm from 10.0, each taking five characters.
            Assert.Equal("10.0 11.0 12.0 13.0 14.0 15.0 16.0 17.0 18.0 19.0", app.Ui(() => app.Control<ListView>("listView1").Columns[8].Text));
            app.Stopped(40000); // it ends by itself after 40 loops
            app.Ui(() => app.Control<RadioButton>("SetPanel_RadioInv").Checked = true);
            string[][] rows = app.Rows();
            // each tag shows from the step where the power reaches its lowest power: 12.0, 15.0, 17.5 dBm
            Func<string, int> firstStep = e => rows.Single(r => r[1] == e)[8].IndexOfAny("123456789ABCDEFG".ToCharArray()) / 5;
            // Dividing the index of the first non-zero character by five gives the step. Index 10
            // is step 2 (12.0 dBm), and 17.5 dBm first shows at step 8 (18.0 dBm).
            Assert.Equal(new[] { 2, 5, 8 }, Epcs.Take(3).Select(firstStep).ToArray());
            Assert.DoesNotContain(rows, r => r[1] == Epcs[3]);
            // The reader is left at 190 tenths of a dBm, the last step's 19.0 dBm.
            Assert.Equal(190, app.Http.Antennas[1].PowerLevel);
            app.Select("SetPanel_cmbLevel", 8); // back to 20.0 dBm
        }

        [Fact]
        public void Job05_RefusedInputShowsItsMessageAndKeepsTheOldValue()
        {
            // Each row holds the box, the typed text, the value kept, and the message logged for
            // it.
            var refused = new[]
            {
                new[] { "OthersPanel_TextDwel", "5", "0", "アンテナ送信時間の入力に誤りがあります。5" },
                new[] { "OthersPanel_TextSens", "-100", "-99", "受信感度の入力に誤りがあります。-100" },
                new[] { "OthersPanel_TextPopu", "65536", "32", "タグポピュレーションの入力に誤りがあります。65536" },
                new[] { "SetPanel_TextPass", "1234abcd", "00000000", "アクセスパスワードが分からない場合は 00000000 を入力してください。1234abcd" },
                new[] { "SetPanel_textFilter", "30083", "", "EPCフィルタの入力に誤りがあります。" },
                new[] { "SetPanel_textFilter", "3008-33G2", "", "EPCフィルタの入力に誤りがあります。" },
            };
            foreach (string[] r in refused)
            {
                // The count is taken before each try, so the two filter rows, which share one
                // message, each add exactly one.
                int before = Count(app.Log(), r[3]);
                app.Type(r[0], r[1]);
                Assert.Equal(before + 1, Count(app.Log(), r[3]));
                Assert.Equal(r[2], app.Text(r[0]));
            }
            string ini = File.ReadAllText(app.IniPath);
            // Refused input never reaches the ini.
            Assert.Contains("dwelltime=0", ini);
            Assert.Contains("access_password=0000-0000", ini);
        }

        /// <summary>
        /// This counts occurrences of part: "a-b-a" split on "a" gives three pieces, so two
        /// occurrences.
        /// </summary>
        static int Count(string text, string part) { return text.Split(new[] { part }, StringSplitOptions.None).Length - 1; }

        [Fact]
        public void Job05_SettingsReachTheReaderAndTheIni()
        {
            app.Click("startButton");
            AppFixture.WaitUntil(() => app.Rows().Length == 4);
            app.Select("SetPanel_cmbChannel", 3);
            app.Select("SetPanel_cmbSuppress", 1);
            app.Select("SetPanel_cmbLevel", 12);
            app.Select("SetPanel_cmbReadMode", 2);
            app.Click("SetPanel_lvlUpButton");
            app.Toggle("SetPanel_chkAnt2");
            app.Select("SetPanel_cmbReadSec", 6);
            app.Select("SetPanel_cmbCycle", 6);
            app.Toggle("SetPanel_chkPsave");
            app.Type("SetPanel_textFilter", "3008-33B2");
            Reader r0 = app.Http;
            Assert.Equal(new[] { 3, 1, 2, 190, 0, 60, 60, 10 }, new[] { r0.ChannelIndex, r0.Session, r0.ModeIndex, r0.Antennas[1].PowerLevel,
                r0.Antennas[2].AntennaStatus, r0.StopTimer, r0.StopCounter, r0.PsaveTimer });
            // An unset filter compares as "", which fails the assert.
            Assert.Equal("300833B2", r0.Filters[1].FilterStatus == 1 ? r0.Filters[1].Mask.ToUpper() : "");
            app.Stop();

            app.Click("SetPanel_btnOthers");
            // Start stays disabled while the others panel is open.
            Assert.False(app.Ui(() => app.Control<Button>("startButton").Enabled));
            app.Type("OthersPanel_TextDwel", "20");
            app.Type("OthersPanel_TextPopu", "16");
            app.Type("OthersPanel_TextSens", "-70");
            app.Select("OthersPanel_cmbMarginStart", 4);
            app.Select("OthersPanel_cmbMarginStep", 3);
            app.Click("OthersPanel_CloseButton");
            Assert.True(app.Ui(() => app.Control<Button>("startButton").Enabled && !app.Control<Panel>("OthersPanel").Visible));

            // Every setting is written to the ini, the margin ones in tenths of a dBm.
            string ini = File.ReadAllText(app.IniPath);
            foreach (string kv in new[] { "channel_index=3", "session=1", "level_tenth_dbm=190", "ant2_use=0", "modeindex=2", "epc_filter_flg=1",
                "max_read_sec=60", "max_read_counter=60", "psave_timer=10",
                "epc_filter_string=300833B2", "dwelltime=20", "tag_population=16", "filter_rssi=-70", "MarginTest_start_tenthdBm=220", "MarginTest_step_tenthdBm=20" })
                Assert.Contains(kv, ini);

            // back to the shipped settings
            app.Select("SetPanel_cmbChannel", 0);
            app.Select("SetPanel_cmbSuppress", 0);
            app.Select("SetPanel_cmbLevel", 8);
            app.Select("SetPanel_cmbReadMode", 1);
            // The second toggle undoes the first.
            app.Toggle("SetPanel_chkAnt2");
            app.Select("SetPanel_cmbReadSec", 0);
            app.Select("SetPanel_cmbCycle", 0);
            app.Toggle("SetPanel_chkPsave");
            app.Type("SetPanel_textFilter", "");
            app.Type("OthersPanel_TextDwel", "0");
            app.Type("OthersPanel_TextPopu", "32");
            app.Type("OthersPanel_TextSens", "-99");
            app.Select("OthersPanel_cmbMarginStart", 28);
            app.Select("OthersPanel_cmbMarginStep", 1);
        }

        [Fact]
        public void Job06_CopyPutsTabSeparatedRowsOnTheClipboard()
        {
            string[][] rows = app.Read(r => r.Length == 4);
            app.Menu(1, "contextMenu1_one_epc_copy");
            string header = "No\tEPC\tﾘｰﾄﾞ数\tRSSI\tｱﾝﾃﾅID\tﾁｬﾈﾙID\tﾘｰﾄﾞ数履歴\r\n";
            string[] lines = Clipboard().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(header, lines[0] + "\r\n");
            Assert.Equal(2, lines.Length);
            string[] r1 = rows[1];
            // Copy takes columns 0, 1, 2, 4, 6 and 7 of the row, in that order.
            Assert.StartsWith(string.Join("\t", r1[0], r1[1], r1[2], r1[4], r1[6], r1[7]) + "\t", lines[1]);
            Assert.Equal(6 + 40, lines[1].Split('\t').Length - 1); // six columns and the 40 history counts, each closed by a tab
            app.Menu(0, "contextMenu2_all_epc_copy");
            // Copying all puts the header line first, then each row in list order, keyed by No.
            Assert.Equal(new[] { "No" }.Concat(rows.Select(r => r[0])), Clipboard().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split('\t')[0]));
        }

        static string Clipboard()
        {
            string text = null;
            // The clipboard needs an STA thread, which the test thread need not be.
            var t = new System.Threading.Thread(() => text = System.Windows.Forms.Clipboard.GetText());
            t.SetApartmentState(System.Threading.ApartmentState.STA);
            t.Start();
            t.Join();
            return text;
        }

        // ---- tag access (context menu 3 to 7); each access appends to access.log ----

        string AccessLog()
        {
            // The result is empty before the first access, so Substring(log.Length) on a later
            // read stays valid.
            string path = app.Bin + "access.log";
            return File.Exists(path) ? File.ReadAllText(path, System.Text.Encoding.GetEncoding("shift_jis")) : "";
        }

        int RowOf(string epc)
        {
            // A read is started only when the tag is not already listed.
            if (!app.Rows().Any(r => r[1] == epc)) app.Read(r => r.Any(c => c[1] == epc));
            return Array.FindIndex(app.Rows(), r => r[1] == epc);
        }

        /// <summary>Waits until the panel shows, after the read that opens it.</summary>
        void Visible(string panel)
        {
            // All three read flags must clear and the read panel must close before the target
            // panel counts as shown.
            AppFixture.WaitUntil(() => !app.Get<bool>("g_contextMenu3_read_flg") && !app.Get<bool>("g_contextMenu4_read_flg") && !app.Get<bool>("g_contextMenu5_read_flg")
                && app.Ui(() => !app.Control<Panel>("ReadPanel").Visible && app.Control<Panel>(panel).Visible && app.Control<Panel>(panel).Enabled));
        }

        /// <summary>Presses OK and waits until the access ends; a failing write repeats until the read panel is closed.</summary>
        void Run(string okButton, string flag, string failure = null)
        {
            // The panel name comes from the button name, e.g. "EpcPanel_OkButton" gives
            // "EpcPanel".
            string panel = okButton.Replace("_OkButton", "");
            app.Click(okButton);
            if (failure != null)
            {
                // A failing write keeps repeating, and closing the read panel is what ends it.
                AppFixture.WaitUntil(() => app.Text("ReadPanel_lblResut").Contains(failure));
                app.Click("ReadPanel_CloseButton");
            }
            AppFixture.WaitUntil(() => !app.Get<bool>(flag));
            AppFixture.WaitUntil(() => app.Ui(() => !app.Control<Panel>("ReadPanel").Visible && app.Control<Panel>(panel).Enabled)); // after its message
        }

        [Fact]
        public void Job07_EpcRewriteChangesTheTagAndTheList()
        {
            app.ResetTags();
            string log = AccessLog();
            app.Menu(RowOf(Epcs[3]), "contextMenu3_epc_change");
            Visible("EpcPanel");
            Assert.Equal(new[] { "1234", "5678", "9ABC", "DEF0", "" }, new[] { 1, 2, 3, 4, 5 }.Select(i => app.Text("EpcPanel_Box" + i)));
            // A lower-case group and a short group are both refused, each with its own log line.
            foreach (string bad in new[] { "abcd", "123" })
            {
                app.Ui(() => app.Control<TextBox>("EpcPanel_Box1").Text = bad);
                app.Click("EpcPanel_OkButton");
                Assert.Contains("EPCの入力に誤りがあります。" + bad, app.Log());
            }
            string[] boxes = { "ABCD", "0000", "1111", "2222", "3333", "4444" };
            app.Ui(() => { for (int i = 0; i < 6; i++) app.Control<TextBox>("EpcPanel_Box" + (i + 1)).Text = boxes[i]; });
            Run("EpcPanel_OkButton", "g_contextMenu3_write_flg");
            Assert.Contains(app.Rows(), r => r[1] == "ABCD-0000-1111-2222-3333-4444");
            Assert.NotNull(app.Http.Find("ABCD00001111222233334444"));
            Assert.Null(app.Http.Find("123456789ABCDEF0"));
            string added = AccessLog().Substring(log.Length);
            Assert.Contains("[READ ] Epc=1234-5678-9ABC-DEF0", added);
            // The write starts at word 1, with 3000 before the 24 new hex digits.
            Assert.Contains("[WRITE] Epc=1234-5678-9ABC-DEF0 MBank=1(EPC ) startWord=1 writeData=0x3000ABCD00001111222233334444", added);
            // Later jobs need the original EPCs back.
            app.ResetTags();
        }

        [Fact]
        public void Job08_UserMemoryReadsAndWritesAsHexAndAsText()
        {
            app.ResetTags();
            app.Menu(RowOf(Epcs[0]), "contextMenu4_usermemory_change");
            Visible("UserPanel");
            Assert.StartsWith("5441472D4F4E45", app.Text("UserPanel_BoxHex"));
            Assert.Equal("TAG-ONE", app.Text("UserPanel_BoxStr"));
            app.Ui(() => app.Control<TextBox>("UserPanel_BoxHex").Text = "41424344");
            Run("UserPanel_OkButton", "g_contextMenu4_write_flg");
            Assert.StartsWith("41424344000000", app.Http.Find(Epcs[0].Replace("-", "")).User);

            // as text, with Continue: the write repeats until the read panel is closed
            app.Ui(() => { app.Control<RadioButton>("UserPanel_RadioStr").Checked = true; app.Control<TextBox>("UserPanel_BoxStr").Text = "XYZ"; });
            app.Click("UserPanel_OkButton");
            // Continue makes the write repeat until the read panel is closed.
            app.Click("ReadPanel_ContinueButton");
            // The test waits for three successful writes before closing the panel.
            AppFixture.WaitUntil(() => app.Text("ReadPanel_lblResut").Contains("成功回数：3"));
            app.Click("ReadPanel_CloseButton");
            AppFixture.WaitUntil(() => !app.Get<bool>("g_contextMenu4_write_flg"));
            Assert.StartsWith("58595A00", app.Http.Find(Epcs[0].Replace("-", "")).User);

            app.Menu(RowOf(Epcs[0]), "contextMenu4_usermemory_change");
            Visible("UserPanel");
            Assert.Equal("XYZ", app.Text("UserPanel_BoxStr"));
            app.Click("UserPanel_CloseButton");
        }

        [Fact]
        public void Job09_PasswordsAreReadAndRewritten()
        {
            app.ResetTags();
            app.Menu(RowOf(Epcs[1]), "contextMenu5_pass_change");
            Visible("PassPanel");
            Assert.Equal(new[] { "00000000", "00000000" }, new[] { app.Text("PassPanel_textKill"), app.Text("PassPanel_textAccess") });
            // Lower case is refused, so the tag keeps its passwords.
            app.Ui(() => app.Control<TextBox>("PassPanel_textKill").Text = "1111aaaa");
            app.Click("PassPanel_OkButton");
            Assert.Contains("パスワードの入力に誤りがあります。1111aaaa", app.Log());
            app.Ui(() => { app.Control<TextBox>("PassPanel_textKill").Text = "1111AAAA"; app.Control<TextBox>("PassPanel_textAccess").Text = "2222BBBB"; });
            Run("PassPanel_OkButton", "g_contextMenu5_write_flg");
            Tag tag = app.Http.Find(Epcs[1].Replace("-", ""));
            Assert.Equal(new[] { "1111AAAA", "2222BBBB" }, new[] { tag.KillPassword, tag.AccessPassword });
            app.Click("PassPanel_CloseButton");

            // Reopening the panel reads the passwords back from the tag.
            app.Menu(RowOf(Epcs[1]), "contextMenu5_pass_change");
            Visible("PassPanel");
            Assert.Equal(new[] { "1111AAAA", "2222BBBB" }, new[] { app.Text("PassPanel_textKill"), app.Text("PassPanel_textAccess") });
            app.Click("PassPanel_CloseButton");
            app.ResetTags();
        }

        void WriteUser(string hex, string failure = null)
        {
            app.Menu(RowOf(Epcs[0]), "contextMenu4_usermemory_change");
            Visible("UserPanel");
            app.Ui(() => app.Control<TextBox>("UserPanel_BoxHex").Text = hex);
            Run("UserPanel_OkButton", "g_contextMenu4_write_flg", failure);
            app.Click("UserPanel_CloseButton");
        }

        void Lock(int action)
        {
            app.Menu(RowOf(Epcs[0]), "contextMenu6_lock_change");
            Visible("LockPanel");
            // This picks index 4 of the bank list; Job10 shows that it governs user memory.
            app.Select("LockPanel_cmbMB", 4);
            app.Select("LockPanel_cmbAction", action);
            Run("LockPanel_OkButton", "g_contextMenu6_write_flg");
            app.Click("LockPanel_CloseButton");
        }

        [Fact]
        public void Job10_LockedUserMemoryNeedsTheAccessPassword()
        {
            app.ResetTags();
            string log = AccessLog();
            // The tag's password and the form's password must match for the lock to succeed.
            app.Http.Find(Epcs[0].Replace("-", "")).AccessPassword = "CAFE0001";
            app.Type("SetPanel_TextPass", "CAFE0001");
            Lock(1);
            app.Type("SetPanel_TextPass", "12345678");
            // A wrong password cannot write to the locked bank.
            WriteUser("11110000", "WRITE_ERROR");
            app.Type("SetPanel_TextPass", "CAFE0001");
            WriteUser("22220000");
            Assert.StartsWith("22220000", app.Http.Find(Epcs[0].Replace("-", "")).User);
            // After action 3, even the right password cannot write.
            Lock(3);
            WriteUser("33330000", "WRITE_ERROR");
            Assert.StartsWith("22220000", app.Http.Find(Epcs[0].Replace("-", "")).User);
            Assert.Contains("[LOCK ] Epc=" + Epcs[0], AccessLog().Substring(log.Length));
            // The password goes back to the shipped value, because the setting stays with the
            // shared form.
            app.Type("SetPanel_TextPass", "00000000");
            app.ResetTags();
        }

        [Fact]
        public void Job11_KillNeedsTheKillPassword()
        {
            app.ResetTags();
            app.Menu(RowOf(Epcs[2]), "contextMenu7_kill_change");
            Visible("KillPanel");
            app.Type("KillPanel_TextKill", "00000000");
            // With the wrong kill password, the tag survives.
            Run("KillPanel_OkButton", "g_contextMenu7_write_flg", "KILL_ERROR");
            Assert.False(app.Http.Find(Epcs[2].Replace("-", "")).Killed);
            app.Type("KillPanel_TextKill", "12345678");
            Run("KillPanel_OkButton", "g_contextMenu7_write_flg");
            app.Click("KillPanel_CloseButton");
            Assert.True(app.Http.Find(Epcs[2].Replace("-", "")).Killed);
            Assert.Contains("[KILL ] Epc=" + Epcs[2], AccessLog());
            // A killed tag no longer answers, so only three rows appear.
            string[][] rows = app.Read(r => r.Length == 3 && r.All(c => c[8].Trim('.') != ""));
            Assert.DoesNotContain(rows, r => r[1] == Epcs[2]);
            app.ResetTags();
        }

        void ReadOver(string address, Reader reader)
        {
            app.Type("SetPanel_TextIpAddress", address);
            // The round counts taken before reading show which reader was used.
            int http = app.Http.TotalRounds, rounds = reader.TotalRounds;
            string[][] rows = app.Read(r => r.Length == 4 && r.All(c => c[8].Trim('.') != ""));
            Assert.Equal(Epcs.OrderBy(e => e), rows.Select(r => r[1]).OrderBy(e => e));
            app.Ui(() => app.Control<RadioButton>("SetPanel_RadioMem").Checked = true);
            rows = app.Read(r => r.Length == 4 && r.All(c => c[9] != ""));
            app.Ui(() => app.Control<RadioButton>("SetPanel_RadioInv").Checked = true);
            Assert.Equal("E20034120123456789AB0002", rows.Single(r => r[1] == Epcs[1])[9]);
            WriteUser("A1B2C3D4");
            Assert.StartsWith("A1B2C3D4", reader.Find(Epcs[0].Replace("-", "")).User);
            Assert.True(reader.TotalRounds > rounds);
            Assert.Equal(http, app.Http.TotalRounds);
            // Later jobs read over HTTP again.
            app.Type("SetPanel_TextIpAddress", "127.0.0.1");
        }

        [Fact]
        public void Job12_SerialReaderReadsTheSame()
        {
            app.Ui(() => app.Control<TextBox>("SetPanel_TextIpAddress").GetType().GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(app.Control<TextBox>("SetPanel_TextIpAddress"), new object[] { EventArgs.Empty }));
            Assert.Equal("127.0.0.1", app.Ui(() => app.Control<ComboBox>("SetPanel_cmbIp").Visible ? app.Control<ComboBox>("SetPanel_cmbIp").Items[0].ToString() : ""));
            // The list is hidden again before reading.
            app.Ui(() => app.Control<ComboBox>("SetPanel_cmbIp").Visible = false);
            ReadOver("COM3", Reader.Get("COM3"));
        }

        [Fact]
        public void Job13_LlrpReaderReadsTheSame()
        {
            ReadOver("127.0.0.1:5084", Reader.Get("127.0.0.1:5084"));
        }

        [Fact]
        public void Job14_CloseStopsReadingAndResetsTheReader()
        {
            // This job must run last: closing the shared form ends the run's Form1, and Dispose
            // then skips its own Close.
            app.Click("startButton");
            AppFixture.WaitUntil(() => app.Get<int>("g_readstatus") == 1 && app.Rows().Length == 4);
            int resets = app.Http.ResetCount;
            app.Ui(() => app.Form.Close());
            Assert.True(app.Form.IsDisposed);
            Assert.False(app.Http.Running);
            // Closing resets the reader exactly once.
            Assert.Equal(resets + 1, app.Http.ResetCount);
        }
    }
}

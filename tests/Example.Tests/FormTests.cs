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
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> cases) where T : ITestCase
        {
            return cases.OrderBy(c => c.TestMethod.Method.Name, StringComparer.Ordinal);
        }
    }

    [Collection("App")]
    [TestCaseOrderer("Example.Tests.ByName", "Example.Tests")]
    public class FormTests
    {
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
        }

        [Fact]
        public void Job02_InventoryOverHttpListsEachTag()
        {
            string[][] rows = app.Read(r => r.Length == 4 && r.All(c => c[8].Trim('.') != ""));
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
                starred.UnionWith(app.Ui(() => app.Control<ListView>("listView1").Columns.Cast<ColumnHeader>().Where(c => c.Text.Contains("★")).Select(c => c.Text).ToArray()));
                return r.Length == 4 && r.All(c => c[8] != "" && c[9] != "" && c[10] != "" && c[11] != "" && c[12] != "");
            });
            app.Ui(() => app.Control<RadioButton>("SetPanel_RadioInv").Checked = true);
            string[] second = rows.Single(r => r[1] == Epcs[1]);
            Assert.Equal("68656C6C6F".PadRight(32, '0'), second[8]);
            Assert.Equal("E20034120123456789AB0002", second[9]);
            Assert.Equal(new[] { "00000000", "00000000" }, new[] { second[10], second[11] });
            Assert.EndsWith("3000" + Epcs[1].Replace("-", ""), second[12]);
            Assert.Equal(new[] { "EPC(ﾍｯﾀﾞ付) ★", "TID ★", "ｱｸｾｽﾊﾟｽ ★", "ｷﾙﾊﾟｽ ★", "ﾕｰｻﾞﾒﾓﾘ ★" }, starred.OrderBy(n => n, StringComparer.Ordinal));
        }

        [Fact]
        public void Job04_MarginTestStepsThePowerUp()
        {
            app.Ui(() => app.Control<RadioButton>("SetPanel_RadioMargin").Checked = true);
            app.Click("startButton");
            AppFixture.WaitUntil(() => app.Get<int>("g_readstatus") == 1);
            Assert.Equal("10.0 11.0 12.0 13.0 14.0 15.0 16.0 17.0 18.0 19.0", app.Ui(() => app.Control<ListView>("listView1").Columns[8].Text));
            app.Stopped(40000); // it ends by itself after 40 loops
            app.Ui(() => app.Control<RadioButton>("SetPanel_RadioInv").Checked = true);
            string[][] rows = app.Rows();
            // each tag shows from the step where the power reaches its lowest power: 12.0, 15.0, 17.5 dBm
            Func<string, int> firstStep = e => rows.Single(r => r[1] == e)[8].IndexOfAny("123456789ABCDEFG".ToCharArray()) / 5;
            Assert.Equal(new[] { 2, 5, 8 }, Epcs.Take(3).Select(firstStep).ToArray());
            Assert.DoesNotContain(rows, r => r[1] == Epcs[3]);
            Assert.Equal(190, app.Http.Antennas[1].PowerLevel);
        }
    }
}

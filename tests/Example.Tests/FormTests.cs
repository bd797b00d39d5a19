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
    }
}

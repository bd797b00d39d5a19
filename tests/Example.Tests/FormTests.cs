using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Example.Tests
{
    [Collection("App")]
    public class FormTests
    {
        readonly AppFixture app;
        public FormTests(AppFixture app) { this.app = app; }

        [Fact]
        public void Job01_StartShowsTheIniSettings()
        {
            Assert.Contains("RFIDタグ読書きツール", app.Ui(() => app.Form.Text));
            Assert.Equal("127.0.0.1", app.Ui(() => app.Control<TextBox>("SetPanel_TextIpAddress").Text));
            Assert.True(app.Ui(() => app.Control<CheckBox>("SetPanel_chkAnt2").Checked));
            Assert.Equal("20.0 dBm", app.Ui(() => app.Control<ComboBox>("SetPanel_cmbLevel").Text));
        }
    }
}

using System;
using System.Media;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using RsClass;

namespace Example {
    public partial class Form1 : System.Windows.Forms.Form {
        private int read_ini(string p_section, string p_key, int p_min, int p_max, int p_default)
        {
            string txt = ini[p_section, p_key];
            if (txt == "")
            {
                Log_WriteLine("read_ini() ERROR: " + p_key + " does not exist."); ;
                ini[p_section, p_key] = p_default.ToString();
                return p_default;
            }
            int value;
            try
            {
                value = int.Parse(txt);
            }
            catch (Exception)
            {
                Log_WriteLine("read_ini() ERROR: " + p_key + " has invalid value:" + txt + "(not integer)");
                ini[p_section, p_key] = p_default.ToString();
                return p_default;
            }
            if (value < p_min || value > p_max)
            {
                Log_WriteLine("read_ini() ERROR: " + p_key + " has invalid value:" + txt + "(min:" + p_min + ", max:" + p_max + ") Use default:" + p_default);
                ini[p_section, p_key] = p_default.ToString();
                return p_default;
            }
            if (p_key == "g_usr_bytes" && value != 2 && value != 4 && value != 8 && value != 16 && value != 32 && value != 64 && value != 128)
            {
                Log_WriteLine("read_ini() ERROR: " + p_key + " has invalid value:" + txt + " Use default:" + p_default);
                ini[p_section, p_key] = p_default.ToString();
                return p_default;
            }
            if (p_key == "read_mode"  && (value!=0 && value!=1 && value!=2 && value!=3 && value!=5 && value!=1000))
            {
                Log_WriteLine("read_ini() ERROR: " + p_key + " has invalid value:" + txt + " Use default:" + p_default);
                ini[p_section, p_key] = p_default.ToString();
                return p_default;
            }
            Log_WriteLine("read_ini() OK: " + p_key + "=" + txt);
            return value;
        }
        private string read_ini(string p_section, string p_key)
        {
            string txt = ini[p_section, p_key];
            Log_WriteLine("read_ini()   : " + p_key + "=" + txt);
            return txt;
        }
        private void SetPanel_RadioInv_enable()
        {
            No.Text = "No";
            No.Width = 51;

            Channel.Text = "ﾁｬﾈﾙID";
            Channel.Width = 80;

            rssiBar.Width = 80;

            UserMemory.Text = g_ReadCntHistory_Text;
            UserMemory.Width = 415;
            TID.Width = 0;
            APassword.Width = 0;
            KPassword.Width = 0;
            Comment.Width = 0;

            rssi.Width = 80;
            Antenna.Text = "ｱﾝﾃﾅID";
            Antenna.Width = 80;
            change_max_port_num();
        }
        private void SetPanel_RadioMem_enable()
        {
            No.Text = "No";
            No.Width = 51;

            Channel.Text = "ﾁｬﾈﾙID";
            Channel.Width = 80;

            rssiBar.Width = 80;

            UserMemory.Text = "ﾕｰｻﾞﾒﾓﾘ";
            UserMemory.Width = 160;
            TID.Width = 160;
            APassword.Width = 105;
            KPassword.Width = 100;
            Comment.Width = 150;

            rssi.Width = 80;
            Antenna.Text = "ｱﾝﾃﾅID";
            Antenna.Width = 80;
            change_max_port_num();
        }

        private void SetPanel_RadioMargin_enable()
        {
            No.Text = "No";
            No.Width = 51;
            Channel.Text = "ﾁｬﾈﾙID";
            Channel.Width = 0;

            rssiBar.Width = 80;

            change_MarginTest_Text();
            UserMemory.Text = g_MarginTest_Text;
            UserMemory.Width = 500;
            TID.Width = 0;
            APassword.Width = 0;
            KPassword.Width = 0;
            Comment.Width = 0;

            rssi.Width = 80;
            Antenna.Text = "ｱﾝﾃﾅID";
            Antenna.Width = 80;
            SetPanel_cmbReadSec.SelectedIndex = 0;
            SetPanel_cmbCycle.SelectedIndex = 0;
            change_max_port_num();
        }

        private void SetPanel_RadioDirection_enable()
        {
            No.Text = "状態";
            No.Width = 120;

            Channel.Text = "[1C|1B|1A][2A|2B|2C]";
            Channel.Width = 200;

            rssiBar.Width = 0;

            UserMemory.Text = g_ReadCntHistory_Text;
            UserMemory.Width = 415;
            TID.Width = 0;
            APassword.Width = 0;
            KPassword.Width = 0;
            Comment.Width = 0;

            rssi.Width = 0;
            Antenna.Text = "ｱﾝﾃﾅ";
            Antenna.Width = 60;
            change_max_port_num();
        }
        private void SetPanel_Radio_CheckedChanged(object sender, System.EventArgs e)
        {
            if (SetPanel_RadioInv.Checked)
            {
                if (g_readstatus == 1)
                {
                    SetPanel_RadioInv_enable();
                }
                g_read_mode_0inv_1mem = 0;
                g_read_target_label = "（ｲﾝﾍﾞﾝﾄﾘ実行）";
                g_Access_0r1e2t3u4i = 4;
                if (g_readstatus == 1 && (g_UseLlrp_flg == false)) startInventory(1);
                if (g_readstatus == 1 && (g_UseLlrp_flg == true)) LlrpClient.deleteAccessSpec();
            }
            else if (SetPanel_RadioMem.Checked)
            {
                if (g_readstatus == 1)
                {
                    SetPanel_RadioMem_enable();
                }
                g_read_mode_0inv_1mem = 1;
                if (g_readstatus == 1 && (g_UseLlrp_flg == false)) stopInventory();
            }
            else if (SetPanel_RadioMargin.Checked)
            {
                if (g_readstatus == 1)
                {
                    SetPanel_RadioMargin_enable();
                }
                g_read_mode_0inv_1mem = 2;
            }
            ini["OTHERS", "read_mode_0inv_1mem"] = g_read_mode_0inv_1mem.ToString();
            Log_WriteLine("SetPanel_Radio_CheckedChanged() g_read_mode_0inv_1mem: " + g_read_mode_0inv_1mem);
        }

        private void expandButton_Click(object sender, System.EventArgs e)
        {
            if (g_listView1_expand_flg == 0)
            {
                expandButton.Text = "《";
                expandButton.Location = new System.Drawing.Point(1251, 350);
                listView1.Size = new System.Drawing.Size(1231, 546);
                SetPanel.Visible = false;
                g_listView1_expand_flg = 1;
            }
            else
            {
                SetPanel.Visible = true;
                expandButton.Text = "》";
                expandButton.Location = new System.Drawing.Point(881, 350);
                listView1.Size = new System.Drawing.Size(861, 546);
                g_listView1_expand_flg = 0;
            }
        }
        private void SetPanel_TextIpAddress_DoubleClick(object sender, System.EventArgs e)
        {
            string[] pn = SerialPort.GetPortNames();
            SetPanel_cmbIp.Items.Clear();
            SetPanel_cmbIp.Items.Add(SetPanel_TextIpAddress.Text);
            SetPanel_cmbIp.SelectedIndex = 0;
            for (int i = 0; i < pn.Length; i++) SetPanel_cmbIp.Items.Add(pn[i]);
            SetPanel_cmbIp.Visible = true;
        }
        private void SetPanel_cmbIp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (SetPanel_cmbIp.SelectedIndex != 0)
            {
                SetPanel_TextIpAddress.Text = SetPanel_cmbIp.Text;
                SetPanel_cmbIp.Visible = false;
                SetPanel_TextIpAddress_LostFocus_sub();
            }

        }
        private void SetPanel_btnOthers_Click(object sender, System.EventArgs e)
        {
            OthersPanel.Visible = true;
            startButton.Enabled = false;
            stopButton.Enabled = false;
            SetPanel.Enabled = false;
        }
        public int read_ini_int(string p_section, string p_key, int p_min, int p_max, int p_default)
        {
            try
            {
                string content = System.IO.File.ReadAllText(p_section + ".ini");
                string[] lines = content.Split('\n');
                string txt = "";
                for (int i = 0; i < lines.Length; i++)
                {
                    if (lines[i].StartsWith(p_key + "="))
                    {
                        txt = lines[i].Substring((p_key + "=").Length);
                        break;
                    }
                }
                if (txt != "")
                {
                    int value = int.Parse(txt);
                    if (value < p_min || value > p_max)
                    {
                        Log_WriteLine("★★★ ERROR: read_ini_int() " + p_key + "'s value is out of range: " + txt);
                        return p_default;
                    }
                    Log_WriteLine("read_ini_int() success. " + p_section + " " + p_key + "=" + value);
                    return value;
                }
                Log_WriteLine("read_ini_int() " + p_key + " doesn't exist. use default: " + p_default);
                return p_default;
            }
            catch
            {
                Log_WriteLine("read_ini_int() " + p_key + " file not found:" + p_section + ".ini use default: " + p_default);
                return p_default;
            }
        }

        private bool write_ini_str(string p_section, string p_key, string p_value)
        {
            try
            {
                string content = "";
                if (System.IO.File.Exists(p_section + ".ini"))
                {
                    content = System.IO.File.ReadAllText(p_section + ".ini", System.Text.Encoding.UTF8);
                }
                string[] lines = content.Split('\n');
                bool foundFlg = false;
                for (int i = 0; i < lines.Length; i++)
                {
                    if (lines[i].StartsWith(p_key + "="))
                    {
                        lines[i] = p_key + "=" + p_value;
                        foundFlg = true;
                    }
                }
                string newContent = string.Join("\n", lines);
                if (foundFlg == false)
                {
                    if (newContent == "")
                    {
                        newContent = newContent + p_key + "=" + p_value;
                    }
                    else
                    {
                        newContent = newContent + "\n" + p_key + "=" + p_value;
                    }
                }
                System.IO.File.WriteAllText(p_section + ".ini", newContent);
                Log_WriteLine("write_ini_str() OK: " + p_key + "=" + p_value);
                return true;
            }
            catch (Exception ex)
            {
                Log_WriteLine("★★★ ERROR: write_ini_str() " + p_key + "=" + p_value + " ex=" + ex.Message);
                return false;
            }
        }

        private bool change_module_bps(int bps)
        {
            int rt = http_get("/reader/module/085setoemdata?address=164&data=" + bps + "&secret=WARNING");
            if (rt == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

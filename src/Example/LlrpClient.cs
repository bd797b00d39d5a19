using System;
using System.Collections.Generic;
using System.Globalization;
using LLRP;
using LLRP.DataTypes;
using LLRP.Fujitsu.Commands;
using LLRP.Fujitsu.Messages;

namespace Example
{
    /// <summary>
    /// Form1's way to an LLRP reader (address "host:port"): one connection, the reader settings,
    /// one ROSpec (inventory on the antennas in use) and one AccessSpec (read, write, kill or lock).
    /// Tag reports arrive on the library's own thread and go into the tag list as a getlist entry
    /// does in http_get. Every call before a connection fails (false, or "").
    /// </summary>
    static class LlrpClient
    {
        private static LlrpConnection g_connection = null;
        // The AccessSpec last added, null when there is none. Its op and target decide when an
        // access counts as done (g_access_1success_flg).
        private static AccessSpec g_access_spec = null;

        /// <summary>Prepares the connection object; it connects only in readerOpen.</summary>
        public static void initLlrpClient()
        {
            Form1.Log_WriteLine("LlrpClient.initLlrpClient()...");
            if (g_connection != null) return;
            g_connection = new LlrpConnection();
            g_connection.TagReported += onTagReport;
        }

        /// <summary>
        /// Opens "host:port". The same address as the open connection reuses it; another address
        /// closes the old connection first.
        /// </summary>
        public static bool readerOpen(string address)
        {
            Form1.Log_WriteLine("LlrpClient.readerOpen()... address=" + address);
            if (g_connection == null) { Form1.Log_WriteLine("ERROR: LlrpClient.readerOpen() not initialized"); return false; }

            if (address != "" && address == Form1.g_ip_address_llrp_connected)
            {
                Form1.Log_WriteLine("SUCCESS: LlrpClient.readerOpen() already connected");
                return true;
            }
            if (Form1.g_ip_address_llrp_connected != "")
            {
                Form1.Log_WriteLine("LlrpClient.readerOpen()... close " + Form1.g_ip_address_llrp_connected);
                g_connection.Close();
                Form1.g_ip_address_llrp_connected = "";
                g_access_spec = null;
            }

            int colon = address.LastIndexOf(':');
            int port;
            if (colon <= 0 || !int.TryParse(address.Substring(colon + 1), out port))
            {
                Form1.Log_WriteLine("ERROR: LlrpClient.readerOpen() bad address " + address);
                return false;
            }
            if (!g_connection.Open(address.Substring(0, colon), port))
            {
                Form1.Log_WriteLine("ERROR: LlrpClient.readerOpen() cannot open " + address);
                return false;
            }
            Form1.g_ip_address_llrp_connected = address;
            Form1.Log_WriteLine("SUCCESS: LlrpClient.readerOpen()");
            return true;
        }

        /// <summary>Returns the reader's model name, "" on failure.</summary>
        public static string getReaderCapabilities()
        {
            Form1.Log_WriteLine("LlrpClient.getReaderCapabilities()...");
            LlrpReply reply = send("getReaderCapabilities", new LlrpRequest { Type = RequestType.GetCapabilities });
            if (reply == null) return "";
            Form1.Log_WriteLine("LlrpClient.getReaderCapabilities() model_name=" + reply.ModelName);
            return reply.ModelName;
        }

        public static bool resetToFactoryDefault()
        {
            Form1.Log_WriteLine("LlrpClient.resetToFactoryDefault()...");
            if (send("resetToFactoryDefault", new LlrpRequest { Type = RequestType.FactoryReset }) == null) return false;
            g_access_spec = null; // the reset removes the specs
            return true;
        }

        public static bool setReaderConfigGpiConfig()
        {
            Form1.Log_WriteLine("LlrpClient.setReaderConfigGpiConfig()...");
            return send("setReaderConfigGpiConfig", new LlrpRequest { Type = RequestType.EnableGpi }) != null;
        }

        /// <summary>Session, population, channel and mode, and the power (tenths of dBm) of every antenna.</summary>
        public static bool setReaderConfigCommon(int session, int population, int channel, int modeindex, int level)
        {
            Form1.Log_WriteLine("LlrpClient.setReaderConfigCommon()... session=" + session + " population=" + population +
                " channel=" + channel + " modeindex=" + modeindex + " level=" + level);
            var config = new ReaderConfig { Session = session, Population = population, ChannelIndex = channel, ModeIndex = modeindex, PowerLevel = level };
            return send("setReaderConfigCommon", new LlrpRequest { Type = RequestType.SetCommonConfig, Config = config }) != null;
        }

        /// <summary>Channel and power (tenths of dBm) of one antenna.</summary>
        public static bool setReaderConfigIndividual(int ant, int channel, int level)
        {
            Form1.Log_WriteLine("LlrpClient.setReaderConfigIndividual()... ant=" + ant + " channel=" + channel + " level=" + level);
            var config = new ReaderConfig { AntennaId = ant, ChannelIndex = channel, PowerLevel = level };
            return send("setReaderConfigIndividual", new LlrpRequest { Type = RequestType.SetAntennaConfig, Config = config }) != null;
        }

        /// <summary>EnFlg 1: only tags whose EPC starts with Epc answer; 0: no filter.</summary>
        public static bool setReaderConfigFilter(int EnFlg, string Epc)
        {
            Form1.Log_WriteLine("LlrpClient.setReaderConfigFilter()... EnFlg=" + EnFlg + " Epc=" + Epc);
            var config = new ReaderConfig { FilterEnabled = (EnFlg == 1), FilterEpc = Epc.Replace("-", "") };
            return send("setReaderConfigFilter", new LlrpRequest { Type = RequestType.SetEpcFilter, Config = config }) != null;
        }

        /// <summary>Adds the ROSpec with the antennas whose use flag is 1 (up to g_max_port_num).</summary>
        public static bool addRoSpec()
        {
            int[] use = { 0, Form1.g_ant1_use, Form1.g_ant2_use, Form1.g_ant3_use, Form1.g_ant4_use, Form1.g_ant5_use, Form1.g_ant6_use };
            var spec = new RoSpec();
            for (int i = 1; i <= 6 && i <= Form1.g_max_port_num; i++)
            {
                if (use[i] == 1) spec.AntennaIds.Add(i);
            }
            Form1.Log_WriteLine("LlrpClient.addRoSpec()... antennas=" + string.Join(",", spec.AntennaIds));
            return send("addRoSpec", new LlrpRequest { Type = RequestType.AddRoSpec, RoSpec = spec }) != null;
        }

        public static bool deleteRoSpec()
        {
            Form1.Log_WriteLine("LlrpClient.deleteRoSpec()...");
            return send("deleteRoSpec", new LlrpRequest { Type = RequestType.DeleteRoSpec }) != null;
        }

        public static bool enableRoSpec()
        {
            Form1.Log_WriteLine("LlrpClient.enableRoSpec()...");
            return send("enableRoSpec", new LlrpRequest { Type = RequestType.EnableRoSpec }) != null;
        }

        public static bool startRoSpec()
        {
            Form1.Log_WriteLine("LlrpClient.startRoSpec()...");
            return send("startRoSpec", new LlrpRequest { Type = RequestType.StartRoSpec }) != null;
        }

        /// <summary>Stops the ROSpec; when it returns, no more tag reports are coming.</summary>
        public static bool stopRoSpec()
        {
            Form1.Log_WriteLine("LlrpClient.stopRoSpec()...");
            return send("stopRoSpec", new LlrpRequest { Type = RequestType.StopRoSpec }) != null;
        }

        /// <summary>
        /// Adds the AccessSpec. op 2 read and 3 write (data: hex) of words from startWord in bank mb
        /// (0 reserved, 1 EPC, 2 TID, 3 user); op 5 lock of mb (0 kill pw, 1 access pw, 2 EPC, 3 TID,
        /// 4 user) with the privilege code in startWord (3 unlock, 0 lock, 1 perma unlock, 2 perma
        /// lock); op 4 kill with the kill password in data (8 hex digits). targetEpc "" means every
        /// tag; a write, kill or lock of one target is done once.
        /// </summary>
        public static bool addAccessSpec(int op, int mb, int startWord, int words, uint accessPassword, string targetEpc, string data)
        {
            Form1.Log_WriteLine("LlrpClient.addAccessSpec()... op=" + op + " mb=" + mb + " startWord=" + startWord + " words=" + words +
                " targetEpc=" + targetEpc + " data=" + (op == 4 ? "********" : data));
            var spec = new AccessSpec
            {
                Bank = mb, StartWord = startWord, Words = words, AccessPassword = accessPassword,
                TargetEpc = targetEpc.Replace("-", "")
            };
            switch (op)
            {
                case 2:
                    spec.OpType = AccessOpType.Read;
                    break;
                case 3:
                    spec.OpType = AccessOpType.Write;
                    spec.Data = data;
                    break;
                case 4:
                    spec.OpType = AccessOpType.Kill;
                    if (data.Length != 8 || !uint.TryParse(data, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out spec.KillPassword))
                    {
                        Form1.Log_WriteLine("ERROR: LlrpClient.addAccessSpec() kill password is not 8 hex digits");
                        return false;
                    }
                    break;
                case 5:
                    if (startWord < 0 || startWord > 3) { Form1.Log_WriteLine("ERROR: LlrpClient.addAccessSpec() bad lock privilege " + startWord); return false; }
                    spec.OpType = AccessOpType.Lock;
                    spec.Privilege = (LockPrivilege)startWord;
                    spec.StartWord = 0;
                    break;
                default:
                    Form1.Log_WriteLine("ERROR: LlrpClient.addAccessSpec() bad op " + op);
                    return false;
            }
            if (op != 2 && spec.TargetEpc != "") spec.OperationCount = 1;

            if (send("addAccessSpec", new LlrpRequest { Type = RequestType.AddAccessSpec, AccessSpec = spec }) == null) return false;
            g_access_spec = spec;
            return true;
        }

        public static bool enableAccessSpec()
        {
            Form1.Log_WriteLine("LlrpClient.enableAccessSpec()...");
            return send("enableAccessSpec", new LlrpRequest { Type = RequestType.EnableAccessSpec }) != null;
        }

        public static bool deleteAccessSpec()
        {
            Form1.Log_WriteLine("LlrpClient.deleteAccessSpec()...");
            if (send("deleteAccessSpec", new LlrpRequest { Type = RequestType.DeleteAccessSpec }) == null) return false;
            g_access_spec = null;
            return true;
        }

        /// <summary>The six inputs (0/1, -1 unknown); all -1 on failure.</summary>
        public static bool getReaderConfigGpiState(ref int val1, ref int val2, ref int val3, ref int val4, ref int val5, ref int val6)
        {
            Form1.Log_WriteLine("LlrpClient.getReaderConfigGpiState()...");
            LlrpReply reply = send("getReaderConfigGpiState", new LlrpRequest { Type = RequestType.GetGpiState });
            if (reply == null)
            {
                val1 = -1; val2 = -1; val3 = -1; val4 = -1; val5 = -1; val6 = -1;
                return false;
            }
            val1 = reply.Gpi[1]; val2 = reply.Gpi[2]; val3 = reply.Gpi[3];
            val4 = reply.Gpi[4]; val5 = reply.Gpi[5]; val6 = reply.Gpi[6];
            return true;
        }

        /// <summary>Sets the six outputs; a value other than 0/1 leaves that output as it is.</summary>
        public static bool setReaderConfigGpoData(int val1, int val2, int val3, int val4, int val5, int val6)
        {
            Form1.Log_WriteLine("LlrpClient.setReaderConfigGpoData()... " + val1 + " " + val2 + " " + val3 + " " + val4 + " " + val5 + " " + val6);
            var config = new ReaderConfig { Gpo = new int[] { 0, val1, val2, val3, val4, val5, val6 } };
            return send("setReaderConfigGpoData", new LlrpRequest { Type = RequestType.SetGpo, Config = config }) != null;
        }

        // Sends one request; returns the reply, or null (logged) when it failed or nothing is connected.
        private static LlrpReply send(string name, LlrpRequest request)
        {
            LlrpReply reply = (g_connection == null) ? null : g_connection.Send(request);
            if (reply == null || !reply.Ok)
            {
                Form1.Log_WriteLine("ERROR: LlrpClient." + name + "() " + (reply == null ? "not initialized" : reply.Error));
                return null;
            }
            Form1.Log_WriteLine("SUCCESS: LlrpClient." + name + "()");
            return reply;
        }

        // One tag report, on the library's thread: what http_get does for one getlist entry.
        private static void onTagReport(TagReportData report)
        {
            try
            {
                if (Form1.g_debug == 1)
                {
                    Form1.Log_WriteLine("LlrpClient.onTagReport() Epc=" + report.Epc + " Ant=" + report.AntennaId + " Result=" + report.OpResult);
                }
                AccessSpec spec = g_access_spec;
                string data = report.OpResult.Replace("READ_SUCCESS_", "");
                if (spec != null && report.OpResult != "")
                {
                    Form1.g_accessData = data;
                    if (spec.TargetEpc != "" && report.Epc.Replace("-", "") == spec.TargetEpc && isSuccess(spec.OpType, report.OpResult))
                    {
                        Form1.g_access_1success_flg = 1;
                    }
                }

                if (Form1.g_readstatus == 1)
                {
                    Form1.Csv_WriteLine_static(report.Epc, report.AntennaId);
                    Form1.update_taglist_from_getlist(report.Epc, report.PeakRssi, 0, report.AntennaId, report.ChannelIndex, data, Form1.g_Access_0r1e2t3u4i);
                }
            }
            catch (Exception ex)
            {
                Form1.Log_WriteLine("ERROR: LlrpClient.onTagReport() " + ex.Message);
            }
        }

        private static bool isSuccess(AccessOpType op, string result)
        {
            switch (op)
            {
                case AccessOpType.Read: return result.StartsWith("READ_SUCCESS_");
                case AccessOpType.Write: return result == "WRITE_SUCCESS";
                case AccessOpType.Kill: return result == "KILL_SUCCESS";
                case AccessOpType.Lock: return result == "LOCK_SUCCESS";
            }
            return false;
        }
    }
}

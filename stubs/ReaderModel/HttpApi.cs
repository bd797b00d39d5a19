// Part of the stand-in for the UHF RFID reader (a device, not rebuilt): the reader's HTTP API
// text. A url (path and query) goes in, the reply text comes out: "{", one line per key
// "key":value, (every line ends with a comma), "}", CR LF after each line. The first key is
// response: 0 success, 1 unknown url, 2 bad parameters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ReaderStandIn
{
    public static class HttpApi
    {
        public const int Ok = 0, UnknownUrl = 1, BadParameter = 2;

        /// <summary>Reply lines after "response".</summary>
        class Reply
        {
            public readonly StringBuilder Lines = new StringBuilder();
            public void Num(string key, long value) { Lines.Append("\"" + key + "\":" + value + ",\r\n"); }
            public void Str(string key, string value) { Lines.Append("\"" + key + "\":\"" + value + "\",\r\n"); }
            public void Tags(List<TagReport> tags, bool accessData)
            {
                Num("count", tags.Count);
                for (int i = 0; i < tags.Count; i++)
                {
                    string k = "x" + (i + 1).ToString("D3", CultureInfo.InvariantCulture);
                    TagReport t = tags[i];
                    Str(k + "Epc", t.Epc);
                    Num(k + "Rssi", t.Rssi);
                    Num(k + "AntId", t.AntId);
                    Num(k + "ChanId", t.ChanId);
                    if (accessData) Str(k + "AccessData", t.AccessData ?? "");
                }
            }
        }

        /// <summary>Query parameters; every one must be used, values must parse and be in range.</summary>
        class Args
        {
            readonly Dictionary<string, string> q = new Dictionary<string, string>();
            readonly HashSet<string> used = new HashSet<string>();
            public bool Bad;

            public Args(string query)
            {
                foreach (string part in query.Split('&'))
                {
                    if (part == "") continue;
                    int eq = part.IndexOf('=');
                    string k = eq < 0 ? part : part.Substring(0, eq);
                    string v = eq < 0 ? "" : part.Substring(eq + 1);
                    q[Uri.UnescapeDataString(k)] = Uri.UnescapeDataString(v.Replace('+', ' '));
                }
            }

            string Raw(string key)
            {
                string v;
                if (!q.TryGetValue(key, out v)) return null;
                used.Add(key);
                return v;
            }

            public int Int(string key, int current, int min, int max)
            {
                string v = Raw(key);
                if (v == null) return current;
                int n;
                if (!int.TryParse(v, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out n) || n < min || n > max)
                {
                    Bad = true;
                    return current;
                }
                return n;
            }

            public uint UInt(string key, uint current)
            {
                string v = Raw(key);
                if (v == null) return current;
                uint n;
                if (!uint.TryParse(v, NumberStyles.None, CultureInfo.InvariantCulture, out n)) { Bad = true; return current; }
                return n;
            }

            public string Hex(string key, string current)
            {
                string v = Raw(key);
                if (v == null) return current;
                v = Reader.CleanHex(v);
                if (!Reader.IsHex(v)) { Bad = true; return current; }
                return v;
            }

            public string Choice(string key, string current, params string[] allowed)
            {
                string v = Raw(key);
                if (v == null) return current;
                if (Array.IndexOf(allowed, v) < 0) { Bad = true; return current; }
                return v;
            }

            public string Text(string key, string current)
            {
                string v = Raw(key);
                return v ?? current;
            }

            /// <summary>True when nothing was bad and no parameter was left unknown.</summary>
            public bool Good()
            {
                if (Bad) return false;
                foreach (string k in q.Keys)
                    if (!used.Contains(k)) return false;
                return true;
            }
        }

        public static string Process(Reader r, string url)
        {
            var reply = new Reply();
            int code = Dispatch(r, url ?? "", reply);
            var sb = new StringBuilder();
            sb.Append("{\r\n");
            sb.Append("\"response\":" + code + ",\r\n");
            if (code == Ok) sb.Append(reply.Lines.ToString());
            sb.Append("}\r\n");
            return sb.ToString();
        }

        static int Dispatch(Reader r, string url, Reply reply)
        {
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                int slash = url.IndexOf('/', url.IndexOf("//") + 2);
                url = slash < 0 ? "/" : url.Substring(slash);
            }
            int qm = url.IndexOf('?');
            string path = (qm < 0 ? url : url.Substring(0, qm)).TrimEnd('/');
            var a = new Args(qm < 0 ? "" : url.Substring(qm + 1));
            string[] seg = path.Split('/');

            // /reader/antenna/{1-6}/008setconfig
            if (seg.Length == 5 && seg[1] == "reader" && seg[2] == "antenna" && seg[4] == "008setconfig")
            {
                int port;
                if (!int.TryParse(seg[3], NumberStyles.None, CultureInfo.InvariantCulture, out port) || port < 1 || port > Reader.PortCount)
                    return UnknownUrl;
                return SetAntenna(r, port, a);
            }
            // /reader/antenna/common/filter/{1-3}/010setconfig
            if (seg.Length == 7 && path.StartsWith("/reader/antenna/common/filter/") && seg[6] == "010setconfig")
            {
                int ch;
                if (!int.TryParse(seg[5], NumberStyles.None, CultureInfo.InvariantCulture, out ch) || ch < 1 || ch > 3)
                    return UnknownUrl;
                return SetFilter(r, ch, a);
            }

            switch (path)
            {
                case "/reader/module/003status":
                    if (!a.Good()) return BadParameter;
                    reply.Str("model_name", r.ModelName);
                    reply.Str("model_type", r.ModelType);
                    reply.Num("max_port_num", r.MaxPortNum);
                    reply.Num("min_powerlevel", r.MinPowerLevel);
                    reply.Num("max_powerlevel", r.MaxPowerLevel);
                    return Ok;
                case "/reader/module/004reset":
                    if (!a.Good()) return BadParameter;
                    r.Reset();
                    return Ok;
                case "/reader/module/061getgpi":
                    if (!a.Good()) return BadParameter;
                    for (int i = 1; i <= 6; i++) reply.Num("gpi" + i, r.Gpi[i]);
                    return Ok;
                case "/reader/module/062setgpo":
                    {
                        var gpo = new int[7];
                        for (int i = 1; i <= 6; i++) gpo[i] = a.Int("gpo" + i, r.Gpo[i], 0, 1);
                        if (!a.Good()) return BadParameter;
                        for (int i = 1; i <= 6; i++) r.Gpo[i] = gpo[i];
                        return Ok;
                    }
                case "/reader/module/085setoemdata":
                    {
                        string addr = a.Text("address", r.OemAddress), data = a.Text("data", r.OemData), secret = a.Text("secret", r.OemSecret);
                        if (!a.Good()) return BadParameter;
                        r.OemAddress = addr; r.OemData = data; r.OemSecret = secret;
                        return Ok;
                    }
                case "/reader/module/099serial_close":
                    if (!a.Good()) return BadParameter;
                    return Ok;
                case "/reader/antenna/common/006setconfig":
                    {
                        int session = a.Int("session", r.Session, 0, 3);
                        int population = a.Int("population", r.Population, 0, 65535);
                        int channel = a.Int("channelindex", r.ChannelIndex, 0, r.ChannelCount);
                        int mode = a.Int("modeindex", r.ModeIndex, 0, 255);
                        int auto = a.Int("auto_dwelltime", r.AutoDwellTime, 0, 1);
                        if (!a.Good()) return BadParameter;
                        r.SetCommon(session, population, channel, mode);
                        r.AutoDwellTime = auto;
                        return Ok;
                    }
                case "/reader/inventory/012setconfig":
                    {
                        int timer = a.Int("stop_timer", r.StopTimer, 0, int.MaxValue);
                        int counter = a.Int("stop_counter", r.StopCounter, 0, int.MaxValue);
                        int chanid = a.Int("get_chanid_flg", r.GetChanIdFlg, 0, 1);
                        int sleep = a.Int("sleep_rate", r.SleepRate, 0, int.MaxValue);
                        int psave = a.Int("psave_timer", r.PsaveTimer, 0, int.MaxValue);
                        int trigger = a.Int("trigger", r.Trigger, 0, 255);
                        if (!a.Good()) return BadParameter;
                        r.StopTimer = timer; r.StopCounter = counter; r.GetChanIdFlg = chanid;
                        r.SleepRate = sleep; r.PsaveTimer = psave; r.Trigger = trigger;
                        return Ok;
                    }
                case "/reader/inventory/013start":
                    {
                        int cont = a.Int("continue", 0, 0, 1);
                        if (!a.Good()) return BadParameter;
                        if (cont == 0 || !r.RunStarted) r.RestartRunClock();
                        r.Pending = null;
                        r.Running = true;
                        r.Status = "reading";
                        return Ok;
                    }
                case "/reader/inventory/014getlist":
                case "/reader/access/read/024getlist":
                    if (!a.Good()) return BadParameter;
                    GetList(r, reply);
                    return Ok;
                case "/reader/inventory/015status":
                    if (!a.Good()) return BadParameter;
                    r.CheckStopTimer();
                    reply.Str("message", StatusText(r));
                    reply.Num("readtime_sec", r.ReadTimeSec);
                    return Ok;
                case "/reader/inventory/016stop":
                    if (!a.Good()) return BadParameter;
                    r.EndRun("stopped");
                    r.Pending = null;
                    return Ok;
                case "/reader/inventory/017start_1time":
                    return OneShot(r, a, reply, new AccessOp());
                case "/reader/access/read/022setconfig":
                    {
                        int bank = a.Int("r_memorybank", r.ReadBank, 0, 3);
                        int start = a.Int("r_start_word", r.ReadStartWord, 0, 65535);
                        int len = a.Int("r_readlen_word", r.ReadLenWord, 0, 65535);
                        uint pw = a.UInt("r_access_password", r.ReadAccessPassword);
                        if (!a.Good()) return BadParameter;
                        r.ReadBank = bank; r.ReadStartWord = start; r.ReadLenWord = len; r.ReadAccessPassword = pw;
                        return Ok;
                    }
                case "/reader/access/read/027start_1time":
                    {
                        var op = new AccessOp();
                        op.Op = 2; op.Bank = r.ReadBank; op.StartWord = r.ReadStartWord; op.Words = r.ReadLenWord;
                        op.AccessPassword = r.ReadAccessPassword;
                        return OneShot(r, a, reply, op);
                    }
                case "/reader/access/write/032setconfig":
                    {
                        int bank = a.Int("w_memorybank", r.WriteBank, 0, 3);
                        int start = a.Int("w_start_word", r.WriteStartWord, 0, 65535);
                        string data = a.Hex("w_writedata", r.WriteData);
                        int len = a.Int("w_writelen_word", r.WriteLenWord, 1, 65535);
                        uint pw = a.UInt("w_access_password", r.WriteAccessPassword);
                        if (!a.Good() || data.Length < len * 4) return BadParameter;
                        r.WriteBank = bank; r.WriteStartWord = start; r.WriteData = data; r.WriteLenWord = len; r.WriteAccessPassword = pw;
                        return Ok;
                    }
                case "/reader/access/write/037start_1time":
                    {
                        if (!a.Good()) return BadParameter;
                        if (r.WriteLenWord < 1 || r.WriteData.Length < r.WriteLenWord * 4) return BadParameter;
                        var op = new AccessOp();
                        op.Op = 3; op.Bank = r.WriteBank; op.StartWord = r.WriteStartWord; op.Words = r.WriteLenWord;
                        op.Data = r.WriteData; op.AccessPassword = r.WriteAccessPassword;
                        reply.Tags(r.Round(op), true);
                        return Ok;
                    }
                case "/reader/access/kill/042setconfig":
                    {
                        uint kill = a.UInt("k_kill_password", r.KillKillPassword);
                        uint access = a.UInt("k_access_password", r.KillAccessPassword);
                        if (!a.Good()) return BadParameter;
                        r.KillKillPassword = kill; r.KillAccessPassword = access;
                        return Ok;
                    }
                case "/reader/access/kill/047start_1time":
                    {
                        if (!a.Good()) return BadParameter;
                        var op = new AccessOp();
                        op.Op = 4; op.KillPassword = r.KillKillPassword; op.AccessPassword = r.KillAccessPassword;
                        reply.Tags(r.Round(op), true);
                        return Ok;
                    }
                case "/reader/access/lock/052setconfig":
                    {
                        string[] names = { "l_memory_kill", "l_memory_access", "l_memory_epc", "l_memory_tid", "l_memory_user" };
                        var actions = new string[5];
                        for (int i = 0; i < 5; i++)
                            actions[i] = a.Choice(names[i], r.LockActions[i], TagMemory.NoChange, TagMemory.Unlock, TagMemory.Lock, TagMemory.PermaUnlock, TagMemory.PermaLock);
                        uint pw = a.UInt("l_access_password", r.LockAccessPassword);
                        if (!a.Good()) return BadParameter;
                        Array.Copy(actions, r.LockActions, 5);
                        r.LockAccessPassword = pw;
                        return Ok;
                    }
                case "/reader/access/lock/057start_1time":
                    {
                        if (!a.Good()) return BadParameter;
                        var op = new AccessOp();
                        op.Op = 5; op.LockActions = (string[])r.LockActions.Clone(); op.AccessPassword = r.LockAccessPassword;
                        reply.Tags(r.Round(op), true);
                        return Ok;
                    }
            }
            return UnknownUrl;
        }

        static int SetAntenna(Reader r, int port, Args a)
        {
            AntennaPort p = r.Antennas[port];
            int status = a.Int("antennastatus", p.AntennaStatus, 0, 1);
            int power = a.Int("powerlevel", p.PowerLevel, r.MinPowerLevel, r.MaxPowerLevel);
            int dwell = a.Int("dwelltime", p.DwellTime, 0, 65535);
            int sens = a.Int("sensibility", p.Sensibility, -128, 0);
            if (!a.Good()) return BadParameter;
            r.SetAntenna(port, status == 1, power);
            p.DwellTime = dwell;
            p.Sensibility = sens;
            return Ok;
        }

        static int SetFilter(Reader r, int ch, Args a)
        {
            TagFilter f = r.Filters[ch];
            int status = a.Int("filterstatus", f.FilterStatus, 0, 1);
            int bank = a.Int("f_memorybank", f.MemoryBank, 0, 3);
            int start = a.Int("f_start_bit", f.StartBit, 0, 65535);
            string mask = a.Hex("f_mask", f.Mask);
            int len = a.Int("f_masklen_bit", f.MaskLenBits, 0, 65535);
            if (!a.Good()) return BadParameter;
            if (status == 1 && mask.Length * 4 < len) return BadParameter;
            r.SetFilter(ch, status == 1, bank, start, mask, len);
            return Ok;
        }

        static string StatusText(Reader r)
        {
            if (r.Pending != null) return r.PendingStatus;
            return r.Running ? "reading" : r.Status;
        }

        /// <summary>014getlist / 024getlist: a one-shot round's tags if one waits, else one round of
        /// the running inventory, else nothing.</summary>
        static void GetList(Reader r, Reply reply)
        {
            List<TagReport> tags;
            string status;
            if (r.Pending != null)
            {
                tags = r.Pending;
                status = r.PendingStatus;
                r.Pending = null;
            }
            else
            {
                r.CheckStopTimer();
                tags = new List<TagReport>();
                if (r.Running)
                {
                    tags = r.Round(new AccessOp());
                    r.RunRounds++;
                    if (r.StopCounter > 0 && r.RunRounds >= r.StopCounter) r.EndRun("stopped_by_stop_counter");
                }
                status = StatusText(r);
            }
            reply.Str("status", status);
            reply.Tags(tags, true);
        }

        /// <summary>017/027 start_1time: one round now (unless the stop timer or counter is used up);
        /// async=0 answers its tags, async=1 keeps them for the next getlist.</summary>
        static int OneShot(Reader r, Args a, Reply reply, AccessOp op)
        {
            int async = a.Int("async", 0, 0, 1);
            int cont = a.Int("continue", 0, 0, 1);
            if (!a.Good()) return BadParameter;
            r.Running = false;
            if (cont == 0 || !r.RunStarted) r.RestartRunClock();
            List<TagReport> tags = new List<TagReport>();
            string status;
            if (r.StopTimer > 0 && (DateTime.Now - r.RunStart).TotalSeconds >= r.StopTimer)
                status = "stopped_by_stop_timer";
            else if (r.StopCounter > 0 && r.RunRounds >= r.StopCounter)
                status = "stopped_by_stop_counter";
            else
            {
                tags = r.Round(op);
                r.RunRounds++;
                status = (r.StopCounter > 0 && r.RunRounds >= r.StopCounter) ? "stopped_by_stop_counter" : "stopped";
            }
            r.RunEnd = DateTime.Now;
            r.Status = status;
            if (async == 1)
            {
                r.Pending = tags;
                r.PendingStatus = status;
            }
            else
            {
                r.Pending = null;
                reply.Tags(tags, true);
            }
            return Ok;
        }
    }
}

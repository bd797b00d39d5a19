// Stand-in for the UHF RFID reader/writer itself (a device, not rebuilt): a tag model loaded from
// a text file, with the reader's settings, its inventory run and the tag accesses (read, write,
// lock, kill). It answers the reader's HTTP API text (Process) and offers the typed operations
// the LLRP stand-in needs (SetCommon, SetAntenna, SetFilter, Round).
using System;
using System.Collections.Generic;
using System.IO;

namespace ReaderStandIn
{
    /// <summary>One tag's answer in a round.</summary>
    public class TagReport
    {
        public string Epc;          // hex grouped by hyphens every four digits, e.g. 3000-1234-...
        public int Rssi;
        public int AntId;
        public int ChanId;
        public string AccessData = ""; // "" for plain inventory; READ_SUCCESS_<hex>, WRITE_SUCCESS, ... or an error text
    }

    /// <summary>What a round does to each tag that answers.</summary>
    public class AccessOp
    {
        public int Op;              // 0 inventory only, 2 read, 3 write, 4 kill, 5 lock
        public int Bank;            // read/write: 0 reserved, 1 EPC, 2 TID, 3 user; lock: 0 kill pw, 1 access pw, 2 EPC, 3 TID, 4 user
        public int StartWord;
        public int Words;           // read: 0 = to the end of the bank; write: 0 = Data.Length / 4
        public string Data = "";    // write data, hex
        public uint AccessPassword;
        public uint KillPassword;
        public string LockAction = "no_change"; // unlock, lock, perma_unlock, perma_lock
        public string TargetEpc = ""; // hex without hyphens; "" = every tag that answers
        /// <summary>Lock only: one action per lock target (kill pw, access pw, EPC, TID, user).
        /// When null, Bank and LockAction name the single target.</summary>
        public string[] LockActions;
    }

    public class Tag
    {
        public string Epc = "";     // hex, no hyphens
        public string Tid = "";
        public string User = "";
        public string KillPassword = "00000000";
        public string AccessPassword = "00000000";
        public int Antenna;
        public int Rssi;
        public int MinPower;        // tenths of dBm
        public bool Killed;
        public string[] Locks = { "unlock", "unlock", "unlock", "unlock", "unlock" }; // kill pw, access pw, EPC, TID, user
        /// <summary>EPC bank words written after the EPC (beyond the PC's length), hex.</summary>
        public string EpcTail = "";
    }

    /// <summary>Settings of one antenna port (008setconfig).</summary>
    public class AntennaPort
    {
        public int AntennaStatus;   // 1 enabled
        public int PowerLevel;      // tenths of dBm
        public int DwellTime;       // ms
        public int Sensibility;     // dBm: tags weaker than this are not reported
    }

    /// <summary>One select filter channel (010setconfig).</summary>
    public class TagFilter
    {
        public int FilterStatus;    // 1 enabled
        public int MemoryBank;
        public int StartBit;
        public string Mask = "";    // hex
        public int MaskLenBits;
    }

    public class Reader
    {
        public string ModelName = "STANDIN";
        public string ModelType = "specified_low_power_radio_station";
        public int MaxPortNum = 4;
        public int MinPowerLevel = 100;
        public int MaxPowerLevel = 240;
        public List<Tag> Tags = new List<Tag>();
        public int[] Gpi = new int[7];   // index 1..6
        public int[] Gpo = new int[7];   // index 1..6

        public const int PortCount = 6;
        public const int EpcAreaWords = 16;  // EPC bank capacity after CRC and PC (256 bits)
        public const int TidWords = 6;       // 12 bytes
        public const int UserWords = 32;     // 64 bytes

        // Settings (every value sent is kept here; Reset puts them back to the defaults)
        public int Session, Population, ChannelIndex, ModeIndex, AutoDwellTime;
        public AntennaPort[] Antennas = new AntennaPort[PortCount + 1];  // index 1..6
        public TagFilter[] Filters = new TagFilter[4];                  // index 1..3
        public int StopTimer, StopCounter, GetChanIdFlg, SleepRate, PsaveTimer, Trigger;
        public int ReadBank, ReadStartWord, ReadLenWord;
        public uint ReadAccessPassword;
        public int WriteBank, WriteStartWord, WriteLenWord;
        public string WriteData = "";
        public uint WriteAccessPassword;
        public string[] LockActions = new string[5];   // kill pw, access pw, EPC, TID, user
        public uint LockAccessPassword;
        public uint KillKillPassword, KillAccessPassword;
        public string OemAddress = "", OemData = "", OemSecret = "";

        // Inventory run
        public bool Running;
        public string Status = "stopped";     // status text while not running
        public DateTime RunStart, RunEnd;
        public bool RunStarted;
        public int RunRounds;                 // rounds since the run's start (stop_counter)
        public int TotalRounds;               // every round done, for tests
        public int ResetCount;
        public List<TagReport> Pending;       // a one-shot round's tags waiting for the next getlist
        public string PendingStatus = "";

        private int hop;
        private readonly object sync = new object();

        private static readonly Dictionary<string, Reader> shared = new Dictionary<string, Reader>(StringComparer.OrdinalIgnoreCase);
        private static readonly object sharedLock = new object();

        public Reader()
        {
            for (int i = 1; i <= PortCount; i++) Antennas[i] = new AntennaPort();
            for (int i = 1; i <= 3; i++) Filters[i] = new TagFilter();
            Reset();
        }

        /// <summary>One shared reader per key (serial port name, LLRP address); its tags come from
        /// the file named by READER_TAGS, else tags.txt beside the program.</summary>
        public static Reader Get(string key)
        {
            if (key == null) key = "";
            lock (sharedLock)
            {
                Reader r;
                if (!shared.TryGetValue(key, out r))
                {
                    string file = DefaultTagFile();
                    r = File.Exists(file) ? Load(file) : new Reader();
                    shared[key] = r;
                }
                return r;
            }
        }

        public static string DefaultTagFile()
        {
            string env = Environment.GetEnvironmentVariable("READER_TAGS");
            if (!string.IsNullOrEmpty(env)) return env;
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tags.txt");
        }

        /// <summary>Tag file: EPC, TID, user memory, kill password, access password, antenna port,
        /// RSSI, lowest power (tenths of dBm); '#' lines are comments, hex may hold hyphens.</summary>
        public static Reader Load(string tagFile)
        {
            var r = new Reader();
            int lineNo = 0;
            foreach (string raw in File.ReadAllLines(tagFile))
            {
                lineNo++;
                string line = raw.Trim();
                if (line == "" || line.StartsWith("#")) continue;
                string[] f = line.Split(',');
                var t = new Tag();
                t.Epc = HexField(f, 0, "");
                if (t.Epc == "" || !IsHex(t.Epc)) throw new FormatException(tagFile + ":" + lineNo + ": bad EPC");
                while (t.Epc.Length % 4 != 0) t.Epc += "0";
                t.Tid = Pad(HexField(f, 1, ""), TidWords * 4);
                t.User = Pad(HexField(f, 2, ""), UserWords * 4);
                t.KillPassword = Pad(HexField(f, 3, "00000000"), 8);
                t.AccessPassword = Pad(HexField(f, 4, "00000000"), 8);
                if (!IsHex(t.Tid) || !IsHex(t.User) || !IsHex(t.KillPassword) || !IsHex(t.AccessPassword))
                    throw new FormatException(tagFile + ":" + lineNo + ": bad hex");
                t.Antenna = int.Parse(Field(f, 5, "1"));
                t.Rssi = int.Parse(Field(f, 6, "-50"));
                t.MinPower = int.Parse(Field(f, 7, "100"));
                r.Tags.Add(t);
            }
            return r;
        }

        private static string Field(string[] f, int i, string def)
        {
            if (i >= f.Length || f[i].Trim() == "") return def;
            return f[i].Trim();
        }

        private static string HexField(string[] f, int i, string def)
        {
            string s = CleanHex(Field(f, i, def)).Replace(" ", "");
            return s == "" ? def : s;
        }

        private static string Pad(string hex, int len)
        {
            if (hex.Length > len) return hex.Substring(0, len);
            return hex.PadRight(len, '0');
        }

        public static bool IsHex(string s)
        {
            foreach (char c in s)
                if (!Uri.IsHexDigit(c)) return false;
            return true;
        }

        /// <summary>Hex without hyphens, upper case.</summary>
        public static string CleanHex(string s)
        {
            return (s ?? "").Replace("-", "").Trim().ToUpperInvariant();
        }

        /// <summary>Hex grouped by hyphens every four digits, upper case.</summary>
        public static string FormatEpc(string hex)
        {
            hex = CleanHex(hex);
            var parts = new List<string>();
            for (int i = 0; i < hex.Length; i += 4)
                parts.Add(hex.Substring(i, Math.Min(4, hex.Length - i)));
            return string.Join("-", parts.ToArray());
        }

        /// <summary>Number of channels the model hops over (channelindex 0).</summary>
        public int ChannelCount
        {
            get
            {
                if (ModelType.StartsWith("specified")) return 13;
                if (ModelType.StartsWith("registered")) return 6;
                return 4;
            }
        }

        /// <summary>Answers one HTTP API url (path and query) with the reply text.</summary>
        public string Process(string url)
        {
            lock (sync)
            {
                return HttpApi.Process(this, url);
            }
        }

        /// <summary>Puts every setting back to its default and stops the run; the tags stay.</summary>
        public void Reset()
        {
            lock (sync)
            {
                Session = 0; Population = 32; ChannelIndex = 0; ModeIndex = 0; AutoDwellTime = 1;
                for (int i = 1; i <= PortCount; i++)
                {
                    Antennas[i].AntennaStatus = (i == 1) ? 1 : 0;
                    Antennas[i].PowerLevel = MaxPowerLevel;
                    Antennas[i].DwellTime = 0;
                    Antennas[i].Sensibility = -99;
                }
                for (int i = 1; i <= 3; i++)
                {
                    Filters[i].FilterStatus = 0; Filters[i].MemoryBank = 1; Filters[i].StartBit = 32;
                    Filters[i].Mask = ""; Filters[i].MaskLenBits = 0;
                }
                StopTimer = 0; StopCounter = 0; GetChanIdFlg = 1; SleepRate = 0; PsaveTimer = 0; Trigger = 0;
                ReadBank = 1; ReadStartWord = 0; ReadLenWord = 0; ReadAccessPassword = 0;
                WriteBank = 3; WriteStartWord = 0; WriteLenWord = 0; WriteData = ""; WriteAccessPassword = 0;
                for (int i = 0; i < 5; i++) LockActions[i] = "no_change";
                LockAccessPassword = 0;
                KillKillPassword = 0; KillAccessPassword = 0;
                for (int i = 1; i <= 6; i++) Gpo[i] = 0;
                Running = false; Status = "stopped"; RunStarted = false; RunRounds = 0;
                Pending = null; PendingStatus = "";
                ResetCount++;
            }
        }

        public void SetCommon(int session, int population, int channelIndex, int modeIndex)
        {
            lock (sync)
            {
                Session = session; Population = population; ChannelIndex = channelIndex; ModeIndex = modeIndex;
            }
        }

        public void SetAntenna(int port, bool enabled, int powerTenthDbm)
        {
            if (port < 1 || port > PortCount) throw new ArgumentOutOfRangeException("port");
            lock (sync)
            {
                Antennas[port].AntennaStatus = enabled ? 1 : 0;
                Antennas[port].PowerLevel = powerTenthDbm;
            }
        }

        public void SetFilter(int channel, bool enabled, int bank, int startBit, string maskHex, int maskLenBits)
        {
            if (channel < 1 || channel > 3) throw new ArgumentOutOfRangeException("channel");
            lock (sync)
            {
                Filters[channel].FilterStatus = enabled ? 1 : 0;
                Filters[channel].MemoryBank = bank;
                Filters[channel].StartBit = startBit;
                Filters[channel].Mask = CleanHex(maskHex);
                Filters[channel].MaskLenBits = maskLenBits;
            }
        }

        /// <summary>One inventory round on the enabled antennas; op is done on each tag that answers.
        /// With a TargetEpc, the other tags that answer are reported with AccessData "".</summary>
        public List<TagReport> Round(AccessOp op)
        {
            lock (sync)
            {
                int chan = ChannelIndex;
                if (chan == 0)
                {
                    hop = hop % ChannelCount + 1;
                    chan = hop;
                }
                var list = new List<TagReport>();
                foreach (Tag t in Tags)
                {
                    if (!Answers(t)) continue;
                    var rep = new TagReport();
                    rep.Epc = FormatEpc(t.Epc);
                    rep.Rssi = t.Rssi;
                    rep.AntId = t.Antenna;
                    rep.ChanId = (GetChanIdFlg == 0) ? 0 : chan;
                    if (op != null && op.Op != 0 && (CleanHex(op.TargetEpc) == "" || CleanHex(op.TargetEpc) == CleanHex(t.Epc)))
                        rep.AccessData = TagMemory.Access(t, op);
                    list.Add(rep);
                }
                TotalRounds++;
                return list;
            }
        }

        /// <summary>Whether a tag answers a round with the present settings.</summary>
        public bool Answers(Tag t)
        {
            if (t.Killed) return false;
            int p = t.Antenna;
            if (p < 1 || p > MaxPortNum || p > PortCount) return false;
            AntennaPort a = Antennas[p];
            if (a.AntennaStatus != 1) return false;
            if (a.PowerLevel < t.MinPower) return false;
            if (t.Rssi < a.Sensibility) return false;
            for (int i = 1; i <= 3; i++)
            {
                TagFilter f = Filters[i];
                if (f.FilterStatus == 1 && !TagMemory.Matches(t, f)) return false;
            }
            return true;
        }

        public Tag Find(string epc)
        {
            string e = CleanHex(epc);
            lock (sync)
            {
                foreach (Tag t in Tags)
                    if (CleanHex(t.Epc) == e) return t;
            }
            return null;
        }

        // ---- inventory run (used by the HTTP API) ----

        /// <summary>Ends the run when its stop timer has passed.</summary>
        public void CheckStopTimer()
        {
            if (Running && StopTimer > 0 && (DateTime.Now - RunStart).TotalSeconds >= StopTimer)
                EndRun("stopped_by_stop_timer");
        }

        public void EndRun(string status)
        {
            if (Running || !RunStarted) RunEnd = DateTime.Now;
            Running = false;
            Status = status;
        }

        public void RestartRunClock()
        {
            RunStart = DateTime.Now;
            RunEnd = RunStart;
            RunRounds = 0;
            RunStarted = true;
        }

        /// <summary>Seconds since the run started (frozen when it ended).</summary>
        public int ReadTimeSec
        {
            get
            {
                if (!RunStarted) return 0;
                return (int)((Running ? DateTime.Now : RunEnd) - RunStart).TotalSeconds;
            }
        }
    }
}

// Stand-in for the reader maker's LLRP client library, which is not available here. It keeps the
// library's four namespaces and holds only what Example's LlrpClient uses. Nothing goes over the
// network: opening host:port attaches to the in-process tag model ReaderStandIn.Reader.Get("host:port"),
// each request is answered from that model, and a started ROSpec runs inventory rounds on the
// library's own thread (one every ~70 ms, with the enabled AccessSpec's operation) and raises each
// tag report through LlrpConnection.TagReported until it is stopped or deleted.
using System;
using System.Collections.Generic;
using System.Threading;
using LLRP.DataTypes;
using LLRP.Fujitsu.Commands;
using LLRP.Fujitsu.Messages;
using ReaderStandIn;

namespace LLRP.DataTypes
{
    /// <summary>Reader operation spec: inventory on the listed antennas while it is started.</summary>
    public class RoSpec
    {
        public List<int> AntennaIds = new List<int>();
    }

    /// <summary>The operation of an AccessSpec (numbered as the reader's access operations).</summary>
    public enum AccessOpType { Read = 2, Write = 3, Kill = 4, Lock = 5 }

    /// <summary>Lock privilege codes of a lock operation.</summary>
    public enum LockPrivilege { Lock = 0, PermaUnlock = 1, PermaLock = 2, Unlock = 3 }

    /// <summary>One access operation done on the tags that answer while a ROSpec runs.</summary>
    public class AccessSpec
    {
        public AccessOpType OpType;
        public int Bank;              // read/write: 0 reserved, 1 EPC, 2 TID, 3 user; lock: 0 kill pw, 1 access pw, 2 EPC, 3 TID, 4 user
        public int StartWord;
        public int Words;
        public string Data = "";      // write data, hex
        public uint AccessPassword;
        public uint KillPassword;
        public LockPrivilege Privilege;
        public string TargetEpc = ""; // hex without hyphens; "" = every tag that answers
        public int OperationCount;    // the spec ends after this many tag accesses; 0 = never
    }

    /// <summary>One tag's answer in an inventory round.</summary>
    public class TagReportData
    {
        public string Epc = "";       // hex with a hyphen every four digits
        public int PeakRssi;
        public int AntennaId;
        public int ChannelIndex;
        public string OpResult = "";  // "" without access, else READ_SUCCESS_<hex>, WRITE_SUCCESS, KILL_SUCCESS, LOCK_SUCCESS or an error text
    }
}

namespace LLRP.Fujitsu.Commands
{
    /// <summary>Reader settings carried by the set-config requests.</summary>
    public class ReaderConfig
    {
        public int Session;           // common settings
        public int Population;
        public int ModeIndex;
        public int ChannelIndex;      // common and antenna settings
        public int PowerLevel;        // tenths of dBm; common: every antenna
        public int AntennaId;         // antenna settings: 1..max port
        public bool FilterEnabled;    // EPC filter
        public string FilterEpc = ""; // hex, matched from the start of the EPC
        public int[] Gpo = new int[7];// outputs 1..6; a value other than 0/1 leaves that output as it is
    }
}

namespace LLRP.Fujitsu.Messages
{
    public enum RequestType
    {
        GetCapabilities, FactoryReset, SetCommonConfig, SetAntennaConfig, SetEpcFilter,
        EnableGpi, GetGpiState, SetGpo,
        AddRoSpec, DeleteRoSpec, EnableRoSpec, StartRoSpec, StopRoSpec,
        AddAccessSpec, EnableAccessSpec, DeleteAccessSpec
    }

    public class LlrpRequest
    {
        public RequestType Type;
        public ReaderConfig Config;   // the set-config requests
        public RoSpec RoSpec;         // AddRoSpec
        public AccessSpec AccessSpec; // AddAccessSpec
    }

    public class LlrpReply
    {
        public bool Ok;
        public string Error = "";
        public string ModelName = ""; // GetCapabilities
        public int[] Gpi = new int[7];// GetGpiState: inputs 1..6 (0/1, -1 while the inputs are not enabled)
    }
}

namespace LLRP
{
    /// <summary>A connection to one reader: requests and replies, and tag reports raised on the
    /// library's own thread. It holds at most one ROSpec and one AccessSpec.</summary>
    public class LlrpConnection
    {
        public event Action<TagReportData> TagReported;

        readonly object sync = new object();
        Reader reader;
        RoSpec roSpec;
        bool roSpecEnabled;
        Thread runner;                // the thread of the started ROSpec, null when stopped
        AccessSpec accessSpec;
        bool accessSpecEnabled;
        int accessCount;
        bool gpiEnabled;
        bool[] antennaOn = new bool[7];
        int[] power = new int[7];
        int session, population, channelIndex, modeIndex;

        public bool Open(string host, int port)
        {
            Close();
            Reader r;
            try { r = Reader.Get(host + ":" + port); }
            catch (Exception ex) { Console.Error.WriteLine("LLRP: open " + host + ":" + port + ": " + ex.Message); return false; }
            lock (sync)
            {
                reader = r;
                ClearState();
            }
            return true;
        }

        public void Close()
        {
            StopRun();
            lock (sync) { reader = null; }
        }

        public LlrpReply Send(LlrpRequest req)
        {
            if (req.Type == RequestType.StopRoSpec || req.Type == RequestType.DeleteRoSpec || req.Type == RequestType.FactoryReset)
                StopRun();
            try
            {
                lock (sync)
                {
                    if (reader == null) return Fail("not connected");
                    return Answer(req);
                }
            }
            catch (Exception ex)
            {
                return Fail(req.Type + ": " + ex.Message);
            }
        }

        LlrpReply Answer(LlrpRequest req)
        {
            var reply = new LlrpReply { Ok = true };
            var c = req.Config;
            switch (req.Type)
            {
                case RequestType.GetCapabilities:
                    reply.ModelName = reader.ModelName;
                    break;
                case RequestType.FactoryReset:
                    reader.Reset();
                    ClearState();
                    break;
                case RequestType.SetCommonConfig:
                    session = c.Session; population = c.Population; channelIndex = c.ChannelIndex; modeIndex = c.ModeIndex;
                    reader.SetCommon(session, population, channelIndex, modeIndex);
                    for (int p = 1; p <= Ports(); p++) SetPower(p, c.PowerLevel);
                    break;
                case RequestType.SetAntennaConfig:
                    if (c.AntennaId < 1 || c.AntennaId > Ports()) return Fail("no antenna " + c.AntennaId);
                    if (c.ChannelIndex != channelIndex)
                    {
                        channelIndex = c.ChannelIndex;
                        reader.SetCommon(session, population, channelIndex, modeIndex);
                    }
                    SetPower(c.AntennaId, c.PowerLevel);
                    break;
                case RequestType.SetEpcFilter:
                    reader.SetFilter(1, c.FilterEnabled, 1, 32, c.FilterEpc, c.FilterEpc.Length * 4);
                    break;
                case RequestType.EnableGpi:
                    gpiEnabled = true;
                    break;
                case RequestType.GetGpiState:
                    for (int i = 1; i <= 6; i++) reply.Gpi[i] = gpiEnabled ? reader.Gpi[i] : -1;
                    break;
                case RequestType.SetGpo:
                    for (int i = 1; i <= 6; i++)
                        if (c.Gpo[i] == 0 || c.Gpo[i] == 1) reader.Gpo[i] = c.Gpo[i];
                    break;
                case RequestType.AddRoSpec:
                    if (roSpec != null) return Fail("a ROSpec exists");
                    roSpec = req.RoSpec;
                    roSpecEnabled = false;
                    break;
                case RequestType.DeleteRoSpec:
                    roSpec = null;
                    roSpecEnabled = false;
                    break;
                case RequestType.EnableRoSpec:
                    if (roSpec == null) return Fail("no ROSpec");
                    roSpecEnabled = true;
                    break;
                case RequestType.StartRoSpec:
                    if (!roSpecEnabled) return Fail("no enabled ROSpec");
                    if (runner != null) break;
                    for (int p = 1; p <= Ports(); p++)
                    {
                        antennaOn[p] = roSpec.AntennaIds.Contains(p);
                        reader.SetAntenna(p, antennaOn[p], power[p]);
                    }
                    runner = new Thread(Run) { IsBackground = true, Name = "LLRP reports" };
                    runner.Start();
                    break;
                case RequestType.StopRoSpec:
                    break;
                case RequestType.AddAccessSpec:
                    if (accessSpec != null) return Fail("an AccessSpec exists");
                    accessSpec = req.AccessSpec;
                    accessSpecEnabled = false;
                    break;
                case RequestType.EnableAccessSpec:
                    if (accessSpec == null) return Fail("no AccessSpec");
                    accessSpecEnabled = true;
                    accessCount = 0;
                    break;
                case RequestType.DeleteAccessSpec:
                    accessSpec = null;
                    accessSpecEnabled = false;
                    break;
            }
            return reply;
        }

        static LlrpReply Fail(string error)
        {
            return new LlrpReply { Ok = false, Error = error };
        }

        int Ports()
        {
            return Math.Min(6, reader.MaxPortNum);
        }

        void SetPower(int port, int level)
        {
            power[port] = level;
            reader.SetAntenna(port, antennaOn[port], level);
        }

        void ClearState()
        {
            roSpec = null; roSpecEnabled = false;
            accessSpec = null; accessSpecEnabled = false;
            gpiEnabled = false;
            for (int p = 1; p <= 6; p++) { antennaOn[p] = false; power[p] = reader.MaxPowerLevel; }
            session = 0; population = 0; channelIndex = 0; modeIndex = 0;
        }

        void StopRun()
        {
            Thread t;
            lock (sync) { t = runner; runner = null; }
            if (t != null && t != Thread.CurrentThread) t.Join(2000);
        }

        // The started ROSpec: one round after another until runner no longer names this thread.
        void Run()
        {
            while (true)
            {
                List<TagReport> tags;
                lock (sync)
                {
                    if (runner != Thread.CurrentThread || reader == null) return;
                    try
                    {
                        bool access = accessSpec != null && accessSpecEnabled &&
                            (accessSpec.OperationCount == 0 || accessCount < accessSpec.OperationCount);
                        tags = reader.Round(ToOp(access ? accessSpec : null));
                        if (access)
                            foreach (var t in tags) if (t.AccessData != "") accessCount++;
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine("LLRP: round failed, ROSpec stopped: " + ex.Message);
                        runner = null;
                        return;
                    }
                }
                var handler = TagReported;
                if (handler != null)
                {
                    foreach (var t in tags)
                        handler(new TagReportData { Epc = t.Epc, PeakRssi = t.Rssi, AntennaId = t.AntId, ChannelIndex = t.ChanId, OpResult = t.AccessData ?? "" });
                }
                Thread.Sleep(70);
            }
        }

        static AccessOp ToOp(AccessSpec spec)
        {
            var op = new AccessOp();
            if (spec == null) return op; // plain inventory
            op.Op = (int)spec.OpType;
            op.Bank = spec.Bank;
            op.StartWord = spec.StartWord;
            op.Words = spec.Words;
            op.Data = spec.Data;
            op.AccessPassword = spec.AccessPassword;
            op.KillPassword = spec.KillPassword;
            op.TargetEpc = spec.TargetEpc;
            if (spec.OpType == AccessOpType.Lock)
            {
                switch (spec.Privilege)
                {
                    case LockPrivilege.Unlock: op.LockAction = "unlock"; break;
                    case LockPrivilege.Lock: op.LockAction = "lock"; break;
                    case LockPrivilege.PermaUnlock: op.LockAction = "perma_unlock"; break;
                    case LockPrivilege.PermaLock: op.LockAction = "perma_lock"; break;
                }
            }
            return op;
        }
    }
}

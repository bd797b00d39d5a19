// Stand-in for the serial reader DLL's class RsClassDll.RsClass (a vendor library, not rebuilt):
// a reader on a serial port (COMn) that takes the same API text as the reader's HTTP API. Here
// each port is answered in-process by that port's tag model (ReaderStandIn.Reader.Get(port)).
using ReaderStandIn;

namespace RsClassDll
{
    public class RsClass
    {
        private string port = "";

        /// <summary>Opens the port (any COMn name) and attaches this object to its reader.</summary>
        public bool InitHttpApi(string port)
        {
            if (global::RsClass.Ports.Open(port) == null) return false;
            this.port = port;
            return true;
        }

        /// <summary>Sends one API url to the reader of the open port; result gets the reply text.
        /// False (and a reply with a non-zero response) when no port is open.</summary>
        public bool ProcessHttpApi(string url, ref string result)
        {
            Reader reader = global::RsClass.Ports.Find(port);
            if (reader == null)
            {
                result = "{\r\n\"response\":9999,\r\n\"message\":\"port_not_open\",\r\n}\r\n";
                return false;
            }
            result = reader.Process(url);
            if (url != null && url.StartsWith("/reader/module/099serial_close"))
                global::RsClass.Ports.Close(port);
            return true;
        }
    }
}

namespace RsClass
{
    /// <summary>The open serial ports: port name to the reader answering on it.</summary>
    public static class Ports
    {
        private static readonly System.Collections.Generic.Dictionary<string, Reader> open =
            new System.Collections.Generic.Dictionary<string, Reader>(System.StringComparer.OrdinalIgnoreCase);

        /// <summary>True for COM1, COM2, ...</summary>
        public static bool IsPortName(string name)
        {
            if (name == null || name.Length < 4 || !name.ToUpperInvariant().StartsWith("COM")) return false;
            for (int i = 3; i < name.Length; i++)
                if (!char.IsDigit(name[i])) return false;
            return true;
        }

        /// <summary>Opens a port (again) and returns its reader; null for a name that is no port.</summary>
        public static Reader Open(string name)
        {
            if (!IsPortName(name)) return null;
            lock (open)
            {
                Reader r = Reader.Get(name);
                open[name] = r;
                return r;
            }
        }

        /// <summary>The reader of an open port, else null.</summary>
        public static Reader Find(string name)
        {
            lock (open)
            {
                Reader r;
                return name != null && open.TryGetValue(name, out r) ? r : null;
            }
        }

        public static void Close(string name)
        {
            lock (open) open.Remove(name);
        }
    }
}

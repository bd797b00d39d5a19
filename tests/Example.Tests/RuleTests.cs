/*
 * Checks rules of the running Form1 by reaching its private members through reflection: fields are
 * read and written by name, and methods are invoked through the shared AppFixture. Any test that
 * changes a static field saves the value first and restores it in a finally block, so later tests
 * in the "App" collection still see the application's own state. The covered rules are parsing
 * JSON replies, stepping through memory banks, validating the EPC filter, reading the ini file
 * with fallbacks, clamping tick spans and formatting the version string.
 */
using System;
using System.IO;
using System.Reflection;
using Example;
using Xunit;

namespace Example.Tests
{
    /// <summary>The rules the jobs rest on, called on the running Form1.</summary>
    [Collection("App")]
    public class RuleTests
    {
        /// <summary>
        /// Lets GetField and GetMethod find private and static members as well as public ones.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        readonly AppFixture app;
        public RuleTests(AppFixture app) { this.app = app; }

        /// <summary>
        /// Reads a static field of Form1; the null target works only because the field is static. A
        /// misspelt name makes GetField return null and the call throw.
        /// </summary>
        static object Static(string name) { return typeof(Form1).GetField(name, Any).GetValue(null); }
        static void Static(string name, object value) { typeof(Form1).GetField(name, Any).SetValue(null, value); }

        [Fact]
        public void JsonGetReadsEachTagOfAReplyInOrder()
        {
            string reply = "{\r\n\"response\":0,\r\n\"status\":\"reading\",\r\n\"count\":2,\r\n" +
                "\"x001Epc\":\"3000-AAAA\",\r\n\"x001Rssi\":-40,\r\n\"x001AntId\":1,\r\n" +
                "\"x002Epc\":\"3000-BBBB\",\r\n\"x002Rssi\":-51,\r\n\"x002AntId\":2,\r\n}\r\n";
            Assert.Equal("2", app.Call("json_get", reply, "count"));
            Assert.Equal("reading", app.Call("json_get", reply, "status"));
            Assert.Equal("", app.Call("json_get", reply, "message"));
            // Picks the overload that takes a ref int position. Invoke writes the updated position
            // back into args[2], so each later lookup starts after the previous match.
            MethodInfo moving = typeof(Form1).GetMethod("json_get", Any, null, new[] { typeof(string), typeof(string), typeof(int).MakeByRefType() }, null);
            object[] args = { reply, "x002Epc", 0 };
            Assert.Equal("3000-BBBB", moving.Invoke(app.Form, args));
            // After "x002Epc" was found, the position already lies past "x001Rssi".
            args[1] = "x001Rssi"; // a key before the position is not found again
            Assert.Equal("", moving.Invoke(app.Form, args));
            args[1] = "x002AntId";
            // "x002AntId" lies after the stored position, so it is still found.
            Assert.Equal("2", moving.Invoke(app.Form, args));
            // the reply a failed request is turned into has no trailing comma
            Assert.Equal("9999", app.Call("json_get", "{\r\n\"response\":\"9999\"\r\n\"message\":\"exception_occured\"\r\n}", "response"));
        }

        [Fact]
        public void MemoryReadStepsDownThroughTheBanksWithBytes()
        {
            // Static method, so it is invoked with a null target.
            MethodInfo next = typeof(Form1).GetMethod("change_g_Access_0r1e2t3u4i", Any);
            string[] sizes = { "g_usr_bytes", "g_tid_bytes", "g_rsv_bytes", "g_epc_bytes" };
            object[] saved = Array.ConvertAll(sizes, Static);
            object bank = Static("g_Access_0r1e2t3u4i");
            try
            {
                // Sets the current bank to b and returns the bank the method picks next.
                Func<int, int> from = b => { Static("g_Access_0r1e2t3u4i", b); return (int)next.Invoke(null, null); };
                Array.ForEach(sizes, n => Static(n, 4));
                // With 4 bytes in every bank, the bank steps down by one each call, and 0 wraps
                // around to 3.
                Assert.Equal(new[] { 3, 2, 1, 0, 3 }, new[] { from(4), from(3), from(2), from(1), from(0) });
                Static("g_tid_bytes", 0); Static("g_epc_bytes", 0); // user memory and passwords only
                // From 3, banks 2 and 1 are skipped because they have no bytes, giving 0; from 0
                // it wraps to 3.
                Assert.Equal(new[] { 0, 3 }, new[] { from(3), from(0) });
                Array.ForEach(sizes, n => Static(n, 0));
                // When no bank has bytes, the method returns 4.
                Assert.Equal(4, from(2));
            }
            finally
            {
                for (int i = 0; i < sizes.Length; i++) Static(sizes[i], saved[i]);
                Static("g_Access_0r1e2t3u4i", bank);
            }
        }

        [Fact]
        public void EpcFilterMustBeWholeHexBytes()
        {
            object text = Static("g_epc_filter_string"), flag = Static("g_epc_filter_flg");
            try
            {
                Assert.True((bool)app.Call("check_epc_filter_string", "3000-12 34"));
                // Dashes and spaces are dropped and the flag turns on.
                Assert.Equal(new object[] { "30001234", 1 }, new[] { Static("g_epc_filter_string"), Static("g_epc_filter_flg") });
                // Empty input is valid and turns the filter off.
                Assert.True((bool)app.Call("check_epc_filter_string", ""));
                Assert.Equal(new object[] { "", 0 }, new[] { Static("g_epc_filter_string"), Static("g_epc_filter_flg") });
                // The three inputs are an odd digit count, a non-hex digit and a string that is
                // too long.
                foreach (string bad in new[] { "300", "30G0", new string('A', 26) })
                {
                    // The flag is set beforehand so the test proves the failed check cleared it.
                    Static("g_epc_filter_flg", 1);
                    Assert.False((bool)app.Call("check_epc_filter_string", bad));
                    Assert.Equal(0, Static("g_epc_filter_flg"));
                }
            }
            finally { Static("g_epc_filter_string", text); Static("g_epc_filter_flg", flag); }
        }

        [Fact]
        public void ReadIniFallsBackToTheDefaultAndWritesIt()
        {
            // Adds a TEST section to the fixture's ini file.
            File.AppendAllText(app.IniPath, "\n[TEST]\nok=150\nhigh=301\nword=abc\nread_mode=4\n");
            // The arguments are section, key, minimum, maximum and default. 301 is above the
            // maximum of 300, so the next call falls back to 200.
            Assert.Equal(150, app.Call("read_ini", "TEST", "ok", 0, 300, 200));
            Assert.Equal(200, app.Call("read_ini", "TEST", "high", 0, 300, 200));
            Assert.Equal(7, app.Call("read_ini", "TEST", "word", 0, 300, 7));
            Assert.Equal(9, app.Call("read_ini", "TEST", "missing", 0, 300, 9));
            Assert.Equal(0, app.Call("read_ini", "TEST", "read_mode", 0, 1000, 0)); // only 0-3, 5 and 1000 are modes
            string ini = File.ReadAllText(app.IniPath);
            // Each fallback value is written back to the file.
            foreach (string kv in new[] { "ok=150", "high=200", "word=7", "missing=9", "read_mode=0" }) Assert.Contains(kv, ini);
        }

        [Fact]
        public void CalcTickSpanClampsIntoInt()
        {
            // The second tick is subtracted from the first.
            Assert.Equal(3000, Form1.CalcTickSpan(5000, 2000));
            Assert.Equal(-3000, Form1.CalcTickSpan(2000, 5000));
            // 2^32 does not fit in an int, so it is clamped to int.MaxValue.
            Assert.Equal(int.MaxValue, Form1.CalcTickSpan(0x100000000L, 0));
            Assert.Equal(int.MinValue, Form1.CalcTickSpan(0, 0x100000000L));
        }

        [Fact]
        public void VersionBecomesReleaseAndDate()
        {
            object version = Static("g_VERSION");
            try
            {
                string[][] cases = { new[] { "103.2024.615.7", " ver.1.03 24/06/15 (build 7)" }, new[] { "5.24.1231.12", " ver.0.05 24/12/31 (build 12)" },
                    new[] { "1.0.0.0", "1.0.0.0" } };
                foreach (string[] c in cases)
                {
                    Static("g_VERSION", c[0]);
                    app.Call("change_g_VERSION_to_datetime");
                    Assert.Equal(c[1], Static("g_VERSION"));
                }
            }
            finally { Static("g_VERSION", version); }
        }
    }
}

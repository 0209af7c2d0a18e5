using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace TG_Hat.Tests {
    public class ServiceTests {
        const string RegKey = @"SOFTWARE\WOW6432Node\Thermoguard";

        static void Invoke(object o, string method, params object[] args) {
            o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>The service as Program.Main builds it, started as mono-service starts it.</summary>
        static Service StartService() {
            var gs = new GSThat(string.Empty);
            gs.initLogging();
            var svc = new Service(gs);
            Assert.Equal(GSThat.cSvcName, svc.ServiceName);
            Invoke(svc, "OnStart", new object[] { new string[0] });
            return svc;
        }

        /// <summary>The main program's end of a poll: LastPollTerminatedAt rises.</summary>
        static void PollTerminated() {
            string cur = LANROREX.GetRegKey(Registry.LocalMachine, RegKey, "LastPollTerminatedAt");
            DateTime at = DateTime.Now;
            DateTime last;
            if (DateTime.TryParseExact(cur, LANROREX.myDTformatForSort, null, System.Globalization.DateTimeStyles.None, out last) && last >= at) at = last.AddSeconds(1);
            LANROREX.SetRegKey(Registry.LocalMachine, RegKey, "LastPollTerminatedAt", at.ToString(LANROREX.myDTformatForSort));
        }

        /// <summary>Action runs on the next rise after the service saw the current value.</summary>
        static void Poll(TestData d, Func<bool> done) {
            PollTerminated();
            Thread.Sleep(2500);
            PollTerminated();
            TestData.WaitFor(done);
        }

        [Fact]
        public void ServiceStartsAndAfterAPollWritesTheWantedStatesInVirtualMode() {
            var d = new TestData(TestData.Flashmodes + TestData.Device1 + TestData.Sensors);
            long log = TestData.LogLength();
            d.Tgc("T1", "25/20+");
            d.Tgc("T2", "OPEN");
            var svc = StartService();
            TestData.WaitFor(() => TestData.LogSince(log).Contains("2 sensors read from ini"));

            Poll(d, () => !string.IsNullOrEmpty(d.Ini("TG-Hat ClientInfo.ini").ReadStr("STATUS_FOR_VIRTUALMODE", "Device#1")));

            // T1 Rhi switches Red (no flash) on, T2 Rhi makes White flash; D1R7/8 are not in use.
            Assert.Equal("1000F0--", d.Ini("TG-Hat ClientInfo.ini").ReadStr("STATUS_FOR_VIRTUALMODE", "Device#1"));
            clsIni last = d.Ini("TG-Hat LastStatus.ini");
            Assert.StartsWith("Rhi | ", last.ReadStr("LASTSENSORSTATUS", "T1").Trim());
            Assert.Contains("| 1 | by \"T1\"", last.ReadStr("RELAYSTATUS", "D1R1"));
            Assert.Contains("| F | by \"T2\"", last.ReadStr("RELAYSTATUS", "D1R5", null, 255, false));

            Invoke(svc, "OnStop");
            Assert.Contains("OnStop <..", TestData.LogSince(log));
        }

        [Theory]
        [InlineData("R1=Q | Red | - | A-1 | Red lamp", "!Err in initDevices(): Unknown Color code [Q] for relay [D1R1]")]
        [InlineData("R1=R | Red | - | A-2 | Red lamp", "!Err in initDevices(): Relay [D1R2]: Group-Prio \"A-2\" is not unique")]
        [InlineData("R1=R | Yellow | - | A-1 | Red lamp", "!Err in initDevices(): Relay [D1R2]: Unique Label \"Yellow\" already used")]
        [InlineData("R1=R | Red | Blink | A-1 | Red lamp", "!Err in initDevices(): [D1R1]: Flashmode \"Blink\" is not defined")]
        [InlineData("T1=G:Green|Ylo:Amber|Yhi:-|Rlo:-|Rhi:-|E:- ;x", "!Err in init_readSensors(): !Err reading sensor \"T1\": Relay label \"Amber\" is not defined")]
        [InlineData("T1=G:Green|Ylo:-", "!Err in init_readSensors(): !Err in relay assignment for T1: Value does not consist of 6 definitions")]
        public void AFaultyIniStopsTheStartWithItsMessage(string line, string message) {
            string ini = TestData.Flashmodes + TestData.Device1 + TestData.Sensors;
            string key = line.Substring(0, line.IndexOf('='));
            foreach (string l in ini.Split('\n')) {
                if (l.StartsWith(key + "=")) { ini = ini.Replace(l, line); break; }
            }
            var d = new TestData(ini);
            long log = TestData.LogLength();
            StartService();
            TestData.WaitFor(() => TestData.LogSince(log).Contains(message));
        }

        [Fact]
        public void StartStopsWithoutTheMainProgramsFiles() {
            var d = new TestData(TestData.Flashmodes + TestData.Device1 + TestData.Sensors);
            File.Delete(Path.Combine(d.Dir, "Thermoguard Data", "TGuard.ini"));
            long log = TestData.LogLength();
            StartService();
            TestData.WaitFor(() => TestData.LogSince(log).Contains("TGuard.ini not found"));
        }
    }
}

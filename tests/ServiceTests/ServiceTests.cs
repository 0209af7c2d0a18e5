/*
 * Starts the service as Program.Main builds it and as mono-service starts it, reaching OnStart and
 * OnStop by reflection. The test acts as the main program by raising the poll time in the
 * registry. On a poll the service reads the readings TestData writes and sets the relays, either
 * writing the wanted states to the ClientInfo ini in virtual mode or switching a board. Results
 * are read from that ini, the LastStatus ini, the board log and the service log, where LogLength
 * marks the start so that LogSince shows only new lines. Other tests skip the service loop and run
 * clsCore.Action once after the same start checks.
 */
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

        /// <summary>
        /// OnStart and OnStop are protected, hence reflection; an exception they throw arrives
        /// wrapped in TargetInvocationException.
        /// </summary>
        static void Invoke(object o, string method, params object[] args) {
            o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>The service as Program.Main builds it, started as mono-service starts it.</summary>
        static Service StartService() {
            var gs = new GSThat(string.Empty);
            gs.initLogging();
            var svc = new Service(gs);
            Assert.Equal(GSThat.cSvcName, svc.ServiceName);
            // Called with no arguments.
            Invoke(svc, "OnStart", new object[] { new string[0] });
            return svc;
        }

        /// <summary>The main program's end of a poll: LastPollTerminatedAt rises.</summary>
        static void PollTerminated() {
            // Reads the current value; if it parses and is not before now, the new value is one
            // second after it, so two calls in the same second still give a rise. For example, a
            // stored 10:00:05 with the clock at 10:00:05 gives 10:00:06.
            string cur = LANROREX.GetRegKey(Registry.LocalMachine, RegKey, "LastPollTerminatedAt");
            DateTime at = DateTime.Now;
            DateTime last;
            if (DateTime.TryParseExact(cur, LANROREX.myDTformatForSort, null, System.Globalization.DateTimeStyles.None, out last) && last >= at) at = last.AddSeconds(1);
            LANROREX.SetRegKey(Registry.LocalMachine, RegKey, "LastPollTerminatedAt", at.ToString(LANROREX.myDTformatForSort));
        }

        /// <summary>Action runs on the next rise after the service saw the current value.</summary>
        static void Poll(TestData d, Func<bool> done) {
            // The first rise gives the service a value it has seen; after 2.5 s the second rise is
            // the one it acts on, and done is then awaited.
            PollTerminated();
            Thread.Sleep(2500);
            PollTerminated();
            TestData.WaitFor(done);
        }

        [Fact]
        public void ServiceStartsAndAfterAPollWritesTheWantedStatesInVirtualMode() {
            var d = new TestData(TestData.Flashmodes + TestData.Device1 + TestData.Sensors);
            // Log length before the start, so that LogSince shows only this test's lines.
            long log = TestData.LogLength();
            d.Tgc("T1", "25/20+");
            d.Tgc("T2", "OPEN");
            var svc = StartService();
            try {
                // Startup is complete once the sensors have been read.
                TestData.WaitFor(() => TestData.LogSince(log).Contains("2 sensors read from ini"));

                // Waits for the first poll's result.
                Poll(d, () => !string.IsNullOrEmpty(d.Ini("TG-Hat ClientInfo.ini").ReadStr("STATUS_FOR_VIRTUALMODE", "Device#1")));

                // T1 Rhi switches Red (no flash) on, T2 Rhi makes White flash; D1R7/8 are not in use.
                Assert.Equal("1000F0--", d.Ini("TG-Hat ClientInfo.ini").ReadStr("STATUS_FOR_VIRTUALMODE", "Device#1"));
                clsIni last = d.Ini("TG-Hat LastStatus.ini");
                Assert.StartsWith("Rhi | ", last.ReadStr("LASTSENSORSTATUS", "T1").Trim());
                Assert.Contains("| 1 | by \"T1\"", last.ReadStr("RELAYSTATUS", "D1R1"));
                Assert.Contains("| F | by \"T2\"", last.ReadStr("RELAYSTATUS", "D1R5", null, 255, false));
            } finally {
                // Stops the service even when a check failed.
                Invoke(svc, "OnStop");
            }
            // The log records the stop.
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
            // The key before '=', R1 or T1, picks which line of the base ini is replaced.
            string key = line.Substring(0, line.IndexOf('='));
            // Only the first line with that key is replaced: R1 in DEVICE1, T1 in SENSORS.
            foreach (string l in ini.Split('\n')) {
                if (l.StartsWith(key + "=")) { ini = ini.Replace(l, line); break; }
            }
            var d = new TestData(ini);
            long log = TestData.LogLength();
            StartService();
            // The start stops at the fault and logs its message.
            TestData.WaitFor(() => TestData.LogSince(log).Contains(message));
        }

        [Fact]
        public void StartStopsWithoutTheMainProgramsFiles() {
            var d = new TestData(TestData.Flashmodes + TestData.Device1 + TestData.Sensors);
            // Removes the main program's TGuard.ini before the start.
            File.Delete(Path.Combine(d.Dir, "Thermoguard Data", "TGuard.ini"));
            long log = TestData.LogLength();
            StartService();
            TestData.WaitFor(() => TestData.LogSince(log).Contains("TGuard.ini not found"));
        }

        /// <summary>The service's start path up to the action loop, then one core action.</summary>
        static GSThat Configured() {
            // Runs the same checks the service runs before its loop; each returns an empty string
            // when it finds nothing.
            var gs = new GSThat(string.Empty);
            gs.initLogging();
            Assert.Equal(string.Empty, gs.CheckTGHatIni() + gs.CheckTGconfiguration("SERVICE") + gs.ini_readDevices() + gs.ini_readSensors());
            return gs;
        }

        static void Action(GSThat gs) {
            // clsCore is reached by name through the service assembly; each call builds one and
            // runs a single Action, so no poll is needed.
            Type core = typeof(Service).Assembly.GetType("TG_Hat.clsCore");
            core.GetMethod("Action").Invoke(Activator.CreateInstance(core, gs), null);
        }

        [Fact]
        public void ActionSettlesGroupPriorityNotInUseStaleReadingsAndYellowAfterRed() {
            var d = new TestData(TestData.Flashmodes + TestData.Device1 + "[SENSORS]\n"
                + "T1=G:Green|Ylo:Yellow|Yhi:Yellow|Rlo:Red|Rhi:Red|E:Siren\nT2=G:-|Ylo:-|Yhi:-|Rlo:-|Rhi:-|E:D1R7\n"
                + "T3=G:-|Ylo:-|Yhi:-|Rlo:-|Rhi:Red|E:-\nT4=G:-|Ylo:-|Yhi:-|Rlo:-|Rhi:-|E:Siren\n");
            var gs = Configured();
            d.Tgc("T1", "15/20-");                               // Ylo: Yellow, group A prio 2
            d.Tgc("T2", "(Err)");                                // E: D1R7, not in use
            d.Tgc("T3", "OPEN");                                 // Rhi: Red, group A prio 1
            d.Tgc("T4", "25/20+", DateTime.Now.AddMinutes(-30)); // older than the 10 min poll: E, Siren flashes
            // One evaluation of all four readings.
            Action(gs);
            clsIni last = d.Ini("TG-Hat LastStatus.ini");
            // Red is on, and Yellow (D1R2) is held off by Red's higher priority in group A. One
            // relay flashes for T4's stale reading, and D1R7 and D1R8 show '-'.
            Assert.Equal("100F00--", d.Ini("TG-Hat ClientInfo.ini").ReadStr("STATUS_FOR_VIRTUALMODE", "Device#1"));
            Assert.Contains("ON request by \"T1\", but relay with higher priority of same group (A~(by D1R1)) already ON", last.ReadStr("RELAYSTATUS", "D1R2"));
            Assert.Contains("(Relay not in use)", last.ReadStr("RELAYSTATUS", "D1R7"));
            // T4's reading is older than the poll interval, so it is marked old and graded E.
            Assert.Contains("*** OLD VALUE ***", last.ReadStr("LASTSENSORSTATUS", "T4"));
            Assert.StartsWith("E ", last.ReadStr("LASTSENSORSTATUS", "T4").Trim());

            d.Tgc("T3", "10/20+");                               // Yhi after Rhi stays Rhi: Red stays on
            Action(gs);
            // Red stays on.
            Assert.StartsWith("1", d.Ini("TG-Hat ClientInfo.ini").ReadStr("STATUS_FOR_VIRTUALMODE", "Device#1"));
            Assert.StartsWith("Rhi", last.ReadStr("LASTSENSORSTATUS", "T3").Trim());
            Assert.Contains("[upgraded from Yhi]", last.ReadStr("LASTSENSORSTATUS", "T3"));

            // Priorities compare as numbers: Yellow (flashing) at A-2 wins over Red at A-10.
            d.Ini("TG-Hat.ini").WriteStr("DEVICE1", "R1", "R | Red | - | A-10 | Red lamp");
            // A fresh Configured reads the changed ini.
            Action(Configured());
            // As numbers, 2 is below 10, so A-2 wins; compared as text, A-10 would sort before A-2
            // and Red would win. Red is now off and Yellow flashes.
            Assert.StartsWith("0F", d.Ini("TG-Hat ClientInfo.ini").ReadStr("STATUS_FOR_VIRTUALMODE", "Device#1"));
        }

        [Fact]
        public void RealModeSwitchesTheBoardOnOffFlashAndFlashToOn() {
            var d = new TestData(TestData.Flashmodes + TestData.Device1 + TestData.Sensors, "10.231.0.2", false);
            string board = Path.Combine(d.Dir, "board.log");
            // The file only exists once the board has logged something.
            Func<string, bool> boardSays = s => File.Exists(board) && File.ReadAllText(board).Replace("\r", "").Contains(s);
            TestData.Stub("stubs/board-netns.sh", "up \"" + board + "\"");
            Service svc = null;
            try {
                long log = TestData.LogLength();
                svc = StartService();
                // At start the service sets every relay off on the board.
                TestData.WaitFor(() => TestData.LogSince(log).Contains("#Setting new relay status [00000000] for 10.231.0.2"));
                // Another board whose address starts with this one's.
                TestData.Report("10.231.0.21", "11111111");
                // Gives the service a second to see the report; the log must not show that status
                // taken for this board.
                Thread.Sleep(1000);
                Assert.DoesNotContain("[11111111]", TestData.LogSince(log));

                d.Tgc("T1", "25/20+");
                d.Tgc("T2", "OPEN");
                // T1 switches relay 1 on, and T2 makes relay 5 flash with 500 ms times.
                Poll(d, () => boardSays("Relay 1 ON") && boardSays("Relay 5 FLASH 500 ms on, 500 ms off"));

                // Relay 1 flashes by another hand (the monitor's menu); the service wants it on.
                new clsHat().SwitchRelayFlashON("10.231.0.2", 75, 1, 300, 300, "admin", "anel");
                // The service sees the board's changed status.
                TestData.WaitFor(() => TestData.LogSince(log).Contains("#Setting new relay status [F000F000]"));
                // On the next poll the service turns the flashing relay 1 off and then on again,
                // in that order in the board log.
                Poll(d, () => boardSays("Relay 1 FLASH 300 ms on, 300 ms off\nstatus F000F000\nRelay 1 OFF\nstatus 0000F000\nRelay 1 ON"));

                d.Tgc("T1", "RELOK");
                d.Tgc("T2", "CLOSED");
                // With normal readings the board ends at the status shown, and the log records
                // relay 5 going from flashing to off.
                Poll(d, () => boardSays("status 00100000"));
                Assert.Contains("Switching Relay D1R5 to [OFF] from [ON-flash]", TestData.LogSince(log));
            } finally {
                // Stopped before the board's namespace goes, so that no later poll reaches for it.
                if (svc != null) Invoke(svc, "OnStop");
                // Takes the board down after the service has stopped.
                TestData.Stub("stubs/board-netns.sh", "down");
            }
        }
    }
}

/*
 * Opens frmMain, the monitor of device 1, as Program.Main builds it, and checks its relay buttons,
 * info line, tooltips and menus. In virtual mode the states come from the ClientInfo ini that the
 * service writes. In real mode stubs/board-netns.sh starts a board in a network namespace, and the
 * board logs each command it gets to the board file. The monitor updates on its own, so checks
 * wait with Ui.Until. Dispose takes the namespace down only when a test has set board.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TG_Hat.Tests {
    public class MonTests : IDisposable {
        readonly Ui ui = new Ui();
        TestData d;
        string board;

        public void Dispose() {
            ui.Dispose();
            if (board != null) TestData.Stub("stubs/board-netns.sh", "down");
        }

        /// <summary>The monitor of device 1 as Program.Main builds it.</summary>
        static frmMain Open(TestData d) {
            // Logging is set up before the checks, each of which returns an empty string when the
            // ini is sound.
            var gs = new GSThat(d.FnIni);
            gs.initLogging();
            Assert.Equal(string.Empty, gs.CheckTGHatIni() + gs.ini_readDevices());
            var f = new frmMain(gs, 1);
            f.Show();
            Ui.Pump(500);
            return f;
        }

        static Button Btn(frmMain f, int relNo) { return Ui.Get<Button>(f, "btnR" + relNo); }

        /// <summary>Opens the relay's context menu and clicks the item, as the user does.</summary>
        static void Menu(frmMain f, int relNo, string item) {
            var menu = Ui.Get<ContextMenuStrip>(f, "contextMenuStrip1");
            // A right click through the X server opens the context menu on that relay's button,
            // just as the user would, so the item is only offered if the menu is really shown.
            Ui.Xdo(Btn(f, relNo), "click 3");
            ToolStripItem mi = Ui.Get<ToolStripItem>(f, item);
            Assert.True(mi.Enabled && mi.Available, item + " is not offered");
            mi.PerformClick();
            menu.Close();
            Ui.Pump(100);
        }

        /// <summary>
        /// Carriage returns are removed so expected lines can be joined with \n.
        /// </summary>
        bool BoardSays(string s) {
            return File.ReadAllText(board).Replace("\r", "").Contains(s);
        }

        [Fact]
        public void InVirtualModeTheButtonsFollowTheStatusTheServiceWrites() {
            d = new TestData(TestData.Flashmodes + TestData.Device1 + TestData.Sensors);
            clsIni client = d.Ini("TG-Hat ClientInfo.ini");
            // One character per relay: relay 1 on, relay 2 flashing, relays 7 and 8 '-'. The
            // checks below match each of these.
            client.WriteStr("STATUS_FOR_VIRTUALMODE", "Device#1", "1F0000--");
            frmMain f = Open(d);
            // The on colour appears once the monitor has read the file.
            Ui.Until(() => Btn(f, 1).BackColor == Color.FromArgb(0xff, 128, 128));
            Assert.Equal("Red", Btn(f, 1).Text);
            // Tag 1 marks the flashing relay and Tag 0 an idle one, as the end of the test shows.
            Assert.Equal(1, Btn(f, 2).Tag);
            // An unused relay's button is disabled but still shows an image.
            Assert.False(Btn(f, 7).Enabled);
            Assert.NotNull(Btn(f, 7).Image);
            // The tooltip gives the label and the flash mode with its times from FLASHMODES.
            Assert.Contains("Label:\t\tYellow" + Environment.NewLine + "Flashmode:\tSlow (ON: 1000ms, OFF: 1000ms)", Ui.Get<ToolTip>(f, "toolTip").GetToolTip(Btn(f, 2)));

            // Unchanged reports only renew the temperature and the time: after a few, the line
            // still holds its six parts and one "@" time, even though the date holds '/'.
            Ui.Pump(2000);
            string info = Ui.Get<Label>(f, "lblDevInfo").Text;
            string[] parts = info.Split(new[] { " / " }, StringSplitOptions.None);
            Assert.Equal(6, parts.Length);
            Assert.Equal(1, info.Count(c => c == '@'));
            Assert.True(parts[5].StartsWith("@") && DateTime.TryParse(parts[5].Substring(1), out _), info);

            client.WriteStr("STATUS_FOR_VIRTUALMODE", "Device#1", "00000000");
            // All zeros return relay 1 to the default grey and relay 2's Tag to 0.
            Ui.Until(() => Btn(f, 1).BackColor == Color.FromArgb(0xe1, 0xe1, 0xe1));
            Assert.Equal(0, Btn(f, 2).Tag);
        }

        [Fact]
        public void InRealModeItShowsAndSwitchesTheBoardsRelays() {
            d = new TestData(TestData.Flashmodes + TestData.Device1 + TestData.Sensors, "10.231.0.2", false);
            board = Path.Combine(d.Dir, "board.log");
            // up starts the board and names the file it logs to.
            TestData.Stub("stubs/board-netns.sh", "up \"" + board + "\"");
            frmMain f = Open(d);
            var info = Ui.Get<Label>(f, "lblDevInfo");
            // Once the board has answered, the info line names it.
            Ui.Until(() => info.Text.StartsWith("Device #1 / 10.231.0.2 / STUB-BOARD"));

            // A left click switches relay 1 on.
            Ui.Call(f, "btn_Click", Btn(f, 1), EventArgs.Empty);
            Ui.Until(() => BoardSays("Relay 1 ON") && Btn(f, 1).BackColor == Color.FromArgb(0xff, 128, 128));
            Menu(f, 2, "mnuONflash");
            Ui.Until(() => BoardSays("Relay 2 FLASH 1000 ms on, 1000 ms off") && (int)Btn(f, 2).Tag == 1);
            Menu(f, 2, "mnuOFF");
            Ui.Until(() => BoardSays("Relay 2 OFF") && (int)Btn(f, 2).Tag == 0);
            Menu(f, 3, "mnuON");
            // The status after the ON shows relays 1 and 3 on and relay 2 off.
            Ui.Until(() => BoardSays("Relay 3 ON\nstatus 10100000"));
            Menu(f, 3, "mnuALLON");
            // ALL ON leaves the two unused relays off.
            Ui.Until(() => BoardSays("status 11111100"));
            Menu(f, 3, "mnuALLOFF");
            // ALL OFF must come after the ALL ON status and end the log with every relay off.
            Ui.Until(() => BoardSays("status 11111100") && File.ReadAllText(board).TrimEnd().EndsWith("status 00000000"));
            f.Close();

            // A wrong password: the board refuses the command.
            File.WriteAllText(d.FnIni, File.ReadAllText(d.FnIni).Replace(",admin,anel", ",admin,wrong"));
            f = Open(d);
            Ui.Until(() => Ui.Get<Label>(f, "lblDevInfo").Text.Contains("STUB-BOARD"));
            Ui.Call(f, "btn_Click", Btn(f, 1), EventArgs.Empty);
            Ui.Until(() => ui.Messages.Contains("Password error (wrong password?)"));
            f.Close();

            // A board that does not answer ping.
            Process.Start("ip", "netns exec tghat-board ip link set tghat1 down").WaitForExit();
            f = Open(d);
            Ui.Until(() => Ui.Get<Label>(f, "lblDevInfo").Text == "No data. Check device \"10.231.0.2\"");
            // With no data, the relay buttons are disabled.
            Assert.False(Btn(f, 1).Enabled);
        }

        [Fact]
        public void TheMenuOpensRelayStatusInfoLastSensorStatusAndTheServiceLog() {
            d = new TestData(TestData.Flashmodes + TestData.Device1 + TestData.Sensors);
            d.Scx("T1;Server room;15;25;192.0.2.11");
            // Returns the file in which the log viewer set up by d records the path it was asked
            // to show.
            string viewed = d.LogViewer("/var/log/tghat/TG-HatService.log");
            frmMain f = Open(d);

            Ui.Call(f, "mnuRelayStatusInfo_Click");
            Ui.Pump();
            var info = Application.OpenForms.OfType<frmRelInfo>().Single();
            Assert.Equal(GSThat.cRelInfoTitle + "1", info.Text);
            var txt = info.Controls.OfType<TextBox>().Single();
            // Nothing is in RELAYSTATUS yet.
            Assert.StartsWith("No relay status of device #1 yet", txt.Text);
            clsIni last = d.Ini("TG-Hat LastStatus.ini");
            // Entries written while the window is open appear without reopening it, each prefixed
            // by its key.
            last.WriteStr("RELAYSTATUS", "D1R1", "| Red        | -     | A-1        | 1 | by \"T1\"");
            last.WriteStr("RELAYSTATUS", "Final Device #1", "100000-- (Relays 1..8)");
            Ui.Until(() => txt.Text.Contains("D1R1 | Red        | -     | A-1        | 1 | by \"T1\""));
            Assert.Contains("Final Device #1: 100000-- (Relays 1..8)", txt.Text);

            // Asked again, it brings the open window forward instead of opening another.
            string infoWindow = Ui.Xdotool("search --name \"^" + info.Text + "$\"");
            // Focus moves to the monitor, so the focus check below shows that the second call
            // raises the info window.
            Ui.Xdotool("windowfocus " + Ui.Xdotool("search --name \"^" + f.Text + "$\""));
            Assert.NotEqual(infoWindow, Ui.Xdotool("getwindowfocus"));
            Ui.Call(f, "mnuRelayStatusInfo_Click");
            Ui.Pump();
            Assert.Single(Application.OpenForms.OfType<frmRelInfo>());
            // The same window, not a new one, now has the X focus.
            Assert.Equal(infoWindow, Ui.Xdotool("getwindowfocus"));

            Ui.Call(f, "mnuShowLastSensorStatus_Click");
            Ui.Pump();
            Assert.Single(Application.OpenForms.OfType<frmSensStat>());

            Ui.Call(f, "mnuShowLastLog_Click");
            TestData.WaitFor(() => File.Exists(viewed));
            // The viewer was handed the service's log path.
            Assert.Equal("/var/log/tghat/TG-HatService.log", File.ReadAllText(viewed).Trim());
        }
    }
}

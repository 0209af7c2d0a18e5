/*
 * These xUnit tests run the tower monitor window end to end. Each test writes an ini set through
 * TestData, builds the form with Open, then pumps the UI loop and polls until the LED states and
 * drawn pixel colours match a virtual-mode status entry or a board's report. Open reads d and
 * assigns st, and Led reads st, so d must be set and Open called before Led or Drawn is used. Menu
 * handlers are called by name, and two tests use an outside process with xdotool to end the
 * program or drag the window.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace TG_Hat.Tests {
    public class TowerMonTests : IDisposable {
        /// <summary>
        /// Tower1 has three coloured LEDs among ten slots. Empty has only dashes and is used for
        /// the failing start. Plain's line has no "|" text part.
        /// </summary>
        const string Towers = "[TOWERS]\nTower1=Red : Yellow : Green : - : - : - : - : - : - : - | Main tower\n"
            + "Empty=- : - : - : - : - : - : - : - : - : - | no LED\n"
            + "Plain=Green : - : - : - : - : - : - : - : - : -\n";
        /// <summary>
        /// Dispose releases this helper after each test.
        /// </summary>
        readonly Ui ui = new Ui();
        /// <summary>
        /// Set by every test before Open runs.
        /// </summary>
        TestData d;
        LANROREX_ST st;

        public void Dispose() {
            ui.Dispose();
        }

        /// <summary>The tower monitor as Program.Main builds it.</summary>
        frmTower Open(string label = "Tower1") {
            var gs = new GSThat(d.FnIni);
            gs.initLogging();
            st = new LANROREX_ST(gs);
            // The three check results are joined, so a message from any one of them fails the test
            // before the form exists.
            Assert.Equal(string.Empty, gs.CheckTGHatIni() + gs.ini_readDevices() + st.ini_readTowerDefs());
            var f = new frmTower(gs, st, label);
            f.Show();
            // Gives the form time for its first paint and first status read.
            Ui.Pump(500);
            return f;
        }

        /// <summary>
        /// The tests pass 1 to 3 for Tower1's three LEDs.
        /// </summary>
        LANROREX_ST.aTwrLED Led(int i) { return st.dTowerDefs["Tower1"].LEDs[i]; }

        /// <summary>The colour drawn in the middle of the LED's picture.</summary>
        static Color Drawn(frmTower f, LANROREX_ST.aTwrLED led) {
            // Samples the pixel at x 259, 300 below the LED's yPos, so the picture must be a
            // Bitmap tall enough for that offset.
            return ((Bitmap)f.picBox.Image).GetPixel(259, led.yPos + 300);
        }

        [Fact]
        public void InVirtualModeTheLedsFollowTheStatusTheServiceWrites() {
            d = new TestData(TestData.Flashmodes + TestData.Device1 + TestData.Sensors + Towers);
            clsIni client = d.Ini("TG-Hat ClientInfo.ini");
            // With this entry the test expects LED 1 on, LED 2 flashing (stat 3) and LED 3 off,
            // drawn as dim green.
            client.WriteStr("STATUS_FOR_VIRTUALMODE", "Device#1", "1F0000--");
            frmTower f = Open();
            Assert.Equal(3, st.dTowerDefs["Tower1"].numLEDsInTwr);
            // The image height is the fourth location point for three LEDs plus gHeight; with zero
            // LEDs the point list is just 0.
            Assert.Equal(LANROREX_ST.calcLocPoints(3)[3] + LANROREX_ST.gHeight, f.picBox.Image.Height);
            Assert.Equal(new[] { 0 }, LANROREX_ST.calcLocPoints(0));
            Ui.Until(() => Led(1).stat == 1 && Drawn(f, Led(1)) == Color.FromArgb(255, 0, 0));
            Assert.Equal(Color.FromArgb(0, 50, 0), Drawn(f, Led(3)));
            Assert.Equal(3, Led(2).stat);
            // A flashing LED alternates between full yellow and the dimmed (63,63,0), so both
            // phases are waited for.
            Ui.Until(() => Drawn(f, Led(2)) == Color.FromArgb(255, 255, 0));
            Ui.Until(() => Drawn(f, Led(2)) == Color.FromArgb(63, 63, 0));

            // Rewriting the entry must switch LED 1 to dim red, LED 3 to full green and LED 2 to
            // stat 0.
            client.WriteStr("STATUS_FOR_VIRTUALMODE", "Device#1", "00100000");
            Ui.Until(() => Drawn(f, Led(1)) == Color.FromArgb(63, 0, 0) && Drawn(f, Led(3)) == Color.FromArgb(0, 200, 0));
            Assert.Equal(0, Led(2).stat);
        }

        [Fact]
        public void InRealModeTheLedsFollowTheBoardsStatusReports() {
            d = new TestData(TestData.Flashmodes + TestData.Device1 + TestData.Sensors + Towers, "10.231.0.2", false);
            // The finally block takes the stubbed board down again even when an assert fails.
            TestData.Stub("stubs/board-netns.sh", "up");
            try {
                frmTower f = Open();
                // Switching relay 3 on must light LED 3, and flashing relay 2 must give LED 2 stat
                // 3.
                new clsHat().SwitchRelayONOFF("10.231.0.2", 75, 1, 3, "admin", "anel");
                Ui.Until(() => Led(3).stat == 1 && Drawn(f, Led(3)) == Color.FromArgb(0, 200, 0));
                new clsHat().SwitchRelayFlashON("10.231.0.2", 75, 2, 1000, 1000, "admin", "anel");
                Ui.Until(() => Led(2).stat == 3);
                // Another board whose address starts with this one's.
                TestData.Report("10.231.0.21", "00000000");
                // LED 3 staying at 1 shows the other board's all-zero report was not applied to
                // this board.
                Ui.Pump(1000);
                Assert.Equal(1, Led(3).stat);
            } finally {
                TestData.Stub("stubs/board-netns.sh", "down");
            }
        }

        [Fact]
        public void TheMenuOpensInfoLogAndSensorStatusResizesAndKeepsThePosition() {
            d = new TestData(TestData.Flashmodes + TestData.Device1 + TestData.Sensors + Towers);
            d.Scx("T1;Server room;15;25;192.0.2.11");
            d.Ini("TG-Hat ClientInfo.ini").WriteStr("STATUS_FOR_VIRTUALMODE", "Device#1", "10000000");
            // The "by \"T1\"" part of this stored relay status must reappear in the first info row
            // as "ON  by \"T1\"".
            d.Ini("TG-Hat LastStatus.ini").WriteStr("RELAYSTATUS", "D1R1", "| Red | - | A-1 | 1 | by \"T1\"");
            // LogViewer returns the file where the stubbed viewer writes the path it was opened
            // with.
            string viewed = d.LogViewer("/var/log/tghat/TG-HatService.log");
            frmTower f = Open();

            Ui.Call(f, "mnuTowerInfo_Click");
            Ui.Pump();
            var info = Application.OpenForms.OfType<frmTwrInfo>().Single();
            Assert.Equal(LANROREX_ST.infoWinTitle + "\"Tower1\"", info.Text);
            Func<string, string> row = n => info.Controls[0].Controls[n].Text;
            Ui.Until(() => row("lblStatusInfo1") == "ON  by \"T1\"");
            Assert.Equal("Yellow", row("lblTwrRelVerb2"));
            Assert.Equal("D1R2", row("lblTwrRelShort2"));
            Assert.Equal("OFF", row("lblStatusInfo2"));
            Assert.Equal("-", row("lblTwrRelVerb4"));

            Ui.Call(f, "mnuShowLastSensorStatus_Click");
            Ui.Pump();
            Assert.Single(Application.OpenForms.OfType<frmSensStat>());
            Ui.Call(f, "mnuShowLastLog_Click");
            TestData.WaitFor(() => File.Exists(viewed));
            Assert.Equal("/var/log/tghat/TG-HatService.log", File.ReadAllText(viewed).Trim());

            Ui.Call(f, "mnuMinimize_Click");
            // Minimize sets the picture width to 25 scaled by cp.
            Assert.Equal(GSTgraph.cp(f, 25), f.picBox.Width);
            f.Height += 100;
            Ui.Pump();
            Ui.Call(f, "mnuRatio_Click");
            // Ratio rebuilds the width from the enlarged height for three LEDs, rounded to whole
            // pixels.
            Assert.Equal((int)Math.Round(LANROREX_ST.CalcWidthFromHeight(3, f.picBox.Height)), f.picBox.Width);

            f.SetBounds(40, 50, f.Width, f.Height);
            Ui.Pump();
            Rectangle bounds = f.Bounds;
            // Closing stores "top,left,width,height" in the current user's registry under
            // winPosTwr_ plus the label, and a fresh Open must restore exactly those bounds.
            f.Close();
            Assert.Equal(bounds.Top + "," + bounds.Left + "," + bounds.Width + "," + bounds.Height,
                LANROREX.GetRegKey(Registry.CurrentUser, @"SOFTWARE\Sytefen\EVDEFEN-Hat\", "winPosTwr_Tower1"));
            f = Open();
            Assert.Equal(bounds, f.Bounds);
        }

        /// <summary>An unknown label or a tower without LEDs ends the program with its message.</summary>
        [Theory]
        [InlineData("Nowhere")]
        [InlineData("Empty")]
        public void ATowerThatCannotBeDrawnEndsWithItsMessage(string label) {
            d = new TestData(TestData.Flashmodes + TestData.Device1 + TestData.Sensors + Towers);
            // Started from the test's own folder, so that the config it writes on its first start stays there.
            var p = Process.Start("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TG-HatTowerMon.exe") + "\" \""
                + Path.GetDirectoryName(d.FnIni) + "\" \"" + label + "\"");
            // Records whether a window titled exactly Error ever appeared. It is closed with
            // Return so the process can exit, and the loop gives up after 30 seconds.
            bool shown = false;
            TestData.WaitFor(() => {
                string id = Ui.Xdotool("search --name ^Error$");
                shown |= id.Length > 0;
                if (id.Length > 0) Ui.Xdotool("mousemove --window " + id.Split('\n')[0] + " 20 20 key Return");
                return p.WaitForExit(1000);
            }, 30000);
            Assert.True(shown);
            // The program must end with exit code 255 for both an unknown label and a tower
            // without LEDs.
            Assert.Equal(255, p.ExitCode);
        }

        /// <summary>The borderless tower is moved by a drag on its picture, and comes back where it was left.</summary>
        [Fact]
        public void ADragMovesTheTowerAndItComesBackThere() {
            d = new TestData(TestData.Flashmodes + TestData.Device1 + TestData.Sensors + Towers);
            frmTower f = Open();
            f.Location = new Point(40, 50);
            Ui.Pump();
            Point p = f.picBox.PointToScreen(new Point(f.picBox.Width / 2, f.picBox.Height / 2));
            // The drag moves 60 right and 40 down, so the window goes from (40,50) to (100,90),
            // and that place must survive close and reopen.
            var drag = Process.Start("xdotool", "mousemove " + p.X + " " + p.Y + " mousedown 1 sleep 0.3 mousemove "
                + (p.X + 60) + " " + (p.Y + 40) + " sleep 0.3 mouseup 1");
            Ui.Until(() => drag.HasExited);
            Ui.Pump();
            Assert.Equal(new Point(100, 90), f.Location);
            f.Close();
            Assert.Equal(new Point(100, 90), Open().Location);
        }
    }
}

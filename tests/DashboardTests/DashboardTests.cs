/*
 * Runs the dashboard form frmDash against a configuration that TestData writes: flash modes, two
 * devices, sensors including T9, one tower, and the main program's sensors T1, T2 and T5. Each
 * test opens the form, reads its private controls with Ui.Get and calls its event handlers with
 * Ui.Call. It then checks what the handlers wrote to TG-Hat.ini, read back through Ini, and the
 * message box texts that the Ui timer recorded. Message boxes are answered Yes unless a test sets
 * ui.Answer. A modal dialog is driven by the action a test puts in ui.OnDialog before the call
 * that opens it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TG_Hat.Tests {
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own TestData and Ui, and
    /// Dispose closes only what that test left open.
    /// </summary>
    public class DashboardTests : IDisposable {
        /// <summary>
        /// Relay 1 is labelled Red2 with group-prio B-1 and relays 2 to 8 get D2R labels, so no
        /// label or priority clashes with device 1. Because LastDevIdx=2 restores this device, its
        /// address is what the opening test expects in txtDevIP, and the bad-input test expects it
        /// refused for device #1.
        /// </summary>
        const string Device2 = "[DEVICE2]\nIP=127.0.0.2:75,77,admin,anel\nComment=Board 2\n"
            + "R1=R | Red2 | - | B-1 | Red lamp 2\nR2=- | D2R2 | - | D2R2-0 |\nR3=- | D2R3 | - | D2R3-0 |\nR4=- | D2R4 | - | D2R4-0 |\n"
            + "R5=- | D2R5 | - | D2R5-0 |\nR6=- | D2R6 | - | D2R6-0 |\nR7=- | D2R7 | - | D2R7-0 |\nR8=- | D2R8 | - | D2R8-0 |\n";
        /// <summary>
        /// The first three positions name Red, Yellow and Green; the save and delete tests read the
        /// first position to see a renamed or deleted Red carried into the tower.
        /// </summary>
        const string Towers = "[TOWERS]\nTower1=Red : Yellow : Green : - : - : - : - : - : - : - | Main tower\n";

        readonly TestData d;
        readonly Ui ui = new Ui();
        /// <summary>
        /// Set by Open; Ctl and Rel read through it, so they only work after Open.
        /// </summary>
        frmDash dash;

        public DashboardTests() {
            // LastDevIdx and LastSensIdx are the selections the opening test expects restored. T9
            // has no relays and is left out of the Scx lines below, so the check against the main
            // program reports it.
            d = new TestData("LastDevIdx=2\nLastSensIdx=2\n" + TestData.Flashmodes + TestData.Device1 + Device2 + TestData.Sensors
                + "T9=G:-|Ylo:-|Yhi:-|Rlo:-|Rhi:-|E:- ;Attic\n" + Towers);
            // The main program's sensor list: T5 is missing from the ini, so the add-sensor dialog
            // can add it, while T1 and T2 count as already configured.
            d.Scx("T1;Server room;15;25;192.0.2.11", "T2;Door;0;1;192.0.2.12", "T5;Office;18;26;192.0.2.15");
        }

        public void Dispose() {
            ui.Dispose();
        }

        /// <summary>
        /// Pump lets the form's load and its first updates run before a test reads the controls.
        /// </summary>
        frmDash Open() {
            dash = new frmDash();
            dash.Show();
            Ui.Pump(500);
            return dash;
        }

        T Ctl<T>(string name) { return Ui.Get<T>(dash, name); }
        /// <summary>
        /// Reads the file on each call, so it shows what the last handler wrote.
        /// </summary>
        string Ini(string sect, string key) { return d.Ini("TG-Hat.ini").ReadStr(sect, key, null, 255, false); }
        /// <summary>
        /// relCtls holds one group of controls per relay, and element 1 is relay 1: the save test
        /// renames element 1 and finds the new name in R1.
        /// </summary>
        T Rel<T>(int relNo, string name) { return Ui.Get<T>(Ctl<Array>("relCtls").GetValue(relNo), name); }

        /// <summary>
        /// Calls the leave handler directly, with the box as sender, as losing focus would; its
        /// validation may show a message box, which ui records.
        /// </summary>
        void Leave(string handler, TextBox txt, string text) {
            txt.Text = text;
            Ui.Call(dash, handler, txt, EventArgs.Empty);
        }

        [Fact]
        public void OpensWithTheConfigurationAndRestoresTheLastSelections() {
            Open();
            Assert.EndsWith("tgc", Ctl<Label>("lblTgPath").Text);
            Assert.Equal("10 minutes", Ctl<Label>("lblTgInterval").Text);
            Assert.Equal(2, Ctl<ComboBox>("cmbDevNo").Items.Count);
            Assert.Equal("127.0.0.2", Ctl<TextBox>("txtDevIP").Text);
            Assert.Equal("T2", Ctl<ComboBox>("cmbSensLabel").Text);
            Assert.Equal("Tower1", Ctl<ComboBox>("cmbTwrLabel").Text);
            Assert.True(Ctl<CheckBox>("chkVIRTUALMODE").Checked);
            Assert.Equal("Service not installed", Ctl<Label>("lblSvcStatus").Text);
        }

        [Fact]
        public void SavingADeviceWritesItsSectionAndCarriesARenamedLabelIntoSensorsAndTowers() {
            Open();
            // Index 0 is device 1; Pump lets the selection change load its fields before they are
            // edited.
            Ctl<ComboBox>("cmbDevNo").SelectedIndex = 0;
            Ui.Pump();
            // A rename discarded on leaving the device is not carried over by the next device's save.
            Leave("txtVerbName_Leave", Rel<TextBox>(2, "txtVerbName"), "Amber");
            // Answering No to the question asked on switching device throws the Amber rename away.
            ui.Answer = DialogResult.No;
            Ctl<ComboBox>("cmbDevNo").SelectedIndex = 1;
            // Said also clears the recorded messages, so the empty check at the end sees only what
            // came after.
            ui.Said("Save settings for device #1?");
            ui.Answer = DialogResult.Yes;
            // Saving device 2 must leave T1's Ylo on Yellow, which shows that a later save does
            // not write the discarded rename.
            Ui.Call(dash, "btnSaveSettings_Click");
            Assert.Contains("Ylo:Yellow|", Ini("SENSORS", "T1"));
            Ctl<ComboBox>("cmbDevNo").SelectedIndex = 0;
            Ui.Pump();
            Leave("txtDevIP_Leave", Ctl<TextBox>("txtDevIP"), "10.231.0.5");
            // txtDevUDPSnd is the first port in the IP line: 76 replaces 75, while the second
            // port, user and password stay, as the check below shows.
            Leave("txtIntField_Leave", Ctl<TextBox>("txtDevUDPSnd"), "76");
            Ctl<TextBox>("txtDevComment").Text = "moved";
            Leave("txtVerbName_Leave", Rel<TextBox>(1, "txtVerbName"), "Alarm");
            Rel<TextBox>(1, "txtDescr").Text = "Alarm lamp";
            Ui.Call(dash, "btnSaveSettings_Click");

            Assert.Equal("10.231.0.5:76,77,admin,anel", Ini("DEVICE1", "IP"));
            Assert.Equal("moved", Ini("DEVICE1", "Comment"));
            // The relay line is written back with padded columns, holding the new label and
            // description and the unchanged group-prio A-1.
            Assert.Equal("R | Alarm      | -       | A-1        | Alarm lamp", Ini("DEVICE1", "R1"));
            // The rename of Red to Alarm reaches sensor T1's Rlo slot and the first position of
            // Tower1.
            Assert.Contains("Rlo:Alarm ", Ini("SENSORS", "T1"));
            Assert.StartsWith("Alarm ", Ini("TOWERS", "Tower1").Trim());
            Assert.Empty(ui.Messages);
        }

        [Fact]
        public void LeavingAFieldOrSavingRefusesBadInputWithItsMessage() {
            Open();
            Ctl<ComboBox>("cmbDevNo").SelectedIndex = 0;
            Ui.Pump();
            // 300 is out of range for one part of an IPv4 address.
            Leave("txtDevIP_Leave", Ctl<TextBox>("txtDevIP"), "300.1.1.1");
            ui.Said("300.1.1.1 is no valid IPv4 address");
            // Device 2's address is refused for device 1.
            Leave("txtDevIP_Leave", Ctl<TextBox>("txtDevIP"), "127.0.0.2");
            ui.Said("127.0.0.2 is already configured for device #2");
            Leave("txtIntField_Leave", Ctl<TextBox>("txtDevUDPLst"), "-1");
            ui.Said("Could not convert \"-1\"to integer >=0");
            // The name check ignores case: yellow clashes with relay 2's Yellow, and the message
            // quotes the text as typed.
            Leave("txtVerbName_Leave", Rel<TextBox>(1, "txtVerbName"), "yellow");
            ui.Said("[Device #1/Relay #2] is already named \"yellow\"");

            // Valid values are put back so that the save below meets only the priority clash.
            Leave("txtDevIP_Leave", Ctl<TextBox>("txtDevIP"), "127.0.0.1");
            Leave("txtIntField_Leave", Ctl<TextBox>("txtDevUDPLst"), "77");
            Leave("txtVerbName_Leave", Rel<TextBox>(1, "txtVerbName"), "Red");
            // Relay 2 gets priority 1 in group A, the same A-1 that relay 1 holds.
            Rel<TextBox>(2, "txtPrio").Text = "1";
            Ui.Call(dash, "btnSaveSettings_Click");
            // The save names the group-prio and both relays holding it, and the file keeps relay
            // 2's earlier A-2, so the clashing value was not written.
            ui.Said("Group-Prio \"A-1\" Relay list: \"D1R1\", \"D1R2\"");
            Assert.Contains("| A-2 ", Ini("DEVICE1", "R2"));
        }

        [Fact]
        public void AddingAndDeletingDevicesRenumbersSectionsAndReplacesTheDeletedLabels() {
            Open();
            // A new device takes the next section number, the address after the last device's and
            // the labels D3R1 to D3R8.
            Ui.Call(dash, "btnAddDev_Click");
            Assert.Equal("127.0.0.3:75,77,admin,anel", Ini("DEVICE3", "IP"));
            Assert.StartsWith("- | D3R8 ", Ini("DEVICE3", "R8"));

            Ctl<ComboBox>("cmbDevNo").SelectedIndex = 0;
            Ui.Pump();
            // The delete asks first and then reports the sensors that use device 1's relays;
            // Message(2) is the second-to-last text and Message() the last.
            Ui.Call(dash, "btnDelDev_Click");
            Assert.Equal("Are you really sure you want to delete device #1?", ui.Message(2));
            Assert.StartsWith("2 sensors are configured to use one or more of the relay definitions configured in device #1", ui.Message());
            // Sections shift down: the former DEVICE2 is now DEVICE1, the former DEVICE3 is
            // DEVICE2, and DEVICE3 is gone.
            Assert.StartsWith("127.0.0.2:", Ini("DEVICE1", "IP"));
            Assert.StartsWith("127.0.0.3:", Ini("DEVICE2", "IP"));
            Assert.Equal(string.Empty, Ini("DEVICE3", "IP"));
            // References to the deleted device's Red, in T1's Rlo slot and Tower1's first
            // position, become '-'.
            Assert.Contains("Rlo:- ", Ini("SENSORS", "T1"));
            Assert.StartsWith("- ", Ini("TOWERS", "Tower1").Trim());

            // The former #3, now #2, still holds D3R1...D3R8: the next new device must not take them.
            ui.Messages.Clear();
            Ui.Call(dash, "btnAddDev_Click");
            // With no message, no label clash was met for the new device.
            Assert.Empty(ui.Messages);
            Assert.Equal("127.0.0.3:75,77,admin,anel", Ini("DEVICE3", "IP"));
            Assert.StartsWith("- | D3R1 ", Ini("DEVICE2", "R1"));
            // The new labels skip D3, which the former device 3 still holds, and take D4.
            Assert.StartsWith("- | D4R1 ", Ini("DEVICE3", "R1"));
            // GSThat reads the file as the programs do: its checks return an empty string when
            // they find nothing wrong, and it counts three devices.
            var gs = new GSThat(d.FnIni);
            Assert.Equal(string.Empty, gs.CheckTGHatIni() + gs.ini_readDevices());
            Assert.Equal(3, gs.devCount());
        }

        [Fact]
        public void FlashModesDialogSavesValidValuesAndRefusesOthers() {
            Open();
            // Runs inside the dialog's own loop. The first OK, with 100, is refused with a message
            // and the dialog stays open; the second OK, with 300, is accepted.
            ui.OnDialog = f => {
                Leave(f, "txtSlowOn", "100");
                Leave(f, "txtSlowOn", "300");
            };
            Ui.Call(dash, "btnFlash_Click");
            Assert.Contains("Flashmode \"Slow ON\":\r\nValues must be a number between 250ms and 9999ms", ui.Message());
            // Only the refusal showed a message; the accepted value showed none.
            Assert.Single(ui.Messages);
            // The ON time is now 300, and the OFF time keeps its earlier 1000.
            Assert.Equal("300,1000", Ini("FLASHMODES", "Slow"));
        }

        /// <summary>
        /// Overload for a dialog: it sets one field and presses OK through the dialog's BtnOK_Click
        /// handler.
        /// </summary>
        static void Leave(Form f, string field, string text) {
            Ui.Get<TextBox>(f, field).Text = text;
            Ui.Call(f, "BtnOK_Click");
        }

        [Fact]
        public void SensorsAreAssignedCopiedDeletedAddedAndCheckedAgainstTheScx() {
            Open();
            var lbl = Ctl<ComboBox>("cmbSensLabel");
            // Index 0 is T1; Pump lets its assignments load into the relay combos.
            lbl.SelectedIndex = 0;
            Ui.Pump();
            Ctl<ComboBox>("cmbGr").Text = "Siren";
            // Setting cmbGr to Siren and saving puts Siren in T1's G slot.
            Ui.Call(dash, "btnSaveSensor_Click");
            Assert.Contains("G:Siren ", Ini("SENSORS", "T1"));

            // The shortcuts go through the X server to the focused list, so the form's own key
            // handling copies T1's assignments and then pastes them onto T2.
            Ui.Xdo(lbl, "key ctrl+c");
            lbl.SelectedIndex = 1;
            Ui.Pump();
            Ui.Xdo(lbl, "key ctrl+v");
            // T2 now begins with T1's G and Ylo slots.
            Assert.StartsWith("G:Siren      | Ylo:Yellow ", Ini("SENSORS", "T2").Trim());

            // T2 chosen anew, then a click that leaves the focus on the list, as the shortcut of "D&elete" does.
            lbl.SelectedIndex = 0;
            lbl.SelectedIndex = 1;
            // PerformClick only acts on an enabled button; the delete removes T2, and the list
            // moves to T1.
            Ctl<Button>("btnDelSensor").PerformClick();
            Assert.Equal(string.Empty, Ini("SENSORS", "T2"));
            Assert.Equal("T1", lbl.Text);

            ui.OnDialog = f => {
                // Every item but T2 is checked, which leaves T1 and T5. T5 is added with its
                // location from the Scx, and T1 is refused as already configured, which gives the
                // counts in the message.
                foreach (ListViewItem item in Ui.Get<ListView>(f, "lstView").Items) item.Checked = item.Text != "T2";
                Ui.Call(f, "btnOK_Click");
            };
            Ui.Call(dash, "btnAddSensor_Click");
            Assert.EndsWith(";Office", Ini("SENSORS", "T5"));
            Assert.Equal("1 sensors added.\r\n1 of 2 selected sensors not added, because already configured.", ui.Message());

            // T9 is configured but absent from the Scx, so it is reported and listed in
            // SensorsNotInSCX.txt in the data folder.
            Ui.Call(dash, "btnCheckVsSCX_Click");
            Assert.StartsWith("sensor is not configured in Thermoguard main program", ui.Message());
            Assert.Contains("\nT9", File.ReadAllText(Path.Combine(d.Dir, "Thermoguard Hat Data", "SensorsNotInSCX.txt")));
        }

        [Fact]
        public void LastSensorStatusShowsGradesColoursAndCountsRefreshesAndKeepsTheSort() {
            // Last states as the service writes them: T1 at Rhi, T2 at E.
            clsIni last = d.Ini("TG-Hat LastStatus.ini");
            last.WriteStr("LASTSENSORSTATUS", "T1", "Rhi | 13.12.2026 10:00:00^25/20+");
            last.WriteStr("LASTSENSORSTATUS", "T2", "E   | 13.12.2026 10:00:00^(Err)");
            // The main program's sensor list rewritten shorter, T2 alarming to relay channel 1.
            var scx = new clsSCX(Path.Combine(d.Dir, "Thermoguard Data", "TGuard.scx"));
            scx.ReadAll();
            scx.allSensors.Remove("T5");
            // An alarm channel on relay 1 for T2 is what the window shows as (Relay#1).
            scx.allSensors["T2"].AlarmChanR1 = 1;
            scx.WriteAll();
            scx = new clsSCX(Path.Combine(d.Dir, "Thermoguard Data", "TGuard.scx"));
            Assert.Equal(string.Empty, scx.ReadAll());
            Assert.Equal(new[] { "T1", "T2" }, scx.allSensors.Keys);
            Open();
            // The window opens without blocking, so after a Pump it is found among the open forms.
            Ui.Call(dash, "btnLastSensStat_Click");
            Ui.Pump(500);
            var frm = Application.OpenForms.OfType<frmSensStat>().Single();
            // Rows are keyed by column 1, the sensor label; column 0 holds the grade.
            var rows = Ui.Get<ListView>(frm, "lstView").Items.Cast<ListViewItem>().ToDictionary(i => i.SubItems[1].Text);
            Assert.Equal(new[] { "T1", "T2" }, rows.Keys.OrderBy(k => k));
            Assert.Equal("Rhi", rows["T1"].Text);
            Assert.Equal("(Relay#1)", rows["T2"].SubItems[4].Text);
            // An R grade sets this row colour, and the sum labels count one R and one E.
            Assert.Equal(System.Drawing.Color.FromArgb(255, 128, 160), rows["T1"].BackColor);
            Assert.Equal("1", Ui.Get<Label>(frm, "lblSumR").Text);
            Assert.Equal("1", Ui.Get<Label>(frm, "lblSumE").Text);

            // Rewriting T2's entry while the window is open must refresh it without reopening;
            // Until pumps messages while it waits.
            last.WriteStr("LASTSENSORSTATUS", "T2", "Ylo | 13.12.2026 10:01:00^15/20-");
            Ui.Until(() => rows["T2"].Text == "Ylo");
            Assert.Equal("1", Ui.Get<Label>(frm, "lblSumY").Text);

            // A click on column 2 sorts by location; the handler gets no sender.
            Ui.Call(frm, "lstView_ColumnClick", null, new ColumnClickEventArgs(2));
            string sort = Ui.Get<Label>(frm, "lblSortOrder").Text;
            Assert.StartsWith("Location / ", sort);
            frm.Close();
            Ui.Pump();
            Ui.Call(dash, "btnLastSensStat_Click");
            Ui.Pump(500);
            frm = Application.OpenForms.OfType<frmSensStat>().Single();
            // Reopened, the window shows the same sort order, so the order outlives the window.
            Assert.Equal(sort, Ui.Get<Label>(frm, "lblSortOrder").Text);
        }

        [Fact]
        public void TowersAreAddedAssignedSavedAndDeleted() {
            Open();
            // tower1 differs from Tower1 only in case and is refused while the dialog stays open;
            // the second OK adds Tower2 with its comment.
            ui.OnDialog = f => {
                Ui.Get<TextBox>(f, "txtLabel").Text = "tower1";
                Ui.Call(f, "btnOK_Click");
                Ui.Get<TextBox>(f, "txtLabel").Text = "Tower2";
                Ui.Get<TextBox>(f, "txtComment").Text = "Hall";
                Ui.Call(f, "btnOK_Click");
            };
            Ui.Call(dash, "btnAddTwr_Click");
            Assert.Equal("Tower \"tower1\" already exists", ui.Message());
            Assert.EndsWith(" | Hall", Ini("TOWERS", "Tower2"));

            // twrCtls holds one control group per position, and element 1 is the first position:
            // the saved line now starts with Green.
            Ui.Get<ComboBox>(Ctl<Array>("twrCtls").GetValue(1), "cmbRelLbl").Text = "Green";
            Ui.Call(dash, "btnSaveTwr_Click");
            Assert.StartsWith("Green ", Ini("TOWERS", "Tower2").Trim());

            // A click does nothing on a disabled button: Delete must be enabled with two towers.
            Ctl<Button>("btnDelTwr").PerformClick();
            // Only the tower on show, Tower2, is deleted.
            Assert.Equal(string.Empty, Ini("TOWERS", "Tower2"));
            Assert.NotEqual(string.Empty, Ini("TOWERS", "Tower1"));
        }

        [Fact]
        public void VirtualModeIsSaved() {
            Open();
            Ctl<CheckBox>("chkVIRTUALMODE").Checked = false;
            Ui.Call(dash, "btnSaveVIRTUALMODE_Click");
            // An unchecked box is stored as 0 under DASHBOARD.
            Assert.Equal("0", Ini("DASHBOARD", "VirtualMode"));
        }

        /// <summary>The command line of the program running from this path and its process id, or null.</summary>
        static string[] Running(string exe, out int pid) {
            pid = 0;
            // Each numeric /proc directory is a process whose cmdline holds its arguments
            // separated by NUL bytes. The program path is matched as the second argument, after
            // the program that runs it.
            foreach (string dir in Directory.GetDirectories("/proc")) {
                try {
                    string[] args = File.ReadAllText(Path.Combine(dir, "cmdline")).TrimEnd('\0').Split('\0');
                    // Directory names that are not numbers fail TryParse and are passed over.
                    if (args.Length > 1 && args[1] == exe && int.TryParse(Path.GetFileName(dir), out pid)) return args;
                } catch (Exception) { }
            }
            return null;
        }

        [Theory]
        [InlineData("btnLaunchMon_Click", "TG-HatMon", "2")]
        [InlineData("btnLaunchTwrMon_Click", "TG-HatTowerMon", "Tower1")]
        public void StartMonitorStartsTheMonitorWithTheIniFolderAndTheShownDeviceOrTower(string button, string program, string arg) {
            Open();
            // exePath is where the dashboard looks for the monitors, read from its GSThat field.
            string exePath = Ui.Get<GSThat>(dash, "lanrorexHat").exePath;
            // Without the program file, the button only reports it as not found.
            File.Delete(Path.Combine(exePath, program + ".exe"));
            Ui.Call(dash, button);
            ui.Said(Path.Combine(exePath, program + ".exe") + "\r\nnot found.");

            foreach (string f in new[] { ".exe", ".exe.config" }) {
                // The built program and its config are copied from the repository's bin folder.
                File.Copy(Path.Combine(TestData.RepoRoot, "bin", program + f), Path.Combine(exePath, program + f), true);
            }
            File.Delete(Path.Combine(exePath, program + ".config"));
            Ui.Call(dash, button);
            string[] args = null;
            int pid = 0;
            string log = Path.Combine(d.Dir, "Thermoguard Hat Data", "log", program + ".log");
            try {
                // Waits until a process runs that file and its log names device 2's address.
                TestData.WaitFor(() => (args = Running(Path.Combine(exePath, program + ".exe"), out pid)) != null && File.Exists(log) && File.ReadAllText(log).Contains("IP:[127.0.0.2]"));
                // After the launcher and the program come the ini folder and the shown device
                // number or tower label.
                Assert.Equal(new[] { Path.GetDirectoryName(d.FnIni), arg }, args.Skip(2));
            } finally {
                // Kills the started program whether or not the checks passed.
                if (pid > 0) System.Diagnostics.Process.GetProcessById(pid).Kill();
            }
        }
    }
}

/*
 * Holds the shared configuration and runtime model for the relay dashboard. It locates the main,
 * client-info, last-status and Thermoguard INI files, sets up log4net logging, and parses the main
 * INI into colors, flash modes, devices with eight relays each, and sensors whose alarm states map
 * to relay labels. The constructor only builds paths and the color table; initLogging, the check
 * methods and the ini_read methods fill in the rest, and the string-returning ones give an empty
 * string on success or an error message. ini_readDevices must run before ini_readSensors, because
 * sensor assignments are checked against relay labels collected from dDevices. dDevices keeps a
 * null placeholder at key 0, so loops run from 1 to Count-1, and each device's arrRelays uses
 * slots 1 to 8.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Diagnostics;
using log4net.Appender;
using log4net.Core;
using log4net.Repository.Hierarchy;
using log4net.Config;
using log4net;
using System.Net.Sockets;
using System.Threading;
using System.Security.Permissions;
using System.Security.Principal;
using Microsoft.Win32;

namespace TG_Hat {
    public class GSThat {
        private readonly string appName;
        private readonly string fnExeFull;
        public readonly string exePath;
        private readonly string exeName;
        /// <summary>
        /// log4net XML configuration next to the executable; initLogging creates it from an
        /// embedded template when it does not exist.
        /// </summary>
        private readonly string fnCfg;
        private readonly string fnLogDefault;
        /// <summary>
        /// Path reported by the first root FileAppender; set by initLogging, and empty if no
        /// FileAppender is configured.
        /// </summary>
        private string fnLog;

        public string tgcPath;
        /// <summary>
        /// Checked only by CheckTGconfiguration when it is called with "DASH".
        /// </summary>
        public string fnSCX;

        public const string cTrenn = "^";

        /// <summary>
        /// Null until initLogging runs, so the dbg methods drop every message logged before that.
        /// </summary>
        private ILog log;

        /// <summary>
        /// One LED color: colID is the one-character code used in relay INI entries and the dColors
        /// key, colName is the text GetAcolFromName matches, and col and colIDE are two display
        /// colors.
        /// </summary>
        public class clsAcolor {
            public string colID;
            public string colName;
            public Color col;
            public Color colIDE;
        }
        public Dictionary<string, clsAcolor> dColors = new Dictionary<string, clsAcolor>();

        public const string ndef = "-";
        public const string nfnd = "nf";

        public bool VIRTUALMODE;
        public const string cEntryVIRTUALMODE = "VirtualMode";

        public const int maxLengthSensorNameTG = 30;
        public const int maxLengthRelVerbName = 10;

        public const string cNoFlash = "-";
        private const int tabWidthFlashMode = 7;
        /// <summary>
        /// On and off durations in milliseconds; ini_readFlashmodes accepts 250 to 9999 for each,
        /// except for the mode named "-".
        /// </summary>
        public class aFlashMode {
            public string name;
            public UInt16 msON;
            public UInt16 msOFF;
        }

        /// <summary>
        /// Refilled by ini_readFlashmodes; the comparer makes lookups ignore case.
        /// </summary>
        public Dictionary<string, aFlashMode> dFlashmodes = new Dictionary<string, aFlashMode>(StringComparer.OrdinalIgnoreCase);

        public const string cNotALED = "Not a LED";
        public const string cNotInUse = "Not in use";

        /// <summary>
        /// Filled by isDuplicateRelVerbName while relays are read and cleared at the start of
        /// ini_readDevices, so a reload does not see its own labels as duplicates.
        /// </summary>
        public List<string> lstRelayNames = new List<string>(); // sanitycheck for duplicates

        public const int maxLengthRelGroupName = 7;
        public const int maxLengthRelGroupPrio = 2;
        /// <summary>
        /// Column width for "NAME-PR" when relays are written back: 7 + 2 + 1 for the dash = 10.
        /// </summary>
        private const int tabWidthInInigrpNameDashPrio = (maxLengthRelGroupName + maxLengthRelGroupPrio + 1);
        public const int maxLengthRelDescr = 54;

        public class aRelay {
            public string relName;    // D1R1...8
            public clsAcolor relCol;  // R:0x00ff0000
            public aFlashMode relFlashmode;
            public string relGroupName;
            public int relGroupPrio;
            public string relDescription;
            public string relVerbName = ndef;
            public string relComment;
            public string ONrequestBy;  // which sensor requested switching on
            /// <summary>
            /// RelStatusAsString shows 2 and 3 as "F", 255 as "-", and any other value as its
            /// number.
            /// </summary>
            public byte statusNew;      // this is sent to the device
        };

        public class clsDevice {
            public int Number;
            public string IP = string.Empty; //192.168.11.123
            public int UDPPortSend = clsHat.defUDPPortSend;
            public int UDPPortListen = clsHat.defUDPPortListen;
            public string usr = "admin";
            public string pwd = "anel";
            public string comment = string.Empty;
            /// <summary>
            /// Slots 1 to 8 are filled by ini_ReadOneRelayEntry; a slot stays null when reading
            /// stops at an error before it.
            /// </summary>
            public aRelay[] arrRelays = new aRelay[9];   // arrRelays[0] not used

            /// <summary>
            /// Reset to empty by ini_readDevices for every device it reads.
            /// </summary>
            public string currStatus = string.Empty;
        };

        public const string cSvcName = "TG-HatService";
        private const string cSvcNameExe = "TG-HatService.exe";

        public clsIni ini;
        public const string cIniName = "TG-Hat.ini";
        /// <summary>
        /// Defaults to ProgramData\Thermoguard Hat Data\TG-Hat.ini unless the constructor is given
        /// a path.
        /// </summary>
        public readonly string fnHatIni;

        public clsIni iniClientInfo;
        public const string cIniClientInfoName = "TG-Hat ClientInfo.ini";
        private readonly string fnHatIniClientInfo;

        public clsIni iniLastStatus;
        private const string cIniStatusName = "TG-Hat LastStatus.ini";
        public readonly string fnHatIniLastStatus;

        private clsIni iniTGuard;
        private const string cIniTGuard = "TGuard.ini";
        /// <summary>
        /// Always under ProgramData\Thermoguard Data, independent of where the main INI lives.
        /// </summary>
        private string fnTGuardIni;

        /// <summary>
        /// Null until ini_readDevices runs; afterwards keys 1..n hold devices and key 0 holds null,
        /// so Count is one more than the device count.
        /// </summary>
        public Dictionary<int, clsDevice> dDevices;
        /// <summary>
        /// Rebuilt by RefreshVerbNameList and begins with "-", so a sensor may leave an alarm state
        /// without a relay.
        /// </summary>
        public List<string> lstAllRelayVerbNames = new List<string>(); // all used labels (for assignment check)

        /// <summary>
        /// Filled by ini_readSensors and keyed by sensor label, ignoring case.
        /// </summary>
        public Dictionary<string, aSensor> dSensors = new Dictionary<string, aSensor>(StringComparer.OrdinalIgnoreCase);

        // RelWin_StatusInfo
        public const string cRelInfoTitle = "Relay Status Info for Device #";

        // RelWin_LastSensorStatus

        public const string cLSSWinTitle = "Last Sensor Status";

        public const string secDashBoard = "DASHBOARD";
        public const string secStatForVirtual = "STATUS_FOR_VIRTUALMODE";
        public const string secLogFiles = "LOGFILES";
        public const string secLogViewer = "LOGVIEWER";

        public const string secFlashModes = "FLASHMODES";
        public const string secDev = "DEVICE";
        public const string secSens = "SENSORS";
        public const string secRelStat = "RELAYSTATUS";

        public const string secLastSensStat = "LASTSENSORSTATUS";

        public const string cBaseRegKey = @"SOFTWARE\Thermoguard\TG-Hat\";
        public const string cRegPosPrefixTwrMon = "winPosTwr_";
        public const string cRegPosPrefixStdMon = "winPosDev#";

        /// <summary>
        /// Set by GetTGPollIntervalMin; -1 when the Thermoguard poll mode is not "0".
        /// </summary>
        public int TGuardIntervalMin;

        /// <summary>
        /// Builds the fixed color table keyed by colID. Dictionary.Add throws on a repeated key,
        /// and this private method is called only from the constructor, so the table is built once
        /// per instance.
        /// </summary>
        private void Init_dColors() {
            clsAcolor clr = new clsAcolor() { colID = "R", colName = Color.Red.Name, col = Color.Red, colIDE = Color.FromArgb(0xff, 128, 128) };
            dColors.Add(clr.colID, clr);

            clr = new clsAcolor() { colID = "Y", colName = Color.Yellow.Name, col = Color.Yellow, colIDE = Color.FromArgb(0xf5, 0xf5, 128) };
            dColors.Add(clr.colID, clr);

            clr = new clsAcolor() { colID = "G", colName = Color.Green.Name, col = Color.Green, colIDE = Color.LightGreen };
            dColors.Add(clr.colID, clr);

            clr = new clsAcolor() { colID = "W", colName = Color.White.Name, col = Color.White, colIDE = Color.White };
            dColors.Add(clr.colID, clr);

            clr = new clsAcolor() { colID = "B", colName = Color.Blue.Name, col = Color.Blue, colIDE = Color.CornflowerBlue };
            dColors.Add(clr.colID, clr);

            // "#" marks a relay without an LED and "-" (ndef) a relay that is not in use; both
            // still need a color for display.
            clr = new clsAcolor() { colID = "#", colName = GSThat.cNotALED, col = Color.Bisque, colIDE = Color.Bisque };
            dColors.Add(clr.colID, clr);

            clr = new clsAcolor() { colID = ndef, colName = GSThat.cNotInUse, col = Color.Transparent, colIDE = Color.Transparent };
            dColors.Add(clr.colID, clr);
        }

        /// <summary>
        /// With Conditional("DEBUG"), calls to this method and the evaluation of their arguments
        /// are dropped from non-DEBUG builds.
        /// </summary>
        [Conditional("DEBUG")]
        private static void dbgi(string s) {
        }

        /// <summary>
        /// Only resolves paths and creates clsIni objects; nothing is read from the INI files here,
        /// so initLogging and the check and read methods must still be called. An empty fnTgHatIni
        /// selects the default INI under ProgramData.
        /// </summary>
        public GSThat(string fnTgHatIni = "") {
            appName = Assembly.GetExecutingAssembly().GetName().Name; //"TG-HatDashboard"

            fnExeFull = Assembly.GetExecutingAssembly().Location;
            LANROREX.GetExactPath(fnExeFull, out fnExeFull);
            exePath = Path.GetDirectoryName(fnExeFull);
            // ChangeExtension on the assembly name: "TG-HatDashboard" becomes
            // "TG-HatDashboard.config"; a name containing a dot would have its last dot segment
            // replaced instead.
            fnCfg = Path.Combine(exePath, Path.ChangeExtension(appName, ".config"));
            exeName = Path.GetFileName(fnExeFull);

            if (String.IsNullOrEmpty(fnTgHatIni)) {
                fnHatIni = Path.Combine(
                    Environment.GetEnvironmentVariable("ProgramData"),
                    @"Thermoguard Hat Data",
                    cIniName);
            } else {
                fnHatIni = fnTgHatIni;
            }
            ini = new clsIni(fnHatIni);

            // The companion INI files sit next to the main INI, whatever its name.
            fnHatIniClientInfo = Path.Combine(Path.GetDirectoryName(fnHatIni), cIniClientInfoName);
            iniClientInfo = new clsIni(fnHatIniClientInfo);

            fnHatIniLastStatus = Path.Combine(Path.GetDirectoryName(fnHatIni), cIniStatusName);
            iniLastStatus = new clsIni(fnHatIniLastStatus);

            // The Thermoguard INI is read only through iniTGuard, by CheckTGconfiguration and
            // GetTGPollIntervalMin.
            fnTGuardIni = Path.Combine(
                    Environment.GetEnvironmentVariable("ProgramData"),
                    @"Thermoguard Data",
                    cIniTGuard);
            iniTGuard = new clsIni(fnTGuardIni);


            string cLogName = Path.ChangeExtension(appName, ".log");
            // Written into the generated log4net config by initLogging, and compared with the
            // configured log path to decide which link clients get.
            fnLogDefault = Path.Combine(
                Environment.GetEnvironmentVariable("ProgramData"),
                @"Thermoguard Hat Data",
                @"log",
                cLogName);

            fnSCX = Path.Combine(
                    Environment.GetEnvironmentVariable("ProgramData"),
                    "Thermoguard Data",
                    "TGuard.scx");

            // Runs before initLogging, which is the first code here to use log4net types; the
            // resolve handler below serves later requests for embedded assemblies.
            EmbeddedAssembly.Load(typeof(GSThat).Namespace, "log4net.dll");

            AppDomain.CurrentDomain.AssemblyResolve += EmbeddedAssembly.CurrentDomain_AssemblyResolve;  // if TG_Hat.dll is embedded too

            Init_dColors();
        }

        /// <summary>
        /// Reads back the path the loaded log4net configuration actually uses, so a hand-edited
        /// config is respected; returns an empty string when the root logger has no FileAppender.
        /// </summary>
        private string GetLogFileName() {
            // Find the first 'FileAppender' and get its relative file path
            FileAppender fileAppender =
                ((Hierarchy)LogManager.GetRepository()).Root.Appenders.OfType<FileAppender>().FirstOrDefault();
            if (fileAppender == null) {
                return string.Empty;
            }
            return fileAppender.File;
        }
        /// <summary>
        /// Must run before anything is logged: it ensures the config file exists, loads it with
        /// file watching, creates the logger and publishes where the log can be found.
        /// </summary>
        public void initLogging() {

            if (!File.Exists(fnCfg)) {
                string cfgTemplate = EmbeddedAssembly.GetEmbeddedResource(typeof(GSThat).Namespace, "configtemplate.txt");

                // The template holds the placeholders ~app~ and ~fnLog~, which are replaced with
                // the assembly name and the default log path before the file is written.
                cfgTemplate = cfgTemplate.Replace("~app~", appName).Replace("~fnLog~", fnLogDefault);

                LANROREX.StrToFile(cfgTemplate, fnCfg, Encoding.Default);
            }

            // ConfigureAndWatch makes log4net reload the configuration whenever the file changes,
            // so log levels can be altered without a restart.
            XmlConfigurator.ConfigureAndWatch(new FileInfo(fnCfg));
            log4net.Core.Level loglevel = ((Hierarchy)LogManager.GetRepository()).Root.Level;

            log = LogManager.GetLogger(appName);

            fnLog = GetLogFileName();

            frmeMessage("START");

            dbg("appName:   " + appName);
            dbg("exeName:   " + exeName);

            dbg("fnExeFull: " + fnExeFull);
            dbg("exePath:   " + exePath);
            dbg("fnCfg:     " + fnCfg);
            dbg("fnHatIni:  " + fnHatIni);
            dbg("fnLog:     " + fnLog);
            dbg("LogLevel:  " + loglevel.ToString());

            string logLink;
            // With the default log path, clients get a network path through this computer's
            // "Thermoguard Hat Data" share, e.g. on computer PC1: \\PC1\Thermoguard Hat
            // Data\log\TG-HatDashboard.log; any other configured path is passed on unchanged.
            if (fnLog.Equals(fnLogDefault)) {
                logLink = @"\\" + Environment.GetEnvironmentVariable("COMPUTERNAME") + @"\Thermoguard Hat Data\log\" +
                    Path.ChangeExtension(appName, ".log");
            } else {
                logLink = fnLog;
            }

            // Stored under [LOGFILES] with the application name as key, so each program writing
            // here gets its own entry.
            iniClientInfo.WriteStr(secLogFiles, appName, logLink); // used by clients

        }

        /// <summary>
        /// Newlines are replaced with "|" so every message stays on one log line; the same holds
        /// for the three methods below.
        /// </summary>
        public void dbg(string s) {
            if (log != null) {
                log.Debug(s.Replace(Environment.NewLine, "|"));
            }
        }

        public void dbgWng(string s) {
            if (log != null) {
                log.Warn(s.Replace(Environment.NewLine, "|"));
            }
        }
        public void dbgErr(string s) {
            if (log != null) {
                log.Error(s.Replace(Environment.NewLine, "|"));
            }
        }
        public void dbgInf(string s) {
            if (log != null) {
                log.Info(s.Replace(Environment.NewLine, "|"));
            }
        }
        /// <summary>
        /// Brackets a run in the log with the version and a marker such as "START"; "END" also adds
        /// a 60-dash separator line.
        /// </summary>
        public void frmeMessage(string s) {
            dbgInf(@"*** " + new LANROREX().ShowVersion(false, false, true, false)  + @" " + s + @" ***");
            if (s.Equals("END")) {
                dbgInf(new string('-', 60));
            }
        }

        /// <summary>
        /// Builds one token per relay slot 1..8, so every slot must hold a relay. Example: statuses
        /// 1, 0, 2, 255, 0, 0, 3, 1 give "10F-00F1"; a value such as 12 would add two characters.
        /// </summary>
        public string RelStatusAsString(clsDevice dev) {
            string sRet = string.Empty;
            for (int i = 1; i < dev.arrRelays.Length; i++) {
                byte b = dev.arrRelays[i].statusNew;
                switch (b) {
                case 2:
                case 3:
                    sRet += "F";
                    break;
                case 255:
                    sRet += GSThat.cNoFlash;
                    break;
                default:
                    sRet += b.ToString();
                    break;
                }
            }
            return sRet;
        }

        /// <summary>
        /// Returns an error text if the main INI is missing; otherwise sets VIRTUALMODE from
        /// [DASHBOARD] VirtualMode, which makes StartUDPListenersForAllPorts and
        /// SendWerDaToAllDevices do nothing.
        /// </summary>
        public string CheckTGHatIni() {
            if (!File.Exists(fnHatIni)) {
                return @"ini file " + fnHatIni + " not found.";
            }
            VIRTUALMODE = LANROREX.strToBool(ini.ReadStr(secDashBoard, cEntryVIRTUALMODE));
            dbgInf(@"VIRTUAL:   " + LANROREX.boolToYN(VIRTUALMODE));

            return string.Empty;
        }
        /// <summary>
        /// The "DASH" caller also needs the scx file and fails at once on an inaccessible tgPath;
        /// any other caller waits for the path to appear. On success it sets tgcPath and
        /// TGuardIntervalMin.
        /// </summary>
        public string CheckTGconfiguration(string calledBy = "DASH") {

            if (calledBy.Equals("DASH") && !File.Exists(fnSCX)) {
                return fnSCX + " not found. TG-Hat server components must be installed and run on the same machine where the Thermoguard main program is running.";
            }

            if (!File.Exists(fnTGuardIni)) {
                return fnTGuardIni + " not found. TG-Hat server components must be installed and run on the same machine where the Thermoguard main program is running.";
            }

            string tgPath = iniTGuard.ReadStr("TgFiles", "TgPath");
            if (string.IsNullOrEmpty(tgPath))
                return @"Could not read tgPath from " + fnTGuardIni + ".";

            // One retry per second, so a non-dashboard caller waits up to about 60 seconds for the
            // path.
            int maxRetries = 60;

            // Share-Retries:
            if (!Directory.Exists(tgPath)) {
                if (calledBy.Equals("DASH")) {
                    return @"tgPath " + LANROREX.quot(tgPath) + " can not be accessed.";
                } else {
                    int retries = 1;
                    dbg(@"tgPath " + LANROREX.quot(tgPath) + " can not be accessed by service account. Possible causes: Share does not exist or is not yet established or service account has no access rights. Performing " + maxRetries.ToString() + " retries");
                    // The first check happens only after the first sleep; retries runs 1..60 and
                    // the loop stops once it reaches 61 or the directory exists.
                    do {
                        Thread.Sleep(1000);
                        dbg(@"Retry #" + retries.ToString() + "/" + maxRetries.ToString());
                        retries++;
                    } while (!Directory.Exists(tgPath) && retries <= maxRetries);

                    if (!Directory.Exists(tgPath)) {
                        return @"tgPath " + LANROREX.quot(tgPath) + " does not exist after " + maxRetries.ToString() + " retries";
                    }
                }
            }

            // 'C:\Projekte\Temperaturuebertragung\Programm\rvr'
            //  => 'C:\Projekte\Temperaturuebertragung\Programm\tgc'
            string srev = tgPath.TrimEnd(new char[] { '\\' }); //C:\Projekte\Temperaturuebertragung\Programm\rvr

            // A path without any backslash is kept whole, so "rvr" gives tgcPath "rvr\tgc".
            int i = srev.LastIndexOf('\\');
            string srev2;
            if (i > -1) {
                srev2 = srev.Substring(0, i);
            } else {
                srev2 = srev;
            }

            this.tgcPath = srev2 + @"\tgc";
            dbg(@"tgcPath:   " + tgcPath);

            if (!Directory.Exists(tgcPath)) {
                return @"tgc Path " + tgcPath + " not found. Are you running the latest Thermoguard main software version?";
            }

            // Runs only when every earlier check passed, so TGuardIntervalMin keeps its old value
            // after an error return.
            GetTGPollIntervalMin();

            return string.Empty;
        }

        /// <summary>
        /// Interval mode is PollMode "0"; any other value, including a missing entry, sets -1, and
        /// the log line shows "n/a".
        /// </summary>
        public void GetTGPollIntervalMin() {
            string s;
            //poll/interval
            string pollmode = iniTGuard.ReadStr("Poll", "PollMode");
            if (pollmode != "0") {
                TGuardIntervalMin = -1; // n/a
            } else {
                string spoll = iniTGuard.ReadStr("Poll", "PollIntervalMin");
                // Convert.ToInt32 throws FormatException on an empty or non-numeric value, and the
                // exception is not caught in this method.
                TGuardIntervalMin = Convert.ToInt32(spoll);
            }
            s = "TGPollMin: ";
            if (TGuardIntervalMin == -1) {
                s += "n/a";
            } else {
                s += LANROREX.add1s(TGuardIntervalMin, "minute");
            }

            dbgInf(s);
        }

        /// <summary>
        /// Probes [DEVICE1], [DEVICE2], ... until a section has no IP entry. Example: DEVICE1 and
        /// DEVICE2 present and DEVICE3 missing: the loop reads 1, 2, 3 and returns 2. A DEVICE4
        /// after the gap is never counted.
        /// </summary>
        public int CountDEVICEsections() {
            int aRet = 0;
            string s = string.Empty;
            do {
                aRet++;
                s = ini.ReadStr(secDev + aRet.ToString(), "IP");
            } while (!string.IsNullOrEmpty(s));
            return aRet - 1;
        }

        /// <summary>
        /// Linear search on colName, e.g. "Red" or "Not in use"; returns the first match, or logs
        /// an error and returns null when nothing matches.
        /// </summary>
        public clsAcolor GetAcolFromName(string colname) {
            foreach (KeyValuePair<string, clsAcolor> pair in dColors) {
                if (pair.Value.colName == colname) {
                    return pair.Value;
                }
            }
            dbgErr(@"!Err: Unexpected: No aColor found for name " + colname);
            return null;
        }

        /// <summary>
        /// Starts one listener per distinct UDPPortListen, so devices sharing a port share one
        /// listener; needs dDevices filled by ini_readDevices.
        /// </summary>
        public void StartUDPListenersForAllPorts() {
            if (VIRTUALMODE) return;


            clsHat cHat = new clsHat();

            List<int> list = new List<int>();

            // Starting at 1 skips the null placeholder at key 0; the list prevents a second
            // listener on a port already started.
            for (int i = 1; i < dDevices.Count; i++) {
                int port = dDevices[i].UDPPortListen;
                if (!list.Contains(port)) {
                    dbg(@"Starting Listener for UDP port " + port.ToString());
                    cHat.StartUDPListener(port);
                    list.Add(port);
                }
            }
        }

        /// <summary>
        /// Sends clsHat.cWerda to each device's send port, one device after another in device
        /// order.
        /// </summary>
        public void SendWerDaToAllDevices() {
            if (VIRTUALMODE) return;
            clsHat cHat = new clsHat();
            for (int i = 1; i < dDevices.Count; i++) {
                clsDevice dev = dDevices[i];
                dbg(@"Sending " + LANROREX.quot(clsHat.cWerda) + " to Device with IP " + dev.IP + @" to UDP port " + dev.UDPPortSend.ToString());
                cHat.SendUDP(dev.IP, dev.UDPPortSend, clsHat.cWerda);
            }
        }

        /// <summary>
        /// Checks and registers in one call: a new label is added to lstRelayNames and false is
        /// returned, so calling it twice with the same label reports a duplicate the second time.
        /// Comparison ignores case.
        /// </summary>
        public bool isDuplicateRelVerbName(string verbName) {
            if (lstRelayNames.Contains(verbName, StringComparer.OrdinalIgnoreCase)) { // already there
                return true;
            } else {
                lstRelayNames.Add(verbName);
            }
            return false;
        }

        public List<string> lstGroupEntry = new List<string>();
        /// <summary>
        /// Same check-and-register pattern for "GROUP-PRIO" keys; lstGroupEntry is cleared at the
        /// start of ini_readDevices.
        /// </summary>
        private bool isDuplicateGroupPrio(string s) {
            if (lstGroupEntry.Contains(s, StringComparer.OrdinalIgnoreCase)) { // already there
                return true;
            } else {
                lstGroupEntry.Add(s);
            }
            return false;
        }

        /// <summary>
        /// Each entry is name=msON,msOFF. The whole read stops at the first bad entry, leaving
        /// dFlashmodes with the modes read so far.
        /// </summary>
        private string ini_readFlashmodes() {
            dFlashmodes.Clear();
            Dictionary<string, string> SecDict = new Dictionary<string, string>();
            ini.GetSection(secFlashModes, SecDict);

            foreach (KeyValuePair<string, string> kvp in SecDict) {
                string key = kvp.Key;
                string val = kvp.Value;

                string[] arr = val.Split(new char[] { ',' });

                if (arr.Length != 2) {
                    return @"Format error in relFlashmode definition " + LANROREX.quot(key) + ": value must be of format " + LANROREX.quot("<msON,msOFF>") + " (but read: " + LANROREX.quot(val) + ")";
                }
                UInt16 onFlashVal, offFlashVal;
                try {
                    onFlashVal = Convert.ToUInt16(arr[0].Trim());
                    offFlashVal = Convert.ToUInt16(arr[1].Trim());
                } catch (Exception) {
                    return @"Flashmode " + LANROREX.quot(key) + ": Could not convert ON/OFF value to a number (read: " + LANROREX.quot(val) + ")";
                }
                // Example: "500, 750" passes; "100,500" is rejected unless the key is "-". Values
                // above 65535 or negative already fail in the conversion above.
                if (onFlashVal < 250 || onFlashVal > 9999 ||
                  offFlashVal < 250 || offFlashVal > 9999) {
                    if (key != "-") {
                        return @"Flashmode " + LANROREX.quot(key) + ": ON /OFF flash values must be a number between 250ms and 9999ms (read: " + LANROREX.quot(val) + ")";
                    }
                }
                aFlashMode afm = new aFlashMode() {
                    name = key,
                    msON = onFlashVal,
                    msOFF = offFlashVal
                };
                dFlashmodes.Add(key, afm);
            }
            dbg(dFlashmodes.Count.ToString() + @" Flashmode definitions read");
            return string.Empty;
        }

        /// <summary>
        /// Parses "Rn=color | label | flashmode | GROUP-PRIO | description", e.g. "R | Pump1 | - |
        /// A-1 | Hall pump". The relay is stored in dev.arrRelays[relNo] only after every check
        /// passes; any failure returns a message and leaves the slot untouched.
        /// </summary>
        private string ini_ReadOneRelayEntry(clsDevice dev, int devNo, int relNo) {


            string secName = secDev + devNo.ToString();
            string val = ini.ReadStr(secName, @"R" + relNo.ToString());
            GSThat.aRelay arel = new aRelay() {
                relName = @"D" + devNo.ToString() + @"R" + relNo.ToString()
            };

            if (string.IsNullOrEmpty(val)) {
                return @"Relay entry for " + LANROREX.br(arel.relName) + @" is missing.";
            }
            string[] arr = val.Split(new char[] { '|' });

            if (arr.Length != 5) {
                return @"Wrong format of relay entry for relay " + LANROREX.br(arel.relName);
            }

            string c = arr[0].Trim();
            if (!dColors.TryGetValue(c, out arel.relCol)) {
                return @"Unknown Color code " + LANROREX.br(c) + @" for relay " + LANROREX.br(arel.relName);
            }

            // The label is cut to 10 characters before the duplicate check, so two labels that
            // differ only after the tenth character count as the same label.
            arel.relVerbName = LANROREX.cutStr(arr[1].Trim(), maxLengthRelVerbName).Trim();

            // Registers the label as a side effect, which is why lstRelayNames must be cleared
            // before a full reload.
            if (isDuplicateRelVerbName(arel.relVerbName)) {
                return @"Relay " + LANROREX.br(arel.relName) + @": Unique Label " + LANROREX.quot(arel.relVerbName) + @" already used. Name must be unique and its max. length is " + maxLengthRelVerbName.ToString() + " characters.";
            }
            string fm = arr[2].Trim();

            if (!dFlashmodes.TryGetValue(fm, out arel.relFlashmode)) {
                return LANROREX.br(arel.relName) + @": Flashmode " + LANROREX.quot(fm) + " is not defined in " + LANROREX.br(GSThat.secFlashModes) + " section (note that flashmode name is caseSensitive)";
            }

            string grpPrio = arr[3].Trim();

            // Splitting on '-' means a group name containing a dash yields more than two parts and
            // is rejected.
            string[] arr2 = grpPrio.Split(new char[] { '-' });

            if (arr2.Length != 2) {
                return LANROREX.br(arel.relName) + @": Wrong format in Group-Priority data (value read: " + LANROREX.quot(grpPrio) + ")";
            }
            string relGroupName = arr2[0].Trim();
            if (relGroupName.Length > maxLengthRelGroupName) {
                return LANROREX.br(arel.relName) + @": Length of groupname must be max " + GSThat.maxLengthRelGroupName.ToString() + " characters.\r\n(groupname read: " + LANROREX.quot(relGroupName) + ")";
            }
            // Upper-casing makes "pump" and "PUMP" the same group for the uniqueness check below.
            arel.relGroupName = relGroupName.Trim().ToUpper();

            string gp = arr2[1].Trim();

            if (gp.Length > maxLengthRelGroupPrio) {
                return LANROREX.br(arel.relName) + @": Length of group priority must be max " + GSThat.maxLengthRelGroupPrio.ToString() + " characters.\r\n(group prio read: " + LANROREX.quot(gp) + ")";
            }

            try {
                arel.relGroupPrio = Convert.ToInt32(gp.Trim());
            } catch (Exception ex) {
                return LANROREX.br(arel.relName) + @": Wrong format in Group-Priority data (Priority must be a number; value read: " + LANROREX.quot(grpPrio) + ")" + "\r\n" + ex.Message;
            }

            // The trimmed name and the number are the key used for uniqueness, so "A-1", "a - 1"
            // and "A-01" are the same.
            if (isDuplicateGroupPrio(arel.relGroupName + "-" + arel.relGroupPrio)) {
                return @"Relay " + LANROREX.br(arel.relName) + @": Group-Prio " + LANROREX.quot(grpPrio) + @" is not unique. Every relay must have unique priority within a group.";
            }

            // Description longer than 54 characters is cut, then trimmed again since the cut may
            // end on a space.
            arel.relDescription = LANROREX.cutStr(arr[4].Trim(), GSThat.maxLengthRelDescr).Trim();
            arel.relComment = string.Empty;
            arel.ONrequestBy = string.Empty;
            dev.arrRelays[relNo] = arel;
            return string.Empty;
        }

        /// <summary>
        /// Reads flash modes, then every [DEVICEn] section with its eight relays, rebuilding
        /// dDevices from scratch. It returns at the first error, so dDevices may then hold only the
        /// devices read before it.
        /// </summary>
        public string ini_readDevices() {

            string err = ini_readFlashmodes();
            if (!string.IsNullOrEmpty(err)) {
                return err;
            }

            // refresh all collected relay labels:
            lstRelayNames.Clear();
            lstGroupEntry.Clear();

            // get devices:
            int deviceCount = CountDEVICEsections();
            dbg(deviceCount.ToString() + @" [DEVICE] definitions found in TG-Hat.ini");

            if (deviceCount < 1) {
                return "TG-Hat.ini must contain at least one section " + LANROREX.quot("[DEVICE1]") + " with entry " + LANROREX.quot("IP=") + ".";
            }

            // Key 0 is a null placeholder so that device numbers equal dictionary keys; every loop
            // over dDevices starts at 1.
            dDevices = new Dictionary<int, clsDevice>() { { 0, null } }; // First Device has index 1
            for (int i = 1; i <= deviceCount; i++) {
                string secName = secDev + i.ToString();
                dbg("Processing device \"[" + secName + "]\" (" + i.ToString() + @" of " + deviceCount.ToString() + @")");

                string ip = ini.ReadStr(secName, "IP");

                // Expected value "IP:send,listen,user,password"; splitting on ':' keeps everything
                // after the colon for the second split.
                string[] arr = ip.Split(new char[] { ':' });

                if (arr.Length != 2) {
                    return "Wrong format of IP entry in " + secName + " (must consist of 2 elements: <IP>:<UDPPortSend,UDPPortRead,usr,pwd>) (Value read: " + LANROREX.quot(ip) + ")";
                }

                clsDevice aD = new GSThat.clsDevice();
                aD.IP = arr[0].Trim();
                if (!LANROREX.isValidIPV4(aD.IP, ref aD.IP)) {
                    return @"(Device#" + i.ToString() + @"): " + aD.IP + @" is no valid IPv4 address";
                }

                arr = arr[1].Split(new char[] { ',' });
                if (arr.Length != 4) {
                    return "Wrong format of entry in " + secName + " (right of ':' must consist of 4 elements: <UDPPortSend,UDPPortRead,usr,pwd>) (Value read: " + LANROREX.quot(ip) + ")";
                }
                try {
                    aD.UDPPortSend = Convert.ToInt32(arr[0].Trim());
                } catch (Exception) {
                    return "Wrong format of UDPPortSend in " + LANROREX.quot(ip) + " (must be a number, value read: " + LANROREX.quot(arr[0].Trim()) + ")";
                }
                try {
                    aD.UDPPortListen = Convert.ToInt32(arr[1].Trim());
                } catch (Exception) {
                    return "Wrong format of UDPPortListen in " + LANROREX.quot(ip) + " (must be a number, value read: " + LANROREX.quot(arr[1].Trim()) + ")";
                }
                aD.usr = arr[2].Trim();
                aD.pwd = arr[3].Trim();

                string s = "IP:" + LANROREX.br(aD.IP);
                s += " UDPPortSend:" + LANROREX.br(aD.UDPPortSend.ToString()) + " UDPPortListen:" + LANROREX.br(aD.UDPPortListen.ToString());
                // The password is logged only as "***".
                s += " User:" + LANROREX.br(aD.usr) + " Password:" + LANROREX.br("***");
                dbg(s);

                aD.comment = ini.ReadStr(secName, @"Comment");

                // read relay configurations
                aD.currStatus = string.Empty;
                // Relays 1..8 in order; the first invalid relay aborts the read before this device
                // is added to dDevices.
                for (int j = 1; j < 9; j++) {
                    err = ini_ReadOneRelayEntry(aD, i, j);
                    if (!string.IsNullOrEmpty(err)) {
                        return err;
                    }
                }
                dDevices.Add(i, aD);
            }
            return string.Empty;
        }
        /// <summary>
        /// Subtracts the placeholder at key 0; returns 0 both before ini_readDevices has run and
        /// for an empty dictionary.
        /// </summary>
        public int devCount() {
            if (dDevices == null) {
                return 0;
            }
            if (dDevices.Count == 0) {
                return 0;
            }
            return dDevices.Count - 1;
        }

        /// <summary>
        /// Clears only per-run fields (comment and requesting sensor), keeping configuration and
        /// statusNew; every device must have all eight relays set.
        /// </summary>
        public void ClrRelaysRuntimeData() {

            for (int i = 1; i < dDevices.Count; i++) {
                clsDevice dev = dDevices[i];
                for (int j = 1; j <= 8; j++) {
                    aRelay arel = dev.arrRelays[j];
                    arel.relComment = string.Empty;
                    arel.ONrequestBy = string.Empty;
                }

            }

        }

        /// <summary>
        /// Must run after ini_readDevices and before AssignRels, which rejects any label not in
        /// this list.
        /// </summary>
        public void RefreshVerbNameList() {
            // for assignment validity check

            lstAllRelayVerbNames.Clear();
            lstAllRelayVerbNames.Add("-");
            for (int i = 1; i < dDevices.Count; i++) {
                for (int j = 1; j <= 8; j++) {
                    lstAllRelayVerbNames.Add(dDevices[i].arrRelays[j].relVerbName);
                }
            }


        }

        /// <summary>
        /// Relay label per alarm state for one sensor; AssignRels sets all but RelForCurrV, using
        /// "-" for an unassigned state.
        /// </summary>
        public class clsRelayDefs {
            public string RelG;
            public string RelYlo;
            public string RelYhi;
            public string RelRlo;
            public string RelRhi;
            public string RelE;
            public string RelForCurrV;
        }
        /// <summary>
        /// One sensor from [SENSORS]; changed, the current and last status fields are not set by
        /// the readers here.
        /// </summary>
        public class aSensor {
            public string label;
            public string location;
            public bool changed;
            public clsRelayDefs relDefs = new clsRelayDefs();
            public string currVstat = string.Empty;
            public string currVverbose = string.Empty;

            //  last
            public string lastVstat = string.Empty;
            public string lastVverbose = string.Empty;

        }

        /// <summary>
        /// Resets all six states to "-" first, so an empty value means no relays. Example
        /// "G:Pump1|Ylo:-|Yhi:-|Rlo:-|Rhi:Horn|E:-" sets RelG to Pump1 and RelRhi to Horn. A
        /// repeated key lets the later value win.
        /// </summary>
        public string AssignRels(aSensor sens, string s) {
            // e.g. G:F3L|Ylo:F3R|Yhi:F3G|Rlo:F3L|Rhi:F3R|E:F3G
            sens.relDefs.RelG = ndef;
            sens.relDefs.RelYlo = ndef;
            sens.relDefs.RelYhi = ndef;
            sens.relDefs.RelRlo = ndef;
            sens.relDefs.RelRhi = ndef;
            sens.relDefs.RelE = ndef;

            if (string.IsNullOrEmpty(s)) {
                return string.Empty;
            }

            string[] arr = s.Split(new char[] { '|' });
            if (arr.Length != 6) {
                return @"!Err in relay assignment for " + sens.label + ": Value does not consist of 6 definitions; read: " + LANROREX.quot(s);
            }

            foreach (string one in arr) {
                // All spaces are removed, so "Rhi : Horn" is read as "Rhi:Horn".
                string onetrim = one.Replace(" ", string.Empty).Trim();
                string[] arr2 = onetrim.Split(new char[] { ':' });
                if (arr2.Length != 2) {
                    return @"!Err in relay assignment for " + sens.label + ": Format must be [x:y]; read: " + LANROREX.quot(onetrim);
                }
                string key = arr2[0];
                string val = arr2[1];

                // Exact, case-sensitive match against lstAllRelayVerbNames.
                if (!lstAllRelayVerbNames.Contains(val)) {
                    return @"!Err reading sensor " + LANROREX.quot(sens.label) + ": Relay label " + LANROREX.quot(val) + " is not defined in any device configuration.";
                }

                // An empty value passes the check above only if some relay has an empty label; it
                // is then stored as "-".
                if (val == string.Empty) {
                    val = ndef;
                }

                switch (key) {
                case "G":
                    sens.relDefs.RelG = val;
                    break;
                case "Ylo":
                    sens.relDefs.RelYlo = val;
                    break;
                case "Yhi":
                    sens.relDefs.RelYhi = val;
                    break;
                case "Rlo":
                    sens.relDefs.RelRlo = val;
                    break;
                case "Rhi":
                    sens.relDefs.RelRhi = val;
                    break;
                case "E":
                    sens.relDefs.RelE = val;
                    break;
                // An unknown key does not fail; it resets RelG to "-", even if a G entry was read
                // earlier.
                default:
                    sens.relDefs.RelG = ndef;
                    break;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Each [SENSORS] entry is label=assignments;location. On a section read failure the
        /// message comes from the "ERR" entry; an assignment error returns with dSensors holding
        /// only the sensors read so far.
        /// </summary>
        public string ini_readSensors() {
            this.RefreshVerbNameList(); // not necessarily required here because svoptions does it
            Dictionary<string, string> SecDict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (!ini.GetSection(secSens, SecDict, 0, false)) {
                string s;
                SecDict.TryGetValue("ERR", out s);
                return s;
            }


            dSensors.Clear();
            foreach (KeyValuePair<string, string> kvp in SecDict) {
                string val = kvp.Value.Trim();
                string loc = string.Empty;

                // Everything after the first ';' is the location, e.g. "G:P1|...;Hall 2" gives
                // "Hall 2".
                int locpos = val.IndexOf(';');
                if (locpos > -1) {
                    loc = val.Substring(val.IndexOf(';') + 1);
                }

                GSThat.aSensor aSens = new aSensor() {
                    label = kvp.Key,
                    location = loc
                };
                if (locpos > -1) {
                    // Removing ";" + location leaves only the assignment part for AssignRels.
                    val = val.Replace(";" + loc, string.Empty).Trim();
                }

                string asgErr = AssignRels(aSens, val);
                if (!string.IsNullOrEmpty(asgErr)) {
                    return asgErr;
                }
                // SecDict ignores key case like dSensors, so keys differing only in case cannot
                // both reach this Add.
                dSensors.Add(aSens.label, aSens);
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes one device back in the same layout ini_ReadOneRelayEntry parses; all eight relays
        /// and their color and flash mode must be set.
        /// </summary>
        public void savDevSettingsToIni(int devNo) {
            clsDevice dev = this.dDevices[devNo];
            string sect = secDev + devNo.ToString();

            // The password is written back as it is held in memory, like the other fields of the
            // IP entry.
            string val = dev.IP + @":" + dev.UDPPortSend + @"," + dev.UDPPortListen + @"," + dev.usr + "," + dev.pwd;
            this.ini.WriteStr(sect, @"IP", val);
            this.ini.WriteStr(sect, @"Comment", dev.comment);

            for (int i = 1; i <= 8; i++) {
                val = dev.arrRelays[i].relCol.colID;
                val += " | ";
                string tmp = dev.arrRelays[i].relVerbName;
                // Columns are padded for readability, e.g. "R | Pump1      | -       | A-1
                // | Hall pump"; the reader trims each part, so the padding is ignored on reload.
                val += tmp.PadRight(GSThat.maxLengthRelVerbName, ' ');
                val += " | ";
                tmp = dev.arrRelays[i].relFlashmode.name;
                val += tmp.PadRight(GSThat.tabWidthFlashMode, ' ');
                val += " | ";
                tmp = dev.arrRelays[i].relGroupName + "-" + dev.arrRelays[i].relGroupPrio;
                val += tmp.PadRight(GSThat.tabWidthInInigrpNameDashPrio, ' ');
                val += " | ";
                tmp = dev.arrRelays[i].relDescription;
                val += tmp;
                // Trim removes trailing spaces left by padding when the description is empty.
                this.ini.WriteStr(sect, "R" + i.ToString(), val.Trim());
            }
        }

        /// <summary>
        /// Color and flash mode are assigned by reference, so dst then shares src's clsAcolor and
        /// aFlashMode objects; the other fields are strings and values copied onto dst.
        /// </summary>
        public void copyRel(GSThat.aRelay src, GSThat.aRelay dst) {
            dst.relCol = src.relCol;
            dst.relCol.col = src.relCol.col;
            dst.relCol.colID = src.relCol.colID;
            dst.relCol.colIDE = src.relCol.colIDE;
            dst.relCol.colName = src.relCol.colName;

            dst.relDescription = src.relDescription;
            dst.relFlashmode = src.relFlashmode;
            dst.relFlashmode.name = src.relFlashmode.name;
            dst.relFlashmode.msOFF = src.relFlashmode.msOFF;
            dst.relFlashmode.msON = src.relFlashmode.msON;
            dst.relGroupName = src.relGroupName;
            dst.relGroupPrio = src.relGroupPrio;
            dst.relName = src.relName;
            dst.relVerbName = src.relVerbName;
            dst.relComment = src.relComment;
            dst.ONrequestBy = src.ONrequestBy;
            dst.statusNew = src.statusNew;
        }

        /// <summary>
        /// Returns the first relay whose label matches exactly and case-sensitively, searching
        /// devices and relays in ascending order; "-" and unknown labels give null.
        /// </summary>
        public aRelay GetDevRelayFromLabel(string relverbname) {
            if (relverbname == "-") return null;
            for (int i = 1; i < dDevices.Count; i++) {
                for (int j = 1; j <= 8; j++) {
                    if (relverbname.Equals(dDevices[i].arrRelays[j].relVerbName)) {
                        return dDevices[i].arrRelays[j];
                    }
                }
            }
            return null;
        }
    }
}

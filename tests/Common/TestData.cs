using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TG_Hat.Tests {
    /// <summary>
    /// A ProgramData folder of its own for each test: TG-Hat.ini as the test writes it, and the
    /// monitoring main program's TGuard.ini, rvr and tgc folders.
    /// </summary>
    public class TestData {
        public const string Flashmodes = "[FLASHMODES]\n-=0,0\nSlow=1000,1000\nStd=500,500\nQuick=250,250\nUser1=300,700\nUser2=700,300\n";
        public const string Device1 = "[DEVICE1]\nIP=IPADDR:75,77,admin,anel\nComment=Board 1\n"
            + "R1=R | Red | - | A-1 | Red lamp\nR2=Y | Yellow | Slow | A-2 | Yellow lamp\nR3=G | Green | - | A-3 | Green lamp\n"
            + "R4=B | Siren | Quick | S-1 | Siren\nR5=W | White | Std | W-1 | White lamp\nR6=# | Buzzer | - | Z-1 | Buzzer\n"
            + "R7=- | D1R7 | - | D1R7-0 |\nR8=- | D1R8 | - | D1R8-0 |\n";
        public const string Sensors = "[SENSORS]\nT1=G:Green|Ylo:Yellow|Yhi:Yellow|Rlo:Red|Rhi:Red|E:Siren ;Server room\n"
            + "T2=G:-|Ylo:-|Yhi:-|Rlo:White|Rhi:White|E:Buzzer ;Door\n";

        public readonly string Dir;
        public readonly string TgcDir;
        public string FnIni { get { return Path.Combine(Dir, "Thermoguard Hat Data", "TG-Hat.ini"); } }

        public TestData(string hatIni, string ip = "127.0.0.1", bool virtualMode = true) {
            Dir = Path.Combine(Path.GetTempPath(), "tghat-test-" + Guid.NewGuid().ToString("N"));
            TgcDir = Path.Combine(Dir, "Thermoguard Data", "tgc");
            Directory.CreateDirectory(TgcDir);
            Directory.CreateDirectory(Path.Combine(Dir, "Thermoguard Data", "rvr"));
            Directory.CreateDirectory(Path.Combine(Dir, "Thermoguard Hat Data"));
            File.WriteAllText(Path.Combine(Dir, "Thermoguard Data", "TGuard.ini"),
                "[TgFiles]\nTgPath=" + Dir + "\\Thermoguard Data\\rvr\\\n[Poll]\nPollMode=0\nPollIntervalMin=10\n");
            File.WriteAllText(FnIni, "[DASHBOARD]\nVirtualMode=" + (virtualMode ? "1" : "0") + "\n" + hatIni.Replace("IPADDR", ip));
            Environment.SetEnvironmentVariable("ProgramData", Dir);
        }

        public static string RepoRoot {
            get {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "stubs", "board-netns.sh"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        /// <summary>Runs a script or stand-in of stubs/ and waits for it.</summary>
        public static void Stub(string file, string args) {
            string path = Path.Combine(RepoRoot, file);
            var p = Process.Start(path.EndsWith(".exe") ? "mono" : "bash", "\"" + path + "\" " + args);
            p.WaitForExit();
        }

        /// <summary>The main program's TGuard.scx with these sensors (label;location;lo;hi;source).</summary>
        public void Scx(params string[] sensors) {
            string list = Path.Combine(Dir, "sensors.txt");
            File.WriteAllLines(list, sensors);
            Stub("bin/HostStubs.exe", "scx \"" + list + "\"");
        }

        /// <summary>
        /// The service's log path in ClientInfo ini as the service writes it, and a log viewer
        /// that writes the file name it was given to the returned file.
        /// </summary>
        public string LogViewer(string logPath) {
            string viewer = Path.Combine(Dir, "viewer.sh"), viewed = Path.Combine(Dir, "viewed.txt");
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" > \"" + viewed + "\"\n");
            Process.Start("chmod", "+x \"" + viewer + "\"").WaitForExit();
            Ini("TG-Hat ClientInfo.ini").WriteStr("LOGFILES", "TG-HatService", logPath);
            Ini("TG-Hat ClientInfo.ini").WriteStr("LOGVIEWER", "App", viewer);
            return viewed;
        }

        /// <summary>The status report a board at this address sends, as the listeners on this machine get it.</summary>
        public static void Report(string ip, string relays) {
            string s = "NET-PwrCtrl:OTHER-BOARD :" + ip + ":255.255.255.0:0.0.0.0:00.00.00.00.00.00";
            for (int i = 0; i < 8; i++) s += ":Nr." + (i + 1) + "," + relays[i];
            s += ":0:80:IO-1,0,0:IO-2,0,0:IO-3,0,0:IO-4,0,0:IO-5,0,0:IO-6,0,0:IO-7,0,0:IO-8,0,0:21.5°C:FW:h:n:xor:";
            byte[] ba = System.Text.Encoding.UTF8.GetBytes(s);
            using (var udp = new System.Net.Sockets.UdpClient()) udp.Send(ba, ba.Length, "127.0.0.1", 77);
        }

        /// <summary>Writes one reading as the main program's poll does.</summary>
        public void Tgc(string label, string reading, DateTime? at = null) {
            File.WriteAllText(Path.Combine(TgcDir, label + ".tgc"), (at ?? DateTime.Now).ToString(LANROREX.myDTformat) + "\t" + reading + "\r\n");
        }

        public clsIni Ini(string name) {
            return new clsIni(Path.Combine(Dir, "Thermoguard Hat Data", name));
        }

        /// <summary>The text the programs logged since the test started.</summary>
        public static string LogSince(long start) {
            var fa = ((Hierarchy)LogManager.GetRepository()).Root.Appenders.OfType<FileAppender>().First();
            using (var fs = new FileStream(fa.File, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                fs.Seek(start, SeekOrigin.Begin);
                return new StreamReader(fs).ReadToEnd();
            }
        }

        public static long LogLength() {
            var fa = ((Hierarchy)LogManager.GetRepository()).Root.Appenders.OfType<FileAppender>().FirstOrDefault();
            return fa == null || !File.Exists(fa.File) ? 0 : new FileInfo(fa.File).Length;
        }

        public static void WaitFor(Func<bool> cond, int ms = 15000) {
            for (int i = 0; i < ms / 100 && !cond(); i++) Thread.Sleep(100);
            Assert.True(cond(), "condition not met in time");
        }
    }
}

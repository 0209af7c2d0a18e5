// Stand-ins for what TG-Hat talks to but does not contain (see README, "Stand-ins"):
//   scx LIST            the monitoring main program's sensor list: writes TGuard.scx from a text
//                       list (label;location;low limit;high limit;source) through clsSCX.WriteAll
//   poll LABEL=READING  the main program's poll: one <label>.tgc per sensor in the tgc folder,
//                       then LastPollTerminatedAt in the registry
//   board IP PORTSEND PORTLISTEN USR PWD
//                       a relay board with eight relays, switched over UDP as clsHat does it
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using Microsoft.Win32;

namespace TG_Hat {
    static class HostStubs {
        static string DataDir {
            get { return Path.Combine(Environment.GetEnvironmentVariable("ProgramData"), "Thermoguard Data"); }
        }

        static int Main(string[] args) {
            switch (args.Length > 0 ? args[0] : string.Empty) {
            case "scx":
                return WriteScx(args[1]);
            case "poll":
                return Poll(args.Skip(1).ToArray());
            case "board":
                return Board(args[1], Convert.ToInt32(args[2]), Convert.ToInt32(args[3]), args[4], args[5]);
            default:
                Console.Error.WriteLine("usage: HostStubs scx LIST | poll LABEL=READING ... | board IP PORTSEND PORTLISTEN USR PWD");
                return 2;
            }
        }

        static int WriteScx(string fnList) {
            string fnScx = Path.Combine(DataDir, "TGuard.scx");
            var scx = new clsSCX(fnScx);
            foreach (string line in File.ReadAllLines(fnList).Where(l => l.Trim().Length > 0 && !l.StartsWith("#"))) {
                string[] p = line.Split(';');
                var sens = new clsSCX.aSensor { Label = p[0].Trim(), Location = p[1].Trim(), IPAddr = p[4].Trim(),
                    LoLimitDeg = Convert.ToSingle(p[2].Trim()), HiLimitDeg = Convert.ToSingle(p[3].Trim()),
                    arrNonAlarm = new byte[42], scxVersion = "1.0", ParticipateInPoll = 1 };
                foreach (var f in typeof(clsSCX.aSensor).GetFields().Where(f => f.FieldType == typeof(string) && f.GetValue(sens) == null)) {
                    f.SetValue(sens, string.Empty);
                }
                scx.allSensors.Add(sens.Label, sens);
            }
            File.Delete(fnScx);
            scx.WriteAll();
            Console.WriteLine(scx.allSensors.Count + " sensors written to " + fnScx);
            return 0;
        }

        static int Poll(string[] readings) {
            // The tgc folder is the sibling "tgc" of TgPath, as GSThat.CheckTGconfiguration finds it.
            string tgPath = new clsIni(Path.Combine(DataDir, "TGuard.ini")).ReadStr("TgFiles", "TgPath").Replace('\\', '/').TrimEnd('/');
            string tgcPath = Path.Combine(Path.GetDirectoryName(tgPath), "tgc");
            Directory.CreateDirectory(tgcPath);
            DateTime now = DateTime.Now;
            foreach (string r in readings) {
                int i = r.IndexOf('=');
                File.WriteAllText(Path.Combine(tgcPath, r.Substring(0, i) + ".tgc"), now.ToString(LANROREX.myDTformat) + "\t" + r.Substring(i + 1) + "\r\n");
            }
            string err = LANROREX.SetRegKey(Registry.LocalMachine, @"SOFTWARE\WOW6432Node\Thermoguard", "LastPollTerminatedAt", now.ToString(LANROREX.myDTformatForSort));
            Console.WriteLine(string.IsNullOrEmpty(err) ? readings.Length + " readings written to " + tgcPath + ", poll terminated at " + now.ToString(LANROREX.myDTformatForSort) : err);
            return string.IsNullOrEmpty(err) ? 0 : 1;
        }

        static int Board(string sIP, int portSend, int portListen, string usr, string pwd) {
            IPAddress ip = IPAddress.Parse(sIP);
            IPAddress mask = NetworkInterface.GetAllNetworkInterfaces().SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Where(a => a.Address.Equals(ip)).Select(a => a.IPv4Mask).FirstOrDefault() ?? IPAddress.Parse("255.255.255.0");
            byte[] b = ip.GetAddressBytes(), m = mask.GetAddressBytes();
            var bcast = new IPEndPoint(new IPAddress(b.Select((x, i) => (byte)(x | ~m[i])).ToArray()), portListen);
            char[] relays = "00000000".ToCharArray();
            Encoding latin1 = Encoding.GetEncoding(28591);

            using (var udp = new UdpClient(new IPEndPoint(ip, portSend))) {
                udp.EnableBroadcast = true;
                Console.WriteLine("Board " + sIP + " listening on UDP " + portSend + ", reports to " + bcast);
                while (true) {
                    IPEndPoint from = null;
                    string cmd = latin1.GetString(udp.Receive(ref from));
                    string reply;
                    if (cmd == "wer da?") {
                        Console.WriteLine("wer da? from " + from.Address);
                    } else if (!cmd.StartsWith("Sw_")) {
                        Console.WriteLine("ignored: " + cmd);
                        continue;
                    } else {
                        // Sw_on<n><usr><pwd>, Sw_off<n><usr><pwd>, Sw_bl<n><msOn:2><msOff:2><usr><pwd>
                        string op = cmd.StartsWith("Sw_off") ? "off" : cmd.Substring(3, 2);
                        int at = 3 + op.Length;
                        int rel = cmd[at] - '0';
                        string cred = cmd.Substring(at + 1 + (op == "bl" ? 4 : 0));
                        if (cred != usr + pwd) {
                            Console.WriteLine("Relay " + rel + ": wrong user or password");
                            Send(udp, bcast, "NET-PwrCtrl:NoPass:Err");
                            continue;
                        }
                        if (op == "bl") {
                            int msOn = (cmd[at + 1] << 8) | cmd[at + 2], msOff = (cmd[at + 3] << 8) | cmd[at + 4];
                            relays[rel - 1] = 'F';
                            Console.WriteLine("Relay " + rel + " FLASH " + msOn + " ms on, " + msOff + " ms off");
                        } else {
                            relays[rel - 1] = op == "on" ? '1' : '0';
                            Console.WriteLine("Relay " + rel + " " + op.ToUpper());
                        }
                    }
                    reply = "NET-PwrCtrl:STUB-BOARD :" + sIP + ":" + mask + ":0.0.0.0:00.00.00.00.00.00";
                    for (int i = 0; i < 8; i++) reply += ":Nr." + (i + 1) + "," + relays[i];
                    reply += ":0:80:IO-1,0,0:IO-2,0,0:IO-3,0,0:IO-4,0,0:IO-5,0,0:IO-6,0,0:IO-7,0,0:IO-8,0,0:21.5°C:NET-PWRCTRL_STUB:h:n:xor:";
                    Console.WriteLine("status " + new string(relays));
                    Send(udp, bcast, reply);
                }
            }
        }

        static void Send(UdpClient udp, IPEndPoint to, string s) {
            byte[] ba = Encoding.UTF8.GetBytes(s);
            udp.Send(ba, ba.Length, to);
        }
    }
}

/*
 * Loads and saves a binary file of fixed-length sensor records and keeps them in allSensors, keyed
 * by label without regard to case. The constructor only stores the path. ReadAll must run first to
 * fill the dictionary from the file. After that, callers look sensors up by label or by 1-based
 * record position, change them, and call WriteAll to rewrite the whole file from the dictionary.
 * ReadAll and WriteAll walk the same field order and widths, so the two must change together.
 * GetUDPdata queries one sensor over UDP and stores the parsed reply on that sensor, and the
 * remaining helpers turn a sensor's SCPort code into a channel number, a display name or a unit.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

    public class clsSCX
    {
        /// <summary>
        /// Reader over the open file, shared by ReadAll and GetString; GetString works only while
        /// ReadAll has it open.
        /// </summary>
        private BinaryReader binR;
        /// <summary>
        /// Created and closed inside WriteAll only.
        /// </summary>
        private BinaryWriter binW;
        /// <summary>
        /// Path used by both ReadAll and WriteAll, set once by the constructor.
        /// </summary>
        private string fnSCX;
    /// <summary>
    /// Keyed by Label with case-insensitive comparison, so two labels that differ only in case
    /// cannot both be held.
    /// </summary>
    public Dictionary<string, aSensor> allSensors = new Dictionary<string, aSensor>(StringComparer.OrdinalIgnoreCase);


        /// <summary>
        /// Stores the path only; the file is not touched until ReadAll or WriteAll runs.
        /// </summary>
        public clsSCX(string fn)
        {

            fnSCX = fn;
        }

        /// <summary>
        /// Returns an empty string on success and text starting with "!Err" on failure instead of
        /// throwing. When each character encodes to one byte, the field widths below add up to 3000
        /// bytes per record. Any exception, such as a duplicate label or a byte read past the end
        /// of the file, ends the loop and goes to the catch, and allSensors keeps the records added
        /// before it.
        /// </summary>
        public string ReadAll()
        {
            FileStream fsSCX = null;
            long len;
            int pos = 0;
            aSensor sens;

            try
            {
                // Cleared first so a second call does not mix old and new records; the dictionary
                // is emptied even if opening the file then fails.
                allSensors.Clear();
                fsSCX = File.OpenRead(fnSCX);
                len = fsSCX.Length;

                // An empty file is reported as an error rather than giving an empty dictionary.
                if (len == 0)
                {
                    fsSCX.Close();
                    return "!Err: File has length 0";
                }
                // Encoding.Default decides how many bytes each ReadChars call consumes, so it has
                // to match the encoding WriteAll uses for the text fields.
                binR = new BinaryReader(fsSCX, Encoding.Default);

                fsSCX.Seek(0, SeekOrigin.Begin);
                // Reads record after record until the position reaches the length taken at open;
                // the file has no header or record count.
                while (fsSCX.Position < len)
                {
                    // 1-based: the first record gets posInSCX 1, the second 2 and so on, which
                    // GetSensorByNumber searches on.
                    pos++;
                    // Object initializer assignments run in written order, so this list is the
                    // on-disk layout and must mirror WriteAll field for field.
                    sens = new aSensor
                    {
                        Label = GetString(30),
                        Location = GetString(30),
                        Description = GetString(512),
                        IPAddr = GetString(15),
                        SCPort = binR.ReadByte(),
                        MaintPlug = binR.ReadByte(),
                        AlarmChanR1 = binR.ReadByte(),
                        AlarmChanR2 = binR.ReadByte(),
                        timeout = binR.ReadByte(),
                        reserved01 = GetString(3),// reserved 01
                        ParticipateInPoll = binR.ReadByte(),
                        DynPort = binR.ReadByte(),
                        TgFileOut = binR.ReadByte(),
                        IsSwitch = binR.ReadByte(),
                        CalEnable = binR.ReadByte(),
                        CalMode = binR.ReadByte(),
                        MailToName = GetString(200),
                        MailToMail = GetString(200),
                        MailCcName = GetString(200),
                        MailCcMail = GetString(200),
                        CalT1Meas = binR.ReadSingle(),
                        LoLimitDeg = binR.ReadSingle(),
                        LoLimitTrials = binR.ReadByte(),
                        reserved02 = GetString(3),// reserved 02
                        LoLimitSerMode = binR.ReadByte(),
                        AlarmChanNO = binR.ReadByte(),
                        LoLimitEvtMode = binR.ReadByte(),
                        reserved03 = GetString(1),// reserved 03
                        LoLimitSound = binR.ReadByte(),
                        reserved04 = GetString(1),// reserved 04
                        LoLimitSoundFile = GetString(260),
                        LoLimitMail = binR.ReadByte(),
                        LoLimitEvtMail = binR.ReadByte(),
                        LoLimitPopUp = binR.ReadByte(),
                        reserved05 = GetString(1),// reserved 05
                        HiLimitDeg = binR.ReadSingle(),
                        HiLimitTrials = binR.ReadByte(),
                        reserved06 = GetString(3),// reserved 06
                        HiLimitSerMode = binR.ReadByte(),
                        reserved07 = GetString(1),// reserved 07
                        HiLimitEvtMode = binR.ReadByte(),
                        reserved08 = GetString(1),// reserved 08
                        HiLimitSound = binR.ReadByte(),
                        reserved09 = GetString(1),// reserved 09
                        HiLimitSoundFile = GetString(260),
                        HiLimitMail = binR.ReadByte(),
                        HiLimitEvtMail = binR.ReadByte(),
                        HiLimitPopUp = binR.ReadByte(),
                        reserved10 = GetString(1),// reserved 10
                        UseSngSubj = binR.ReadByte(),
                        reserved11 = GetString(1),// reserved 11
                        SngSubj = GetString(50),
                        UseSngBody = binR.ReadByte(),
                        reserved12 = GetString(1),// reserved 12
                        SngBody = GetString(160),
                        UseAOF = binR.ReadByte(),
                        reserved13 = GetString(1),
                        AOFPopUp = binR.ReadByte(),
                        CAMexecNetIO = binR.ReadByte(),
                        AOFMail = binR.ReadByte(),
                        CAMNetIOno = binR.ReadByte(),
                        AOFSound = binR.ReadByte(),
                        CAMNetIOMode = binR.ReadByte(),
                        AOFSoundFile = GetString(260),
                        UseCAM = binR.ReadByte(),
                        CAMRelIFRel = binR.ReadByte(),
                        CAMFile = GetString(260),
                        CAMPara = GetString(50),
                        CAMxMitParas = binR.ReadByte(),
                        CAMexecFile = binR.ReadByte(),
                        CAMexec = binR.ReadByte(),
                        CAMexecRelIF = binR.ReadByte(),
                        AOFUseSensMissText = binR.ReadByte(),
                        CAMRelIFMode = binR.ReadByte(),
                        AOFSensMissText = GetString(40),
                        HostNotIP = binR.ReadByte(),
                        CAMNetIOout = binR.ReadByte(),
                        HostName = GetString(64),
                        CalT1Ref = binR.ReadSingle(),
                        CalT2Meas = binR.ReadSingle(),
                        CalT2Ref = binR.ReadSingle(),
                        CalSampleMeas = binR.ReadSingle(),
                        arrNonAlarm = binR.ReadBytes(42),
                        ACUnit = GetString(4),
                        CAMRelIFCOM = binR.ReadByte(),
                        reserved14 = GetString(66),// reserved 14
                        scxVersion = GetString(4),
                        posInSCX = pos
                    };

                    // Throws if the label is already present (compared without case), which ends
                    // the read through the catch below.
                    allSensors.Add(sens.Label, sens);
                }

                // Closing the reader also closes the stream beneath it.
                binR.Close();
                fsSCX.Close();
            }
            catch (Exception ex) { return "!Err in clsSCX.ReadAll(): " + LANROREX.msgEx(ex); }
            finally { if (fsSCX != null) fsSCX.Close(); }

            // Reached only when every record was read without an exception.
            return string.Empty;
        }

        /// <summary>
        /// Rewrites the whole file from allSensors in the dictionary's enumeration order, with the
        /// field order and widths ReadAll expects. Each text field is cut to its width, the cut
        /// value is stored back into the sensor, and the field is then padded with spaces.
        /// ReadAll's TrimEnd removes that padding again, so trailing spaces in a value are lost on
        /// a round trip. Every string field must be non-null, because its Length is read.
        /// </summary>
        public void WriteAll()
        {
            // Create truncates an existing file, so no old bytes stay after the last record.
            FileStream fs = File.Create(fnSCX);
            // The writer's own encoding never applies to the text fields, because enc turns them
            // into bytes first; byte fields go out as one byte and floats as four.
            binW = new BinaryWriter(fs);
            // Must match the Encoding.Default used by ReadAll. Padding counts characters, so the
            // widths stay exact in bytes only while each character encodes to one byte.
            Encoding enc = Encoding.Default;

            foreach (KeyValuePair<string, aSensor> kvp in allSensors)
            {
                aSensor sensor = kvp.Value;

                // Example: a 35-character label is cut to 30, and a 10-character label gets 20
                // spaces added, so the field is always 30 characters.
                if (sensor.Label.Length > 30) sensor.Label = sensor.Label.Substring(0, 30);
                binW.Write(enc.GetBytes(sensor.Label.PadRight(30, ' ')));

                if (sensor.Location.Length > 30) sensor.Location = sensor.Location.Substring(0, 30);
                binW.Write(enc.GetBytes(sensor.Location.PadRight(30, ' ')));

                if (sensor.Description.Length > 512) sensor.Description = sensor.Description.Substring(0, 512);
                binW.Write(enc.GetBytes(sensor.Description.PadRight(512, ' ')));

                if (sensor.IPAddr.Length > 15) sensor.IPAddr = sensor.IPAddr.Substring(0, 15);
                binW.Write(enc.GetBytes(sensor.IPAddr.PadRight(15, ' ')));

                binW.Write(sensor.SCPort);
                binW.Write(sensor.MaintPlug);
                binW.Write(sensor.AlarmChanR1);
                binW.Write(sensor.AlarmChanR2);
                binW.Write(sensor.timeout);

                // Reserved fields are written back with what ReadAll found in them, after the same
                // cut and pad, so values read from the file are carried over.
                if (sensor.reserved01.Length > 3) sensor.reserved01 = sensor.reserved01.Substring(0, 3);
                binW.Write(enc.GetBytes(sensor.reserved01.PadRight(3, ' ')));

                binW.Write(sensor.ParticipateInPoll);
                binW.Write(sensor.DynPort);
                binW.Write(sensor.TgFileOut);
                binW.Write(sensor.IsSwitch);
                binW.Write(sensor.CalEnable);
                binW.Write(sensor.CalMode);

                if (sensor.MailToName.Length > 200) sensor.MailToName = sensor.MailToName.Substring(0, 200);
                binW.Write(enc.GetBytes(sensor.MailToName.PadRight(200, ' ')));

                if (sensor.MailToMail.Length > 200) sensor.MailToMail = sensor.MailToMail.Substring(0, 200);
                binW.Write(enc.GetBytes(sensor.MailToMail.PadRight(200, ' ')));

                if (sensor.MailCcName.Length > 200) sensor.MailCcName = sensor.MailCcName.Substring(0, 200);
                binW.Write(enc.GetBytes(sensor.MailCcName.PadRight(200, ' ')));

                if (sensor.MailCcMail.Length > 200) sensor.MailCcMail = sensor.MailCcMail.Substring(0, 200);
                binW.Write(enc.GetBytes(sensor.MailCcMail.PadRight(200, ' ')));

                binW.Write(sensor.CalT1Meas);
                binW.Write(sensor.LoLimitDeg);
                binW.Write(sensor.LoLimitTrials);

                if (sensor.reserved02.Length > 3) sensor.reserved02 = sensor.reserved02.Substring(0, 3);
                binW.Write(enc.GetBytes(sensor.reserved02.PadRight(3, ' ')));

                binW.Write(sensor.LoLimitSerMode);
                binW.Write(sensor.AlarmChanNO);
                binW.Write(sensor.LoLimitEvtMode);

                if (sensor.reserved03.Length > 1) sensor.reserved03 = sensor.reserved03.Substring(0, 1);
                binW.Write(enc.GetBytes(sensor.reserved03.PadRight(1, ' ')));

                binW.Write(sensor.LoLimitSound);

                if (sensor.reserved04.Length > 1) sensor.reserved04 = sensor.reserved04.Substring(0, 1);
                binW.Write(enc.GetBytes(sensor.reserved04.PadRight(1, ' ')));

                if (sensor.LoLimitSoundFile.Length > 260) sensor.LoLimitSoundFile = sensor.LoLimitSoundFile.Substring(0, 260);
                binW.Write(enc.GetBytes(sensor.LoLimitSoundFile.PadRight(260, ' ')));

                binW.Write(sensor.LoLimitMail);
                binW.Write(sensor.LoLimitEvtMail);
                binW.Write(sensor.LoLimitPopUp);

                if (sensor.reserved05.Length > 1) sensor.reserved05 = sensor.reserved05.Substring(0, 1);
                binW.Write(enc.GetBytes(sensor.reserved05.PadRight(1, ' ')));

                binW.Write(sensor.HiLimitDeg);
                binW.Write(sensor.HiLimitTrials);

                if (sensor.reserved06.Length > 3) sensor.reserved06 = sensor.reserved06.Substring(0, 3);
                binW.Write(enc.GetBytes(sensor.reserved06.PadRight(3, ' ')));

                binW.Write(sensor.HiLimitSerMode);

                if (sensor.reserved07.Length > 1) sensor.reserved07 = sensor.reserved07.Substring(0, 1);
                binW.Write(enc.GetBytes(sensor.reserved07.PadRight(1, ' ')));

                binW.Write(sensor.HiLimitEvtMode);

                if (sensor.reserved08.Length > 1) sensor.reserved08 = sensor.reserved08.Substring(0, 1);
                binW.Write(enc.GetBytes(sensor.reserved08.PadRight(1, ' ')));

                binW.Write(sensor.HiLimitSound);

                if (sensor.reserved09.Length > 1) sensor.reserved09 = sensor.reserved09.Substring(0, 1);
                binW.Write(enc.GetBytes(sensor.reserved09.PadRight(1, ' ')));

                if (sensor.HiLimitSoundFile.Length > 260) sensor.HiLimitSoundFile = sensor.HiLimitSoundFile.Substring(0, 260);
                binW.Write(enc.GetBytes(sensor.HiLimitSoundFile.PadRight(260, ' ')));

                binW.Write(sensor.HiLimitMail);
                binW.Write(sensor.HiLimitEvtMail);
                binW.Write(sensor.HiLimitPopUp);

                if (sensor.reserved10.Length > 1) sensor.reserved10 = sensor.reserved10.Substring(0, 1);
                binW.Write(enc.GetBytes(sensor.reserved10.PadRight(1, ' ')));

                binW.Write(sensor.UseSngSubj);

                if (sensor.reserved11.Length > 1) sensor.reserved11 = sensor.reserved11.Substring(0, 1);
                binW.Write(enc.GetBytes(sensor.reserved11.PadRight(1, ' ')));

                if (sensor.SngSubj.Length > 50) sensor.SngSubj = sensor.SngSubj.Substring(0, 50);
                binW.Write(enc.GetBytes(sensor.SngSubj.PadRight(50, ' ')));

                binW.Write(sensor.UseSngBody);

                if (sensor.reserved12.Length > 1) sensor.reserved12 = sensor.reserved12.Substring(0, 1);
                binW.Write(enc.GetBytes(sensor.reserved12.PadRight(1, ' ')));

                if (sensor.SngBody.Length > 160) sensor.SngBody = sensor.SngBody.Substring(0, 160);
                binW.Write(enc.GetBytes(sensor.SngBody.PadRight(160, ' ')));

                binW.Write(sensor.UseAOF);

                if (sensor.reserved13.Length > 1) sensor.reserved13 = sensor.reserved13.Substring(0, 1);
                binW.Write(enc.GetBytes(sensor.reserved13.PadRight(1, ' ')));

                binW.Write(sensor.AOFPopUp);
                binW.Write(sensor.CAMexecNetIO);
                binW.Write(sensor.AOFMail);
                binW.Write(sensor.CAMNetIOno);
                binW.Write(sensor.AOFSound);
                binW.Write(sensor.CAMNetIOMode);

                if (sensor.AOFSoundFile.Length > 260) sensor.AOFSoundFile = sensor.AOFSoundFile.Substring(0, 260);
                binW.Write(enc.GetBytes(sensor.AOFSoundFile.PadRight(260, ' ')));

                binW.Write(sensor.UseCAM);
                binW.Write(sensor.CAMRelIFRel);

                if (sensor.CAMFile.Length > 260) sensor.CAMFile = sensor.CAMFile.Substring(0, 260);
                binW.Write(enc.GetBytes(sensor.CAMFile.PadRight(260, ' ')));

                if (sensor.CAMPara.Length > 50) sensor.CAMPara = sensor.CAMPara.Substring(0, 50);
                binW.Write(enc.GetBytes(sensor.CAMPara.PadRight(50, ' ')));

                binW.Write(sensor.CAMxMitParas);
                binW.Write(sensor.CAMexecFile);
                binW.Write(sensor.CAMexec);
                binW.Write(sensor.CAMexecRelIF);
                binW.Write(sensor.AOFUseSensMissText);
                binW.Write(sensor.CAMRelIFMode);

                if (sensor.AOFSensMissText.Length > 40) sensor.AOFSensMissText = sensor.AOFSensMissText.Substring(0, 40);
                binW.Write(enc.GetBytes(sensor.AOFSensMissText.PadRight(40, ' ')));

                binW.Write(sensor.HostNotIP);
                binW.Write(sensor.CAMNetIOout);

                if (sensor.HostName.Length > 64) sensor.HostName = sensor.HostName.Substring(0, 64);
                binW.Write(enc.GetBytes(sensor.HostName.PadRight(64, ' ')));

                binW.Write(sensor.CalT1Ref);
                binW.Write(sensor.CalT2Meas);
                binW.Write(sensor.CalT2Ref);
                binW.Write(sensor.CalSampleMeas);
                // Written as given with no length check, while ReadAll reads back exactly 42 bytes
                // here, so any other length shifts every later field.
                binW.Write(sensor.arrNonAlarm);

                if (sensor.ACUnit.Length > 4) sensor.ACUnit = sensor.ACUnit.Substring(0, 4);
                binW.Write(enc.GetBytes(sensor.ACUnit.PadRight(4, ' ')));

                binW.Write(sensor.CAMRelIFCOM);

                if (sensor.reserved14.Length > 66) sensor.reserved14 = sensor.reserved14.Substring(0, 66);
                binW.Write(enc.GetBytes(sensor.reserved14.PadRight(66, ' ')));

                if (sensor.scxVersion.Length > 4) sensor.scxVersion = sensor.scxVersion.Substring(0, 4);
                binW.Write(enc.GetBytes(sensor.scxVersion.PadRight(4, ' ')));
            }
            // Closing the writer flushes it and also closes fs.
            binW.Close();
            fs.Close();
        }

        /// <summary>
        /// Looks the label up without regard to case. A miss is logged through Trace and returns
        /// null, so callers must check for null.
        /// </summary>
        public aSensor GetSensorByLabel(string lbl)
        {
            aSensor sens;

            if (allSensors.TryGetValue(lbl, out sens)) return sens;

            Trace.WriteLine("!Err: Sensor " + lbl + " not found.");
            return null;
        }

        /// <summary>
        /// no is the 1-based record position from the last ReadAll, not a dictionary index. Values
        /// above Count or below 1 are logged and return null; otherwise the dictionary is scanned
        /// for a matching posInSCX. Example: with three sensors read, 4 is rejected by the first
        /// check and 2 returns the second record in the file.
        /// </summary>
        public aSensor GetSensorByNumber(int no)
        {
            if (no > allSensors.Count)
            {
                Trace.WriteLine("!Err: Can not get sensor #" + no + ". Only " + allSensors.Count + " sensors in <allSensors>.");
                return null;
            }

            if (no < 1)
            {
                Trace.WriteLine("!Err: Number must be >0");
                return null;
            }

            // Linear scan. A sensor added to allSensors without going through ReadAll keeps
            // posInSCX 0 and is never matched.
            foreach (KeyValuePair<string, aSensor> kvp in allSensors)
            {
                if (kvp.Value.posInSCX == no) return kvp.Value;
            }

            Trace.WriteLine("!Err: No sensor with pos #" + no + " could be found.");
            return null;
        }

        /// <summary>
        /// Reads len characters from the shared reader and drops only trailing spaces, undoing
        /// WriteAll's padding; leading spaces stay. Near the end of the stream ReadChars can return
        /// fewer characters without throwing.
        /// </summary>
        private string GetString(int len)
        {
            return new string(binR.ReadChars(len)).TrimEnd(' ');
        }

        /// <summary>
        /// One record of the file. Every field from Label through scxVersion has a slot in the
        /// layout that ReadAll reads and WriteAll writes, in the order declared here; posInSCX and
        /// the members after it live in memory only.
        /// </summary>
        public class aSensor
        {
            public string Label;
            public string Location;
            public string Description;
            public string IPAddr;
            /// <summary>
            /// Code decoded by MapPortForHTTPgetSingle, scxPort2Str and getUnit, whose switches
            /// handle 0 to 21.
            /// </summary>
            public byte SCPort;
            public byte MaintPlug;
            public byte AlarmChanR1;
            public byte AlarmChanR2;
            /// <summary>
            /// Seconds. GetUDPdata multiplies this by 1000 for the socket receive timeout, and 0
            /// leaves the receive with no time limit.
            /// </summary>
            public byte timeout;
            public string reserved01;
            public byte ParticipateInPoll;
            public byte DynPort;
            public byte TgFileOut;
            public byte IsSwitch;
            public byte CalEnable;
            public byte CalMode;
            public string MailToName;
            public string MailToMail;
            public string MailCcName;
            public string MailCcMail;
            public float CalT1Meas;
            public float LoLimitDeg;
            public byte LoLimitTrials;
            public string reserved02;
            public byte LoLimitSerMode;
            public byte AlarmChanNO;
            public byte LoLimitEvtMode;
            public string reserved03;
            public byte LoLimitSound;
            public string reserved04;
            public string LoLimitSoundFile;
            public byte LoLimitMail;
            public byte LoLimitEvtMail;
            public byte LoLimitPopUp;
            public string reserved05;
            public float HiLimitDeg;
            public byte HiLimitTrials;
            public string reserved06;
            public byte HiLimitSerMode;
            public string reserved07;
            public byte HiLimitEvtMode;
            public string reserved08;
            public byte HiLimitSound;
            public string reserved09;
            public string HiLimitSoundFile;
            public byte HiLimitMail;
            public byte HiLimitEvtMail;
            public byte HiLimitPopUp;
            public string reserved10;
            public byte UseSngSubj;
            public string reserved11;
            public string SngSubj;
            public byte UseSngBody;
            public string reserved12;
            public string SngBody;
            public byte UseAOF;
            public string reserved13;
            public byte AOFPopUp;
            public byte CAMexecNetIO;
            public byte AOFMail;
            public byte CAMNetIOno;
            public byte AOFSound;
            public byte CAMNetIOMode;
            public string AOFSoundFile;
            public byte UseCAM;
            public byte CAMRelIFRel;
            public string CAMFile;
            public string CAMPara;
            public byte CAMxMitParas;
            public byte CAMexecFile;
            public byte CAMexec;
            public byte CAMexecRelIF;
            public byte AOFUseSensMissText;
            public byte CAMRelIFMode;
            public string AOFSensMissText;
            public byte HostNotIP;
            public byte CAMNetIOout;
            public string HostName;
            public float CalT1Ref;
            public float CalT2Meas;
            public float CalT2Ref;
            public float CalSampleMeas;
            /// <summary>
            /// Always 42 bytes when filled by ReadAll.
            /// </summary>
            public byte[] arrNonAlarm;
            /// <summary>
            /// Up to 4 characters; getUnit returns it as the unit for SCPort codes 15 to 18.
            /// </summary>
            public string ACUnit;
            public byte CAMRelIFCOM;
            public string reserved14;
            public string scxVersion;
            /// <summary>
            /// Set by ReadAll from the record's 1-based place in the file and never written back.
            /// </summary>
            public int posInSCX;

            /// <summary>
            /// Empty when IsSwitch and both relay channels are 0, and "Switch" when IsSwitch is 1.
            /// Otherwise the result is "Rel#", then "1" if AlarmChanR1 is 1 or "2" for any other
            /// value, then "NO" if AlarmChanNO is 1 or "NC" otherwise. Example: IsSwitch 0,
            /// AlarmChanR1 0, AlarmChanR2 1 and AlarmChanNO 0 give "Rel#2NC".
            /// </summary>
            public string swMode
            {
                get
                {
                    if (IsSwitch == 0 && AlarmChanR1 == 0 && AlarmChanR2 == 0) return string.Empty;
                    if (IsSwitch == 1) return "Switch";
                    string rlyChan = "Rel#";
                    if (AlarmChanR1 == 1) rlyChan += "1"; else rlyChan += "2";
                    if (AlarmChanNO == 1) rlyChan += "NO"; else rlyChan += "NC";
                    return rlyChan;
                }
            }

            /// <summary>
            /// Runtime state that is not part of the file; it starts as "n/a".
            /// </summary>
            public string tgcStatus = "n/a";
            public clsTgcInfo tgcInfo = new clsTgcInfo();
            /// <summary>
            /// Null until a successful GetUDPdata call assigns it.
            /// </summary>
            public UDPdata udpData;
        }

            /// <summary>
            /// Values parsed from a sensor's UDP reply by GetUDPdata, all kept as text.
            /// </summary>
            public class UDPdata
            {
                public string MAC;
                public string IP;
                public string TGModel;
                public string BaseHW;
                public string IOSW;

                public UDPdata()
                {

                }
            }

        /// <summary>
        /// Sends the ASCII text "Version 1.03" to the sensor on UDP port 8513, waits up to
        /// sensor.timeout seconds for one reply of at most 1024 bytes, and decodes fields at fixed
        /// byte offsets in it. On success, errTxt is empty and sensor.udpData is replaced. On any
        /// exception, errTxt gets the exception text and sensor.udpData is left as it was.
        /// </summary>
        public void GetUDPdata(aSensor sensor, out string errTxt)
        {
            UDPdata udpData = new UDPdata();
            Socket SCsocket = null;

            try
            {
                errTxt = string.Empty;

                // IPAddress.Parse needs a literal address in IPAddr; HostName is not consulted
                // here, and an unparsable value throws into the catch.
                IPEndPoint sensorEp = new IPEndPoint(IPAddress.Parse(sensor.IPAddr), 8513);
                SCsocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                Byte[] buffer;
                buffer = Encoding.ASCII.GetBytes("Version 1.03");

                SCsocket.ReceiveTimeout = sensor.timeout * 1000;
                SCsocket.SendTo(buffer, buffer.Length, SocketFlags.None, sensorEp);

                // ReceiveFrom overwrites ep with the sender of the datagram it actually receives.
                EndPoint ep = new IPEndPoint(IPAddress.Parse(sensor.IPAddr), 8513);
                // Bytes past the end of a shorter reply stay zero and are decoded like any others.
                buffer = new byte[1024];
                SCsocket.ReceiveFrom(buffer, ref ep);
                SCsocket.Close();

                // Hex text of the whole buffer, two characters per byte, so hex index i refers to
                // byte i/2; Model, BaseHW and IOSW below index this string, not the buffer.
                string allBytes = BitConverter.ToString(buffer).Replace("-", string.Empty);

                Byte[] macGet = new Byte[6];
                // Bytes 260 to 265 in order; BitConverter formats them as six hex pairs joined by
                // hyphens.
                Array.Copy(buffer, 260, macGet, 0, 6);
                udpData.MAC = BitConverter.ToString(macGet); //String representation

                string sIP = string.Empty;
                // Walks bytes 269 down to 266, so the address is stored low byte first: bytes a,
                // b, c and d at 266 to 269 read as d.c.b.a. The trailing dot is trimmed
                // afterwards.
                for (int i = 269; i >= 266; i--)
                {
                    sIP += buffer[i] + ".";
                }

                udpData.IP = sIP.Trim('.');

                string Model = string.Empty;
                // Hex indexes 202 down to 192 in steps of 2 pick bytes 101 down to 96, which
                // builds a 48-bit little-endian number as hex text.
                for (int i = 202; i >= 192; i = i - 2)
                {
                    Model = Model + allBytes.Substring(i, 2);
                }
                // The decimal form needs at least 12 digits. The five characters from index 7
                // become TGModel, and a shorter number makes Substring throw into the catch.
                Model = Convert.ToInt64(Model, 16).ToString();
                udpData.TGModel = Model.Substring(7, 5);

                string BaseHW = string.Empty;
                // Hex indexes 66 and 64 are bytes 33 and 32, read as a 16-bit little-endian value.
                // Example: byte 32 = 0x10 and byte 33 = 0x02 give hex "0210", which is 528 in
                // decimal.
                for (int i = 66; i >= 64; i = i - 2)
                {
                    BaseHW = BaseHW + allBytes.Substring(i, 2);
                }
                udpData.BaseHW = Convert.ToInt64(BaseHW, 16).ToString();

                // Hex indexes 432 and 436 are bytes 216 and 218, each shown in decimal and joined
                // with a dot. Example: 0x01 and 0x0A give "1.10".
                int POne = Convert.ToInt32(allBytes.Substring(432, 2), 16);
                int PTwo = Convert.ToInt32(allBytes.Substring(436, 2), 16);
                udpData.IOSW = POne + "." + PTwo;
            }
            catch (Exception ex)
            {
                errTxt = LANROREX.msgEx(ex);
                return;
            }
            finally
            {
                // Releases the socket when an exception skips the Close after ReceiveFrom.
                if (SCsocket != null) SCsocket.Close();
            }

            // Reached only on success, because the catch returns first.
            sensor.udpData = udpData;
        }
    /// <summary>
    /// Turns an SCPort code into a channel number as text, or an empty string when the code has
    /// none. Codes 0 and 1 both give "1", codes 2 to 8 give themselves, 15 to 17 give 1 to 3, and
    /// 19 to 21 also give 1 to 3. Codes 9 to 14, 18 and any other code give an empty string.
    /// Example: 16 gives "2" and 20 gives "2".
    /// </summary>
    public string MapPortForHTTPgetSingle(int scxPort)
    {
        switch (scxPort)
        {
            case 0:  // SC-1
            case 1:  // SC-2 SC-8
                return "1";

            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:

                return scxPort.ToString();

            case 9:  // HC-1 Temp
            case 10: // HC-1 Humi
            case 11: // HR-1 Temp
            case 12: // HR-1 Humi
            case 13: // Simulation file Temp
            case 14: // Simulation file Humi

                return string.Empty;

            case 15: // AC1
            case 16: // AC2
            case 17: // AC2single3

                return (scxPort - 14).ToString();

            case 18: // text file received from other program

                return string.Empty;

            case 19:
            case 20:
            case 21:

                return (scxPort - 18).ToString();

            default:
                return string.Empty;
        }
    }



    /// <summary>
    /// Display name for an SCPort code. Codes 3 to 8 are built as "SC8 Port" plus the code, and
    /// codes outside 0 to 21 give an empty string.
    /// </summary>
    public string scxPort2Str(int scxPort)
    {
        switch (scxPort)
        {
            case 0: // SC-1
                return "SC1";
            case 1: // SC2 / SC8 Port1
                return "SC2 or SC8 Port1";
            case 2: // SC2 / SC8 Port2
                return "SC2 or SC8 Port2";
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
                return "SC8 Port" + scxPort.ToString();
            case 9: // HC-1 Temp
                return "HC1 Temperature";
            case 10: // HC-1 Humi
                return "HC1 Humidity";
            case 11: // HR-1 Temp
                return "HR1 Temperature";
            case 12: // HR-1 Humi
                return "HR1 Humidity";
            case 13: // Simulation file Temp
                return "Simulation file Temperature";
            case 14: // Simulation file Humi
                return "Simulation file Humidity";
            case 15: // AC1
                return "AC2 Port1";
            case 16: // AC2
                return "AC2 Port2";
            case 17: // AC2single3
                return "AC2 /single3";
            case 18: // text file received from other program
                return "Text file";
            case 19: // HM/HF Temp
                return "HM1/HF1 Temperature";
            case 20: // HM/HF Humidity
                return "HM1/HF1 Humidity";
            case 21: // HM/HF Pressure
                return "HM1 Atmospheric pressure";
            default:
                return string.Empty;
        }
    }
    /// <summary>
    /// Fixed unit text by code: "°C" for 0 to 9, 11, 13 and 19, "%RH" for 10, 12, 14 and 20, and
    /// "hPA" for 21. Codes 15 to 18 return the sensor's own ACUnit read from the file, and unknown
    /// codes give an empty string.
    /// </summary>
    public string getUnit(aSensor sens)
    {
        switch (sens.SCPort)
        {
            case 0: // SC-1
            case 1: // SC-2 SC8
            case 2: // SC-2 SC8
            case 3: // SC-8
            case 4: // SC-8
            case 5: // SC-8
            case 6: // SC-8
            case 7: // SC-8
            case 8: // SC-8
            case 9: // HC-1 temp
            case 11: //HR-1 temp
            case 13: // Simulationsdatei temp
            case 19: // HM/HF temp
                return "°C";
            case 10: //HC-1 hum
            case 12: //HR-1 hum
            case 14: // Simulationsdatei hum
            case 20: //HM/HF hum
                return "%RH";
            case 21: // HM/HF pressure
                return "hPA";
            case 15: // AC2-1
            case 16: // AC2-2
            case 17: // AC2-single3
            case 18: // Fremddatei
                return sens.ACUnit;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Runtime values attached to each aSensor through tgcInfo and never written to the file. Every
    /// string starts as "n/a" and tgcCurrValueF starts as -11111.
    /// </summary>
    public class clsTgcInfo
    {
        public string tgcLine = "n/a";
        public string tgcDateTime = "n/a";
        public float tgcCurrValueF = -11111;
        public string tgcCurrValue = "n/a";
        public string tgcStatSymbol = "n/a";
        public string tgcRetr = "n/a";

        public clsTgcInfo()
        {
        }
    }
}

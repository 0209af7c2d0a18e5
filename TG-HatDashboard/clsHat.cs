using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Net.NetworkInformation;

public class clsHat
{
    public const string cWerda = "wer da?";
    public const string cUDPPortErr = "UDPPortErr";
    public const string cNoPass = "PASSWRDERR";
    public const int defUDPPortSend = 75;
    public const int defUDPPortListen = 77;

    [Conditional("DEBUG")]
    static void dbgi(string s) { }

    public class clsInvData
    {
        public string Intro;
        public string Hostname;
        public string IP, SubMask, Gateway, MAC;
        public byte[] RelStatus;
        public string RelStatusAsString;
        public string Temperature;
        public string FWversion;
    }

    public delegate void MyEventHandler(object o, MyEventArgs e);
    public static event MyEventHandler myEvent;

    public enum msgClass
    {
        NewStat = 0,
        Error = 1
    }

    static void OnMyEvent(MyEventArgs e)
    {
        if (myEvent != null)
        {
            myEvent(new object(), e);
        }
    }

    static void MyMsgEvt(msgClass msgCls, string msgText)
    {
        OnMyEvent(new MyEventArgs(msgCls, msgText));
    }

    public class MyEventArgs : EventArgs
    {
        public readonly msgClass msgCls;
        public readonly string msgTxt;

        public MyEventArgs(msgClass m_msgCls, string m_msgTxt)
        {
            this.msgCls = m_msgCls;
            this.msgTxt = m_msgTxt;
        }
    }


    public bool IsHostPingable(string nameOrAddress, int timeOutMs)
    {
        bool pingable = false;
        Ping pinger = null;

        try
        {
            pinger = new Ping();
            PingReply reply = pinger.Send(nameOrAddress, timeOutMs);
            pingable = reply.Status == IPStatus.Success;
        }
        catch (PingException)
        {
            // Discard PingExceptions and return false;
        }
        finally
        {
            if (pinger != null)
            {
                pinger.Dispose();
            }
        }

        return pingable;
    }

    #region StringToData

    public static clsInvData InventoryStringToData(string sInv)
    {
        clsInvData oInvData = new clsInvData();
        if (sInv.Contains(":NoPass:Err"))
        {   // no data, but this indication:
            oInvData.Intro = cNoPass;
            return oInvData;
        }
        string[] sInvParts = sInv.Split(':');
        int partsFound = sInvParts.Length;
        if (partsFound != 30)
        {
            MyMsgEvt(msgClass.Error, "!Err: Format Error in response (not expected 30 parts, but " + partsFound.ToString() + "! Any vendor modification?)");
            return null;
        }

        oInvData.Intro = sInvParts[0];
        oInvData.Hostname = sInvParts[1].Trim();
        oInvData.IP = sInvParts[2];
        oInvData.SubMask = sInvParts[3];
        oInvData.Gateway = sInvParts[4];
        oInvData.MAC = sInvParts[5];

        oInvData.RelStatusAsString = string.Empty;
        oInvData.RelStatus = new byte[9];
        int h;
        for (h = 1; h <= 8; h++)
        {
            string[] rel = sInvParts[5 + h].Split(','); // not %x, because value goes like 03,1 (1232) or 03,0 (1232) on FW2. FW1 no tested 03,0
            switch (rel[1])
            {
                case "0":
                case "1":
                    oInvData.RelStatus[h] = Convert.ToByte(rel[1]); // now FW2: 03,0 or 03,1
                    break;
                case "2":
                case "3":
                case "f":   // Shelly
                case "F":   // Shelly
                    oInvData.RelStatus[h] = 3;
                    break;
            }
            oInvData.RelStatusAsString += oInvData.RelStatus[h].ToString(); // this is for the clear temp status because the exception entries are being normalized to text capital F
        }
        oInvData.RelStatusAsString = oInvData.RelStatusAsString.Replace("3", "F");

        oInvData.Temperature = sInvParts[24];
        oInvData.FWversion = sInvParts[25];
        return oInvData;
    }

    #endregion


    #region UDPListen

    public async void StartUDPListener(int readPort)
    {
        try
        {
            IPEndPoint ep = new IPEndPoint(IPAddress.Any, readPort);
            UdpClient udpClient = new UdpClient();
            udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udpClient.Client.Bind(ep);

            using (udpClient)
            {
                while (true)
                {
                    try
                    {
                        UdpReceiveResult result = await udpClient.ReceiveAsync();
                        string sInv = Encoding.Default.GetString(result.Buffer).Trim();
                        // FW1: 00,f --> 00,3
                        // second part of the array is 00 or 2 or 3 when no relay is connected to the HAT
                        sInv = sInv.Replace(",2", ",F");    // FW2 answer: 00,2
                        sInv = sInv.Replace(",3", ",F");    // FW1 answer: 00,3 + comma intentional to not replace elsewhere in the line!
                        MyMsgEvt(msgClass.NewStat, sInv);
                    }
                    catch
                    {
                        Trace.WriteLine("EX1");
                        break;
                    }
                }
            }
        }
        catch (Exception error)
        {
            Trace.WriteLine("EX2: " + error.Message);
        }
    }
    #endregion



    #region UDPSend

    public void SendUDP(string sIP, int SendPort, string sCmd)
    {
        try
        {
            UdpClient udpClient = new UdpClient();
            IPAddress ip;
            IPAddress.TryParse(sIP, out ip);
            IPEndPoint ep = new IPEndPoint(ip, SendPort);
            byte[] sendBytes = Encoding.ASCII.GetBytes(sCmd);
            udpClient.Send(sendBytes, sendBytes.Length, ep);
            udpClient.Close();
        }
        catch (System.Exception err)
        {
            MyMsgEvt(msgClass.Error, "!Err: Exception in SendUDP: " + err.Message);
        }
    }

    public bool SwitchRelayFlashON(string sIP, int SendPort, int relNo, UInt16 msOn, UInt16 msOff, string usr, string pwd)
    {
        IPAddress ip;
        if (!IPAddress.TryParse(sIP, out ip))
            return false;
        UdpClient udpClient = new UdpClient();
        IPEndPoint ep = new IPEndPoint(ip, SendPort);
        string sCmd = "Sw_bl" + relNo.ToString() + "xxyy" + usr + pwd;
        byte[] sendBytes = Encoding.ASCII.GetBytes(sCmd);

        sendBytes[6] = (byte)(msOn >> 8);
        sendBytes[7] = (byte)msOn;
        sendBytes[8] = (byte)(msOff >> 8);
        sendBytes[9] = (byte)msOff;

        udpClient.Send(sendBytes, sendBytes.Length, ep);
        udpClient.Close();
        return true;
    }
    /// <summary>
    /// Send command to switch relay on or off taking username and password into account.
    /// Syntax of fixed commands: "Sw_onR" and "Sw_offR" whereby R is the relay no between 1 and 8 and then usr:pwd as appended strings
    /// </summary>
    /// <param name="sIP">IP Address of the target</param>
    /// <param name="SendPort">UDP Port (Send defined by user, Listen Default = 77), defined by Constant defUDPPortSend</param>
    /// <param name="ONorOFF">== 1= ON else OFF</param>
    /// <param name="relNo">The number of the relay to switch ON or OFF</param>
    /// <param name="usr">Client-side stored username</param>
    /// <param name="pwd">Client-side stored password</param>
    /// <returns>bool okay</returns>
    public bool SwitchRelayONOFF(string sIP, int SendPort, int ONorOFF, int relNo, string usr, string pwd)
    {
        IPAddress ip;
        if (!IPAddress.TryParse(sIP, out ip))
            return false;
        UdpClient udpClient = new UdpClient();
        IPEndPoint ep = new IPEndPoint(ip, SendPort);
        string sCmd;
        if (ONorOFF == 1)
            sCmd = "Sw_on";
        else
            sCmd = "Sw_off";
        sCmd += relNo.ToString();
        sCmd += usr + pwd;
        byte[] sendBytes = Encoding.ASCII.GetBytes(sCmd);
        udpClient.Send(sendBytes, sendBytes.Length, ep);
        udpClient.Close();
        return true;
    }

    #endregion
}

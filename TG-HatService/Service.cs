using System;
using System.Linq;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Threading;
using System.ComponentModel;
using System.ServiceProcess;

namespace TG_Hat
{
    public class Service : ServiceBase
    {
        bool stopping;
        readonly ManualResetEvent stoppedEvent;
        static GSThat lanrorexHat;
        static clsCore core;

        EventLog evtLog;

        System.ComponentModel.IContainer components;

        const int CheckEveryXMilliseconds = 1000;

		/// <summary>
		/// Waits the given time, or less when the service is stopped. The cancellation arrives as
		/// an AggregateException, is logged as info, and the token source is disposed.
		/// </summary>
		void WaitMillisecondsOrStop(int pauseMilliseconds)
		{
			try
			{
				Task.Delay(pauseMilliseconds, svcStoppedTokSrc.Token).Wait();
			}
			catch (AggregateException aggregateException)
			{
				foreach (var exception in aggregateException.InnerExceptions)
				{
					lanrorexHat.dbgInf(exception.GetType().Name + ": " + exception.Message);
				}
				svcStoppedTokSrc.Dispose();
			}
		}

		/// <summary>
		/// Replaced when the worker starts. OnStop cancels whichever source is current.
		/// </summary>
		CancellationTokenSource svcStoppedTokSrc = new CancellationTokenSource();

		string sSavLastPoll = null;

        public Service(GSThat _lanrorexHat)
        {
			InitializeComponent();
			evtLog = new EventLog();
			evtLog.Log = "Application";
			evtLog.Source = GSThat.cSvcName;

			evtLog.WriteEntry(evtLog.Source + " Constructor");

			AutoLog = false; //If this is left out, log messages appear twice in Event Viewer

			lanrorexHat = _lanrorexHat; //needed for both, Service and Window execution
			core = new clsCore(lanrorexHat);

			stopping = false;
            /* create the stop event handle */
            stoppedEvent = new ManualResetEvent(false);

			
		} //Service()

		protected override void OnStart(string[] args)
        {
			evtLog.WriteEntry(evtLog.Source + " OnStart");
			lanrorexHat.dbg("OnStart");

			/* "ServiceWorkerThread" is a method below ... */
			ThreadPool.QueueUserWorkItem(new WaitCallback(ServiceWorkerThread));
        }


		/// <summary>
		/// stopping is set before Stop(), so OnStop neither cancels nor waits on the already
		/// signalled stoppedEvent.
		/// </summary>
		public void TerminateService(string msg)
		{
			lanrorexHat.dbgErr(evtLog.Source + ": " + msg);
			lanrorexHat.dbg("Exiting ServiceWorkerThread (abnormally) <..");
			evtLog.WriteEntry(msg, EventLogEntryType.Error, 6666);
			stopping = true;
			stoppedEvent.Set();
			Stop();
		}


		void ServiceWorkerThread(Object state)
        {
			svcStoppedTokSrc = new CancellationTokenSource();

			lanrorexHat.dbg("Entering ServiceWorkerThread >..");

			hatMsgEventListener evtListener;

			string ret = lanrorexHat.CheckTGHatIni(); if (string.IsNullOrEmpty(ret)) ret = lanrorexHat.CheckTGconfiguration("SERVICE");
			if (! string.IsNullOrEmpty(ret))
			{
				TerminateService("!Err in CheckTGconfiguration): " + ret);
				return;
			}

			ret = lanrorexHat.ini_readDevices();
			if (!string.IsNullOrEmpty(ret))
			{
				TerminateService("!Err in initDevices(): "+ ret);
				return;
			}
			else 
			{
				// Listeners and the device query run only in real mode. The following wait gives
				// inventory replies a second to fill currStatus before polling starts.
				if (!lanrorexHat.VIRTUALMODE)
				{
					lanrorexHat.StartUDPListenersForAllPorts();
					evtListener = new hatMsgEventListener();
					clsHat.myEvent += new clsHat.MyEventHandler(evtListener.doActionIfMsgFiredFromHat); //AddRelStatusFromInventoryMsg
					lanrorexHat.SendWerDaToAllDevices();
					//Loosely coupled: Windows RAISES INVENTORY messages, 
					//      and doActionIfMsgFiredFromHat() RECEIVES and STORES a relay status - but doesn't know anything about other devices
					WaitMillisecondsOrStop(CheckEveryXMilliseconds);
				}
			}

			ret =lanrorexHat.ini_readSensors();
			if (!string.IsNullOrEmpty(ret))
			{
				TerminateService("!Err in init_readSensors(): " + ret);
				return;
			}
			else
			{
				lanrorexHat.dbgInf(lanrorexHat.dSensors.Count.ToString() + " sensors read from ini");
			}

			while (!stopping)
			{
				WaitMillisecondsOrStop(CheckEveryXMilliseconds);
				if (!stopping)
				{
					// Action runs only when this value compares greater than the one seen on the
					// previous check. Its text order must therefore follow time order.
					string currSavLastPoll = LANROREX.GetRegKey(Registry.LocalMachine, @"SOFTWARE\WOW6432Node\Thermoguard", "LastPollTerminatedAt");
					// Seeding once with the current value (empty while there is none) keeps a poll
					// that ended before the start from triggering Action.
					if (sSavLastPoll == null) sSavLastPoll = currSavLastPoll;
					if (string.Compare(currSavLastPoll, sSavLastPoll) > 0)
					{
						core.Action();
					}
					sSavLastPoll = currSavLastPoll;
				}
			}

			lanrorexHat.dbg("Exiting ServiceWorkerThread <..");
			stoppedEvent.Set();
		}


		protected override void OnStop()
        {
			lanrorexHat.dbg("OnStop >..");
			// Cancelling ends the worker's current wait at once. WaitOne returns once the loop has
			// exited and set stoppedEvent.
			if (!stopping)
			{
				stopping = true;
				svcStoppedTokSrc.Cancel();
				stoppedEvent.WaitOne();
			}
			lanrorexHat.dbg("OnStop <..");
		}


		protected override void Dispose(bool disposing)
		{
		  if ( disposing && ( components != null ) )
		  {
		    components.Dispose();
		  } //if 
		  base.Dispose( disposing );
		} //Dispose()

		private void InitializeComponent()
		{
			this.ServiceName = GSThat.cSvcName;
		}


		class hatMsgEventListener
		{
			/// <summary>
			/// Messages other than NewStat status reports are only logged. Otherwise the first
			/// device whose IP is a field of the text (":ip:") and whose status differs takes the
			/// inventory status.
			/// </summary>
			public void doActionIfMsgFiredFromHat(object o, clsHat.MyEventArgs e)
			{
				string iMsgTxt = e.msgTxt;
				if (e.msgCls != clsHat.msgClass.NewStat)
				{
					lanrorexHat.dbg("Fired from clsHat: " + iMsgTxt);
					return;
				}

				for (int idev = 1; idev < lanrorexHat.dDevices.Count; idev++)
				{
					GSThat.clsDevice dev = lanrorexHat.dDevices[idev];
					if (iMsgTxt.Contains(":" + dev.IP + ":")) 
					{
						clsHat.clsInvData id = clsHat.InventoryStringToData(iMsgTxt);
						if (!dev.currStatus.Equals(id.RelStatusAsString))
						{
							lanrorexHat.dbg("#Setting new relay status " + LANROREX.br(id.RelStatusAsString) 
								+ " for " + dev.IP + " (from " + LANROREX.br(dev.currStatus) + ")");
							dev.currStatus = id.RelStatusAsString;
							break;
						}
					}
				}
			}
		}
	} //class
}

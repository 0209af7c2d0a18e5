/*
 * Runs one switching cycle whenever Service sees a newer poll timestamp. Action reads each
 * sensor's .tgc text and maps it to a status (G, Ylo, Yhi, Rlo, Rhi, E). Each sensor's configured
 * relay for that status gets the sensor added as an ON requester. All relays are then listed,
 * sorted by group and priority, and given a final state, with only the top requester per group on.
 * The result is written to the last-status ini and then either stored for virtual mode or switched
 * on each reachable device. The steps must run in this order, because each reads relay fields the
 * previous one filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

namespace TG_Hat
{
  class clsCore
  {
	/// <summary>
	/// Static, so each constructor overwrites it for all instances; the static oldDetected depends
	/// on it being set.
	/// </summary>
	static GSThat lanrorexHat;
	/// <summary>
	/// Used only in Action, for the ping check and the relay switch commands.
	/// </summary>
	clsHat hat = new clsHat();

	[System.Diagnostics.Conditional("DEBUG")]
	static private void dbgi(string s)
	{
		System.Diagnostics.Debug.WriteLine(s);
	}

	public clsCore(GSThat _lanrorexHat)
	{
		lanrorexHat = _lanrorexHat;
	}

	string qu(string s)
	{
		return "\"" + s + "\"";
	}
	string br(string s)
	{
		return "[" + s + "]";
	}

	bool CheckRelGroupPrioEntry(string entry)
	{
		if (lanrorexHat.lstGroupEntry.Contains(entry,StringComparer.OrdinalIgnoreCase))
		{
			string s = "!Err: Group-prio entry  " + qu(entry) + " already used. Every relay must have unique priority within a group.";
			lanrorexHat.dbgErr(s);
			return false;
		}

		lanrorexHat.lstGroupEntry.Add(entry);
		return true;
	}

	/// <summary>
	/// Builds one log line per relay, "D1R3 | verb | flash | group-prio | status | comment", with
	/// status 3 shown as "F" and 255 as "-". It logs the lines and then copies them into the
	/// GSThat.secRelStat section.
	/// </summary>
	void dbgFinalLst()
	{
		List<string> lst = new List<string>();
		Dictionary<int, string> dRelToOut = new Dictionary<int, string>();
		for (int idev = 1; idev < lanrorexHat.dDevices.Count; idev++)
		{
			GSThat.clsDevice dev = lanrorexHat.dDevices[idev];

			lst.Add("----- DEVICE" + idev);
			// Relays are read at indices 1..8, so arrRelays needs at least nine slots.
			for (int irel = 1; irel <= 8; irel++)
			{
				string sOut = "D" + idev + "R" + irel + " | ";
				GSThat.aRelay relay = dev.arrRelays[irel];
				sOut += relay.relVerbName.PadRight(10) + " | ";
				sOut += relay.relFlashmode.name.PadRight(5) + " | ";
				string grpNam = relay.relGroupName + "-" + relay.relGroupPrio;
				sOut += grpNam.PadRight(10) + " | ";
				switch(relay.statusNew)
				{
					case 3:
						sOut += "F";
						break;
					case 255:
						sOut += "-";
						break;
					default:
						sOut += relay.statusNew;
						break;
				}
				sOut += " | ";
				if (!string.IsNullOrEmpty(relay.relComment))
				{
					sOut += relay.relComment;
				}

				lst.Add(sOut);
			} // for (int irel = 1; irel <= 8; irel++)

			lst.Add("**Final Device #" + idev + ": " + new string(' ', 22) + lanrorexHat.RelStatusAsString(dev) + " (Relays 1..8)");
			dRelToOut.Add(idev, new string(' ', 25) + lanrorexHat.RelStatusAsString(dev) + " (Relays 1..8)");
		}

		foreach (string s in lst)
		{
			lanrorexHat.dbg(s);
		}

		// Counts "----" device headers, so it follows idev (1, 2, …) and matches the keys added to
		// dRelToOut.
		int LastDev = 0;

		// Runs after dSensGetValues deleted and rewrote this file, so the relay section lands in
		// the freshly rebuilt file.
		LANROREX.AppendCRLFToFile(lanrorexHat.fnHatIniLastStatus);

		foreach (string s in lst)
		{
			if (s.StartsWith("----"))
			{
				LastDev++;
				lanrorexHat.iniLastStatus.WriteStr(GSThat.secRelStat, "Device" + LastDev.ToString(), s);
			}
			else if (s.StartsWith("**Final"))
			{
				lanrorexHat.iniLastStatus.WriteStr(GSThat.secRelStat, "Final Device #" + LastDev.ToString(),
					dRelToOut[LastDev]
					);
			}
			else
			{
				// Keyed by the first four characters. For "D1R3 | Horn …" the key is "D1R3" and
				// the value starts at the "|" after the space.
				lanrorexHat.iniLastStatus.WriteStr(GSThat.secRelStat, s.Substring(0, 4), s.Substring(5));
			}
		}
	}


	/// <summary>
	/// lst is sorted by group, then priority, so all relays of one group are adjacent and the first
	/// one with an ON request wins. Example: "A,01,D1,R2,Siren:"T1"" switches D1R2 on, and a
	/// following "A,02,D2,R5,Lamp:"T3"" is forced off.
	/// </summary>
	void doSetFinalStatus(List<string> lst)
	{
		// Field indices into "group,prio,Dn,Rn,verb[:requesters]". The priority field (1) is not
		// read, because sorting has already used it.
		const int GRP_NAME_PART = 0;
		const int DEVICE_PART = 2;
		const int REL_NAME_PART = 3;

		// Holds "group~(by DxRy)" of the latest relay switched on. Because the list is sorted, a
		// later entry of the same group only needs comparing with this one.
		string rGrpPrevThis = string.Empty;

		foreach (string s in lst)
		{
			string[] sPart = s.Split(',');
			string sRelGroup = sPart[GRP_NAME_PART];
			// Takes the single digit after "D" or "R", so "D1" gives 1. Device and relay numbers
			// must therefore be one digit.
			int iDev = Convert.ToInt32(sPart[DEVICE_PART].Substring(1, 1));
			int iRel = Convert.ToInt32(sPart[REL_NAME_PART].Substring(1, 1));
			GSThat.clsDevice dev = lanrorexHat.dDevices[iDev];

			string onReq;

			// A colon is present only when doCreateFinalRelayList appended ONrequestBy, either
			// sensor labels or GSThat.cNotInUse.
			if (s.Contains(":"))
			{
				// For "A,01,D1,R2,Siren:"T1"/"T3"", onReq is ""T1"/"T3"".
				onReq = s.Split(':')[1];
				// Not-in-use relays get 255 and do not claim their group, so a lower-priority
				// relay in that group can still switch on.
				if (onReq.Equals(GSThat.cNotInUse))
				{
					dev.arrRelays[iRel].statusNew = 255;
					dev.arrRelays[iRel].relComment = "(Relay not in use)";
				}
				else if (rGrpPrevThis.Split('~')[0].Equals(sRelGroup))
				{
					dev.arrRelays[iRel].statusNew = 0;
					dev.arrRelays[iRel].relComment = "ON request by " + onReq + ", but relay with higher priority of same group ("
						+ rGrpPrevThis + ") already ON";
				}
				else
				{
					// Flash mode name "-" means permanent ON (1); any other mode gives 3, the
					// flash state shown as "F".
					string relFlashmode = dev.arrRelays[iRel].relFlashmode.name;
					if (relFlashmode.Equals("-"))
						dev.arrRelays[iRel].statusNew = 1;
					else
						dev.arrRelays[iRel].statusNew = 3;

					dev.arrRelays[iRel].relComment = "by " + onReq;
					// Splitting "A~(by D1R2)" on '~' gives back "A" for the next comparison.
					rGrpPrevThis = sRelGroup + "~(by D" + iDev + "R" + iRel + ")";
				}
			}
			else
			{
				// No requester means the relay is off, and rGrpPrevThis is left unchanged.
				dev.arrRelays[iRel].statusNew = 0;
			}
		}

		dbgFinalLst();
	}




	/// <summary>
	/// Returns true when the sensor value is older than the poll interval. A TGuardIntervalMin of
	/// -1 turns the check off. Otherwise the text before the first tab must be a time in
	/// LANROREX.myDTformat; with no tab or another format, Substring or ParseExact throws. Example:
	/// with an interval of 5 and a stamp 12 minutes old, 12 &gt; 5 returns true.
	/// </summary>
	private static bool oldDetected(GSThat.aSensor sens)
	{
		const char cTab = '\t';

		int minutes = lanrorexHat.TGuardIntervalMin;
		if (minutes == -1)
		{
			return false;
		}
		else
		{
			string s = sens.currVverbose;
			s = s.Substring(0, s.IndexOf(cTab));
			DateTime dt = DateTime.ParseExact(s, LANROREX.myDTformat, null);

			double diff = (DateTime.Now - dt).TotalMinutes;
			if (diff > minutes)
			{
				TimeSpan ts = TimeSpan.FromMinutes(diff);
				string msg = "Sensor " + LANROREX.quot(sens.label) + ": OLD value detected! Its age " + LANROREX.add1s(ts.Days,"day") + ", "
					+ ts.Hours.ToString("00") + "h:" + ts.Minutes.ToString("00") + "m:" + ts.Seconds.ToString("00")
					+ "s is > TG poll interval ("
					+ LANROREX.add1s(minutes,"minute")
					+ "). Status will be set to \"E\" (=Error)";
				lanrorexHat.dbgErr(msg);
				return true;
			}
			else
			{
				return false;
			}
		}
	}



	/// <summary>
	/// Checks run in priority order: an old value first (always "E"), then the A-/A+ markers, then
	/// the first tab field containing "/", then the error words, and finally OPEN/RELALARM.
	/// Anything else is "G". The text is upper-cased, so "(Err)" matches "ERR".
	/// </summary>
	private string MapTgLineToStatus(GSThat.aSensor sens)
	{
		//This function doesn't access the INI directly, see comment in SetRequestedRelForStat()

		const char cTab = '\t';

		if (oldDetected(sens))
		{
			// Marks the stored text, so the saved last-status line shows why the status is "E".
			sens.currVverbose = sens.currVverbose + "  " + "*** OLD VALUE ***";
			return "E";
		}

		string v = sens.currVverbose.ToUpper();

		// Tested before the "/" fields, so a clamp marker wins over any temperature field in the
		// same text.
		if (v.Contains("A-")) return "Rlo"; //e.g. "28.08.2021 10:34:04 12.08.2021 11:05:34     ERR     A-" 
		if (v.Contains("A+")) return "Rhi"; //"28.08.2021 10:34:04 12.08.2021 11:05:34     ERR     A+" = over clamp current

		if (v.Contains("/"))
		{
			string[] vPart = v.Split(cTab);
			foreach(string sPart in vPart)
			{
				if (sPart.Contains("/")) //temps
				{
					string s = sPart.Trim();
					if (s.Contains("|"))
					{
						// Only the part before '|' is used, so "23/20-|x" becomes "23/20-".
						s = s.Split('|')[0];
					}
					// The last character gives the side and the rest is "actual/configured". Both
					// must be integers or Convert.ToInt32 throws. Example: "23/20-" gives 23 > 20,
					// so "R" + "lo" = "Rlo"; "18/20+" gives "Yhi".
					char dash = s[s.Length - 1];
					string stemp = s.Substring(0, s.Length - 1);
					int iActual = Convert.ToInt32(stemp.Split('/')[0]);
					int iCfg = Convert.ToInt32(stemp.Split('/')[1]);
					string globStat = string.Empty;
					// An equal value counts as yellow, so "20/20-" gives "Ylo".
					if (iActual > iCfg)
						globStat = "R";
					else
						globStat = "Y";
					if (dash == '-')
						return globStat + "lo";
					else
						return globStat + "hi";
				}
			}
		}

		if (v.Contains("FAIL")) return "E"; //e.g. "5).T1FAIL"
		if (v.Contains("ERR")) return "E"; //eg. "18.09.2021 15:13:16	(Err)"
		if (v.Contains("NOSENS")) return "E"; //eg. "28.08.2021 10:34:04	10.12.2023 09:36:00	NOSENS"
		if (v.Contains("AOF")) return "E"; //eg. "CLAMP-AOF"

		// Any text that matches none of the words below also ends as "G", as CLOSED and RELOK do.
		if (v.Contains("OPEN") || v.Contains("RELALARM")) return "Rhi";

		if (v.Contains("CLOSED")) return "G";
		if (v.Contains("RELOK")) return "G";

		return "G";
	}

	/// <summary>
	/// Returns the relay name the sensor's relDefs give for its current status. Any other status,
	/// such as "nf" for a missing .tgc file, returns "nf", which registerRelRequestInDdevices
	/// treats as no request.
	/// </summary>
	private string SetRequestedRelForStat(GSThat.aSensor sens)
	{
		//This function doesn't access the INI directly, because
		//		the function SensorAddRelay() is thought to be principally an INI-object;
		//		this function is called earlier than all INI devices are read, e.g. no Device-10
		//		while we have 3 devices => security first: check in memory - not in "external" INI-file
		switch (sens.currVstat)
		{
			case "G": //G=green=normal
				return sens.relDefs.RelG;
			case "Ylo": //Ylo=yellow, low alarm
				return sens.relDefs.RelYlo;
			case "Yhi": //Yhi=yellow, high alarm
				return sens.relDefs.RelYhi;
			case "Rlo": //Rlo=red, low alarm
				return sens.relDefs.RelRlo;
			case "Rhi": //Rhi=red, high alarm
				return sens.relDefs.RelRhi;
			case "E": //E=error 
				return sens.relDefs.RelE;
			default:
				return "nf";
		}
	}

	/// <summary>
	/// Searches devices in order, and relays 1..8 in each, for the first relay whose relVerbName
	/// equals RelONReq, then appends the quoted sensor label. Example: T1 then T3 both requesting
	/// "Horn" leaves ONrequestBy as ""T1"/"T3"". A later relay with the same verb name never gets
	/// the request.
	/// </summary>
	private void registerRelRequestInDdevices(string sensLabel, string RelONReq, string currVStat)
	{
		bool found = false;
		if (!RelONReq.Equals("nf") && !RelONReq.Equals("-"))
		{
			for (int idev = 1; idev < lanrorexHat.dDevices.Count; idev++)
			{
				GSThat.clsDevice dev = lanrorexHat.dDevices[idev];

				for (int irel = 1; irel <= 8; irel++)
				{
					if (RelONReq.Equals(dev.arrRelays[irel].relVerbName))
					{
						string paste = dev.arrRelays[irel].ONrequestBy;
						if (!string.IsNullOrEmpty(paste)) paste = paste + "/";
						paste = paste + qu(sensLabel);
						dev.arrRelays[irel].ONrequestBy = paste;
						found = true;
						break;
					}
				}
				if (found) break;
			}
		}
		else
		{
			lanrorexHat.dbgInf("No ON request set for sensor " + qu(sensLabel) + ", because for this sensor, no relay is defined for status " + qu(currVStat) + ".");
			return;
		}

		if(!found)
		{
			lanrorexHat.dbgErr("!Err: RelONReq " + RelONReq + " not found for sensor " + qu(sensLabel) + ".");
		}
		return;
	}


	/// <summary>
	/// One line per relay, e.g. relName "D1R3", group "A", prio 1, verb "Horn", requested by T1
	/// gives "A,01,D1,R3,Horn:"T1"". relName must have at least four characters.
	/// </summary>
	private List<string> doCreateFinalRelayList()
	{
		List<string> lst = new List<string>();

		for (int idev = 1; idev < lanrorexHat.dDevices.Count; idev++)
		{
			GSThat.clsDevice dev = lanrorexHat.dDevices[idev];
			// Bounded by arrRelays.Length rather than 8, so every slot after index 0 is listed.
			for (int irel =1; irel < dev.arrRelays.Length; irel++) 
			{
				GSThat.aRelay rel = dev.arrRelays[irel];
				string s = rel.relGroupName + "," + rel.relGroupPrio.ToString("00") + "," + rel.relName.Substring(0, 2) + "," + rel.relName.Substring(2, 2) + "," + rel.relVerbName;
				// Overwrites any sensor requests registered earlier, so a not-in-use relay always
				// reaches doSetFinalStatus as "not in use" and gets 255.
				if (rel.relCol.colName.Equals(GSThat.cNotInUse))
				{
					rel.ONrequestBy = GSThat.cNotInUse;
				}
				if (!string.IsNullOrEmpty(rel.ONrequestBy))
				{
					s += ":" + rel.ONrequestBy;
				}
				lst.Add(s);
			}
		}

		// Sorting decides the group winner in doSetFinalStatus. Priorities (at most two digits)
		// are written with two digits, so "02" comes before "10".
		lst.Sort();

		return lst;
	}


	/// <summary>
	/// For each sensor, loads the previous status, reads the .tgc file, and sets status and
	/// requested relay. It then rebuilds the last-status file with the new sensor values.
	/// </summary>
	private void dSensGetValues()
	{ 
		foreach (var v in lanrorexHat.dSensors)
		{
			GSThat.aSensor sens = v.Value;
			string prevSens = lanrorexHat.iniLastStatus.ReadStr(GSThat.secLastSensStat, sens.label, null, 255, true);
			// With no saved entry, "X" matches neither upgrade test below.
			if (string.IsNullOrEmpty(prevSens))
			{
				sens.lastVstat = "X";
				sens.lastVverbose = "X";
			}
			else
			{
				sens.lastVstat = prevSens.Split('^')[0];
				sens.lastVverbose = prevSens;
			}

			string tgFile = Path.Combine(lanrorexHat.tgcPath, sens.label + ".tgc");
			if (!File.Exists(tgFile))
			{
				lanrorexHat.dbgWng("!Wng: File " + qu(tgFile) + " not found!");
				// A missing file gives status "nf", so no relay is requested for this sensor.
				sens.currVverbose = "nf";
				sens.currVstat = "nf";
			}
			else
			{
				string sAll = LANROREX.FileToStr(tgFile, Encoding.Default).Trim(); //Latin1 is important, since *.tgc file may contain "°" etc.
				if (sAll.StartsWith("!ERROR in FileToStr"))
				{
					lanrorexHat.dbgErr(sAll);
					// Skips the status mapping and relay request for this sensor. It is still
					// written to the saved section below with whatever current values it holds.
					continue;
				}
				sens.currVverbose = sAll;

				sens.currVstat = MapTgLineToStatus(sens);

				string relPart = string.Empty;
				// Keeps a red sensor red while it sits in yellow on the same side. Example: last
				// "Rlo", now "Ylo", becomes "Rlo" with an "[upgraded from Ylo]" note; it leaves
				// red only at another status.
				if (sens.currVstat == "Ylo" && sens.lastVstat.StartsWith("Rlo")) relPart = "lo";
				if (sens.currVstat == "Yhi" && sens.lastVstat.StartsWith("Rhi")) relPart = "hi";
				if (!string.IsNullOrEmpty(relPart))
				{
					sens.currVstat = "R" + relPart;
					sens.currVverbose = sens.currVverbose + "\t" + "[upgraded from Y" + relPart + "]";
					lanrorexHat.dbgInf("***Note: Status Y" + relPart + " for sensor " + qu(sens.label) + " upgraded to R"
						+ relPart + ", because last status was R" + relPart);
				}
			}

			sens.relDefs.RelForCurrV = SetRequestedRelForStat(sens);

			registerRelRequestInDdevices(sens.label, sens.relDefs.RelForCurrV,sens.currVstat);
		}

		//save for next call
		try //Error could occur if *-LastStatus.ini is stored on C:
		{
			// The file is deleted and the sensor section rewritten on every cycle. Each line is
			// padded to GSThat.maxLengthSensorNameTG (Math.Max stops negative padding for long
			// labels), followed by the status padded to three characters and the text with tabs
			// turned into '^'.
			File.Delete(lanrorexHat.fnHatIniLastStatus);
			foreach (var v in lanrorexHat.dSensors)
			{
				GSThat.aSensor sens = v.Value;
				lanrorexHat.iniLastStatus.WriteStr(GSThat.secLastSensStat, sens.label, new string(' ', Math.Max(0, GSThat.maxLengthSensorNameTG - sens.label.Length)) + sens.currVstat.PadRight(3) + " | " + sens.currVverbose.Replace("\t", "^"));
			}
		}
		catch (Exception e)
		{
			// Covers both the delete and the writes. The failure is only logged, and the cycle
			// goes on with the in-memory values.
			lanrorexHat.dbgErr("!Err: Fatal error: Could not delete " + LANROREX.quot(lanrorexHat.fnHatIniLastStatus) + ": " + LANROREX.msgEx(e));
		}
	}

	public void Action()
	{
		string sHdr = "---- START CORE ACTION ----";
		if (lanrorexHat.VIRTUALMODE)
		{
			sHdr = sHdr + " +++ VIRTUALMODE +++";
		}
		lanrorexHat.dbgInf(sHdr);

		// Returns before any relay data is cleared or switched.
		if(!File.Exists(lanrorexHat.fnHatIni))
		{
			lanrorexHat.dbgErr("!Err: ini file " + lanrorexHat.fnHatIni + " not found.");
			return;
		}

		// Runs before dSensGetValues, whose relay lookups append to each relay's ONrequestBy.
		lanrorexHat.ClrRelaysRuntimeData();

		// Re-read every cycle, because oldDetected uses TGuardIntervalMin.
		lanrorexHat.GetTGPollIntervalMin();
		if (lanrorexHat.TGuardIntervalMin == -1)
			lanrorexHat.dbgWng("!Wng: TG pollmode other than \"every x minutes\" is set; \"old detection\" will not be applied!");
		else
			lanrorexHat.dbg("TG poll interval (for \"old detection\"): " + LANROREX.add1s(lanrorexHat.TGuardIntervalMin, "minute"));

		dSensGetValues();

		List<string> lst= doCreateFinalRelayList();

		doSetFinalStatus(lst);

		// Virtual mode writes each device's status string to iniClientInfo and returns without
		// pinging or switching anything.
		if (lanrorexHat.VIRTUALMODE)
		{
			for (int idev = 1; idev < lanrorexHat.dDevices.Count; idev++)
			{
				GSThat.clsDevice dev = lanrorexHat.dDevices[idev];
				string RelAsStr = lanrorexHat.RelStatusAsString(dev);
				lanrorexHat.dbg("Dev#" + idev + ": " + LANROREX.quot(RelAsStr) + " VIRTUAL mode, writing status to " + lanrorexHat.iniClientInfo.fnIni);
				lanrorexHat.iniClientInfo.WriteStr(GSThat.secStatForVirtual, "Device#" + idev, RelAsStr);
			}

			sHdr = "---- END CORE ACTION ----";
			if (lanrorexHat.VIRTUALMODE)
			{
				sHdr = sHdr + " +++ VIRTUALMODE +++";
			}
			lanrorexHat.dbgInf(sHdr);

			return;
		}

		for (int idev = 1; idev < lanrorexHat.dDevices.Count; idev++)
		{
			GSThat.clsDevice dev = lanrorexHat.dDevices[idev];

			// Devices whose IP starts with "127" are skipped.
			if (dev.IP.StartsWith("127"))
			{
				lanrorexHat.dbgWng("!Wng: Device #" + idev + " with default IP " + dev.IP + " will not be included.");
				continue;
			}

			if (!hat.IsHostPingable(dev.IP, 1000))
			{
				lanrorexHat.dbgErr("!Err: Device #" + idev + " is offline (not pingable). No switching will be performed.");
				continue;
			}

			// dev.currStatus is set by the Service's event listener from inventory messages; it is
			// not updated here after switching.
			string currStatus = dev.currStatus;
			string newStatus = lanrorexHat.RelStatusAsString(dev);

			lanrorexHat.dbgInf("Device #" + idev + " curr. status: " + currStatus);
			if (currStatus.Equals(newStatus))
			{
				lanrorexHat.dbgInf("Device #" + idev + " new status:   " + newStatus + " (no change)");
			}
			else
			{
				lanrorexHat.dbgInf("Device #" + idev + " new status:   " + newStatus + " => " + LANROREX.add1s(LANROREX.countDiffChars(currStatus, newStatus, '-'), "relay") + " to be switched");

				for (int irel = 1; irel <= 8; irel++) //irel eg. = 4, charIdx = 3
				{ 
					string sConfirm = "Relay D" + idev + "R" + irel;

					// Status strings hold one character per relay, so relay irel is at index irel
					// - 1.
					char charAct = currStatus[irel - 1];
					char charNew = newStatus[irel - 1];

					if (charNew.Equals('-'))
					{
						lanrorexHat.dbg(sConfirm + " configured \"Not in use\", will not be switched");
						continue;
					}
					if (charAct != charNew)
					{
						// Waits 150 ms before each relay whose state changes.
						System.Threading.Thread.Sleep(150); //Leave the HAT some time to compute timings

						GSThat.aRelay rel = dev.arrRelays[irel];

						string s;
						// The empty string makes this string concatenation: '1' and 'F' give "1F".
						// Without it the two chars would add as integers.
						switch (charAct + "" + charNew)
						{
							case "01":
								lanrorexHat.dbg("Switching " + sConfirm + " to " + "[ON-permanent] from [OFF]");
								hat.SwitchRelayONOFF(dev.IP, dev.UDPPortSend, 1, irel, dev.usr, dev.pwd);
								break;
							case "1F": //charNew = "F"
							case "0F":
								s = "Switching " + sConfirm + " to " + "[ON-relFlashmode " + qu(rel.relFlashmode.name) + "] from ";
								if (charAct + "" + charNew == "1F")
									s = s + "[ON-permanent]";
								else
									s = s + "[OFF]";
								lanrorexHat.dbg(s);
								hat.SwitchRelayFlashON(dev.IP, dev.UDPPortSend, irel
									, rel.relFlashmode.msON, rel.relFlashmode.msOFF, dev.usr, dev.pwd);
								break;
							case "10":
							case "F0":
								s = "Switching " + sConfirm + " to " + "[OFF] from [ON";
								if (charAct + "" + charNew == "10")
									s = s + "-permanent]";
								else
									s = s + "-flash]";

								lanrorexHat.dbg(s);
								hat.SwitchRelayONOFF(dev.IP, dev.UDPPortSend, 0, irel, dev.usr, dev.pwd);
								break;
							case "F1":
								// Flash to permanent needs an OFF command first and then ON, with
								// the same 150 ms pause in between.
								lanrorexHat.dbg("Switching " + sConfirm + " to " + "[ON-permanent] from [ON-flash] (must be switched OFF first)");
								hat.SwitchRelayONOFF(dev.IP, dev.UDPPortSend, 0, irel, dev.usr, dev.pwd);
								System.Threading.Thread.Sleep(150);
								hat.SwitchRelayONOFF(dev.IP, dev.UDPPortSend, 1, irel, dev.usr, dev.pwd); //now OFF -> therefore set to ON
								break;
							// Catches pairs with no case, for example a current '-' against a new
							// '1'.
							default:
								lanrorexHat.dbgErr("!Err: Unknown switchOp " + charAct + "" + charNew);
								break;
						}
					} // if (charAct != charNew)
				} // for (int irel = 1; irel <= 8; irel++)
			} // else-branch } 
		} //for (int idev = 1; idev < lanrorexHat.Devices.Count; idev++)

		lanrorexHat.dbgInf("---- END CORE ACTION ------");
	} // public void Action()
  } // class clsCore
} // namespace TG_Hat

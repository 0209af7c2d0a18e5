/*
 * Static helpers for a Windows Forms program: slicing and formatting strings, converting between
 * two date-time text layouts, parsing booleans, numbers, IP addresses and command-line switches,
 * and working with files, the registry, processes and ListView items. Most methods stand alone,
 * but a few chain together. isValidIPV4 calls normIP, dtIsOlderThanXminutes calls
 * DTreadableToDTsort, and GetFirstUnlockedFileVersion probes candidate names through FileFits and
 * FileIsLocked. Failures are reported in different ways from method to method: an empty or error
 * string, a Trace line, or a rethrown plain Exception. ShowVersion is the only instance method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Globalization;
using System.Drawing;


public class LANROREX {
    /// <summary>
    /// A tab character held in a writable static field rather than a constant, so an assignment
    /// anywhere changes it for every caller.
    /// </summary>
    public static string cTrennTab = "\t";
	public const string myDTformat = "dd.MM.yyyy HH:mm:ss";
	/// <summary>
	/// Fixed-width fields with the largest unit first, so comparing two such strings as text orders
	/// them in time; dtIsOlderThanXminutes relies on this.
	/// </summary>
	public const string myDTformatForSort = "yyyy-MM-dd HH:mm:ss";


    [DllImport("User32.dll")]
    private static extern IntPtr LoadCursorFromFile(string str);

    [Conditional("DEBUG")]
    static void dbg(string s) {
    }

    public static string gropft() {
        string s;
        s = "PASSWORD_PLACEHOLDER";
        return s;
    }

    public string ShowVersion(bool showBuild=false, bool showRev=false, bool vVerbose=true, bool returnVerOnly=false) {
        Assembly appInfo = this.GetType().GetTypeInfo().Assembly;
        Object[] attribs = appInfo.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
        var v = appInfo.GetName().Version.Major.ToString();
        v += "." + appInfo.GetName().Version.Minor;
        if (showBuild) {
            v += "." + appInfo.GetName().Version.Build;
        }
        if (showRev) {
            v += "." + appInfo.GetName().Version.Revision;
        }
        string progName = ((AssemblyTitleAttribute)attribs[0]).Title;
        if (returnVerOnly) {
            return v;
        }
        if (vVerbose) {
            return progName + " - Version " + v;
        } else {
            return progName + " V" + v;
        }
    }

    public static void ptrWait() {
        Cursor.Current = Cursors.WaitCursor;
    }

    public static void ptrNorm() {
        Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// LoadCursorFromFile needs a file path, so the embedded resource is first copied to a uniquely
    /// named temporary file under LOCALAPPDATA and loaded from there. resourceName must be the full
    /// manifest resource name. Any failure is rethrown as a plain Exception that carries only the
    /// message, prefixed with this method's name.
    /// </summary>
    public static Cursor LoadCursorFromResource(string resourceName) {
        try {
            var curStrm = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            string fn = Path.Combine(Environment.GetEnvironmentVariable("LOCALAPPDATA"),
                        Guid.NewGuid().ToString("N") + "_temp.bin");
            using (var tmpStrm = new FileStream(fn, FileMode.Create)) {
                curStrm.CopyTo(tmpStrm);
            }
            var ret = new Cursor(LoadCursorFromFile(fn));
            // The cursor is already loaded into memory at this point, which is why the temporary
            // file can be removed straight away.
            File.Delete(fn);
            return ret;
        } catch (Exception ex) {
            throw new Exception("LoadCursorFromResource: " + ex.Message);
        }
    }

    /// <summary>
    /// Gives "[Method] " or, with both flags set, "[File.cs:Method:Line] ". Without debug symbols
    /// the file name is empty and the line is 0. If the stack is too short to reach the requested
    /// frame, the method name is "?".
    /// </summary>
    public static string callerInfo(bool withFile, int skipFrames, bool withLine) {
        // Frame 0 is this method and frame 1 the method asking, so its caller is frame 2.
        var frame = new StackFrame(skipFrames + 2, true);
        string s = frame.GetMethod() == null ? "?" : frame.GetMethod().Name;
        if (withFile) {
            s = Path.GetFileName(frame.GetFileName()) + ":" + s;
        }
        if (withLine) {
            s += ":" + frame.GetFileLineNumber();
        }
        return "[" + s + "] ";
    }

    public static string quot(string s) {
        return "\"" + s + "\"";
    }

    public static string br(string s) {
        return "[" + s + "]";
    }

    public static string brr(string s) {
        return "(" + s + ")";
    }

    /// <summary>
    /// Only exactly 1 stays singular: 0 gives "0 files" and -1 gives "-1 files".
    /// </summary>
    public static string add1s(int val, string s) {
        // Can be used to automatically make "s" plural
        string mStr = val.ToString() + " " + s;
        if (val == 1) {
            return mStr;
        } else {
            return mStr + "s";
        }
    }

    public static string cutStr(string s, int l) {
        // Cuts String s to max length l
        if (s.Length <= l) {
            return s;
        } else {
            return s.Substring(0, l);
        }
    }

    public static string myTime() {
        return DateTime.Now.ToString("HH:mm:ss.fff");
    }

	/// <summary>
	/// Has no colons or spaces, so it can be used in file names: the letters h, m, s and ms follow
	/// the hour, minute, second and millisecond fields, for example "14h07m09s123ms" after the date
	/// and an underscore.
	/// </summary>
	public static string myDTs() {
		return DateTime.Now.ToString("yyyy-MM-dd_HH\\hmm\\mss\\sfff\\m\\s");
	}

    public static string myDTsOnAt() {
        return DateTime.Now.ToString("\\o\\n yyyy-MM-dd \\a\\t HH:mm:ss");
    }

	/// <summary>
	/// Input that does not match the sortable layout exactly is returned as it came in, so the
	/// caller cannot tell a failed conversion from a successful one. DTreadableToDTsort works the
	/// same way in the other direction.
	/// </summary>
	public static string DTsortToDTreadable(string sDtSort) {
        // Input is in sorted format
        if (String.IsNullOrEmpty(sDtSort)) {
            return sDtSort;
        }
		try {
			var dt = DateTime.ParseExact(sDtSort, myDTformatForSort, null);
			return dt.ToString(myDTformat);
		} catch (Exception) {
			return sDtSort;
		}
	}

	public static string DTreadableToDTsort(string sDtReadable) {
        // Input is formatted in format myDTformat
		if (String.IsNullOrEmpty(sDtReadable)) {
            return sDtReadable;
        }
		try {
			var dt = DateTime.ParseExact(sDtReadable, myDTformat, null);
			return dt.ToString(myDTformatForSort);
		} catch (Exception) {
			return sDtReadable;
		}
	}

    /// <summary>
    /// Includes only the first level of inner exception; deeper ones are dropped.
    /// </summary>
    public static string msgEx(Exception ex) {
        string ret = ex.Message;
        if (ex.InnerException != null) {
            ret += "\r\n" + ex.InnerException.Message;
        }
        return ret;
    }

    public static bool isAdmin() {
        WindowsIdentity identity = WindowsIdentity.GetCurrent();
        WindowsPrincipal principal = new WindowsPrincipal(identity);
        return principal.IsInRole(WindowsBuiltInRole.Administrator);
    }

    /// <summary>
    /// Trims the input first, so " yes " counts as true. sIsTrue does not trim, so the same text is
    /// false there. A null argument throws.
    /// </summary>
    public static bool strToBool(String s) {
        // returns true for "JA", "YES", "WAHR", "TRUE" and "1"; else returns false
        s = s.Trim();
        return (s.Equals("1") || s.ToUpper().Equals("YES") || s.ToUpper().Equals("JA") || s.ToUpper().Equals("TRUE") || s.ToUpper().Equals("WAHR"));
    }

    public static string boolTo01(bool b) {
        if (b) {
            return "1";
        } else {
            return "0";
        }
    }

    public static string boolToYN(bool b, bool inCapital = false) {
        if (inCapital) {
            if (b) {
                return "YES";
            } else {
                return "NO";
            }
        }
        if (b) {
            return "yes";
        } else {
            return "no";
        }
    }

    /// <summary>
    /// Joins with CRLF; when the target is null or empty, the first piece is added without a
    /// leading line break.
    /// </summary>
    public static void addTxt(ref string s, string sAdd) {
        if (String.IsNullOrEmpty(s)) {
            s = sAdd;
        } else {
            s += "\r\n" + sAdd;
        }
    }

    public static bool sIsTrue(string s) {
        s = s.ToUpper();
        return (s.Equals("1") || s.Equals("TRUE") || s.Equals("WAHR") || s.Equals("YES") || s.Equals("JA"));
    }

    /// <summary>
    /// Returns four parts unless onlyMajMin is set. A failure is written to Trace and then rethrown
    /// with the file name in its message.
    /// </summary>
    public static string getFileVersion(string filename, bool onlyMajMin = false) {
        FileVersionInfo vi;
        string v;
        try {
            vi = FileVersionInfo.GetVersionInfo(filename);
            v = String.Format("{0}.{1}", vi.FileMajorPart, vi.FileMinorPart);
            if (!onlyMajMin) {
                v += "." + String.Format("{0}.{1}", vi.FileBuildPart, vi.FilePrivatePart);
            }
        } catch (Exception ex0) {
            string msg = "!Err trying to read file version for file " + filename + ": " + ex0.Message;
            Trace.WriteLine(msg);
            throw new Exception(msg);
        }
        return v;
    }

	/// <summary>
	/// A missing file gives an empty string, while a read error gives text beginning "!ERROR in
	/// FileToStr: ". Callers must check for that prefix to tell file content apart from a failure.
	/// </summary>
	public static string FileToStr(string fn, Encoding encoding) {
		try {
			if (!File.Exists(fn)) {
				return string.Empty;
			}
			var stream = new FileStream(fn, FileMode.Open, FileAccess.Read);
			var sr = new StreamReader(stream, encoding);
			string sContent = sr.ReadToEnd();
			sr.Close();
			return sContent;
		} catch (Exception ex) {
			return "!ERROR in FileToStr: " + msgEx(ex);
		}
	}

    /// <summary>
    /// FileMode.Create overwrites any existing file. Errors are only written to Trace, so the
    /// caller gets no sign that the write failed.
    /// </summary>
    public static void StrToFile(string s, string fn, Encoding encoding) {
        try {
            var fileStrm = new FileStream(fn, FileMode.Create, FileAccess.Write);
            using (var sw = new StreamWriter(fileStrm, encoding)) {
                sw.Write(s);
                sw.Flush();
            }
        } catch (Exception ex) {
            Trace.WriteLine(ex.Message);
            return;
        }
    }

    public static void AppendCRLFToFile(string fn) {
        try {
            File.AppendAllText(fn, Environment.NewLine);
        } catch(Exception ex) {
            Trace.WriteLine("Fatal Error: " + LANROREX.msgEx(ex));
        }
    }

	/// <summary>
	/// Skips idx + 1 characters, so c is treated as one character wide. For example, "a=b=c" with
	/// "=" gives "b=c" here and "c" in RightFromCharRev. A missing separator gives an empty string.
	/// </summary>
	public static string RightFromChar(string s, string c) {
        if (String.IsNullOrEmpty(s)) {
            return string.Empty;
        }
        int idx = s.IndexOf(c);
        if (idx < 0) {
            return string.Empty;
        }
        return s.Substring(idx + 1);
	}

	public static string RightFromCharRev(string s, string c) {
        if (String.IsNullOrEmpty(s)) {
            return string.Empty;
        }
        int idx = s.LastIndexOf(c);
        if (idx < 0) {
            return string.Empty;
        }
        return s.Substring(idx + 1);
	}

	/// <summary>
	/// Returns the text before the first separator, for example "a=b=c" gives "a"; LeftFromCharRev
	/// gives "a=b". When the separator is absent, the result is empty rather than the whole string.
	/// </summary>
	public static string LeftFromChar(string s, string c) {
        if (String.IsNullOrEmpty(s)) {
            return string.Empty;
        }
        int idx = s.IndexOf(c);
        if (idx < 0) {
            return string.Empty;
        }
        return s.Substring(0, idx);
	}

	public static string LeftFromCharRev(string s, string c) {
        if (String.IsNullOrEmpty(s)) {
            return string.Empty;
        }
        int idx = s.LastIndexOf(c);
        if (idx < 0) {
            return string.Empty;
        }
        return s.Substring(0, idx);
	}

    /// <summary>
    /// Each control character, each of the marker characters [ ] # |, the space, the no-break space
    /// (160) and any code above 255 becomes [#code]. For example, "a b\t" becomes "a[#32]b[#9]".
    /// Because "[" and "#" are themselves escaped, every "[#" in the output marks an escape.
    /// </summary>
    public static string ReplNonPrtblChrs(string s) {
        // Makes string including non printable characters visible:
        string sRet = string.Empty;
        foreach (char ch in s) {
            int i = ch;
            if (char.IsControl(ch) || ch.Equals('[') || ch.Equals(']') || ch.Equals('#') || ch.Equals('|') || ch.Equals(' ') || i == 160 || i > 255) {
                sRet += "[#" + i + "]";
            } else {
                sRet += ch.ToString();
            }
        }
        return sRet;
    }

    /// <summary>
    /// name must be an existing file path, because File.Exists is checked before starting and so no
    /// PATH lookup happens. Success gives an empty string and failure gives the exception message.
    /// When a timed wait of n ms runs out, nothing is reported and the process keeps running.
    /// </summary>
    public static string StartProgr(string name, string arguments, int ms=-2) {
        // ms = -2 : Do not wait, return immediately
        // ms = -1 : Wait infinitely
        // ms =  n : Wait n milliseconds
        if (!File.Exists(name)) {
            return "Program " + quot(name) + " not found.";
        }
        try {
            Process Process1 = new Process { StartInfo = { FileName = name } };
            Process1.StartInfo.Arguments = arguments;
            Process1.Start();
            if (ms != -2) {
                if (ms == -1) {
                    Process1.WaitForExit();
                } else {
                    Process1.WaitForExit(ms);
                }
            }

        } catch (Exception ex) {
            return msgEx(ex);
        }
        return string.Empty;
    }

    /// <summary>
    /// NextDouble lies in [0, 1), so the result lies in [min, max). For example, min 2, max 5 and a
    /// draw of 0.5 give 3.5.
    /// </summary>
    public static double myNextDouble(Random rng, double min, double max) {
        // returns double between min & max
        return min + rng.NextDouble() * (max - min);
    }

	/// <summary>
	/// Parses with en-US rules and NumberStyles.Any, independent of the machine's culture.
	/// Thousands separators, a currency symbol and parentheses are therefore accepted: "1,234.5",
	/// "$5" and "(3)" all count as numeric. Null and empty give false.
	/// </summary>
	public static bool IsNumeric(string s) {
        if (s == null) {
            s = string.Empty;
        }
		if (s.Length > 0) {
			// Basis für englische Darstellung
            CultureInfo ci = new CultureInfo("en-US", true);
            Double val;

            return (Double.TryParse(s, NumberStyles.Any, ci.NumberFormat, out val));
		}   //ungleich Leerstring
		return false;
	}

	/// <summary>
	/// Formats 1.1 with the current culture and takes the character at index 1, giving "." under
	/// en-US and "," under de-DE.
	/// </summary>
	public static string decSep() {
		/*  " gibt das aktuelle Trennzeichen für Dezimalzahlen des Windows-Systems
         * für das Benutzerlevel zurück. */
		double dblTmp = 1.1;
		//as double is initialized with value 1.1
		string s = Convert.ToString(dblTmp);
		//substring with first character = comma
		return (s.Substring(1, 1));
	}

    /// <summary>
    /// Each argument is checked in one of four forms. name:value returns the text after the first
    /// colon, name- returns "False", name+ returns "True" and a bare name returns "True"; the first
    /// match wins. In the colon form the compared name includes the colon, so SearchPara must end
    /// with ':'. For example, searching "-f:" in "-F:out.txt" yields "out.txt". An argument
    /// containing a colon is never tested against the other forms.
    /// </summary>
    public static bool GetPara(string[] cmdArgs, string SearchPara, out string ParaVal) {
        // "-" and "+" can be used to "switch off" a command line parameter (like "-d-") or to switch it on (like "-d+"
        // Parameter is case independent!
        // WIN32 adds Par0 being the executable path+name!
        ParaVal = string.Empty;
        foreach (string s in cmdArgs) {
            SearchPara = SearchPara.ToUpper();
            if (s.Contains(":")) {
                int iPos2 = s.IndexOf(":");
                string curPara = s.Substring(0, iPos2 + 1).ToUpper();
                if (SearchPara.Equals(curPara)) {
                    ParaVal = s.Substring(iPos2 + 1);
                    return true;
                }
            } else if (s.EndsWith("-")) {
                // Only the trailing '-' goes: the name itself may start with '-' ("-d-").
                string s1 = s.Substring(0, s.Length - 1);
                if (SearchPara.Equals(s1.ToUpper())) {
                    ParaVal = "False";
                    return true;
                }
            } else if (s.EndsWith("+")) {
                // Keeps the text before the first '+', so "-d+" is compared as "-d".
                string[] s1 = s.Split('+');
                if (SearchPara.Equals(s1[0].ToUpper())) {
                    ParaVal = "True";
                    return true;
                }
            } else if (SearchPara.Equals(s.ToUpper())) {
                ParaVal = "True";
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Wraps each of these six characters in braces so SendKeys sends it literally; for example,
    /// "a+b" becomes "a{+}b".
    /// </summary>
    public static string EncodeForSendKeys(string s) {
        return Regex.Replace(s, "[+^%~()]", "{$0}");
	}


	/// <summary>
	/// Rebuilds the path with the letter case stored on disk. It walks upward from the target and,
	/// at each level, looks up the child's name inside its parent, where the matching is
	/// case-insensitive and the entry found carries the real case. Parts are collected child first
	/// and reversed before Path.Combine. When nothing exists at path, the result is false and
	/// exactPath is null.
	/// </summary>
	public static bool GetExactPath(string path, out string exactPath) {
		bool result = false;
		exactPath = null;

		var d = new DirectoryInfo(path);
		if (File.Exists(path) || d.Exists) {
			var parts = new List<string>();
			DirectoryInfo parent = d.Parent;
			while (parent != null) {
				var entry = parent.EnumerateFileSystemInfos(d.Name).First();
				parts.Add(entry.Name);
				d = parent;
				parent = d.Parent;
			}

			// A drive root such as "c:\" is uppercased. A root without a colon, such as a UNC
			// root, is title-cased one backslash segment at a time.
			var root = d.FullName;
			if (root.Contains(":")) {
				root = root.ToUpper();
			} else {
				var parts2 = root.Split('\\');
				root = string.Join("\\", parts2.Select(part => CultureInfo.CurrentCulture.TextInfo.ToTitleCase(part)));
			}
			parts.Add(root);

			parts.Reverse();

			exactPath = Path.Combine(parts.ToArray());
			result = true;
		}

		return result;
	}

	/// <summary>
	/// CreateSubKey opens the subkey or creates it, and the value is stored as a string. The result
	/// is empty on success, otherwise the exception message.
	/// </summary>
	public static string SetRegKey(RegistryKey baseKey, string subkey, string setting, string value) {
		try {
			RegistryKey aKey = baseKey.CreateSubKey(subkey);
			aKey.SetValue(setting, value);
			aKey.Close();
			return string.Empty;
		} catch (Exception ex) {
			return ex.Message;
		}
	}

	/// <summary>
	/// aKey is reassigned to the subkey, so the Close below closes only the subkey and not the key
	/// passed in. A missing subkey, a missing value and a stored empty string all give an empty
	/// result. Non-string values come back through ToString, so a DWORD 5 gives "5".
	/// </summary>
	public static string GetRegKey(RegistryKey aKey, string sSubKey, string sEntry) {
		aKey = aKey.OpenSubKey(sSubKey);
		if (aKey != null) {
			string Ret = aKey.GetValue(sEntry, "~~~nope~~~").ToString();
			aKey.Close();
			if (!Ret.Equals("~~~nope~~~")) {
				return Ret;
			} else {
				return string.Empty;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Returns null rather than an empty array when the subkey does not exist.
	/// </summary>
	public static string[] GetRegKeyAllEntries(RegistryKey aKey, string sSubKey) {
		aKey = aKey.OpenSubKey(sSubKey);
		if (aKey != null) {
			string[] names = aKey.GetValueNames();
			aKey.Close();
			return names;
		}
		return null;
	}

	public static void DelRegKeyEntry(RegistryKey aKey, string sSubKey, string sEntry) {
		using (var key = aKey.OpenSubKey(sSubKey, true)) {
			if (key != null) {
				// Passing false means an absent value is ignored instead of throwing.
				key.DeleteValue(sEntry, false);
			}
		}
	}

	/// <summary>
	/// If either text fails to parse, the result is false rather than an exception.
	/// </summary>
	public static bool IPsAreIdentical(string sIp1, string sIp2) {
		IPAddress ipAdr1;
		IPAddress ipAdr2;

		try {
			ipAdr1 = IPAddress.Parse(sIp1);
			ipAdr2 = IPAddress.Parse(sIp2);
		} catch (Exception) {
			return false;
		}
		return ipAdr1.Equals(ipAdr2);
	}

    public static bool isValidIPV4(string sIP, ref string sIPnorm) {
        sIPnorm = sIP.Replace(" ", string.Empty);
        sIPnorm = normIP(sIPnorm, true);
        string [] s = sIPnorm.Split('.');
        if (s.Length != 4) {
            return false;
        }
        System.Net.IPAddress adr;
        return System.Net.IPAddress.TryParse(sIPnorm, out adr) && adr.AddressFamily == AddressFamily.InterNetwork;
    }

    public static string normIP(string sIP, bool back = false) {
        string [] s = sIP.Split('.');
        if (s.Length != 4) {
            return sIP;
        }
        if (!back) {
            return s[0].PadLeft(3, '0') + "." + s[1].PadLeft(3, '0') + "." + s[2].PadLeft(3, '0') + "." + s[3].PadLeft(3, '0');
        } else { // back
            string sRet = string.Empty;
            for (int i = 0; i < s.Length; i++) {
                string s2 = s[i].TrimStart('0');
                if (string.IsNullOrEmpty(s2)) {
                    sRet += "0";
                } else {
                    sRet += s2;
                }
                sRet += ".";
            }
            return sRet.TrimEnd('.');
        }
    }

    /// <summary>
    /// Pads each part to six digits, so "1.10" becomes "000001.000010" and text order matches
    /// numeric order for parts of up to six digits. Input with fewer than two parts is returned
    /// unchanged.
    /// </summary>
    public static string normVersion(string sVer) {
        string sRet = string.Empty;
        string[] s = sVer.Split('.');
        if (s.Length < 2) {
            return sVer; // Invalid version
        }
        for (int i = 0; i < s.Length; i++) {
            sRet += s[i].PadLeft(6, '0') + ".";
        }
        return sRet.TrimEnd('.');
    }

    /// <summary>
    /// Compares only up to the shorter length, so a longer tail is ignored. For example, "abc"
    /// against "abd" gives 1, and "ab" against "abcd" gives 0. The default '\0' means that no
    /// position is skipped.
    /// </summary>
    public static int countDiffChars(string s1, string s2, char ignoreChar = '\0') {
        // s1 is compared to s2; chars in s2 which equal ignoreChar are not counted.
        int iCount = 0;

        int lS1 = s1.Length;
        int lS2 = s2.Length;
        int maxLen;
        if (lS1 <= lS2) {
            maxLen = lS1;
        } else {
            maxLen = lS2;
        }

        if (ignoreChar != '\0') {
            for (int i = 0; i < maxLen; i++) {
                if (!s2[i].Equals(ignoreChar)) {
                    if (s1[i] != s2[i]) {
                        iCount++;
                    }
                }
            }
        } else {
            for (int i = 0; i < maxLen; i++) {
                if (s1[i] != s2[i]) {
                    iCount++;
                }
            }
        }
        return iCount;
    }

    /// <summary>
    /// Any failure to open the file for read-write counts as locked, including access denied.
    /// </summary>
    static bool FileIsLocked(string fn) {
        try {
            using (new FileStream(fn, FileMode.Open, FileAccess.ReadWrite)) { return false; }
        } catch {
            Trace.WriteLine("File " + fn + " is locked!");
            return true;
        }
    }

    static bool FileFits(string fn) {
        // Returns true if file does not exist or if file exists but is not locked.
        if (!File.Exists (fn)) {
            return true;
        }
        return !FileIsLocked(fn);
    }

    /// <summary>
    /// For "report.txt" it tries "report-0001.txt", then "report-0002.txt" and so on. It returns
    /// the first name that either does not exist or exists but can be opened for read-write, so the
    /// caller may get an existing file back. The loop has no upper bound.
    /// </summary>
    public static string GetFirstUnlockedFileVersion(string fn) {
        int i = 0;
        var b = Path.Combine(Path.GetDirectoryName(fn), Path.GetFileNameWithoutExtension(fn));
        string ext = Path.GetExtension(fn);
        string sRet;
        do {
            i++;
            sRet = b + "-" + i.ToString().PadLeft(4, '0') + ext;
        } while (!FileFits(sRet));

        return sRet;
    }

    public static string ReverseString(string s) {
        char[] charArray = s.ToCharArray();
        Array.Reverse(charArray);
        return new string(charArray);
    }

    /// <summary>
    /// The match is a case-sensitive prefix match, and the order of the process list is not
    /// defined, so with several matches which one is returned can vary.
    /// </summary>
    public static string WinTitleFound(string sTitle) {
        // Returns first window title found beginning with sTitle or string.Empty if not found
        Process[] processes = Process.GetProcesses();
        foreach (Process proc in processes) {
            if (!String.IsNullOrEmpty(proc.MainWindowTitle)) {
                if (proc.MainWindowTitle.StartsWith(sTitle)) {
                    return proc.MainWindowTitle;
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Gives "COMPUTER (DOMAIN\USER)" in upper case; a missing variable leaves its piece empty.
    /// </summary>
    public static string usrInfo() {
        return (Environment.GetEnvironmentVariable("COMPUTERNAME") + " " +
            brr(Environment.GetEnvironmentVariable("USERDOMAIN") + "\\" + Environment.GetEnvironmentVariable("USERNAME"))).ToUpper();
    }

    /// <summary>
    /// Path separators are also invalid in file names, so a whole path collapses into one name:
    /// "a/b:c" becomes "a_b_c".
    /// </summary>
    public static string ReplInvalidChars(string fn, char chRepl = '_') {
        char[] invalids = Path.GetInvalidFileNameChars();
        foreach (char ch in invalids) {
            fn = fn.Replace(ch, chRepl);
        }
        return fn;
    }

    /// <summary>
    /// The search text is escaped so it matches literally, and each "$" in the replacement is
    /// doubled so no group substitution happens; replacing with "$1" inserts a literal "$1".
    /// </summary>
    public static string ReplCaseInsens(string s, string srch, string repl) {
        return Regex.Replace(s, Regex.Escape(srch), repl.Replace("$", "$$"), RegexOptions.IgnoreCase);
    }

    /// <summary>
    /// Takes the text after the last dot anywhere in s, so a dot in a folder name counts:
    /// "dir.v2\file" gives ".v2\file".
    /// </summary>
    public static string myGetExtension(string s) {
        string [] sA = s.Split('.');
        if (sA.Length < 2) {
            return string.Empty;
        }
        return "." + sA[sA.Length - 1];
    }

    /// <summary>
    /// An explicit "+" is rejected before parsing, while the parse itself still accepts surrounding
    /// whitespace. For example, " 5" is true and "0" is false; IsIntFrom0 accepts "0".
    /// </summary>
    public static bool IsPositiveInt(string s) {
        if (s.Contains("+")) { // Doesn't work otherwise
            return false;
        }
        int v;
        return (int.TryParse(s, out v) && v > 0);
    }

    public static bool IsIntFrom0(string s) {
        if (s.Contains("+")) { // Doesn't work otherwise
            return false;
        }
        int v;
        return (int.TryParse(s, out v) && v >= 0);
    }

    /// <summary>
    /// Parses with the current culture, so whether "1,5" or "1.5" is accepted depends on machine
    /// settings, unlike IsNumeric.
    /// </summary>
    public static bool IsDoubleFrom0(string s) {
        double v;
        return (double.TryParse(s, out v) && v >= 0);
    }

    /// <summary>
    /// The three sections are for positive, negative and zero values, each with one decimal; 2.345
    /// gives "+2.3" and 0 gives "±0.0".
    /// </summary>
    public static string fmtVal(float f) {
        return f.ToString("+0.0;-0.0;±0.0");
    }

    /// <summary>
    /// Checks only direct children of the group box, not nested controls, and returns the first
    /// match in Controls order or null.
    /// </summary>
    public static Control getControlIfItsNameEndsWith(GroupBox grp, string sEnd) {
        foreach (Control ctrl in grp.Controls) {
            if (ctrl.Name.EndsWith(sEnd)) {
                return ctrl;
            }
        }
        return null;
    }

    /// <summary>
    /// Only text that parses as an absolute URI is considered. "\\server\share" is UNC, while
    /// "C:\x" and relative paths are not.
    /// </summary>
    public static bool isUncPath(string sPath) {
        Uri uriTest;
        return (Uri.TryCreate(sPath, UriKind.Absolute, out uriTest)
            ? uriTest.IsUnc
            : false);
    }

    /// <summary>
    /// Throws for text that cannot be parsed as a URI.
    /// </summary>
    public static string getSvrNameFromUNC(string sUNC) {
        var uri = new Uri(sUNC);
        return uri.Host.ToUpper();
    }

    public static void SetLvItmColor(ListViewItem itm, Color FG, Color BG, int subItmIdx = -1) {
        // Without this, the item's own colors override sub-item colors. A subItmIdx of -1 colors
        // every sub-item.
        itm.UseItemStyleForSubItems = false;
        if (subItmIdx == -1) {
            for (int i = 0; i < itm.SubItems.Count; i++) {
                itm.SubItems[i].ForeColor = FG;
                itm.SubItems[i].BackColor = BG;
            }
        } else {
            itm.SubItems[subItmIdx].ForeColor = FG;
            itm.SubItems[subItmIdx].BackColor = BG;
        }
    }

    /// <summary>
    /// Puts each selected row on its own line with tab-separated columns, trimming each line and
    /// the whole text. Clipboard access requires an STA thread.
    /// </summary>
    public static void CopySelectedValuesToClipboard(ListView lv) {
        if (lv.SelectedItems.Count == 0) {
            return;
        }

        var builder = new StringBuilder();
        foreach (ListViewItem itm in lv.SelectedItems) {
            string sTmp = string.Empty;
            for (int i = 0; i < itm.SubItems.Count; i++) {
                sTmp += itm.SubItems[i].Text + "\t";
            }
            builder.AppendLine(sTmp.Trim());
        }

        Clipboard.SetText(builder.ToString().Trim());
    }

    /// <summary>
    /// Quote characters are dropped and spaces between a pair of them are replaced: "a 'b c' d"
    /// with '_' gives "a b_c d". After an unpaired quote, everything to the end is treated as
    /// inside quotes.
    /// </summary>
    public static string ReplSpcInSingleQuotes(string s, char cRepl) {
        string sRet = string.Empty;
        bool bWithinSingleQuote = false;
        if (!s.Contains("'")) {
            return s;
        }
        foreach (char ch in s) {
            if (ch.Equals('\'')) {
                bWithinSingleQuote = !bWithinSingleQuote;
            } else {
                if (bWithinSingleQuote && ch.Equals(' ')) {
                    sRet += cRepl.ToString();
                } else {
                    sRet += ch.ToString();
                }
            }
        }
        return sRet;
    }

    /// <summary>
    /// Text containing a dot is taken as the readable layout and converted; other text must already
    /// be in the sortable layout. It is compared as a string with the current time minus
    /// maxAgeMinutes in the same layout. For example, at 12:00:00 with 30 minutes, a same-day stamp
    /// of 11:29:59 sorts before 11:30:00 and gives true. A maxAgeMinutes below 1 always gives
    /// false.
    /// </summary>
    public static bool dtIsOlderThanXminutes(string sDtPast, int maxAgeMinutes) {
        // Checks if date is older than current date; supports formats for storing date/time in paths
        if (maxAgeMinutes < 1) {
            return false;
        }
        if (sDtPast.Contains(".")) {
            sDtPast = DTreadableToDTsort(sDtPast);
        }
        var dtNow = DateTime.Now;
        var dtMaxAge = dtNow.Subtract(new TimeSpan(0, 0, maxAgeMinutes, 0));
        string sMaxAge = dtMaxAge.ToString(myDTformatForSort);
        if (String.Compare(sDtPast, sMaxAge) < 0) {
            return true;
        }
        return false;
    }

}

/*
 * Reads and writes one INI file through the kernel32 private-profile functions, with the file path
 * fixed at construction and kept in fnIni. Writes pass straight to WritePrivateProfileString,
 * where a null value removes a key and a null key removes a section. ReadStr fetches a single
 * value into a sized buffer. GetSection fetches a whole section as a null-separated block, splits
 * it into key=value lines and fills a dictionary supplied by the caller. Both read paths drop text
 * from the first ';' onwards by default.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

public class clsIni {
    [DllImport("kernel32")]

    private static extern int WritePrivateProfileString(string section, string key, string val,
        string filePath);

    [DllImport("kernel32")]
    private static extern int GetPrivateProfileString(string section,
        string key, string def, StringBuilder retVal,
        int size, string filePath);

    [DllImport("kernel32", CharSet = CharSet.Auto)]
    private static extern int GetPrivateProfileSection(string section, IntPtr lpReturnedString, uint nSize, string filePath);

    //Max bufsize can be 32767 for one specific entry. For getting entire sections with many entries/keys, increased to 128 kB:
    static uint MaxBufSize = 131072;
    /// <summary>
    /// If this holds a bare file name with no directory, the Win32 functions look for it in the
    /// Windows directory rather than the current directory.
    /// </summary>
    public string fnIni;

    [Conditional("DEBUG")]
    private void dbg(string s) {
    }

    public clsIni(string iniPath) {
        //path is needed when instantiating object
        fnIni = iniPath;
    }

    /// <summary>
    /// valLength counts characters without the final terminator. Reading valLength - 1 drops the
    /// null after the last entry, so Split yields no empty tail: "a=1\0b=2\0\0" returns 8, and
    /// "a=1\0b=2" is read as two entries.
    /// </summary>
    static string[] ConvertNullSeparatedStringToStringArray(IntPtr ptr, int valLength) {
        string[] es = new string[0];
        if (valLength != 0) {
            var strConverted = Marshal.PtrToStringAuto(ptr, valLength - 1);
            es = strConverted.Split('\0');
        }
        return es;
    }

    /// <summary>
    /// Returns the Win32 result, which is nonzero on success and zero on failure.
    /// </summary>
    public long WriteStr(string section, string key, string value) {
        if (value == null) {
            // Is used to delete lines in used ini file, if in WritePrivateProfileString() val == null:
            return WritePrivateProfileString(section, key, value, fnIni);
        } else {
            // If there is a leading space right after the "=" sign, it will be kept when using the dialog "Settings":
            return WritePrivateProfileString(section, key, " " + value, fnIni);
        }
    }

    public long DeleteKey(string section, string key) { //"SetString"
        return WritePrivateProfileString(section, key, null, fnIni);
    }

    public void DeleteSection(string section) { //"SetString"
        WritePrivateProfileString(section, null, string.Empty, fnIni);
    }

    /// <summary>
    /// Values longer than bufSize characters are truncated. The default def is used when the key is
    /// missing, and it is comment-stripped like a real value; for example, "8080 ; port" gives
    /// "8080".
    /// </summary>
    public string ReadStr(string section, string key, string def = null, int bufSize = 255, bool supportComment = true) {
        StringBuilder s = new StringBuilder(bufSize);
        GetPrivateProfileString(section, key, def, s, bufSize + 1, fnIni);
        string s2 = s.ToString();
        if (supportComment) {
            int i = s2.IndexOf(';');
            if (i != -1) {
                s2 = (s2.Substring(0, i)).Trim();
            }
        }
        return s2;
    }

    /// <summary>
    /// dSec is always cleared first. On an empty or missing section, or a duplicate key, it is left
    /// holding only an "ERR" entry and the result is false. A duplicate can also arise when two
    /// keys collide after being cut to maxKeyLength. Lines without '=' are skipped, keys are not
    /// trimmed, and values are trimmed only when a comment was cut off.
    /// </summary>
    public bool GetSection(string sectName, Dictionary<string, string> dSec, int maxKeyLength = 0, bool cutComment = true) {
        int bytesReceived;
        string[] rStrEntries;

        // nSize counts characters, two bytes each for the wide import.
        IntPtr pReturnedString = Marshal.AllocCoTaskMem((int)MaxBufSize * Marshal.SystemDefaultCharSize);
        try {
          bytesReceived = GetPrivateProfileSection(sectName, pReturnedString, MaxBufSize, fnIni);
          rStrEntries = ConvertNullSeparatedStringToStringArray(pReturnedString, bytesReceived);
        } finally {
            Marshal.FreeCoTaskMem(pReturnedString);
        }
        dSec.Clear();
        if (bytesReceived == 0) {
            dSec.Add("ERR", "Empty section [" + sectName + "] (or section name not found)");
            return false;
        }

        for (int i = 0; i < rStrEntries.Length; i++) {
            bool cut = false;
            int idx = rStrEntries[i].IndexOf('=');
            if (idx != -1) {
                string key = rStrEntries[i].Substring(0, idx);
                string keyOrg = key;
                string val = rStrEntries[i].Substring(idx + 1);
                int icom = val.IndexOf(';');
                if (icom != -1 & cutComment) {
                    val = (val.Substring(0, icom)).Trim();
                }
                if (maxKeyLength != 0) {
                    if (key.Length > maxKeyLength) {
                        key = key.Substring(0, maxKeyLength);
                        cut = true;
                    }
                }
                try {
                    dSec.Add(key, val);
                } catch(Exception ex) {
                    // Disaster case
                    dSec.Clear();
                    string msg = "Could not read section [" + sectName + "] (trying to add key \"" + key + "\"): " + ex.Message;
                    if (cut) {
                        msg += "\r\nNote that key \"" + keyOrg + "\" has been cut to " + maxKeyLength + " characters.";
                    }
                    dSec.Add("ERR", msg);
                    return false;
                }
            }
        }
        return true;
    }

}

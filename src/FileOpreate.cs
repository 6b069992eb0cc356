/*
 * Loads the settings from the INI-style file into static fields, one Get method per section, and
 * appends log entries to daily files. Each Get method rereads the whole file through ReadSection
 * and assigns its fields in order. On a missing key or bad number it logs and returns false;
 * fields set before the failure keep their new values and the rest stay as they were. DBConnStr,
 * from which DBControl builds every connection, stays "" until GetDBConfig succeeds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace RalbeTro
{
    /// <summary>
    /// The settings file (RalbeTro.ini beside the program) and the log files.
    /// </summary>
    public static class FileOpreate
    {
        public static string ConfigFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RalbeTro.ini");
        /// <summary>
        /// Shared by SaveLog and SaveClearTime so that appends and rewrites from different threads
        /// do not interleave.
        /// </summary>
        private static readonly object filelock = new object();

        // [DB]
        public static string DBConnStr = "";

        // [Interface]
        public static string Interface_Address = "";
        public static string Interface_JczID = "";
        public static string Interface_Jkxlh = "";
        public static string InterfaceZlkzr = "";
        public static string InterfaceSqr = "";
        public static int Interface_Area = 0;

        // [Soft]
        public static int UpdateStyle = 0;
        public static int UpdateAutoGetCarList = 0;
        /// <summary>
        /// These defaults apply until GetSoftconfig assigns the fields.
        /// </summary>
        public static int UpdateGetWaitListTime = 30;
        public static int UpdateFailSovle = 0;
        public static int AgainUploadTimes = 3;
        public static bool IsUploadObdData = false;
        public static bool UseAcOBD = false;

        // [User]
        public static string UserName = "";
        public static string UserPassword = "";

        public static bool GetDBConfig()
        {
            try
            {
                Dictionary<string, string> db = ReadSection("DB");
                // Port is parsed as an int, so a non-numeric port throws and is logged; for
                // example, Server localhost and Port 3306 give "Server=localhost;Port=3306;..."
                // with the utf8mb4 charset appended.
                DBConnStr = "Server=" + db["Server"] + ";Port=" + int.Parse(db["Port"]) + ";Database=" + db["Database"]
                    + ";User ID=" + db["User"] + ";Password=" + db["Password"] + ";CharSet=utf8mb4";
                return true;
            }
            catch (Exception err)
            {
                SaveLog("读取数据库配置失败：" + err.Message, "配置文件", 1);
                return false;
            }
        }

        public static bool GetInterfaceconfig()
        {
            try
            {
                Dictionary<string, string> inf = ReadSection("Interface");
                Interface_Address = inf["Address"];
                Interface_JczID = inf["JczID"];
                Interface_Jkxlh = inf["Jkxlh"];
                InterfaceZlkzr = inf["Zlkzr"];
                InterfaceSqr = inf["Sqr"];
                // Parsed last, so a bad Area still leaves the string fields above updated.
                Interface_Area = int.Parse(inf["Area"]);
                return true;
            }
            catch (Exception err)
            {
                SaveLog("读取联网配置失败：" + err.Message, "配置文件", 1);
                return false;
            }
        }

        public static bool GetSoftconfig()
        {
            try
            {
                Dictionary<string, string> soft = ReadSection("Soft");
                UpdateStyle = int.Parse(soft["UpdateStyle"]);
                UpdateAutoGetCarList = int.Parse(soft["UpdateAutoGetCarList"]);
                UpdateGetWaitListTime = int.Parse(soft["UpdateGetWaitListTime"]);
                UpdateFailSovle = int.Parse(soft["UpdateFailSovle"]);
                AgainUploadTimes = int.Parse(soft["AgainUploadTimes"]);
                // Only the exact text "1" turns these on; "true" or "yes" leave them false.
                IsUploadObdData = soft["IsUploadObdData"] == "1";
                UseAcOBD = soft["UseAcOBD"] == "1";
                return true;
            }
            catch (Exception err)
            {
                SaveLog("读取软件配置失败：" + err.Message, "配置文件", 1);
                return false;
            }
        }

        public static bool GetUserconfig()
        {
            try
            {
                Dictionary<string, string> user = ReadSection("User");
                UserName = user["Name"];
                UserPassword = user["Password"];
                // The values are assigned even when this returns false for an empty Name.
                return UserName != "";
            }
            catch (Exception err)
            {
                SaveLog("读取用户配置失败：" + err.Message, "配置文件", 1);
                return false;
            }
        }

        /// <summary>
        /// 1 when the date of the last daily clear was read, 0 when there is none.
        /// </summary>
        public static int GetClearTime(out DateTime lastclear)
        {
            lastclear = DateTime.MinValue;
            try
            {
                Dictionary<string, string> clear = ReadSection("Clear");
                // Returns 1 only when the key exists and parses; a failed parse resets lastclear
                // to DateTime.MinValue, and a missing file lands in the catch.
                return clear.ContainsKey("LastClear") && DateTime.TryParse(clear["LastClear"], out lastclear) ? 1 : 0;
            }
            catch
            {
                return 0;
            }
        }

        public static void SaveClearTime(string date)
        {
            lock (filelock)
            {
                List<string> lines = File.Exists(ConfigFile) ? new List<string>(File.ReadAllLines(ConfigFile, Encoding.UTF8)) : new List<string>();
                // The first [Clear] header is used; if there is none, a header is appended at the
                // end of the file.
                int section = lines.FindIndex(l => l.Trim() == "[Clear]");
                if (section < 0)
                {
                    lines.Add("[Clear]");
                    section = lines.Count - 1;
                }
                // The search starts on the line after the header; when no LastClear= line is
                // found, the key goes directly under the header.
                int key = lines.FindIndex(section + 1, l => l.Trim().StartsWith("LastClear="));
                if (key < 0)
                    lines.Insert(section + 1, "LastClear=" + date);
                else
                    lines[key] = "LastClear=" + date;
                // The whole file is rewritten as UTF-8; unlike in the readers, errors here are not
                // caught and reach the caller.
                File.WriteAllLines(ConfigFile, lines.ToArray(), Encoding.UTF8);
            }
        }

        /// <summary>
        /// Appends to the day's log file in Log beside the program; level 3 is the platform
        /// traffic, kept in a file of its own.
        /// </summary>
        public static void SaveLog(string text, string title, int level = 1)
        {
            // Any error is swallowed, so logging never throws; the catch blocks of the readers
            // above call it.
            try
            {
                lock (filelock)
                {
                    string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                    Directory.CreateDirectory(dir);
                    // Named yyyy-MM-dd.log, or yyyy-MM-dd_interface.log for level 3, so a new file
                    // starts each day.
                    string file = Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + (level == 3 ? "_interface" : "") + ".log");
                    // Each entry is one line: the time to the millisecond, the level in brackets,
                    // the title, a full-width colon, the text, then CRLF.
                    File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + title + "：" + text + "\r\n", Encoding.UTF8);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the key-value pairs of the named section; a missing file throws to the caller,
        /// which logs it.
        /// </summary>
        private static Dictionary<string, string> ReadSection(string name)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            string section = "";
            foreach (string raw in File.ReadAllLines(ConfigFile, Encoding.UTF8))
            {
                string line = raw.Trim();
                // A header switches the current section, so "[DB]" becomes "DB"; lines before any
                // header belong to no section. In the wanted section, lines starting with ";" are
                // skipped and each key ends at the first '='. Both sides are trimmed, a repeated
                // key keeps its last value, and key lookups are case-sensitive.
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = line.Substring(1, line.Length - 2);
                else if (section == name && line.Contains("=") && !line.StartsWith(";"))
                    values[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return values;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySqlConnector;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RalbeTro.Tests
{
    /// <summary>
    /// What the tests run against: the platform stand-in (started once, on a free port of
    /// 127.0.0.1), a settings file pointing at it, and the MariaDB database emptied before each test.
    /// </summary>
    public static class Station
    {
        public static readonly string Repo = FindRepo();
        public static readonly string PlatformDir = Path.Combine(Path.GetTempPath(), "ralbetro-platform-" + Process.GetCurrentProcess().Id);
        public static string PlatformUrl;
        private static Process platform;

        private static string FindRepo()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "RalbeTro.sln"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        /// <summary>
        /// A clean start for one test: the platform's shipped vehicles and no records, the shipped
        /// settings with the given "Section.Key=value" changes, and empty tables.
        /// </summary>
        public static void Reset(params string[] settings)
        {
            Directory.CreateDirectory(PlatformDir);
            foreach (string f in Directory.GetFiles(PlatformDir)) File.Delete(f);
            foreach (string f in new[] { "vehicles.txt", "stations.txt" })
                File.Copy(Path.Combine(Repo, "stubs", "platform", f), Path.Combine(PlatformDir, f));
            StartPlatform();

            List<string> ini = File.ReadAllLines(Path.Combine(Repo, "src", "RalbeTro.ini")).ToList();
            List<string> changes = new List<string> { "Interface.Address=" + PlatformUrl + "hbjcxweb_xgb/services/VeptsOutAccess.asmx", "Soft.UpdateGetWaitListTime=1" };
            if (Environment.GetEnvironmentVariable("RALBETRO_TEST_DB") != null)
                changes.Add("DB.Database=" + Environment.GetEnvironmentVariable("RALBETRO_TEST_DB"));
            changes.AddRange(settings);
            foreach (string change in changes)
            {
                string section = "[" + change.Substring(0, change.IndexOf('.')) + "]";
                string key = change.Substring(change.IndexOf('.') + 1, change.IndexOf('=') - change.IndexOf('.'));
                int start = ini.IndexOf(section);
                int at = ini.FindIndex(start, l => l.StartsWith(key));
                ini[at] = change.Substring(change.IndexOf('.') + 1);
            }
            FileOpreate.ConfigFile = Path.Combine(PlatformDir, "RalbeTro.ini");
            File.WriteAllLines(FileOpreate.ConfigFile, ini);
            FileOpreate.GetDBConfig();

            foreach (DataRow table in Query("SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()").Rows)
                Sql("DELETE FROM `" + table[0] + "`");
        }

        /// <summary>The test-line software's line configuration (stubs/testline.sql).</summary>
        public static void Lines()
        {
            Sql(File.ReadAllText(Path.Combine(Repo, "stubs", "testline.sql")));
        }

        private static void StartPlatform()
        {
            if (platform != null && !platform.HasExited) return;
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            PlatformUrl = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            platform = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Repo, "stubs", "platform", "bin", "Debug", "net48", "Platform.exe") + "\" " + PlatformUrl + " \"" + PlatformDir + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            platform.StandardOutput.ReadLine();
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { platform.Kill(); } catch { } };
        }

        /// <summary>
        /// What the platform stand-in has recorded of the writes it accepted.
        /// </summary>
        public static string Records
        {
            get
            {
                string file = Path.Combine(PlatformDir, "records.txt");
                return File.Exists(file) ? File.ReadAllText(file) : "";
            }
        }

        /// <summary>
        /// The writes the platform stand-in accepted, in order, each as its fields (the first value
        /// of a field that a write holds twice).
        /// </summary>
        public static List<Dictionary<string, string>> Writes()
        {
            return Records.Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries).Select(b => b.Split('\n')
                .Where(l => l.Contains("=")).GroupBy(l => l.Substring(0, l.IndexOf('=')))
                .ToDictionary(g => g.Key, g => g.First().Substring(g.Key.Length + 1))).ToList();
        }

        /// <summary>
        /// Rewrites a field of a vehicle in the platform's vehicles file, as a person editing it would.
        /// </summary>
        public static void EditVehicles(Func<string, string> edit)
        {
            string file = Path.Combine(PlatformDir, "vehicles.txt");
            File.WriteAllText(file, edit(File.ReadAllText(file)));
        }

        public static int Sql(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(FileOpreate.DBConnStr))
            {
                conn.Open();
                return Command(conn, sql, values).ExecuteNonQuery();
            }
        }

        public static DataTable Query(string sql, params object[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(FileOpreate.DBConnStr))
            {
                conn.Open();
                DataTable dt = new DataTable();
                dt.Load(Command(conn, sql, values).ExecuteReader());
                return dt;
            }
        }

        private static MySqlCommand Command(MySqlConnection conn, string sql, object[] values)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return cmd;
        }

        /// <summary>
        /// Inserts a row as the test-line software would: the given columns, and every other
        /// column of the table from fill (by column name), or "1".
        /// </summary>
        public static void Insert(string table, Dictionary<string, string> values, Func<string, string> fill = null)
        {
            List<string> columns = Query("SELECT COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @p0", table)
                .Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
            List<object> row = columns.Select(c => (object)(values.ContainsKey(c) ? values[c] : (fill != null ? fill(c) : null) ?? "1")).ToList();
            Sql("INSERT INTO `" + table + "` (`" + string.Join("`,`", columns) + "`) VALUES (" + string.Join(",", columns.Select((c, i) => "@p" + i)) + ")", row.ToArray());
        }
    }

    /// <summary>
    /// The program's main window, started as Program starts it, with a person at the keyboard:
    /// the login is answered, and every message box is read and closed with OK.
    /// </summary>
    public sealed class Main : IDisposable
    {
        public FrmMain Form;
        public readonly List<string> Messages = new List<string>();
        /// <summary>Called for any other dialog the window opens.</summary>
        public Action<Form> OnDialog;
        private readonly System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer { Interval = 100 };
        private int logins = 0;
        private readonly HashSet<Form> dialogs = new HashSet<Form>();

        public Main(string user = "admin", string password = "admin123")
        {
            watcher.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f == Form) continue;
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.DialogResult = DialogResult.OK;
                    }
                    else if (f is FrmLogin)
                    {
                        Get<TextBox>(f, "textBox_User").Text = user;
                        Get<TextBox>(f, "textBox_Password").Text = password;
                        // Queued, so that a message box it opens is shown after this tick.
                        Button b = Get<Button>(f, logins++ == 0 ? "button_Login" : "button_Cancel");
                        f.BeginInvoke(new Action(b.PerformClick));
                    }
                    else if (OnDialog != null && dialogs.Add(f))
                    {
                        Form dialog = f;
                        f.BeginInvoke(new Action(() => OnDialog(dialog)));
                    }
                }
            };
            watcher.Start();
            Form = new FrmMain();
            Form.Show();
        }

        public static T Get<T>(object obj, string field)
        {
            return (T)obj.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(obj);
        }

        public T Get<T>(string field)
        {
            return Get<T>(Form, field);
        }

        public void Set(string field, object value)
        {
            typeof(FrmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Form, value);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(FrmMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Form, args);
        }

        /// <summary>Clicks a menu item or button of the window by its field name.</summary>
        public void Click(string item)
        {
            object c = Get<object>(item);
            if (c is ToolStripItem) ((ToolStripItem)c).PerformClick();
            else ((Button)c).PerformClick();
        }

        public string Status
        {
            get { return Get<ToolStripStatusLabel>("tssl_status").Text; }
        }

        /// <summary>Runs the window's message loop until done() holds, or the time is up.</summary>
        public bool Until(Func<bool> done, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (done()) return true;
                Thread.Sleep(20);
            }
            return false;
        }

        public void Dispose()
        {
            foreach (string t in new[] { "timerJSQ", "timerUpdateTestData", "timerUpdateZjBdData", "timerGetWaitCarList" })
                Get<System.Windows.Forms.Timer>(t).Enabled = false;
            Until(() => Get<int>("upload_testdata_num") <= 0, 20);
            Thread.Sleep(300);
            watcher.Dispose();
            Form.Dispose();
        }
    }
}

/*
 * Drives the main window as an operator would and checks the database, the records sent to the
 * simulated platform, and the messages shown. Most tests begin with Started, which opens the
 * window, waits for the sync to bring vehicle Lsh into CAR_WAIT_LIST, and inserts a test-line
 * status row so the vehicle appears in dt_ShowTest. Clicks go through main.Click or ClickCell, and
 * dialogs are answered by the delegate in main.OnDialog. Some tests change process-wide state,
 * such as the connection string or the TZ variable, and put it back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RalbeTro.Tests
{
    /// <summary>What the window itself does: end a test, delete a row, views, start/stop, database menus, clears.</summary>
    public class WindowTests
    {
        const string Lsh = "320100202612140001";

        static int Count(string table, string jylsh = null)
        {
            // With no jylsh the WHERE clause is left out, and the "" passed for @p0 is not used by
            // the query.
            return Station.Query("SELECT * FROM " + table + (jylsh == null ? "" : " WHERE JYLSH = @p0"), jylsh ?? "").Rows.Count;
        }

        // The test line's status row of a test started on line 1.
        static void TestStarted(string jylsh = Lsh, string hpzl = "小型汽车")
        {
            // ZT is "1" and the line, station and plate values are the ones the JS002 record in
            // the end-test test is expected to repeat.
            Station.Insert("CAR_TEST_STATUS", new Dictionary<string, string> { { "JYLSH", jylsh }, { "JYCS", "1" }, { "LINEID", "1" },
                { "JCZBH", "3201000001" }, { "CLHP", "苏A12345" }, { "HPZL", hpzl }, { "JCFF", "ASM" }, { "JCSJ", "2026-12-14 09:30:00" },
                { "ZT", "1" }, { "YCLZT", "" }, { "BZ", "" } });
        }

        static int RowOf(Main main, string jylsh)
        {
            DataTable dt = main.Get<DataTable>("dt_ShowTest");
            // When no row matches, FirstOrDefault yields null and IndexOf returns -1, which the
            // tests read as "not shown in the grid".
            return dt.Rows.IndexOf(dt.Select("检验流水号 = '" + jylsh + "'").FirstOrDefault());
        }

        // A person's click on a cell of one of the window's grids.
        static void ClickCell(Main main, string grid, int row, int column = 0)
        {
            // OnCellClick is protected, so it is called through reflection; it raises the grid's
            // CellClick handlers with the given column and row.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(main.Get<DataGridView>(grid), new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        // The window with the waiting list synced and a started test of Lsh shown in its grid;
        // automatic upload off, so the row stays as the test line wrote it.
        static Main Started()
        {
            // UpdateStyle=0 turns off automatic upload, so the status row is not changed before
            // the test reads it.
            Station.Reset("Soft.UpdateStyle=0");
            Station.Lines();
            Main main = new Main();
            try
            {
                // The status row is inserted only after the sync has stored the vehicle, so the
                // window can match it to its waiting-list row.
                Assert.True(main.Until(() => Count("CAR_WAIT_LIST", Lsh) == 1));
                TestStarted();
                Assert.True(main.Until(() => RowOf(main, Lsh) >= 0));
                return main;
            }
            catch { main.Dispose(); throw; }
        }

        // The operator types a stop type and reason into FrmEndTest and sends them.
        static readonly Action<Form> SendEnd = f =>
        {
            Main.Get<TextBox>(f, "textBox_Zzlx").Text = "2";
            Main.Get<TextBox>(f, "textBox_Zzyy").Text = "设备故障";
            Main.Get<Button>(f, "button_Send").PerformClick();
            // The dialog is closed after sending, so the menu handler returns and the test can
            // carry on.
            f.Close();
        };

        [Fact]
        public void EndTestSendsJS002AndTheNextSyncRemovesTheVehicle()
        {
            using (Main main = Started())
            {
                // The row is selected first, because ending a test with no selection is refused.
                ClickCell(main, "dgvUploadData", RowOf(main, Lsh));
                main.OnDialog = SendEnd;
                main.Click("终止检测ToolStripMenuItem");
                Assert.Contains("终止检测成功！", main.Messages);
                // The record has to carry licensecode=02, the platform's plate code for this
                // vehicle, and the line and station numbers from the status row.
                Assert.Contains("jkid=JS002\norgan=3201000001\njylsh=" + Lsh + "\ntesttimes=1\ntsno=3201000001\ntestlineno=1\nlicense=苏A12345\nlicensecode=02\nstoptype=2\nstopreason=设备故障\n", Station.Records);
                // After JS002 the platform has ended the vehicle, so the next sync removes it from
                // the waiting list, from the status table and from the grid.
                Assert.True(main.Until(() => Count("CAR_WAIT_LIST", Lsh) == 0 && Count("CAR_TEST_STATUS") == 0 && RowOf(main, Lsh) < 0));
            }
        }

        [Fact]
        public void EndTestOfAVehicleOfPlateTypeOtherSendsItsCode()
        {
            Station.Reset("Soft.UpdateStyle=0");
            Station.Lines();
            // Plate code 99 is used here in place of 02.
            Station.EditVehicles(v => v.Replace("licensecode=02", "licensecode=99"));
            using (Main main = new Main())
            {
                Assert.True(main.Until(() => Count("CAR_WAIT_LIST", Lsh) == 1));
                // The test line takes the plate type from the waiting list.
                TestStarted(Lsh, Station.Query("SELECT HPZL FROM CAR_WAIT_LIST WHERE JYLSH = @p0", Lsh).Rows[0][0].ToString());
                Assert.True(main.Until(() => RowOf(main, Lsh) >= 0));
                ClickCell(main, "dgvUploadData", RowOf(main, Lsh));
                main.OnDialog = SendEnd;
                main.Click("终止检测ToolStripMenuItem");
                Assert.Contains("终止检测成功！", main.Messages);
                // The end-test record sends 99, the code the platform gave, for a vehicle whose
                // stored plate type came from that code.
                Assert.Contains("\nlicense=苏A12345\nlicensecode=99\nstoptype=2\n", Station.Records);
            }
        }

        [Fact]
        public void EndTestWantsASelectedRowTheVehicleOnThePlatformAndAReadyInterface()
        {
            using (Main main = Started())
            {
                // Three refused attempts in a row: no row selected, a lsh the platform does not
                // know, and no upload interface.
                main.OnDialog = SendEnd;
                main.Click("终止检测ToolStripMenuItem");
                Assert.Equal("请先选中一行再进行删除操作！", main.Messages.Last());

                // This lsh is only in the local status table and not on the platform, so the end
                // request fails.
                TestStarted("320100202612149999");
                Assert.True(main.Until(() => RowOf(main, "320100202612149999") >= 0));
                ClickCell(main, "dgvUploadData", RowOf(main, "320100202612149999"));
                main.Click("终止检测ToolStripMenuItem");
                Assert.StartsWith("终止检测失败：平台无此车辆", main.Messages.Last());

                // Setting InterfaceUpload to null stands for an interface that was never set up;
                // the check comes before anything is sent.
                main.Set("InterfaceUpload", null);
                ClickCell(main, "dgvUploadData", RowOf(main, Lsh));
                main.Click("终止检测ToolStripMenuItem");
                Assert.Equal("联网接口未初始化，无法终止检测！", main.Messages.Last());
                Assert.DoesNotContain("JS002", Station.Records);
            }
        }

        [Fact]
        public void DeleteRemovesTheSelectedRowEverywhere()
        {
            using (Main main = Started())
            {
                // Stopped first, or the next sync would bring the vehicle back from the platform.
                main.Click("启停同步待检列表ToolStripMenuItem");
                ClickCell(main, "dgvUploadData", RowOf(main, Lsh));
                ToolStripMenuItem delete = main.Get<ToolStripMenuItem>("删除已选中上传数据ToolStripMenuItem");
                // The delete item is enabled only while a row of the upload grid is selected;
                // after the delete it is disabled again.
                Assert.True(delete.Enabled);
                main.Click("删除已选中上传数据ToolStripMenuItem");
                // The message lists each cleanup step: the upload cache, the waiting list and the
                // test status table, in that order.
                Assert.Equal("检验流水号：" + Lsh + "|检验次数：1删除结果：\r\n删除流水号" + Lsh + "，检验次数1软件上传缓存表记录\r\n已成功删除本地待检列表\r\n已成功删除本地车辆检测状态信息", main.Messages.Last());
                Assert.Equal(-1, RowOf(main, Lsh));
                Assert.Equal(0, Count("CAR_WAIT_LIST", Lsh));
                Assert.Equal(0, Count("CAR_TEST_STATUS"));
                Assert.False(delete.Enabled);
            }
        }

        [Fact]
        public void ViewsSwitchGridsSelectAndSearch()
        {
            using (Main main = Started())
            {
                // Single throws unless exactly one of the three grids is visible, so every view
                // switch is also checked for leaving just one grid shown.
                Func<string> shown = () => new[] { "dgvUploadData", "dgvSuccessData", "dgvBdZjData" }.Single(g => main.Get<DataGridView>(g).Visible);
                ToolStripMenuItem delete = main.Get<ToolStripMenuItem>("删除已选中上传数据ToolStripMenuItem");

                // A part of the plate is enough; the search selects the matching row in the upload
                // grid.
                main.Get<TextBox>("textBox_CarNum").Text = "A12345";
                main.Click("button_SeachByCarNum");
                Assert.Equal(RowOf(main, Lsh), main.Get<DataGridView>("dgvUploadData").SelectedRows.Cast<DataGridViewRow>().Single().Index);
                main.Get<TextBox>("textBox_CarNum").Text = "B99999";
                main.Click("button_SeachByCarNum");
                Assert.Equal("未查询到指定车牌号相关的信息", main.Messages.Last());

                // A finished upload's row, added as the upload threads add it.
                main.Call("DgvAddRow", "1", Lsh, "苏A12345", "小型汽车", "1", "2026-12-14 09:30:00", "ASM");
                main.Click("显示已上传完成数据ToolStripMenuItem");
                Assert.Equal("dgvSuccessData", shown());
                Assert.False(delete.Enabled);
                Assert.True(main.Until(() => main.Get<DataGridView>("dgvSuccessData").Rows.Count == 1));
                ClickCell(main, "dgvSuccessData", 0);
                // A first click on a cell selects its row and a second click on the same cell
                // clears the selection back to -1.
                Assert.Equal(0, main.Get<int>("dgv_select_row"));
                ClickCell(main, "dgvSuccessData", 0);
                Assert.Equal(-1, main.Get<int>("dgv_select_row"));
                // In the success view the end-test item is refused before any row or platform
                // check.
                main.Click("终止检测ToolStripMenuItem");
                Assert.StartsWith("标定自检记录及上传完成记录不允许进行删除操作！", main.Messages.Last());

                main.Click("显示已上传标定自检记录ToolStripMenuItem");
                Assert.Equal("dgvBdZjData", shown());
                ClickCell(main, "dgvBdZjData", 1, 2);
                // Row and column are both kept for the calibration grid; clicking another column
                // of the same row clears both to -1.
                Assert.Equal(new[] { 1, 2 }, new[] { main.Get<int>("dgv_select_row"), main.Get<int>("dgv_select_column") });
                ClickCell(main, "dgvBdZjData", 1, 3);
                Assert.Equal(new[] { -1, -1 }, new[] { main.Get<int>("dgv_select_row"), main.Get<int>("dgv_select_column") });

                main.Click("显示上传失败记录ToolStripMenuItem");
                Assert.Equal("dgvUploadData", shown());
                ClickCell(main, "dgvUploadData", RowOf(main, Lsh));
                // The failure view uses the upload grid, and selecting a row stores its lsh.
                Assert.Equal(Lsh, main.Get<string>("dgv_select_jylsh"));
                main.Click("显示待上传数据ToolStripMenuItem");
                Assert.Equal("dgvUploadData", shown());
                Assert.True(delete.Enabled);
                // Switching to the pending view clears the stored lsh and enables delete again.
                Assert.Equal("", main.Get<string>("dgv_select_jylsh"));
            }
        }

        [Fact]
        public void StartStopMenusTurnTheirTimersOnAndOff()
        {
            Station.Reset();
            Station.Lines();
            using (Main main = new Main())
            {
                // Each entry holds a menu item, its timer, the status after stopping and the
                // status after starting; after Reset the timers run, so the first click stops and
                // the second starts.
                foreach (string[] t in new[] {
                    new[] { "启停同步待检列表ToolStripMenuItem", "timerGetWaitCarList", "已停止同步待检列表", "已启动同步待检列表" },
                    new[] { "启停标定自检上传ToolStripMenuItem", "timerUpdateZjBdData", "已停止标定、自检数据自动上传", "已启动标定、自检数据自动上传" },
                    new[] { "启停数据自动上传ToolStripMenuItem", "timerUpdateTestData", "已停止检测数据自动上传", "已启动检测数据自动上传" } })
                {
                    main.Click(t[0]);
                    Assert.Equal(t[2], main.Status);
                    Assert.False(main.Get<Timer>(t[1]).Enabled);
                    main.Click(t[0]);
                    Assert.Equal(t[3], main.Status);
                    Assert.True(main.Get<Timer>(t[1]).Enabled);
                }
                // After the loop the upload timer runs again; stopping it once more shows the
                // manual upload button.
                main.Click("启停数据自动上传ToolStripMenuItem");
                Assert.True(main.Get<Button>("button_UpdateByMan").Visible);
            }
        }

        [Fact]
        public void UpgradeDatabaseAddsMissingTablesAndColumns()
        {
            Station.Reset("Soft.UpdateAutoGetCarList=0");
            Station.Lines();
            using (Main main = new Main())
            {
                // The table and the column are dropped while the window is open, so only the menu
                // item can put them back.
                Station.Sql("DROP TABLE SELF_CHECK_PROCESS; ALTER TABLE CAR_INFO DROP COLUMN TWOFUEL");
                main.Click("升级数据库ToolStripMenuItem");
                Assert.Equal("数据库升级成功！", main.Messages.Last());
                // A count of 2 means both the TWOFUEL column and the ZJID column of the re-created
                // table exist again.
                Assert.Equal(2, Station.Query("SELECT * FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND "
                    + "(TABLE_NAME = 'CAR_INFO' AND COLUMN_NAME = 'TWOFUEL' OR TABLE_NAME = 'SELF_CHECK_PROCESS' AND COLUMN_NAME = 'ZJID')").Rows.Count);
            }
        }

        [Fact]
        public void DatabaseMenusReportAFailingConnection()
        {
            Station.Reset("Soft.UpdateAutoGetCarList=0");
            Station.Lines();
            using (Main main = new Main())
            {
                string good = FileOpreate.DBConnStr;
                // Port 1 makes every database connection fail, so each of the three menu items
                // takes its failure branch.
                FileOpreate.DBConnStr = good.Replace("Port=3306", "Port=1");
                try
                {
                    foreach (string item in new[] { "升级数据库ToolStripMenuItem", "清空待检列表ToolStripMenuItem", "清空车辆检测状态表ToolStripMenuItem" })
                        main.Click(item);
                }
                finally { FileOpreate.DBConnStr = good; }
                // The last three messages are the three failure messages, in the order the items
                // were clicked.
                Assert.Equal(new[] { "数据库升级失败！", "待检车辆列表清空失败！", "车辆检测状态表清空失败！" }, main.Messages.Skip(main.Messages.Count - 3));
            }
        }

        [Fact]
        public void ClearMenusEmptyTheirTables()
        {
            using (Main main = Started())
            {
                // The sync is stopped first, or the next sync would fill the waiting list again.
                main.Click("启停同步待检列表ToolStripMenuItem");
                main.Click("清空待检列表ToolStripMenuItem");
                Assert.Equal("待检车辆列表已清空！", main.Messages.Last());
                Assert.Equal(0, Count("CAR_WAIT_LIST"));
                // Clearing the waiting list leaves the status table alone.
                Assert.Equal(1, Count("CAR_TEST_STATUS"));
                main.Click("清空车辆检测状态表ToolStripMenuItem");
                Assert.Equal("车辆检测状态表已清空！", main.Messages.Last());
                Assert.Equal(0, Count("CAR_TEST_STATUS"));
            }
        }

        static string LastClear()
        {
            // The last LastClear line is read because the tests append a [Clear] section to the
            // file; Last throws if there is none.
            return File.ReadAllLines(FileOpreate.ConfigFile).Last(l => l.StartsWith("LastClear="));
        }

        [Fact]
        public void FirstStartOfTheDayClearsBothTablesOnce()
        {
            Station.Reset("Soft.UpdateAutoGetCarList=0");
            Station.Lines();
            // LastClear is set to the day before, so the first start of today is the first start
            // of a new day.
            File.AppendAllText(FileOpreate.ConfigFile, "\r\n[Clear]\r\nLastClear=" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + "\r\n");
            for (int start = 0; start < 2; start++)
            {
                Station.Insert("CAR_WAIT_LIST", new Dictionary<string, string> { { "JYLSH", Lsh }, { "JCCS", "1" } });
                TestStarted();
                using (Main main = new Main())
                {
                    // On start 0 the window clears both tables and writes today's date; on start 1
                    // the date is already today, so the fresh rows stay and the count is 1.
                    Assert.Equal(start, Count("CAR_WAIT_LIST"));
                    Assert.Equal(start, Count("CAR_TEST_STATUS"));
                    Assert.Equal("LastClear=" + DateTime.Now.ToString("yyyy-MM-dd"), LastClear());
                }
                // Both tables are emptied before the next round, so each round starts with exactly
                // one row in each.
                Station.Sql("DELETE FROM CAR_WAIT_LIST; DELETE FROM CAR_TEST_STATUS");
            }
        }

        [Fact]
        public void BetweenFiveAndHalfPastFiveTheSyncClearsBothTables()
        {
            // The machine's clock stays; the process is put in a time zone where it is now 05:10.
            string zone = Path.Combine(Station.PlatformDir, "T0510");
            // 310 minutes is 05:10. Taking the current UTC time of day away gives the offset that
            // puts local time there; for example, at 20:00 UTC, 310 - 1200 = -890.
            int minutes = (int)Math.Round((TimeSpan.FromMinutes(310) - DateTime.UtcNow.TimeOfDay).TotalMinutes);
            // Brings the offset into -720..719 minutes: -890 becomes ((-890 % 1440) + 1440 + 720)
            // % 1440 - 720 = 550, so +9:10, and 20:00 UTC reads 05:10.
            minutes = ((minutes % 1440) + 1440 + 720) % 1440 - 720;
            Func<int, byte[]> be = v => BitConverter.GetBytes(v).Reverse().ToArray();
            // Builds a minimal version 1 TZif file: magic, version and reserved bytes, six
            // big-endian counts, then one local time type with an offset of minutes * 60 seconds
            // and its four-byte name.
            List<byte> tzif = new List<byte>(System.Text.Encoding.ASCII.GetBytes("TZif"));
            tzif.AddRange(new byte[16]);
            foreach (int v in new[] { 0, 0, 0, 0, 1, 4, minutes * 60 }) tzif.AddRange(be(v));
            tzif.AddRange(new byte[] { 0, 0, (byte)'T', (byte)'5', 0, 0 });

            string tz = Environment.GetEnvironmentVariable("TZ");
            Station.Reset("Soft.UpdateStyle=0");
            Station.Lines();
            File.WriteAllBytes(zone, tzif.ToArray());
            // On this platform TZ can name a zone file; ClearCachedData makes DateTime.Now read it
            // again.
            Environment.SetEnvironmentVariable("TZ", zone);
            TimeZoneInfo.ClearCachedData();
            try
            {
                Assert.Equal(5, DateTime.Now.Hour);
                // Today's LastClear keeps the start-of-day clear from running, so only the clear
                // between five and half past five can empty the tables.
                File.AppendAllText(FileOpreate.ConfigFile, "\r\n[Clear]\r\nLastClear=" + DateTime.Now.ToString("yyyy-MM-dd") + "\r\n");
                // An uploaded self-check of line 1, a waiting row with a mark of its own, a test.
                Station.Insert("SELF_CHECK", new Dictionary<string, string> { { "JCGWH", "1" }, { "ZJLX", "2" }, { "ZJJG", "合格" }, { "SCZT", "1" } });
                Station.Insert("CAR_WAIT_LIST", new Dictionary<string, string> { { "JYLSH", Lsh }, { "JCCS", "1" }, { "JCLRY", "mark" } });
                TestStarted("320100202612149999");
                using (Main main = new Main())
                {
                    // The first row of the calibration table shows the uploaded self-check as
                    // passed and uploaded until the clear resets it.
                    DataTable bdzj = main.Get<DataTable>("dt_ShowBDZJ");
                    Assert.Equal("合格已上传", bdzj.Rows[0]["加载滑行检查"]);
                    // The status row is gone, and the waiting row is back with the platform's
                    // JCLRY value in place of "mark", so it was cleared and synced again.
                    Assert.True(main.Until(() => Count("CAR_TEST_STATUS") == 0 && Count("CAR_WAIT_LIST", Lsh) == 1
                        && Station.Query("SELECT JCLRY FROM CAR_WAIT_LIST WHERE JYLSH = @p0", Lsh).Rows[0][0].ToString() == "王明"));
                    Assert.Equal("未上传", bdzj.Rows[0]["加载滑行检查"]);
                    // The flag reads false once the window has run the clear and its sync.
                    Assert.False(main.Get<bool>("_have_clear_at_5"));
                }
            }
            finally
            {
                // TZ and the zone cache are put back even when an assertion fails, so later tests
                // see the machine's own time.
                Environment.SetEnvironmentVariable("TZ", tz);
                TimeZoneInfo.ClearCachedData();
            }
        }
    }
}

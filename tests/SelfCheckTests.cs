/*
 * Seeds SELF_CHECK and CALIBRATION rows into the emptied database, opens the main window and pumps
 * its message loop until the upload threads have moved the rows off status 0. It then checks the
 * fields the platform recorded, each row's final SCZT and the cells of the dt_ShowBDZJ grid.
 * Record builds rows through Station.Insert, Settled is the usual wait condition, and Status and
 * Cell read results back from the database and from the grid. Every test calls Station.Reset and
 * Station.Lines before creating Main, so each window starts against fresh settings, line
 * configuration and tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RalbeTro.Tests
{
    /// <summary>
    /// Self-check (SELF_CHECK, ZJ000) and calibration (CALIBRATION, BD000/ZJ000) records written by
    /// the test line and uploaded by timerUpdateZjBdData's threads.
    /// </summary>
    public class SelfCheckTests
    {
        /// <summary>
        /// Jczbh fills every JCZBH column that a record does not set, and When fills each column
        /// whose name ends in SJ.
        /// </summary>
        const string Jczbh = "3201000001", When = "2026-12-14 08:00:00";

        // One record as the test line writes it: the given columns, the station and times, "1" for
        // every other number, and upload status 0.
        static void Record(string table, int id, params string[] columns)
        {
            // ID and SCZT go in first, so a later "SCZT=1" column replaces the default 0, as the
            // pre-uploaded records need.
            Dictionary<string, string> values = new Dictionary<string, string> { { "ID", id.ToString() }, { "SCZT", "0" } };
            // Each column is split at its first '=', so a value may itself hold '=' and "DATA21="
            // stores an empty string instead of letting Insert write "1".
            foreach (string c in columns) values[c.Substring(0, c.IndexOf('='))] = c.Substring(c.IndexOf('=') + 1);
            // For any column not given, fill returns null unless the column is JCZBH or ends in
            // SJ, and Insert then writes "1".
            Station.Insert(table, values, c => c == "JCZBH" ? Jczbh : c.EndsWith("SJ") ? When : null);
        }

        static string Status(string table, int id)
        {
            // Rows[0] throws when no row has that ID, so ids must match those passed to Record.
            return Station.Query("SELECT SCZT FROM `" + table + "` WHERE ID = @p0", id).Rows[0][0].ToString();
        }

        static string Cell(Main main, string line, string column)
        {
            // Takes the first grid row whose line column equals line, so an absent line throws
            // rather than returning false.
            return main.Get<DataTable>("dt_ShowBDZJ").Select("检测线号 = '" + line + "'")[0][column].ToString();
        }

        static bool Settled(string table, int written)
        {
            // Requires both that no row is still at SCZT 0 and that at least written writes were
            // accepted, so the wait also covers writes that are not one per row, such as process
            // data.
            return Station.Query("SELECT ID FROM `" + table + "` WHERE SCZT = '0'").Rows.Count == 0 && Station.Writes().Count >= written;
        }

        [Fact]
        public void EverySelfCheckTypeIsUploadedAndShown()
        {
            Station.Reset();
            Station.Lines();
            // ZJLX, the zjlx sent, the grid cell of line 1; 6 is on the diesel line 2; 4, and 16
            // with an LX other than 5, are not uploaded.
            string[][] types =
            {
                new[] { "2", "01", "加载滑行检查" }, new[] { "2cy", "01", null }, new[] { "3", "02", "附加功率损失检查" },
                new[] { "3cy", "02", null }, new[] { "5", "06", "低标气检查" }, new[] { "6", "08", null },
                new[] { "7", "10", "氮氧化物分析仪检查" }, new[] { "8", "07", "流量计检查" }, new[] { "9", "09", "电子环境信息检查" },
                new[] { "15", "04", "泄露检查" }, new[] { "16", "05", "分析仪氧量程检查" }, new[] { "16", null, null }, new[] { "4", null, null },
            };
            for (int i = 0; i < types.Length; i++)
                Record("SELF_CHECK", i + 1, "ZJLX=" + types[i][0], "LX=" + (types[i][1] == null ? "1" : "5"),
                    "JCGWH=" + (types[i][0] == "6" ? "2" : "1"), "DATA9=50,30", "DATA15=35,15", "CZY=李工");
            // ZJID 5 ties this process row to record ID 5, the ZJLX 5 row; every list ends with a
            // trailing comma.
            Station.Sql("INSERT INTO SELF_CHECK_PROCESS (ID, ZJID, TimeCount, DATA1, DATA2, DATA3, DATA4, DATA5, DATA6) VALUES (1, 5, '1,2,', '0.5,0.6,', '14.1,14.2,', '200,210,', '300,310,', '0,0,', '0.1,0.2,')");
            using (Main main = new Main())
            {
                // 11 uploaded records, the second (analyser) upload of type 5, and its process data.
                string[] cells = types.Select(t => t[2]).Where(c => c != null).Concat(new[] { "分析仪检查" }).ToArray();
                // Waits for 13 writes (11 records, type 5's second upload and its process data)
                // while the counter label is expected to read 12; rows with no cell (2cy, 3cy, 6)
                // are not looked up in the grid.
                Assert.True(main.Until(() => Settled("SELF_CHECK", 13) && main.Get<ToolStripStatusLabel>("tssl_bdzj_ysc").Text == "12"
                    && cells.All(c => Cell(main, "1", c) == "已上传")));
                List<Dictionary<string, string>> writes = Station.Writes();
                Assert.All(writes, w => Assert.Equal("ZJ000", w["jkid"]));
                // 01 and 02 each come twice, from 2/2cy and 3/3cy; 03 is type 5's second upload
                // and 20 its process data.
                Assert.Equal(new[] { "01", "01", "02", "02", "03", "04", "05", "06", "07", "08", "09", "10", "20" }, writes.Select(w => w["zjlx"]).OrderBy(z => z));
                Assert.Equal("李工", writes.First(w => w["zjlx"] == "01")["jcry"]);
                // DATA9 "50,30" arrives as sdqj1 "50-30".
                Assert.Equal("50-30", writes.First(w => w["zjlx"] == "01")["sdqj1"]);
                // cgjlx tells the pair apart: one 02 write carries 1 and the other 2.
                Assert.Equal(new[] { "1", "2" }, writes.Where(w => w["zjlx"] == "02").Select(w => w["cgjlx"]).OrderBy(c => c));
                Dictionary<string, string> process = writes.Single(w => w["zjlx"] == "20");
                // Lists arrive without their trailing comma: TimeCount as cysx, DATA3 as hcclz,
                // DATA1 as coclz and DATA6 as o2clz.
                Assert.Equal(new[] { "1,2", "200,210", "0.5,0.6", "0.1,0.2" }, new[] { process["cysx"], process["hcclz"], process["coclz"], process["o2clz"] });
                // Uploaded rows end at SCZT 1, and rows that are not uploaded end at 2.
                for (int i = 0; i < types.Length; i++)
                    Assert.Equal(types[i][1] == null ? "2" : "1", Status("SELF_CHECK", i + 1));
            }
        }

        [Fact]
        public void EveryCalibrationTypeIsUploadedAndShown()
        {
            Station.Reset();
            Station.Lines();
            // BDLX, the jkid and type sent, the grid cell, the comma lists; 6 is not uploaded.
            string[][] types =
            {
                new[] { "1", "BD000", "02", "扭力校准" }, new[] { "2", "BD000", "01", "车速校准" }, new[] { "3", "ZJ000", "21", "惯量自检" },
                new[] { "4", "BD000", "03", "寄生功率校准", "DATA2=50-30,35-15", "DATA3=1,1", "DATA4=1,1", "DATA5=1,1", "DATA12=" + When + "," + When, "DATA13=" + When + "," + When },
                new[] { "5", "BD000", "04", "加载滑行校准", "DATA2=1,1", "DATA4=1,1", "DATA5=1,1", "DATA6=1,1", "DATA7=1,1", "DATA8=1,1", "DATA9=1,1" },
                new[] { "7", "ZJ000", "10", "响应时间校准" }, new[] { "8", "BD000", "05", "废气校准" }, new[] { "9", "BD000", "06", "烟度校准" },
                new[] { "6", null, null, null },
            };
            // Skip(4) passes the extra DATA columns of types 4 and 5; SBBH joins a device number
            // and a date with '_'.
            for (int i = 0; i < types.Length; i++)
                Record("CALIBRATION", i + 1, types[i].Skip(4).Concat(new[] { "BDLX=" + types[i][0], "SBBH=YDJ01_2027-06-30", "BDR=李工" }).ToArray());
            using (Main main = new Main())
            {
                string[] cells = types.Select(t => t[3]).Where(c => c != null).ToArray();
                // Expects 8 writes, one per row except BDLX 6, and the counter also reads 8.
                Assert.True(main.Until(() => Settled("CALIBRATION", 8) && main.Get<ToolStripStatusLabel>("tssl_bdzj_ysc").Text == "8"
                    && cells.All(c => Cell(main, "1", c) == "已上传")));
                List<Dictionary<string, string>> writes = Station.Writes();
                // BD000 writes carry their type in bdlx and ZJ000 writes in zjlx, so BDLX 3 and 7
                // go out as self-checks 21 and 10.
                Assert.Equal(types.Where(t => t[1] != null).Select(t => t[1] + " " + t[2]).OrderBy(t => t),
                    writes.Select(w => w["jkid"] + " " + (w["jkid"] == "BD000" ? w["bdlx"] : w["zjlx"])).OrderBy(t => t));
                Assert.All(writes.Where(w => w["jkid"] == "BD000"), w => Assert.Equal("李工", w["czr"]));
                // sbbh keeps only the part of "YDJ01_2027-06-30" before '_'.
                Assert.Equal("YDJ01", writes.Single(w => w["jkid"] == "BD000" && w["bdlx"] == "06")["sbbh"]);
                // From DATA2 "50-30,35-15", the second pair's first number 35 becomes sdzd2.
                Assert.Equal("35", writes.Single(w => w["jkid"] == "BD000" && w["bdlx"] == "03")["bdnr.sdzd2"]);
                Assert.Equal("1", writes.Single(w => w["jkid"] == "ZJ000" && w["zjlx"] == "10")["cgjlx"]);
                for (int i = 0; i < types.Length; i++)
                    Assert.Equal(types[i][1] == null ? "2" : "1", Status("CALIBRATION", i + 1));
            }
        }

        [Fact]
        public void OnePointParasiticCalibrationAndAnInertiaCheckFarBelowItsRating()
        {
            Station.Reset();
            Station.Lines();
            // A single pair in DATA2, so the second point has no values.
            Record("CALIBRATION", 1, "BDLX=4", "DATA2=50-30", "DATA12=" + When, "DATA13=" + When, "SBBH=CGJ01", "BDR=李工");
            // DATA24 1000 and DATA25 900 are expected to come out as cdwc -10 and jcjg 0.
            Record("CALIBRATION", 2, "BDLX=3", "DATA24=1000", "DATA25=900", "SBBH=CGJ01", "BDR=李工");
            using (Main main = new Main())
            {
                Assert.True(main.Until(() => Settled("CALIBRATION", 2)));
                Dictionary<string, string> parasitic = Station.Writes().Single(w => w["jkid"] == "BD000");
                Assert.Equal(new[] { "50", "30", "" }, new[] { parasitic["bdnr.sdzd1"], parasitic["bdnr.sdzx1"], parasitic["bdnr.sdzd2"] });
                Dictionary<string, string> inertia = Station.Writes().Single(w => w["jkid"] == "ZJ000");
                Assert.Equal("-10 0", inertia["cdwc"] + " " + inertia["jcjg"]);
            }
        }

        [Fact]
        public void RefusedRecordsEndFailedAndTheGridShowsIt()
        {
            // With UpdateFailSovle=1, a refused record is expected to end at SCZT -1.
            Station.Reset("Soft.UpdateFailSovle=1");
            Station.Lines();
            // A station number the platform does not accept.
            Record("SELF_CHECK", 1, "ZJLX=8", "JCZBH=3209999999");
            Record("CALIBRATION", 1, "BDLX=2", "JCZBH=3209999999");
            using (Main main = new Main())
            {
                Assert.True(main.Until(() => Status("SELF_CHECK", 1) == "-1" && Status("CALIBRATION", 1) == "-1"
                    && Cell(main, "1", "流量计检查") == "上传失败" && Cell(main, "1", "车速校准") == "上传失败"));
                // The platform recorded no accepted write, and the counter stays at 0.
                Assert.Equal("", Station.Records);
                Assert.Equal("0", main.Get<ToolStripStatusLabel>("tssl_bdzj_ysc").Text);
            }
        }

        [Fact]
        public void CoastDownOldLayoutsAndSmokeMeterDeviceInfo()
        {
            Station.Reset();
            Station.Lines();
            // The older coast-down layout (no DATA21) takes items 0/1, 0/2 or 2/4 of its lists by DATA1.
            string[] kinds = { "GAS", "LUGDOWN80", "LUGDOWN100" };
            // With DATA21 empty, GAS takes items 0/1, LUGDOWN80 items 0/2 and LUGDOWN100 items 2/4
            // of DATA6 and DATA9.
            for (int i = 0; i < kinds.Length; i++)
                Record("SELF_CHECK", i + 1, "ZJLX=2", "DATA21=", "DATA1=" + kinds[i], "DATA6=10,11,12,13,14", "DATA4=1,1,1,1,1", "DATA5=1,1,1,1,1",
                    "DATA7=1,1,1,1,1", "DATA8=1,1,1,1,1", "DATA9=合格,不合格,合格,合格,不合格", "DATA13=" + When);
            // Smoke meters: line 2 has its number_validity|filter validity, line 1 none.
            Record("SELF_CHECK", 4, "ZJLX=6", "JCGWH=2");
            Record("SELF_CHECK", 5, "ZJLX=6", "JCGWH=1");
            using (Main main = new Main())
            {
                Assert.True(main.Until(() => Settled("SELF_CHECK", 5)));
                List<Dictionary<string, string>> coast = Station.Writes().Where(w => w["zjlx"] == "01").ToList();
                // GAS gives cgjlx 1, 50-30, times 10/11 and results 1/0 from 合格/不合格; LUGDOWN80
                // gives 2, 80-60, 10/12 and 1/1; LUGDOWN100 gives 2, 80-60, 12/14 and 1/0.
                Assert.Equal(new[] { "1:50-30:10/11:1/0", "2:80-60:10/12:1/1", "2:80-60:12/14:1/0" },
                    coast.Select(w => w["cgjlx"] + ":" + w["sdqj1"] + ":" + w["sjhxsj1"] + "/" + w["sjhxsj2"] + ":" + w["jcjg1"] + "/" + w["jcjg2"]).OrderBy(t => t));
                Dictionary<string, string> line2 = Station.Writes().Single(w => w["zjlx"] == "08" && w["testlineno"] == "2");
                Dictionary<string, string> line1 = Station.Writes().Single(w => w["zjlx"] == "08" && w["testlineno"] == "1");
                Assert.Equal(new[] { "2027-06-30", "2027-06-30", "BTG-01" }, new[] { line2["ydjjdyxq"], line2["lgpjdyxq"], line2["sbxh"] });
                Assert.Equal(new[] { "", "", "" }, new[] { line1["ydjjdyxq"], line1["lgpjdyxq"], line1["sbxh"] });
                Assert.True(Enumerable.Range(1, 5).All(id => Status("SELF_CHECK", id) == "1"));
            }
        }

        [Fact]
        public void RecordsUploadedBeforeTheStartShowAsPassed()
        {
            // UpdateStyle=0 is manual upload, so the grid has to be built from the rows' existing
            // SCZT 1 and their results.
            Station.Reset("Soft.UpdateStyle=0");
            Station.Lines();
            string[] checks = { "2cy", "3cy", "5", "16" };
            for (int i = 0; i < checks.Length; i++)
                Record("SELF_CHECK", i + 1, "ZJLX=" + checks[i], "ZJJG=合格", "SCZT=1");
            Record("CALIBRATION", 1, "BDLX=3", "BDJG=合格", "SCZT=1");
            Record("CALIBRATION", 2, "BDLX=7", "BDJG=合格", "SCZT=1");
            // Putting the cell name on both sides makes a failed assertion name the cell; type 5
            // fills both 低标气检查 and 分析仪检查.
            using (Main main = new Main())
                foreach (string cell in new[] { "加载滑行检查", "附加功率损失检查", "低标气检查", "分析仪检查", "分析仪氧量程检查", "惯量自检", "响应时间校准" })
                    Assert.Equal(cell + "合格已上传", cell + Cell(main, "1", cell));
        }
    }
}

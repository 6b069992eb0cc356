using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace RalbeTro.Tests
{
    /// <summary>
    /// The VMAS, SDS and SDSM test uploads, driven by the status rows the test line writes.
    /// </summary>
    public class GasolineUploadTests
    {
        const string Vmas = "320100202612140002", Sds = "320100202612140003", Sdsm = "320100202612140007";

        /// <summary>
        /// The MM* series of a process row, one item a second: MMLB the given phase codes, MMTIME
        /// the seconds from 09:30:00, and every other column the sample's number (1, 2, ...).
        /// </summary>
        static Func<string, string> Series(string lb)
        {
            int n = lb.Split(',').Length;
            return c => c == "MMLB" ? lb
                : c == "MMTIME" ? string.Join(",", Enumerable.Range(0, n).Select(i => new DateTime(2026, 12, 14, 9, 30, 0).AddSeconds(i).ToString("yyyy-MM-dd HH:mm:ss")))
                : c.StartsWith("MM") ? string.Join(",", Enumerable.Range(1, n)) : null;
        }

        /// <summary>
        /// Waits for the sync to list the vehicle, then writes what the test line writes for a
        /// test: its result row (unless result is null), its process row and its status at ZT 1.
        /// </summary>
        static void Begin(Main main, string jylsh, string clhp, string jcff, string result, string process, string lb)
        {
            Assert.True(main.Until(() => Station.Query("SELECT 1 FROM CAR_WAIT_LIST WHERE JYLSH = @p0", jylsh).Rows.Count == 1));
            if (result != null) Station.Insert(result, new Dictionary<string, string> { { "JYLSH", jylsh }, { "JYCS", "1" }, { "ZHPD", "合格" } });
            Station.Insert(process, new Dictionary<string, string> { { "JYLSH", jylsh }, { "JYCS", "1" } }, Series(lb));
            Station.Sql("INSERT INTO CAR_TEST_STATUS (JYLSH, JYCS, LINEID, JCZBH, CLHP, HPZL, JCFF, YCY, JCCZY, JCSJ, ZT, YCLZT, BZ) VALUES (@p0, '1', '1', '3201000001', @p1, '小型汽车', @p2, '李明', '张华', '2026-12-14 09:30:00', '1', '', '')", jylsh, clhp, jcff);
            Started(main, jylsh);
        }

        /// <summary>Waits until the start is accepted: the program has set ZT 2 and ended its pass.</summary>
        static void Started(Main main, string jylsh)
        {
            Assert.True(main.Until(() => Status(jylsh, "ZT") == "2" && Status(jylsh, "YCLZT") == "2" && Idle(main)));
        }

        /// <summary>
        /// Moves the test through the stages as the test line does, each time waiting until the
        /// pass that the stage starts has ended with the stage's photo at the platform.
        /// </summary>
        static void Stages(Main main, string jylsh, params string[] zts)
        {
            foreach (string zt in zts)
            {
                int photos = Writes("ZP002").Count + 1;
                Move(jylsh, zt);
                Assert.True(main.Until(() => Writes("ZP002").Count == photos && Idle(main)), "stage " + zt);
            }
        }

        /// <summary>Moves the test to stage zt and waits until the window shows its upload failed.</summary>
        static void Fails(Main main, string jylsh, string zt, string remark)
        {
            Move(jylsh, zt);
            Assert.True(main.Until(() => Status(jylsh, "YCLZT") == "-1" && Idle(main)
                && main.Get<DataTable>("dt_ShowTest").Select("检验流水号 = '" + jylsh + "'").Any(r => r["备注"].ToString() == remark)));
        }

        /// <summary>The test line's end (ZT 6); waits until the program has finished with the test.</summary>
        static void Finish(Main main, string jylsh)
        {
            Move(jylsh, "6");
            Assert.True(main.Until(() => Status(jylsh, "ZT") == null && Completed(main).Any(c => c.StartsWith(jylsh))));
            Assert.True(main.Until(() => main.Get<DataTable>("dt_ShowTest").Select("检验流水号 = '" + jylsh + "'").Length == 0, 5));
        }

        static void Move(string jylsh, string zt)
        {
            Station.Sql("UPDATE CAR_TEST_STATUS SET ZT = @p0 WHERE JYLSH = @p1", zt, jylsh);
        }

        static bool Idle(Main main)
        {
            return main.Get<int>("upload_testdata_num") == 0;
        }

        static string Status(string jylsh, string column)
        {
            DataTable dt = Station.Query("SELECT * FROM CAR_TEST_STATUS WHERE JYLSH = @p0", jylsh);
            return dt.Rows.Count == 0 ? null : dt.Rows[0][column].ToString();
        }

        static List<string> Completed(Main main)
        {
            return main.Get<DataTable>("dt_ShowSuccess").Rows.Cast<DataRow>().Select(r => r["检验流水号"] + "|" + r["检测方法"]).ToList();
        }

        static List<Dictionary<string, string>> Writes(string jkid)
        {
            return Station.Writes().Where(r => r["jkid"] == jkid).ToList();
        }

        static string Photos()
        {
            return string.Join(",", Writes("ZP002").Select(r => r["zpbh"]));
        }

        /// <summary>The interfaces of the writes naming this serial number, in the order the platform got them.</summary>
        static string Sequence(string jylsh)
        {
            return string.Join(",", Station.Writes().Where(r => r.ContainsKey("jylsh") && r["jylsh"] == jylsh).Select(r => r["jkid"]));
        }

        [Fact]
        public void VmasTestIsUploadedStageByStage()
        {
            Station.Reset();
            Station.Lines();
            using (Main main = new Main())
            {
                Assert.True(main.Until(() => Station.Query("SELECT 1 FROM CAR_WAIT_LIST WHERE JYLSH = @p0", Vmas).Rows.Count == 1));
                Station.Insert("OBD_RESULT", new Dictionary<string, string> { { "CLID", "苏A22345_" + Vmas + "_1" }, { "PDJG", "1" }, { "TX", "1" } },
                    c => c.StartsWith("IUPR") ? "12_&_30_&_0.40" : null);
                Begin(main, Vmas, "苏A22345", "VMAS", "VMAS", "VMAS_DATASECONDS", "0,0,2,2,3,3");
                Stages(main, Vmas, "100", "101", "31", "32", "33", "36");
                Finish(main, Vmas);

                Assert.Equal("JC011,KS001,ZP002,ZP002,ZP002,ZP002,ZP002,ZP002,GC011,GC001,JC001,JS001", Sequence(Vmas));
                Assert.Equal("34,35,31,32,33,36", Photos());
                Dictionary<string, string> gc = Writes("GC001")[0];
                Assert.Equal("6", gc["cyds"]);
                Assert.Equal("2,2,2", gc["gksj"]);
                Assert.Equal("1,2,1,2,1,2", gc["cysx"]);
                Assert.Equal("0,0,1,1,2,2", gc["jczt"]);
                Assert.Equal("1,2,3,4,5,6", Writes("GC011")[0]["fdjzs"]);
                Assert.Equal("1", Writes("JC001")[0]["result"]);
                Assert.Equal("1", Writes("JS001")[0]["result"]);
                Assert.Empty(Station.Query("SELECT 1 FROM CAR_WAIT_LIST WHERE JYLSH = @p0", Vmas).Rows);
                Assert.Contains(Vmas + "|VMAS", Completed(main));
            }
        }

        [Fact]
        public void SdsTestIsUploadedStageByStage()
        {
            Station.Reset();
            Station.Lines();
            using (Main main = new Main())
            {
                Begin(main, Sds, "苏A32345", "SDS", "SDS", "SDS_DATASECONDS", "0,1,1,2,2");
                Stages(main, Sds, "11", "12", "13");
                Finish(main, Sds);

                Assert.Equal("KS001,ZP002,ZP002,ZP002,GC003,JC003,JS001", Sequence(Sds));
                Assert.Equal("11,12,13", Photos());
                Dictionary<string, string> gc = Writes("GC003")[0];
                Assert.Equal("5", gc["cyds"]);
                Assert.Equal("1,1,2,1,2", gc["cysx"]);
                Assert.Equal("1,2,3,4,5", gc["hcclz"]);
                Assert.Equal("1,2,2,0,0", gc["gksj"]);
                Assert.Equal("1", Writes("JC003")[0]["result"]);
                Assert.Equal("", Writes("JC003")[0]["lsco2result"]);
                Assert.Empty(Station.Query("SELECT 1 FROM CAR_WAIT_LIST WHERE JYLSH = @p0", Sds).Rows);
                Assert.Contains(Sds + "|SDS", Completed(main));
            }
        }

        [Fact]
        public void SdsmTestIsUploadedStageByStage()
        {
            Station.Reset();
            Station.Lines();
            using (Main main = new Main())
            {
                Begin(main, Sdsm, "苏A72345", "SDSM", "SDS", "SDS_DATASECONDS", "0,0,1,1");
                Stages(main, Sdsm, "81", "82");
                Finish(main, Sdsm);

                Assert.Equal("KS001,ZP002,ZP002,GC003,JC003,JS001", Sequence(Sdsm));
                Assert.Equal("81,82", Photos());
                Assert.Equal("4", Writes("GC003")[0]["cyds"]);
                Assert.Equal("1", Writes("JC003")[0]["lsco2result"]);
                Assert.Equal("1", Writes("JS001")[0]["result"]);
                Assert.Empty(Station.Query("SELECT 1 FROM CAR_WAIT_LIST WHERE JYLSH = @p0", Sdsm).Rows);
                Assert.Contains(Sdsm + "|SDSM", Completed(main));
            }
        }

        [Fact]
        public void VmasOutsideArea0CatchesUpAtTheEndAndArea4SendsOnlyItsLastPhase()
        {
            Station.Reset("Interface.Area=4", "Soft.IsUploadObdData=0");
            Station.Lines();
            using (Main main = new Main())
            {
                Begin(main, Vmas, "苏A22345", "VMAS", "VMAS", "VMAS_DATASECONDS", "0,0,2,2,3,3");
                Finish(main, Vmas);

                Assert.Equal("KS001,ZP002,ZP002,ZP002,GC001,JC001,JS001", Sequence(Vmas));
                Assert.Equal("31,32,33", Photos());
                Dictionary<string, string> gc = Writes("GC001")[0];
                Assert.Equal("2", gc["cyds"]);
                Assert.Equal("0,0,2", gc["gksj"]);
                Assert.Equal("1,2", gc["cysx"]);
                Assert.Equal("5,6", gc["hcclz"]);
            }
        }

        [Fact]
        public void RefusedUploadsWaitForTheTestLinesRestartWhichPassesWhatThePlatformHas()
        {
            Station.Reset();
            Station.Lines();
            string stations = Path.Combine(Station.PlatformDir, "stations.txt"), allowed = File.ReadAllText(stations);
            using (Main main = new Main())
            {
                Begin(main, Sds, "苏A32345", "SDS", null, "SDS_DATASECONDS", "0,1,1,2,2");
                // The platform refuses the station for a while (the sync, which would take a
                // refused list for an empty one, is off): the first photo fails after its retries.
                main.Get<System.Windows.Forms.Timer>("timerGetWaitCarList").Enabled = false;
                File.WriteAllText(stations, "");
                Fails(main, Sds, "11", "高怠速第一秒照片发送失败");
                File.WriteAllText(stations, allowed);

                // The test line starts the test again; this time the result row is missing at the end.
                Move(Sds, "1");
                Started(main, Sds);
                Stages(main, Sds, "11", "12", "13");
                Fails(main, Sds, "6", "双怠速结果数据发送失败");

                // Once more with the result: the process data the platform already has counts as sent.
                Station.Insert("SDS", new Dictionary<string, string> { { "JYLSH", Sds }, { "JYCS", "1" }, { "ZHPD", "不合格" } });
                Move(Sds, "1");
                Started(main, Sds);
                Stages(main, Sds, "11", "12", "13");
                Finish(main, Sds);

                Assert.Equal("KS001,KS001,ZP002,ZP002,ZP002,GC003,KS001,ZP002,ZP002,ZP002,JC003,JS001", Sequence(Sds));
                Assert.Equal("0", Writes("JS001")[0]["result"]);
                Assert.Contains(Sds + "|SDS", Completed(main));
            }
        }
    }
}

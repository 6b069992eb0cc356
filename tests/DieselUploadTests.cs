using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Xunit;

namespace RalbeTro.Tests
{
    /// <summary>
    /// The diesel test uploads (JZJS, ZYJS, LZ) on line 2, each driven by the status row the test
    /// line writes at ZT 1 and moves on stage by stage.
    /// </summary>
    public class DieselUploadTests
    {
        const string Jzjs = "320100202612140004", Zyjs = "320100202612140005", Lz = "320100202612140006";

        static string Series(int n, Func<int, string> item)
        {
            return string.Join(",", Enumerable.Range(0, n).Select(item));
        }

        static Dictionary<string, string> Row(params string[] pairs)
        {
            Dictionary<string, string> row = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2) row[pairs[i]] = pairs[i + 1];
            return row;
        }

        /// <summary>
        /// Waits for the sync to bring the vehicle into the waiting list, then writes what the test
        /// line writes for its test: the result, the process row (the given MMLB codes, MMTIME one
        /// a second, every other MM* column the sample number; no row without codes), the OBD
        /// result when asked, and last the status row at ZT 1, which the upload grid then shows.
        /// </summary>
        static void Test(Main main, string jylsh, string jcff, string result, string process, string mmlb, bool obd = false, string resultJycs = "1")
        {
            DataRow wait = null;
            Assert.True(main.Until(() => (wait = Station.Query("SELECT * FROM CAR_WAIT_LIST WHERE JYLSH = @p0", jylsh).Rows.Cast<DataRow>().FirstOrDefault()) != null));
            int n = (mmlb ?? "").Split(',').Length;
            Station.Insert(result, Row("JYLSH", jylsh, "JYCS", resultJycs, "ZHPD", "合格"));
            if (mmlb != null)
                Station.Insert(process, Row("JYLSH", jylsh, "JYCS", "1", "MMLB", mmlb,
                "MMTIME", Series(n, i => new DateTime(2026, 12, 14, 10, 0, i).ToString("yyyy-MM-dd HH:mm:ss"))), c => Series(n, i => (i + 1).ToString()));
            if (obd)
                Station.Insert("OBD_RESULT", Row("CLID", wait["CLID"].ToString()), c => c.StartsWith("IUPR") ? "100_&_300_&_0.33" : null);
            Station.Insert("CAR_TEST_STATUS", Row("JYLSH", jylsh, "JYCS", "1", "LINEID", "2", "JCZBH", "3201000001", "CLHP", wait["CLHP"].ToString(),
                "HPZL", wait["HPZL"].ToString(), "JCFF", jcff, "JCSJ", "2026-12-14 10:00:00", "ZT", "1", "YCLZT", "", "BZ", ""));
            Assert.True(main.Until(() => main.Get<DataTable>("dt_ShowTest").Select("检验流水号 = '" + jylsh + "'").Length == 1));
        }

        /// <summary>
        /// The test line moves the test through the given stages (ZT, then the number of writes the
        /// platform holds in all once that stage is uploaded), each awaited with no upload running.
        /// ZT 1 comes with the status row (or the rerun), so it is only awaited.
        /// </summary>
        static void Step(Main main, string jylsh, params object[] stages)
        {
            for (int i = 0; i < stages.Length; i += 2)
            {
                if ((string)stages[i] != "1")
                    Station.Sql("UPDATE CAR_TEST_STATUS SET ZT = @p0 WHERE JYLSH = @p1", stages[i], jylsh);
                Assert.True(main.Until(() => Jkids().Length == (int)stages[i + 1] && main.Get<int>("upload_testdata_num") == 0), "stage " + stages[i]);
            }
        }

        static string[] Jkids()
        {
            return Station.Writes().Select(w => w["jkid"]).ToArray();
        }

        /// <summary>The field's value in each accepted write of this kind, in order.</summary>
        static string Field(string jkid, string key)
        {
            return string.Join(" ", Station.Writes().Where(w => w["jkid"] == jkid).Select(w => w.ContainsKey(key) ? w[key] : ""));
        }

        /// <summary>The test's local rows are gone and it stands in the completed grid.</summary>
        static void Completed(Main main, string jylsh, string jcff)
        {
            Assert.True(main.Until(() => main.Get<DataTable>("dt_ShowSuccess").Select("检验流水号 = '" + jylsh + "' and 检测方法 = '" + jcff + "'").Length == 1));
            Assert.True(main.Until(() => Station.Query("SELECT JYLSH FROM CAR_TEST_STATUS WHERE JYLSH = @p0 UNION ALL SELECT JYLSH FROM CAR_WAIT_LIST WHERE JYLSH = @p0", jylsh).Rows.Count == 0));
            Assert.True(main.Until(() => main.Get<DataTable>("dt_ShowTest").Select("检验流水号 = '" + jylsh + "'").Length == 0, 5));
        }

        /// <summary>The test stays at ZT 6 with YCLZT -1 and its waiting row, the reason shown in the upload grid.</summary>
        static void Failed(Main main, string jylsh, string remark)
        {
            Assert.True(main.Until(() => main.Get<DataTable>("dt_ShowTest").Select("检验流水号 = '" + jylsh + "' and 备注 = '" + remark + "'").Length == 1));
            DataRow status = Station.Query("SELECT ZT, YCLZT FROM CAR_TEST_STATUS s JOIN CAR_WAIT_LIST w ON w.JYLSH = s.JYLSH WHERE s.JYLSH = @p0", jylsh).Rows[0];
            Assert.Equal("6 -1", status[0] + " " + status[1]);
        }

        [Fact]
        public void JzjsTestIsUploadedStageByStageWithObdProcessData()
        {
            Station.Reset();
            Station.Lines();
            using (Main main = new Main())
            {
                Test(main, Jzjs, "JZJS", "JZJS", "JZJS_DATASECONDS", "1,1,2,2,3,3,3,3,4,4,7,7,7,7,8,9,10", obd: true);
                Step(main, Jzjs, "1", 2, "41", 3, "43", 4, "6", 8);
                Completed(main, Jzjs, "JZJS");
                Assert.Equal("JC011 KS001 ZP002 ZP002 GC011 GC004 JC004 JS001", string.Join(" ", Jkids()));
                Assert.Equal("41 43", Field("ZP002", "zpbh"));
                // Area 0: phases 3 and 5 end in three idle samples, and phases 4, 6 and 8 carry 6, 7 and 9.
                Assert.Equal("0,0,1,1,2,3,3,3,6,6,4,3,3,3,7,5,9", Field("GC004", "jczt"));
            }
        }

        [Fact]
        public void ZyjsTestIsUploadedStageByStageWithTheRatedAndMeasuredSpeeds()
        {
            Station.Reset();
            Station.Lines();
            using (Main main = new Main())
            {
                Test(main, Zyjs, "ZYJS", "Zyjs_Btg", "ZYJS_DATASECONDS", "1,1,2,2,3,3");
                // No oil temperature for the last sample.
                Station.Sql("UPDATE ZYJS_DATASECONDS SET MMYW = '1,2,3,4,5,' WHERE JYLSH = @p0", Zyjs);
                Step(main, Zyjs, "1", 1, "51", 2, "52", 3, "53", 4, "6", 7);
                Completed(main, Zyjs, "ZYJS");
                Assert.Equal("KS001 ZP002 ZP002 ZP002 GC005 JC005 JS001", string.Join(" ", Jkids()));
                Assert.Equal("51 52 53", Field("ZP002", "zpbh"));
                // The rated speed from the car table, and each stage's top MMZS.
                Assert.Equal("2800 2 4 6", Field("JC005", "enginespeed") + " " + Field("JC005", "fdjzs3") + " " + Field("JC005", "fdjzs2") + " " + Field("JC005", "fdjzs1"));
                Assert.Equal("1,2,3,4,5,", Field("GC005", "yw"));
            }
        }

        [Fact]
        public void LzTestIsUploadedStageByStageWithItsProcessData()
        {
            Station.Reset();
            Station.Lines();
            using (Main main = new Main())
            {
                Test(main, Lz, "LZ", "Zyjs_Btg", "ZYJS_DATASECONDS", "1,2,3,4");
                Step(main, Lz, "1", 1, "51", 2, "52", 3, "53", 4, "6", 7);
                Completed(main, Lz, "LZ");
                Assert.Equal("KS001 ZP002 ZP002 ZP002 GC006 JC006 JS001", string.Join(" ", Jkids()));
                Assert.Equal("91 92 93", Field("ZP002", "zpbh"));
                Assert.Equal("1,2,3,4", Field("GC006", "jczt"));
            }
        }

        [Fact]
        public void RefusedResultOrMissingProcessDataFailsTheTestAndARerunTakesTheProcessDataAsSent()
        {
            Station.Reset("Soft.UpdateFailSovle=1");
            Station.Lines();
            using (Main main = new Main())
            {
                // The result's count carries a trailing space: the database still finds the row,
                // the platform knows no such test and refuses it.
                Test(main, Zyjs, "ZYJS", "Zyjs_Btg", "ZYJS_DATASECONDS", "1,2,3", resultJycs: "1 ");
                Step(main, Zyjs, "1", 1, "6", 5);
                Failed(main, Zyjs, "不透光烟度法结果数据发送失败");
                Assert.DoesNotContain("JC005", Jkids());

                // The test line runs the test again with a sound result: the platform refuses the
                // process data as already there, which counts as sent at the first try.
                Station.Sql("UPDATE Zyjs_Btg SET JYCS = '1' WHERE JYLSH = @p0; UPDATE CAR_TEST_STATUS SET ZT = '1' WHERE JYLSH = @p0", Zyjs);
                Step(main, Zyjs, "1", 6, "6", 11);
                Completed(main, Zyjs, "ZYJS");
                Assert.Single(Jkids(), "GC005");
                Assert.Equal("JC005 JS001", string.Join(" ", Jkids().Skip(9)));

                // An LZ test without process data sends neither process data nor result.
                Test(main, Lz, "LZ", "Zyjs_Btg", "ZYJS_DATASECONDS", null);
                Step(main, Lz, "1", 12, "6", 15);
                Failed(main, Lz, "滤纸烟度法（农）过程数据发送失败");
                Assert.DoesNotContain("JC006", Jkids());
            }
        }
    }
}

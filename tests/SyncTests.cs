/*
 * Checks that the main window's timed sync mirrors the simulated platform's vehicle list into
 * CAR_WAIT_LIST, and that it drops vehicles the platform ends, removes or sends with values it
 * does not take. Each test resets the station with Station.Reset and Station.Lines before opening
 * a Main, and polls with main.Until because the sync runs on the window's timer. Waiting renders
 * the table as short strings, so a whole list can be compared in one assertion.
 */
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace RalbeTro.Tests
{
    public class SyncTests
    {
        static string[] Waiting()
        {
            // Each row becomes "lsh:JCFF:SFLJ" with the shared prefix removed, so the row ending
            // in 1 reads "1:ASM:"; a lsh with a TF_ prefix keeps it, giving "TF_8:ASM:SRLT".
            return Station.Query("SELECT JYLSH, JCFF, SFLJ FROM CAR_WAIT_LIST ORDER BY JYLSH").Rows.Cast<DataRow>()
                .Select(r => r[0].ToString().Replace("32010020261214000", "") + ":" + r[1] + ":" + r[2]).ToArray();
        }

        [Fact]
        public void PlatformListIsMirroredIntoTheWaitingList()
        {
            Station.Reset("Soft.UpdateStyle=0");
            Station.Lines();
            using (Main main = new Main())
            {
                string[] all = { "1:ASM:", "2:VMAS:", "3:SDS:", "4:JZJS:", "5:ZYJS:", "6:LZ:", "7:SDSM:", "8:ASM:SRL", "TF_8:ASM:SRLT" };
                Assert.True(main.Until(() => Waiting().Length == 9), string.Join(" ", Waiting()));
                // The TF_ prefix is ignored when ordering, so "TF_8:ASM:SRLT" sorts just after
                // "8:ASM:SRL" on both sides.
                Assert.Equal(all.OrderBy(s => s.Replace("TF_", "")), Waiting().OrderBy(s => s.Replace("TF_", "")));
                DataRow car = Station.Query("SELECT * FROM CAR_INFO WHERE CLHP = '苏A82345'").Rows[0];
                Assert.Equal("小型汽车", car["HPZL"]);
                Assert.Equal("汽油天然气", car["RLZL"]);
                DataRow w = Station.Query("SELECT * FROM CAR_WAIT_LIST WHERE JYLSH = '320100202612140001'").Rows[0];
                Assert.Equal("苏A12345_320100202612140001_1|Y|45210|蓝牌", w["CLID"] + "|" + w["HaveCheckOBD"] + "|" + w["XSLC"] + "|" + w["CPYS"]);

                // The test line has started vehicle 3; then it is taken off the platform, and the
                // inspection of vehicle 2 is ended there.
                Station.Insert("CAR_TEST_STATUS", new System.Collections.Generic.Dictionary<string, string> { { "JYLSH", "320100202612140003" }, { "HPZL", "小型汽车" }, { "JCFF", "SDS" }, { "ZT", "1" }, { "YCLZT", "" } });
                DataTable grid = main.Get<DataTable>("dt_ShowTest");
                Assert.True(main.Until(() => grid.Rows.Count == 1));
                // The regex deletes vehicle 3's whole line up to its newline, and vehicle 2 gets
                // ended=1.
                Station.EditVehicles(v => Regex.Replace(v, "jylsh=320100202612140003;.*\n", "").Replace("40002;testtimes=1;", "40002;testtimes=1;ended=1;"));
                Assert.True(main.Until(() => Waiting().Length == 7 && grid.Rows.Count == 0), string.Join(" ", Waiting()));
                // s[0] tests only the first character, so "TF_8:ASM:SRLT" stays in the expected
                // list.
                Assert.Equal(all.Where(s => s[0] != '2' && s[0] != '3'), Waiting().OrderBy(s => s.Replace("TF_", "")));
                Assert.Equal(0, Station.Query("SELECT * FROM CAR_TEST_STATUS").Rows.Count);

                // Nothing left at the platform: the local list is emptied.
                Station.EditVehicles(v => v.Replace("ended=0", "ended=1"));
                Assert.True(main.Until(() => Waiting().Length == 0));
                Assert.StartsWith("联网平台无待检车辆，清空本地待检列表成功", main.Status);
            }
        }

        [Fact]
        public void VehiclesNotToTestOrWithUnknownDataAreLeftOut()
        {
            Station.Reset("Soft.UpdateStyle=0");
            Station.Lines();
            // Four changes: zt=0 on vehicle 2, zt=4 on vehicle 4, plate code 77 on the testtype=5
            // vehicle, testtype 9 for 8, and an empty obd value.
            Station.EditVehicles(v => v.Replace("40002;testtimes=1;", "40002;testtimes=1;zt=0;").Replace("40004;testtimes=1;", "40004;testtimes=1;zt=4;")
                .Replace("licensecode=01;vehicletype=H21;testtype=5", "licensecode=77;vehicletype=H21;testtype=5")
                .Replace("testtype=8", "testtype=9").Replace("obd=N;vin=LJN7150H", "obd=;vin=LJN7150H"));
            using (Main main = new Main())
            {
                // The wait is for vehicle 6, the last expected row; the next line checks that
                // exactly rows 1, 3 and 6 are there.
                Assert.True(main.Until(() => Waiting().Contains("6:LZ:")));
                Assert.Equal(new[] { "1:ASM:", "3:SDS:", "6:LZ:" }, Waiting());
            }
        }
    }
}

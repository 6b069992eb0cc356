using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace RalbeTro.Tests
{
    public class AsmUploadTests
    {
        const string Lsh = "320100202612140001";

        /// <summary>The accepted writes in order, as "jkid", or "ZP002:zpbh" for photos.</summary>
        static string Writes()
        {
            return string.Join(" ", Station.Writes().Select(w => w["jkid"] + (w.ContainsKey("zpbh") ? ":" + w["zpbh"] : "")));
        }

        /// <summary>The record block of the n-th write of jkid.</summary>
        static string Record(string jkid, int n = 0)
        {
            return Station.Records.Split(new[] { "\n\n" }, System.StringSplitOptions.None).Where(b => b.Contains("jkid=" + jkid + "\n")).ElementAt(n) + "\n";
        }

        static string Status(string jylsh)
        {
            DataTable t = Station.Query("SELECT ZT, YCLZT, BZ FROM CAR_TEST_STATUS WHERE JYLSH = @p0", jylsh);
            return t.Rows.Count == 0 ? "" : t.Rows[0][0] + "/" + t.Rows[0][1] + "/" + t.Rows[0][2];
        }

        static int Count(string sql, params object[] values)
        {
            return Station.Query(sql, values).Rows.Count;
        }

        /// <summary>
        /// Once the sync has put the vehicle in the waiting list, the test line writes the example
        /// ASM test of stubs/testline-asm.sql for it: status at ZT 1, result, process and OBD rows.
        /// </summary>
        static void TestLineStarts(Main main, string jylsh = Lsh, string plate = "苏A12345", string hpzl = "小型汽车")
        {
            Assert.True(main.Until(() => Count("SELECT * FROM CAR_WAIT_LIST WHERE JYLSH = @p0", jylsh) == 1));
            TestLineWrites(jylsh, plate, hpzl);
        }

        static void TestLineWrites(string jylsh, string plate, string hpzl = "小型汽车")
        {
            Station.Sql(File.ReadAllText(Path.Combine(Station.Repo, "stubs", "testline-asm.sql"))
                .Replace(Lsh, jylsh).Replace("苏A12345", plate).Replace("小型汽车", hpzl));
        }

        /// <summary>
        /// The test line moves ZT through the photo stages 21..24 (each waited for until its photo
        /// zpbh prefix + 1..4 is uploaded), then to 6.
        /// </summary>
        static void Stages(Main main, string jylsh, string prefix)
        {
            Assert.True(main.Until(() => Status(jylsh).StartsWith("2/2/")), Status(jylsh));
            foreach (string n in new[] { "1", "2", "3", "4" })
            {
                Station.Sql("UPDATE CAR_TEST_STATUS SET ZT = @p0 WHERE JYLSH = @p1", "2" + n, jylsh);
                Assert.True(main.Until(() => Writes().Split(' ').Contains("ZP002:" + prefix + n) && Status(jylsh).StartsWith("2" + n + "/2" + n + "/")), Status(jylsh));
            }
            Station.Sql("UPDATE CAR_TEST_STATUS SET ZT = '6' WHERE JYLSH = @p0", jylsh);
        }

        static bool Done(Main main, int rows, params string[] jylsh)
        {
            return main.Get<DataTable>("dt_ShowSuccess").Rows.Count == rows
                && jylsh.All(j => Status(j) == "" && Count("SELECT * FROM CAR_WAIT_LIST WHERE JYLSH = @p0", j) == 0);
        }

        [Fact]
        public void AsmTestIsUploadedStageByStage()
        {
            Station.Reset();
            Station.Lines();
            using (Main main = new Main())
            {
                TestLineStarts(main);
                Station.Sql("UPDATE ASM SET LAMBDA2540 = '1.05'");
                Stages(main, Lsh, "2");
                Assert.True(main.Until(() => Done(main, 1, Lsh)), Status(Lsh));
                Assert.True(main.Until(() => main.Get<DataTable>("dt_ShowTest").Rows.Count == 0, 5));
                Assert.Equal("JC011 KS001 ZP002:21 ZP002:22 ZP002:23 ZP002:24 GC011 GC002 JC002 JS001", Writes());
                Assert.Contains("\njyjg=1\n", Record("JC011"));
                Assert.Contains("license=苏A12345\nlicensecode=02\njcjsy=李明\njcczy=张华\n", Record("KS001"));
                Assert.Contains("\nodometer=45210\n", Record("KS001"));
                string gc = Record("GC002");
                Assert.Contains("\ncyds=40\n", gc);
                Assert.Equal(40, Regex.Match(gc, "\nzs=(.*)\n").Groups[1].Value.Split(',').Length);
                Assert.Contains("\ncoclzxzh=0.15,0.15,", gc);
                Assert.Contains("\nhc5025=35\n", Record("JC002"));
                Assert.Contains("\ncs5025=25\n", Record("JC002"));
                // The test went on to 2540: lambda is the mean of both phases'.
                Assert.Contains("\nlambda=1.03\n", Record("JC002"));
                Assert.Contains("\nresult=1\n", Record("JS001"));
                DataRow done = main.Get<DataTable>("dt_ShowSuccess").Rows[0];
                Assert.Equal(Lsh + " 苏A12345 02 ASM", done["检验流水号"] + " " + done["车辆号牌"] + " " + done["号牌种类"] + " " + done["检测方法"]);
            }
        }

        [Fact]
        public void DualFuelRunsAreUploadedAsOneTest()
        {
            const string petrol = "320100202612140008", gas = "TF_320100202612140008";
            Station.Reset();
            Station.Lines();
            using (Main main = new Main())
            {
                // The petrol run (SFLJ SRL) starts the test and sends its photos, then waits at 6.
                TestLineStarts(main, petrol, "苏A82345");
                Stages(main, petrol, "2");
                Assert.True(main.Until(() => Status(petrol).StartsWith("6/6/")), Status(petrol));
                Assert.Equal("KS001 ZP002:21 ZP002:22 ZP002:23 ZP002:24", Writes());
                // The gas run (TF_, SFLJ SRLT) sends no start, its own photos, then both runs' data.
                TestLineStarts(main, gas, "苏A82345");
                Station.Sql("UPDATE ASM SET HC25CLZ = '41' WHERE JYLSH = @p0", gas);
                // No sync from here: the sync would put back a vehicle it listed just before the stop.
                main.Click("启停同步待检列表ToolStripMenuItem");
                Stages(main, gas, "22");
                Assert.True(main.Until(() => Done(main, 1, petrol, gas)), Status(petrol) + "|" + Status(gas));
                Assert.Equal("KS001 ZP002:21 ZP002:22 ZP002:23 ZP002:24 ZP002:221 ZP002:222 ZP002:223 ZP002:224 GC002 JC002 JS001", Writes());
                Assert.Matches("jylsh=" + petrol + "\n(.*\n)*\\[vehispara id=1\\]\n(.*\n)*jylsh=" + petrol + "\n", Record("GC002"));
                Assert.Matches("jylsh=" + petrol + "\n(.*\n)*hc5025=35\n(.*\n)*\\[vehispara id=1\\]\njylsh=" + petrol + "\n(.*\n)*hc5025=41\n", Record("JC002"));
                Assert.Contains("jylsh=" + petrol + "\n", Record("ZP002", 4));
                Assert.Contains("jylsh=" + petrol + "\n", Record("JS001"));
            }
        }

        [Fact]
        public void ObdResultIsSentOnlyWhenDueAndAllowed()
        {
            Station.Reset();
            Station.Lines();
            // Vehicle 2 becomes of vehicle 1's model; vehicle 7 gets OBD.
            Station.EditVehicles(v => v.Replace("JN7160B", "JN7150A").Replace("obd=N;vin=LJN7110G", "obd=Y;vin=LJN7110G"));
            using (Main main = new Main())
            {
                // 1: OBD communicated (TX 1) but failed: sent as it is, with the petrol monitors.
                TestLineStarts(main);
                // Two modules' IDs, one of them with an underscore of its own.
                Station.Sql("UPDATE OBD_RESULT SET PDJG = '2', ZDJXZT = '0/1/1/0/1/1/1/1/1/1/1/1/1/1/1', CALID = 'CAL_01_|_CAL02', CVN = '1A2B_|_3C_4D'");
                Assert.True(main.Until(() => Status(Lsh).StartsWith("2/2/")), Status(Lsh));
                Assert.Matches("\njyjg=2\n(.*\n)*jxxmbz=催化器\n", Record("JC011"));
                Assert.Contains("\nenginecalid=CAL_01\nenginecvn=1A2B\nhclcalid=CAL02\nhclcvn=3C_4D\ncalid=\ncvn=\n", Record("JC011"));
                Assert.Equal("", Station.Query("SELECT OBDPFONLY FROM CAR_WAIT_LIST WHERE JYLSH = @p0", Lsh).Rows[0][0]);

                // 2: no communication, and the model has communicated before: not sent, test stops.
                // 7: no communication, and no history for its model: sent as a pass.
                // 3: no OBD: nothing to send. 4: OBD but no OBD result: test stops.
                foreach (string[] car in new[] { new[] { "2", "苏A22345", "小型汽车" }, new[] { "7", "苏A72345", "小型汽车" },
                    new[] { "3", "苏A32345", "小型汽车" }, new[] { "4", "苏A42345", "大型汽车" } })
                    TestLineWrites("32010020261214000" + car[0], car[1], car[2]);
                Station.Sql("UPDATE OBD_RESULT SET PDJG = '2', TX = '0' WHERE CLID LIKE '苏A22345%' OR CLID LIKE '苏A72345%'");
                Station.Sql("DELETE FROM OBD_RESULT WHERE CLID LIKE '苏A42345%'");
                Assert.True(main.Until(() => Status("320100202612140002").StartsWith("3/") && Status("320100202612140004").StartsWith("3/")
                    && Status("320100202612140007").StartsWith("2/2/") && Status("320100202612140003").StartsWith("2/2/")),
                    string.Join("|", new[] { "2", "3", "4", "7" }.Select(c => Status("32010020261214000" + c))));
                Assert.Equal("3//有OBD但获取OBD检测结果失败", Status("320100202612140004"));
                Assert.Equal("3//OBD通讯不合格，查询该车通讯记录成功、该车型通讯有成功记录", Status("320100202612140002"));
                Assert.Equal(2, Regex.Matches(Station.Records, "jkid=JC011").Count);
                Assert.Matches("jylsh=320100202612140007\n(.*\n)*jyjg=1\n(.*\n)*tx=0\n", Record("JC011", 1));
                Assert.Equal("Y", Station.Query("SELECT OBDPFONLY FROM CAR_WAIT_LIST WHERE JYLSH = '320100202612140007'").Rows[0][0]);
                Assert.DoesNotContain("jylsh=320100202612140002\n", Station.Records);
                Assert.Equal(3, Regex.Matches(Station.Records, "jkid=KS001").Count);
                Assert.DoesNotContain("jylsh=320100202612140004\n", Station.Records);
            }
        }

        [Fact]
        public void MissingResultRowStopsTheUploadWithItsRemark()
        {
            Station.Reset();
            Station.Lines();
            using (Main main = new Main())
            {
                TestLineStarts(main);
                Station.Sql("DELETE FROM ASM");
                Assert.True(main.Until(() => main.Get<DataTable>("dt_ShowTest").Rows.Count == 1 && Status(Lsh).StartsWith("2/2/")));
                Station.Sql("UPDATE CAR_TEST_STATUS SET ZT = '6'");
                Assert.True(main.Until(() => Status(Lsh).StartsWith("6/-1/")), Status(Lsh));
                Assert.True(main.Until(() => main.Get<DataTable>("dt_ShowTest").Rows[0]["备注"].ToString() == "稳态工况结果数据发送失败"));
                Assert.Equal("JC011 KS001 ZP002:21 ZP002:22 ZP002:23 ZP002:24 GC011 GC002", Writes());
            }
        }

        [Fact]
        public void ManualUploadSendsTheSelectedRow()
        {
            Station.Reset("Soft.UpdateStyle=0", "Soft.UpdateFailSovle=1");
            Station.Lines();
            using (Main main = new Main())
            {
                TestLineStarts(main);
                Assert.True(main.Until(() => main.Get<DataTable>("dt_ShowTest").Rows.Count == 1));
                main.Call("dgvShowData_CellClick", main.Get<DataGridView>("dgvUploadData"), new DataGridViewCellEventArgs(2, 0));
                main.Click("button_UpdateByMan");
                Assert.True(main.Until(() => Status(Lsh).StartsWith("2/2/")), Status(Lsh));
                Assert.Contains(main.Messages, m => m.StartsWith("流水号：" + Lsh + "上传OBD结果："));
                // The test line finishes the test; one more click uploads the rest.
                Station.Sql("UPDATE CAR_TEST_STATUS SET ZT = '6'");
                main.Click("button_UpdateByMan");
                Assert.True(main.Until(() => Done(main, 1, Lsh)), Status(Lsh));
                Assert.Equal("JC011 KS001 ZP002:21 ZP002:22 ZP002:23 ZP002:24 GC011 GC002 JC002 JS001", Writes());
            }
        }
    }
}

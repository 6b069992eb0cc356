using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using MySqlConnector;

namespace RalbeTro
{
    /// <summary>
    /// The local database (MariaDB, tables in schema.sql). The constructor touches nothing: every
    /// call opens its own connection from FileOpreate.DBConnStr, so the one instance FrmMain holds
    /// can be used before the settings load and from the timers and upload threads at once. Values
    /// go in as parameters; the table names passed to getTestResult and getProcessData are program
    /// constants and are used as given. Errors are logged and reported by the failure value: null,
    /// false, "" or, for the deletes, a value other than 1 and 2.
    /// </summary>
    public class DBControl
    {
        public DBControl()
        {
        }

        #region 检测线配置
        /// <summary>
        /// All lines (LINEID, JZJS_LIGHT, JZJS_HEAVY, ZYJS), or null on error.
        /// </summary>
        public DataTable getLineInfo()
        {
            return Query("SELECT * FROM LINE_INFO ORDER BY LINEID");
        }

        /// <summary>
        /// The devices of one line (YDJBH, YDJXH); jcgwh is the line id. Null on error.
        /// </summary>
        public DataTable getLineDeviceInfo(string jcgwh)
        {
            return Query("SELECT * FROM LINE_DEVICE WHERE LINEID = @lineid", "@lineid", jcgwh);
        }

        /// <summary>
        /// The OBD scanner of a line at a station: its maker and model, both "" when none is set.
        /// Returns whether a device row was found.
        /// </summary>
        public bool getOBDInf(string jczbh, string lineid, out string obdzzc, out string obdxh)
        {
            obdzzc = "";
            obdxh = "";
            DataTable dt = Query("SELECT OBDZZC, OBDXH FROM OBD_DEVICE WHERE JCZBH = @jczbh AND LINEID = @lineid", "@jczbh", jczbh, "@lineid", lineid);
            if (dt == null || dt.Rows.Count == 0)
                return false;
            obdzzc = dt.Rows[0]["OBDZZC"].ToString();
            obdxh = dt.Rows[0]["OBDXH"].ToString();
            return true;
        }
        #endregion

        #region 待检列表
        /// <summary>
        /// The whole waiting list (flag "Y", the only value the callers pass, means all rows), with
        /// its columns even when empty; null on error. Same columns as getCarWaitInfoByLsh.
        /// </summary>
        public DataTable getCarInWaitList(string flag)
        {
            return Query("SELECT * FROM CAR_WAIT_LIST ORDER BY JYLSH, JCCS");
        }

        /// <summary>
        /// One waiting-list row by serial number and test count; false when there is none or on
        /// error.
        /// </summary>
        public bool getCarWaitInfoByLsh(string jylsh, string jccs, out DataRow row)
        {
            row = null;
            DataTable dt = Query("SELECT * FROM CAR_WAIT_LIST WHERE JYLSH = @jylsh AND JCCS = @jccs", "@jylsh", jylsh, "@jccs", jccs);
            if (dt == null || dt.Rows.Count == 0)
                return false;
            row = dt.Rows[0];
            return true;
        }

        /// <summary>
        /// Adds a vehicle to the waiting list, replacing a row with the same JYLSH and JCCS. clid
        /// (plate_jylsh_jccs) is the key of its OBD result. A dual-fuel vehicle gets SFLJ "SRL", and a
        /// second row "TF_" + jylsh with SFLJ "SRLT" for the gas run.
        /// </summary>
        public bool addCarToWaitList(string clid, string jylsh, string jccs, string clhp, string cpys, string hpzl, string xslc,
            string jcff, string obd_use, string acover, string tsno, string dlsj, string jclry, string lambda_up, string lambda_down, bool two_fuel)
        {
            string sql = "REPLACE INTO CAR_WAIT_LIST (CLID, JYLSH, JCCS, CLHP, CPYS, HPZL, XSLC, JCFF, HaveCheckOBD, ACOVER, TSNO, DLSJ, JCLRY, LAMBDAUP, LAMBDADOWN, SFLJ, OBDPFONLY) VALUES "
                + "(@clid, @jylsh, @jccs, @clhp, @cpys, @hpzl, @xslc, @jcff, @obd_use, @acover, @tsno, @dlsj, @jclry, @lambda_up, @lambda_down, @sflj, '')";
            if (two_fuel)
                sql += ", (@clid, CONCAT('TF_', @jylsh), @jccs, @clhp, @cpys, @hpzl, @xslc, @jcff, @obd_use, @acover, @tsno, @dlsj, @jclry, @lambda_up, @lambda_down, 'SRLT', '')";
            return Execute(sql, "@clid", clid, "@jylsh", jylsh, "@jccs", jccs, "@clhp", clhp, "@cpys", cpys, "@hpzl", hpzl,
                "@xslc", xslc, "@jcff", jcff, "@obd_use", obd_use, "@acover", acover, "@tsno", tsno, "@dlsj", dlsj, "@jclry", jclry,
                "@lambda_up", lambda_up, "@lambda_down", lambda_down, "@sflj", two_fuel ? "SRL" : "") > 0;
        }

        /// <summary>
        /// Deletes one waiting-list row: 1 deleted, 2 no such row, 0 failed.
        /// </summary>
        public int deleteCarInWaitlist(string jylsh, string jccs)
        {
            int n = Execute("DELETE FROM CAR_WAIT_LIST WHERE JYLSH = @jylsh AND JCCS = @jccs", "@jylsh", jylsh, "@jccs", jccs);
            return n > 0 ? 1 : (n == 0 ? 2 : 0);
        }

        /// <summary>
        /// Empties the waiting list.
        /// </summary>
        public bool clearCarWaitList()
        {
            return Execute("DELETE FROM CAR_WAIT_LIST") >= 0;
        }

        /// <summary>
        /// Marks the vehicle's OBD result as uploaded (OBDPFONLY "Y"), so later runs only test
        /// emissions.
        /// </summary>
        public bool updateObdOnlyForPF(string clid)
        {
            return Execute("UPDATE CAR_WAIT_LIST SET OBDPFONLY = 'Y' WHERE CLID = @clid", "@clid", clid) > 0;
        }
        #endregion

        #region 车辆信息
        /// <summary>
        /// Writes the vehicle's details, replacing the row with the same plate and plate type.
        /// </summary>
        public bool UpdateOrInsertCarInf(CARINF car, bool two_fuel)
        {
            string[] names = { "CLHP", "HPZL", "CPYS", "CLLX", "OBD", "XH", "PP", "CLSBM", "SCQY", "FDJXH", "FDJSCQY", "FDJHM", "FDJPL",
                "EDZS", "EDGL", "SYXZ", "ZCRQ", "SCRQ", "CZ", "LXDH", "CZDZ", "ZXBZ", "BSQXS", "JQFS", "RLZL", "GYFS", "QDXS", "ZZL", "JZZL",
                "ZBZL", "QGS", "CCS", "CHZZ", "QDLTQY", "JHZZ", "RYPH", "HDZK", "SSXQ", "DWS", "JCLB", "ZDJGL", "TWOFUEL" };
            object[] values = { car.CLHP, car.HPZL, car.CPYS, car.CLLX, car.OBD, car.XH, car.PP, car.CLSBM, car.SCQY, car.FDJXH, car.FDJSCQY,
                car.FDJHM, car.FDJPL, car.EDZS, car.EDGL, car.SYXZ, car.ZCRQ.ToString("yyyy-MM-dd"), car.SCRQ.ToString("yyyy-MM-dd"), car.CZ,
                car.LXDH, car.CZDZ, car.ZXBZ, car.BSQXS, car.JQFS, car.RLZL, car.GYFS, car.QDXS, car.ZZL, car.JZZL, car.ZBZL, car.QGS, car.CCS,
                car.CHZZ, car.QDLTQY, car.JHZZ, car.RYPH, car.HDZK, car.SSXQ, car.DWS, car.JCLB, car.ZDJGL, two_fuel ? "Y" : "N" };
            List<object> args = new List<object>();
            for (int i = 0; i < names.Length; i++)
            {
                args.Add("@" + names[i]);
                args.Add(values[i]);
            }
            return Execute("REPLACE INTO CAR_INFO (" + string.Join(", ", names) + ") VALUES (@" + string.Join(", @", names) + ")", args.ToArray()) > 0;
        }

        /// <summary>
        /// The vehicle's row (XH, PP, ...) by plate and plate-type name; null on error.
        /// </summary>
        public DataTable getCarInfo(string hphm, string hpzl)
        {
            return Query("SELECT * FROM CAR_INFO WHERE CLHP = @clhp AND HPZL = @hpzl", "@clhp", hphm, "@hpzl", hpzl);
        }

        /// <summary>
        /// True when the vehicle's OBD column says it has OBD (Y, 有, 是 or 1).
        /// </summary>
        public bool checkCarHaveOBD(string clhp, string hpzl)
        {
            DataTable dt = getCarInfo(clhp, hpzl);
            if (dt == null || dt.Rows.Count == 0)
                return false;
            string obd = dt.Rows[0]["OBD"].ToString().Trim();
            return obd == "Y" || obd == "有" || obd == "是" || obd == "1";
        }

        /// <summary>
        /// The vehicle's rated engine speed (EDZS), or "" when unknown.
        /// </summary>
        public string getCarZS(string clhp, string hpzl)
        {
            DataTable dt = getCarInfo(clhp, hpzl);
            if (dt == null || dt.Rows.Count == 0)
                return "";
            return dt.Rows[0]["EDZS"].ToString();
        }
        #endregion

        #region 车辆检测状态
        /// <summary>
        /// Every test-status row; null on error.
        /// </summary>
        public DataTable getCarTestStatus()
        {
            return Query("SELECT * FROM CAR_TEST_STATUS ORDER BY JCSJ, JYLSH");
        }

        /// <summary>
        /// One test-status row, or null when there is none or on error.
        /// </summary>
        public DataRow getCarTestStatusByLsh(string jylsh, string jycs)
        {
            DataTable dt = Query("SELECT * FROM CAR_TEST_STATUS WHERE JYLSH = @jylsh AND JYCS = @jycs", "@jylsh", jylsh, "@jycs", jycs);
            if (dt == null || dt.Rows.Count == 0)
                return null;
            return dt.Rows[0];
        }

        /// <summary>
        /// Sets the test stage ZT and the remark BZ; true when the row exists.
        /// </summary>
        public bool UpdateCarTestStatusZT(string zt, string jylsh, string jycs, string msg)
        {
            return Execute("UPDATE CAR_TEST_STATUS SET ZT = @zt, BZ = @bz WHERE JYLSH = @jylsh AND JYCS = @jycs",
                "@zt", zt, "@bz", msg, "@jylsh", jylsh, "@jycs", jycs) > 0;
        }

        /// <summary>
        /// Sets the uploaded stage YCLZT; true when the row exists (a deleted row is not an error).
        /// </summary>
        public bool UpdateCarTestStatusYCLZT(string yclzt, string jylsh, string jycs)
        {
            return Execute("UPDATE CAR_TEST_STATUS SET YCLZT = @yclzt WHERE JYLSH = @jylsh AND JYCS = @jycs",
                "@yclzt", yclzt, "@jylsh", jylsh, "@jycs", jycs) > 0;
        }

        /// <summary>
        /// Deletes one test-status row: 1 deleted, 2 no such row, 0 failed.
        /// </summary>
        public int DeleteCarTestStatus(string jylsh, string jycs)
        {
            int n = Execute("DELETE FROM CAR_TEST_STATUS WHERE JYLSH = @jylsh AND JYCS = @jycs", "@jylsh", jylsh, "@jycs", jycs);
            return n > 0 ? 1 : (n == 0 ? 2 : 0);
        }

        /// <summary>
        /// Empties the test-status table.
        /// </summary>
        public bool clearCarTestStatus()
        {
            return Execute("DELETE FROM CAR_TEST_STATUS") >= 0;
        }
        #endregion

        #region 检测结果及过程数据
        /// <summary>
        /// The result row(s) of one test from the result table tableName (VMAS, ASM, SDS, JZJS,
        /// Zyjs_Btg); null on error.
        /// </summary>
        public DataTable getTestResult(string tableName, string jylsh, string jycs)
        {
            return Query("SELECT * FROM `" + tableName + "` WHERE JYLSH = @jylsh AND JYCS = @jycs", "@jylsh", jylsh, "@jycs", jycs);
        }

        /// <summary>
        /// The process row of one test from tableName (VMAS_DATASECONDS, ASM_DATASECONDS, ...): one
        /// row holding the whole test as comma-separated series; null on error.
        /// </summary>
        public DataTable getProcessData(string tableName, string jylsh, string jycs)
        {
            return Query("SELECT * FROM `" + tableName + "` WHERE JYLSH = @jylsh AND JYCS = @jycs", "@jylsh", jylsh, "@jycs", jycs);
        }

        /// <summary>
        /// The OBD result stored under the vehicle's CLID; false when there is none or on error.
        /// </summary>
        public bool getObdResult(string clid, out DataRow row)
        {
            row = null;
            DataTable dt = Query("SELECT * FROM OBD_RESULT WHERE CLID = @clid", "@clid", clid);
            if (dt == null || dt.Rows.Count == 0)
                return false;
            row = dt.Rows[0];
            return true;
        }
        #endregion

        #region 自检及标定
        /// <summary>
        /// Self-check rows whose upload status SCZT is zt ("0" to upload, "1" uploaded, "2" not to
        /// upload, "-1" failed), with the columns even when empty; null on error.
        /// </summary>
        public DataTable getSelfCheckData(string zt)
        {
            return Query("SELECT * FROM SELF_CHECK WHERE SCZT = @zt ORDER BY ID", "@zt", zt);
        }

        /// <summary>
        /// Sets the upload status of one self-check row.
        /// </summary>
        public bool UpdateSelfCheckZT(string zt, string id)
        {
            return Execute("UPDATE SELF_CHECK SET SCZT = @zt WHERE ID = @id", "@zt", zt, "@id", id) > 0;
        }

        /// <summary>
        /// The process rows of the self-check with this ID; null on error.
        /// </summary>
        public DataTable getSelfCheckProcessData(string id)
        {
            return Query("SELECT * FROM SELF_CHECK_PROCESS WHERE ZJID = @id ORDER BY ID", "@id", id);
        }

        /// <summary>
        /// Calibration rows whose upload status SCZT is zt (values as for self-checks), with the
        /// columns even when empty; null on error.
        /// </summary>
        public DataTable getBDData(string zt)
        {
            return Query("SELECT * FROM CALIBRATION WHERE SCZT = @zt ORDER BY ID", "@zt", zt);
        }

        /// <summary>
        /// Sets the upload status of one calibration row.
        /// </summary>
        public bool UpdateBDZT(string zt, string id)
        {
            return Execute("UPDATE CALIBRATION SET SCZT = @zt WHERE ID = @id", "@zt", zt, "@id", id) > 0;
        }
        #endregion

        #region 数据库升级
        /// <summary>
        /// Applies schema.sql (beside the program) to the database: creates the missing tables, then
        /// adds to each table the columns of its CREATE TABLE that it lacks. The file holds one
        /// column per line, each starting with its `name`.
        /// </summary>
        public bool updateSQL()
        {
            try
            {
                StringBuilder sql = new StringBuilder();
                foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"), Encoding.UTF8))
                {
                    if (!line.Trim().StartsWith("--"))
                        sql.AppendLine(line);
                }

                using (MySqlConnection conn = new MySqlConnection(FileOpreate.DBConnStr))
                {
                    conn.Open();
                    foreach (string statement in sql.ToString().Split(';'))
                    {
                        if (statement.Trim() == "")
                            continue;
                        using (MySqlCommand cmd = new MySqlCommand(statement, conn))
                            cmd.ExecuteNonQuery();

                        // "CREATE TABLE IF NOT EXISTS `NAME` (" then one "`COLUMN` TYPE," per line
                        string[] lines = statement.Trim().Split('\n');
                        string table = lines[0].Split('`')[1];
                        List<string> have = new List<string>();
                        using (MySqlCommand cmd = new MySqlCommand("SHOW COLUMNS FROM `" + table + "`", conn))
                        using (MySqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                                have.Add(reader.GetString(0).ToUpper());
                        }
                        for (int i = 1; i < lines.Length; i++)
                        {
                            string column = lines[i].Trim().TrimEnd(',');
                            if (column.StartsWith("`") && !have.Contains(column.Split('`')[1].ToUpper()))
                            {
                                using (MySqlCommand cmd = new MySqlCommand("ALTER TABLE `" + table + "` ADD COLUMN " + column, conn))
                                    cmd.ExecuteNonQuery();
                                FileOpreate.SaveLog("表" + table + "增加字段：" + column, "数据库升级", 1);
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception err)
            {
                FileOpreate.SaveLog(err.Message, "数据库", 1);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Runs a query on a connection of its own; args are parameter name and value pairs.
        /// Returns the rows (columns included when there are none), or null on error.
        /// </summary>
        private DataTable Query(string sql, params object[] args)
        {
            try
            {
                using (MySqlConnection conn = new MySqlConnection(FileOpreate.DBConnStr))
                using (MySqlCommand cmd = Command(sql, conn, args))
                {
                    DataTable dt = new DataTable();
                    using (MySqlDataAdapter adapter = new MySqlDataAdapter(cmd))
                        adapter.Fill(dt);
                    return dt;
                }
            }
            catch (Exception err)
            {
                FileOpreate.SaveLog(err.Message, "数据库", 1);
                return null;
            }
        }

        /// <summary>
        /// Runs a statement on a connection of its own; args are parameter name and value pairs.
        /// Returns the rows matched, or -1 on error.
        /// </summary>
        private int Execute(string sql, params object[] args)
        {
            try
            {
                using (MySqlConnection conn = new MySqlConnection(FileOpreate.DBConnStr))
                using (MySqlCommand cmd = Command(sql, conn, args))
                {
                    conn.Open();
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                FileOpreate.SaveLog(err.Message, "数据库", 1);
                return -1;
            }
        }

        /// <summary>
        /// The statement with its parameters; args are parameter name and value pairs.
        /// </summary>
        private MySqlCommand Command(string sql, MySqlConnection conn, object[] args)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            for (int i = 0; i + 1 < args.Length; i += 2)
                cmd.Parameters.AddWithValue((string)args[i], args[i + 1] ?? DBNull.Value);
            return cmd;
        }
    }
}

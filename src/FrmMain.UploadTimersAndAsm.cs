/*
 * Two timer handlers poll the database and hand each pending row to a new worker thread, and one
 * of those workers uploads ASM test data stage by stage. The test-data tick filters test-status
 * rows by comparing ZT with YCLZT. It resolves the waiting-vehicle row through dtWaitCarCache and
 * stores the SFLJ path in ht_SRL. Just before starting the thread for the row's JCFF method, it
 * writes ZT into YCLZT so that later ticks skip the row while it runs. UploadASMData walks a chain
 * of stages, each allowed only when the previous stage's value is in yclzt, and writes either the
 * stage reached or "-1" back to YCLZT. The calibration tick does the same for self-check and
 * calibration records, marking each one "1" before its thread starts, and _is_interface_ready
 * gates both ticks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;


namespace RalbeTro
{
    public partial class FrmMain : Form
    {
        #region 自动或手动开始检测
        /// <summary>
        /// Runs on each tick of its timer and only starts worker threads; the uploads themselves
        /// run in UploadASMData and its sibling methods, each given a one-row table. Code before
        /// the inner try block has no per-row guard, so an exception there ends the loop for the
        /// whole tick and is only logged.
        /// </summary>
        private void timerUpdateTestData_Tick(object sender, EventArgs e)
        {

            // When the upload interface is not ready nothing is read, and the status bar shows the
            // reason instead.
            if (!_is_interface_ready)
            {
                tssl_status.Text = "联网接口初始化失败，无法发送检测数据";
                return;
            }
            try
            {
                DataTable dtCarTestStatus = carinfodb.getCarTestStatus();
                //查询到了数据
                if (dtCarTestStatus != null && dtCarTestStatus.Rows.Count > 0)
                {
                    tssl_status.Text = "正在上传检测数据中......";
                    for (int k = 0; k < dtCarTestStatus.Rows.Count; k++)
                    {
                        // Clone copies only the schema and ImportRow copies the row into it, so
                        // each worker thread gets its own one-row table; UploadASMData copies it
                        // once more.
                        DataTable dtTemp = dtCarTestStatus.Clone();
                        dtTemp.ImportRow(dtCarTestStatus.Rows[k]);
                        //获取当前段标识
                        string ZT = dtTemp.Rows[0]["ZT"].ToString();
                        //获取当前联网工况标识
                        string YCLZT = dtTemp.Rows[0]["YCLZT"].ToString();
                        //筛选出当前没有用的数据
                        if (ZT == "3" || ZT == "5" || ZT == YCLZT || (ZT != "1" && YCLZT == "-1"))
                        {
                            // The filter, traced: ZT "22" with YCLZT "21" goes on. ZT "22" with
                            // YCLZT "22" is skipped, because the write before each thread start
                            // makes them equal. ZT "22" with YCLZT "-1" is skipped after a
                            // failure. ZT "1" with YCLZT "-1" goes on, so only a fresh start lets
                            // a failed row through again. ZT "3" and "5" are always skipped.
                            continue;
                        }
                        // These keys are read before HPZL is rewritten; JYLSH and JYCS together
                        // identify the test and key the cache lookup, ht_SRL and every status
                        // update below.
                        string jylsh = dtTemp.Rows[0]["JYLSH"].ToString();
                        string jycs = dtTemp.Rows[0]["JYCS"].ToString();
                        string jczbh = dtTemp.Rows[0]["JCZBH"].ToString();
                        string LineID = dtTemp.Rows[0]["LINEID"].ToString();
                        //将检测数据中的HPZL,从中文名称转化成代码
                        if (InterfaceUpload.ht_hpzl_code.Contains(dtTemp.Rows[0]["HPZL"].ToString()))
                        {
                            //变更HPZL的中文名称为代码
                            try
                            {
                                // Only the copied row gets the code in place of the Chinese
                                // plate-type name, so the thread sends the code while the table
                                // read from the database is left unchanged; UploadASMData maps the
                                // code back through ht_hpzl_name.
                                dtTemp.Rows[0]["HPZL"] = InterfaceUpload.ht_hpzl_code[dtTemp.Rows[0]["HPZL"].ToString()].ToString();
                            }
                            catch (Exception exception)
                            {
                                // A failed conversion is logged and the row skipped, with no
                                // status change.
                                FileOpreate.SaveLog("转换(" + dtTemp.Rows[0]["CLHP"].ToString() + jylsh + jycs + ")号牌种类(HPZL:" + dtTemp.Rows[0]["HPZL"].ToString() + ")为代码失败，错误信息：" + exception.Message, "检测数据上传", 1);
                                continue;
                            }

                        }
                        else
                        {
                            // Plate types missing from ht_hpzl_code are skipped without a status
                            // change, so nothing written here stops a later tick from reaching the
                            // same row and logging it again.
                            FileOpreate.SaveLog("号牌种类(" + dtTemp.Rows[0]["HPZL"].ToString() + ")在联网模式下无法转换", "检测数据上传", 1);
                            continue;
                        }

                        // drWaitCarInCache becomes the waiting-vehicle row used for SFLJ and the
                        // OBD upload; after a database read it is the row returned by
                        // getCarWaitInfoByLsh, since ImportRow puts a copy of that row into the
                        // cache.
                        DataRow drWaitCarInCache = null;
                        string SFLJ = "";
                        // The key is the plain concatenation of JYLSH and JYCS; UploadASMData
                        // builds the same key to read ht_SRL.
                        string srl_key = jylsh + jycs;  //查询双燃料是否点击的键值对
                        //从缓存中查找车辆待检信息
                        DataRow[] drfindwaitcarlist = dtWaitCarCache.Select("JYLSH='" + jylsh.Replace("'", "''") + "' and JCCS='" + jycs.Replace("'", "''") + "'");

                        //如果缓存中有传入的检测数据
                        if (drfindwaitcarlist != null && drfindwaitcarlist.Count() > 0)
                        {
                            // At project start (ZT "1") the cached row is replaced with a fresh
                            // read from the database, so a retried start sees current
                            // waiting-vehicle data; at later stages the cached row is used as it
                            // is.
                            if (ZT == "1")
                            {
                                //重新查询缓存
                                if (carinfodb.getCarWaitInfoByLsh(jylsh, jycs, out drWaitCarInCache))
                                {
                                    // Removing before importing keeps a single cache row per JYLSH
                                    // and JCCS pair; importing alone would leave two matches for
                                    // the next Select.
                                    dtWaitCarCache.Rows.Remove(drfindwaitcarlist[0]);
                                    dtWaitCarCache.ImportRow(drWaitCarInCache);
                                }
                                else
                                {
                                    // A failed lookup sets ZT to "3", which the filter above
                                    // always skips, so later ticks pass over the row until ZT
                                    // changes.
                                    carinfodb.UpdateCarTestStatusZT("3", jylsh, jycs, "查询待检列表出错");
                                    ShowStatus(jylsh, jycs, "备注", "待检信息查询失败");
                                    FileOpreate.SaveLog("流水号：" + jylsh + "查询车辆待检信息失败", "待检车辆信息查询", 1);
                                    continue;
                                }
                            }
                            else
                            {
                                drWaitCarInCache = drfindwaitcarlist[0];
                            }
                        }
                        else
                        {
                            // A cache miss reads the vehicle from the database and adds it to the
                            // cache, so later stages of the same test find it there.
                            if (carinfodb.getCarWaitInfoByLsh(jylsh, jycs, out drWaitCarInCache))
                            {
                                dtWaitCarCache.ImportRow(drWaitCarInCache);
                            }
                            else
                            {
                                carinfodb.UpdateCarTestStatusZT("3", jylsh, jycs, "查询待检列表出错");
                                ShowStatus(jylsh, jycs, "备注", "待检信息查询失败");
                                FileOpreate.SaveLog("流水号：" + jylsh + "查询车辆待检信息失败", "待检车辆信息查询", 1);
                                continue;
                            }
                        }
                        //更新当前车辆在联网过程中所走的路径
                        SFLJ = drWaitCarInCache["SFLJ"].ToString().Trim();
                        //判断SRL是否点击，如果是SRL，则将其加入集合
                        if (SFLJ.Contains("SRL"))
                        {
                            // ht_SRL holds one SFLJ value per test, and overwriting keeps only the
                            // latest; the upload threads read it to choose between the normal and
                            // the "SRLT" photo codes.
                            if (ht_SRL.ContainsKey(srl_key))
                            {
                                ht_SRL[srl_key] = SFLJ;
                            }
                            else
                            {
                                ht_SRL.Add(srl_key, SFLJ);
                            }
                        }
                        //是否上传OBD数据,双燃料的OBD数据不需要上传
                        try
                        {
                            // OBD results are sent once, at project start (ZT "1"), and only when
                            // OBD upload is enabled, UseAcOBD is off and the path is not "SRLT";
                            // any other SFLJ, "SRL" included, still goes through. A failure sets
                            // ZT "3", and no upload thread is started for the row.
                            if (FileOpreate.IsUploadObdData && SFLJ != "SRLT")
                            {
                                if (!FileOpreate.UseAcOBD && ZT == "1")
                                {
                                    string msg_ob = "";
                                    if (!UpdateObdResult(jczbh, LineID, drWaitCarInCache, out msg_ob))
                                    {
                                        carinfodb.UpdateCarTestStatusZT("3", jylsh, jycs, msg_ob);
                                        ShowStatus(jylsh, jycs, "备注", msg_ob);
                                        FileOpreate.SaveLog("流水号：" + jylsh + "上传OBD结果信息失败：" + msg_ob, "OBD结果上传", 1);
                                        continue;
                                    }
                                    else
                                    {
                                        // On success the row goes on to the method dispatch in the
                                        // same pass.
                                        ShowStatus(jylsh, jycs, "备注", "OBD检测结果已上传");
                                        FileOpreate.SaveLog("流水号：" + jylsh + "上传OBD结果：" + msg_ob, "OBD结果上传", 1);
                                    }
                                }
                            }

                            //依据当前的检测方法进行联网数据上传
                            switch (dtTemp.Rows[0]["JCFF"].ToString())
                            {
                                // Each case first writes ZT into YCLZT, so the filter sees them
                                // equal on later ticks while the thread runs. The thread still
                                // gets the previous YCLZT, because dtTemp was filled before that
                                // write. Example: ZT "22" with YCLZT "21" stores "22" and hands
                                // the thread YCLZT "21", from which it sends photo 22.
                                case "ASM":
                                    // ZT values outside this list start no thread, so the row
                                    // waits until ZT moves on. One such value is the "2" written
                                    // after a successful project start.
                                    if (ZT == "1" || ZT == "21" || ZT == "22" || ZT == "23" || ZT == "24" || ZT == "100" || ZT == "101" || ZT == "102" || ZT == "6")
                                    {
                                        //上传检测数据
                                        carinfodb.UpdateCarTestStatusYCLZT(ZT, jylsh, jycs);
                                        // The thread is started with the one-row dtTemp as its
                                        // parameter; the timer does not wait for it, so several
                                        // rows can be uploading at once.
                                        Thread th_asm = new Thread(UploadASMData);
                                        th_asm.Start(dtTemp);
                                        ShowStatus(jylsh, jycs, "备注", "ASM数据自动上传中...");
                                        FileOpreate.SaveLog("jylsh:" + jylsh + "|ASM数据自动上传线程已开始", "检测数据上传", 1);
                                    }
                                    break;
                                // VMAS works the same way with stages 31 to 36, but writes its
                                // message to the 当前状态 column rather than 备注.
                                case "VMAS":
                                    if (ZT == "1" || ZT == "31" || ZT == "32" || ZT == "33" || ZT == "34" || ZT == "35" || ZT == "36" ||
                                        ZT == "100" || ZT == "101" || ZT == "102" || ZT == "6")
                                    {
                                        //上传检测数据
                                        carinfodb.UpdateCarTestStatusYCLZT(ZT, jylsh, jycs);
                                        Thread th_vmas = new Thread(UploadVMASData);
                                        th_vmas.Start(dtTemp);
                                        ShowStatus(jylsh, jycs, "当前状态", "VMAS数据自动上传中...");
                                        FileOpreate.SaveLog("jylsh:" + jylsh + "|VMAS数据自动上传线程已开始", "检测数据上传", 1);
                                    }
                                    break;
                                // Besides the shared values 1, 6 and 100 to 102, SDS accepts
                                // stages 11 to 13.
                                case "SDS":
                                    if (ZT == "1" || ZT == "11" || ZT == "12" || ZT == "13" || ZT == "100" || ZT == "101" || ZT == "102" || ZT == "6")
                                    {
                                        //上传检测数据
                                        carinfodb.UpdateCarTestStatusYCLZT(ZT, jylsh, jycs);
                                        Thread th_sds = new Thread(UploadSDSData);
                                        th_sds.Start(dtTemp);
                                        ShowStatus(jylsh, jycs, "备注", "SDS数据自动上传中...");
                                        FileOpreate.SaveLog("jylsh:" + jylsh + "|SDS数据自动上传线程已开始", "检测数据上传", 1);
                                    }
                                    break;
                                // Besides the shared values, SDSM accepts stages 81 and 82.
                                case "SDSM":
                                    if (ZT == "1" || ZT == "81" || ZT == "82" || ZT == "100" || ZT == "101" || ZT == "102" || ZT == "6")
                                    {
                                        //上传检测数据
                                        carinfodb.UpdateCarTestStatusYCLZT(ZT, jylsh, jycs);
                                        Thread th_sdsm = new Thread(UploadSDSMData);
                                        th_sdsm.Start(dtTemp);
                                        ShowStatus(jylsh, jycs, "备注", "SDSM数据自动上传中...");
                                        FileOpreate.SaveLog("jylsh:" + jylsh + "|SDSM数据自动上传线程已开始", "检测数据上传", 1);
                                    }
                                    break;
                                // JZJS accepts stages 41 and 43; a row whose ZT is "42" is not in
                                // this list and starts no thread.
                                case "JZJS":
                                    if (ZT == "1" || ZT == "41" || ZT == "43" || ZT == "100" || ZT == "101" || ZT == "102" || ZT == "6")
                                    {
                                        //上传检测数据
                                        carinfodb.UpdateCarTestStatusYCLZT(ZT, jylsh, jycs);
                                        Thread th_jzjs = new Thread(UploadJZJSData);
                                        th_jzjs.Start(dtTemp);
                                        ShowStatus(jylsh, jycs, "备注", "JZJS数据自动上传中...");
                                        FileOpreate.SaveLog("jylsh:" + jylsh + "|JZJS数据自动上传线程已开始", "检测数据上传", 1);
                                    }
                                    break;
                                // Besides the shared values, ZYJS accepts stages 51 to 53.
                                case "ZYJS":
                                    if (ZT == "1" || ZT == "51" || ZT == "52" || ZT == "53" || ZT == "100" || ZT == "101" || ZT == "102" || ZT == "6")
                                    {
                                        //上传检测数据
                                        carinfodb.UpdateCarTestStatusYCLZT(ZT, jylsh, jycs);
                                        Thread th_zyjs = new Thread(UploadZYJSData);
                                        th_zyjs.Start(dtTemp);
                                        ShowStatus(jylsh, jycs, "备注", "ZYJS数据自动上传中...");
                                        FileOpreate.SaveLog("jylsh:" + jylsh + "|ZYJS数据自动上传线程已开始", "检测数据上传", 1);
                                    }
                                    break;
                                // LZ accepts the same ZT list as ZYJS, 51 to 53 included, and
                                // hands the row to UploadLZData.
                                case "LZ":
                                    if (ZT == "1" || ZT == "51" || ZT == "52" || ZT == "53" || ZT == "100" || ZT == "101" || ZT == "102" || ZT == "6")
                                    {
                                        //上传检测数据
                                        carinfodb.UpdateCarTestStatusYCLZT(ZT, jylsh, jycs);
                                        Thread th_lz = new Thread(UploadLZData);
                                        th_lz.Start(dtTemp);
                                        ShowStatus(jylsh, jycs, "备注", "LZ数据自动上传中...");
                                        FileOpreate.SaveLog("jylsh:" + jylsh + "|LZ数据自动上传线程已开始", "检测数据上传", 1);
                                    }
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only this row's thread start is lost, and the loop goes on with the
                            // next row. If the exception came after the YCLZT write, the two
                            // values are already equal and the filter then skips the row.
                            FileOpreate.SaveLog("启动数据上传线程失败，原因：" + ex.Message, "检测数据上传", 1);
                        }

                    }
                    // Clear empties the local table read for this tick; each tick reads a fresh
                    // one.
                    dtCarTestStatus.Clear();
                }
            }
            catch (Exception ex)
            {
                // Exceptions outside the per-row try, such as a failed query or cache lookup, end
                // the tick here and are only logged.
                FileOpreate.SaveLog("失败原因：" + ex.Message, "自动上传错误", 1);
            }

        }
        #endregion
        #region 上传标定数据
        /// <summary>
        /// Self-check uploads run first and calibration uploads second, each in its own try block,
        /// so a failure in the first does not stop the second.
        /// </summary>
        private void timerUpdateZjBdData_Tick(object sender, EventArgs e)
        {
            // As in the test-data tick, nothing is read while the upload interface is not ready.
            if (!_is_interface_ready)
            {
                tssl_status.Text = "联网接口初始化失败，无法发送标定检查数据";
                return;
            }
            #region 自检数据上传
            try
            {
                // 自动上传当前自检数据
                DataTable _zjDataTable = carinfodb.getSelfCheckData("0");

                // 如果自检数据有那我将要对其进行上传
                if (_zjDataTable != null && _zjDataTable.Rows.Count > 0)
                {
                    // The row count is logged before any thread starts.
                    tssl_status.Text = "启动上传自检数据......";
                    FileOpreate.SaveLog("查询到总共有：" + _zjDataTable.Rows.Count + "行数据可以进行上传！", "自检数据上传", 1);
                    // Each thread is given the DataRow from _zjDataTable itself, not a copy, so
                    // the threads started in one tick share that table.
                    for (int i = 0; i < _zjDataTable.Rows.Count; i++)
                    {
                        try
                        {
                            // A row with a known ZJLX is marked "1" just before its thread starts,
                            // so the next tick will not start it again and a failing thread's "-1"
                            // comes last. Types that are not uploaded are marked "2" so they are
                            // not queried again.
                            switch (_zjDataTable.Rows[i]["ZJLX"].ToString())
                            {
                                case "2":
                                case "2cy":
                                    {
                                        // The plain and "cy" variants of types 2 and 3 each share
                                        // one upload method.
                                        Thread thread_2 = new Thread(UpdateSelfCheckJZHX);
                                        carinfodb.UpdateSelfCheckZT("1", _zjDataTable.Rows[i]["ID"].ToString());
                                        thread_2.Start(_zjDataTable.Rows[i]);
                                    }
                                    break;
                                case "3":
                                case "3cy":
                                    {
                                        Thread thread_3 = new Thread(UpdateSelfCheckFJGLSS);
                                        carinfodb.UpdateSelfCheckZT("1", _zjDataTable.Rows[i]["ID"].ToString());
                                        thread_3.Start(_zjDataTable.Rows[i]);
                                    }
                                    break;
                                case "5":
                                    {
                                        // Type 5 starts two threads on the same row, one for
                                        // UpdateSelfCheckDBQ and one for UpdateSelfCheckFXY, after
                                        // a single status update.
                                        carinfodb.UpdateSelfCheckZT("1", _zjDataTable.Rows[i]["ID"].ToString());
                                        Thread thread_5 = new Thread(UpdateSelfCheckDBQ);
                                        thread_5.Start(_zjDataTable.Rows[i]);

                                        Thread thread_5_1 = new Thread(UpdateSelfCheckFXY);
                                        thread_5_1.Start(_zjDataTable.Rows[i]);
                                    }
                                    break;
                                case "15"://泄露检查
                                    {
                                        Thread thread_6 = new Thread(UpdateSelfCheckXL);
                                        carinfodb.UpdateSelfCheckZT("1", _zjDataTable.Rows[i]["ID"].ToString());
                                        thread_6.Start(_zjDataTable.Rows[i]);
                                    }
                                    break;
                                case "16": //废气仪仪器检查
                                    // For type 16, only LX "5" is uploaded; any other LX marks the
                                    // record "2", as the default case does.
                                    if (_zjDataTable.Rows[i]["LX"].ToString() == "5")
                                    {
                                        Thread thread_7 = new Thread(UpdateSelfCheckFXYYLC);
                                        carinfodb.UpdateSelfCheckZT("1", _zjDataTable.Rows[i]["ID"].ToString());
                                        thread_7.Start(_zjDataTable.Rows[i]);
                                    }
                                    else
                                        carinfodb.UpdateSelfCheckZT("2", _zjDataTable.Rows[i]["ID"].ToString());
                                    break;
                                case "8":  //流量计
                                    {
                                        Thread thread_8 = new Thread(UpdateSelfCheckLLJ);
                                        carinfodb.UpdateSelfCheckZT("1", _zjDataTable.Rows[i]["ID"].ToString());
                                        thread_8.Start(_zjDataTable.Rows[i]);
                                    }
                                    break;
                                case "9":
                                    {
                                        Thread thread_9 = new Thread(UpdateSelfCheckDZHJ);
                                        carinfodb.UpdateSelfCheckZT("1", _zjDataTable.Rows[i]["ID"].ToString());
                                        thread_9.Start(_zjDataTable.Rows[i]);
                                    }
                                    break;
                                case "7":  //氮氧化物分析仪检查
                                    {
                                        Thread thread_10 = new Thread(UpdateSelfCheckNOxFxy);
                                        carinfodb.UpdateSelfCheckZT("1", _zjDataTable.Rows[i]["ID"].ToString());
                                        thread_10.Start(_zjDataTable.Rows[i]);
                                    }
                                    break;
                                case "6":
                                    {
                                        Thread thread_11 = new Thread(UpdateSelfCheckYdj);
                                        carinfodb.UpdateSelfCheckZT("1", _zjDataTable.Rows[i]["ID"].ToString());
                                        thread_11.Start(_zjDataTable.Rows[i]);
                                    }
                                    break;
                                // Unlisted ZJLX values, empty ones included, are marked "2" and
                                // logged.
                                default:
                                    carinfodb.UpdateSelfCheckZT("2", _zjDataTable.Rows[i]["ID"].ToString());
                                    FileOpreate.SaveLog("当前项目：" + _zjDataTable.Rows[i]["ZJLX"].ToString() + "不要求上传", "设备自检数据上传", 1);
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure on one self-check row is logged and the loop moves on; its
                            // status may already be "1" if the update ran before the exception.
                            FileOpreate.SaveLog("开启自检数据上传线程错误，原因：" + ex.Message, "设备自检错误", 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FileOpreate.SaveLog("错误原因：" + ex.Message, "设备自检数据上传错误", 1);
            }
            #endregion
            #region 标定数据上传
            try
            {
                // Read the same way as the self-check records, with "0" passed to getBDData.
                DataTable _bdDataTable = carinfodb.getBDData("0");
                if (_bdDataTable != null && _bdDataTable.Rows.Count > 0)
                {
                    tssl_status.Text = "启动上传标定数据......";
                    FileOpreate.SaveLog("自动开始进行标定数据上传，总共有：" + _bdDataTable.Rows.Count + "行数据！", "标定数据上传", 1);
                    for (int i = 0; i < _bdDataTable.Rows.Count; i++)
                    {
                        // Each calibration record is marked "1" just before its thread starts, and
                        // unknown BDLX values are marked "2". This loop has no per-row try block,
                        // so one exception ends it for the rest of the tick.
                        switch (_bdDataTable.Rows[i]["BDLX"].ToString())
                        {
                            // Each case creates the thread, marks the record "1" and only then
                            // starts it, so the mark is written before the upload thread runs.
                            case "1":  //扭矩标定
                                Thread thread_1 = new Thread(UpdateNlBD);
                                carinfodb.UpdateBDZT("1", _bdDataTable.Rows[i]["ID"].ToString());
                                thread_1.Start(_bdDataTable.Rows[i]);
                                break;
                            case "2":
                                Thread thread_2 = new Thread(UpdateSpeedBD);
                                carinfodb.UpdateBDZT("1", _bdDataTable.Rows[i]["ID"].ToString());
                                thread_2.Start(_bdDataTable.Rows[i]);
                                break;
                            case "3":
                                Thread thread_3 = new Thread(UpdateGlZJ);
                                carinfodb.UpdateBDZT("1", _bdDataTable.Rows[i]["ID"].ToString());
                                thread_3.Start(_bdDataTable.Rows[i]);
                                break;
                            case "4":
                                Thread thread_4 = new Thread(UpdateJsglBD);
                                carinfodb.UpdateBDZT("1", _bdDataTable.Rows[i]["ID"].ToString());
                                thread_4.Start(_bdDataTable.Rows[i]);
                                break;
                            case "5":
                                Thread thread_5 = new Thread(UpdateJzhxBD);
                                carinfodb.UpdateBDZT("1", _bdDataTable.Rows[i]["ID"].ToString());
                                thread_5.Start(_bdDataTable.Rows[i]);
                                break;
                            case "7":
                                Thread thread_7 = new Thread(UpdateXysjZJ);
                                carinfodb.UpdateBDZT("1", _bdDataTable.Rows[i]["ID"].ToString());
                                thread_7.Start(_bdDataTable.Rows[i]);
                                break;
                            case "8":
                                Thread thread_8 = new Thread(UpdateFqyBD);
                                carinfodb.UpdateBDZT("1", _bdDataTable.Rows[i]["ID"].ToString());
                                thread_8.Start(_bdDataTable.Rows[i]);
                                break;
                            case "9":
                                Thread thread_9 = new Thread(UpdateYdjBD);
                                carinfodb.UpdateBDZT("1", _bdDataTable.Rows[i]["ID"].ToString());
                                thread_9.Start(_bdDataTable.Rows[i]);
                                break;
                            default:
                                carinfodb.UpdateBDZT("2", _bdDataTable.Rows[i]["ID"].ToString());
                                FileOpreate.SaveLog("当前项目：" + _bdDataTable.Rows[i]["BDLX"].ToString() + "不要求上传", "设备标定数据上传", 1);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends calibration uploading for this tick; records already marked
                // "1" keep that mark.
                FileOpreate.SaveLog("错误原因：" + ex.Message, "设备标定数据上传错误", 1);
            }
            #endregion
        }
        #endregion
        #region 联网上传数据
        #region ASM上传数据
        /// <summary>
        /// Runs on its own thread with the one-row table from the test-data tick. It walks the
        /// stages in order, raising the local yclzt after each success so that one pass can send
        /// several stages, and writes the stage reached, or "-1", to YCLZT. Example: ZT "23" with
        /// YCLZT "2" sends photos 21, 22 and 23 in one pass and stores "23".
        /// </summary>
        private void UploadASMData(object obj)
        {
            // The counter rises before any work and falls in the finally block, so it is restored
            // on every return and every exception.
            Interlocked.Increment(ref upload_testdata_num);
            //日志
            StringBuilder str_asm_log = new StringBuilder();
            // The outer try/finally saves the collected log once per run, the early returns
            // included.
            try
            {
                try
                {
                    // Copy takes both structure and data, so later edits to the passed table do
                    // not reach this thread's data.
                    DataTable dtInfo = ((DataTable) obj).Copy();
                    // An empty table is only logged; no status is written because there is no
                    // JYLSH to address.
                    if (!(dtInfo.Rows.Count > 0))
                    {
                        str_asm_log.Append("\r\nASM上传线程执行错误：传入数据为空");
                        return;
                    }
                    string jylsh = dtInfo.Rows[0]["JYLSH"].ToString();
                    string jycs = dtInfo.Rows[0]["JYCS"].ToString();
                    string zt = dtInfo.Rows[0]["ZT"].ToString();
                    string yclzt = dtInfo.Rows[0]["YCLZT"].ToString();
                    string CLHP = dtInfo.Rows[0]["CLHP"].ToString();
                    string HPZL = dtInfo.Rows[0]["HPZL"].ToString();

                    //捕捉的过程
                    string curZt = "";
                    str_asm_log.Append("\r\nASM上传线程开始：CLHP:" + CLHP + "|HPZL:" + HPZL + "|JYLSH:" + jylsh + "|JYCS:" + jycs + "|ZT:" + zt + "|YCLZT:" + yclzt);
                    // An empty _srl means no SRL path was recorded for this test, so the normal
                    // photo codes and the full final upload are used.
                    string _srl = ht_SRL.ContainsKey(jylsh + jycs) ? ht_SRL[jylsh + jycs].ToString() : "";
                    str_asm_log.Append("|SRL：" + _srl);
                    try
                    {
                        //检测开始 上行5025 下行5025
                        if (zt == "1")
                        {
                            string msg = "";
                            // For "SRLT" no project-start message is sent; ZT is set to "2"
                            // directly and the chain goes on as if the start had succeeded.
                            if (_srl == "SRLT")
                            {
                                yclzt = "2";
                                if (carinfodb.UpdateCarTestStatusZT("2", jylsh, jycs, msg))
                                    str_asm_log.Append("\r\n双燃料气体燃料检测过程不发项目开始：更新允许开始状态成功");
                                else
                                    str_asm_log.Append("\r\n双燃料气体燃料检测过程不发项目开始：更新允许开始状态失败");
                            }
                            else
                            {
                                // A successful start sets yclzt "2", which the first photo step
                                // requires; a failed ZT write here is only logged.
                                if (UpdateProjectStart(dtInfo.Rows[0], out msg))
                                {
                                    yclzt = "2";
                                    if (carinfodb.UpdateCarTestStatusZT("2", jylsh, jycs, msg))
                                        str_asm_log.Append("\r\nASM上传线程执行过程：项目开始发送成功");
                                    else
                                        str_asm_log.Append("\r\nASM上传线程执行过程：更新允许开始状态失败");
                                }
                                else
                                {
                                    // A refused start sets ZT "3" and YCLZT "-1", and the timer
                                    // then skips the row while ZT stays "3".
                                    carinfodb.UpdateCarTestStatusZT("3", jylsh, jycs, msg);
                                    carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    UpdateStatus(jylsh, jycs, "备注", "项目开始发送失败");
                                    str_asm_log.Append("\r\nASM上传线程执行过程：不允许开始，原因：" + msg);
                                    return;
                                }
                            }
                        }
                        //上行5025捕捉照片数据
                        if ((zt == "21" || zt == "22" || zt == "23" || zt == "24" || zt == "6")
                            && yclzt == "2")
                        {
                            //数据回滚修改捕捉照片处理过程
                            if (_srl == "SRLT")
                                curZt = "221";
                            else
                                curZt = "21";

                            // Each photo step needs its own ZT or a later one, plus the stage just
                            // before it in yclzt; "SRLT" tests send codes 221 to 224 in place of
                            // 21 to 24. A failure sets YCLZT "-1" and ends the run, so no later
                            // step runs.
                            if (UpdateCapturePicture(dtInfo.Rows[0], curZt))
                            {
                                yclzt = "21";
                                str_asm_log.Append("\r\nASM上传线程执行过程：照片" + curZt + "发送成功");
                            }
                            else
                            {
                                // After "-1" no photo step can match on a later pass, since each
                                // one requires yclzt "2" or a photo stage; only a row with ZT "1"
                                // passes the timer filter again.
                                carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                UpdateStatus(jylsh, jycs, "备注", "稳态工况5025第一秒照片"+curZt+"发送失败");
                                str_asm_log.Append("\r\nASM上传线程执行过程：照片" + curZt + "发送失败");
                                return;
                            }
                        }
                        if ((zt == "22" || zt == "23" || zt == "24" || zt == "6") && yclzt == "21")
                        {
                            //数据回滚修改捕捉照片处理过程
                            if (_srl == "SRLT")
                                curZt = "222";
                            else
                                curZt = "22";

                            // The second photo follows the same pattern and needs yclzt "21".
                            if (UpdateCapturePicture(dtInfo.Rows[0], curZt))
                            {
                                yclzt = "22";
                                str_asm_log.Append("\r\nASM上传线程执行过程：照片" + curZt + "发送成功");
                            }
                            else
                            {
                                carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                UpdateStatus(jylsh, jycs, "备注", "稳态工况5025最后一秒" + curZt + "照片发送失败");
                                str_asm_log.Append("\r\nASM上传线程执行过程：照片" + curZt + "发送失败");
                                return;
                            }
                        }
                        //下行2540捕捉照片
                        if ((zt == "23" || zt == "24" || zt == "6") && yclzt == "22")
                        {
                            //数据回滚修改捕捉照片处理过程
                            if (_srl == "SRLT")
                                curZt = "223";
                            else
                                curZt = "23";

                            // The third photo needs yclzt "22".
                            if (UpdateCapturePicture(dtInfo.Rows[0], curZt))
                            {
                                yclzt = "23";
                                str_asm_log.Append("\r\nASM上传线程执行过程：照片" + curZt + "发送成功");
                            }
                            else
                            {
                                carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                UpdateStatus(jylsh, jycs, "备注", "稳态工况2540第一秒照片" + curZt + "发送失败");
                                str_asm_log.Append("\r\nASM上传线程执行过程：照片" + curZt + "发送失败");
                                return;
                            }
                        }
                        if ((zt == "24" || zt == "6") && yclzt == "23")
                        {
                            //数据回滚修改捕捉照片处理过程
                            if (_srl == "SRLT")
                                curZt = "224";
                            else
                                curZt = "24";

                            // The fourth photo needs yclzt "23"; after it, ZT "6" leads into the
                            // final upload.
                            if (UpdateCapturePicture(dtInfo.Rows[0], curZt))
                            {
                                yclzt = "24";
                                str_asm_log.Append("\r\nASM上传线程执行过程：照片" + curZt + "发送成功");
                            }
                            else
                            {
                                carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                UpdateStatus(jylsh, jycs, "备注", "稳态工况2540最后一秒照片" + curZt + "发送失败");
                                str_asm_log.Append("\r\nASM上传线程执行过程：照片" + curZt + "发送失败");
                                return;
                            }
                        }
                        // Reached only with ZT "6" once all four photos are sent, in this pass or
                        // an earlier one.
                        if (zt == "6" && yclzt == "24")
                        {
                            //双燃料气体燃料检测无需进行过程数据和结果结果数据及结束结束报文的发送
                            if (_srl == "SRL")
                            {
                                // For the "SRL" path nothing more is sent. yclzt "6" is written
                                // back below, and with ZT and YCLZT both "6" the timer skips the
                                // row, which stays in the database.
                                yclzt = "6";
                                UpdateStatus(jylsh, jycs, "备注", "双燃料气体燃料检测准备");
                            }
                            else
                            {
                                // HPZL here is the code set by the timer, so ht_hpzl_name maps it
                                // back to a name for checkCarHaveOBD; any exception from this
                                // lookup reaches the catch that sets YCLZT "-1".
                                bool hasOBD = carinfodb.checkCarHaveOBD(CLHP, InterfaceUpload.ht_hpzl_name[HPZL].ToString());
                                str_asm_log.Append("\r\nASM上传线程执行过程，确定车辆有无OBD为：" + (hasOBD ? "有" : "无"));
                                string msg_ProRst, msg_Result;
                                //上传过程数据
                                if (UpdateAsmProcess(jylsh, jycs, hasOBD, out msg_ProRst, out msg_Result))
                                {
                                    // The result step takes both out strings from the process
                                    // step, and project stop takes the result step's message, so
                                    // the three must run in this order.
                                    str_asm_log.Append("\r\nASM上传线程执行过程：过程数据发送成功");
                                    string msg = "";
                                    //上传结果数据
                                    if (UpdateAsmResult(jylsh, jycs, msg_ProRst, msg_Result, out msg))
                                    {
                                        str_asm_log.Append("\r\nASM上传线程执行过程：结果数据发送成功");
                                        //上传结束数据
                                        if (UpdateProjectStop(dtInfo.Rows[0], msg))
                                        {
                                            // On full success the row is deleted from the
                                            // test-status table, the waiting list and the cache,
                                            // so no later tick reads it again.
                                            yclzt = "6";
                                            UpdateStatus(jylsh, jycs, "备注", "联网上传完毕");
                                            //向检测界面的检测完成列表加车辆
                                            DgvAddRow(dtInfo.Rows[0]["LINEID"].ToString(), jylsh, CLHP, HPZL, jycs, dtInfo.Rows[0]["JCSJ"].ToString(), "ASM");
                                            //删除缓存和数据库中对应的数据
                                            carinfodb.DeleteCarTestStatus(jylsh, jycs);
                                            carinfodb.deleteCarInWaitlist(jylsh, jycs);
                                            ClearWaitCarCache(false, jylsh, jycs);
                                            //如果是双燃料气体燃料检测双燃料气体排放检测结束后删除与现在燃料相对应的数据
                                            if (_srl == "SRLT")
                                            {
                                                // jylsh2 is jylsh with every "TF_" removed; that
                                                // test's ht_SRL entry, status row, waiting-list row
                                                // and cache row are removed as well.
                                                string jylsh2 = jylsh.Replace("TF_", "");
                                                //删除缓存中的数据
                                                ht_SRL.Remove(jylsh + jycs);
                                                ht_SRL.Remove(jylsh2 + jycs);
                                                carinfodb.DeleteCarTestStatus(jylsh2, jycs);
                                                carinfodb.deleteCarInWaitlist(jylsh2, jycs);
                                                ClearWaitCarCache(false, jylsh2, jycs);
                                            }
                                            str_asm_log.Append("\r\nASM上传线程执行过程：项目结束指令发送成功，所有数据上传完毕");
                                            // The remark 联网上传完毕 is kept, so the UI tick drops
                                            // the row from the upload grid.
                                            return;
                                        }
                                        else
                                        {
                                            // A failed stop keeps the row but sets YCLZT "-1", so
                                            // the filter skips it and the process and result data
                                            // are not sent again unless ZT returns to "1".
                                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                            UpdateStatus(jylsh, jycs, "备注", "项目结束失败");
                                            str_asm_log.Append("\r\nASM上传线程执行过程：检测结束上传失败");
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // A failed result upload is handled the same way, leaving
                                        // the row with YCLZT "-1".
                                        carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                        UpdateStatus(jylsh, jycs, "备注", "稳态工况结果数据发送失败");
                                        str_asm_log.Append("\r\nASM上传线程执行过程：结果数据上传失败");
                                        return;
                                    }
                                }
                                else
                                {
                                    // A failed process upload is handled the same way, before any
                                    // result is sent.
                                    carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    UpdateStatus(jylsh, jycs, "备注", "稳态工况过程数据发送失败");
                                    str_asm_log.Append("\r\nASM上传线程执行过程：过程数据上传失败");
                                    return;
                                }
                            }
                        }
                        // This is reached on a stage's success (not on the completed upload, which
                        // returns above), and also on passes where no step matched (ZT 100 to 102).
                        // In that case yclzt still holds the value read in: writing it back replaces
                        // the timer's guard with the last uploaded stage, which the next stage's step
                        // needs, and the next tick starts the row again.
                        carinfodb.UpdateCarTestStatusYCLZT(yclzt, jylsh, jycs);
                        // The remark reports the stage just stored; on the "SRL" path this is "6".
                        UpdateStatus(jylsh, jycs, "备注", "状态：" + yclzt + "数据上传完");
                    }
                    catch (Exception ex)
                    {
                        // Any exception inside the stage chain sets YCLZT "-1" and goes into this
                        // run's log instead of being thrown.
                        carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                        str_asm_log.Append("\r\nASM上传线程数据上传出错：" + ex.Message);
                    }
                }
                catch (Exception ex)
                {
                    // This outer catch covers failures before jylsh is known, such as a bad cast
                    // of obj or a missing column, when no status can be written.
                    str_asm_log.Append("\r\nASM上传线程运行错误原因：" + ex.Message);
                }
            }
            finally
            {
                Interlocked.Decrement(ref upload_testdata_num);
                // The whole run's log is saved as a single entry.
                FileOpreate.SaveLog(str_asm_log.ToString(), "ASM上传线程运行日志", 1);
            }
        }
        #endregion
        #endregion
    }
}

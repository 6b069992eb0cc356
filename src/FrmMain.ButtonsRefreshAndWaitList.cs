/*
 * Handles three jobs for the main form: manual upload of one selected test record, plate search in
 * the upload grid, and two timers that refresh the display and keep the local wait list in step
 * with the platform. A manual upload re-reads the selected record from carinfodb and converts its
 * plate type to a code. It then checks the status pair ZT/YCLZT, caches the wait-list SFLJ marker
 * in ht_SRL, and may upload OBD results before starting a worker thread for the record's test
 * method. timerJSQ_Tick counts down waitcarlist_updatetime, which timerGetWaitCarList_Tick resets,
 * and merges carinfodb.getCarTestStatus into dt_ShowTest, the table the grid shows. The wait-list
 * tick clears local data once a day, deletes local records the platform no longer lists, and
 * builds and stores records for platform entries not yet held locally. Both the manual upload and
 * the sync stop early when _is_interface_ready is false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Net.Sockets;
using System.Threading;
using System.Linq;

namespace RalbeTro
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Acts only in the UploadTestData grid mode. It needs the interface ready, a selected row,
        /// and timerUpdateTestData stopped, so the same record is not sent by the automatic and
        /// manual paths at the same time. Each early exit shows a message or status text and
        /// changes no data.
        /// </summary>
        private void button_UpdateByMan_Click(object sender, EventArgs e)
        {
            if(!_is_interface_ready)
            {
                tssl_status.Text = "联网接口初始化失败，无法发送检测数据";
                return;
            }

            if(dgvmodel_now == DgvModel.UploadTestData)
            {
                // dgv_select_jylsh and dgv_select_jycs hold the selected row's keys; an empty
                // string in either is treated as no selection.
                if (dgv_select_jylsh == "" || dgv_select_jycs == "")
                {
                    MessageBox.Show("必须选中一行才能进行上传");
                    return;
                }

                if (timerUpdateTestData.Enabled)
                {
                    MessageBox.Show("正常检测数据处于自动上传中，不能手动上传");
                    return;
                }
                tssl_status.Text = "检测数据手动上传中......";

                // The record is read again from the database instead of from the grid, so the
                // status checks below use current values; null means the record is gone.
                DataRow row = carinfodb.getCarTestStatusByLsh(dgv_select_jylsh, dgv_select_jycs);

                if (row == null)
                {
                    MessageBox.Show("选择的数据已发生变化，请重新选择！");
                    return;
                }

                // Clone copies only the schema and ImportRow copies the row into it. The result is
                // a standalone one-row table that can be edited (HPZL is replaced below) and
                // passed to a worker thread without touching the row's source table.
                DataTable dt = row.Table.Clone();
                dt.ImportRow(row);
                string zt = dt.Rows[0]["ZT"].ToString();
                string yclzt = dt.Rows[0]["YCLZT"].ToString();
                string jylsh = dt.Rows[0]["JYLSH"].ToString();
                string jycs = dt.Rows[0]["JYCS"].ToString();
                string strLineID = dt.Rows[0]["JCZBH"].ToString();
                string LINEID = dt.Rows[0]["LINEID"].ToString();

                // HPZL is stored as a name and must be turned into a code through ht_hpzl_code
                // before upload; a name that is not a key there, or a failing conversion, aborts
                // with a message.
                if (InterfaceUpload.ht_hpzl_code.Contains(dt.Rows[0]["HPZL"].ToString()))
                    try
                    {
                        dt.Rows[0]["HPZL"] = InterfaceUpload.ht_hpzl_code[dt.Rows[0]["HPZL"].ToString()].ToString();
                    }
                    catch(Exception ex)
                    {
                        MessageBox.Show("转换(" + dt.Rows[0]["CLHP"].ToString() + jylsh + jycs + ")号牌种类(HPZL:" + dt.Rows[0]["HPZL"].ToString() + ")为代码失败，错误信息：\r\n" + ex.Message, "人工手动上传");
                        return;
                    }
                else
                {
                    MessageBox.Show("处理车辆号牌种类（" + dt.Rows[0]["HPZL"].ToString() + "）出错，无法转换为号牌种类编号", "上传数据准备出错");
                    return;
                }

                // Rejects ZT "3" or "5", ZT equal to YCLZT, and YCLZT "-1" with any ZT other than
                // "1". For example ZT "21" with YCLZT "21" is refused, while ZT "1" with YCLZT
                // "-1" passes.
                if (zt == "3" || zt == "5" || zt == yclzt || (zt != "1" && yclzt == "-1"))
                {
                    MessageBox.Show("无效上传状态");
                    return;
                }

                DataRow wt_row = null;
                string SFLJ = "";
                string ht_key = jylsh + jycs;
                // The wait-list row is needed both for the SFLJ marker and for the OBD upload
                // below. If it cannot be read, the record's ZT is set to "3" with a remark and the
                // upload stops.
                if (carinfodb.getCarWaitInfoByLsh(jylsh, jycs, out wt_row))
                {
                    // SFLJ is trimmed, with empty used when the field is null. Any value
                    // containing "SRL" is cached under jylsh+jycs and replaces an earlier entry;
                    // for example jylsh "A1" with jycs "2" gives the key "A12".
                    SFLJ = (wt_row["SFLJ"] == null ? "" : wt_row["SFLJ"].ToString().Trim());
                    if (SFLJ.Contains("SRL"))
                    {
                        if (ht_SRL.ContainsKey(ht_key))
                            ht_SRL[ht_key] = SFLJ;
                        else
                            ht_SRL.Add(ht_key, SFLJ);
                    }
                }
                else
                {
                    carinfodb.UpdateCarTestStatusZT("3", jylsh, jycs, "查询待检列表出错");
                    ShowStatus(jylsh, jycs, "备注", "待检信息查询失败");
                    return;
                }

                try
                {
                    // OBD results are sent first only when OBD upload is configured, SFLJ is not
                    // exactly "SRLT", UseAcOBD is off and ZT is "1". On failure, ZT becomes "3"
                    // and the test data is not sent; on success the returned text is shown and the
                    // upload continues.
                    if(FileOpreate.IsUploadObdData && SFLJ != "SRLT")
                    {
                        if (!FileOpreate.UseAcOBD && zt == "1")
                        {
                            string return_big = "";
                            if (!UpdateObdResult(strLineID, LINEID, wt_row, out return_big))
                            {
                                carinfodb.UpdateCarTestStatusZT("3", jylsh, jycs, return_big);
                                ShowStatus(jylsh, jycs, "备注", return_big);
                                MessageBox.Show("流水号：" + jylsh + "上传OBD结果信息失败：\r\n" + return_big, "OBD结果上传");
                                return;
                            }
                            else
                            {
                                ShowStatus(jylsh, jycs, "备注", "OBD检测结果已上传");
                                MessageBox.Show("流水号：" + jylsh + "上传OBD结果：\r\n" + return_big, "OBD结果上传");
                            }
                        }
                    }
                    
                    // Each test method accepts its own set of ZT codes. For an accepted code,
                    // YCLZT is first set to ZT, so a second click at the same ZT is refused by the
                    // ZT == YCLZT check above. Then a thread receives the one-row table dt. An
                    // unknown JCFF or an unlisted ZT starts nothing and shows no message.
                    switch (dt.Rows[0]["JCFF"].ToString())
                    {
                        case "ASM":
                            if (zt == "101" || zt == "1" || zt == "21" || zt == "22" || zt == "23" || zt == "24" || zt == "6" || zt == "100" || zt == "102")
                            {
                                carinfodb.UpdateCarTestStatusYCLZT(zt, jylsh, jycs);
                                // ParameterizedThreadStart passes dt as an object; the worker
                                // method receives this detached copy, not the grid row.
                                Thread t = new Thread(new ParameterizedThreadStart(UploadASMData));
                                t.Start(dt);
                                ShowStatus(jylsh, jycs, "备注", "ASM数据自动上传中...");
                                FileOpreate.SaveLog("jylsh:" + jylsh + "|ASM数据自动上传线程已开始", "检测数据上传", 1);
                            }
                            break;
                        case "VMAS":
                            if (zt == "101" || zt == "1" || zt == "31" || zt == "32" || zt == "33" || zt == "34" || zt == "35" || zt == "36" || zt == "102" || zt == "100" || zt == "6")
                            {
                                carinfodb.UpdateCarTestStatusYCLZT(zt, jylsh, jycs);
                                Thread t = new Thread(new ParameterizedThreadStart(UploadVMASData));
                                t.Start(dt);
                                // Unlike the other methods, this branch writes its progress text
                                // into the 当前状态 column rather than 备注.
                                ShowStatus(jylsh, jycs, "当前状态", "VMAS数据自动上传中...");
                                FileOpreate.SaveLog("jylsh:" + jylsh + "|VMAS数据自动上传线程已开始", "检测数据上传", 1);
                            }
                            break;
                        case "SDS":
                            if (zt == "101" || zt == "1" || zt == "11" || zt == "12" || zt == "13" || zt == "100" || zt == "102" || zt == "6")
                            {
                                carinfodb.UpdateCarTestStatusYCLZT(zt, jylsh, jycs);
                                Thread t = new Thread(new ParameterizedThreadStart(UploadSDSData));
                                t.Start(dt);
                                ShowStatus(jylsh, jycs, "备注", "SDS数据自动上传中...");
                                FileOpreate.SaveLog("jylsh:" + jylsh + "|SDS数据自动上传线程已开始", "检测数据上传", 1);
                            }
                            break;
                        case "SDSM":
                            if (zt == "101" || zt == "1" || zt == "81" || zt == "82" || zt == "102" || zt == "100" || zt == "6")
                            {
                                carinfodb.UpdateCarTestStatusYCLZT(zt, jylsh, jycs);
                                Thread t = new Thread(new ParameterizedThreadStart(UploadSDSMData));
                                t.Start(dt);
                                ShowStatus(jylsh, jycs, "备注", "SDSM数据自动上传中...");
                                FileOpreate.SaveLog("jylsh:" + jylsh + "|SDSM数据自动上传线程已开始", "检测数据上传", 1);
                            }
                            break;
                        case "JZJS":
                            if (zt == "101" || zt == "1" || zt == "41" || zt == "43" || zt == "100" || zt == "102" || zt == "6")
                            {
                                carinfodb.UpdateCarTestStatusYCLZT(zt, jylsh, jycs);
                                Thread t = new Thread(new ParameterizedThreadStart(UploadJZJSData));
                                t.Start(dt);
                                ShowStatus(jylsh, jycs, "备注", "JZJS数据自动上传中...");
                                FileOpreate.SaveLog("jylsh:" + jylsh + "|JZJS数据自动上传线程已开始", "检测数据上传", 1);
                            }
                            break;
                        case "ZYJS":
                            if (zt == "101" || zt == "1" || zt == "51" || zt == "52" || zt == "53" || zt == "100" || zt == "102" || zt == "6")
                            {
                                carinfodb.UpdateCarTestStatusYCLZT(zt, jylsh, jycs);
                                Thread t = new Thread(new ParameterizedThreadStart(UploadZYJSData));
                                t.Start(dt);
                                ShowStatus(jylsh, jycs, "备注", "ZYJS数据自动上传中...");
                                FileOpreate.SaveLog("jylsh:" + jylsh + "|ZYJS数据自动上传线程已开始", "检测数据上传", 1);
                            }
                            break;
                        case "LZ":
                            // LZ accepts the same ZT codes as ZYJS.
                            if (zt == "101" || zt == "1" || zt == "51" || zt == "52" || zt == "53" || zt == "100" || zt == "102" || zt == "6")
                            {
                                carinfodb.UpdateCarTestStatusYCLZT(zt, jylsh, jycs);
                                Thread t = new Thread(new ParameterizedThreadStart(UploadLZData));
                                t.Start(dt);
                                ShowStatus(jylsh, jycs, "备注", "LZ数据自动上传中...");
                                FileOpreate.SaveLog("jylsh:" + jylsh + "|LZ数据自动上传线程已开始", "检测数据上传", 1);
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the OBD step or from starting a thread are only logged; no
                    // message is shown to the user.
                    FileOpreate.SaveLog("启动数据手动上传线程失败，原因：" + ex.Message, "检测数据上传", 1);
                }
            }
            else if (dgvmodel_now == DgvModel.UploadBdZjData)
            {
            }
        }

        /// <summary>
        /// Selects the first grid row whose 车辆号牌 contains the entered text. An empty text box
        /// matches the first row, because every string contains the empty string. A cell value that
        /// is not a string makes the cast throw, and the catch below shows it as a search error.
        /// </summary>
        private void button_SeachByCarNum_Click(object sender, EventArgs e)
        {
            try
            {
                tssl_status.Text = "查询车辆上传信息";
                int find_index = -1;
                int total_row_num = dgvUploadData.Rows.Count;
                for (int i = 0; i < total_row_num; i++)
                {
                    if (((string)dgvUploadData.Rows[i].Cells["车辆号牌"].Value).Contains(textBox_CarNum.Text))
                    {
                        find_index = i;
                        break;
                    }
                }

                if (find_index > -1)
                {
                    // dgv_select_row is updated together with the visible selection so that other
                    // code reading it sees the found row.
                    dgv_select_row = find_index;
                    dgvUploadData.ClearSelection();
                    dgvUploadData.Rows[dgv_select_row].Selected = true;
                }
                else
                    MessageBox.Show("未查询到指定车牌号相关的信息");
            }
            catch (Exception ex)
            {
                MessageBox.Show("查询出错：" + ex.Message);
            }
        }

        /// <summary>
        /// Refreshes the clock and the counter labels on every tick. When the grid is visible, it
        /// also rebuilds dt_ShowTest from the database status table.
        /// </summary>
        private void timerJSQ_Tick(object sender, EventArgs e)
        {
            tssl_time.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            try
            {
                if (timerGetWaitCarList.Enabled)
                {
                    // waitcarlist_updatetime is reset by timerGetWaitCarList_Tick and only written
                    // to the label while positive. Starting from 60, the label shows 59 down to 1
                    // and then stays at 1 until the next reset.
                    waitcarlist_updatetime--;
                    if (waitcarlist_updatetime > 0)
                        tssl_waitcarlist_update_time.Text = waitcarlist_updatetime.ToString();
                }

                if (timerUpdateTestData.Enabled)
                {
                    // An empty display table shows 0; a negative upload_testdata_num leaves the
                    // label unchanged.
                    if (dt_ShowTest.Rows.Count == 0)
                        tssl_upload_num.Text = "0";
                    else if (upload_testdata_num >= 0)
                        tssl_upload_num.Text = upload_testdata_num.ToString();
                }

                // bdzj_ysc_num is reset to 0 by the daily clear in timerGetWaitCarList_Tick.
                tssl_bdzj_ysc.Text = bdzj_ysc_num.ToString();
            }
            catch
            {

            }

            if (dgvUploadData.Visible) //只有界面显示的时候，才更新界面上的数据
            {
                try
                {
                    //对不需要显示的数据行先排除
                    DataRow[] dr = dt_ShowTest.Select("备注 = '联网上传完毕' or 备注 = '不存在项目' or 已处理状态 = '检测完成'");
                    if (dr.Count() > 0)
                    {
                        for (int i = 0; i < dr.Count(); i++)
                        {
                            dt_ShowTest.Rows.Remove(dr[i]);
                        }
                    }

                    // New records are added with all their fields. Rows already shown only get
                    // their two status columns refreshed, so a 备注 value written locally is kept
                    // until the removal step above drops the row.
                    DataTable dt = carinfodb.getCarTestStatus(); //查询数据库中记录的车辆上传状态
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        //逐辆车更新到显示表里面
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Records are matched on both 检验流水号 and 检验次数, each compared as a
                            // quoted string in the filter expression.
                            DataRow[] shown_rows = dt_ShowTest.Select("检验流水号 = '" + dt.Rows[i]["JYLSH"].ToString() + "' and 检验次数 = '" + dt.Rows[i]["JYCS"].ToString() + "'");
                            if (shown_rows.Count() == 0)
                            {
                                DataRow dr1 = dt_ShowTest.NewRow();
                                dr1["检测线号"] = dt.Rows[i]["LINEID"].ToString();
                                dr1["检验流水号"] = dt.Rows[i]["JYLSH"].ToString();
                                dr1["车辆号牌"] = dt.Rows[i]["CLHP"].ToString();
                                dr1["号牌种类"] = dt.Rows[i]["HPZL"].ToString();
                                dr1["检验次数"] = dt.Rows[i]["JYCS"].ToString();
                                dr1["检验时间"] = dt.Rows[i]["JCSJ"].ToString();
                                dr1["检测方法"] = dt.Rows[i]["JCFF"].ToString();
                                // Status codes are stored as display text, which is why the
                                // removal filter compares 已处理状态 with text and not with a code.
                                dr1["当前状态"] = GetStatusCodeText(dt.Rows[i]["ZT"].ToString());
                                dr1["已处理状态"] = GetStatusCodeText(dt.Rows[i]["YCLZT"].ToString());
                                dr1["备注"] = dt.Rows[i]["BZ"].ToString();
                                dt_ShowTest.Rows.Add(dr1);
                            }
                            else
                            {
                                // Only the first matching display row is updated if more than one
                                // matches.
                                int idx = dt_ShowTest.Rows.IndexOf(shown_rows[0]);
                                dt_ShowTest.Rows[idx]["当前状态"] = GetStatusCodeText(dt.Rows[i]["ZT"].ToString());
                                dt_ShowTest.Rows[idx]["已处理状态"] = GetStatusCodeText(dt.Rows[i]["YCLZT"].ToString());
                            }
                        }
                    }

                    // Every column is sized to its content and the widths are summed. If the sum
                    // exceeds the grid width, DisplayedCells lets the grid scroll horizontally;
                    // otherwise Fill stretches the columns. For example, widths 300 and 200 in a
                    // 400-wide grid give DisplayedCells.
                    int width = 0;
                    for (int j = 0; j < dgvUploadData.Columns.Count; j++)
                    {
                        dgvUploadData.AutoResizeColumn(j, DataGridViewAutoSizeColumnMode.AllCells);
                        width += dgvUploadData.Columns[j].Width;
                    }
                    if (width > dgvUploadData.Size.Width)
                        dgvUploadData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
                    else
                        dgvUploadData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                }
                catch (Exception ex)
                {
                    FileOpreate.SaveLog("刷新失败原因：" + ex.Message, "待上传数据界面刷新错误", 1);
                }
            }
        }

        private void timerGetWaitCarList_Tick(object sender, EventArgs e)
        {
            // The countdown shown by timerJSQ_Tick restarts from the configured interval on every
            // tick, including ticks that end early below.
            waitcarlist_updatetime = FileOpreate.UpdateGetWaitListTime;

            try
            {
                //每天清空待检列表
                if (_have_clear_at_5 && DateTime.Now.CompareTo(Convert.ToDateTime("05:30")) < 0 && DateTime.Now.CompareTo(Convert.ToDateTime("05:00")) > 0)
                {
                    //清空待检车辆列表和检测记录列表
                    carinfodb.clearCarWaitList();
                    // Both the local wait list and the test-status table are emptied, together
                    // with the in-memory cache and the uploaded-calibration counter.
                    carinfodb.clearCarTestStatus();
                    ClearWaitCarCache(true, "", "");
                    bdzj_ysc_num = 0;

                    //清楚标定状态
                    FileOpreate.SaveClearTime(DateTime.Now.ToString("yyyy-MM-dd"));
                    if (dt_ShowBDZJ.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt_ShowBDZJ.Rows.Count; i++)
                        {
                            for (int j = 1; j < dt_ShowBDZJ.Columns.Count; j++)
                            {
                                dt_ShowBDZJ.Rows[i][j] = "未上传";
                            }
                        }
                    }

                    _have_clear_at_5 = false;
                }

                // The flag is re-armed after 06:30 or before 04:00. For example, a clear at 05:10
                // is followed by skips at 05:20, and at 06:31 the flag is set for the next day.
                if (!_have_clear_at_5 && (DateTime.Now.CompareTo(Convert.ToDateTime("06:30")) > 0
                    || DateTime.Now.CompareTo(Convert.ToDateTime("04:00")) < 0)) //6:30之后清空标志，0:00到4:00属于异常情况，也会触发清空
                    _have_clear_at_5 = true;
            }
            catch
            {

            }

            try
            {
                // The daily clear above still runs when the interface is not ready; only the
                // platform sync is skipped.
                if (!_is_interface_ready)
                {
                    tssl_status.Text = "联网接口未初始化成功，无法上传数据";
                    return;
                }

                tssl_status.Text = "正在同步待检列表......";
                string er_text = "";
                // A null table means the platform request failed, and er_text carries the reason
                // for the log.
                DataTable dt_waitcartemp = InterfaceUpload.GetVehicleList(out er_text);
                if (dt_waitcartemp == null)
                {
                    tssl_status.Text = "获取平台待检列表失败、等待下一次更新......";
                    FileOpreate.SaveLog("获取失败,原因：" + er_text, "获取平台待检列表", 1);
                    return;
                }
                // A platform list with rows is diffed against the local list; an empty list
                // instead clears the local wait list in the else branch below.
                if (dt_waitcartemp.Rows.Count > 0)
                {
                    DataTable dt_local = carinfodb.getCarInWaitList("Y");
                    if (dt_local == null)
                    {
                        tssl_status.Text = "初始化本地待检列表失败、等待下一次更新......";
                        FileOpreate.SaveLog("获取错误,原因：" + er_text, "获取本地待检列表", 1);
                        return;
                    }
                    else
                    {
                        //删除本地存在但平台不存在的数据信息
                        for (int i = 0; i < dt_local.Rows.Count; i++)
                        {
                            string llsh = dt_local.Rows[i]["JYLSH"].ToString();
                            string jccs = dt_local.Rows[i]["JCCS"].ToString();

                            if (llsh.Contains("TF_")) //ZZ_TST的特殊处理，并且不复制到待检列表中
                                continue;

                            DataRow[] dri = dt_waitcartemp.Select("jylsh='" + llsh + "' and testtimes='" + jccs + "'");
                            if (dri == null || dri.Count() == 0) //平台待检列表中不存在本地待检列表的情况
                            {
                                try
                                {
                                    string delfinishstring = "检验流水号：" + llsh + "|检验次数：" + jccs + "，本地待检记录在平台不存在，即将删除：";
                                    // deleteCarInWaitlist and DeleteCarTestStatus return 1 for
                                    // deleted and 2 for no such record; any other value is logged
                                    // as a failure, and processing continues either way.
                                    int int_return = carinfodb.deleteCarInWaitlist(llsh, jccs);
                                    if (int_return == 1)
                                        delfinishstring += "已成功删除本地待检列表 | ";
                                    else if (int_return == 2)
                                        delfinishstring += "本地待检列表不存在该条记录 | ";
                                    else
                                        delfinishstring += "本地待检列表删除记录失败 | ";

                                    int_return = carinfodb.DeleteCarTestStatus(llsh, jccs);
                                    if (int_return == 1)
                                        delfinishstring += "已成功删除本地车辆检测状态信息 | ";
                                    else if (int_return == 2)
                                        delfinishstring += "本地车辆检测状态表不存在该条记录 | ";
                                    else
                                        delfinishstring += "本地车辆检测状态表删除记录失败 | ";

                                    // Marking the display row 不存在项目 makes the next timerJSQ_Tick
                                    // remove it from the grid.
                                    DataRow[] shown_rows = dt_ShowTest.Select("检验流水号 = '" + llsh + "' and 检验次数 = '" + jccs + "'");
                                    if (shown_rows != null && shown_rows.Count() > 0)
                                    {
                                        shown_rows[0]["备注"] = "不存在项目";
                                    }

                                    delfinishstring += "软件缓存检测状态表删除记录完成 | ";
                                    FileOpreate.SaveLog(delfinishstring, "待检车辆信息更新", 1);
                                }
                                catch (Exception exd)
                                {
                                    FileOpreate.SaveLog("删除NET上不存在的本地待检车辆信息错误" + exd.Message, "待检列表同步错误", 4);
                                }
                            }
                            else
                            {
                                for (int k = 0; k < dri.Count(); k++)
                                {
                                    // The rows come from a Select array, so removing them from the
                                    // table while looping over the array is unaffected by the
                                    // removals.
                                    dt_waitcartemp.Rows.Remove(dri[k]);//将本地待检和平台待检相同的数据删除，剩余的则是平台有，本地没有的
                                }
                            }
                        }

                        //添加平台有但本地没有的数据信息
                        for (int j = 0; j < dt_waitcartemp.Rows.Count; j++) //其余本地不存在的，但是存在与平台的信息则添加到本地数据中去
                        {
                            string llsh = "", jccs = "", clhp = "", zt = "";
                            llsh = dt_waitcartemp.Rows[j]["jylsh"].ToString();
                            jccs = dt_waitcartemp.Rows[j]["testtimes"].ToString();
                            clhp = dt_waitcartemp.Rows[j]["license"].ToString();
                            zt = dt_waitcartemp.Rows[j]["zt"].ToString().Trim();

                            try
                            {
                                // Platform status "0" or "4" is never added, and "1" is skipped
                                // when UseAcOBD is on; these records stay absent from the local
                                // list.
                                if (zt == "0" || zt == "4" || (FileOpreate.UseAcOBD && zt == "1"))
                                    continue;

                                //读取车辆信息
                                string get_return = "";
                                // Detailed vehicle data is fetched one record at a time. A null or
                                // empty result is logged, and the loop moves to the next record.
                                DataTable dtCarInfo = InterfaceUpload.GetCarInfoByLsh(llsh, jccs, out get_return);
                                if (dtCarInfo != null && dtCarInfo.Rows.Count > 0)
                                {
                                    string strCcjcff = "";

                                    //1.检查测量方法
                                    switch (dtCarInfo.Rows[0]["testtype"].ToString())
                                    {
                                        case "1":
                                            strCcjcff = "SDS"; //私家车双怠速
                                            break;
                                        case "2":
                                            strCcjcff = "ASM";
                                            break;
                                        case "3":
                                            strCcjcff = "VMAS";
                                            break;
                                        case "4":
                                            strCcjcff = "JZJS"; //非重型柴油车加载减速
                                            break;
                                        case "5":
                                            strCcjcff = "ZYJS";
                                            break;
                                        case "6":
                                            strCcjcff = "LZ";
                                            break;
                                        case "8":
                                            strCcjcff = "SDSM"; //摩托车双怠速
                                            break;
                                        case "10":
                                            strCcjcff = "LZ"; //烟度法
                                            break;
                                        default:
                                            FileOpreate.SaveLog("该检测线不支持" + dtCarInfo.Rows[0]["license"].ToString() + "要求使用的检测方法：" + dtCarInfo.Rows[0]["testtype"].ToString(), "InterfaceError4", 1);
                                            continue;
                                    }

                                    //2.获取并转换完后处理车辆信息
                                    bool two_fuel = false;//是否存储为双燃料车
                                    CARINF car = new CARINF();
                                    car.CLHP = dtCarInfo.Rows[0]["license"].ToString();

                                    car.CPYS = dtCarInfo.Rows[0]["licensetype"].ToString();
                                    // Plate colour is converted to a name when ht_cpys_name has
                                    // the code; otherwise the raw code is kept.
                                    if (InterfaceUpload.ht_cpys_name.Contains(car.CPYS))
                                        car.CPYS = InterfaceUpload.ht_cpys_name[car.CPYS].ToString();

                                    car.HPZL = dtCarInfo.Rows[0]["licensecode"].ToString();
                                    try
                                    {
                                        // The plate-type code has no fallback: a code the table
                                        // cannot convert makes this line throw, and the record is
                                        // skipped with a log entry.
                                        car.HPZL = InterfaceUpload.ht_hpzl_name[car.HPZL].ToString();
                                    }
                                    catch(Exception ex)
                                    {
                                        FileOpreate.SaveLog("车辆：" + clhp + "下发号牌种类代码(" + car.HPZL + ")不在协议约定的项目中，无法转换为实际名称，请确认下发号牌种类是否正确或协议是否更新后进行待检车辆信息同步，转换错误信息：\r\n"
                                            + ex.Message, "更新车辆信息失败", 1);
                                        continue;
                                    }

                                    car.CLLX = dtCarInfo.Rows[0]["vehicletype"].ToString();
                                    // Vehicle types starting with "M" and the LZ method get OBD
                                    // "N". Otherwise a non-empty obd value is required, and
                                    // without one the record is skipped.
                                    if (car.CLLX.StartsWith("M") || strCcjcff == "LZ")
                                        car.OBD = "N";
                                    else if (dtCarInfo.Columns.Contains("obd") && dtCarInfo.Rows[0]["obd"].ToString().Trim() != "")
                                        car.OBD = dtCarInfo.Rows[0]["obd"].ToString().Trim();
                                    else
                                    {
                                        FileOpreate.SaveLog("车辆" + clhp + "查到的OBD信息(" + dtCarInfo.Rows[0]["obd"].ToString().Trim() + ")为空，无法进行后续检测判定", "更新车辆信息失败", 1);
                                        continue;
                                    }

                                    // Optional platform columns follow the same rule throughout:
                                    // the value is copied when the column exists, and an empty
                                    // string is used otherwise.
                                    if (dtCarInfo.Columns.Contains("vehiclemodel"))
                                        car.XH = dtCarInfo.Rows[0]["vehiclemodel"].ToString(); 
                                    else
                                        car.XH = "";

                                    if (dtCarInfo.Columns.Contains("cpmc"))
                                        car.PP = dtCarInfo.Rows[0]["cpmc"].ToString(); 
                                    else
                                        car.PP = "";

                                    car.CLSBM = dtCarInfo.Rows[0]["vin"].ToString();

                                    if (dtCarInfo.Columns.Contains("clscqy"))
                                        car.SCQY = dtCarInfo.Rows[0]["clscqy"].ToString(); 
                                    else
                                        car.SCQY = "";

                                    if (dtCarInfo.Columns.Contains("engine"))
                                        car.FDJXH = dtCarInfo.Rows[0]["engine"].ToString(); 
                                    else
                                        car.FDJXH = "";

                                    if (dtCarInfo.Columns.Contains("enginemanuf"))
                                        car.FDJSCQY = dtCarInfo.Rows[0]["enginemanuf"].ToString(); 
                                    else
                                        car.FDJSCQY = "";

                                    if (dtCarInfo.Columns.Contains("fdjh"))
                                        car.FDJHM = dtCarInfo.Rows[0]["fdjh"].ToString(); 
                                    else
                                        car.FDJHM = "";

                                    if (dtCarInfo.Columns.Contains("ed"))
                                        car.FDJPL = dtCarInfo.Rows[0]["ed"].ToString(); 
                                    else
                                        car.FDJPL = "";

                                    if (dtCarInfo.Columns.Contains("enginespeed"))
                                        car.EDZS = dtCarInfo.Rows[0]["enginespeed"].ToString(); 
                                    else
                                        car.EDZS = "";

                                    if (dtCarInfo.Columns.Contains("enginepower"))
                                        car.EDGL = dtCarInfo.Rows[0]["enginepower"].ToString(); 
                                    else
                                        car.EDGL = "";

                                    if (dtCarInfo.Columns.Contains("usetype"))
                                        car.SYXZ = dtCarInfo.Rows[0]["usetype"].ToString(); 
                                    else
                                        car.SYXZ = "";

                                    // The dates are parsed without a fallback, so a missing or
                                    // unparsable value throws and the outer catch logs and skips
                                    // the record.
                                    car.ZCRQ = DateTime.Parse(dtCarInfo.Rows[0]["registerdate"].ToString());
                                    car.SCRQ = DateTime.Parse(dtCarInfo.Rows[0]["mdate"].ToString());

                                    if (dtCarInfo.Columns.Contains("owner"))
                                        car.CZ = dtCarInfo.Rows[0]["owner"].ToString(); 
                                    else
                                        car.CZ = "";

                                    if (dtCarInfo.Columns.Contains("lxdh"))
                                        car.LXDH = dtCarInfo.Rows[0]["lxdh"].ToString(); 
                                    else
                                        car.LXDH = "";

                                    if (dtCarInfo.Columns.Contains("lxdz"))
                                        car.CZDZ = dtCarInfo.Rows[0]["lxdz"].ToString(); 
                                    else
                                        car.CZDZ = "";

                                    if (dtCarInfo.Columns.Contains("standard"))
                                        car.ZXBZ = dtCarInfo.Rows[0]["standard"].ToString(); 
                                    else
                                        car.ZXBZ = "";

                                    if (dtCarInfo.Columns.Contains("gear"))
                                        car.BSQXS = dtCarInfo.Rows[0]["gear"].ToString(); 
                                    else
                                        car.BSQXS = "";

                                    if (dtCarInfo.Columns.Contains("airin"))
                                        car.JQFS = dtCarInfo.Rows[0]["airin"].ToString(); 
                                    else
                                        car.JQFS = "";

                                    string fueltype1 = "", fueltype2 = "", rllb = "";
                                    if (dtCarInfo.Columns.Contains("fueltype"))
                                        fueltype1 = dtCarInfo.Rows[0]["fueltype"].ToString().Trim();

                                    if (dtCarInfo.Columns.Contains("rllb"))
                                        rllb = dtCarInfo.Rows[0]["rllb"].ToString().Trim();


                                    if (dtCarInfo.Columns.Contains("fueltype1"))
                                        fueltype2 = dtCarInfo.Rows[0]["fueltype1"].ToString().Trim();

                                    // Only rllb "3" is treated as dual fuel: RLZL joins the names
                                    // of both fuel codes, each empty if unmapped. For example,
                                    // fueltype1 mapped to "X" with fueltype2 unmapped gives "X".
                                    // Any other rllb keeps only the first fuel's name.
                                    if (rllb == "3") //燃料类别，本次只对'1'和'3' 做处理
                                    {
                                        two_fuel = true;
                                        car.RLZL = (fueltype1 != "" && InterfaceUpload.ht_rlzl_name.Contains(fueltype1) ? InterfaceUpload.ht_rlzl_name[fueltype1].ToString() : "")
                                            + (fueltype2 != "" && InterfaceUpload.ht_rlzl_name.Contains(fueltype2) ? InterfaceUpload.ht_rlzl_name[fueltype2].ToString() : "");
                                        FileOpreate.SaveLog("车辆" + clhp + "为两用燃料车（燃料类别：" + rllb + "|燃料种类" + fueltype1 + "&" + fueltype2 + ")", "更新车辆燃料种类信息", 1);
                                    }
                                    else
                                    {
                                        if (fueltype1 != "" && InterfaceUpload.ht_rlzl_name.Contains(fueltype1))
                                            car.RLZL = InterfaceUpload.ht_rlzl_name[fueltype1].ToString();
                                        else
                                            car.RLZL = "";
                                        FileOpreate.SaveLog("车辆" + clhp + "非两用燃料车（燃料类别：" + rllb + "|燃料种类" + fueltype1 + "&" + fueltype2 + "，燃料种类按下发第一种燃料种类记录", "更新车辆燃料种类信息", 1);
                                    }

                                    if (dtCarInfo.Columns.Contains("fuelsupply"))
                                        car.GYFS = dtCarInfo.Rows[0]["fuelsupply"].ToString(); 
                                    else
                                        car.GYFS = "";

                                    if (dtCarInfo.Columns.Contains("drivemode"))
                                        car.QDXS = dtCarInfo.Rows[0]["drivemode"].ToString(); 
                                    else
                                        car.QDXS = "";

                                    if (dtCarInfo.Columns.Contains("gvm"))
                                        car.ZZL = dtCarInfo.Rows[0]["gvm"].ToString(); 
                                    else
                                        car.ZZL = "";

                                    if (dtCarInfo.Columns.Contains("rm"))
                                        car.JZZL = dtCarInfo.Rows[0]["rm"].ToString(); 
                                    else
                                        car.JZZL = "";

                                    if (dtCarInfo.Columns.Contains("zbzl"))
                                        car.ZBZL = dtCarInfo.Rows[0]["zbzl"].ToString();
                                    else
                                        car.ZBZL = "";

                                    if (dtCarInfo.Columns.Contains("cylinders"))
                                        car.QGS = dtCarInfo.Rows[0]["cylinders"].ToString();
                                    else
                                        car.QGS = "";

                                    if (dtCarInfo.Columns.Contains("fdjccs"))
                                        car.CCS = dtCarInfo.Rows[0]["fdjccs"].ToString();
                                    else
                                        car.CCS = "";

                                    if (dtCarInfo.Columns.Contains("gbwdzz"))
                                        car.CHZZ = dtCarInfo.Rows[0]["gbwdzz"].ToString();
                                    else
                                        car.CHZZ = "";

                                    if (dtCarInfo.Columns.Contains("qdltqy"))
                                        car.QDLTQY = dtCarInfo.Rows[0]["qdltqy"].ToString();
                                    else
                                        car.QDLTQY = "";

                                    if (dtCarInfo.Columns.Contains("chzhq"))
                                        car.JHZZ = dtCarInfo.Rows[0]["chzhq"].ToString();
                                    else
                                        car.JHZZ = "";

                                    if (dtCarInfo.Columns.Contains("rygg"))
                                        car.RYPH = dtCarInfo.Rows[0]["rygg"].ToString();
                                    else
                                        car.RYPH = "";

                                    if (dtCarInfo.Columns.Contains("sjcys"))
                                        car.HDZK = dtCarInfo.Rows[0]["sjcys"].ToString();
                                    else
                                        car.HDZK = "";

                                    if (dtCarInfo.Columns.Contains("ssxq"))
                                        car.SSXQ = dtCarInfo.Rows[0]["ssxq"].ToString();
                                    else
                                        car.SSXQ = "";

                                    if (dtCarInfo.Columns.Contains("dws"))
                                        car.DWS = dtCarInfo.Rows[0]["dws"].ToString();
                                    else
                                        car.DWS = "";

                                    // The inspection category falls back to 定期检验 when the jclx
                                    // column is missing or its trimmed value is not a key of
                                    // ht_jclx_name.
                                    if (dtCarInfo.Columns.Contains("jclx") && InterfaceUpload.ht_jclx_name.ContainsKey(dtCarInfo.Rows[0]["jclx"].ToString().Trim()))
                                        car.JCLB = InterfaceUpload.ht_jclx_name[dtCarInfo.Rows[0]["jclx"].ToString().Trim()].ToString();
                                    else
                                        car.JCLB = "定期检验";

                                    if (dtCarInfo.Columns.Contains("fdjzdjgl"))
                                        car.ZDJGL = dtCarInfo.Rows[0]["fdjzdjgl"].ToString();
                                    else
                                        car.ZDJGL = "";

                                    // The wait-list entry is written only after the vehicle record
                                    // is saved, so a failed save leaves no wait-list entry for
                                    // this record.
                                    if (carinfodb.UpdateOrInsertCarInf(car, two_fuel))//更新车辆信息表
                                    {
                                        FileOpreate.SaveLog(clhp + "车辆信息更新成功", "车辆信息更新", 1);

                                        string obd_use = "";
                                        string acover = "";
                                        // With UseAcOBD, acover is "Y" and obd_use stays empty.
                                        // Otherwise both are "Y" only when OBD is one of four
                                        // affirmative forms and the platform status is "2" or "3".
                                        // For example, OBD "1" with zt "2" gives Y/Y, and zt "1"
                                        // gives N/N.
                                        if (FileOpreate.UseAcOBD) //重型车辆OBD检查统一从为不在检测线上扫描OBD
                                            acover = "Y";
                                        else
                                        {
                                            if ((car.OBD == "Y" || car.OBD == "有" || car.OBD == "是" || car.OBD == "1") && (zt == "2" || zt == "3"))
                                            {
                                                obd_use = "Y";
                                                acover = "Y";
                                            }
                                            else
                                            {
                                                obd_use = "N";
                                                acover = "N";
                                            }
                                        }

                                        //添加发动机的上下限
                                        string lambda_up = "", lambda_down = "";
                                        // The lambda limits are optional and are passed as empty
                                        // strings when the platform omits them.
                                        if (dtCarInfo.Columns.Contains("lambdaup"))
                                            lambda_up = dtCarInfo.Rows[0]["lambdaup"].ToString();
                                        if (dtCarInfo.Columns.Contains("lambdadown"))
                                            lambda_down = dtCarInfo.Rows[0]["lambdadown"].ToString();

                                        // The wait-list id joins plate, serial number and count
                                        // with underscores. odometer, tsno, dlsj and jclry are
                                        // read without column checks, so a missing column throws
                                        // and the outer catch logs the record.
                                        if (carinfodb.addCarToWaitList(clhp + "_" + llsh + "_" + jccs, llsh, jccs, car.CLHP, car.CPYS, car.HPZL, dtCarInfo.Rows[0]["odometer"].ToString(),
                                            strCcjcff, obd_use, acover, dtCarInfo.Rows[0]["tsno"].ToString(), dtCarInfo.Rows[0]["dlsj"].ToString(), dtCarInfo.Rows[0]["jclry"].ToString(),
                                            lambda_up, lambda_down, two_fuel))
                                            FileOpreate.SaveLog(clhp + "|" + dtCarInfo.Rows[0]["licensecode"].ToString() + "|"  + llsh + "|" + jccs + "|" + strCcjcff + "|OBD:" + obd_use + "_" + acover + "|双燃料：" + two_fuel.ToString() + " 待检车辆信息更新成功", "DBWrite2", 1);
                                        else
                                            FileOpreate.SaveLog(clhp + "|" + llsh + "|" + jccs + "|" + strCcjcff + "|双燃料：" + two_fuel.ToString() + " 待检车辆信息更新失败", "DBError1", 1);
                                    }
                                    else
                                    {
                                        tssl_status.Text = clhp + "车辆信息更新失败！";
                                        FileOpreate.SaveLog(clhp + "|" + llsh + "|" + jccs + "车辆信息更新失败", "车辆信息更新", 1);
                                    }
                                }
                                else
                                    FileOpreate.SaveLog(clhp + "|" + llsh + "|" + jccs + "查询车辆信息失败，原因：" + get_return, "联网查询车辆信息失败", 1);
                            }
                            catch (Exception ex)
                            {
                                FileOpreate.SaveLog("更新" + clhp + "出错，原因：" + ex.Message, "车辆信息及待检列表信息错误", 1);
                            }
                        }
                    }
                }
                else
                {
                    // An empty platform list clears only the local wait list; the test-status
                    // table and the display rows are left as they are.
                    bool w_clear = carinfodb.clearCarWaitList();
                    tssl_status.Text = "联网平台无待检车辆，清空本地待检列表" + (w_clear ? "成功" : "失败") + "！";
                    FileOpreate.SaveLog("联网平台无待检车辆，清空本地待检列表" + (w_clear ? "成功" : "失败") + "！", "待检车辆信息获取", 1);
                }
            }
            catch (Exception ex)
            {
                // Any other failure in the sync is logged, and the sync runs again on the next
                // tick.
                FileOpreate.SaveLog(ex.Message, "systemError1", 1);
            }
        }
    }
}

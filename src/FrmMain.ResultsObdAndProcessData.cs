/*
 * Sends inspection results and per-second process data from the local database to the platform
 * through InterfaceUpload, and reports back with a bool so the caller can decide whether to go on.
 * The result methods (ZYJS, LZ, OBD) read one result row, wrap it in a result object and send it
 * once, with a retry loop in ZYJS and LZ. The process methods (VMAS, ASM, SDS, JZJS) read the
 * gasoline row, plus a second row for dual-fuel vehicles flagged in ht_SRL. When OBD process
 * upload is enabled and the vehicle has OBD, they send OBD process data first, then their own
 * series. Retries are governed by the shared _failed_again_auto and failed_send_again_times
 * fields, and UpdateObdResult keeps the shared upload_testdata_num counter raised while it runs.
 * Every method catches its own exceptions, logs through FileOpreate.SaveLog and returns false.
 */
namespace RalbeTro {
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Net.NetworkInformation;
    using System.Timers;
	using System.Web.Script.Serialization;
    
    public partial class FrmMain : System.Windows.Forms.Form {

        #region 更新ZYJS检测结果
        /// <summary>
        /// Uploads the ZYJS result for one inspection. Returns true only when the platform answers
        /// success "1", on the first send or a retry.
        /// </summary>
        private bool UpdateZyjsResult(string jylsh, string jycs, string[] zs, out string test_result)
        {
            // test_result stays empty when no result row is found or an exception occurs before
            // the row is read.
            test_result = "";
            // Any exception from the query, the row read or the upload call ends in the catch
            // below and returns false. If it is thrown after ZHPD was read, test_result keeps that
            // value.
            try
            {
                // The lookup key is the table name plus the serial number and the inspection
                // count, both passed through as text.
                System.Data.DataTable dt = carinfodb.getTestResult("Zyjs_Btg", jylsh, jycs);

                // A null table and an empty table are treated alike: both log the extraction
                // failure and return false.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first row is used when the query returns several.
                    DataRow dr = dt.Rows[0];
                    // ZHPD is copied out before the upload, so the caller gets the judgement even
                    // when the upload fails.
                    test_result = dr["ZHPD"].ToString();
                    // The zs array is handed to the result object together with the row.
                    ZYJSResult jsresult = new ZYJSResult(dr, zs);
                    // Both strings are filled by the upload call. Only the exact text "1" counts
                    // as success, so an empty string, "0" or any other reply goes down the failure
                    // path.
                    string success = ""; string remark = "";
                    // The first send is made whatever the retry setting is. Retries apply only
                    // after it has failed.
                    InterfaceUpload.writeZYJSResult(jsresult, out success, out remark);

                    // The ZYJS result has no duplicate-reply check, unlike the process uploads
                    // below. A rejection for any reason counts as failure here.
                    if (success == "1")
                    {
                        // 上传成功
                        FileOpreate.SaveLog("流水号：" + jylsh + ",zyjs结果数据已上传", "ZYJS结果数据发送");
                        return true;
                    }
                    else
                    {
                        // 上传失败
                        if (this._failed_again_auto)
                        {
                            // 允许重复发送
                            FileOpreate.SaveLog("流水号：" + jylsh + ",zyjs结果数据写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "ZYJS结果数据发送");
                            // This flag, not the last value of success, decides the outcome after
                            // the loop. It is set only on a "1" reply.
                            bool sent_success = false;
                            // Each retry sleeps 500 ms on the calling thread before resending the
                            // same object. With failed_send_again_times at 0 no retry happens.
                            for (int i = 0; i < this.failed_send_again_times; i++)
                            {
                                // The pause comes before each resend, so even the first retry
                                // waits 500 ms after the failed send.
                                System.Threading.Thread.Sleep(500);
                                InterfaceUpload.writeZYJSResult(jsresult, out success, out remark);

                                // success and remark are overwritten on each call, so after the
                                // loop they hold only the answer to the last attempt.
                                if (success == "1")
                                {
                                    sent_success = true;
                                    break;
                                }
                            }

                            if (!sent_success)
                            {
                                // remark holds the reason from the final attempt.
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",zyjs结果数据写入平台失败，原因：" + remark, "ZYJS过程数据发送");
                                return false;
                            }
                            else
                            {
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",zyjs结果数据写入平台成功", "ZYJS过程数据发送");
                                return true;
                            }
                        }
                        else
                        {
                            // remark here is the reason from the single send, because no retry was
                            // made.
                            FileOpreate.SaveLog("流水号：" + jylsh + ",zyjs结果数据上传失败（不允许重发），原因：" + remark, "ZYJS结果数据发送");
                            return false;
                        }
                    }
                }
                else
                {
                    // test_result stays empty on this path, so the caller gets neither a judgement
                    // nor a success.
                    FileOpreate.SaveLog("流水号：" + jylsh + "提取zyjs检测结果数据失败", "Zyjs_Btg结果数据发送");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged, not the stack trace, and test_result keeps whatever
                // was set before the throw.
                FileOpreate.SaveLog("执行Zyjs_Btg结果数据发送失败，原因：" + ex.Message, "Zyjs_Btg结果数据发送错误");
                return false;
            }
        }
        #endregion 更新ZYJS检测结果

        #region 更新LZ检测结果
        /// <summary>
        /// Uploads the LZ result. It has the same success and retry rules as the ZYJS upload, but
        /// with no zs array.
        /// </summary>
        private bool UpdateLzResult(string jylsh, string jycs, out string test_result)
        {
            // test_result is assigned before the try, so the out value is defined on every return,
            // including from the catch.
            test_result = "";
            try
            {
                // The row comes from the Zyjs_Btg query, the same one the ZYJS upload reads, keyed
                // by serial number and count.
                System.Data.DataTable dt = carinfodb.getTestResult("Zyjs_Btg", jylsh, jycs);

                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first row is used, as in the ZYJS upload.
                    DataRow dr = dt.Rows[0];
                    // The judgement is returned even when the upload later fails.
                    test_result = dr["ZHPD"].ToString();
                    // The LZ result object is built from the row alone. No extra array is passed.
                    LZResult lzresult = new LZResult(dr);
                    string success = ""; string remark = "";
                    // The first send happens unconditionally, and the retry setting matters only
                    // after a non-"1" answer.
                    InterfaceUpload.writeLZResult(lzresult, out success, out remark);

                    // Success is the exact string "1". There is no duplicate-reply check for the
                    // LZ result.
                    if (success == "1")
                    {
                        // 上传成功
                        FileOpreate.SaveLog("流水号：" + jylsh + ",lz结果数据已上传", "LZ结果数据发送");
                        return true;
                    }
                    else
                    {
                        // 上传失败
                        if (this._failed_again_auto)
                        {
                            // 允许重复发送
                            FileOpreate.SaveLog("流水号：" + jylsh + ",lz结果数据写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "LZ结果数据发送");
                            bool sent_success = false;
                            // There are at most failed_send_again_times extra sends, 500 ms apart.
                            for (int i = 0; i < this.failed_send_again_times; i++)
                            {
                                System.Threading.Thread.Sleep(500);
                                InterfaceUpload.writeLZResult(lzresult, out success, out remark);

                                if (success == "1")
                                {
                                    sent_success = true;
                                    break;
                                }
                            }

                            // sent_success becomes true only when one of the retries got "1". If
                            // failed_send_again_times is 0 or less, no retry runs and this branch
                            // reports failure.
                            if (!sent_success)
                            {
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",lz结果数据写入平台失败，原因：" + remark, "LZ过程数据发送");
                                return false;
                            }
                            else
                            {
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",lz结果数据写入平台成功", "LZ过程数据发送");
                                return true;
                            }
                        }
                        else
                        {
                            // The reason logged is from the single attempt, because resending is
                            // disabled.
                            FileOpreate.SaveLog("流水号：" + jylsh + ",lz结果数据上传失败（不允许重发），原因：" + remark, "LZ结果数据发送");
                            return false;
                        }
                    }
                }
                else
                {
                    // An empty or null query result ends here with test_result left empty.
                    FileOpreate.SaveLog("流水号：" + jylsh + "提取lz检测结果数据失败", "Zyjs_Btg结果数据发送");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing ZHPD column in the row, ends here with a logged
                // message and false.
                FileOpreate.SaveLog("执行LZ结果数据发送失败，原因：" + ex.Message, "LZ结果数据发送错误");
                return false;
            }
        }
        #endregion 更新LZ检测结果

        #region 更新Obd检测结果
        /// <summary>
        /// Returns true when no OBD upload is needed or the OBD result was accepted. The caller can
        /// then go on to the emission data.
        /// </summary>
        private bool UpdateObdResult(string station_id, string line_id, System.Data.DataRow dr_wait_car,out string msg){
            // This is paired with the decrement in finally, so the in-flight counter is restored
            // on every return and on exceptions.
            System.Threading.Interlocked.Increment(ref this.upload_testdata_num);
            // msg starts empty. Some return paths never set it, such as a successful upload with a
            // failing judgement.
            msg = "";

            // remark collects one line per completed step. It is written to the log on the failure
            // paths and in the catch, but not on the early true returns.
            string remark = "";
            try
            {
                // Each of these column reads throws if the column is missing from the waiting-car
                // row. The catch then returns false with the OBD error note in msg.
                string clid = dr_wait_car["CLID"].ToString();
                string jylsh = dr_wait_car["JYLSH"].ToString();
                string jycs = dr_wait_car["JCCS"].ToString();
                string hphm = dr_wait_car["CLHP"].ToString();
                string hpzl = dr_wait_car["HPZL"].ToString();
                string have_obd = dr_wait_car["HaveCheckOBD"].ToString();
                string obdpf = dr_wait_car["OBDPFONLY"].ToString();
                // True for JZJS and ZYJS test methods (diesel). The OBD result package takes the
                // opposite, is_gas, to pick the petrol or the diesel readiness monitors.
                bool zyjs_jzjs = (dr_wait_car["JCFF"].ToString() == "JZJS" || dr_wait_car["JCFF"].ToString() == "ZYJS");
                remark += "OBD结果发送初始化完成\r\n";

                // check need obd
                if (!carinfodb.checkCarHaveOBD(hphm, hpzl))
                {
                  msg = "车辆无OBD，直接检排放";
                  return true;
                }
                remark += "有OBD，需要发送\r\n";

                // already upload once
                if (obdpf == "Y")
                {
                  msg = "车辆有OBD，且已经上传OBD，当前仅用于检测排放";
                  return true;
                }
                remark += "未检或未上传OBD检测结果，需上传\r\n";

                // check have obd result
                System.Data.DataRow dr_obd = null;
                // The OBD result is looked up by vehicle id, not by serial number. The same row is
                // reused across inspection attempts.
                if (carinfodb.getObdResult(clid, out dr_obd))
                {
                    // 判断通讯检测结果是否合格，当OBD检测合格时ISTX为1且PDJG为1,反正OBD检测不合格时ISTX为1且PDJG为2
                    // 判断通讯检测结果是否合格当OBD检测合格时ISTX为1且PDJG为1时无法反应，有OBD但通讯不合格依旧要上传
                    if (dr_obd["PDJG"].ToString().Trim() != "1" && dr_obd["TX"].ToString().Trim() != "1")
                    {
                        // The vehicle record is needed only for its model and brand fields, which
                        // the history query takes alongside plate number and type.
                        DataTable dt_old_car = carinfodb.getCarInfo(hphm, hpzl);
                        // Model (XH) and brand (PP) are taken from the first matching vehicle row
                        // for the history query.
                        if (dt_old_car != null && dt_old_car.Rows.Count > 0)
                        {
                            // 判断是否存在成功的机动车OBD通讯历史
                            bool is_successed = false; string msg_error = "";
                            // The bool return says whether the query itself worked, while
                            // is_successed carries its answer. A failed query ends the method with
                            // false rather than guessing.
                            if (InterfaceUpload.GetObdSuccessfulHistory(hphm, hpzl, dt_old_car.Rows[0]["XH"].ToString(), dt_old_car.Rows[0]["PP"].ToString(), out is_successed, out msg_error))
                            {
                                // No successful communication on record for this model means the
                                // OBD result is sent as a pass.
                                if (!is_successed)
                                {
                                    // msg_error from the history query is appended to the trace so
                                    // it reaches the log if a later step fails.
                                    remark += "OBD通讯不合格，查询该车通讯记录成功且该车型通讯无成功记录\r\n" + msg_error +"\r\n";
                                    // This overwrites the judgement in the in-memory row only.
                                    // That makes the later PDJG check mark the vehicle OBD-done
                                    // after a successful upload.
                                    dr_obd["PDJG"] = 1;
                                }
                                else
                                {
                                    // The model has communicated successfully before, so the
                                    // failed communication is not uploaded. The method returns
                                    // false.
                                    msg = "OBD通讯不合格，查询该车通讯记录成功、该车型通讯有成功记录";
                                    remark += msg + "\r\n";
                                    FileOpreate.SaveLog(remark, "OBD结果数据发送");
                                    // This return happens before any upload, so the platform
                                    // receives nothing for this vehicle on this attempt.
                                    return false;
                                }
                            }
                            else
                            {
                                // A failed history query is treated as a hard stop, and the OBD
                                // result is not uploaded.
                                msg = "OBD通讯不合格且查询该车OBD通讯记录失败";
                                remark += "OBD通讯不合格且查询该车OBD通讯记录失败\r\n";
                                FileOpreate.SaveLog(remark, "OBD结果数据发送");
                                return false;
                            }
                        }
                        else
                        {
                            // This path is taken when getCarInfo returns null or no rows for the
                            // plate number and type.
                            msg = "OBD通讯不合格时准备查询OBD通讯记录时获取车辆号牌号码及号牌种类失败";
                            remark += "OBD通讯不合格时准备查询OBD通讯记录时获取车辆号牌号码及号牌种类失败\r\n";
                            FileOpreate.SaveLog("HPHM:" + hphm + "|JYLSH:" + jylsh + "|JYCS:" + jycs + "，OBD通讯不合格时准备查询OBD通讯记录时获取车辆号牌号码及号牌种类失败", "OBD结果数据发送");
                            return false;
                        }
                    }
                    remark += "已获取OBD检测结果\r\n";
                    // 获取当前设备号
                    string temp_obd_device_id = "", temp_obd_device_code = "";
                    // The device id and code are looked up by station and lane, not taken from the
                    // OBD row.
                    carinfodb.getOBDInf(station_id, line_id, out temp_obd_device_id, out temp_obd_device_code);
                    remark += "已获取OBD设备信息\r\n";
                    // 将OBD结果数据打包，准备上传
                    OBDResult obdresult = new OBDResult(dr_obd, jylsh, jycs, temp_obd_device_id, temp_obd_device_code, !zyjs_jzjs);
                    remark += "待上传OBD结果数据准备好\r\n";
                    string success = ""; string upload_remark = "";
                    
                    // Unlike the other uploads, the OBD result upload has no retry path.
                    InterfaceUpload.writeOBDResult(obdresult, out success, out upload_remark);

                    // Only the exact reply "1" is accepted. There is no duplicate-reply check and
                    // no retry for the OBD result.
                    if (success == "1")
                    {
                        // 上传成功
                        remark += "OBD检测数据上传成功\r\n";
                        // updateResult stays false when the judgement is not a pass, because the
                        // update call is then skipped.
                        bool updateResult = false;

                        // Only a passing result marks the vehicle OBD-done. A failing result is
                        // uploaded, but the vehicle still needs OBD on the next visit.
                        if (dr_obd["PDJG"].ToString().Trim() == "1")
                        {
                            // 如果检测合格，那么更新该车为只用于排放
                            updateResult = carinfodb.updateObdOnlyForPF(clid);

                            // This log line is written after the update call whether that call
                            // returned true or false. msg carries the actual outcome.
                            FileOpreate.SaveLog(clid + "待检车辆OBD状态已更新", "OBD结果数据发送");
                            remark += "更新待检车辆OBD检测状态\r\n";

                            // 上传数据成功 
                            msg = "有OBD且检测结果合格，结果数据上传成功，" + (updateResult ? "更新OBD只用于上传成功" : "更新OBD只用于上传失败");
                        }

                        // This log is written for a passing and a failing judgement alike, as long
                        // as the platform accepted the data.
                        FileOpreate.SaveLog("HPHM:" + hphm + "|JYLSH:" + jylsh + "，OBD结果数据已上传", "OBD结果数据发送");

                        // The method returns true whenever the platform accepted the data,
                        // whatever the judgement.
                        return true;
                    }
                    else
                    {
                        // 上传失败

                        remark += "OBD检测结果上传失败\r\n";
                        // The platform's reason is passed back to the caller as msg.
                        msg = upload_remark;
                        FileOpreate.SaveLog("HPHM:" + hphm + "|JYLSH:" + jylsh + "，OBD结果数据上传失败，原因：" + upload_remark, "OBD结果数据发送");
                        // On upload failure the vehicle's OBD-only state is left unchanged, so the
                        // next attempt tries the OBD upload again.
                        return false;
                    }
                }
                else
                {
                    // A vehicle that needs OBD but has no stored OBD result stops here, and no
                    // emission upload should follow on a false return.
                    msg = "有OBD但获取OBD检测结果失败";
                    remark += "获取OBD检测结果失败\r\n";

                    FileOpreate.SaveLog("HPHM:" + hphm + "|JYLSH:" + jylsh + "|JYCS:" + jycs + "，提取OBD检测结果数据失败", "OBD结果数据发送");

                    return false;
                }
                
            }
            catch (Exception ex)
            {
                // The note is appended, so any msg set earlier is kept in front of it.
                msg += "（OBD结果上传过程出错）";
                // remark collects each completed step, so the log shows how far the upload got
                // before the exception.
                FileOpreate.SaveLog("执行OBD结果数据发送失败，原因：" + ex.Message + "上传过程如下：\r\n" + remark, "OBD结果数据发送错误");
                // The counter decrement still runs in finally after this return.
                return false;
            }
            finally
            {
                // The decrement runs after every return value has been decided, including the
                // early true returns for vehicles without OBD.
                System.Threading.Interlocked.Decrement(ref this.upload_testdata_num);
            }
        }
        #endregion 更新Obd检测结果
        
        #region 更新VMAS过程数据
        /// <summary>
        /// Sends the VMAS per-second data, plus OBD process data when enabled and the vehicle has
        /// OBD. Returns false on the first hard failure.
        /// </summary>
        private bool UpdateVmasProcess(string jylsh, string jycs, bool have_obd)
        {
           
            string remark = "";
            try
            {
                System.Data.DataTable dts;
                
                // 判断数据库中记录的是两燃料还是单燃料
                bool srl = (ht_SRL.ContainsKey(jylsh + jycs) ? ht_SRL[jylsh + jycs].ToString() : "").Contains("SRL"); // 扩诊双燃料判断

                VmasProcess vpro = null;
                VmasProcess vpro_obd = null;
                remark = "TwoFuel:" + srl.ToString();

                // 查询汽油部分过程数据
                dts = carinfodb.getProcessData("VMAS_DATASECONDS", jylsh.Replace("TF_",""), jycs);           // JYLSH为TF_开头则去掉
                remark += "|汽油查询过程数据完成";

                // If the gasoline row is missing, the method fails before any upload, even for a
                // dual-fuel vehicle whose gas row exists.
                if (dts != null && dts.Rows.Count > 0)
                {
                    remark += "|开始初始化汽油过程数据";
                    // Only the first returned row is turned into the process object.
                    vpro = new VmasProcess(dts.Rows[0]);
                }
                else
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",提取vmas检测汽油部分过程数据失败", "VMAS过程数据发送");
                    return false;
                }

                // 查询气体部分过程数据 
                if (srl)
                {
                    dts = null;
                    // This second read runs only for dual-fuel vehicles. vpro_obd stays null
                    // otherwise, which is why every later use of it is guarded by srl.
                    dts = carinfodb.getProcessData("VMAS_DATASECONDS", jylsh, jycs);
                    remark += "|气体查询过程数据完成";

                    if (dts != null && dts.Rows.Count > 0)
                    {
                        remark += "|开始初始化气体过程数据";
                        vpro_obd = new VmasProcess(dts.Rows[0]);
                    }
                    else
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",提取vmas检测气体部分过程数据失败", "VMAS过程数据发送");
                        return false;
                    }
                }
                // From here on vpro is non-null, and vpro_obd is non-null exactly when srl is
                // true.
                remark += "|过程数据初始化完成";

                #region ////////////////////////////////////VMAS_OBD过程数据上传
                // 判断是否上传OBD过程数据，并且车有OBD，这时才上传OBD过程数据
                if (FileOpreate.IsUploadObdData & have_obd)
                {
                    remark += "|OBD过程数据发送准备";
                    // 发送OBD过程数据
                    string success=""; string remarkobd = "";
                    // For single-fuel vehicles the fourth argument is null, so only the gasoline
                    // series is sent.
                    InterfaceUpload.writeOBDProcess(vpro.ht_process_data_obd, out success, out remarkobd, srl ? vpro_obd.ht_process_data_obd : null);

                    // A success here only lets the method go on to the VMAS upload. It does not
                    // return.
                    if (success == "1")
                    {
                        // 上传成功 
                        FileOpreate.SaveLog("流水号：" + jylsh + ",vmas(OBD)过程数据已上传", "VMAS过程数据发送");
                    }
                    else if (remarkobd == "该表数据不允许重复上传,不能写入")
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",vmas(OBD)过程数据已存在", "VMAS过程数据发送");
                    }
                    else
                    {
                        // 上传失败
                        if (this._failed_again_auto)
                        {
                            FileOpreate.SaveLog("流水号：" + jylsh + ",vmas(OBD)过程数据写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "VMAS过程数据发送");
                            bool sent_success = false;
                            // There are up to failed_send_again_times extra attempts, each after a
                            // blocking 500 ms sleep on the calling thread. For example, 3 gives at
                            // most 4 calls and 1.5 s of sleeping. With 0 or less the loop never
                            // runs and the method reports failure.
                            for (int i = 0; i < this.failed_send_again_times; i++)
                            {
                                System.Threading.Thread.Sleep(500);
                                // A retry that gets the duplicate reply counts as success, as
                                // the first call does.
                                InterfaceUpload.writeOBDProcess(vpro.ht_process_data_obd, out success, out remarkobd, srl ? vpro_obd.ht_process_data_obd : null);

                                if (success == "1" || remarkobd == "该表数据不允许重复上传,不能写入")
                                {
                                    sent_success = true;
                                    break;
                                }
                            }

                            if (!sent_success)
                            {
                                // remarkobd holds the reason from the last attempt only.
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",vmas(OBD)过程数据写入平台失败，原因：" + remarkobd, "VMAS过程数据发送");
                                return false;
                            }
                            else
                            {
                                // After a successful resend the method falls through to the VMAS
                                // upload instead of returning.
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",vmas(OBD)过程数据写入平台成功", "VMAS过程数据发送");
                            }
                        }
                        else
                        {
                            FileOpreate.SaveLog("流水号：" + jylsh + ",vmas(OBD)过程数据写入平台失败（不允许重发），原因：" + remarkobd, "VMAS过程数据发送");
                            return false;
                        }
                    }
                }
                #endregion ///////////////////////////////////////////////////VMAS_OBD过程数据上传

                #region /////////////////////////////////////////////////////////VMAS过程数据上传
                remark += "|过程数据发送准备";
                // 发送vmas过程数据
                string success_vmas = "";
                string remark_vmas = "";
                // When srl is true the gas series goes in the same call as the gasoline series, so
                // both fuels succeed or fail together.
                InterfaceUpload.writeVmasProcess(vpro.ht_process_data, out success_vmas, out remark_vmas, srl ? vpro_obd.ht_process_data : null);

                // Either "1" or the exact duplicate reply returns true, so data already on the
                // platform counts as uploaded.
                if (success_vmas == "1")
                {
                    // 上传成功 
                    FileOpreate.SaveLog("流水号：" + jylsh + ",vmas过程数据已上传", "VMAS过程数据发送");
                    return true;
                }
                else if (remark_vmas == "该表数据不允许重复上传,不能写入")
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",vmas过程数据已存在", "VMAS过程数据发送");
                    return true;
                }
                else
                {
                    // 上传失败
                    if (this._failed_again_auto)
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",vmas过程数据写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "VMAS过程数据发送");
                        bool sent_success = false;
                        // Each retry resends the same vpro data, and the gas series is included
                        // again when srl is true.
                        for (int i = 0; i < this.failed_send_again_times; i++)
                        {
                            System.Threading.Thread.Sleep(500);
                            InterfaceUpload.writeVmasProcess(vpro.ht_process_data, out success_vmas, out remark_vmas, srl ? vpro_obd.ht_process_data : null);

                            if (success_vmas == "1" || remark_vmas == "该表数据不允许重复上传,不能写入")
                            {
                                sent_success = true;
                                break;
                            }
                        }

                        // Only the last attempt's remark_vmas reaches the log when all retries
                        // fail.
                        if (!sent_success)
                        {
                            FileOpreate.SaveLog("重发流水号：" + jylsh + ",vmas过程数据写入平台失败，原因：" + remark_vmas, "VMAS过程数据发送");
                            return false;
                        }
                        else
                        {
                            FileOpreate.SaveLog("重发流水号：" + jylsh + ",vmas过程数据写入平台成功", "VMAS过程数据发送");
                            return true;
                        }
                    }
                    else
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",vmas过程数据写入平台失败（不允许重发），原因：" + remark_vmas, "VMAS过程数据发送");
                        return false;
                    }
                }
                #endregion ////////////////////////////////////////////////////VMAS过程数据上传
            }
            catch (Exception ex)
            {
                // remark is not part of this log line, so only the exception message shows where
                // the VMAS upload stopped.
                FileOpreate.SaveLog("执行VMAS过程数据发送失败，原因：" + ex.Message, "VMAS过程数据发送错误");
                return false;
            }
        }
        #endregion 更新VMAS过程数据

        #region 更新ASM过程数据
        /// <summary>
        /// Sends the ASM per-second data and reports the two cs values from the loaded rows.
        /// </summary>
        private bool UpdateAsmProcess(string jylsh, string jycs, bool have_obd, out string cs5025, out string cs2540)
        {
            string remark = "";
            // Both out values are set before the try, because C# needs them assigned on every
            // return, including the catch and the early returns.
            cs5025 = "0";
            cs2540 = "0";
            try
            {
                System.Data.DataTable dts;

                // 判断数据库中记录的是两燃料还是单燃料
                bool srl = (ht_SRL.ContainsKey(jylsh + jycs) ? ht_SRL[jylsh + jycs].ToString() : "").Contains("SRL"); // 扩诊双燃料判断

                ASMProcess ah_180 = null;
                ASMProcess ah_180_obd = null;
                remark = "TwoFuel:" + srl.ToString();

                // 查询汽油部分过程数据
                dts = carinfodb.getProcessData("ASM_DATASECONDS", jylsh.Replace("TF_", ""), jycs);
                remark += "|汽油查询过程数据完成";

                if (dts != null && dts.Rows.Count > 0)
                {
                    remark += "|开始初始化汽油过程数据";
                    // Only the first row of the result is used.
                    ah_180 = new ASMProcess(dts.Rows[0]);
                    // The cs5025 and cs2540 out values are taken from the gasoline row as soon as
                    // it is loaded. They therefore keep those values even if a later upload fails.
                    // They stay "0" only when that row cannot be read.
                    cs5025 = ah_180.cs5025;
                    cs2540 = ah_180.cs2540;

                }
                else
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",提取asm检测汽油部分过程数据失败", "ASM过程数据发送");
                    return false;
                }

                // 查询气体部分过程数据
                if (srl)
                {
                    dts = null;
                    dts = carinfodb.getProcessData("ASM_DATASECONDS", jylsh, jycs);
                    remark += "|气体查询过程数据完成";

                    if (dts != null && dts.Rows.Count > 0)
                    {
                        remark += "|开始初始化气体过程数据";
                        // This second object exists only in the dual-fuel branch, so ah_180_obd is
                        // null for single-fuel vehicles.
                        ah_180_obd = new ASMProcess(dts.Rows[0]);
                        // For dual fuel the two values are joined with "&". For example, "12" and
                        // "15" give "12&15". Single-fuel vehicles return one plain value.
                        cs5025 = cs5025 + "&" + ah_180_obd.cs5025;		// 非双燃料只返回1个数据
                        cs2540 = cs2540 + "&" + ah_180_obd.cs2540;
                    }
                    else
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",提取asm检测气体部分过程数据失败", "ASM过程数据发送");
                        // If the gas row is missing, the method returns false after cs5025 and
                        // cs2540 were already set from the gasoline row.
                        return false;
                    }
                }
                remark += "|过程数据初始化完成";

                #region //////////////////////////////////////////////////ASM_OBD过程数据上传
                // 判断是否上传OBD过程数据
                if (FileOpreate.IsUploadObdData & have_obd)
                {
                    remark += "|OBD过程数据发送准备";
                    // 发送OBD过程数据
                    string success="";
                    string remark_asmobd="";
                    // ah_180_obd is non-null only when srl is true, which matches the guard in the
                    // argument.
                    InterfaceUpload.writeOBDProcess(ah_180.ht_process_data_obd, out success, out remark_asmobd, srl ? ah_180_obd.ht_process_data_obd : null);

                    // Success here only moves on to the ASM upload.
                    if (success == "1")
                    {
                        // 上传成功 
                        FileOpreate.SaveLog("流水号：" + jylsh + ",asm(OBD)过程数据已上传", "ASM过程数据发送");
                    }
                    else if (remark_asmobd == "该表数据不允许重复上传,不能写入")
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",asm(OBD)过程数据已存在", "ASM过程数据发送");
                    }
                    else
                    {
                        // 上传失败
                        if (this._failed_again_auto)
                        {
                            FileOpreate.SaveLog("流水号：" + jylsh + ",asm(OBD)过程数据写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "ASM过程数据发送");
                            bool sent_success = false;
                            // Up to failed_send_again_times resends, each after a 500 ms pause. A
                            // "1" or the duplicate reply stops the loop early.
                            for (int i = 0; i < this.failed_send_again_times; i++)
                            {
                                System.Threading.Thread.Sleep(500);
                                InterfaceUpload.writeOBDProcess(ah_180.ht_process_data_obd, out success, out remark_asmobd, srl ? ah_180_obd.ht_process_data_obd : null);

                                if (success == "1" || remark_asmobd == "该表数据不允许重复上传,不能写入")
                                {
                                    sent_success = true;
                                    break;
                                }
                            }

                            if (!sent_success)
                            {
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",asm(OBD)过程数据写入平台失败，原因：" + remark_asmobd, "ASM过程数据发送");
                                return false;
                            }
                            else
                            {
                                // A successful resend falls through to the ASM upload.
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",asm(OBD)过程数据写入平台成功", "ASM过程数据发送");
                            }
                        }
                        else
                        {
                            FileOpreate.SaveLog("流水号：" + jylsh + ",asm(OBD)过程数据写入平台失败（不允许重发），原因：" + remark_asmobd, "ASM过程数据发送");
                            return false;
                        }
                    }
                }
                #endregion //////////////////////////////////////////////ASM_OBD过程数据上传

                #region ////////////////////////////////////////////////ASM过程数据上传
                remark += "|过程数据发送准备";
                // 发送ASM过程数据
                string success_asm = "";
                string remark_asm = "";
                // The ASM upload runs only after the OBD step has either succeeded, found existing
                // data, or been skipped.
                InterfaceUpload.writeASMProcess(ah_180.ht_process_data, out success_asm, out remark_asm, srl ? ah_180_obd.ht_process_data : null);

                // The exact reply "1" returns true at once without retries.
                if (success_asm == "1")
                {
                    // 上传成功 
                    FileOpreate.SaveLog("流水号：" + jylsh + ",asm过程数据已上传", "ASM过程数据发送");
                    return true;
                }
                else if (remark_asm == "该表数据不允许重复上传,不能写入")
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",asm过程数据已存在", "ASM过程数据发送");
                    return true;
                }
                else
                {
                    // 上传失败
                    if (this._failed_again_auto)
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",asm过程数据写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "ASM过程数据发送");
                        bool sent_success = false;
                        // Every retry resends the same objects. When srl is true the gas series
                        // goes with the gasoline series in each call.
                        for (int i = 0; i < this.failed_send_again_times; i++)
                        {
                            System.Threading.Thread.Sleep(500);
                            InterfaceUpload.writeASMProcess(ah_180.ht_process_data, out success_asm, out remark_asm, srl ? ah_180_obd.ht_process_data : null);

                            if (success_asm == "1" || remark_asm == "该表数据不允许重复上传,不能写入")
                            {
                                sent_success = true;
                                break;
                            }
                        }

                        // remark_asm then holds only the last attempt's reason.
                        if (!sent_success)
                        {
                            FileOpreate.SaveLog("重发流水号：" + jylsh + ",asm过程数据写入平台失败，原因：" + remark_asm, "ASM过程数据发送");
                            return false;
                        }
                        else
                        {
                            FileOpreate.SaveLog("重发流水号：" + jylsh + ",asm过程数据写入平台成功", "ASM过程数据发送");
                            return true;
                        }
                    }
                    else
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",asm过程数据写入平台失败（不允许重发），原因：" + remark_asm, "ASM过程数据发送");
                        return false;
                    }
                }
                #endregion ///////////////////////////////////////////////ASM过程数据上传
            }
            catch (Exception ex)
            {
                // By this point cs5025 and cs2540 may already hold values from the loaded rows,
                // even though the method returns false.
                FileOpreate.SaveLog("执行ASM过程数据发送失败，原因：" + ex.Message, "ASM过程数据发送错误");
                return false;
            }
        }
        #endregion 更新ASM过程数据
                
        #region 更新SDS过程数据
        /// <summary>
        /// Sends the SDS per-second data. It follows the same dual-fuel and ordering rules as VMAS
        /// and ASM.
        /// </summary>
        private bool UpdateSdsProcess(string jylsh, string jycs, bool have_obd)
        {
            string remark = "";
            try
            {
                System.Data.DataTable dts;

                // 判断数据库中记录的是两燃料还是单燃料
                bool srl = (ht_SRL.ContainsKey(jylsh + jycs) ? ht_SRL[jylsh + jycs].ToString() : "").Contains("SRL");

                SDSProcess sh_195 = null;
                SDSProcess sh_195_obd = null;
                remark = "TwoFuel:" + srl.ToString();

                // 查询汽油部分过程数据
                dts = carinfodb.getProcessData("SDS_DATASECONDS", jylsh.Replace("TF_", ""), jycs);
                remark += "|汽油查询过程数据完成";

                if (dts != null && dts.Rows.Count > 0)
                {
                    remark += "|开始初始化汽油过程数据";
                    // Only the first row is used to build the SDS process object.
                    sh_195 = new SDSProcess(dts.Rows[0]);
                }
                else
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",提取sds检测汽油部分过程数据失败", "SDS过程数据发送");
                    return false;
                }

                // 查询气体部分过程数据
                if (srl)
                {
                    dts = null;
                    // For dual fuel the unmodified serial number, still with any "TF_", selects
                    // the gas row.
                    dts = carinfodb.getProcessData("SDS_DATASECONDS", jylsh, jycs);
                    remark += "|气体查询过程数据完成";

                    if (dts != null && dts.Rows.Count > 0)
                    {
                        remark += "|开始初始化气体过程数据";
                        sh_195_obd = new SDSProcess(dts.Rows[0]);
                    }
                    else
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",提取sds检测气体部分过程数据失败", "SDS过程数据发送");
                        // A missing gas row fails the whole SDS upload, even though the gasoline
                        // row was found.
                        return false;
                    }
                }
                remark += "|过程数据初始化完成";

                #region ////////////////////////////////////////////////////SDS_OBD过程数据上传
                // & on two bools gives the same truth value as && here. The OBD process step runs
                // only when uploads are enabled and the vehicle has OBD.
                if (FileOpreate.IsUploadObdData & have_obd)
                {
                    remark += "|OBD过程数据发送准备";
                    // 发送OBD过程数据
                    string success = "";
                    string remark_sdsobd = "";
                    // OBD process data goes first. A hard failure here returns before any SDS data
                    // is sent.
                    InterfaceUpload.writeOBDProcess(sh_195.ht_process_data_obd, out success, out remark_sdsobd, srl ? sh_195_obd.ht_process_data_obd : null);

                    // A "1" reply only lets the method go on to the SDS series.
                    if (success == "1")
                    {
                        // 上传成功 
                        FileOpreate.SaveLog("流水号：" + jylsh + ",sds(OBD)过程数据已上传", "SDS过程数据发送");
                    }
                    else if (remark_sdsobd == "该表数据不允许重复上传,不能写入")
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",sds(OBD)过程数据已存在", "SDS过程数据发送");
                    }
                    else
                    {
                        // 上传失败
                        if (this._failed_again_auto)
                        {
                            FileOpreate.SaveLog("流水号：" + jylsh + ",sds(OBD)过程数据写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "SDS过程数据发送");
                            bool sent_success = false;
                            // Each retry waits 500 ms first and resends the same OBD series. With
                            // failed_send_again_times at 0 or less, the failure stands.
                            for (int i = 0; i < this.failed_send_again_times; i++)
                            {
                                System.Threading.Thread.Sleep(500);
                                InterfaceUpload.writeOBDProcess(sh_195.ht_process_data_obd, out success, out remark_sdsobd, srl ? sh_195_obd.ht_process_data_obd : null);

                                if (success == "1" || remark_sdsobd == "该表数据不允许重复上传,不能写入")
                                {
                                    sent_success = true;
                                    break;
                                }
                            }

                            if (!sent_success)
                            {
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",sds(OBD)过程数据写入平台失败，原因：" + remark_sdsobd, "SDS过程数据发送");
                                return false;
                            }
                            else
                            {
                                // A successful resend continues to the SDS upload without
                                // returning.
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",sds(OBD)过程数据写入平台成功", "SDS过程数据发送");
                            }
                        }
                        else
                        {
                            FileOpreate.SaveLog("流水号：" + jylsh + ",sds(OBD)过程数据写入平台失败（不允许重发），原因：" + remark_sdsobd, "SDS过程数据发送");
                            return false;
                        }
                    }
                }
                #endregion /////////////////////////////////////////////SDS_OBD过程数据上传

                #region /////////////////////////////////////////////////////SDS过程数据上传
                remark += "|过程数据发送准备";
                // 发送SDS过程数据
                string success_sds = "";
                string remark_sds = "";
                // The gas series is passed only for dual-fuel vehicles. Otherwise null is passed.
                InterfaceUpload.writeSDSProcess(sh_195.ht_process_data, out success_sds, out remark_sds, srl ? sh_195_obd.ht_process_data : null);

                // Success needs the exact "1".
                if (success_sds == "1")
                {
                    // 上传成功 
                    FileOpreate.SaveLog("流水号：" + jylsh + ",sds过程数据已上传", "SDS过程数据发送");
                    return true;
                }
                else if(remark_sds == "该表数据不允许重复上传,不能写入")
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",sds过程数据已存在", "SDS过程数据发送");
                    return true;
                }
                else
                {
                    // 上传失败
                    if (this._failed_again_auto)
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",sds过程数据写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "SDS过程数据发送");
                        bool sent_success = false;
                        // The retry rules match those of the OBD step: a pause before each resend,
                        // and the loop stops on "1" or the duplicate reply.
                        for (int i = 0; i < this.failed_send_again_times; i++)
                        {
                            System.Threading.Thread.Sleep(500);
                            InterfaceUpload.writeSDSProcess(sh_195.ht_process_data, out success_sds, out remark_sds, srl ? sh_195_obd.ht_process_data : null);

                            if (success_sds == "1" || remark_sds == "该表数据不允许重复上传,不能写入")
                            {
                                sent_success = true;
                                break;
                            }
                        }

                        // The logged reason comes from the final resend only.
                        if (!sent_success)
                        {
                            FileOpreate.SaveLog("重发流水号：" + jylsh + ",sds过程数据写入平台失败，原因：" + remark_sds, "SDS过程数据发送");
                            return false;
                        }
                        else
                        {
                            FileOpreate.SaveLog("重发流水号：" + jylsh + ",sds过程数据写入平台成功", "SDS过程数据发送");
                            return true;
                        }
                    }
                    else
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",sds过程数据写入平台失败（不允许重发），原因：" + remark_sds, "SDS过程数据发送");
                        return false;
                    }
                }
                #endregion ////////////////////////////////////////////////SDS过程数据上传
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The remark trace built above is not
                // written.
                FileOpreate.SaveLog("执行SDS过程数据发送失败，原因：" + ex.Message, "SDS过程数据发送错误");
                return false;
            }
        }
        #endregion 更新SDS过程数据

        #region 更新JZJS过程数据
        /// <summary>
        /// Sends the JZJS per-second data for a single fuel. The OBD process data goes first when
        /// enabled.
        /// </summary>
        private bool UpdateJzjsProcess(string jylsh, string jycs, bool have_obd)
        {
            // Any exception, including one thrown while building the process object from the row,
            // returns false after logging.
            try
            {               
                // JZJS has no dual-fuel handling. The serial number is used exactly as given and
                // only one row is read.
                System.Data.DataTable dts = carinfodb.getProcessData("JZJS_DATASECONDS", jylsh, jycs);

                if (dts != null && dts.Rows.Count > 0)
                {
                    // Only the first returned row is used.
                    JZJSProcess jzjs = new JZJSProcess(dts.Rows[0]);
                    FileOpreate.SaveLog("流水号：" + jylsh + "/次数：" + jycs + "上传数据准备好", "JZJS过程数据发送");

                    // 发送JZJS过程数据
                    string success; string remark;

                    #region ////////////////////////////////////////////////////JZJS_OBD过程数据上传
                    // Both flags must be true for the OBD process step. Otherwise the method goes
                    // straight to the JZJS upload.
                    if (FileOpreate.IsUploadObdData & have_obd)
                    {
                        string success_jzjsobd; string remark_jzjsobd;
                        // This overload has no gas series argument, so only a single OBD series is
                        // ever sent for JZJS.
                        InterfaceUpload.writeOBDProcess(jzjs.ht_process_data_obd, out success_jzjsobd, out remark_jzjsobd);

                        // Success here falls through to the JZJS upload.
                        if (success_jzjsobd == "1")
                        {
                            // 上传成功 
                            FileOpreate.SaveLog("流水号：" + jylsh + ",jzjs(OBD)过程数据已上传", "JZJS过程数据发送");
                        }
                        else if (remark_jzjsobd == "该表数据不允许重复上传,不能写入")
                        {
                            FileOpreate.SaveLog("流水号：" + jylsh + ",jzjs(OBD)过程数据已存在", "JZJS过程数据发送");
                        }
                        else
                        {
                            // 上传失败
                            if (this._failed_again_auto)
                            {
                                FileOpreate.SaveLog("流水号：" + jylsh + ",jzjs(OBD)过程数据写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "JZJS过程数据发送");
                                bool sent_success = false;
                                // The same retry rules apply: 500 ms before each resend, and the
                                // loop stops on "1" or the duplicate reply.
                                for (int i = 0; i < this.failed_send_again_times; i++)
                                {
                                    System.Threading.Thread.Sleep(500);
                                    InterfaceUpload.writeOBDProcess(jzjs.ht_process_data_obd, out success_jzjsobd, out remark_jzjsobd);

                                    if (success_jzjsobd == "1" || remark_jzjsobd == "该表数据不允许重复上传,不能写入")
                                    {
                                        sent_success = true;
                                        break;
                                    }
                                }

                                if (!sent_success)
                                {
                                    FileOpreate.SaveLog("重发流水号：" + jylsh + ",jzjs(OBD)过程数据写入平台失败，原因：" + remark_jzjsobd, "JZJS过程数据发送");
                                    return false;
                                }
                                else
                                {
                                    // After a successful resend the method goes on to the JZJS
                                    // upload.
                                    FileOpreate.SaveLog("重发流水号：" + jylsh + ",jzjs(OBD)过程数据写入平台成功", "JZJS过程数据发送");
                                }
                            }
                            else
                            {
                                FileOpreate.SaveLog("流水号：" + jylsh + ",jzjs(OBD)过程数据写入平台失败（不允许重发），原因：" + remark_jzjsobd, "JZJS过程数据发送");
                                return false;
                            }
                        }
                    }
                    #endregion //////////////////////////////////////////////JZJS_OBD过程数据上传

                    // Reached only if the OBD step succeeded, found existing data, or was skipped.
                    InterfaceUpload.writeJZJSProcess(jzjs.ht_process_data, out success, out remark);

                    // Exact "1" returns true without retries.
                    if (success == "1")
                    {
                        // 上传成功 
                        FileOpreate.SaveLog("流水号：" + jylsh + ",jzjs过程数据已上传", "JZJS过程数据发送");
                        return true;
                    }
                    else if (remark == "该表数据不允许重复上传,不能写入")
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",jzjs过程数据已存在", "JZJS过程数据发送");
                        return true;
                    }
                    else
                    {
                        // 上传失败
                        if (this._failed_again_auto)
                        {
                            FileOpreate.SaveLog("流水号：" + jylsh + ",jzjs过程数据写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "JZJS过程数据发送");
                            bool sent_success = false;
                            // Each resend reuses the same jzjs.ht_process_data and overwrites
                            // success and remark with the latest answer.
                            for (int i = 0; i < this.failed_send_again_times; i++)
                            {
                                System.Threading.Thread.Sleep(500);
                                InterfaceUpload.writeJZJSProcess(jzjs.ht_process_data, out success, out remark);

                                if (success == "1" || remark == "该表数据不允许重复上传,不能写入")
                                {
                                    sent_success = true;
                                    break;
                                }
                            }

                            // If every resend failed, remark holds only the last attempt's reason.
                            if (!sent_success)
                            {
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",jzjs过程数据写入平台失败，原因：" + remark, "JZJS过程数据发送");
                                return false;
                            }
                            else
                            {
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",jzjs过程数据写入平台成功", "JZJS过程数据发送");
                                return true;
                            }
                        }
                        else
                        {
                            FileOpreate.SaveLog("流水号：" + jylsh + ",jzjs过程数据写入平台失败（不允许重发），原因：" + remark, "JZJS过程数据发送");
                            return false;
                        }
                    }
                }
                else
                {
                    // Both a null and an empty query result end here, before any upload.
                    FileOpreate.SaveLog("流水号：" + jylsh + "提取jzjs过程结果数据失败", "JZJS过程数据发送");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // This log uses the same category as the normal JZJS log lines, unlike the other
                // methods, which log exceptions under a separate error category.
                FileOpreate.SaveLog("执行JZJS过程数据发送失败，原因：" + ex.Message, "JZJS过程数据发送");
                return false;
            }
        }
        #endregion 更新JZJS过程数据

    }
}

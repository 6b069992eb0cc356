/*
 * Uploads one finished smoke test, for either the ZYJS or the LZ method, to the platform in
 * stages. It also holds the senders that those stages and other result uploads share. Each worker
 * thread gets a DataTable and reads row 0. It compares ZT, the stage the test has reached, with
 * YCLZT, the stage already uploaded, and sends each missing step in a fixed order: project start,
 * three photo commands, process data, result, then stop. Every sender builds one message and calls
 * an InterfaceUpload write method. A reply of success "1" counts as accepted, and when
 * _failed_again_auto is set a refused message is resent with 500 ms pauses. A failed step stores
 * YCLZT "-1" and a remark, and each worker's trace text is saved to the log in its finally block.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
namespace RalbeTro
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Worker for one ZYJS record. obj must be a DataTable whose first row holds JYLSH, JYCS,
        /// ZT, YCLZT, CLHP and HPZL, and also LINEID and JCSJ for the last step. One call sends
        /// every step from the stored YCLZT up to ZT. For example, ZT "53" with YCLZT "2" sends
        /// photos 51, 52 and 53 in turn, then stores YCLZT "53".
        /// </summary>
        private void UploadZYJSData(object obj)
        {
            // The counter is raised before the try, so the decrement in finally always pairs with
            // it, on every early return and after every caught exception.
            Interlocked.Increment(ref this.upload_testdata_num);
            // Each branch appends a trace line here instead of logging on its own. The finally
            // block writes the whole text as one log entry, whichever path the call took.
            string exceptionStr = "";
            try
            {
                try
                {
                    // Copy gives this thread its own table, so later changes the caller makes to
                    // the passed table cannot alter this upload. If obj is not a DataTable, the
                    // cast throws and the outer catch only logs it; no status row is touched.
                    DataTable srcdt = ((DataTable)obj).Copy();
                    // An empty table is only logged. No status row can be updated, because there
                    // is no JYLSH to name it.
                    if (srcdt.Rows.Count <= 0)
                    {
                        exceptionStr += "\r\nZYJS上传线程执行错误：传入数据为空";
                    }
                    else
                    {
                        // A missing column throws from these reads into the outer catch, which
                        // logs the error but does not set YCLZT to "-1".
                        string jylsh = srcdt.Rows[0]["JYLSH"].ToString();
                        string jycs = srcdt.Rows[0]["JYCS"].ToString();
                        string zt = srcdt.Rows[0]["ZT"].ToString();
                        string yclzt = srcdt.Rows[0]["YCLZT"].ToString();
                        string clhp = srcdt.Rows[0]["CLHP"].ToString();
                        string hpzl = srcdt.Rows[0]["HPZL"].ToString();
                        // The trace starts with the key fields, so the saved log names the record
                        // even when a later step fails.
                        exceptionStr += "\r\nZYJS上传线程开始：CLHP:" + clhp + "|HPZL:" + hpzl + "|JYLSH:" + jylsh + "|JYCS:" + jycs + "|ZT:" + zt + "|YCLZT:" + yclzt;
                        try
                        {
                            // Stage "1" means the record is waiting to start. On success the local
                            // yclzt becomes "2". The photo checks below all need ZT to be 51, 52,
                            // 53 or 6, so with ZT "1" none of them run, and the call ends by
                            // storing YCLZT "2".
                            if (zt == "1")
                            {
                                string RtnMessage = "";
                                // UpdateProjectStart already retries inside itself. A false here
                                // means the waiting-car lookup failed, every attempt was refused,
                                // or an exception was caught there.
                                if (this.UpdateProjectStart(srcdt.Rows[0], out RtnMessage))
                                {
                                    yclzt = "2";
                                    // A failed ZT write is only logged. The call still goes on
                                    // with yclzt "2" and stores it at the end.
                                    if (!this.carinfodb.UpdateCarTestStatusZT("2", jylsh, jycs, RtnMessage))
                                    {
                                        exceptionStr += "\r\nZYJS上传线程执行过程：更新允许开始状态失败";
                                    }
                                    else
                                    {
                                        exceptionStr += "\r\nZYJS上传线程执行过程：项目开始发送成功";
                                    }
                                }
                                else
                                {
                                    // A refused start stores ZT "3" with the platform's message
                                    // and YCLZT "-1", clears the waiting-car cache for this
                                    // record, and returns before any later step.
                                    this.carinfodb.UpdateCarTestStatusZT("3", jylsh, jycs, RtnMessage);
                                    this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    this.ClearWaitCarCache(false, jylsh, jycs);
                                    this.UpdateStatus(jylsh, jycs, "备注", "项目开始发送失败");
                                    exceptionStr = exceptionStr + "\r\nZYJS上传线程执行过程：不允许开始，原因：" + RtnMessage;
                                    return;
                                }
                            }
                            // Each photo step runs only when the step before it is already
                            // uploaded (yclzt) and the test has reached this step (zt). Because
                            // yclzt is updated in place, the checks cascade, so one call can
                            // advance 2 → 51 → 52 → 53 and, with ZT "6", go on into the final
                            // stage.
                            if ((zt == "51" || zt == "52" || zt == "53" || zt == "6") && yclzt == "2")
                            {
                                // Photo number "51" names the first capture for this method.
                                // UpdateCapturePicture does its own resending before it returns
                                // false.
                                if (this.UpdateCapturePicture(srcdt.Rows[0], "51"))
                                {
                                    yclzt = "51";
                                    exceptionStr += "\r\nZYJS上传线程执行过程：照片51发送成功";
                                }
                                else
                                {
                                    // A failed step stores YCLZT "-1" and returns at once. Any
                                    // stage the local yclzt reached earlier in this call is not
                                    // stored, because the write near the end is skipped.
                                    this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    this.UpdateStatus(jylsh, jycs, "备注", "不透光烟度法第一次踩油门照片发送失败");
                                    exceptionStr += "\r\nZYJS上传线程执行过程：照片51发送失败";
                                    return;
                                }
                            }
                            // This runs either in the same call right after photo 51, or on a
                            // later call when YCLZT "51" is already stored and ZT has moved on.
                            if ((zt == "52" || zt == "53" || zt == "6") && yclzt == "51")
                            {
                                if (this.UpdateCapturePicture(srcdt.Rows[0], "52"))
                                {
                                    yclzt = "52";
                                    exceptionStr += "\r\nZYJS上传线程执行过程：照片52发送成功";
                                }
                                else
                                {
                                    this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    this.UpdateStatus(jylsh, jycs, "备注", "不透光烟度法第二次踩油门照片发送失败");
                                    exceptionStr += "\r\nZYJS上传线程执行过程：照片52发送失败";
                                    return;
                                }
                            }
                            // The third photo is the last step before the final stage. Once it
                            // succeeds, yclzt "53" opens the final stage when ZT is already "6".
                            if ((zt == "53" || zt == "6") && yclzt == "52")
                            {
                                if (this.UpdateCapturePicture(srcdt.Rows[0], "53"))
                                {
                                    yclzt = "53";
                                    exceptionStr += "\r\nZYJS上传线程执行过程：照片53发送成功";
                                }
                                else
                                {
                                    this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    this.UpdateStatus(jylsh, jycs, "备注", "不透光烟度法第三次踩油门照片发送失败");
                                    exceptionStr += "\r\nZYJS上传线程执行过程：照片53发送失败";
                                    return;
                                }
                            }
                            // Final stage. It needs ZT "6" and all three photos sent. Process,
                            // result and stop must go in that order. Each needs the one before it
                            // to succeed, and any failure stores YCLZT "-1" and returns.
                            if (zt == "6" && yclzt == "53")
                            {
                                string[] zs = new string[] { "", "", "", "" };
                                // HPZL is turned into its name through ht_hpzl_name before both
                                // car lookups. An exception from these lookups reaches the inner
                                // catch, which stores YCLZT "-1".
                                bool have_obd = this.carinfodb.checkCarHaveOBD(clhp, this.InterfaceUpload.ht_hpzl_name[hpzl].ToString());
                                // Element 0 of zs is filled here from getCarZS.
                                // UpdateZyjsProcess takes zs by ref and may fill or change
                                // the other elements, and UpdateZyjsResult then reads them.
                                zs[0] = this.carinfodb.getCarZS(clhp, this.InterfaceUpload.ht_hpzl_name[hpzl].ToString());
                                exceptionStr = exceptionStr + "\r\nZYJS上传线程执行过程，确定车辆有无OBD为：" + (have_obd ? "有" : "无");
                                // have_obd and zs come from the lookups just above. A false return
                                // sends nothing more for this record in this call.
                                if (this.UpdateZyjsProcess(jylsh, jycs, have_obd, ref zs))
                                {
                                    exceptionStr += "\r\nZYJS上传线程执行过程：过程数据发送成功";
                                    string test_result = "";
                                    // The result call returns the overall verdict in test_result.
                                    // The stop signal forwards that verdict, so the stop can only be
                                    // sent after the result succeeds.
                                    if (this.UpdateZyjsResult(jylsh, jycs, zs, out test_result))
                                    {
                                        exceptionStr += "\r\nZYJS上传线程执行过程：结果数据发送成功";
                                        // The verdict the result upload returned is passed
                                        // straight into the stop message.
                                        if (this.UpdateProjectStop(srcdt.Rows[0], test_result))
                                        {
                                            // The stage is set to "6" only after the stop is
                                            // accepted. The status row is then deleted.
                                            yclzt = "6";
                                            this.UpdateStatus(jylsh, jycs, "备注", "联网上传完毕");
                                            // LINEID and JCSJ are read only on this success path,
                                            // so the row must carry them by the time the stop is
                                            // sent. The grid row is tagged "ZYJS".
                                            this.DgvAddRow(srcdt.Rows[0]["LINEID"].ToString(), jylsh, clhp, hpzl, jycs, srcdt.Rows[0]["JCSJ"].ToString(), "ZYJS");
                                            this.carinfodb.DeleteCarTestStatus(jylsh, jycs);
                                            // The status row and the wait-list entry are deleted
                                            // only after the stop is accepted, so every earlier
                                            // failure leaves the record in place to be tried
                                            // again.
                                            this.carinfodb.deleteCarInWaitlist(jylsh, jycs);
                                            exceptionStr += "\r\nZYJS上传线程执行过程：项目结束发送成功，所有数据上传完毕";
                                            // The remark 联网上传完毕 is kept, so the UI tick drops the row from the upload grid.
                                            return;
                                        }
                                        else
                                        {
                                            this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                            this.UpdateStatus(jylsh, jycs, "备注", "项目结束发送失败");
                                            exceptionStr += "\r\nZYJS上传线程执行过程：检测结束上传失败";
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                        this.UpdateStatus(jylsh, jycs, "备注", "不透光烟度法结果数据发送失败");
                                        exceptionStr += "\r\nZYJS上传线程执行过程：结果数据上传失败";
                                        return;
                                    }
                                }
                                else
                                {
                                    this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    this.UpdateStatus(jylsh, jycs, "备注", "不透光烟度法过程数据发送失败");
                                    exceptionStr += "\r\nZYJS上传线程执行过程：过程数据上传失败";
                                    return;
                                }
                            }
                            // This is reached when no step failed and the final stage was not
                            // entered. It stores the stage reached, for example "53" after the
                            // third photo, and shows 状态：53数据上传完. The next call resumes from that
                            // stage.
                            this.carinfodb.UpdateCarTestStatusYCLZT(yclzt, jylsh, jycs);
                            this.UpdateStatus(jylsh, jycs, "备注", "状态：" + yclzt + "数据上传完");
                        }
                        catch (Exception ex)
                        {
                            // An unexpected exception from any step stores YCLZT "-1" like a
                            // refused step, but, unlike those, sets no remark.
                            this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            exceptionStr = exceptionStr + "\r\nZYJS上传线程数据上传出错：" + ex.Message;
                        }
                    }
                }
                catch (Exception ex2)
                {
                    // The outer catch covers the cast, the copy and the column reads. No status is
                    // written here, because jylsh may not be known yet.
                    exceptionStr = exceptionStr + "\r\nZYJS上传线程运行错误原因：" + ex2.Message;
                }
            }
            finally
            {
                // This runs on every path, including the returns inside the nested try, so the
                // counter and the log stay in step.
                Interlocked.Decrement(ref this.upload_testdata_num);
                FileOpreate.SaveLog(exceptionStr, "ZYJS上传线程运行日志", 1);
            }
        }
        /// <summary>
        /// This follows the same stage chain as UploadZYJSData. The photo numbers sent are 91–93,
        /// while YCLZT still records the stages as 51–53. The process data (UpdateLzProcess) goes
        /// before the result (UpdateLzResult).
        /// </summary>
        private void UploadLZData(object obj)
        {
            // The counter pairing and the trace handling work as in the ZYJS worker.
            Interlocked.Increment(ref this.upload_testdata_num);
            string exceptionStr = "";
            try
            {
                try
                {
                    // The table is copied so the caller's table can change while this upload runs.
                    // Only row 0 is used.
                    DataTable srcdt = ((DataTable)obj).Copy();
                    if (srcdt.Rows.Count <= 0)
                    {
                        exceptionStr += "\r\nLZ上传线程执行错误：传入数据为空";
                    }
                    else
                    {
                        string jylsh = srcdt.Rows[0]["JYLSH"].ToString();
                        string jycs = srcdt.Rows[0]["JYCS"].ToString();
                        string zt = srcdt.Rows[0]["ZT"].ToString();
                        string yclzt = srcdt.Rows[0]["YCLZT"].ToString();
                        string clhp = srcdt.Rows[0]["CLHP"].ToString();
                        string hpzl = srcdt.Rows[0]["HPZL"].ToString();
                        exceptionStr += "\r\nLZ上传线程开始：CLHP:" + clhp + "|HPZL:" + hpzl + "|JYLSH:" + jylsh + "|JYCS:" + jycs + "|ZT:" + zt + "|YCLZT:" + yclzt;
                        try
                        {
                            // Start handling matches the ZYJS worker. A success leaves yclzt "2",
                            // which is stored at the end when ZT is "1".
                            if (zt == "1")
                            {
                                string RtnMessage = "";
                                if (this.UpdateProjectStart(srcdt.Rows[0], out RtnMessage))
                                {
                                    yclzt = "2";
                                    if (!this.carinfodb.UpdateCarTestStatusZT("2", jylsh, jycs, RtnMessage))
                                    {
                                        exceptionStr += "\r\nLZ上传线程执行过程：更新允许开始状态失败";
                                    }
                                    else
                                    {
                                        exceptionStr += "\r\nLZ上传线程执行过程：项目开始发送成功";
                                    }
                                }
                                else
                                {
                                    // Unlike the ZYJS worker, a refused start here stores ZT "3"
                                    // and YCLZT "-1" but does not clear the waiting-car cache.
                                    this.carinfodb.UpdateCarTestStatusZT("3", jylsh, jycs, RtnMessage);
                                    this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    this.UpdateStatus(jylsh, jycs, "备注", "项目开始发送失败");
                                    exceptionStr = exceptionStr + "\r\nLZ上传线程执行过程：不允许开始，原因：" + RtnMessage;
                                    return;
                                }
                            }
                            // yclzt still moves through 51, 52 and 53 even though other photo
                            // numbers are sent. A record stored part way through therefore resumes
                            // through the same checks as in the ZYJS worker.
                            if ((zt == "51" || zt == "52" || zt == "53" || zt == "6") && yclzt == "2")
                            {
                                if (this.UpdateCapturePicture(srcdt.Rows[0], "91"))
                                {
                                    yclzt = "51";
                                    exceptionStr += "\r\nLZ上传线程执行过程：照片91发送成功";
                                }
                                else
                                {
                                    // Each failed photo stores YCLZT "-1" and sets a remark naming
                                    // which of the three captures failed, then returns.
                                    this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    this.UpdateStatus(jylsh, jycs, "备注", "滤纸烟度法（农）第一次踩油门照片发送失败");
                                    exceptionStr += "\r\nLZ上传线程执行过程：照片91发送失败";
                                    return;
                                }
                            }
                            if ((zt == "52" || zt == "53" || zt == "6") && yclzt == "51")
                            {
                                if (this.UpdateCapturePicture(srcdt.Rows[0], "92"))
                                {
                                    yclzt = "52";
                                    exceptionStr += "\r\nLZ上传线程执行过程：照片92发送成功";
                                }
                                else
                                {
                                    this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    this.UpdateStatus(jylsh, jycs, "备注", "滤纸烟度法（农）第二次踩油门照片发送失败");
                                    exceptionStr += "\r\nLZ上传线程执行过程：照片92发送失败";
                                    return;
                                }
                            }
                            // The third capture here is photo "93". Success leaves yclzt "53",
                            // which the final stage needs.
                            if ((zt == "53" || zt == "6") && yclzt == "52")
                            {
                                if (this.UpdateCapturePicture(srcdt.Rows[0], "93"))
                                {
                                    yclzt = "53";
                                    exceptionStr += "\r\nLZ上传线程执行过程：照片93发送成功";
                                }
                                else
                                {
                                    this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    this.UpdateStatus(jylsh, jycs, "备注", "滤纸烟度法（农）第三次踩油门照片发送失败");
                                    exceptionStr += "\r\nLZ上传线程执行过程：照片93发送失败";
                                    return;
                                }
                            }
                            // The final stage here uses if/else instead of early returns. The else
                            // at the end keeps the stage write out of this branch, so after a
                            // failure only the "-1" set in the failing branch is stored.
                            if (zt == "6" && yclzt == "53")
                            {
                                string test_result = "";
                                // UpdateLzProcess gets only the record keys, with no OBD flag or
                                // ZS values, unlike the ZYJS process step.
                                if (!this.UpdateLzProcess(jylsh, jycs))
                                {
                                    this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    this.UpdateStatus(jylsh, jycs, "备注", "滤纸烟度法（农）过程数据发送失败");
                                    exceptionStr += "\r\nLZ上传线程执行过程：过程数据上传失败";
                                }
                                else if (this.UpdateLzResult(jylsh, jycs, out test_result))
                                {
                                    exceptionStr += "\r\nLZ上传线程执行过程：结果数据发送成功";
                                    if (this.UpdateProjectStop(srcdt.Rows[0], test_result))
                                    {
                                        // On success, the status row and wait-list entry are
                                        // deleted and the waiting-car cache is cleared before the
                                        // remark and grid row are set. No YCLZT is written,
                                        // because the status row is already deleted.
                                        this.carinfodb.DeleteCarTestStatus(jylsh, jycs);
                                        this.carinfodb.deleteCarInWaitlist(jylsh, jycs);
                                        this.ClearWaitCarCache(false, jylsh, jycs);
                                        this.UpdateStatus(jylsh, jycs, "备注", "联网上传完毕");
                                        // The grid row is tagged "LZ". LINEID and JCSJ are read
                                        // only here.
                                        this.DgvAddRow(srcdt.Rows[0]["LINEID"].ToString(), jylsh, clhp, hpzl, jycs, srcdt.Rows[0]["JCSJ"].ToString(), "LZ");
                                        exceptionStr += "\r\nLZ上传线程执行过程：项目结束发送成功，所有数据上传完毕";
                                    }
                                    else
                                    {
                                        // A refused stop leaves the status row with YCLZT "-1"
                                        // after the result has already been accepted.
                                        this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                        this.UpdateStatus(jylsh, jycs, "备注", "项目结束发送失败");
                                        exceptionStr += "\r\nLZ上传线程执行过程：检测结束上传失败";
                                    }
                                }
                                else
                                {
                                    this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    this.UpdateStatus(jylsh, jycs, "备注", "滤纸烟度法（农）结果数据发送失败");
                                    exceptionStr += "\r\nLZ上传线程执行过程：结果数据上传失败";
                                }
                            }
                            else
                            {
                                // This is reached for any combination that does not enter the
                                // final stage. The stage reached in this call is stored so the
                                // next call resumes from it.
                                this.carinfodb.UpdateCarTestStatusYCLZT(yclzt, jylsh, jycs);
                                this.UpdateStatus(jylsh, jycs, "备注", "状态：" + yclzt + "数据上传完");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions from any step store YCLZT "-1" without a remark, as in
                            // the ZYJS worker.
                            this.carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            exceptionStr = exceptionStr + "\r\nLZ上传线程数据上传出错：" + ex.Message;
                        }
                    }
                }
                catch (Exception ex2)
                {
                    exceptionStr = exceptionStr + "\r\nLZ上传线程运行错误原因：" + ex2.Message;
                }
            }
            finally
            {
                Interlocked.Decrement(ref this.upload_testdata_num);
                FileOpreate.SaveLog(exceptionStr, "LZ上传线程运行日志", 1);
            }
        }
        /// <summary>
        /// Sends the start command for one status row. It first finds the waiting-car record to get
        /// its XSLC, then builds ProjectStart from the row, that XSLC, the current time and "V1.0".
        /// It returns true only once a reply carries success "1". error_info holds the platform's
        /// last message, and the workers store it with ZT.
        /// </summary>
        private bool UpdateProjectStart(DataRow TestStatus, out string error_info)
        {
            // error_info is set first, so every return path hands the caller a string, "" when
            // nothing was sent.
            error_info = "";
            try
            {
                DataRow dr_wait_car = null;
                // Replace removes every "TF_" in the text, so "TF_123" becomes "123". The stripped
                // form is used only for the waiting-car lookup and the logs. ProjectStart gets
                // JYLSH as stored.
                string jylsh = TestStatus["JYLSH"].ToString().Replace("TF_", "");
                string jycs = TestStatus["JYCS"].ToString();
                if (this.carinfodb.getCarWaitInfoByLsh(jylsh, jycs, out dr_wait_car))
                {
                    // The message, with its time stamp, is built once, so every resend below
                    // carries the same start time.
                    ProjectStart projectStart = new ProjectStart(TestStatus["JYLSH"].ToString(), TestStatus["JYCS"].ToString(), TestStatus["JCZBH"].ToString(), TestStatus["LINEID"].ToString(), TestStatus["CLHP"].ToString(), TestStatus["HPZL"].ToString(), TestStatus["YCY"].ToString(), TestStatus["JCCZY"].ToString(), TestStatus["JCFF"].ToString(), dr_wait_car["XSLC"].ToString(), DateTime.Now.ToString(), "V1.0");
                    string success = "";
                    this.InterfaceUpload.writeProjectStart(projectStart, out success, out error_info);
                    // Resending rule shared by every sender in this file: with _failed_again_auto
                    // set, up to failed_send_again_times more attempts, each after a 500 ms sleep.
                    // For example, with 3 allowed and a platform that keeps refusing, there are 4
                    // calls and about 1.5 s of sleeping on this worker thread before false. With 0
                    // or less the loop never runs and the result is false.
                    if (success == "1")
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + "项目已开始", "项目开始", 1);
                        return true;
                    }
                    if (this._failed_again_auto)
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",项目开始发送失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "项目开始", 1);
                        bool sent_success = false;
                        // Each retry overwrites success and error_info, so the failure log reports
                        // only the reason from the last attempt.
                        for (int i = 0; i < this.failed_send_again_times; i++)
                        {
                            Thread.Sleep(500);
                            this.InterfaceUpload.writeProjectStart(projectStart, out success, out error_info);
                            if (success == "1")
                            {
                                sent_success = true;
                                break;
                            }
                        }
                        // After the loop, success and error_info hold the last reply only, so the
                        // log reports the last refusal.
                        if (!sent_success)
                        {
                            FileOpreate.SaveLog("重发流水号：" + jylsh + ",项目开始发送失败，原因：" + error_info, "项目开始", 1);
                            return false;
                        }
                        FileOpreate.SaveLog("重发流水号：" + jylsh + ",项目开始发送成功", "ASM过程数据发送", 1);
                        return true;
                    }
                    else
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",项目开始发送失败（不允许重发），原因：" + error_info, "项目开始", 1);
                        return false;
                    }
                }
                else
                {
                    // Without the waiting-car record there is no XSLC, so nothing is sent. false
                    // comes back with error_info "", and the worker then stores ZT "3" with an
                    // empty message.
                    FileOpreate.SaveLog("流水号：" + jylsh + "获取车辆行驶里程数错误", "项目开始", 1);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // error_info keeps whatever the last write set before the exception, or "" if
                // nothing was sent.
                FileOpreate.SaveLog("执行发送项目开始命令错误原因：" + ex.Message, "项目开始失败", 1);
                return false;
            }
        }
        /// <summary>
        /// Sends the stop command with the verdict from the result upload. Unlike the start, the
        /// message carries JYLSH with "TF_" removed. It returns true on a first success or on any
        /// successful resend.
        /// </summary>
        private bool UpdateProjectStop(DataRow TestStatus, string test_result)
        {
            try
            {
                string jylsh = TestStatus["JYLSH"].ToString().Replace("TF_", "");
                string jycs = TestStatus["JYCS"].ToString();
                // The stop message is built once, so resends carry the same fields.
                ProjectStop projectStop = new ProjectStop(jylsh, jycs, TestStatus["JCZBH"].ToString(), TestStatus["LINEID"].ToString(), TestStatus["CLHP"].ToString(), TestStatus["HPZL"].ToString(), test_result);
                string success;
                string remark;
                this.InterfaceUpload.writeProjectStop(projectStop, out success, out remark);
                // A first-try success skips this block and reaches the shared return true at the
                // end. A successful resend falls through to the same return.
                if (success != "1")
                {
                    if (this._failed_again_auto)
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",项目结束发送失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "项目结束", 1);
                        bool sent_success = false;
                        for (int i = 0; i < this.failed_send_again_times; i++)
                        {
                            Thread.Sleep(500);
                            this.InterfaceUpload.writeProjectStop(projectStop, out success, out remark);
                            if (success == "1")
                            {
                                sent_success = true;
                                break;
                            }
                        }
                        if (!sent_success)
                        {
                            FileOpreate.SaveLog("重发流水号：" + jylsh + ",项目结束发送失败，原因：" + remark, "项目结束", 1);
                            return false;
                        }
                        FileOpreate.SaveLog("重发流水号：" + jylsh + ",项目结束发送成功", "项目结束", 1);
                    }
                    else
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",项目开始发送失败（不允许重发），原因：" + remark, "项目结束", 1);
                        return false;
                    }
                }
                else
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + "项目已结束", "项目结束", 1);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a missing column in the row, becomes false. The worker
                // then stores YCLZT "-1".
                FileOpreate.SaveLog("执行发送项目结束命令错误原因：" + ex.Message, "项目结束失败", 1);
                return false;
            }
        }
        /// <summary>
        /// Asks the platform to take the capture named by photo_num, which is "51"–"53" from the
        /// ZYJS worker and "91"–"93" from the LZ worker. JYLSH goes out with "TF_" removed.
        /// </summary>
        private bool UpdateCapturePicture(DataRow TestStatus, string photo_num)
        {
            try
            {
                string jylsh = TestStatus["JYLSH"].ToString().Replace("TF_", "");
                string jycs = TestStatus["JYCS"].ToString();
                // The time is taken once when the message is built, so resends repeat the first
                // attempt's time stamp.
                CapturePicture capturePicture = new CapturePicture(jylsh, jycs, TestStatus["JCZBH"].ToString(), TestStatus["LINEID"].ToString(), photo_num, DateTime.Now.ToString());
                string success;
                string remark;
                this.InterfaceUpload.writeCapturePicture(capturePicture, out success, out remark);
                // Unlike the other senders, a first-try success writes no log line.
                if (success == "1")
                {
                    return true;
                }
                if (this._failed_again_auto)
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + "|照片：" + photo_num + "写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "照片发送", 1);
                    bool sent_success = false;
                    for (int i = 0; i < this.failed_send_again_times; i++)
                    {
                        Thread.Sleep(500);
                        this.InterfaceUpload.writeCapturePicture(capturePicture, out success, out remark);
                        if (success == "1")
                        {
                            sent_success = true;
                            break;
                        }
                    }
                    // false after the loop means every resend was refused. remark holds the last
                    // refusal.
                    if (!sent_success)
                    {
                        FileOpreate.SaveLog("重发流水号：" + jylsh + "|照片：" + photo_num + "写入平台失败，原因：" + remark, "照片发送", 1);
                        return false;
                    }
                    FileOpreate.SaveLog("重发流水号：" + jylsh + "|照片：" + photo_num + "写入平台成功", "照片发送", 1);
                    return true;
                }
                else
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",拍照指令上传失败（不允许重发），原因：" + remark, "照片发送", 1);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception returns false, and the worker then stores YCLZT "-1" with its
                // photo-specific remark.
                FileOpreate.SaveLog("执行发送拍照命令失败原因：" + ex.Message, "发送拍照出错", 1);
                return false;
            }
        }
        /// <summary>
        /// Uploads the stored VMAS result for one record and returns its ZHPD verdict in
        /// test_result. For two-fuel records it also reads and sends a second result. It uses the
        /// same resend rule as the other senders and returns true only when the platform accepts.
        /// </summary>
        private bool UpdateVmasResult(string jylsh, string jycs, out string test_result)
        {
            test_result = "";
            bool uploaded;
            try
            {
                // Two-fuel is decided from ht_SRL under the key jylsh + jycs. For example, jylsh
                // "TF_123" with jycs "1" uses key "TF_1231". The record counts as two-fuel only if
                // that entry's text contains "SRL", and a missing key gives "", so false.
                bool two_fuel = (FrmMain.ht_SRL.ContainsKey(jylsh + jycs) ? FrmMain.ht_SRL[jylsh + jycs].ToString() : "").Contains("SRL");
                VmasResult vmasResult = null;
                VmasResult vmasResult_tf = null;
                // The main result is read under jylsh with "TF_" removed, and the second one under
                // jylsh as given. If jylsh has no "TF_", both lookups use the same key.
                DataTable testResult = this.carinfodb.getTestResult("VMAS", jylsh.Replace("TF_", ""), jycs);
                if (testResult != null && testResult.Rows.Count > 0)
                {
                    // test_result is filled before anything is sent, so a later failure still
                    // returns false with the verdict already set.
                    test_result = testResult.Rows[0]["ZHPD"].ToString();
                    vmasResult = new VmasResult(testResult.Rows[0]);
                }
                else
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",提取vmas检测汽油部分结果数据失败", "VMAS结果数据发送", 1);
                    return false;
                }
                string success;
                string remark;
                if (two_fuel)
                {
                    // For two-fuel records, a missing second result fails the whole upload, even
                    // though the main result was found.
                    DataTable testResult_tf = this.carinfodb.getTestResult("VMAS", jylsh, jycs);
                    if (testResult_tf != null && testResult_tf.Rows.Count > 0)
                    {
                        vmasResult_tf = new VmasResult(testResult_tf.Rows[0]);
                    }
                    else
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",提取vmas检测气体结果数据失败", "VMAS结果数据发送", 1);
                        return false;
                    }
                }
                // The second result is passed only for two-fuel records. Otherwise null is passed
                // even though vmasResult_tf is already null.
                this.InterfaceUpload.writeVmasResult(vmasResult, out success, out remark, two_fuel ? vmasResult_tf : null);
                if (success == "1")
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",Vmas结果数据已上传", "VMAS结果数据发送", 1);
                    uploaded = true;
                }
                else if (this._failed_again_auto)
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",vmas结果数据写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "VMAS结果数据发送", 1);
                    bool sent_success = false;
                    for (int i = 0; i < this.failed_send_again_times; i++)
                    {
                        Thread.Sleep(500);
                        this.InterfaceUpload.writeVmasResult(vmasResult, out success, out remark, two_fuel ? vmasResult_tf : null);
                        if (success == "1")
                        {
                            sent_success = true;
                            break;
                        }
                    }
                    // uploaded is set on every branch, including the catch, before the single
                    // return at the end.
                    if (!sent_success)
                    {
                        FileOpreate.SaveLog("重发流水号：" + jylsh + ",vmas结果数据写入平台失败，原因：" + remark, "ASM过程数据发送", 1);
                        uploaded = false;
                    }
                    else
                    {
                        FileOpreate.SaveLog("重发流水号：" + jylsh + ",Vmas结果数据写入平台成功", "ASM过程数据发送", 1);
                        uploaded = true;
                    }
                }
                else
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",Vmas结果数据上传失败（不允许重发），原因：" + remark, "VMAS结果数据发送", 1);
                    uploaded = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing ZHPD column or a failing constructor, is
                // logged, and the method returns false.
                FileOpreate.SaveLog("执行VMAS结果数据发送失败，原因：" + ex.Message, "VMAS结果数据发送错误", 1);
                uploaded = false;
            }
            return uploaded;
        }
        /// <summary>
        /// Same flow as the VMAS sender, except that cs5025 and cs2540 also go into ASMResult. For
        /// two-fuel records each holds two values joined by '&amp;'. For example, "a&amp;b" gives a
        /// to the main result and b to the second. Without an '&amp;', index [1] throws, the catch
        /// logs it, and the method returns false.
        /// </summary>
        private bool UpdateAsmResult(string jylsh, string jycs, string cs5025, string cs2540, out string test_result)
        {
            test_result = "";
            bool uploaded;
            try
            {
                // The two-fuel check uses the same ht_SRL key rule as the VMAS sender.
                bool two_fuel = (FrmMain.ht_SRL.ContainsKey(jylsh + jycs) ? FrmMain.ht_SRL[jylsh + jycs].ToString() : "").Contains("SRL");
                ASMResult asmresult = null;
                ASMResult asmresult_tf = null;
                if (two_fuel)
                {
                    DataTable testResult = this.carinfodb.getTestResult("ASM", jylsh.Replace("TF_", ""), jycs);
                    DataTable testResult_tf = this.carinfodb.getTestResult("ASM", jylsh, jycs);
                    // Both tables must have rows. If either is missing, nothing is sent and
                    // test_result stays "".
                    if (testResult_tf != null && testResult != null && testResult_tf.Rows.Count > 0 && testResult.Rows.Count > 0)
                    {
                        // test_result is taken from the main result only.
                        test_result = testResult.Rows[0]["ZHPD"].ToString();
                        asmresult = new ASMResult(testResult.Rows[0], cs5025.Split(new char[] { '&' })[0], cs2540.Split(new char[] { '&' })[0]);
                        asmresult_tf = new ASMResult(testResult_tf.Rows[0], cs5025.Split(new char[] { '&' })[1], cs2540.Split(new char[] { '&' })[1]);
                    }
                    else
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",提取asm检测汽油、气体结果数据失败", "ASM结果数据发送", 1);
                        return false;
                    }
                }
                else
                {
                    // For a single fuel, cs5025 and cs2540 are passed whole, including any '&'
                    // they contain.
                    DataTable testResult = this.carinfodb.getTestResult("ASM", jylsh.Replace("TF_", ""), jycs);
                    if (testResult != null && testResult.Rows.Count > 0)
                    {
                        test_result = testResult.Rows[0]["ZHPD"].ToString();
                        asmresult = new ASMResult(testResult.Rows[0], cs5025, cs2540);
                    }
                    else
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",提取asm检测汽油部分结果数据失败", "ASM结果数据发送", 1);
                        return false;
                    }
                }
                string success;
                string remark;
                // The second result is passed only for two-fuel records.
                this.InterfaceUpload.writeASMResult(asmresult, out success, out remark, two_fuel ? asmresult_tf : null);
                if (success == "1")
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",asm结果数据已上传", "ASM结果数据发送", 1);
                    uploaded = true;
                }
                else if (this._failed_again_auto)
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",asm结果数据写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "ASM结果数据发送", 1);
                    bool sent_success = false;
                    for (int i = 0; i < this.failed_send_again_times; i++)
                    {
                        Thread.Sleep(500);
                        this.InterfaceUpload.writeASMResult(asmresult, out success, out remark, two_fuel ? asmresult_tf : null);
                        if (success == "1")
                        {
                            sent_success = true;
                            break;
                        }
                    }
                    if (!sent_success)
                    {
                        // After the loop, remark holds the last refusal only.
                        FileOpreate.SaveLog("重发流水号：" + jylsh + ",asm结果数据写入平台失败，原因：" + remark, "ASM过程数据发送", 1);
                        uploaded = false;
                    }
                    else
                    {
                        FileOpreate.SaveLog("重发流水号：" + jylsh + ",asm结果数据写入平台成功", "ASM过程数据发送", 1);
                        uploaded = true;
                    }
                }
                else
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",asm结果数据上传失败（不允许重发），原因：" + remark, "ASM结果数据发送", 1);
                    uploaded = false;
                }
            }
            catch (Exception ex)
            {
                FileOpreate.SaveLog("执行ASM结果数据发送失败，原因：" + ex.Message, "ASM结果数据发送错误", 1);
                uploaded = false;
            }
            return uploaded;
        }
        /// <summary>
        /// Same flow as the VMAS sender. Both SDSResult objects are built with false, and for
        /// two-fuel records the second result is read under jylsh as given.
        /// </summary>
        private bool UpdateSdsResult(string jylsh, string jycs, out string test_result)
        {
            test_result = "";
            bool uploaded;
            try
            {
                bool two_fuel = (FrmMain.ht_SRL.ContainsKey(jylsh + jycs) ? FrmMain.ht_SRL[jylsh + jycs].ToString() : "").Contains("SRL");
                SDSResult sdsresult = null;
                SDSResult sdsresult_tf = null;
                // The main result's key has "TF_" removed. Its ZHPD becomes test_result before the
                // optional second read.
                DataTable testResult = this.carinfodb.getTestResult("SDS", jylsh.Replace("TF_", ""), jycs);
                if (testResult != null && testResult.Rows.Count > 0)
                {
                    test_result = testResult.Rows[0]["ZHPD"].ToString();
                    sdsresult = new SDSResult(testResult.Rows[0], false);
                }
                else
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",提取sds检测汽油部分结果数据失败", "SDS结果数据发送", 1);
                    return false;
                }
                string success;
                string remark;
                if (two_fuel)
                {
                    // A missing second result returns false before anything is sent.
                    DataTable testResult_tf = this.carinfodb.getTestResult("SDS", jylsh, jycs);
                    if (testResult_tf != null && testResult_tf.Rows.Count > 0)
                    {
                        sdsresult_tf = new SDSResult(testResult_tf.Rows[0], false);
                    }
                    else
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",提取sds检测气体结果数据失败", "SDS结果数据发送", 1);
                        return false;
                    }
                }
                // The second result goes only with two-fuel records.
                this.InterfaceUpload.writeSDSResult(sdsresult, out success, out remark, two_fuel ? sdsresult_tf : null);
                if (success == "1")
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",sds结果数据已上传", "SDS结果数据发送", 1);
                    uploaded = true;
                }
                else if (this._failed_again_auto)
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",sds结果数据写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "SDS结果数据发送", 1);
                    bool sent_success = false;
                    for (int i = 0; i < this.failed_send_again_times; i++)
                    {
                        Thread.Sleep(500);
                        this.InterfaceUpload.writeSDSResult(sdsresult, out success, out remark, two_fuel ? sdsresult_tf : null);
                        if (success == "1")
                        {
                            sent_success = true;
                            break;
                        }
                    }
                    // false here means every resend was refused. The last remark is logged.
                    if (!sent_success)
                    {
                        FileOpreate.SaveLog("重发流水号：" + jylsh + ",sds结果数据写入平台失败，原因：" + remark, "SDS过程数据发送", 1);
                        uploaded = false;
                    }
                    else
                    {
                        FileOpreate.SaveLog("重发流水号：" + jylsh + ",sds结果数据写入平台成功", "SDS过程数据发送", 1);
                        uploaded = true;
                    }
                }
                else
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + ",sds结果数据上传失败（不允许重发），原因：" + remark, "SDS结果数据发送", 1);
                    uploaded = false;
                }
            }
            catch (Exception ex)
            {
                FileOpreate.SaveLog("执行SDS结果数据发送失败，原因：" + ex.Message, "SDS结果数据发送错误", 1);
                uploaded = false;
            }
            return uploaded;
        }
        /// <summary>
        /// Uploads the SDS result built with true. It reads under jylsh as given, with no "TF_"
        /// removal and no two-fuel check, and always sends null as the second result. It returns
        /// ZHPD in test_result when the row is found.
        /// </summary>
        private bool UpdateSdsMResult(string jylsh, string jycs, out string test_result)
        {
            test_result = "";
            bool uploaded;
            try
            {
                // No rows, or a null table, means false with test_result "", and nothing is sent.
                DataTable testResult = this.carinfodb.getTestResult("SDS", jylsh, jycs);
                if (testResult != null && testResult.Rows.Count > 0)
                {
                    DataRow dr = testResult.Rows[0];
                    test_result = dr["ZHPD"].ToString();
                    SDSResult sdsresult = new SDSResult(dr, true);
                    string success;
                    string remark;
                    // The same SDSResult object is reused for every resend.
                    this.InterfaceUpload.writeSDSResult(sdsresult, out success, out remark, null);
                    if (success == "1")
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",sdsm结果数据已上传", "SDSM结果数据发送", 1);
                        uploaded = true;
                    }
                    else if (this._failed_again_auto)
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",sdsm结果数据写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "SDSM结果数据发送", 1);
                        bool sent_success = false;
                        for (int i = 0; i < this.failed_send_again_times; i++)
                        {
                            Thread.Sleep(500);
                            this.InterfaceUpload.writeSDSResult(sdsresult, out success, out remark, null);
                            if (success == "1")
                            {
                                sent_success = true;
                                break;
                            }
                        }
                        if (!sent_success)
                        {
                            FileOpreate.SaveLog("重发流水号：" + jylsh + ",sdsm结果数据写入平台失败，原因：" + remark, "SDSM过程数据发送", 1);
                            uploaded = false;
                        }
                        else
                        {
                            FileOpreate.SaveLog("重发流水号：" + jylsh + ",sdsm结果数据写入平台成功", "SDSM过程数据发送", 1);
                            uploaded = true;
                        }
                    }
                    else
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",sdsm结果数据上传失败（不允许重发），原因：" + remark, "SDSM结果数据发送", 1);
                        uploaded = false;
                    }
                }
                else
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + "提取sds检测结果数据失败", "SDS结果数据发送", 1);
                    uploaded = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged under the SDS category and the method returns false.
                FileOpreate.SaveLog("执行SDS结果数据发送失败，原因：" + ex.Message, "SDS结果数据发送错误", 1);
                uploaded = false;
            }
            return uploaded;
        }
        /// <summary>
        /// Uploads the JZJS result for one record and returns its ZHPD in test_result. It reads
        /// under jylsh as given and sends a single result, because writeJZJSResult takes no second
        /// one.
        /// </summary>
        private bool UpdateJzjsResult(string jylsh, string jycs, out string test_result)
        {
            test_result = "";
            bool uploaded;
            try
            {
                // An empty or null table means false with test_result "", and no message is sent.
                DataTable testResult = this.carinfodb.getTestResult("JZJS", jylsh, jycs);
                if (testResult != null && testResult.Rows.Count > 0)
                {
                    DataRow dr = testResult.Rows[0];
                    // The verdict is set before the upload, so a refused upload still returns it
                    // alongside false.
                    test_result = dr["ZHPD"].ToString();
                    JZJSResult jzjsresult = new JZJSResult(dr);
                    string success;
                    string remark;
                    this.InterfaceUpload.writeJZJSResult(jzjsresult, out success, out remark);
                    if (success == "1")
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",jzjs结果数据已上传", "JZJS结果数据发送", 1);
                        uploaded = true;
                    }
                    else if (this._failed_again_auto)
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",jzjs结果数据写入平台失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "JZJS结果数据发送", 1);
                        bool sent_success = false;
                        // As in the other senders, each retry overwrites success and remark, so only
                        // the last reply decides the result and appears in the log.
                        for (int i = 0; i < this.failed_send_again_times; i++)
                        {
                            Thread.Sleep(500);
                            this.InterfaceUpload.writeJZJSResult(jzjsresult, out success, out remark);
                            if (success == "1")
                            {
                                sent_success = true;
                                break;
                            }
                        }
                        if (!sent_success)
                        {
                            FileOpreate.SaveLog("重发流水号：" + jylsh + ",jzjs结果数据写入平台失败，原因：" + remark, "JZJS过程数据发送", 1);
                            uploaded = false;
                        }
                        else
                        {
                            FileOpreate.SaveLog("重发流水号：" + jylsh + ",jzjs结果数据写入平台成功", "JZJS过程数据发送", 1);
                            uploaded = true;
                        }
                    }
                    else
                    {
                        // With resending turned off, the first refusal's remark is logged and
                        // false is returned.
                        FileOpreate.SaveLog("流水号：" + jylsh + ",jzjs结果数据上传失败（不允许重发），原因：" + remark, "JZJS结果数据发送", 1);
                        uploaded = false;
                    }
                }
                else
                {
                    FileOpreate.SaveLog("流水号：" + jylsh + "提取jzjs检测结果数据失败", "JZJS结果数据发送", 1);
                    uploaded = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the JZJSResult constructor, is logged, and the
                // method returns false.
                FileOpreate.SaveLog("执行JZJS结果数据发送失败，原因：" + ex.Message, "JZJS结果数据发送错误", 1);
                uploaded = false;
            }
            return uploaded;
        }
    }
}

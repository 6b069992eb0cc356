/*
 * Uploads vehicle test process data and equipment calibration or self-check records to the
 * platform through InterfaceUpload, and logs each outcome with FileOpreate.SaveLog. The two
 * process methods load the first ZYJS_DATASECONDS row for a serial number and test count, wrap it
 * in ZYJSProcess or LZProcess, and return true or false to their caller. The seven calibration
 * methods each take one object holding a DataRow and upload it. They report the result through
 * UpdateStatus, count successes in the shared bdzj_ysc_num and reset the record status to -1 on
 * failure. Every path reads _failed_again_auto and failed_send_again_times, which decide whether a
 * failed write is repeated and how many times.
 */
using System;
using System.Data;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace RalbeTro
{
    public partial class FrmMain : Form
    {
        #region 过程数据上传方法
        // ZYJS 过程数据上传
        bool UpdateZyjsProcess(string jylsh,string jycs, bool have_obd,ref string[] zs)
        {
            // Returns true only when the main ZYJS write is accepted or answered with the
            // duplicate-write message, on the first call or during retries. An empty query result,
            // a failed OBD step or any exception returns false.
            try
            {
                // The row is looked up by jylsh and jycs. Only Rows[0] is used below, so any
                // further matching rows are ignored.
                DataTable processTable = carinfodb.getProcessData("ZYJS_DATASECONDS", jylsh, jycs);
                if(processTable !=null && processTable.Rows.Count>0)
                {
                    // ZYJSProcess is built from that single row and supplies both the zs values
                    // and the data sent to the platform.
                    ZYJSProcess zyjsProcess = new ZYJSProcess(processTable.Rows[0]);
                    // zs[1] to zs[3] are copied out before any upload, so the caller receives them
                    // even when the upload later fails. zs[0] keeps whatever the caller passed. A
                    // null array or one shorter than four elements throws, lands in the catch and
                    // returns false.
                    zs[1] = zyjsProcess.zs[1];
                    zs[2] = zyjsProcess.zs[2];
                    zs[3] = zyjsProcess.zs[3];
                    
                    // upload_flag "1" marks an accepted write; upload_informatino carries the
                    // message returned with it, which is compared against the duplicate-write text
                    // below.
                    string upload_flag;
                    string upload_informatino;

                    // OBD data is sent only when both the global IsUploadObdData switch and
                    // have_obd are true. With bool operands the single & gives the same result as
                    // &&. When this is skipped, only the main ZYJS data is sent.
                    if (FileOpreate.IsUploadObdData&have_obd)
                    {
                        string obd_upload_flag;
                        string obd_upload_informatino;
                        // OBD data goes first. A final OBD failure returns false before
                        // writeZYJSProcess is ever called, so the main data is not sent for that
                        // test.
                        InterfaceUpload.writeOBDProcess(zyjsProcess.ht_process_data_obd, out obd_upload_flag, out obd_upload_informatino, null);
                        if (obd_upload_flag == "1")
                        {
                            FileOpreate.SaveLog("流水号：" + jylsh + ",zyjs(OBD)过程数据已上传", "ZYJS过程数据发送", 1);
                        }
                        else if(obd_upload_informatino== "该表数据不允许重复上传,不能写入")
                        {
                            // The duplicate-write reply is logged as already present and, like
                            // flag "1", lets the method go on to the main upload.
                            FileOpreate.SaveLog("流水号：" + jylsh + ",zyjs(OBD)过程数据已存在", "ZYJS过程数据发送", 1);
                        }
                        else
                        {
                            // Retries happen only when _failed_again_auto is set. Otherwise the
                            // first failed OBD write ends the method with false.
                            if(_failed_again_auto)
                            {
                                FileOpreate.SaveLog("流水号：" + jylsh + ",zyjs(OBD)过程数据写入平台失败，开始重新发送，允许重发次数：" + failed_send_again_times.ToString(), "ZYJS过程数据发送", 1);
                                bool success = false;
                                // Example: with failed_send_again_times at 3, writeOBDProcess runs
                                // at most four times in total, with a 500 ms sleep before each
                                // retry. That blocks the calling thread for about 1.5 s in the
                                // worst case. A value of 0 or less skips the loop and fails at
                                // once.
                                for (int i = 0; i < failed_send_again_times; i++) // 只要中间成功1次 则认为上传成功
                                {
                                    System.Threading.Thread.Sleep(500);
                                    InterfaceUpload.writeOBDProcess(zyjsProcess.ht_process_data_obd, out obd_upload_flag, out obd_upload_informatino, null);
                                    // Inside the retry loop flag "1" or the duplicate-write
                                    // message counts as success, as on the first call.
                                    if (obd_upload_flag == "1" || obd_upload_informatino == "该表数据不允许重复上传,不能写入")
                                    {
                                        success = true;
                                        break;
                                    }
                                }
                                // After the loop, obd_upload_informatino holds the message from
                                // the last attempt, and that is the reason written to the log.
                                if(!success)
                                {
                                    FileOpreate.SaveLog("重发流水号：" + jylsh + ",zyjs(OBD)过程数据写入平台失败，原因：" + obd_upload_informatino, "ZYJS过程数据发送", 1);
                                    return false;
                                }
                                else
                                {
                                    // A successful OBD retry does not return; control falls
                                    // through to the main ZYJS upload.
                                    FileOpreate.SaveLog("重发流水号：" + jylsh + ",zyjs(OBD)过程数据写入平台成功", "ZYJS过程数据发送", 1);
                                }
                            }
                            else
                            {
                                FileOpreate.SaveLog("流水号：" + jylsh + ",zyjs(OBD)过程数据写入平台失败（不允许重发），原因：" + obd_upload_informatino, "ZYJS过程数据发送", 1);
                                return false;
                            }
                        }
                    }

                    // The main write runs only after the OBD step passed or was skipped. Every
                    // branch from here on returns.
                    InterfaceUpload.writeZYJSProcess(zyjsProcess.ht_process_data, out upload_flag, out upload_informatino);
                    if (upload_flag == "1")
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",zyjs过程数据已上传", "ZYJS过程数据发送", 1);
                        return true;
                    }
                    else if (upload_informatino == "该表数据不允许重复上传,不能写入")
                    {
                        // A duplicate-write reply counts as success here too, so running the
                        // upload again for a test that is already stored still returns true.
                        FileOpreate.SaveLog("流水号：" + jylsh + ",zyjs过程数据已存在", "ZYJS过程数据发送", 1);
                        return true;
                    }
                    else
                    {
                        if(_failed_again_auto)
                        {
                            FileOpreate.SaveLog("流水号：" + jylsh + ",zyjs过程数据写入平台失败，开始重新发送，允许重发次数：" + failed_send_again_times.ToString(), "ZYJS过程数据发送", 1);
                            bool success = false;
                            // Same retry rule as the OBD block: each extra attempt waits 500 ms,
                            // and either flag "1" or the duplicate-write message ends the loop as
                            // a success.
                            for (int i = 0; i < failed_send_again_times; i++) // 只要中间成功1次 则认为上传成功
                            {
                                System.Threading.Thread.Sleep(500);
                                InterfaceUpload.writeZYJSProcess(zyjsProcess.ht_process_data, out upload_flag, out upload_informatino);
                                if (upload_flag == "1" || upload_informatino == "该表数据不允许重复上传,不能写入")
                                {
                                    success = true;
                                    break;    
                                }
                            }
                            if(!success)
                            {
                                // The reported reason is the message from the last retry, not from
                                // the first failure.
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",zyjs过程数据写入平台失败，原因：" + upload_informatino, "ZYJS过程数据发送", 1);
                                return false;
                            }
                            else
                            {
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",zyjs过程数据写入平台成功", "ZYJS过程数据发送", 1);
                                return true;
                            }
                        }
                        else
                        {
                            FileOpreate.SaveLog("流水号：" + jylsh + ",zyjs过程数据写入平台失败（不允许重发），原因：" + upload_informatino, "ZYJS过程数据发送", 1);
                            return false;
                        }
                    }
                }
                else
                {
                    // A null table or zero rows ends here with false, and no upload is attempted.
                    FileOpreate.SaveLog("流水号：" + jylsh + "提取zyjs过程结果数据失败", "ZYJS过程数据发送", 1);
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any exception from the query, the constructors or the upload calls is reduced to
                // its Message in the log and a false result.
                FileOpreate.SaveLog("执行ZYJS过程数据发送失败，原因：" + e.Message, "ZYJS过程数据发送", 1);
                return false;
            }     
        }

        bool UpdateLzProcess(string jylsh,string jycs)
        {
            // Single-step variant with no OBD part. It returns true when writeLZProcess is
            // accepted or reports a duplicate, and false otherwise, after the optional retries.
            try
            {
                // Reads the same ZYJS_DATASECONDS table and first row as UpdateZyjsProcess, here
                // built into an LZProcess.
                DataTable processTable = carinfodb.getProcessData("ZYJS_DATASECONDS", jylsh, jycs);
                if (processTable != null && processTable.Rows.Count > 0)
                {
                    LZProcess lzProcess = new LZProcess(processTable.Rows[0]);
                    string upload_flag;
                    string upload_informatino;
                    InterfaceUpload.writeLZProcess(lzProcess.ht_process_data, out upload_flag, out upload_informatino);
                    if (upload_flag == "1")
                    {
                        FileOpreate.SaveLog("流水号：" + jylsh + ",lz过程数据已上传", "LZ过程数据发送", 1); 
                        return true;
                    }
                    else if(upload_informatino == "该表数据不允许重复上传,不能写入")
                    {
                        // A duplicate-write reply is accepted as success, so repeated calls for
                        // one test stay true.
                        FileOpreate.SaveLog("流水号：" + jylsh + ",lz过程数据已存在", "LZ过程数据发送", 1);
                        return true;
                    }
                    else
                    {
                        if(_failed_again_auto)
                        {
                            FileOpreate.SaveLog("流水号：" + jylsh + ",lz过程数据写入平台失败，开始重新发送，允许重发次数：" + failed_send_again_times.ToString(), "LZ过程数据发送", 1);
                            bool success = false;
                            // 重发N次
                            for (int i = 0; i < failed_send_again_times; i++) // 只要中间成功1次 则认为上传成功
                            {
                                // Each retry waits 500 ms first. With failed_send_again_times at
                                // 2, the worst case is three calls and about one second of
                                // blocking.
                                System.Threading.Thread.Sleep(500);
                                InterfaceUpload.writeLZProcess(lzProcess.ht_process_data, out upload_flag, out upload_informatino);
                                if (upload_flag == "1" || upload_informatino == "该表数据不允许重复上传,不能写入")
                                {
                                    success = true;
                                    break;
                                }
                            }

                            // The loop exits at the first success, so success stays false only
                            // when every retry failed or no retry ran at all.
                            if(!success)
                            {
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",lz过程数据写入平台失败，原因：" + upload_informatino, "LZ过程数据发送", 1);
                                return false;
                            }
                            else
                            {
                                FileOpreate.SaveLog("重发流水号：" + jylsh + ",lz过程数据写入平台成功", "LZ过程数据发送", 1);
                                return true;
                            }
                            
                        }
                        else
                        {
                            FileOpreate.SaveLog("流水号：" + jylsh + ",lz过程数据写入平台失败（不允许重发），原因：" + upload_informatino, "LZ过程数据发送", 1);
                            return false;
                        }
                    }
                }
                else
                {
                    // A null or empty query result returns false without contacting the platform.
                    FileOpreate.SaveLog("流水号：" + jylsh + "提取lz过程结果数据失败", "LZ过程数据发送", 1);
                    return false;
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged with their Message only and turned into false.
                FileOpreate.SaveLog("执行LZ过程数据发送失败，原因：" + e.Message, "LZ过程数据发送", 1);
                return false;
            }    
        }
        #endregion
        
        #region 设备校准数据上传线程方法

        // 速度标定
        void UpdateSpeedBD(object BDData)
        {
            // log collects each step as CRLF-prefixed text and is written once in finally, so each
            // run makes exactly one SaveLog call, even when an exception is thrown.
            string log = "";
            try
            {
                // The single object parameter gives the method the shape a
                // ParameterizedThreadStart needs. A non-DataRow argument throws
                // InvalidCastException, and a null one fails at bdrow.Table with a
                // NullReferenceException; both are caught below.
                DataRow bdrow = (DataRow)BDData;
                // Clone copies the columns but no rows, and ImportRow then copies this one row
                // into the new table. Every later read uses BDTable.Rows[0] of this private copy
                // rather than the caller's table.
                DataTable BDTable = bdrow.Table.Clone();
                BDTable.ImportRow(bdrow);
                // The count check covers the case where ImportRow added no row; that path only
                // writes a log line.
                if (BDTable.Rows.Count > 0)
                {
                    // JCGWH supplies the line id passed to UpdateStatus. SBBH is read later for
                    // log text, and ID for the status reset.
                    string lineid = BDTable.Rows[0]["JCGWH"].ToString();
                    SpeedBD speedBD = new SpeedBD(BDTable.Rows[0]);
                    log = log + "\r\n速度标定上传线程开始：LINEID:" + lineid;
                    string upload_flag = null;
                    string upload_informatino = null;
                    // Speed calibration goes through writeBdData with a base-information argument
                    // and a content argument. Only flag "1" counts as success; there is no
                    // duplicate-message exception as in the process uploads.
                    this.InterfaceUpload.writeBdData(speedBD.ht_bd_base_inf, speedBD.ht_bd_bdnr, out upload_flag, out upload_informatino);
                    if (upload_flag == "1")
                    {
                        this.UpdateStatus(lineid, "", "车速校准", "已上传");
                        // Interlocked keeps the shared bdzj_ysc_num count from losing increments
                        // when several of these methods run at the same time.
                        Interlocked.Increment(ref bdzj_ysc_num);
                        log = log + "\r\n速度标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "速度标定数据已上传";
                    }
                    else
                    {
                        if (_failed_again_auto)
                        {
                            log = log + "\r\n速度标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "速度标定数据上传失败，开始重新发送，允许重发次数：" + failed_send_again_times.ToString();
                            bool isSuccess = false;
                            for (int i = 0; i < failed_send_again_times; i++) // 只要中间成功1次 则认为上传成功
                            {
                                // Each retry sleeps 500 ms first. For example,
                                // failed_send_again_times = 3 gives up to four writeBdData calls
                                // in total.
                                System.Threading.Thread.Sleep(500);
                                this.InterfaceUpload.writeBdData(speedBD.ht_bd_base_inf, speedBD.ht_bd_bdnr, out upload_flag, out upload_informatino);
                                if (upload_flag == "1")
                                {
                                    isSuccess = true;
                                    break;
                                }
                            }
                            // When every retry fails, the record status is reset and UpdateStatus
                            // receives 上传失败. upload_informatino then holds the last attempt's
                            // message.
                            if (!isSuccess)
                            {
                                this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                                this.UpdateStatus(lineid, "", "车速校准", "上传失败");
                                log = log + "\r\n速度标定上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "标定数据写入平台失败，原因：" + upload_informatino;
                            }
                            else
                            {
                                // 上传成功
                                this.UpdateStatus(lineid, "", "车速校准", "已上传");
                                // A successful retry updates the status and the counter exactly as
                                // a first-try success does.
                                Interlocked.Increment(ref bdzj_ysc_num);
                                log = log + "\r\n速度标定上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "标定数据写入平台成功";
                            }
                        }
                        else
                        {
                            // Without retries, a failure is handled the same way as exhausted
                            // retries: status reset through UpdateBDZT and 上传失败 reported.
                            this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                            this.UpdateStatus(lineid, "", "车速校准", "上传失败");
                            log = log + "\r\n速度标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "速度标定数据上传失败（不允许重发），原因：" + upload_informatino;
                        }
                    }
                }
                else
                {
                    // Reached only if the imported copy is empty.
                    log += "\r\n速度标定上传线程执行错误：传入数据为空";
                }
            }
            catch (Exception e)
            {
                // Exceptions, including cast and missing-column errors, are added to log instead
                // of being rethrown, so the method always ends normally.
                log = log + "\r\n速度标定上传线程运行错误，原因：" + e.Message;
            }
            finally
            {
                // Runs on every path and writes the collected text under a single fixed category.
                FileOpreate.SaveLog(log, "速度标定上传线程执行日志", 1);
            }
        }
        // 扭力标定
        void UpdateNlBD(object BDData)
        {
            // Same flow as UpdateSpeedBD, but it builds an NLBD and reports under 扭力校准. Success
            // again requires flag "1".
            string log = "";
            try
            {
                // A non-DataRow or null argument throws here or on the next line and is caught
                // below.
                DataRow bdrow = (DataRow)BDData;
                DataTable BDTable = bdrow.Table.Clone();
                BDTable.ImportRow(bdrow);
                if (BDTable.Rows.Count > 0)
                {
                    string lineid = BDTable.Rows[0]["JCGWH"].ToString();
                    // NLBD supplies both writeBdData arguments from the single copied row.
                    NLBD nlBD = new NLBD(BDTable.Rows[0]);
                    log = log + "\r\n扭力标定上传线程开始：LINEID:" + lineid;
                    string upload_flag = null;
                    string upload_informatino = null;
                    // Any flag other than "1", including a duplicate-write reply, takes the
                    // failure branch.
                    this.InterfaceUpload.writeBdData(nlBD.ht_bd_base_inf, nlBD.ht_bd_bdnr, out upload_flag, out upload_informatino);
                    if (upload_flag == "1")
                    {
                        this.UpdateStatus(lineid, "", "扭力校准", "已上传");
                        // Shared counter increment, made atomic for concurrent callers.
                        Interlocked.Increment(ref bdzj_ysc_num);
                        log = log + "\r\n扭力标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "扭力标定数据已上传";
                    }
                    else
                    {
                        if (_failed_again_auto)
                        {
                            log = log + "\r\n扭力标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "扭力标定数据上传失败，开始重新发送，允许重发次数：" + failed_send_again_times.ToString();
                            bool isSuccess = false;
                            // Up to failed_send_again_times extra writes, 500 ms apart, ending at
                            // the first flag "1".
                            for (int i = 0; i < failed_send_again_times; i++) // 只要中间成功1次 则认为上传成功
                            {
                                System.Threading.Thread.Sleep(500);
                                this.InterfaceUpload.writeBdData(nlBD.ht_bd_base_inf, nlBD.ht_bd_bdnr, out upload_flag, out upload_informatino);
                                if (upload_flag == "1")
                                {
                                    isSuccess = true;
                                    break;
                                }
                            }
                            // Exhausted retries reset the record to -1 and report 上传失败 for this
                            // line.
                            if (!isSuccess)
                            {
                                this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                                this.UpdateStatus(lineid, "", "扭力校准", "上传失败");
                                log = log + "\r\n扭力标定上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "标定数据写入平台失败，原因：" + upload_informatino;
                            }
                            else
                            {
                                // 上传成功
                                this.UpdateStatus(lineid, "", "扭力校准", "已上传");
                                // The counter is incremented once per record, whether it succeeded
                                // on the first try or on a retry.
                                Interlocked.Increment(ref bdzj_ysc_num);
                                log = log + "\r\n扭力标定上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "标定数据写入平台成功";
                            }
                        }
                        else
                        {
                            // With retries disabled, the first failure resets the record at once.
                            this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                            this.UpdateStatus(lineid, "", "扭力校准", "上传失败");
                            log = log + "\r\n扭力标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "扭力标定数据上传失败（不允许重发），原因：" + upload_informatino;
                        }
                    }
                }
                else
                {
                    log += "\r\n扭力标定上传线程执行错误：传入数据为空";
                }
            }
            catch (Exception e)
            {
                // An exception leaves the status and the counter untouched; only the log records
                // it.
                log = log + "\r\n扭力标定上传线程运行错误，原因：" + e.Message;
            }
            finally
            {
                // Written once per run, whatever the outcome.
                FileOpreate.SaveLog(log, "扭力标定上传线程执行日志", 1);
            }
        }
        // 惯量自检
        void UpdateGlZJ(object BDData)
        {
            // Self-check variant: it builds a GLZJ and sends it through the one-argument
            // writeSelfCheckData instead of writeBdData. The status label is 惯量自检.
            string log = "";

            try
            {
                // Same DataRow cast and private single-row copy as in the calibration methods
                // above.
                DataRow bdrow = (DataRow)BDData;
                DataTable BDTable = bdrow.Table.Clone();
                BDTable.ImportRow(bdrow);
                if (BDTable.Rows.Count > 0)
                {
                    string lineid = BDTable.Rows[0]["JCGWH"].ToString();
                    GLZJ glzj = new GLZJ(BDTable.Rows[0]);
                    log = log + "\r\n惯量检查上传线程开始：LINEID:" + lineid;
                    string upload_flag = null;
                    string upload_informatino = null;
                    // Unlike the process uploads, a duplicate-write reply is not accepted here;
                    // any flag other than "1" is a failure.
                    this.InterfaceUpload.writeSelfCheckData(glzj.ht_self_check_data, out upload_flag, out upload_informatino);
                    if (upload_flag == "1")
                    {
                        this.UpdateStatus(lineid, "", "惯量自检", "已上传");
                        // Self-check successes are counted in the same bdzj_ysc_num as calibration
                        // successes.
                        Interlocked.Increment(ref bdzj_ysc_num);
                        log = log + "\r\n惯量检查上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "惯量检查数据已上传";
                    }
                    else
                    {
                        if (_failed_again_auto)
                        {
                            log = log + "\r\n惯量检查上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "惯量检查数据上传失败，开始重新发送，允许重发次数：" + failed_send_again_times.ToString();
                            bool isSuccess = false;
                            // Retry loop with 500 ms pauses; a value of 0 for
                            // failed_send_again_times skips it and the failure branch follows at
                            // once.
                            for (int i = 0; i < failed_send_again_times; i++) // 只要中间成功1次 则认为上传成功
                            {
                                System.Threading.Thread.Sleep(500);
                                this.InterfaceUpload.writeSelfCheckData(glzj.ht_self_check_data, out upload_flag, out upload_informatino);
                                if (upload_flag == "1")
                                {
                                    isSuccess = true;
                                    break;
                                }
                            }
                            // All retries failed: the record is reset through UpdateBDZT and 上传失败
                            // is shown for the line.
                            if (!isSuccess)
                            {
                                this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                                this.UpdateStatus(lineid, "", "惯量自检", "上传失败");
                                // upload_informatino here comes from the last retry.
                                log = log + "\r\n惯量检查上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "标定数据写入平台失败，原因：" + upload_informatino;
                            }
                            else
                            {
                                // 上传成功
                                this.UpdateStatus(lineid, "", "惯量自检", "已上传");
                                // A successful retry counts the same as a first-try success.
                                Interlocked.Increment(ref bdzj_ysc_num);
                                log = log + "\r\n惯量检查上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "标定数据写入平台成功";
                            }
                        }
                        else
                        {
                            this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                            this.UpdateStatus(lineid, "", "惯量自检", "上传失败");
                            log = log + "\r\n惯量检查上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "惯量检查数据上传失败（不允许重发），原因：" + upload_informatino;
                        }
                    }
                }
                else
                {
                    log += "\r\n惯量检查上传线程执行错误：传入数据为空";
                }
            }
            catch (Exception e)
            {
                // The caught exception's Message is appended after whatever steps were already
                // logged.
                log = log + "\r\n惯量检查上传线程运行错误，原因：" + e.Message;
            }
            finally
            {
                FileOpreate.SaveLog(log, "惯量检查上传线程执行日志", 1);
            }
        }
        // 寄生功率标定
        void UpdateJsglBD(object BDData)
        {
            // Parasitic power calibration upload, following the same pattern with JSGLBD and the
            // label 寄生功率校准.
            string log = "";

            try
            {
                DataRow bdrow = (DataRow)BDData;
                DataTable BDTable = bdrow.Table.Clone();
                BDTable.ImportRow(bdrow);
                if (BDTable.Rows.Count > 0)
                {
                    // JSGLBD is built before lineid is read, so if its constructor throws, the log
                    // holds only the error line and no LINEID start line.
                    JSGLBD jsglBD = new JSGLBD(BDTable.Rows[0]);
                    string lineid = BDTable.Rows[0]["JCGWH"].ToString();
                    log = log + "\r\n寄生功率标定上传线程开始：LINEID:" + lineid;
                    string upload_flag = null;
                    string upload_informatino = null;
                    // Only flag "1" is treated as success.
                    this.InterfaceUpload.writeBdData(jsglBD.ht_bd_base_inf, jsglBD.ht_bd_bdnr, out upload_flag, out upload_informatino);
                    if (upload_flag == "1")
                    {
                        this.UpdateStatus(lineid, "", "寄生功率校准", "已上传");
                        // Atomic increment of the shared success counter.
                        Interlocked.Increment(ref bdzj_ysc_num);
                        log = log + "\r\n寄生功率标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "寄生功率标定数据已上传";
                    }
                    else
                    {
                        if (_failed_again_auto)
                        {
                            log = log + "\r\n寄生功率标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "寄生功率标定数据上传失败，开始重新发送，允许重发次数：" + failed_send_again_times.ToString();
                            bool isSuccess = false;
                            // Up to failed_send_again_times more attempts, each after a 500 ms
                            // sleep.
                            for (int i = 0; i < failed_send_again_times; i++) // 只要中间成功1次 则认为上传成功
                            {
                                System.Threading.Thread.Sleep(500);
                                this.InterfaceUpload.writeBdData(jsglBD.ht_bd_base_inf, jsglBD.ht_bd_bdnr, out upload_flag, out upload_informatino);
                                if (upload_flag == "1")
                                {
                                    isSuccess = true;
                                    break;
                                }
                            }
                            // When no retry succeeded, the record status goes back to -1 and the
                            // line shows 上传失败.
                            if (!isSuccess)
                            {
                                this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                                this.UpdateStatus(lineid, "", "寄生功率校准", "上传失败");
                                log = log + "\r\n寄生功率标定上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "标定数据写入平台失败，原因：" + upload_informatino;
                            }
                            else
                            {
                                // 上传成功
                                this.UpdateStatus(lineid, "", "寄生功率校准", "已上传");
                                // A success on a retry is counted like a first-try success.
                                Interlocked.Increment(ref bdzj_ysc_num);
                                log = log + "\r\n寄生功率标定上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "标定数据写入平台成功";
                            }
                        }
                        else
                        {
                            // Retries disabled: the same reset and failure status as exhausted
                            // retries.
                            this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                            this.UpdateStatus(lineid, "", "寄生功率校准", "上传失败");
                            log = log + "\r\n寄生功率标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "寄生功率标定数据上传失败（不允许重发），原因：" + upload_informatino;
                        }
                    }
                }
                else
                {
                    log += "\r\n寄生功率标定上传线程执行错误：传入数据为空";
                }
            }
            catch (Exception e)
            {
                // Caught exceptions end the method normally, leaving the record status unchanged.
                log = log + "\r\n寄生功率标定上传线程运行错误，原因：" + e.Message;
            }
            finally
            {
                FileOpreate.SaveLog(log, "寄生功率标定上传线程执行日志", 1);
            }
        }
        // 加载滑行标定
        void UpdateJzhxBD(object BDData)
        {
            // Coast-down calibration upload with JZHXBD, reported as 加载滑行校准.
            string log = "";

            try
            {
                DataRow bdrow = (DataRow)BDData;
                DataTable BDTable = bdrow.Table.Clone();
                BDTable.ImportRow(bdrow);
                if (BDTable.Rows.Count > 0)
                {
                    // As in UpdateJsglBD, the record object is constructed before the LINEID start
                    // line is logged.
                    JZHXBD jzhxBD = new JZHXBD(BDTable.Rows[0]);
                    string lineid = BDTable.Rows[0]["JCGWH"].ToString();
                    log = log + "\r\n加载滑行标定上传线程开始：LINEID:" + lineid;
                    string upload_flag = null;
                    string upload_informatino = null;
                    // Same writeBdData call shape as the other calibration uploads; flag "1" is
                    // the only success.
                    this.InterfaceUpload.writeBdData(jzhxBD.ht_bd_base_inf, jzhxBD.ht_bd_bdnr, out upload_flag, out upload_informatino);
                    if (upload_flag == "1")
                    {
                        this.UpdateStatus(lineid, "", "加载滑行校准", "已上传");
                        // Shared counter, incremented atomically.
                        Interlocked.Increment(ref bdzj_ysc_num);
                        log = log + "\r\n加载滑行标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "加载滑行标定数据已上传";
                    }
                    else
                    {
                        if (_failed_again_auto)
                        {
                            log = log + "\r\n加载滑行标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "加载滑行标定数据上传失败，开始重新发送，允许重发次数：" + failed_send_again_times.ToString();
                            bool isSuccess = false;
                            // Example: failed_send_again_times = 2 allows two more calls, about
                            // one second of sleeping in the worst case.
                            for (int i = 0; i < failed_send_again_times; i++) // 只要中间成功1次 则认为上传成功
                            {
                                System.Threading.Thread.Sleep(500);
                                this.InterfaceUpload.writeBdData(jzhxBD.ht_bd_base_inf, jzhxBD.ht_bd_bdnr, out upload_flag, out upload_informatino);
                                if (upload_flag == "1")
                                {
                                    isSuccess = true;
                                    break;
                                }
                            }
                            // Failure after every retry resets the record and reports 上传失败.
                            if (!isSuccess)
                            {
                                this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                                this.UpdateStatus(lineid, "", "加载滑行校准", "上传失败");
                                log = log + "\r\n加载滑行标定上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "标定数据写入平台失败，原因：" + upload_informatino;
                            }
                            else
                            {
                                // 上传成功
                                this.UpdateStatus(lineid, "", "加载滑行校准", "已上传");
                                // Success on a retry updates the status and the counter.
                                Interlocked.Increment(ref bdzj_ysc_num);
                                log = log + "\r\n加载滑行标定上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "标定数据写入平台成功";
                            }
                        }
                        else
                        {
                            // Without retries, the first failure resets the record to -1.
                            this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                            this.UpdateStatus(lineid, "", "加载滑行校准", "上传失败");
                            log = log + "\r\n加载滑行标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "加载滑行标定数据上传失败（不允许重发），原因：" + upload_informatino;
                        }
                    }
                }
                else
                {
                    log += "\r\n加载滑行标定上传线程执行错误：传入数据为空";
                }
            }
            catch (Exception e)
            {
                // The error text goes into log and is written by finally.
                log = log + "\r\n加载滑行标定上传线程运行错误，原因：" + e.Message;
            }
            finally
            {
                FileOpreate.SaveLog(log, "加载滑行标定上传线程执行日志", 1);
            }
        }
        // 响应时间自检
        void UpdateXysjZJ(object BDData)
        {
            // Response-time self-check: XYSJZJ is sent through writeSelfCheckData and reported as
            // 响应时间校准.
            string log = "";
            try
            {
                DataRow bdrow = (DataRow)BDData;
                DataTable BDTable = bdrow.Table.Clone();
                BDTable.ImportRow(bdrow);
                if (BDTable.Rows.Count > 0)
                {
                    // The record object is built from the copied row before lineid is read.
                    XYSJZJ xysjZJ = new XYSJZJ(BDTable.Rows[0]);
                    string lineid = BDTable.Rows[0]["JCGWH"].ToString();
                    log = log + "\r\n响应时间自检上传线程开始：LINEID:" + lineid;
                    string upload_flag = null;
                    string upload_informatino = null;
                    // Single-argument self-check upload; flag "1" is the only success.
                    this.InterfaceUpload.writeSelfCheckData(xysjZJ.ht_self_check_data, out upload_flag, out upload_informatino);
                    if (upload_flag == "1")
                    {
                        this.UpdateStatus(lineid, "", "响应时间校准", "已上传");
                        // Counts toward the same shared success total as the calibration uploads.
                        Interlocked.Increment(ref bdzj_ysc_num);
                        log = log + "\r\n响应时间自检上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "响应时间自检数据已上传";
                    }
                    else
                    {
                        if (_failed_again_auto)
                        {
                            log = log + "\r\n响应时间自检上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "响应时间自检数据上传失败，开始重新发送，允许重发次数：" + failed_send_again_times.ToString();
                            bool isSuccess = false;
                            // Retries follow the same 500 ms spacing and first-success exit as the
                            // other methods.
                            for (int i = 0; i < failed_send_again_times; i++) // 只要中间成功1次 则认为上传成功
                            {
                                System.Threading.Thread.Sleep(500);
                                this.InterfaceUpload.writeSelfCheckData(xysjZJ.ht_self_check_data, out upload_flag, out upload_informatino);
                                if (upload_flag == "1")
                                {
                                    isSuccess = true;
                                    break;
                                }
                            }
                            // All retries failed: the record is reset through UpdateBDZT and the
                            // status reads 上传失败.
                            if (!isSuccess)
                            {
                                this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                                this.UpdateStatus(lineid, "", "响应时间校准", "上传失败");
                                log = log + "\r\n响应时间自检上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台失败，原因：" + upload_informatino;
                            }
                            else
                            {
                                // 上传成功
                                this.UpdateStatus(lineid, "", "响应时间校准", "已上传");
                                // A retry success is counted once.
                                Interlocked.Increment(ref bdzj_ysc_num);
                                log = log + "\r\n响应时间自检上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台成功";
                            }
                        }
                        else
                        {
                            this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                            this.UpdateStatus(lineid, "", "响应时间校准", "上传失败");
                            log = log + "\r\n响应时间自检上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "响应时间自检数据上传失败（不允许重发），原因：" + upload_informatino;
                        }
                    }
                }
                else
                {
                    log += "\r\n响应时间自检上传线程执行错误：传入数据为空";
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged, not rethrown.
                log = log + "\r\n响应时间自检上传线程运行错误，原因：" + e.Message;
            }
            finally
            {
                FileOpreate.SaveLog(log, "响应时间自检上传线程执行日志", 1);
            }
        }
        // 废气校准
        void UpdateFqyBD(object BDData)
        {
            // Exhaust analyser calibration upload: FQYBD through writeBdData, reported as 废气校准.
            string log = "";

            try
            {
                DataRow bdrow = (DataRow)BDData;
                DataTable BDTable = bdrow.Table.Clone();
                BDTable.ImportRow(bdrow);
                if (BDTable.Rows.Count > 0)
                {
                    // FQYBD supplies the base-information and content arguments from the copied
                    // row.
                    FQYBD fqyBD = new FQYBD(BDTable.Rows[0]);
                    string lineid = BDTable.Rows[0]["JCGWH"].ToString();
                    log = log + "\r\n废气仪标定上传线程开始：LINEID:" + lineid;
                    string upload_flag = null;
                    string upload_informatino = null;
                    // Anything other than flag "1" goes to the failure branch.
                    this.InterfaceUpload.writeBdData(fqyBD.ht_bd_base_inf, fqyBD.ht_bd_bdnr, out upload_flag, out upload_informatino);
                    if (upload_flag == "1")
                    {
                        this.UpdateStatus(lineid, "", "废气校准", "已上传");
                        // Atomic increment of the shared counter.
                        Interlocked.Increment(ref bdzj_ysc_num);
                        log = log + "\r\n废气仪标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "废气仪标定数据已上传";
                    }
                    else
                    {
                        if (_failed_again_auto)
                        {
                            log = log + "\r\n废气仪标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "废气仪标定数据上传失败，开始重新发送，允许重发次数：" + failed_send_again_times.ToString();
                            bool isSuccess = false;
                            // Up to failed_send_again_times further writes, 500 ms apart.
                            for (int i = 0; i < failed_send_again_times; i++) // 只要中间成功1次 则认为上传成功
                            {
                                System.Threading.Thread.Sleep(500);
                                this.InterfaceUpload.writeBdData(fqyBD.ht_bd_base_inf, fqyBD.ht_bd_bdnr, out upload_flag, out upload_informatino);
                                if (upload_flag == "1")
                                {
                                    isSuccess = true;
                                    break;
                                }
                            }
                            // Exhausted retries reset the record status and report the last
                            // message.
                            if (!isSuccess)
                            {
                                this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                                this.UpdateStatus(lineid, "", "废气校准", "上传失败");
                                log = log + "\r\n废气仪标定上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "标定数据写入平台失败，原因：" + upload_informatino;
                            }
                            else
                            {
                                // 上传成功
                                this.UpdateStatus(lineid, "", "废气校准", "已上传");
                                // Retry success is handled like a first-try success.
                                Interlocked.Increment(ref bdzj_ysc_num);
                                log = log + "\r\n废气仪标定上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "标定数据写入平台成功";
                            }
                        }
                        else
                        {
                            // Retries disabled: the first failure resets the record.
                            this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                            this.UpdateStatus(lineid, "", "废气校准", "上传失败");
                            log = log + "\r\n废气仪标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "废气仪标定数据上传失败（不允许重发），原因：" + upload_informatino;
                        }
                    }
                }
                else
                {
                    log += "\r\n废气仪标定上传线程执行错误：传入数据为空";
                }
            }
            catch (Exception e)
            {
                // The caught exception's Message is appended to log.
                log = log + "\r\n废气仪标定上传线程运行错误，原因：" + e.Message;
            }
            finally
            {
                FileOpreate.SaveLog(log, "废气仪标定上传线程执行日志", 1);
            }
        }
        // 烟度计标定
        void UpdateYdjBD(object BDData)
        {
            // Smoke meter calibration upload: YDJBD through writeBdData, reported as 烟度校准. It is
            // the last of the seven calibration and self-check methods sharing this pattern.
            string log = "";

            try
            {
                DataRow bdrow = (DataRow)BDData;
                DataTable BDTable = bdrow.Table.Clone();
                BDTable.ImportRow(bdrow);
                if (BDTable.Rows.Count > 0)
                {
                    // The record object is built before lineid is read, so a constructor exception
                    // logs no LINEID start line.
                    YDJBD ydjBD = new YDJBD(BDTable.Rows[0]);
                    string lineid = BDTable.Rows[0]["JCGWH"].ToString();
                    log = log + "\r\n烟度计标定上传线程开始：LINEID:" + lineid;
                    string upload_flag = null;
                    string upload_informatino = null;
                    // Flag "1" is the only accepted result.
                    this.InterfaceUpload.writeBdData(ydjBD.ht_bd_base_inf, ydjBD.ht_bd_bdnr, out upload_flag, out upload_informatino);
                    if (upload_flag == "1")
                    {
                        // 上传成功
                        this.UpdateStatus(lineid, "", "烟度校准", "已上传");
                        // Shared counter, incremented atomically.
                        Interlocked.Increment(ref bdzj_ysc_num);
                        log = log + "\r\n烟度计标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "烟度计标定数据已上传";
                    }
                    else
                    {
                        if (_failed_again_auto)
                        {
                            log = log + "\r\n烟度计标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "烟度计标定数据上传失败，开始重新发送，允许重发次数：" + failed_send_again_times.ToString();
                            bool isSuccess = false;
                            // Extra attempts, each after a 500 ms sleep, stopping at the first
                            // success.
                            for (int i = 0; i < failed_send_again_times; i++) // 只要中间成功1次 则认为上传成功
                            {
                                System.Threading.Thread.Sleep(500);
                                this.InterfaceUpload.writeBdData(ydjBD.ht_bd_base_inf, ydjBD.ht_bd_bdnr, out upload_flag, out upload_informatino);
                                if (upload_flag == "1")
                                {
                                    isSuccess = true;
                                    break;
                                }

                            }
                            // When no retry succeeded, the record status goes back to -1 and the
                            // line shows 上传失败.
                            if (!isSuccess)
                            {
                                this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                                this.UpdateStatus(lineid, "", "烟度校准", "上传失败");
                                log = log + "\r\n烟度计标定上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "标定数据写入平台失败，原因：" + upload_informatino;
                            }
                            else
                            {
                                // 上传成功
                                this.UpdateStatus(lineid, "", "烟度校准", "已上传");
                                // A retry success updates the status and increments the counter
                                // once.
                                Interlocked.Increment(ref bdzj_ysc_num);
                                log = log + "\r\n烟度计标定上传线程执行过程：重发设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "标定数据写入平台成功";
                            }
                        }
                        else
                        {
                            // Without retries, a single failure resets the record.
                            this.carinfodb.UpdateBDZT("-1", BDTable.Rows[0]["ID"].ToString());   //上传失败，重置状态值为-1，再次上传
                            this.UpdateStatus(lineid, "", "烟度校准", "上传失败");
                            log = log + "\r\n烟度计标定上传线程执行过程：设备编号：" + BDTable.Rows[0]["SBBH"].ToString() + "烟度计标定数据上传失败（不允许重发），原因：" + upload_informatino;
                        }
                    }
                }
                else
                {
                    log += "\r\n烟度计标定上传线程执行错误：传入数据为空";
                }
            }
            catch (Exception e)
            {
                // Errors end in the log; the method returns normally.
                log = log + "\r\n烟度计标定上传线程运行错误，原因：" + e.Message;
            }
            finally
            {
                // Writes the collected text once, on every path.
                FileOpreate.SaveLog(log, "烟度计标定上传线程执行日志", 1);
            }

        }
        #endregion
    }
}

/*
 * Uploads equipment self-check records from the local database to an external platform, with one
 * method per kind of check and two menu handlers that clear local tables. Each upload method takes
 * one DataRow passed in as an object, copies it into a one-row table, builds a payload object for
 * its check kind from that row, sends the payload's ht_self_check_data through
 * InterfaceUpload.writeSelfCheckData, and treats a returned flag of "1" as success. On success the
 * shared counter bdzj_ysc_num is raised atomically, and every method except the smoke-meter one
 * also sets the line status. On failure a method resends up to failed_send_again_times times, 500
 * ms apart, when _failed_again_auto is set, and a final failure writes status -1 for the record
 * through carinfodb. The low-standard-gas upload first sends process data through a helper, the
 * smoke-meter upload first reads the line's device record to fill extra payload fields, and every
 * upload saves its log text once, in a finally block.
 */
using System;
using System.Data;

using System.Runtime.Remoting.Channels;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RalbeTro
{
    public partial class FrmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// 【工具】-【上传滑行自检数据】
        /// </summary>
        private void UpdateSelfCheckJZHX(object SelfCheckData)
        {
            // Log text collects in msg and is written once by the finally block, so an early
            // return or a caught exception still leaves exactly one log entry for the call. Every
            // piece starts with \r\n, so a normal entry begins with a line break.
            string msg = "";
            try
            {
                // The object-typed parameter gives the method the shape of a
                // ParameterizedThreadStart delegate. A null argument makes zjrow.Table throw
                // NullReferenceException, and an argument that is not a DataRow makes the cast
                // throw InvalidCastException. Both end up in the catch below, where they are only
                // logged.
                System.Data.DataRow zjrow = (System.Data.DataRow)SelfCheckData;
                // Clone copies only the column schema, and ImportRow then adds a copy of the row's
                // values. From here on, the method reads a private one-row table and not the
                // caller's table.
                System.Data.DataTable ZJTable = zjrow.Table.Clone();
                ZJTable.ImportRow(zjrow);
                // If the copy is empty, the error text is set and the method returns, and the
                // finally block still writes that text to the log.
                if (ZJTable.Rows.Count <= 0)
                {
                    msg += "\r\n加载滑行自检上传线程执行错误：传入数据为空";
                    return;
                }
                // JCGWH is read as the line ID. It is the key for every UpdateStatus call in this
                // method and also appears in the log.
                string lineid = ZJTable.Rows[0]["JCGWH"].ToString();
                // The payload is built once, from the copied row, before the first send. If the
                // constructor throws, no upload is attempted and the catch records the message.
                JZHXselfcheck jzhxSelfcheck = new JZHXselfcheck(ZJTable.Rows[0]);
                msg = msg + "\r\n加载滑行自检上传线程开始：LINEID:" + lineid;
                string upload_flag;
                string upload_informatino;
                // First attempt. Both results are out parameters, so the callee has to assign the
                // flag and the message before it returns normally.
                this.InterfaceUpload.writeSelfCheckData(jzhxSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                // The platform returns "1" for success. Any other code, including null, counts as
                // failure, and upload_informatino carries the reason that is put into the log.
                if (upload_flag == "1")
                {
                    // Success path: the status for this line and check label becomes 已上传. No
                    // database row is written on success; UpdateSelfCheckZT is called only on the
                    // failure paths.
                    this.UpdateStatus(lineid, "", "加载滑行检查", "已上传");
                    // Interlocked makes the increment atomic, so upload threads that finish at the
                    // same moment each add exactly one to bdzj_ysc_num.
                    System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                            msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "加载滑行自检数据已上传";
                }
                else if (this._failed_again_auto)
                {
                    // Resends happen only when _failed_again_auto is set. The log records the
                    // configured count before the first pause.
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "加载滑行自检数据上传失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString();
                    bool isSuccess = false;
                    // The first send plus this loop makes at most 1 + failed_send_again_times
                    // calls, with 500 ms between them. With 3, that is up to 4 calls and 1.5 s of
                    // sleeping on this thread. With zero or a negative value the loop is skipped,
                    // isSuccess stays false, and the row is marked failed.
                    for (int i = 0; i < this.failed_send_again_times; i++)
                    {
                        // The pause comes before each resend, so the first retry starts about 500
                        // ms after the initial failure. The sleep blocks whichever thread is
                        // running this method.
                        System.Threading.Thread.Sleep(500);
                        // The same prepared data is re-sent unchanged. The out values are
                        // overwritten, so after the loop upload_informatino holds the reason from
                        // the last attempt.
                        this.InterfaceUpload.writeSelfCheckData(jzhxSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                        if (upload_flag == "1")
                        {
                            // Example: with failed_send_again_times at 2 and the platform
                            // accepting the second resend, there are three calls in all, about 1 s
                            // of sleep and one counter increment.
                            isSuccess = true;
                            // Breaking out here stops any further resends as soon as one of them
                            // returns "1".
                            break;
                        }
                    }
                    // A false isSuccess after the loop means every attempt failed. The row is then
                    // marked "-1" and the status shows "上传失败".
                    if (!isSuccess)
                    {
                        // The failed record is found by its ID column and its status is set to
                        // "-1". JCGWH and SBBH are not used for this write.
                        this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                        this.UpdateStatus(lineid, "", "加载滑行检查", "上传失败");
                        msg = msg + "\r\n加载滑行自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台失败，原因：" + upload_informatino;
                    }
                    else
                    {
                        // Success after resending updates the status and the counter the same way
                        // a first-try success does. Only the log wording is different.
                        this.UpdateStatus(lineid, "", "加载滑行检查", "已上传");
                        System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                        msg = msg + "\r\n加载滑行自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台成功";
                    }
                }
                else
                {
                    // Branch with no retry: when _failed_again_auto is off, the single failed call
                    // is final and the record is marked "-1" at once, with no sleep.
                    this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                    this.UpdateStatus(lineid, "", "加载滑行检查", "上传失败");
                    msg = msg + "\r\n加载滑行自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "加载滑行自检数据上传失败（不允许重发），原因：" + upload_informatino;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception ends the method here, whether it comes from the cast, the payload
                // constructor, an upload call or a status write. Only ex.Message is appended, and
                // this path writes no "-1" status.
                msg = msg + "\r\n加载滑行自检上传线程运行错误，原因：" + ex.Message;
            }
            finally
            {
                // The log title names the check kind, so each kind's entries can be told apart.
                // The third argument is 1 in every SaveLog call in this file.
                FileOpreate.SaveLog(msg, "加载滑行自检上传线程执行日志", 1);
            }
        }
        /// <summary>
        /// 【工具】-【上传附件功率损失自检数据】
        /// </summary>
        private void UpdateSelfCheckFJGLSS(object SelfCheckData)
        {
            // This method follows the same steps as UpdateSelfCheckJZHX, using the
            // additional-power-loss payload type, its status label 附加功率损失检查 and its own log
            // wording.
            string msg = "";
            try
            {
                System.Data.DataRow zjrow = (System.Data.DataRow)SelfCheckData;
                // The row is copied here as well, so the payload constructor below reads the
                // private copy.
                System.Data.DataTable ZJTable = zjrow.Table.Clone();
                ZJTable.ImportRow(zjrow);
                if (ZJTable.Rows.Count <= 0)
                {
                    msg += "\r\n附加功率损失自检上传线程执行错误：传入数据为空";
                    return;
                }
                string lineid = ZJTable.Rows[0]["JCGWH"].ToString();
                // FJGLSSselfcheck builds this check's payload from the copied row. Its
                // ht_self_check_data is the only thing sent to the platform.
                FJGLSSselfcheck fjglssSelfcheck = new FJGLSSselfcheck(ZJTable.Rows[0]);
                msg = msg + "\r\n附加功率损失自检上传线程开始：LINEID:" + lineid;
                string upload_flag;
                string upload_informatino;
                this.InterfaceUpload.writeSelfCheckData(fjglssSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                // The string comparison is ordinal and case-sensitive, so only exactly "1" counts
                // as success. A flag such as " 1" or "01" goes to the retry or failure branch.
                if (upload_flag == "1")
                {
                    this.UpdateStatus(lineid, "", "附加功率损失检查", "已上传");
                    // The counter is shared by every upload method in this file, so it counts
                    // successful uploads of all check kinds together.
                    System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "附加功率损失自检数据已上传";
                }
                else if (this._failed_again_auto)
                {
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "附加功率损失自检数据上传失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString();
                    bool isSuccess = false;
                    for (int i = 0; i < this.failed_send_again_times; i++)
                    {
                        System.Threading.Thread.Sleep(500);
                        this.InterfaceUpload.writeSelfCheckData(fjglssSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                        if (upload_flag == "1")
                        {
                            isSuccess = true;
                            break;
                        }
                    }
                    if (!isSuccess)
                    {
                        // UpdateSelfCheckZT runs before UpdateStatus. If the database call throws,
                        // the status label keeps its previous value and the catch logs the
                        // message.
                        this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                        this.UpdateStatus(lineid, "", "附加功率损失检查", "上传失败");
                        msg = msg + "\r\n附加功率损失自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台失败，原因：" + upload_informatino;
                    }
                    else
                    {
                        this.UpdateStatus(lineid, "", "附加功率损失检查", "已上传");
                        System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                        msg = msg + "\r\n附加功率损失自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台成功";
                    }
                }
                else
                {
                    // With retries off, a single failed call marks the record "-1" right away and
                    // sets the status to 上传失败.
                    this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                    this.UpdateStatus(lineid, "", "附加功率损失检查", "上传失败");
                    msg = msg + "\r\n附加功率损失自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "附加功率损失自检数据上传失败（不允许重发），原因：" + upload_informatino;
                }
            }
            catch (System.Exception ex)
            {
                // The log keeps only the exception message. The row's state stays whatever the
                // last completed step left it.
                msg = msg + "\r\n附加功率损失自检上传线程运行错误，原因：" + ex.Message;
            }
            finally
            {
                FileOpreate.SaveLog(msg, "附加功率损失自检上传线程执行日志", 1);
            }
        }
        /// <summary>
        /// 【工具】-【分析仪自检数据上传】
        /// </summary>
        private void UpdateSelfCheckFXY(object SelfCheckData)
        {
            // This method follows the same steps as UpdateSelfCheckJZHX for the analyser check,
            // using FXYselfcheck and the status label 分析仪检查.
            string msg = "";
            try
            {
                System.Data.DataRow zjrow = (System.Data.DataRow)SelfCheckData;
                System.Data.DataTable ZJTable = zjrow.Table.Clone();
                ZJTable.ImportRow(zjrow);
                if (ZJTable.Rows.Count <= 0)
                {
                    msg += "\r\n分析仪自检上传线程执行错误：传入数据为空";
                    return;
                }
                string lineid = ZJTable.Rows[0]["JCGWH"].ToString();
                // The analyser payload is built from the copied row before any network call.
                FXYselfcheck fxySelfcheck = new FXYselfcheck(ZJTable.Rows[0]);
                msg = msg + "\r\n分析仪自检上传线程开始：LINEID:" + lineid;
                string upload_flag;
                string upload_informatino;
                this.InterfaceUpload.writeSelfCheckData(fxySelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                if (upload_flag == "1")
                {
                    this.UpdateStatus(lineid, "", "分析仪检查", "已上传");
                    System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                    // SBBH, the device number, appears only in log text. ID drives the database
                    // write and JCGWH drives the status update.
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "分析仪自检数据已上传";
                }
                else if (this._failed_again_auto)
                {
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "分析仪自检数据上传失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString();
                    bool isSuccess = false;
                    for (int i = 0; i < this.failed_send_again_times; i++)
                    {
                        System.Threading.Thread.Sleep(500);
                        this.InterfaceUpload.writeSelfCheckData(fxySelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                        if (upload_flag == "1")
                        {
                            isSuccess = true;
                            break;
                        }
                    }
                    if (!isSuccess)
                    {
                        this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                        this.UpdateStatus(lineid, "", "分析仪检查", "上传失败");
                        // If the platform returns a null reason, string concatenation treats it as
                        // empty, and the log line then ends right after 原因：.
                        msg = msg + "\r\n分析仪自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台失败，原因：" + upload_informatino;
                    }
                    else
                    {
                        this.UpdateStatus(lineid, "", "分析仪检查", "已上传");
                        System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                        msg = msg + "\r\n分析仪自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台成功";
                    }
                }
                else
                {
                    this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                    this.UpdateStatus(lineid, "", "分析仪检查", "上传失败");
                    // This text is written only when retries are disabled. It reports the reason
                    // from the single attempt.
                    msg = msg + "\r\n分析仪自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "分析仪自检数据上传失败（不允许重发），原因：" + upload_informatino;
                }
            }
            catch (System.Exception ex)
            {
                // An exception thrown after a successful upload, for example during the status
                // update, is logged here, but the counter increment that already ran stays in
                // place.
                msg = msg + "\r\n分析仪自检上传线程运行错误，原因：" + ex.Message;
            }
            finally
            {
                FileOpreate.SaveLog(msg, "分析仪自检上传线程执行日志", 1);
            }
        }
        /// <summary>
        /// 【工具】-【泄露自检数据上传】
        /// </summary>
        private void UpdateSelfCheckXL(object SelfCheckData)
        {
            // This method follows the same steps as UpdateSelfCheckJZHX for the leak check, using
            // XLselfcheck and the status label 泄露检查.
            string msg = "";
            try
            {
                System.Data.DataRow zjrow = (System.Data.DataRow)SelfCheckData;
                System.Data.DataTable ZJTable = zjrow.Table.Clone();
                ZJTable.ImportRow(zjrow);
                if (ZJTable.Rows.Count <= 0)
                {
                    msg += "\r\n泄露自检上传线程执行错误：传入数据为空";
                    return;
                }
                string lineid = ZJTable.Rows[0]["JCGWH"].ToString();
                // XLselfcheck builds the leak-check payload from the copied row. Its
                // ht_self_check_data is sent unchanged on every attempt.
                XLselfcheck xlSelfcheck = new XLselfcheck(ZJTable.Rows[0]);
                msg = msg + "\r\n泄露自检上传线程开始：LINEID:" + lineid;
                string upload_flag;
                string upload_informatino;
                this.InterfaceUpload.writeSelfCheckData(xlSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                // The first attempt decides the branch, and the retry loop runs only after a
                // non-"1" flag.
                if (upload_flag == "1")
                {
                    this.UpdateStatus(lineid, "", "泄露检查", "已上传");
                    System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "泄露自检数据已上传";
                }
                else if (this._failed_again_auto)
                {

                    // The retry count goes into the log before any resend, so the entry shows the
                    // limit even if the first resend succeeds.
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "泄露自检数据上传失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString();
                    bool isSuccess = false;
                    for (int i = 0; i < this.failed_send_again_times; i++)
                    {
                        System.Threading.Thread.Sleep(500);
                        this.InterfaceUpload.writeSelfCheckData(xlSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                        if (upload_flag == "1")
                        {
                            isSuccess = true;
                            break;
                        }
                    }
                    if (!isSuccess)
                    {
                        // After a failure with retries, the record is marked "-1" by its ID, and
                        // then the line status is set to 上传失败.
                        this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                        this.UpdateStatus(lineid, "", "泄露检查", "上传失败");
                        msg = msg + "\r\n泄露自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台失败，原因：" + upload_informatino;
                    }
                    else
                    {
                        this.UpdateStatus(lineid, "", "泄露检查", "已上传");
                        System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                        msg = msg + "\r\n泄露自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台成功";
                    }
                }
                else
                {
                    // The no-retry failure writes the same "-1" status and the same status label
                    // as a failure after retries. Only the log text tells the two apart.
                    this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                    this.UpdateStatus(lineid, "", "泄露检查", "上传失败");
                    msg = msg + "\r\n泄露自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "泄露自检数据上传失败（不允许重发），原因：" + upload_informatino;
                }
            }
            catch (System.Exception ex)
            {
                msg = msg + "\r\n泄露自检上传线程运行错误，原因：" + ex.Message;
            }
            finally
            {
                // Saved once, whichever branch ran.
                FileOpreate.SaveLog(msg, "泄露自检上传线程执行日志", 1);
            }
        }
        /// <summary>
        /// 【工具】-【分析仪氧量程自检数据上传】
        /// </summary>
        private void UpdateSelfCheckFXYYLC(object SelfCheckData)
        {
            // This method follows the same steps as UpdateSelfCheckJZHX for the analyser
            // oxygen-range check, using FXYYLCselfcheck and the status label 分析仪氧量程检查.
            string msg = "";
            try
            {
                System.Data.DataRow zjrow = (System.Data.DataRow)SelfCheckData;
                System.Data.DataTable ZJTable = zjrow.Table.Clone();
                ZJTable.ImportRow(zjrow);
                if (ZJTable.Rows.Count <= 0)
                {
                    msg += "\r\n分析仪氧量程自检上传线程执行错误：传入数据为空";
                    return;
                }
                string lineid = ZJTable.Rows[0]["JCGWH"].ToString();
                // The payload for this check is built from the copied row before the first send.
                FXYYLCselfcheck fxyylcSelfcheck = new FXYYLCselfcheck(ZJTable.Rows[0]);
                msg = msg + "\r\n分析仪氧量程自检上传线程开始：LINEID:" + lineid;
                string upload_flag;
                string upload_informatino;
                this.InterfaceUpload.writeSelfCheckData(fxyylcSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                // Only "1" counts as success; any other flag, including null, leads to a retry or
                // a failure.
                if (upload_flag == "1")
                {
                    this.UpdateStatus(lineid, "", "分析仪氧量程检查", "已上传");
                    System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "分析仪氧量程自检数据已上传";
                }
                else if (this._failed_again_auto)
                {
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "分析仪氧量程自检数据上传失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString();
                    bool isSuccess = false;
                    // If failed_send_again_times is zero or negative, the loop body never runs and
                    // the record is marked failed right after the notice is logged.
                    for (int i = 0; i < this.failed_send_again_times; i++)
                    {
                        System.Threading.Thread.Sleep(500);
                        this.InterfaceUpload.writeSelfCheckData(fxyylcSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                        if (upload_flag == "1")
                        {
                            isSuccess = true;
                            break;
                        }
                    }
                    if (!isSuccess)
                    {
                        // A failure after retries writes "-1" for this record's ID before the
                        // status label changes.
                        this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                        this.UpdateStatus(lineid, "", "分析仪氧量程检查", "上传失败");
                        msg = msg + "\r\n分析仪氧量程自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台失败，原因：" + upload_informatino;
                    }
                    else
                    {
                        this.UpdateStatus(lineid, "", "分析仪氧量程检查", "已上传");
                        System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                        msg = msg + "\r\n分析仪氧量程自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台成功";
                    }
                }
                else
                {
                    // With retries off, the record is marked failed after one call.
                    this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                    this.UpdateStatus(lineid, "", "分析仪氧量程检查", "上传失败");
                    msg = msg + "\r\n分析仪氧量程自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "分析仪氧量程自检数据上传失败（不允许重发），原因：" + upload_informatino;
                }
            }
            catch (System.Exception ex)
            {
                msg = msg + "\r\n分析仪氧量程自检上传线程运行错误，原因：" + ex.Message;
            }
            finally
            {
                // The entry for this check is saved under its own title.
                FileOpreate.SaveLog(msg, "分析仪氧量程自检上传线程执行日志", 1);
            }
        }
        /// <summary>
        /// 【工具】-【低标气自检数据上传】
        /// </summary>
        private void UpdateSelfCheckDBQ(object SelfCheckData)
        {
            // This method follows the same steps as UpdateSelfCheckJZHX for the low-standard-gas
            // check, except that process data is sent first and the retry notice goes to a
            // separate log entry.
            string msg = "";
            try
            {
                System.Data.DataRow zjrow = (System.Data.DataRow)SelfCheckData;
                System.Data.DataTable ZJTable = zjrow.Table.Clone();
                ZJTable.ImportRow(zjrow);
                if (ZJTable.Rows.Count <= 0)
                {
                    msg += "\r\n低标气自检上传线程执行错误：传入数据为空";
                    return;
                }
                string lineid = ZJTable.Rows[0]["JCGWH"].ToString();
                // The result payload is built before the process-data upload, so a constructor
                // error skips both uploads.
                DBQselfcheck dbqSelfcheck = new DBQselfcheck(ZJTable.Rows[0]);
                msg = msg + "\r\n低标气自检上传线程开始：LINEID:" + lineid;
                // The process-data upload runs before the result upload. It catches and logs its
                // own errors, so a failure there does not stop the result upload that follows.
                this.UploadFqyDbqGcsj(ZJTable.Rows[0]);
                string upload_flag;
                string upload_informatino;
                // The result record is sent only after the process-data attempt has finished,
                // whether that attempt succeeded or not.
                this.InterfaceUpload.writeSelfCheckData(dbqSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                if (upload_flag == "1")
                {
                    this.UpdateStatus(lineid, "", "低标气检查", "已上传");
                    System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "低标气自检数据已上传";
                }
                else if (this._failed_again_auto)
                {
                    // Unlike the other methods, the retry notice is saved right away as its own
                    // entry titled 低标气自检数据发送 and is not added to msg, so it comes before the
                    // method's main log entry.
                    FileOpreate.SaveLog("设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "低标气自检数据上传失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString(), "低标气自检数据发送", 1);
                    bool isSuccess = false;
                    for (int i = 0; i < this.failed_send_again_times; i++)
                    {
                        System.Threading.Thread.Sleep(500);
                        this.InterfaceUpload.writeSelfCheckData(dbqSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                        if (upload_flag == "1")
                        {
                            isSuccess = true;
                            break;
                        }
                    }
                    if (!isSuccess)
                    {
                        // After a failure with retries, the record is marked "-1" and the status
                        // becomes 上传失败. The process-data result has no effect on this.
                        this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                        this.UpdateStatus(lineid, "", "低标气检查", "上传失败");
                        msg = msg + "\r\n低标气自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台失败，原因：" + upload_informatino;
                    }
                    else
                    {
                        this.UpdateStatus(lineid, "", "低标气检查", "已上传");
                        System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                        msg = msg + "\r\n低标气自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台成功";
                    }
                }
                else
                {
                    // With retries off, the single failed result upload marks the record failed.
                    this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                    this.UpdateStatus(lineid, "", "低标气检查", "上传失败");
                    msg = msg + "\r\n低标气自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "低标气自检数据上传失败（不允许重发），原因：" + upload_informatino;
                }
            }
            catch (System.Exception ex)
            {
                msg = msg + "\r\n低标气自检上传线程运行错误，原因：" + ex.Message;
            }
            finally
            {
                // The main entry holds the start, the outcome and any exception; the retry notice
                // was saved separately above.
                FileOpreate.SaveLog(msg, "低标气自检上传线程执行日志", 1);
            }
        }
        /// <summary>
        /// 上传废气仪低标气自检过程数据
        /// </summary>
        private bool UploadFqyDbqGcsj(System.Data.DataRow dr_result)
        {
            try
            {
                // Process data is looked up by the result row's ID, so it has to be stored under
                // the same ID as the result record.
                System.Data.DataTable selfCheckProcessData = this.carinfodb.getSelfCheckProcessData(dr_result["ID"].ToString());
                // If the lookup returns null or no rows, "not found" is logged and the method
                // falls through to return false.
                if (selfCheckProcessData != null && selfCheckProcessData.Rows.Count > 0)
                {
                    // Only the first process row is used, together with the result row, to build
                    // the process payload.
                    DbqProcessSelfcheck dbqProcessSelfcheck = new DbqProcessSelfcheck(dr_result, selfCheckProcessData.Rows[0]);
                    string upload_flag;
                    string upload_informatino;
                    // This sends through writeSelfCheckProcessData and not writeSelfCheckData. It
                    // is a single attempt with no retry or sleep.
                    this.InterfaceUpload.writeSelfCheckProcessData(dbqProcessSelfcheck.ht_selfcheck_process_data, out upload_flag, out upload_informatino);
                    if (upload_flag == "1")
                    {
                        // The method returns true only when the platform's flag is exactly "1",
                        // and it logs that success.
                        FileOpreate.SaveLog("成功", "低标气自检过程数据上传成功", 1);
                        return true;
                    }
                    // Any other flag logs the platform message and returns false.
                    FileOpreate.SaveLog("返回错误信息:" + upload_informatino, "低标气自检过程数据上传失败", 1);
                    return false;
                }
                else
                {
                    FileOpreate.SaveLog("未查询到检测过程数据", "低标气自检过程数据上传失败", 1);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the lookup, the payload constructor or the upload are logged
                // under their own title and lead to the final return false.
                FileOpreate.SaveLog(ex.Message, "低标气自检过程数据上传出错", 1);
            }
            // This is reached after "not found" and after a caught exception.
            return false;
        }
        /// <summary>
        /// 【工具】-【流量计自检数据上传】
        /// </summary>
        private void UpdateSelfCheckLLJ(object SelfCheckData)
        {
            // This method follows the same steps as UpdateSelfCheckJZHX for the flow-meter check,
            // using LLJselfcheck and the status label 流量计检查.
            string msg = "";
            try
            {
                System.Data.DataRow zjrow = (System.Data.DataRow)SelfCheckData;
                System.Data.DataTable ZJTable = zjrow.Table.Clone();
                ZJTable.ImportRow(zjrow);
                if (ZJTable.Rows.Count <= 0)
                {
                    msg += "\r\n流量计自检上传线程执行错误：传入数据为空";
                    return;
                }
                string lineid = ZJTable.Rows[0]["JCGWH"].ToString();
                // The flow-meter payload is built once from the copied row.
                LLJselfcheck lljSelfcheck = new LLJselfcheck(ZJTable.Rows[0]);
                msg = msg + "\r\n流量计自检上传线程开始：LINEID:" + lineid;
                string upload_flag;
                string upload_informatino;
                this.InterfaceUpload.writeSelfCheckData(lljSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                // A first-try success skips the retry branch entirely, with no sleep and no
                // database write.
                if (upload_flag == "1")
                {
                    this.UpdateStatus(lineid, "", "流量计检查", "已上传");
                    System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "流量计自检数据已上传";
                }
                else if (this._failed_again_auto)
                {
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "流量计自检数据上传失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString();
                    bool isSuccess = false;
                    // Each pass waits 500 ms and sends again. With a limit of 1, the worst case is
                    // two calls and 0.5 s of waiting.
                    for (int i = 0; i < this.failed_send_again_times; i++)
                    {
                        System.Threading.Thread.Sleep(500);
                        this.InterfaceUpload.writeSelfCheckData(lljSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                        if (upload_flag == "1")
                        {
                            isSuccess = true;
                            break;
                        }
                    }
                    if (!isSuccess)
                    {
                        // The failed record is marked "-1" by its ID.
                        this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                        this.UpdateStatus(lineid, "", "流量计检查", "上传失败");
                        msg = msg + "\r\n流量计自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台失败，原因：" + upload_informatino;
                    }
                    else
                    {
                        this.UpdateStatus(lineid, "", "流量计检查", "已上传");
                        System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                        msg = msg + "\r\n流量计自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台成功";
                    }
                }
                else
                {
                    // With retries disabled, one failed call ends the upload.
                    this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                    this.UpdateStatus(lineid, "", "流量计检查", "上传失败");
                    msg = msg + "\r\n流量计自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "流量计自检数据上传失败（不允许重发），原因：" + upload_informatino;
                }
            }
            catch (System.Exception ex)
            {
                // Only the exception message reaches the log.
                msg = msg + "\r\n流量计自检上传线程运行错误，原因：" + ex.Message;
            }
            finally
            {
                FileOpreate.SaveLog(msg, "流量计自检上传线程执行日志", 1);
            }
        }
        /// <summary>
        /// 【工具】-【电子环境自检数据上传】
        /// </summary>
        private void UpdateSelfCheckDZHJ(object SelfCheckData)
        {
            // This method follows the same steps as UpdateSelfCheckJZHX for the environment check,
            // using DZHJselfcheck and the status label 电子环境信息检查.
            string msg = "";
            try
            {
                System.Data.DataRow zjrow = (System.Data.DataRow)SelfCheckData;
                System.Data.DataTable ZJTable = zjrow.Table.Clone();
                ZJTable.ImportRow(zjrow);
                if (ZJTable.Rows.Count <= 0)
                {
                    msg += "\r\n电子环境自检上传线程执行错误：传入数据为空";
                    return;
                }
                string lineid = ZJTable.Rows[0]["JCGWH"].ToString();
                // The environment payload is built from the copied row.
                DZHJselfcheck dzhjSelfcheck = new DZHJselfcheck(ZJTable.Rows[0]);
                msg = msg + "\r\n电子环境自检上传线程开始：LINEID:" + lineid;
                string upload_flag;
                string upload_informatino;
                this.InterfaceUpload.writeSelfCheckData(dzhjSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                if (upload_flag == "1")
                {
                    // The status label for this check is 电子环境信息检查, which differs from the 电子环境
                    // wording used in its log text.
                    this.UpdateStatus(lineid, "", "电子环境信息检查", "已上传");
                    System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "电子环境自检数据已上传";
                }
                else if (this._failed_again_auto)
                {
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "电子环境自检数据上传失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString();
                    bool isSuccess = false;
                    // Each resend goes out only after a 500 ms sleep, and the loop stops at the
                    // first "1".
                    for (int i = 0; i < this.failed_send_again_times; i++)
                    {
                        System.Threading.Thread.Sleep(500);
                        this.InterfaceUpload.writeSelfCheckData(dzhjSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                        if (upload_flag == "1")
                        {
                            isSuccess = true;
                            break;
                        }
                    }
                    if (!isSuccess)
                    {
                        // A failure after retries marks the record "-1" before the status changes.
                        this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                        this.UpdateStatus(lineid, "", "电子环境信息检查", "上传失败");
                        msg = msg + "\r\n电子环境自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台失败，原因：" + upload_informatino;
                    }
                    else
                    {
                        this.UpdateStatus(lineid, "", "电子环境信息检查", "已上传");
                        System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                        msg = msg + "\r\n电子环境自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台成功";
                    }
                }
                else
                {
                    // Same outcome without retries: the record is marked failed after one call.
                    this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                    this.UpdateStatus(lineid, "", "电子环境信息检查", "上传失败");
                    msg = msg + "\r\n电子环境自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "电子环境自检数据上传失败（不允许重发），原因：" + upload_informatino;
                }
            }
            catch (System.Exception ex)
            {
                msg = msg + "\r\n电子环境自检上传线程运行错误，原因：" + ex.Message;
            }
            finally
            {
                // One entry per call, saved whichever branch ran.
                FileOpreate.SaveLog(msg, "电子环境自检上传线程执行日志", 1);
            }
        }
        /// <summary>
        /// 【工具】-【烟度计自检数据上传】
        /// </summary>
        private void UpdateSelfCheckYdj(object SelfCheckData)
        {
            // This smoke-meter upload differs from the others: it reads the line's device record
            // to fill extra payload fields, and it never calls UpdateStatus.
            string msg = "";
            try
            {
                System.Data.DataRow zjrow = (System.Data.DataRow)SelfCheckData;
                System.Data.DataTable ZJTable = zjrow.Table.Clone();
                ZJTable.ImportRow(zjrow);
                if (ZJTable.Rows.Count <= 0)
                {
                    msg += "\r\n烟度计自检上传线程执行错误：传入数据为空";
                    return;
                }
                // The line ID is read into JCGWH here. It is used both for the device lookup and
                // in the log text.
                string JCGWH = ZJTable.Rows[0]["JCGWH"].ToString();
                // The line's device record supplies the smoke meter's ID string and its model, and
                // both go into the payload.
                System.Data.DataTable lineDeviceInfo = this.carinfodb.getLineDeviceInfo(JCGWH);
                // If no device record is found for the line, nothing is uploaded and no "-1"
                // status is written; only the log notes the failed lookup.
                if (lineDeviceInfo == null || lineDeviceInfo.Rows.Count < 1)
                {
                    msg += "\r\n烟度计自检上传线程执行错误：查询烟度计信息失败";
                    return;
                }
                // Only the first device row is used.
                string ydjbh = lineDeviceInfo.Rows[0]["YDJBH"].ToString();
                string ydj_jdyxq = "";
                string lgqp_jdyxq = "";
                // The raw device ID is logged under a title built from the line ID, so it can be
                // checked if the split below produces unexpected values.
                FileOpreate.SaveLog(ydjbh, JCGWH + "线烟度计设备信息", 1);
                // The ID is expected as prefix_code|extra. For example, "X_123|ABC" gives ydj_jdyxq
                // "123" and lgqp_jdyxq "ABC". Without both separators, both values stay empty and are
                // still sent.
                if (ydjbh.Contains("_") && ydjbh.Contains("|"))
                {
                    // If '|' appears only in a later underscore segment, as in "A_B_C|D", the
                    // second segment "B" contains no '|', so the index [1] on the next line throws
                    // IndexOutOfRangeException, which the catch logs.
                    ydj_jdyxq = ydjbh.Split('_')[1].Split('|')[0];
                    lgqp_jdyxq = ydjbh.Split('_')[1].Split('|')[1];
                }
                string upload_flag;
                // The device type name is fixed here rather than read from the row. The model
                // comes from the line record.
                YDJselfcheck  ydjSelfcheck = new YDJselfcheck(ZJTable.Rows[0], ydj_jdyxq, lgqp_jdyxq, "不透光烟度计", lineDeviceInfo.Rows[0]["YDJXH"].ToString());
                // The start message is added only after the payload is built, so an error while
                // building the payload leaves no start line in the log.
                msg = msg + "\r\n烟度计自检上传线程开始：LINEID:" + JCGWH;
                string upload_informatino;
                this.InterfaceUpload.writeSelfCheckData(ydjSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                // Success here only raises the shared counter; no status label is set for the
                // smoke meter.
                if (upload_flag == "1")
                {
                    System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "烟度计自检数据已上传";
                }
                else if (this._failed_again_auto)
                {
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "烟度计自检数据上传失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString();
                    bool isSuccess = false;
                    for (int i = 0; i < this.failed_send_again_times; i++)
                    {
                        System.Threading.Thread.Sleep(500);
                        this.InterfaceUpload.writeSelfCheckData(ydjSelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                        if (upload_flag == "1")
                        {
                            isSuccess = true;
                            break;
                        }
                    }
                    if (!isSuccess)
                    {
                        // A failure after retries marks the record "-1", and no status update
                        // follows.
                        this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                        msg = msg + "\r\n烟度计自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台失败，原因：" + upload_informatino;
                    }
                    else
                    {
                        System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                        msg = msg + "\r\n烟度计自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台成功";
                    }
                }
                else
                {
                    // Without retries, the record is marked failed after one call, again with no
                    // status update.
                    this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                    msg = msg + "\r\n烟度计自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "烟度计自检数据上传失败（不允许重发），原因：" + upload_informatino;
                }
            }
            catch (System.Exception ex)
            {
                msg = msg + "\r\n烟度计自检上传线程运行错误，原因：" + ex.Message;
            }
            finally
            {
                // The log is saved once, including after the early returns for missing data.
                FileOpreate.SaveLog(msg, "烟度计自检上传线程执行日志", 1);
            }
        }
        /// <summary>
        ///【工具】-【清空车辆检测状态表】
        /// </summary>
        private void 清空车辆检测状态表ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // clearCarTestStatus reports success as a bool, and each result shows its own message
            // box. Any exception it throws is not caught here.
            if (this.carinfodb.clearCarTestStatus())
            {
                System.Windows.Forms.MessageBox.Show("车辆检测状态表已清空！");
                return;
            }
            System.Windows.Forms.MessageBox.Show("车辆检测状态表清空失败！");

        }
        /// <summary>
        /// 【工具】-【清空待检列表】
        /// </summary>
        private void 清空待检列表ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // This handler works the same way for the waiting list: a bool result from
            // clearCarWaitList picks the message.
            if (this.carinfodb.clearCarWaitList())
            {
                System.Windows.Forms.MessageBox.Show("待检车辆列表已清空！");
                return;
            }
            System.Windows.Forms.MessageBox.Show("待检车辆列表清空失败！");

        }
        /// <summary>
        /// 【工具】-【上传氮氧化物分析仪自检数据】
        /// </summary>
        private void UpdateSelfCheckNOxFxy(object SelfCheckData)
        {
            // This method follows the same steps as UpdateSelfCheckJZHX for the nitrogen-oxide
            // analyser check, using NOxFxyselfcheck and the status label 氮氧化物分析仪检查.
            string msg = "";
            try
            {
                System.Data.DataRow zjrow = (System.Data.DataRow)SelfCheckData;
                System.Data.DataTable ZJTable = zjrow.Table.Clone();
                ZJTable.ImportRow(zjrow);
                if (ZJTable.Rows.Count <= 0)
                {
                    msg += "\r\n氮氧化物分析仪自检上传线程执行错误：传入数据为空";
                    return;
                }
                string lineid = ZJTable.Rows[0]["JCGWH"].ToString();
                // The NOx analyser payload is built from the copied row before any send.
                NOxFxyselfcheck noxFxySelfcheck = new NOxFxyselfcheck(ZJTable.Rows[0]);
                msg = msg + "\r\n氮氧化物分析仪自检上传线程开始：LINEID:" + lineid;
                string upload_flag;
                string upload_informatino;
                this.InterfaceUpload.writeSelfCheckData(noxFxySelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                // On a first-try success, the status and the counter are updated and the retry
                // branch is skipped.
                if (upload_flag == "1")
                {
                    this.UpdateStatus(lineid, "", "氮氧化物分析仪检查", "已上传");
                    System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "氮氧化物分析仪自检数据已上传";
                }
                else if (this._failed_again_auto)
                {
                    msg = msg + "\r\n设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "氮氧化物分析仪自检数据上传失败，开始重新发送，允许重发次数：" + this.failed_send_again_times.ToString();
                    bool isSuccess = false;
                    // Resends are spaced 500 ms apart and stop at the first "1" flag.
                    for (int i = 0; i < this.failed_send_again_times; i++)
                    {
                        System.Threading.Thread.Sleep(500);
                        this.InterfaceUpload.writeSelfCheckData(noxFxySelfcheck.ht_self_check_data, out upload_flag, out upload_informatino);
                        if (upload_flag == "1")
                        {
                            isSuccess = true;
                            break;
                        }
                    }
                    if (!isSuccess)
                    {
                        // A failure after retries writes "-1" by ID and then sets the status to
                        // 上传失败.
                        this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                        this.UpdateStatus(lineid, "", "氮氧化物分析仪检查", "上传失败");
                        msg = msg + "\r\n氮氧化物分析仪自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台失败，原因：" + upload_informatino;
                    }
                    else
                    {
                        this.UpdateStatus(lineid, "", "氮氧化物分析仪检查", "已上传");
                        System.Threading.Interlocked.Increment(ref this.bdzj_ysc_num);
                        msg = msg + "\r\n氮氧化物分析仪自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "自检数据写入平台成功";
                    }
                }
                else
                {
                    // When retries are off, one failed call marks the record failed.
                    this.carinfodb.UpdateSelfCheckZT("-1", ZJTable.Rows[0]["ID"].ToString());
                    this.UpdateStatus(lineid, "", "氮氧化物分析仪检查", "上传失败");
                    msg = msg + "\r\n氮氧化物分析仪自检上传线程执行过程：重发设备编号：" + ZJTable.Rows[0]["SBBH"].ToString() + "氮氧化物分析仪自检数据上传失败（不允许重发），原因：" + upload_informatino;
                }
            }
            catch (System.Exception ex)
            {
                msg = msg + "\r\n氮氧化物分析仪自检上传线程运行错误，原因：" + ex.Message;
            }
            finally
            {
                // The entry for this check is saved under its own title.
                FileOpreate.SaveLog(msg, "氮氧化物分析仪自检上传线程执行日志", 1);
            }
        }
    }
}

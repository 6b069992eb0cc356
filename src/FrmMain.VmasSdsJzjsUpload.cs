/*
 * Uploads one test row for four test kinds; each routine casts its object argument to a DataTable
 * and reads only the first row. ZT gives how far the test has got and YCLZT how far its upload has
 * got. A chain of independent if-blocks sends one picture per step and moves YCLZT on, so one call
 * can catch up several steps. When ZT is 6 and the chain is complete, process data, result data
 * and a project stop go out in that order, and the test's records are cleared. Calls share the
 * upload_testdata_num counter and, for VMAS and SDS, the ht_SRL table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Timers;
using System.Windows.Forms;

namespace RalbeTro
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Walks the VMAS chain 34, 35, 31, 32, 33, 36 when FileOpreate.Interface_Area is 0, and
        /// 31, 32, 33 otherwise, before the end stage. Example with area 0, ZT 31 and YCLZT 2:
        /// picture 34 sets YCLZT 100, picture 35 sets 101 and picture 31 sets 31. The 32 block
        /// needs ZT 32, 33, 6 or 36, so the chain stops there and 31 is written back. A row whose
        /// SRL value is SRLT gets picture indexes with a leading 2, such as 234.
        /// </summary>
        private void UploadVMASData(object obj) //上传VMAS数据
        {
            // Counts running upload routines. Every exit path, early returns included, reaches the
            // matching Interlocked.Decrement in finally, so the count stays balanced across
            // concurrent calls.
            System.Threading.Interlocked.Increment(ref upload_testdata_num); //=线程输）
            // Collects the log text for this call; it is written once, in finally, whatever path
            // the call takes.
            string exceptionStr = "";
            try
            {
                // Works on a copy of the passed table, so later changes to the caller's table do
                // not affect the values read here. A null or non-DataTable argument throws at this
                // point and lands in the outer catch.
                DataTable srcdt = ((DataTable)obj).Copy();

                // An empty table ends the call before any key is read, so no status record is
                // touched and only the log notes it.
                if (srcdt.Rows.Count < 1)
                {
                    exceptionStr += "\r\nVMAS上传线程执行错误：传入数据为空";
                    return;
                }
                // All keys and states come from the first row, and any further rows are ignored. A
                // missing column throws here, before the inner try, so the outer catch only logs
                // it and the stored YCLZT is left as it was.
                string jylsh = srcdt.Rows[0]["JYLSH"].ToString();
                string jycs = srcdt.Rows[0]["JYCS"].ToString();
                string zt = srcdt.Rows[0]["ZT"].ToString();
                string yclzt = srcdt.Rows[0]["YCLZT"].ToString();
                string clhp = srcdt.Rows[0]["CLHP"].ToString();
                string hpzl = srcdt.Rows[0]["HPZL"].ToString();
                exceptionStr += "\r\nVMAS上传线程开始：CLHP:" + clhp + "|HPZL:" + hpzl + "|JYLSH:" + jylsh + "|JYCS:" + jycs + "|ZT:" + zt + "|YCLZT:" + yclzt;
                
                // Holds the picture index sent by the current stage. For an SRLT row each index
                // gets a leading 2, so 31 becomes 231.
                string pic_index = "";
                //判断双燃料车辆
                string srl = ht_SRL.ContainsKey(jylsh + jycs) ? ht_SRL[jylsh + jycs].ToString() : "";
                // ht_SRL is keyed by the JYLSH string followed by the JYCS string. A row without
                // an entry gets an empty SRL and follows the plain path.
                exceptionStr += "|SRL：" + srl;

                // From here on JYLSH and JYCS are known, so any exception in the stages is caught
                // below and marks the upload as failed with YCLZT -1.
                try
                {
                    //ZT=1、YCLZT=? ---->项目开始
                    if (zt == "1")
                    {
                        string RtnMessage = "";
                        // An SRLT row sends no project start and only stores ZT 2 while moving the
                        // local YCLZT to 2. The local ZT stays 1, which no later block accepts, so
                        // this call ends by writing YCLZT 2.
                        if (srl == "SRLT") //双燃料气体（ZT为1不发项目开始）
                        {
                            yclzt = "2"; //继续以燃料的状态上传
                            if (carinfodb.UpdateCarTestStatusZT("2", jylsh, jycs, RtnMessage))
                                exceptionStr += "\r\n双燃料气体燃料检测过程不发项目开始：更新允许开始状态成功";
                            else
                                exceptionStr += "\r\n双燃料气体燃料检测过程不发项目开始：更新允许开始状态失败";
                        }
                        else
                        {
                            //4.2.4.1项目开始 发送TestStatus=0，YCLZT原地踏步
                            if (UpdateProjectStart(srcdt.Rows[0], out RtnMessage))
                            {
                                // Success moves the local YCLZT to 2, the value each picture chain
                                // starts from, and stores ZT 2 with the reply text. A failed ZT
                                // write is only logged.
                                yclzt = "2";
                                if (carinfodb.UpdateCarTestStatusZT("2", jylsh, jycs, RtnMessage))
                                    exceptionStr += "\r\nVMAS上传线程执行过程：项目开始发送成功";
                                else
                                    exceptionStr += "\r\nVMAS上传线程执行过程：更新允许开始状态失败";
                            }
                            else
                            {
                                // A refused start stores ZT 3 with the reply and YCLZT -1, then
                                // returns. The return skips the final YCLZT write below, so -1
                                // stays, while finally still saves the log.
                                carinfodb.UpdateCarTestStatusZT("3", jylsh, jycs, RtnMessage);
                                carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                UpdateStatus(jylsh, jycs, "备注", "项目开始发送失败");
                                exceptionStr += "\r\nVMAS上传线程执行过程：不允许开始，原因：" + RtnMessage;
                                return;
                            }
                        }
                    }

                    //NYD: YCLZT=100
                    if (FileOpreate.Interface_Area == 0 && (zt == "100" || zt == "101" || zt == "31") && yclzt == "2")
                    {
                        if (srl == "SRLT") pic_index = "234";
                        else pic_index = "34";
                        // The new YCLZT lives only in the local variable until the write after the
                        // last block, so a later failure in the same call replaces it with -1.
                        if (UpdateCapturePicture(srcdt.Rows[0], pic_index))
                        {
                            yclzt = "100";
                            exceptionStr += "\r\nVMAS上传线程执行过程：照片" + pic_index + "发送成功";
                        }
                        else
                        {
                            // Apart from the ZT 1 branch, every stage block needs a specific
                            // earlier YCLZT, so -1 matches none of them and the row stays stopped
                            // until something else resets it. The return keeps the final write
                            // from overwriting the -1.
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "简易瞬态工况照片" + pic_index +"发送失败");
                            exceptionStr += "\r\nVMAS上传线程执行过程：照片" + pic_index +"发送失败";
                            return;
                        }
                    }

                    //AD: YCLZT=101
                    //MEXA6000：对点100到90照片
                    if (FileOpreate.Interface_Area == 0 && (zt == "101" || zt == "31") && yclzt == "100")
                    {
                        if (srl == "SRLT") pic_index = "235";
                        else pic_index = "35";
                        if (UpdateCapturePicture(srcdt.Rows[0], pic_index))
                        {
                            yclzt = "101";
                            exceptionStr += "\r\nVMAS上传线程执行过程：照片" + pic_index + "发送成功";
                        }
                        else
                        {
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "简易瞬态工况照片" + pic_index + "发送失败");
                            exceptionStr += "\r\nVMAS上传线程执行过程：照片" + pic_index + "发送失败";
                            return;
                        }
                    }

                    //3.1.1 实时数据点上传-VMAS检测过程中进入工况- 速度为30
                    //MEXA6000：对点100到90照片处理后（YCLZT=101在开始上传实时数据之前） 或者YCLZT=2
					if ((zt == "31" || zt == "32" || zt == "33" || zt == "34" || zt =="35" ||zt =="36" || zt =="6") && (
                        (FileOpreate.Interface_Area == 0 && yclzt == "101") || (FileOpreate.Interface_Area != 0 && yclzt == "2")))
                    {

                        if (srl == "SRLT") pic_index = "231";
                        else pic_index = "31";
                        if (UpdateCapturePicture(srcdt.Rows[0], pic_index))
                        {
                            yclzt = "31";
                            exceptionStr += "\r\nVMAS上传线程执行过程：照片" + pic_index + "发送成功";
                        }
                        else
                        {
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "简易瞬态工况照片"+pic_index+"发送失败");
                            exceptionStr += "\r\nVMAS上传线程执行过程：照片" + pic_index + "发送失败";
                            return;
                        }
                    }

                   

                    //3.1.1 实时数据点上传-VMAS检测过程中进入加载工况- 速度超过32
                    if ((zt == "32" || zt == "33" || zt == "6" || (FileOpreate.Interface_Area == 0 && zt == "36")) && yclzt == "31")
                    {
                        if (srl == "SRLT") pic_index = "232";
                        else pic_index = "32";
                        if (UpdateCapturePicture(srcdt.Rows[0], pic_index))
                        {
                            yclzt = "32";
                            exceptionStr += "\r\nVMAS上传线程执行过程：照片" + pic_index + "发送成功";
                        }
                        else
                        {
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "简易瞬态工况 32km/h照片发送失败");
                            exceptionStr += "\r\nVMAS上传线程执行过程：照片" + pic_index + "发送失败";
                            return;
                        }

                    }

                    //3.1.1 实时数据点上传-VMAS检测过程中进入加载工况- 速度超过50km/h
                    if ((zt == "33" || zt == "6" || (FileOpreate.Interface_Area == 0 && zt == "36")) && yclzt == "32")
                    {
                        if (srl == "SRLT") pic_index = "233";
                        else pic_index = "33";
                        if (UpdateCapturePicture(srcdt.Rows[0], pic_index))
                        {
                            yclzt = "33";
                            exceptionStr += "\r\nVMAS上传线程执行过程：照片" + pic_index + "发送成功";
                        }
                        else
                        {
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "简易瞬态工况 50km/h照片发送失败");
                            exceptionStr += "\r\nVMAS上传线程执行过程：照片" + pic_index + "发送失败";
                            return;
                        }
 
                    }

                    //AD MEXA 检测结束前15秒
                    if (FileOpreate.Interface_Area == 0 && (zt == "36" || zt == "6") && yclzt == "33")
                    {
                        if (srl == "SRLT") pic_index = "236";
                        else pic_index = "36";
                        if (UpdateCapturePicture(srcdt.Rows[0], pic_index))
                        {
                            yclzt = "36";
                            exceptionStr += "\r\nVMAS上传线程执行过程：照片" + pic_index + "发送成功";
                        }
                        else
                        {
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "简易瞬态工况检测结束前15秒照片发送失败");
                            exceptionStr += "\r\nVMAS上传线程执行过程：照片" + pic_index + "发送失败";
                            return;
                        }

                    }


                    //ZT=6、YCLZT=？ ---->项目结束
                    if (zt == "6" && ((FileOpreate.Interface_Area == 0 && yclzt == "36") || (FileOpreate.Interface_Area != 0 && yclzt == "33")))
                    {
                        //双燃料气体燃料检测准备，不发测试结果
                        if (srl == "SRL")
                        {
                            // A row flagged SRL sends no process or result data and its records
                            // are not cleared. It falls through to the final write, which stores
                            // YCLZT 6 and sets the remark again.
                            yclzt = "6";
                            UpdateStatus(jylsh, jycs, "备注", "双燃料气体燃料检测准备");
                        }
                        else
                        {
                            // The OBD lookup uses the plate and the name that
                            // InterfaceUpload.ht_hpzl_name gives for the plate type code. Its
                            // answer is passed on to the process upload.
                            bool have_obd = carinfodb.checkCarHaveOBD(clhp, InterfaceUpload.ht_hpzl_name[hpzl].ToString());
                            exceptionStr += "\r\nVMAS上传线程执行过程，确定车辆有无OBD为：" + (have_obd ? "有" : "无");
                            // Process data, result data and project stop are sent in that order,
                            // each only after the previous one succeeded. The result call's
                            // RtnMessage is handed to the stop call.
                            if (UpdateVmasProcess(jylsh, jycs, have_obd))
                            {
                                exceptionStr += "\r\nVMAS上传线程执行过程：过程数据发送成功";
                                string RtnMessage = "";
                                if (UpdateVmasResult(jylsh, jycs, out RtnMessage))
                                {
                                    exceptionStr += "\r\nVMAS上传线程执行过程：结果数据发送成功";
                                    //4.2.5项目结束命令
                                    if (UpdateProjectStop(srcdt.Rows[0], RtnMessage))
                                    {
                                        // This 6 is never written to YCLZT, because the status
                                        // record is deleted below and the method returns before
                                        // the final write.
                                        yclzt = "6";
                                        UpdateStatus(jylsh, jycs, "备注", "联网上传完毕");
                                        // Adds the finished test to the grid with its line, its
                                        // test time and the tag VMAS.
                                        DgvAddRow(srcdt.Rows[0]["LINEID"].ToString(), jylsh, clhp, hpzl, jycs, srcdt.Rows[0]["JCSJ"].ToString(), "VMAS");
                                        // Clears the live status, wait-list entry and wait cache
                                        // for this test.
                                        carinfodb.DeleteCarTestStatus(jylsh, jycs); // 删除车辆实时状态表记录
                                        carinfodb.deleteCarInWaitlist(jylsh, jycs); // 删除等待队列表中相应记录
                                        ClearWaitCarCache(false, jylsh, jycs);//清除相应等待队列等待时间
                                        if (srl == "SRLT")
                                        {
                                            // An SRLT test also clears the records kept under
                                            // JYLSH with every TF_ removed, so TF_A becomes A.
                                            // Both keys leave ht_SRL, so a later row with either
                                            // key gets an empty SRL.
                                            string jylsh1 = jylsh.Replace("TF_", "");
                                            ht_SRL.Remove(jylsh + jycs); //去除双燃料车辆记录
                                            ht_SRL.Remove(jylsh1 + jycs); //去除双燃料车辆记录
                                            carinfodb.DeleteCarTestStatus(jylsh1, jycs); // 删除车辆实时状态表记录
                                            carinfodb.deleteCarInWaitlist(jylsh1, jycs); // 删除等待队列表中相应记录
                                            ClearWaitCarCache(false, jylsh1, jycs);//清除相应等待队列等待时间

                                        }
                                        exceptionStr += "\r\nVMAS上传线程执行过程：项目结束发送成功，所有数据上传完毕";
                                        // The remark 联网上传完毕 is kept, so the UI tick drops the row from the upload grid.
                                        return;
                                    }
                                    else
                                    {
                                        // A failed stop leaves process and result data already
                                        // sent. YCLZT -1 then keeps every stage, this one
                                        // included, from matching again.
                                        carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                        UpdateStatus(jylsh, jycs, "备注", "项目结束发送失败");
                                        exceptionStr += "\r\nVMAS上传线程执行过程：检测结束上传失败";
                                        return;
                                    }
                                }
                                else
                                {
                                    // A failed result upload stops before the project stop is
                                    // sent.
                                    carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    UpdateStatus(jylsh, jycs, "备注", "简易瞬态工况结果数据发送失败");
                                    exceptionStr += "\r\nVMAS上传线程执行过程：结果数据上传失败";
                                    return;
                                }
                            }
                            else
                            {
                                // A failed process upload stops before any result data are sent.
                                carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                UpdateStatus(jylsh, jycs, "备注", "简易瞬态工况过程数据发送失败");
                                exceptionStr += "\r\nVMAS上传线程执行过程：过程数据上传失败";
                                return;
                            }
                        }
                    }

                    // Persists the furthest step reached in this call, which is the value read in
                    // when no block matched, and writes a remark that names it.
                    carinfodb.UpdateCarTestStatusYCLZT(yclzt, jylsh, jycs);
                    UpdateStatus(jylsh, jycs, "备注", "状态：" + yclzt + "数据上传完");
                }
                catch (Exception ex)
                {
                    // Any exception in the stages, for example from a picture or OBD call, marks
                    // the upload failed. No remark is written on this path.
                    carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                    exceptionStr += "\r\nVMAS上传线程数据上传出错：" + ex.Message;
                }
            }
            catch (Exception ex1)
            {
                // Catches failures before the inner try, such as a bad argument or a missing
                // column, where no status record is updated.
                exceptionStr += "\r\nVMAS上传线程运行错误原因：" + ex1.Message;
            }
            finally
            {
                // Runs on every path, early returns included, so the counter and the log stay in
                // step with each call.
                System.Threading.Interlocked.Decrement(ref upload_testdata_num);
                FileOpreate.SaveLog(exceptionStr, "VMAS上传线程运行日志", 1);
            }
        }

        /// <summary>
        /// Walks the SDS chain 11, 12, 13 and then the end stage, with no dependence on
        /// Interface_Area. Example with ZT 13 and YCLZT 2: pictures 11, 12 and 13 go out in turn.
        /// The end stage needs ZT 6, so it is skipped and 13 is written back.
        /// </summary>
        private void UploadSDSData(object obj) //上传SDS数据
        {
            
            // Shares the counter with the other routines; the matching decrement is in finally.
            System.Threading.Interlocked.Increment(ref upload_testdata_num); //=线程输）

            string exceptionStr = "";
            try
            {
                // As in the VMAS routine, a bad argument goes to the outer catch and an empty
                // table returns before any key is read.
                DataTable srcdt = ((DataTable)obj).Copy();

                if (srcdt.Rows.Count < 1)
                {
                    exceptionStr += "\r\nSDS上传线程执行错误：传入数据为空";
                    return;
                }
                string jylsh = srcdt.Rows[0]["JYLSH"].ToString();
                string jycs = srcdt.Rows[0]["JYCS"].ToString();
                string zt = srcdt.Rows[0]["ZT"].ToString();
                string yclzt = srcdt.Rows[0]["YCLZT"].ToString();
                string clhp = srcdt.Rows[0]["CLHP"].ToString();
                string hpzl = srcdt.Rows[0]["HPZL"].ToString();
                exceptionStr += "\r\nSDS上传线程开始：CLHP:" + clhp + "|HPZL:" + hpzl + "|JYLSH:" + jylsh + "|JYCS:" + jycs + "|ZT:" + zt + "|YCLZT:" + yclzt;

                string pic_index = "";
                //判断双燃料车辆
                string srl = ht_SRL.ContainsKey(jylsh + jycs) ? ht_SRL[jylsh + jycs].ToString() : "";
                exceptionStr += "|SRL：" + srl;

                
                try
                {
                    //ZT=1、YCLZT=1 ---->项目开始
                    if (zt == "1")
                    {
                        string RtnMessage = "";
                        // As in VMAS, an SRLT row sends no project start. The local ZT stays 1,
                        // which no later block accepts, so only YCLZT 2 is written.
                        if (srl == "SRLT") //双燃料气体（ZT为1不发项目开始）
                        {
                            yclzt = "2"; //继续以燃料的状态上传
                            if (carinfodb.UpdateCarTestStatusZT("2", jylsh, jycs, RtnMessage))
                                exceptionStr += "\r\n双燃料气体燃料检测过程不发项目开始：更新允许开始状态成功";
                            else
                                exceptionStr += "\r\n双燃料气体燃料检测过程不发项目开始：更新允许开始状态失败";
                        }
                        else
                        {
                            //4.2.4.1项目开始 发送TestStatus=0，YCLZT原地踏步
                            if (UpdateProjectStart(srcdt.Rows[0], out RtnMessage))
                            {
                                yclzt = "2";
                                if (carinfodb.UpdateCarTestStatusZT("2", jylsh, jycs, RtnMessage))
                                    exceptionStr += "\r\nSDS上传线程执行过程：项目开始发送成功";
                                else
                                    exceptionStr += "\r\nSDS上传线程执行过程：更新允许开始状态失败";
                            }
                            else
                            {
                                // A refused start stores ZT 3 and YCLZT -1 and returns, so the
                                // final write cannot replace the -1.
                                carinfodb.UpdateCarTestStatusZT("3", jylsh, jycs, RtnMessage);
                                carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                UpdateStatus(jylsh, jycs, "备注", "项目开始发送失败");
                                exceptionStr += "\r\nSDS上传线程执行过程：不允许开始，原因：" + RtnMessage;
                                return;
                            }
                        }
                    }

                    //YCLZT=11
                    if ((zt == "11" || zt == "12" || zt == "13" || zt == "6") && yclzt == "2")
                    {
                        // ZT 11, 12, 13 or 6 all send picture 11 first, so a late upload still
                        // sends the pictures in order.
                        if (srl == "SRLT") pic_index = "211";
                        else pic_index = "11";
                        if (UpdateCapturePicture(srcdt.Rows[0], pic_index))
                        {
                            yclzt = "11";
                            exceptionStr += "\r\nSDS上传线程执行过程：照片" + pic_index + "发送成功";
                        }
                        else
                        {
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "高怠速第一秒照片发送失败");
                            exceptionStr += "\r\nSDS上传线程执行过程：照片" + pic_index + "发送失败";
                            return;
                        }
                    }
                    //YCLZT=12
                    if ((zt == "12" || zt == "13" || zt == "6") && yclzt == "11")
                    {
                        // Only reachable once YCLZT is 11, set either by the previous block in
                        // this call or by an earlier call.
                        if (srl == "SRLT") pic_index = "212";
                        else pic_index = "12";
                        if (UpdateCapturePicture(srcdt.Rows[0], pic_index))
                        {
                            yclzt = "12";
                            exceptionStr += "\r\nSDS上传线程执行过程：照片" + pic_index + "发送成功";
                        }
                        else
                        {
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "怠速第一秒照片发送失败");
                            exceptionStr += "\r\nSDS上传线程执行过程：照片" + pic_index + "发送失败";
                            return;
                        }
                    }
                    //YCLZT=13
                    if ((zt == "13" || zt == "6") && yclzt == "12")
                    {
                        // Last picture of the SDS chain; the end stage below needs YCLZT 13.
                        if (srl == "SRLT") pic_index = "213";
                        else pic_index = "13";
                        if (UpdateCapturePicture(srcdt.Rows[0], pic_index))
                        {
                            yclzt = "13";
                            exceptionStr += "\r\nSDS上传线程执行过程：照片" + pic_index + "发送成功";
                        }
                        else
                        {
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "怠速最后一秒照片发送失败");
                            exceptionStr += "\r\nSDS上传线程执行过程：照片" + pic_index + "发送失败";
                            return;
                        }
                    }

                    //ZT=6、YCLZT=？ ---->项目结束
                    if (zt == "6" && yclzt == "13")
                    {
                        //双燃料气体燃料检测准备，不发测试结果
                        if (srl == "SRL")
                        {
                            // A row flagged SRL stops here without process or result data and
                            // falls through to the final write of YCLZT 6.
                            yclzt = "6";
                            UpdateStatus(jylsh, jycs, "备注", "双燃料气体燃料检测准备");
                        }
                        else
                        {
                            // Same OBD lookup as in VMAS; the answer goes to UpdateSdsProcess.
                            bool have_obd = carinfodb.checkCarHaveOBD(clhp, InterfaceUpload.ht_hpzl_name[hpzl].ToString());
                            exceptionStr += "\r\nSDS上传线程执行过程，确定车辆有无OBD为：" + (have_obd ? "有" : "无");
                            if (UpdateSdsProcess(jylsh, jycs, have_obd))
                            {
                                exceptionStr += "\r\nSDS上传线程执行过程：过程数据发送成功";
                                string RtnMessage = "";
                                // UpdateSdsResult fills RtnMessage, which the stop call then
                                // receives.
                                if (UpdateSdsResult(jylsh, jycs, out RtnMessage))
                                {
                                    exceptionStr += "\r\nSDS上传线程执行过程：结果数据发送成功";
                                    //4.2.5项目结束命令
                                    if (UpdateProjectStop(srcdt.Rows[0], RtnMessage))
                                    {
                                        // This 6 is not stored, as the status record is deleted
                                        // below and the method returns.
                                        yclzt = "6";
                                        UpdateStatus(jylsh, jycs, "备注", "联网上传完毕");
                                        // The grid row is tagged SDS.
                                        DgvAddRow(srcdt.Rows[0]["LINEID"].ToString(),jylsh, clhp, hpzl, jycs, srcdt.Rows[0]["JCSJ"].ToString(), "SDS");
                                        carinfodb.DeleteCarTestStatus(jylsh, jycs); // 删除车辆实时状态表记录
                                        carinfodb.deleteCarInWaitlist(jylsh, jycs); // 删除等待队列表中相应记录
                                        ClearWaitCarCache(false, jylsh, jycs);//清除相应等待队列等待时间

                                        if (srl == "SRLT")
                                        {
                                            // Same paired cleanup as in VMAS. The key with TF_
                                            // removed is cleared too, and both keys leave ht_SRL.
                                            string jylsh1 = jylsh.Replace("TF_", "");
                                            ht_SRL.Remove(jylsh + jycs); //去除双燃料车辆记录
                                            ht_SRL.Remove(jylsh1 + jycs); //去除双燃料车辆记录
                                            carinfodb.DeleteCarTestStatus(jylsh1, jycs); // 删除车辆实时状态表记录
                                            carinfodb.deleteCarInWaitlist(jylsh1, jycs); // 删除等待队列表中相应记录
                                            ClearWaitCarCache(false, jylsh1, jycs);//清除相应等待队列等待时间

                                        }
                                        exceptionStr += "\r\nSDS上传线程执行过程：项目结束命令发送成功、所有数据上传完毕";
                                        // The remark 联网上传完毕 is kept, so the UI tick drops the row from the upload grid.
                                        return;
                                    }
                                    else
                                    {
                                        // A failed stop sets YCLZT -1 after process and result
                                        // data have already been sent.
                                        carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                        UpdateStatus(jylsh, jycs, "备注", "项目结束发送失败");
                                        exceptionStr += "\r\nSDS上传线程执行过程：检测结束上传失败";
                                        return;
                                    }
                                }
                                else
                                {
                                    // A failed result upload stops before the project stop.
                                    carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    UpdateStatus(jylsh, jycs, "备注", "双怠速结果数据发送失败");
                                    exceptionStr += "\r\nSDS上传线程执行过程：结果数据上传失败";
                                    return;
                                }
                            }
                            else
                            {
                                // A failed process upload stops before any result data are sent.
                                carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                UpdateStatus(jylsh, jycs, "备注", "双怠速过程数据发送失败");
                                exceptionStr += "\r\nSDS上传线程执行过程：过程数据上传失败";
                                return;
                            }
                        }
                    }

                    // Reached when no failure returned early and the end stage did not finish, the
                    // SRL branch included.
                    carinfodb.UpdateCarTestStatusYCLZT(yclzt, jylsh, jycs);
                    UpdateStatus(jylsh, jycs, "备注", "状态：" + yclzt + "数据上传完");
                }
                catch (Exception ex)
                {

                    // Marks the upload failed on any exception in the stages.
                    carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                    exceptionStr += "\r\nSDS上传线程数据上传出错：" + ex.Message;

                }
            }
            catch (Exception ex1)
            {
                exceptionStr += "\r\nSDS上传线程运行错误原因：" + ex1.Message;
            }
            finally
            {
                // Balances the increment at the top on every path.
                System.Threading.Interlocked.Decrement(ref upload_testdata_num);
                FileOpreate.SaveLog(exceptionStr, "SDS上传线程运行日志", 1);
            }
        }

        /// <summary>
        /// Walks the SDSM chain 81, 82 and then the end stage. Unlike SDS it reads no ht_SRL entry,
        /// so it has no dual-fuel branch and its picture indexes are fixed. The end stage reuses
        /// UpdateSdsProcess for process data but sends results through UpdateSdsMResult.
        /// </summary>
        private void UploadSDSMData(object obj) //上传SDSM数据
        {

            System.Threading.Interlocked.Increment(ref upload_testdata_num); //=线程输）

            string exceptionStr = "";
            try
            {
                DataTable srcdt = ((DataTable)obj).Copy();

                if (srcdt.Rows.Count < 1)
                {
                    exceptionStr += "\r\nSDSM上传线程执行错误：传入数据为空";
                    return;
                }
                string jylsh = srcdt.Rows[0]["JYLSH"].ToString();
                string jycs = srcdt.Rows[0]["JYCS"].ToString();
                string zt = srcdt.Rows[0]["ZT"].ToString();
                string yclzt = srcdt.Rows[0]["YCLZT"].ToString();
                string clhp = srcdt.Rows[0]["CLHP"].ToString();
                string hpzl = srcdt.Rows[0]["HPZL"].ToString();
                exceptionStr += "\r\nSDSM上传线程开始：CLHP:" + clhp + "|HPZL:" + hpzl + "|JYLSH:" + jylsh + "|JYCS:" + jycs + "|ZT:" + zt + "|YCLZT:" + yclzt;


                try
                {
                    //4.2.4.1项目开始 发送TestStatus未0，YCLZT保持2
                    if (zt == "1")
                    {
                        string RtnMessage = "";
                        // Every ZT 1 row sends the project start here, since this routine has no
                        // SRLT case.
                        if (UpdateProjectStart(srcdt.Rows[0], out RtnMessage))
                        {
                            yclzt = "2";
                            if (carinfodb.UpdateCarTestStatusZT("2", jylsh, jycs, RtnMessage))
                                exceptionStr += "\r\nSDSM上传线程执行过程：项目开始发送成功";
                            else
                                exceptionStr += "\r\nSDSM上传线程执行过程：更新允许开始状态失败";
                        }
                        else
                        {
                            // A refused start stores ZT 3 and YCLZT -1 and returns before the
                            // final write.
                            carinfodb.UpdateCarTestStatusZT("3", jylsh, jycs, RtnMessage);
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "项目开始发送失败");
                            exceptionStr += "\r\nSDSM上传线程执行过程：不允许开始，原因：" + RtnMessage;
                            return;
                        }
                    }

                    //YCLZT=81
                    if ((zt == "81" || zt == "82" || zt == "6") && yclzt == "2")
                    {
                        // ZT 81, 82 or 6 together with YCLZT 2 sends picture 81, so a later ZT
                        // still sends 81 before 82.
                        if (UpdateCapturePicture(srcdt.Rows[0], "81"))
                        {
                            yclzt = "81";
                            exceptionStr += "\r\nSDSM上传线程执行过程：照片81发送成功";
                        }
                        else
                        {
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "双怠速（摩）怠速第一秒照片发送失败");
                            exceptionStr += "\r\nSDSM上传线程执行过程：照片81发送失败";
                            return;
                        }
                    }
                    //YCLZT=82
                    if ((zt == "82" || zt == "6") && yclzt == "81")
                    {
                        // Picture 82 needs YCLZT 81, set either just above or by an earlier call.
                        if (UpdateCapturePicture(srcdt.Rows[0], "82"))
                        {
                            yclzt = "82";
                            exceptionStr += "\r\nSDSM上传线程执行过程：照片82发送成功";
                        }
                        else
                        {
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "双怠速（摩）怠速最后一秒照片发送失败");
                            exceptionStr += "\r\nSDSM上传线程执行过程：照片82发送失败";
                            return;
                        }
                    }
                    //ZT=6、YCLZT=？ ---->项目结束
                    if (zt == "6" && yclzt == "82")
                    {
                        // Same OBD lookup as in the other routines; the answer goes to
                        // UpdateSdsProcess.
                        bool have_obd = carinfodb.checkCarHaveOBD(clhp, InterfaceUpload.ht_hpzl_name[hpzl].ToString());
                        exceptionStr += "\r\nSDSM上传线程执行过程，确定车辆有无OBD为：" + (have_obd ? "有" : "无");
                        if (UpdateSdsProcess(jylsh, jycs, have_obd))
                        {
                            exceptionStr += "\r\nSDSM上传线程执行过程：过程数据发送成功";
                            string RtnMessage = "";
                            // UpdateSdsMResult fills RtnMessage for the stop call.
                            if (UpdateSdsMResult(jylsh, jycs, out RtnMessage))
                            {
                                exceptionStr += "\r\nSDSM上传线程执行过程：结果数据发送成功";
                                //4.2.5项目结束命令
                                if (UpdateProjectStop(srcdt.Rows[0], RtnMessage))
                                {
                                    // This 6 is not stored, as the status record is deleted below
                                    // and the method returns.
                                    yclzt = "6";
                                    UpdateStatus(jylsh, jycs, "备注", "联网上传完毕");
                                    DgvAddRow(srcdt.Rows[0]["LINEID"].ToString(), jylsh, clhp, hpzl, jycs, srcdt.Rows[0]["JCSJ"].ToString(), "SDSM");
                                    carinfodb.DeleteCarTestStatus(jylsh, jycs); // 删除车辆实时状态表记录
                                    carinfodb.deleteCarInWaitlist(jylsh, jycs); // 删除等待队列表中相应记录
                                    exceptionStr += "\r\nSDSM上传线程执行过程：项目结束命令发送成功、所有数据上传完毕";
                                    // The wait cache is cleared after the status and wait-list
                                    // records, and no TF_ paired cleanup runs in this routine.
                                    ClearWaitCarCache(false, jylsh, jycs);//清除相应等待队列等待时间
                                    // The remark 联网上传完毕 is kept, so the UI tick drops the row from the upload grid.
                                    return;
                                  }
                                else
                                {
                                    // A failed stop sets YCLZT -1 after process and result data
                                    // have already been sent.
                                    carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    UpdateStatus(jylsh, jycs, "备注", "项目结束发送失败");
                                    exceptionStr += "\r\nSDSM上传线程执行过程：检测结束上传失败";
                                    return;
                                }
                            }
                            else
                            {
                                // A failed result upload stops before the project stop.
                                carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                UpdateStatus(jylsh, jycs, "备注", "双怠速（摩）结果数据发送失败");
                                exceptionStr += "\r\nSDSM上传线程执行过程：结果数据上传失败";
                                return;
                            }
                        }
                        else
                        {
                            // A failed process upload stops before any result data are sent.
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "双怠速（摩）过程数据发送失败");
                            exceptionStr += "\r\nSDSM上传线程执行过程：过程数据上传失败";
                            return;
                        }
                    }

                    // Persists the furthest step reached in this call and writes a remark that
                    // names it.
                    carinfodb.UpdateCarTestStatusYCLZT(yclzt, jylsh, jycs);
                    UpdateStatus(jylsh, jycs, "备注", "状态：" + yclzt + "数据上传完");
                }
                catch (Exception ex)
                {

                    // Marks the upload failed on any exception in the stages.
                    carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                    exceptionStr += "\r\nASM上传线程数据上传出错：" + ex.Message;

                }
            }
            catch (Exception ex1)
            {
                exceptionStr += "\r\nASM上传线程运行错误原因：" + ex1.Message;
            }
            finally
            {
                // Balances the increment on every path and saves the log under the SDSM name.
                System.Threading.Interlocked.Decrement(ref upload_testdata_num);
                FileOpreate.SaveLog(exceptionStr, "SDSM上传线程运行日志", 1);
            }
        }

        /// <summary>
        /// Walks the JZJS chain 41, 43 and then the end stage, with fixed picture indexes and no
        /// ht_SRL lookup. Example with ZT 6 and YCLZT 2: pictures 41 and 43 go out, then the end
        /// stage sends process, result and stop. The test's records are then deleted without the
        /// final YCLZT write.
        /// </summary>
        private void UploadJZJSData(object obj) //上传加载减速数据
        {

            System.Threading.Interlocked.Increment(ref upload_testdata_num); //=线程输）

            string exceptionStr = "";
            try
            {
                DataTable srcdt = ((DataTable)obj).Copy();

                if (srcdt.Rows.Count < 1)
                {
                    exceptionStr += "\r\nJZJS上传线程执行错误：传入数据为空";
                    return;
                }
                string jylsh = srcdt.Rows[0]["JYLSH"].ToString();
                string jycs = srcdt.Rows[0]["JYCS"].ToString();
                string zt = srcdt.Rows[0]["ZT"].ToString();
                string yclzt = srcdt.Rows[0]["YCLZT"].ToString();
                string clhp = srcdt.Rows[0]["CLHP"].ToString();
                string hpzl = srcdt.Rows[0]["HPZL"].ToString();
                exceptionStr += "\r\nJZJS上传线程开始：CLHP:" + clhp + "|HPZL:" + hpzl + "|JYLSH:" + jylsh + "|JYCS:" + jycs + "|ZT:" + zt + "|YCLZT:" + yclzt;

                try
                {
                    //4.2.4.1项目开始 发送TestStatus未0，YCLZT保持2
                    if (zt == "1")
                    {
                        string RtnMessage = "";
                        // Every ZT 1 row sends the project start here; this routine has no
                        // dual-fuel case.
                        if (UpdateProjectStart(srcdt.Rows[0], out RtnMessage))
                        {
                            yclzt = "2";
                            if (carinfodb.UpdateCarTestStatusZT("2", jylsh, jycs, RtnMessage))
                                exceptionStr += "\r\nJZJS上传线程执行过程：项目开始发送成功";
                            else
                                exceptionStr += "\r\nJZJS上传线程执行过程：更新允许开始状态失败";
                        }
                        else
                        {
                            // A refused start stores ZT 3 and YCLZT -1 and returns before the
                            // final write.
                            carinfodb.UpdateCarTestStatusZT("3", jylsh, jycs, RtnMessage);
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "项目开始发送失败");
                            exceptionStr += "\r\nJZJS上传线程执行过程：不允许开始，原因：" + RtnMessage;
                            return;
                        }
                    }

                    //YCLZT=41
                    if ((zt == "41" || zt == "43" || zt == "6") && yclzt == "2")
                    {
                        // ZT 41, 43 or 6 together with YCLZT 2 sends picture 41 first, so a later
                        // ZT still gets both pictures in order.
                        if (UpdateCapturePicture(srcdt.Rows[0], "41"))
                        {
                            yclzt = "41";
                            exceptionStr += "\r\nJZJS上传线程执行过程：照片41发送成功";
                        }
                        else
                        {
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "加载减速 100%照片发送失败");
                            exceptionStr += "\r\nJZJS上传线程执行过程：照片41发送失败";
                            return;
                        }
                    }
                    //YCLZT=43
                    if ((zt == "43" || zt == "6") && yclzt == "41")
                    {
                        // Needs YCLZT 41, set either just above or by an earlier call.
                        if (UpdateCapturePicture(srcdt.Rows[0], "43"))
                        {
                            yclzt = "43";
                            exceptionStr += "\r\nJZJS上传线程执行过程：照片43发送成功";
                        }
                        else
                        {
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "加载减速 80%照片发送失败");
                            exceptionStr += "\r\nJZJS上传线程执行过程：照片43发送失败";
                            return;
                        }
                    }
                    //ZT=6、YCLZT=？ ---->项目结束
                    if (zt == "6" && yclzt == "43")
                    {
                        // Same OBD lookup as in the other routines; the answer goes to
                        // UpdateJzjsProcess.
                        bool have_obd = carinfodb.checkCarHaveOBD(clhp, InterfaceUpload.ht_hpzl_name[hpzl].ToString());
                        exceptionStr += "\r\nJZJS上传线程执行过程，确定车辆有无OBD为：" + (have_obd ? "有" : "无");
                        if (UpdateJzjsProcess(jylsh, jycs, have_obd))
                        {
                            exceptionStr += "\r\nJZJS上传线程执行过程：过程数据发送成功";
                            string RtnMessage = "";
                            // UpdateJzjsResult fills RtnMessage, which the stop call receives.
                            if (UpdateJzjsResult(jylsh, jycs, out RtnMessage))
                            {
                                exceptionStr += "\r\nJZJS上传线程执行过程：结果数据发送成功";
                                //4.2.5项目结束命令
                                if (UpdateProjectStop(srcdt.Rows[0], RtnMessage))
                                {
                                    // This 6 is not stored, as the status record is deleted below
                                    // and the method returns.
                                    yclzt = "6";
                                    UpdateStatus(jylsh, jycs, "备注", "联网上传完毕");
                                    // The grid row is tagged JZJS.
                                    DgvAddRow(srcdt.Rows[0]["LINEID"].ToString(), jylsh, clhp, hpzl, jycs, srcdt.Rows[0]["JCSJ"].ToString(), "JZJS");
                                    carinfodb.DeleteCarTestStatus(jylsh, jycs); // 删除车辆实时状态表记录
                                    carinfodb.deleteCarInWaitlist(jylsh, jycs); // 删除等待队列表中相应记录
                                    ClearWaitCarCache(false, jylsh, jycs);//清除相应等待队列等待时间

                                    exceptionStr += "\r\nJZJS上传线程执行过程：项目结束命令发送成功，所有数据上传完毕";
                                    // The remark 联网上传完毕 is kept, so the UI tick drops the row from the upload grid.
                                    return;
                                }
                                else
                                {
                                    // A failed stop sets YCLZT -1 after process and result data
                                    // have already been sent.
                                    carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                    UpdateStatus(jylsh, jycs, "备注", "项目结束发送失败");
                                    exceptionStr += "\r\nJZJS上传线程执行过程：检测结束上传失败";
                                    return;
                                }
                            }
                            else
                            {
                                // A failed result upload stops before the project stop.
                                carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                                UpdateStatus(jylsh, jycs, "备注", "加载减速结果数据发送失败");
                                exceptionStr += "\r\nJZJS上传线程执行过程：结果数据上传失败";
                                return;
                            }
                        }
                        else
                        {
                            // A failed process upload stops before any result data are sent.
                            carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                            UpdateStatus(jylsh, jycs, "备注", "加载减速过程数据发送失败");
                            exceptionStr += "\r\nJZJS上传线程执行过程：过程数据上传失败";
                            return;
                        }
                    }

                    // Persists the furthest step reached in this call and writes a remark that
                    // names it.
                    carinfodb.UpdateCarTestStatusYCLZT(yclzt, jylsh, jycs);
                    UpdateStatus(jylsh, jycs, "备注", "状态：" + yclzt + "数据上传完");
                }
                catch (Exception ex)
                {

                    // Marks the upload failed on any exception in the stages.
                    carinfodb.UpdateCarTestStatusYCLZT("-1", jylsh, jycs);
                    exceptionStr += "\r\nJZJS上传线程数据上传出错：" + ex.Message;

                }
            }
            catch (Exception ex1)
            {
                exceptionStr += "\r\nJZJS上传线程运行错误原因：" + ex1.Message;
            }
            finally
            {
                // Balances the increment on every path and saves the log under the JZJS name.
                System.Threading.Interlocked.Decrement(ref upload_testdata_num);
                FileOpreate.SaveLog(exceptionStr, "JZJS上传线程运行日志", 1);
            }
        }
    }
}

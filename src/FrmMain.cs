/*
 * Main window of a background uploader for emission test data. On load it reads the configuration
 * files and requires a successful login. It then builds three DataTables bound to three stacked
 * grids: pending test records, completed uploads, and the calibration/self-check status of each
 * test line. Next it creates the shared Interface object, sets the local clock from the platform's
 * time, and enables the polling timers that the configuration asks for. Menu handlers switch which
 * grid is visible and toggle those timers, and they share dgvmodel_now and the selected
 * serial/count fields. Worker code reaches the tables only through UpdateStatus and DgvAddRow,
 * which marshal onto the UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RalbeTro
{
    public partial class FrmMain : Form
    {
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 上传设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 显示待上传数据ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除已选中上传数据ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 显示已上传完成数据ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 显示已上传标定自检记录ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 获取帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 启停标定自检上传ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 启停数据自动上传ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 升级数据库ToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel tssl_status;
        private System.Windows.Forms.ToolStripStatusLabel tssl_space;
        private System.Windows.Forms.Button button_UpdateByMan;
        private System.Windows.Forms.Button button_SeachByCarNum;
        private System.Windows.Forms.TextBox textBox_CarNum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvUploadData;
        private System.Windows.Forms.Panel pShowData;
        private System.Windows.Forms.ToolStripStatusLabel tssl_time;
        private System.Windows.Forms.Timer timerJSQ;
        private System.Windows.Forms.ToolStripStatusLabel tssl_Other;
        private System.Windows.Forms.Timer timerUpdateTestData;
        private System.Windows.Forms.Timer timerUpdateZjBdData;
        private System.Windows.Forms.Timer timerGetWaitCarList;
        private System.Windows.Forms.ToolStripMenuItem 显示上传失败记录ToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel tssl_waitcarlist_update_time;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel tssl_upload_num;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripStatusLabel tssl_bdzj_ysc;
        private System.Windows.Forms.ToolStripMenuItem 启停同步待检列表ToolStripMenuItem;
        private System.Windows.Forms.DataGridView dgvBdZjData;
        private System.Windows.Forms.DataGridView dgvSuccessData;
        private System.Windows.Forms.ToolStripMenuItem 清空车辆检测状态表ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清空待检列表ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 终止检测ToolStripMenuItem;

        /// <summary>
        /// Shared upload client. It stays null when the interface settings are incomplete or
        /// construction throws, and it is handed as-is to FrmEndTest.
        /// </summary>
        private Interface InterfaceUpload = null;
        private DBControl carinfodb = new DBControl();
        /// <summary>
        /// Backing tables for the three grids. They stay null until FrmMain_Load builds them, which
        /// is why ShowStatus and AddDgvData test for null first.
        /// </summary>
        private DataTable dt_ShowTest = null;
        private DataTable dt_ShowSuccess = null;
        private DataTable dt_ShowBDZJ = null;

        private bool _have_clear_at_5 = true;

        /// <summary>
        /// Selects which grid is on screen. Terminating and deleting rows are only allowed in
        /// UploadTestData.
        /// </summary>
        private enum DgvModel
        {
            UploadTestData = 0,
            AlreadyUplodadData,
            UploadBdZjData
        }

        private DgvModel dgvmodel_now = DgvModel.UploadTestData;

        /// <summary>
        /// Set in FrmMain_Load from UpdateFailSovle. When it is 0, retries are automatic and the
        /// retry count comes from AgainUploadTimes. Otherwise the manual button is shown and the
        /// default of 3 is left unchanged.
        /// </summary>
        private bool _failed_again_auto = false;
        private int failed_send_again_times = 3;
        /// <summary>
        /// Becomes true only after the platform time was fetched and the local clock was set from
        /// it. Every failure path in FrmMain_Load leaves or sets it false.
        /// </summary>
        private bool _is_interface_ready = false;

        /// <summary>
        /// Current grid selection. An empty serial or count string means nothing is selected, and
        /// both the delete and terminate handlers refuse to act on it. Switching to a read-only
        /// view sets the row and column to -1.
        /// </summary>
        private int dgv_select_row = 0;
        private int dgv_select_column = 0;
        private string dgv_select_jylsh = "";
        private string dgv_select_jycs = "";

        /// <summary>
        /// Wait-list sync period in seconds. It mirrors timerGetWaitCarList.Interval divided by
        /// 1000.
        /// </summary>
        private int waitcarlist_updatetime = 30;

        private int upload_testdata_num = 0;

        private int bdzj_ysc_num = 0;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Enforces a single running instance before the designer controls are built, then puts the
        /// version string in the window title.
        /// </summary>
        public FrmMain()
        {
            try
            {
                // The returned array includes the current process itself, so a length greater than
                // 1 means another copy with the same process name is already running.
                System.Diagnostics.Process[] thisproc = System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName);
                if (thisproc.Length > 1)
                {
                    MessageBox.Show("程序已经在运行了！");
                    // Environment.Exit ends the whole process with code 1, so the return below is
                    // never reached.
                    Environment.Exit(1);
                    return;
                }
            }
            catch (Exception err)
            {
                throw err;
            }

            InitializeComponent();
            VersionStr = "V2.0.20200915.1537";
            this.Text = "环保检测数据后台上传_" + VersionStr;
        }

        /// <summary>
        /// Startup runs in this order: configuration, login, retry mode, grid and table setup,
        /// per-line status, interface and clock sync, timers, then the daily clear. Each early
        /// return leaves every later step undone.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            string strerr = "";

            // All four loaders run even if an earlier one fails. Their messages are joined with
            // line breaks, and choosing anything but OK returns before login, leaving the tables
            // null.
            if (!FileOpreate.GetDBConfig())
                strerr += "获取数据库配置信息失败！";
            if (!FileOpreate.GetInterfaceconfig())
                strerr += "\r\n获取联网配置信息失败！";
            if (!FileOpreate.GetSoftconfig())
                strerr += "\r\n获取软件配置信息失败！";
            if (!FileOpreate.GetUserconfig())
                strerr += "\r\n登录初始化失败！";
            if (strerr != "")
            {
                DialogResult dr = MessageBox.Show(strerr, "配置信息初始化失败，是否继续？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr != DialogResult.OK) return;
            }

            // The login dialog is modal. If LoginStatus is false the form is closed and no further
            // setup runs.
            FrmLogin login = new FrmLogin();
            login.ShowDialog();
            if (!login.LoginStatus)
            {
                this.Close();
                return;
            }

            if (FileOpreate.UpdateFailSovle == 0)
            {
                button_UpdateByMan.Visible = false;
                _failed_again_auto = true;
                failed_send_again_times = FileOpreate.AgainUploadTimes;
            }
            else
            {
                button_UpdateByMan.Visible = true;
                _failed_again_auto = false;
            }

            // The timer interval is in milliseconds, so a setting of 30 gives 30000. A value below
            // 1 makes the WinForms Timer.Interval setter throw.
            timerGetWaitCarList.Interval = FileOpreate.UpdateGetWaitListTime * 1000;
            waitcarlist_updatetime = FileOpreate.UpdateGetWaitListTime;
            bdzj_ysc_num = 0;

            ht_SRL = new Hashtable();
            // Clone copies only the schema of the wait-list table, so the cache starts with the
            // right columns and no rows.
            dtWaitCarCache = carinfodb.getCarInWaitList("Y").Clone();

            // All three grids get the same location, size and anchors, so they sit on top of each
            // other and only the Visible flags decide which one shows.
            dgvUploadData.Location = new Point(3, 3);
            dgvUploadData.Size = new Size(1170, 577);
            dgvUploadData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            dgvSuccessData.Location = new Point(3, 3);
            dgvSuccessData.Size = new Size(1170, 577);
            dgvSuccessData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            dgvBdZjData.Location = new Point(3, 3);
            dgvBdZjData.Size = new Size(1170, 577);
            dgvBdZjData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            dgvmodel_now = DgvModel.UploadTestData;
            dgvUploadData.Visible = true;

            // Both record tables hold every value as a string. The serial number plus the test
            // count act as the row key in every Select used by the handlers and by ShowStatus.
            dt_ShowTest = new DataTable();
            dt_ShowTest.Columns.Add("检测线号", typeof(string));
            dt_ShowTest.Columns.Add("检验流水号", typeof(string));
            dt_ShowTest.Columns.Add("车辆号牌", typeof(string));
            dt_ShowTest.Columns.Add("号牌种类", typeof(string));
            dt_ShowTest.Columns.Add("检验次数", typeof(string));
            dt_ShowTest.Columns.Add("检验时间", typeof(string));
            dt_ShowTest.Columns.Add("检测方法", typeof(string));
            dt_ShowTest.Columns.Add("当前状态", typeof(string));
            dt_ShowTest.Columns.Add("已处理状态", typeof(string));
            dt_ShowTest.Columns.Add("备注", typeof(string));
            dgvUploadData.DataSource = dt_ShowTest;
            dgvUploadData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            dt_ShowSuccess = new DataTable();
            dt_ShowSuccess.Columns.Add("检测线号", typeof(string));
            dt_ShowSuccess.Columns.Add("检验流水号", typeof(string));
            dt_ShowSuccess.Columns.Add("车辆号牌", typeof(string));
            dt_ShowSuccess.Columns.Add("号牌种类", typeof(string));
            dt_ShowSuccess.Columns.Add("检验次数", typeof(string));
            dt_ShowSuccess.Columns.Add("检验时间", typeof(string));
            dt_ShowSuccess.Columns.Add("检测方法", typeof(string));
            dt_ShowSuccess.Columns.Add("上传完成时间", typeof(string));
            dt_ShowSuccess.Columns.Add("备注", typeof(string));
            dgvSuccessData.DataSource = dt_ShowSuccess;
            dgvSuccessData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // One row per test line and one column per check or calibration type. Columns added
            // without a type default to string.
            dt_ShowBDZJ = new DataTable();

            dt_ShowBDZJ.Columns.Add("检测线号");
            dt_ShowBDZJ.Columns.Add("加载滑行检查");
            dt_ShowBDZJ.Columns.Add("附加功率损失检查");
            dt_ShowBDZJ.Columns.Add("分析仪检查");
            dt_ShowBDZJ.Columns.Add("泄露检查");
            dt_ShowBDZJ.Columns.Add("分析仪氧量程检查");
            dt_ShowBDZJ.Columns.Add("低标气检查");
            dt_ShowBDZJ.Columns.Add("流量计检查");
            dt_ShowBDZJ.Columns.Add("电子环境信息检查");
            dt_ShowBDZJ.Columns.Add("氮氧化物分析仪检查");

            dt_ShowBDZJ.Columns.Add("车速校准");
            dt_ShowBDZJ.Columns.Add("扭力校准");
            dt_ShowBDZJ.Columns.Add("寄生功率校准");
            dt_ShowBDZJ.Columns.Add("加载滑行校准");
            dt_ShowBDZJ.Columns.Add("废气校准");
            dt_ShowBDZJ.Columns.Add("烟度校准");
            dt_ShowBDZJ.Columns.Add("惯量自检");
            dt_ShowBDZJ.Columns.Add("响应时间校准");
            dgvBdZjData.DataSource = dt_ShowBDZJ;
            dgvBdZjData.SelectionMode = DataGridViewSelectionMode.CellSelect;

            DataTable dtlineinfo = carinfodb.getLineInfo();
            DataTable dtbdzj = carinfodb.getSelfCheckData("1");
            DataTable dtbd = carinfodb.getBDData("1");
            string linedid_tmp = "";

            // Without at least one line row, the else branch shows a message and returns, so the
            // interface is never created and no timer starts.
            if (dtlineinfo != null && dtlineinfo.Rows.Count > 0)
            {
                ht_JcxLx = new Hashtable();
                for (int i = 0; i < dtlineinfo.Rows.Count; i++)
                {
                    DataRow newrow = dt_ShowBDZJ.NewRow();
                    linedid_tmp = dtlineinfo.Rows[i]["LINEID"].ToString();
                    newrow["检测线号"] = linedid_tmp;

                    newrow["加载滑行检查"] = dtbdzj.Select("JCGWH = '" + linedid_tmp + "' and ZJLX in ('2', '2cy') and ZJJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";
                    newrow["附加功率损失检查"] = dtbdzj.Select("JCGWH = '" + linedid_tmp + "' and ZJLX in ('3', '3cy') and ZJJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";
                    newrow["分析仪检查"] = dtbdzj.Select("JCGWH = '" + linedid_tmp + "' and ZJLX = '5' and ZJJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";
                    newrow["泄露检查"] = dtbdzj.Select("JCGWH = '" + linedid_tmp + "' and ZJLX = '15' and ZJJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";
                    newrow["分析仪氧量程检查"] = dtbdzj.Select("JCGWH = '" + linedid_tmp + "' and ZJLX = '16' and ZJJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";
                    newrow["低标气检查"] = dtbdzj.Select("JCGWH = '" + linedid_tmp + "' and ZJLX = '5' and ZJJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";
                    newrow["流量计检查"] = dtbdzj.Select("JCGWH = '" + linedid_tmp + "' and ZJLX = '8' and ZJJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";
                    newrow["电子环境信息检查"] = dtbdzj.Select("JCGWH = '" + linedid_tmp + "' and ZJLX = '9' and ZJJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";
                    newrow["氮氧化物分析仪检查"] = dtbdzj.Select("JCGWH = '" + linedid_tmp + "' and ZJLX = '7' and ZJJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";

                    // Same rule as above, but applied to the calibration table, using BDLX and
                    // BDJG instead of ZJLX and ZJJG.
                    newrow["车速校准"] = dtbd.Select("JCGWH = '" + linedid_tmp + "' and BDLX = '2' and BDJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";
                    newrow["扭力校准"] = dtbd.Select("JCGWH = '" + linedid_tmp + "' and BDLX = '1' and BDJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";
                    newrow["寄生功率校准"] = dtbd.Select("JCGWH = '" + linedid_tmp + "' and BDLX = '4' and BDJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";
                    newrow["加载滑行校准"] = dtbd.Select("JCGWH = '" + linedid_tmp + "' and BDLX = '5' and BDJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";
                    newrow["废气校准"] = dtbd.Select("JCGWH = '" + linedid_tmp + "' and BDLX = '8' and BDJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";
                    newrow["烟度校准"] = dtbd.Select("JCGWH = '" + linedid_tmp + "' and BDLX = '9' and BDJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";
                    newrow["惯量自检"] = dtbd.Select("JCGWH = '" + linedid_tmp + "' and BDLX = '3' and BDJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";
                    newrow["响应时间校准"] = dtbd.Select("JCGWH = '" + linedid_tmp + "' and BDLX = '7' and BDJG = '合格'").Count() > 0 ? "合格已上传" : "未上传";

                    dt_ShowBDZJ.Rows.Add(newrow);

                    // Maps each line ID to one of two fuel labels. The first label is chosen when
                    // any of the three method columns contains "Y"; otherwise the second is used.
                    // Hashtable.Add throws on a repeated LINEID.
                    ht_JcxLx.Add(linedid_tmp, (dtlineinfo.Rows[i]["JZJS_LIGHT"].ToString().Contains("Y") || dtlineinfo.Rows[i]["JZJS_HEAVY"].ToString().Contains("Y") || dtlineinfo.Rows[i]["ZYJS"].ToString().Contains("Y")) ? "柴油" : "汽油");
                }
            }
            else
            {
                MessageBox.Show("获取检测线配置信息失败，请检测设置后重试！");
                return;
            }

            // All three interface settings must be non-empty. If any is empty the interface, clock
            // sync, daily clear and timerJSQ are all skipped, but the form stays open.
            if (FileOpreate.Interface_Address == "" || FileOpreate.Interface_JczID == "" || FileOpreate.Interface_Jkxlh == "")
            {
                MessageBox.Show("联网接口配置信息不全，请完善接口配置后重试！");
            }
            else
            {
                try
                {
                    InterfaceUpload = new Interface(FileOpreate.Interface_Address,
                        FileOpreate.Interface_Jkxlh, FileOpreate.Interface_JczID, FileOpreate.InterfaceZlkzr, FileOpreate.InterfaceSqr);
                    // The serial key is written to the log as asterisks, while the address and
                    // station ID are logged in full.
                    FileOpreate.SaveLog("InterfaceInfo_Address:" + FileOpreate.Interface_Address
                        + " | Jkxlh:****** | JczID:" + FileOpreate.Interface_JczID + ",接口初始化成功", "接口初始化", 1);
                    DateTime systemtime;
                    if (InterfaceUpload.GetSystemDatetime(out systemtime))
                    {
                        // The platform time is passed as text with millisecond precision, and the
                        // local clock is set from it.
                        if (SetSystemDateTime.SetLocalTimeByStr(systemtime.ToString("yyyy-MM-dd HH:mm:ss.fff")))
                        {
                            string strstatus = "同步平台时间成功，当前时间：" + systemtime.ToString();
                            _is_interface_ready = true;

                            // Wait-list sync starts only when UpdateAutoGetCarList is 1. Otherwise
                            // the timer stays off and the menu caption offers to start it.
                            if (FileOpreate.UpdateAutoGetCarList == 1)
                            {
                                timerGetWaitCarList.Enabled = true;
                                timerGetWaitCarList.Start();
                                启停同步待检列表ToolStripMenuItem.Text = "停止同步待检列表";
                            }
                            else
                            {
                                timerGetWaitCarList.Enabled = false;
                                启停同步待检列表ToolStripMenuItem.Text = "启动同步待检列表";
                            }

                            // UpdateStyle 1 turns on both upload timers together. Any other value
                            // keeps both off and shows the manual button, even if automatic retry
                            // had hidden it above.
                            if (FileOpreate.UpdateStyle == 1)
                            {
                                timerUpdateZjBdData.Enabled = true;
                                timerUpdateTestData.Enabled = true;
                                启停标定自检上传ToolStripMenuItem.Text = "停止标定自检上传";
                                启停数据自动上传ToolStripMenuItem.Text = "停止数据自动上传";
                                strstatus += "，检测数据自动上传已开启！";
                            }
                            else
                            {
                                启停标定自检上传ToolStripMenuItem.Text = "启动标定自检上传";
                                启停数据自动上传ToolStripMenuItem.Text = "启动数据自动上传";
                                button_UpdateByMan.Visible = true;
                                timerUpdateZjBdData.Enabled = false;
                                timerUpdateTestData.Enabled = false;
                                strstatus += "，检测数据设置为手动上传";
                            }

                            tssl_status.Text = strstatus;
                        }
                        else
                        {
                            // Reaching the platform but failing to set the clock also returns
                            // early. _is_interface_ready stays false, the timers stay off, and the
                            // daily clear is skipped.
                            tssl_status.Text = "获取平台时间成功，但同步本机时间失败";
                            FileOpreate.SaveLog("更新系统时间失败！", "时间同步", 1);
                            return;
                        }
                    }
                    else
                    {
                        _is_interface_ready = false;
                        FileOpreate.SaveLog("获取平台时间失败！", "时间同步", 1);
                        MessageBox.Show("获取平台时间失败！");
                        return;
                    }
                }
                catch (Exception err)
                {
                    _is_interface_ready = false;
                    FileOpreate.SaveLog("联网接口初始化错误，原因：" + err.Message, "接口初始化", 1);
                    MessageBox.Show("联网接口初始化错误，错误原因：" + err.Message);
                    return;
                }

                try
                {
                    DateTime lastclearT;
                    // A status of 1 means a previous clear date was read. The lists are cleared
                    // only when today's date is later than it; for example, a clear stored
                    // yesterday triggers one and a clear stored today does not. Any other status
                    // clears unconditionally.
                    int getstatus = FileOpreate.GetClearTime(out lastclearT);
                    if (getstatus == 1)
                    {
                        if (DateTime.Compare(System.DateTime.Now.Date, lastclearT.Date) > 0)
                        {
                            carinfodb.clearCarWaitList();
                            carinfodb.clearCarTestStatus();
                            // Saving today's date makes later starts on the same day skip the
                            // clear.
                            FileOpreate.SaveClearTime(System.DateTime.Now.ToString("yyyy-MM-dd"));
                        }
                    }
                    else
                    {
                        carinfodb.clearCarWaitList();
                        carinfodb.clearCarTestStatus();
                        FileOpreate.SaveClearTime(System.DateTime.Now.ToString("yyyy-MM-dd"));
                    }
                }
                catch (Exception err)
                {
                    FileOpreate.SaveLog("执行软件当天第一次启动时清理待检列表及车辆检测表失败，原因：" + err.Message, "定时清理", 1);
                    tssl_status.Text = "软件已启动状态，联网接口初始成功，清理待检列表及车辆检测状态表失败";
                }

                tssl_time.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                timerJSQ.Enabled = true;
            }
        }

        /// <summary>
        /// The menu caption doubles as the state flag. If it equals the exact stop text, the timer
        /// is turned off; any other text turns it on. The caption is then swapped.
        /// </summary>
        private void 启停同步待检列表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (启停同步待检列表ToolStripMenuItem.Text == "停止同步待检列表")
            {
                timerGetWaitCarList.Enabled = false;
                启停同步待检列表ToolStripMenuItem.Text = "启动同步待检列表";
                tssl_status.Text = "已停止同步待检列表";
            }
            else
            {
                timerGetWaitCarList.Enabled = true;
                启停同步待检列表ToolStripMenuItem.Text = "停止同步待检列表";
                tssl_status.Text = "已启动同步待检列表";
            }
        }

        /// <summary>
        /// Same caption-as-state toggle, applied to the calibration and self-check upload timer.
        /// </summary>
        private void 启停标定自检上传ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (启停标定自检上传ToolStripMenuItem.Text == "停止标定自检上传")
            {
                timerUpdateZjBdData.Enabled = false;
                启停标定自检上传ToolStripMenuItem.Text = "启动标定自检上传";
                tssl_status.Text = "已停止标定、自检数据自动上传";
            }
            else
            {
                timerUpdateZjBdData.Enabled = true;
                启停标定自检上传ToolStripMenuItem.Text = "停止标定自检上传";
                tssl_status.Text = "已启动标定、自检数据自动上传";
            }
        }

        /// <summary>
        /// Same toggle for test-data upload. The manual upload button is shown exactly when
        /// automatic upload is off.
        /// </summary>
        private void 启停数据自动上传ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (启停数据自动上传ToolStripMenuItem.Text == "停止数据自动上传")
            {
                timerUpdateTestData.Enabled = false;
                启停数据自动上传ToolStripMenuItem.Text = "启动数据自动上传";
                tssl_status.Text = "已停止检测数据自动上传";
                button_UpdateByMan.Visible = true;
            }
            else
            {
                timerUpdateTestData.Enabled = true;
                启停数据自动上传ToolStripMenuItem.Text = "停止数据自动上传";
                tssl_status.Text = "已启动检测数据自动上传";
                button_UpdateByMan.Visible = false;
            }
        }

        /// <summary>
        /// Returns to the pending-records grid, clears the selected serial and count, and
        /// re-enables delete, which a delete or a read-only view may have disabled.
        /// </summary>
        private void 显示待上传数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvmodel_now != DgvModel.UploadTestData)
                dgvmodel_now = DgvModel.UploadTestData;
            dgvUploadData.Visible = true;
            dgvSuccessData.Visible = false;
            dgvBdZjData.Visible = false;

            dgv_select_jylsh = "";
            dgv_select_jycs = "";
            删除已选中上传数据ToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Opens the terminate dialog for the selected pending record. It works only in the pending
        /// view and only with a serial number and test count selected.
        /// </summary>
        private void 终止检测ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvmodel_now != DgvModel.UploadTestData)
            {
                MessageBox.Show("标定自检记录及上传完成记录不允许进行删除操作！\r\n上传完成记录在重启软件后会自动清空");
                return;
            }
            else
            {
                if (dgv_select_jylsh == "" || dgv_select_jycs == "")
                {
                    MessageBox.Show("请先选中一行再进行删除操作！");
                    return;
                }
                // The first row matching serial number and count supplies the plate, plate type
                // and line ID. The shared InterfaceUpload is passed on even if it is null.
                DataRow[] drs = dt_ShowTest.Select("检验流水号 = '" + dgv_select_jylsh + "' and 检验次数 = '" + dgv_select_jycs + "'");
                if (drs.Count() > 0)
                {
                    FrmEndTest fet = new FrmEndTest(dgv_select_jylsh, dgv_select_jycs, drs[0]["车辆号牌"].ToString(), drs[0]["号牌种类"].ToString(),
                        drs[0]["检测线号"].ToString(), InterfaceUpload);
                    fet.ShowDialog();
                    return;
                }
                else MessageBox.Show("提取待检车辆信息出错！");
            }
        }

        /// <summary>
        /// Removes the selected record in three places, each reported separately: the in-memory
        /// pending table, the local wait list, and the local test-status table. A failure in one
        /// step does not stop the next.
        /// </summary>
        private void 删除已选中上传数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvmodel_now != DgvModel.UploadTestData)
            {
                MessageBox.Show("标定自检记录及上传完成记录不允许进行删除操作！\r\n上传完成记录在重启软件后会自动清空");
                return;
            }
            else
            {
                if (dgv_select_jylsh == "" || dgv_select_jycs == "")
                {
                    MessageBox.Show("请先选中一行再进行删除操作！");
                    return;
                }
                string strres = "";
                DataRow[] selectrows = dt_ShowTest.Select("检验流水号 = '" + dgv_select_jylsh + "' and 检验次数 = '" + dgv_select_jycs + "'");
                int deletestatus = 0;
                if (selectrows != null && selectrows.Count() > 0)
                {
                    // Removing rows is safe inside this loop because Select returned a separate
                    // array, not a live view of Rows.
                    for (int i = 0; i < selectrows.Count(); i++)
                    { dt_ShowTest.Rows.Remove(selectrows[i]); }

                    strres = "删除流水号" + dgv_select_jylsh + "，检验次数" + dgv_select_jycs + "软件上传缓存表记录\r\n";
                }
                else strres = "流水号" + dgv_select_jylsh + "，检验次数" + dgv_select_jycs + "软件上传缓存表无记录\r\n";

                // Both delete calls return 1 when a row was removed and 2 when none existed; any
                // other value is reported as a failure.
                deletestatus = carinfodb.deleteCarInWaitlist(dgv_select_jylsh, dgv_select_jycs);
                if (deletestatus == 1) strres += "已成功删除本地待检列表\r\n";
                else if (deletestatus == 2) strres += "本地待检列表不存在该条记录\r\n";
                else strres += "本地待检列表删除记录失败\r\n";

                deletestatus = carinfodb.DeleteCarTestStatus(dgv_select_jylsh, dgv_select_jycs);
                if (deletestatus == 1) strres += "已成功删除本地车辆检测状态信息";
                else if (deletestatus == 2) strres += "本地车辆检测状态表不存在该条记录";
                else strres += "本地车辆检测状态表删除记录失败";

                string strmsg = "检验流水号：" + dgv_select_jylsh + "|检验次数：" + dgv_select_jycs + "删除结果：\r\n" + strres;
                // The selection is cleared and delete is disabled, so the same record cannot be
                // deleted twice until a view switch re-enables the menu item.
                dgv_select_jylsh = "";
                dgv_select_jycs = "";
                删除已选中上传数据ToolStripMenuItem.Enabled = false;
                MessageBox.Show(strmsg);
            }
        }

        /// <summary>
        /// Shows the completed-uploads grid and disables delete, because both row handlers refuse
        /// to act outside the pending view.
        /// </summary>
        private void 显示已上传完成数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dgvmodel_now = DgvModel.AlreadyUplodadData;
            dgvUploadData.Visible = false;
            dgvSuccessData.Visible = true;
            dgvBdZjData.Visible = false;

            dgv_select_row = -1;
            删除已选中上传数据ToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Same effect as showing the pending grid: the pending view is selected, the selection is
        /// cleared, and delete is re-enabled.
        /// </summary>
        private void 显示上传失败记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvmodel_now != DgvModel.UploadTestData)
                dgvmodel_now = DgvModel.UploadTestData;

            dgvUploadData.Visible = true;
            dgvSuccessData.Visible = false;
            dgvBdZjData.Visible = false;

            dgv_select_jylsh = "";
            dgv_select_jycs = "";
            删除已选中上传数据ToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Shows the per-line calibration/self-check grid, resets the row and column selection to
        /// -1, and disables delete.
        /// </summary>
        private void 显示已上传标定自检记录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dgvmodel_now = DgvModel.UploadBdZjData;
            dgvUploadData.Visible = false;
            dgvSuccessData.Visible = false;
            dgvBdZjData.Visible = true;

            dgv_select_row = -1;
            dgv_select_column = -1;
            删除已选中上传数据ToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// The outcome of updateSQL is reported only through a message box.
        /// </summary>
        private void 升级数据库ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (carinfodb.updateSQL())
                MessageBox.Show("数据库升级成功！");
            else MessageBox.Show("数据库升级失败！");
        }

        public void ShowStatus(string jylsh, string jycs, string column_name, string zt)
        {
            try
            {
                if (jycs == "")
                {
                    if (dt_ShowBDZJ != null && dt_ShowBDZJ.Rows.Count > 0)
                    {
                        DataRow[] drs = dt_ShowBDZJ.Select("检测线号 = '" + jylsh + "'");
                        if (drs.Count() > 0)
                        {
                            // IndexOf maps the selected row back to the same row in the table's
                            // Rows collection before the cell is assigned.
                            dt_ShowBDZJ.Rows[dt_ShowBDZJ.Rows.IndexOf(drs[0])][column_name] = zt;
                        }
                    }
                }
                else
                {
                    if (dt_ShowTest != null && dt_ShowTest.Rows.Count > 0)
                    {
                        DataRow[] drs = dt_ShowTest.Select("检验流水号 = '" + jylsh + "' and 检验次数 = '" + jycs + "'");
                        if (drs.Count() > 0)
                        {
                            for (int i = 0; i < drs.Count(); i++)
                            {
                                dt_ShowTest.Rows[dt_ShowTest.Rows.IndexOf(drs[i])][column_name] = zt;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                FileOpreate.SaveLog(err.Message, "检测数据显示界面刷新错误", 4);
            }
        }

        /// <summary>
        /// Signature matching ShowStatus, so the call can be wrapped and queued through
        /// BeginInvoke.
        /// </summary>
        public delegate void udgv(string jylsh, string jycs, string column_name, string zt);

        /// <summary>
        /// Entry point for non-UI threads. BeginInvoke queues ShowStatus on the UI thread and
        /// returns at once. Exceptions are swallowed, for example when the window handle does not
        /// exist yet or is already gone.
        /// </summary>
        public void UpdateStatus(string jylsh, string jycs, string column_name, string zt)
        {
            try
            {
                this.BeginInvoke(new udgv(ShowStatus), new object[] { jylsh, jycs, column_name, zt });
            }
            catch { }
        }

        /// <summary>
        /// Appends a completed upload once per serial number and count, ignoring duplicates. The
        /// completion time is the local time when the queued call runs on the UI thread, not when
        /// the upload finished.
        /// </summary>
        public void AddDgvData(string lineid, string jylsh, string clhp, string hpzl, string jycs, string jcsj, string jcff)
        {
            try
            {
                if (dt_ShowSuccess != null)
                {
                    DataRow[] drs = dt_ShowSuccess.Select("检验流水号 = '" + jylsh + "' and 检验次数 = '" + jycs + "'");
                    if (drs.Count() == 0)
                    {
                        DataRow dr = dt_ShowSuccess.NewRow();
                        dr["检测线号"] = lineid;
                        dr["检验流水号"] = jylsh;
                        dr["车辆号牌"] = clhp;
                        dr["号牌种类"] = hpzl;
                        dr["检验次数"] = jycs;
                        dr["检验时间"] = jcsj;
                        dr["检测方法"] = jcff;
                        dr["上传完成时间"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        dr["备注"] = "";
                        dt_ShowSuccess.Rows.Add(dr);
                    }
                }
            }
            catch (Exception err)
            {
                FileOpreate.SaveLog(err.Message, "插入检测完成日志错误", 4);
            }
        }

        /// <summary>
        /// Signature matching AddDgvData, used to queue it through BeginInvoke.
        /// </summary>
        public delegate void adgv(string lineid, string jylsh, string clhp, string hpzl, string jycs, string jcsj, string jcff);

        /// <summary>
        /// Thread-safe wrapper that queues AddDgvData on the UI thread. Like UpdateStatus, it
        /// discards any exception BeginInvoke throws.
        /// </summary>
        public void DgvAddRow(string lineid, string jylsh, string clhp, string hpzl, string jycs, string jcsj, string jcff)
        {
            try
            {
                this.BeginInvoke(new adgv(AddDgvData), new object[] { lineid, jylsh, clhp, hpzl, jycs, jcsj, jcff });
            }
            catch { }
        }
    }
}

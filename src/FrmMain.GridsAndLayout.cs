/*
 * Partial main form that tracks grid selections, maps upload status codes to display text and
 * removes rows from a shared cache of vehicles waiting for testing. It also builds the window
 * layout. Three grids share one panel and one click handler. The handler uses the current display
 * mode (dgvmodel_now) to decide which selection fields to update. Four timers drive periodic work,
 * at intervals from 100 ms (the WinForms default, used where no interval is set) up to 30 s.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RalbeTro
{
    public partial class FrmMain : Form
    {
        public static string VersionStr = "V2.0.191125.1110";
        #region 公用变量
        public static Hashtable ht_JcxLx = null;
        public static Hashtable ht_SRL = null;

        /// <summary>
        /// Static, so every FrmMain instance shares one cache. ClearWaitCarCache filters it on the
        /// JYLSH and JCCS columns, so those columns must exist.
        /// </summary>
        public static DataTable dtWaitCarCache = null;
        #endregion

        #region 本窗体变量
        #endregion

        /// <summary>
        /// All three grids raise this handler, so the active mode, not the sender, decides which
        /// table and selection fields apply. A RowIndex of -1 means the header row was clicked.
        /// </summary>
        private void dgvShowData_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataTable dt_temp = null;

            switch (dgvmodel_now)
            {
                case DgvModel.UploadTestData:
                    dt_temp = dt_ShowTest.Copy();
                    if (e.RowIndex > -1)
                    {
                        // Reads the row from dt_ShowTest by grid index, so this relies on the grid
                        // rows being in the same order as the table rows.
                        dgv_select_jylsh = dt_ShowTest.Rows[e.RowIndex]["检验流水号"].ToString();
                        dgv_select_jycs = dt_ShowTest.Rows[e.RowIndex]["检验次数"].ToString();
                        this.删除已选中上传数据ToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        dgv_select_jylsh = "";
                        dgv_select_jycs = "";
                    }
                    break;
                case DgvModel.AlreadyUplodadData:
                    dt_temp = dt_ShowSuccess.Copy();
                    // Acts as a toggle. With row 3 stored, clicking row 3 again clears the
                    // selection to -1, and clicking it once more stores 3.
                    if (e.RowIndex > -1 && dgv_select_row != e.RowIndex)
                        dgv_select_row = e.RowIndex;
                    else
                        dgv_select_row = -1;
                    break;
                case DgvModel.UploadBdZjData:
                    dt_temp = dt_ShowBDZJ.Copy();
                    // A selection is stored only when both the row and the column differ from the
                    // stored ones; otherwise both reset to -1.
                    if (e.RowIndex > -1 && e.ColumnIndex > -1 && dgv_select_row != e.RowIndex && dgv_select_column != e.ColumnIndex)
                    {
                        dgv_select_row = e.RowIndex;
                        dgv_select_column = e.ColumnIndex;
                    }
                    else
                    {
                        dgv_select_row = -1;
                        dgv_select_column = -1;
                    }
                    break;
            }
        }

        /// <summary>
        /// An empty string gives "未开始", "4" gives an empty label, and any other code, including
        /// null, falls through to "其他状态".
        /// </summary>
        private string GetStatusCodeText(string status_code)
        {
            switch (status_code)
            {
                case "-1":
                    return "上传失败";
                case "1":
                    return "项目开始";
                case "2":
                    return "验证通过";
                case "3":
                    return "验证未通过";
                case "4":
                    return "";
                case "5":
                    return "未检测完成退出";
                case "6":
                    return "检测完成";
                case "11":
                    return "高怠速第一秒";
                case "12":
                    return "怠速第一秒";
                case "13":
                    return "怠速最后一秒";
                case "21":
                    return "稳态工况5025第一秒";
                case "22":
                    return "稳态工况5025最后一秒";
                case "23":
                    return "稳态工况2540第一秒";
                case "24":
                    return "稳态工况2540最后一秒";
                case "31":
                    return "简易瞬态工况15km/h";
                case "32":
                    return "简易瞬态工况32km/h";
                case "33":
                    return "简易瞬态工况50km/h";
                case "41":
                    return "加载减速100%点";
                case "42":
                    return "加载减速90%点";
                case "43":
                    return "加载减速80%点";
                case "51":
                    return "不透光烟度法第一次踩油门";
                case "52":
                    return "不透光烟度法第二次踩油门";
                case "53":
                    return "不透光烟度法第三次踩油门";
                case "54":
                    return "不透光烟度法第四次踩油门";
                case "55":
                    return "不透光烟度法第五次踩油门";
                case "56":
                    return "不透光烟度法第六次踩油门";
                case "61":
                    return "滤纸第一次";
                case "62":
                    return "滤纸第二次";
                case "63":
                    return "滤纸第三次";
                case "81":
                    return "双怠速（摩）怠速第一秒";
                case "82":
                    return "双怠速（摩）怠速最后一秒";
                case "91":
                    return "滤纸（农）第一次";
                case "92":
                    return "滤纸（农）第二次";
                case "93":
                    return "滤纸（农）第三次";
                case "":
                    return "未开始";
                default:
                    return "其他状态";
            }
        }

        /// <summary>
        /// 清除待检列表缓存信息
        /// </summary>
        private void ClearWaitCarCache(bool isAll, String jylsh = "", String jccs = "")
        {
            try
            {
                if (isAll)
                {
                    dtWaitCarCache.Rows.Clear();
                }
                else
                {
                    // Removes only the first row that matches both values, so any duplicate rows
                    // stay in the cache.
                    DataRow[] ds = dtWaitCarCache.Select("JYLSH='" + EscapeFilterValue(jylsh) + "' and JCCS='" + EscapeFilterValue(jccs) + "'");
                    if (ds != null && ds.Count() > 0)
                    {
                        dtWaitCarCache.Rows.Remove(ds[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged rather than rethrown, for example when the cache is still
                // null; the cache is then left as it was.
                FileOpreate.SaveLog("清除待检列表缓存出错：" + ex.Message, "清除缓存", 1);
            }
        }

        /// <summary>
        /// Doubles single quotes so a value like O'Brien becomes O''Brien and stays inside the
        /// quoted DataTable filter literal. Null becomes an empty string.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires dgvUploadData, dgvSuccessData and dgvBdZjData to the same CellClick handler, with
        /// all three hidden at first. The delete menu item starts disabled until a test-data row is
        /// clicked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.上传设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.启停同步待检列表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.启停标定自检上传ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.启停数据自动上传ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.显示待上传数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除已选中上传数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.显示已上传完成数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.显示上传失败记录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.显示已上传标定自检记录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.获取帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.升级数据库ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清空待检列表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清空车辆检测状态表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssl_status = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssl_waitcarlist_update_time = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssl_upload_num = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssl_bdzj_ysc = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssl_space = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssl_time = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssl_Other = new System.Windows.Forms.ToolStripStatusLabel();
            this.button_UpdateByMan = new System.Windows.Forms.Button();
            this.button_SeachByCarNum = new System.Windows.Forms.Button();
            this.textBox_CarNum = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvUploadData = new System.Windows.Forms.DataGridView();
            this.pShowData = new System.Windows.Forms.Panel();
            this.dgvBdZjData = new System.Windows.Forms.DataGridView();
            this.dgvSuccessData = new System.Windows.Forms.DataGridView();
            this.timerJSQ = new System.Windows.Forms.Timer(this.components);
            this.timerUpdateTestData = new System.Windows.Forms.Timer(this.components);
            this.timerUpdateZjBdData = new System.Windows.Forms.Timer(this.components);
            this.timerGetWaitCarList = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.终止检测ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUploadData)).BeginInit();
            this.pShowData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBdZjData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSuccessData)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.上传设置ToolStripMenuItem,
            this.显示待上传数据ToolStripMenuItem,
            this.删除已选中上传数据ToolStripMenuItem,
            this.显示已上传完成数据ToolStripMenuItem,
            this.显示上传失败记录ToolStripMenuItem,
            this.显示已上传标定自检记录ToolStripMenuItem,
            this.获取帮助ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1579, 28);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 上传设置ToolStripMenuItem
            // 
            this.上传设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.启停同步待检列表ToolStripMenuItem,
            this.启停标定自检上传ToolStripMenuItem,
            this.启停数据自动上传ToolStripMenuItem});
            this.上传设置ToolStripMenuItem.Name = "上传设置ToolStripMenuItem";
            this.上传设置ToolStripMenuItem.Size = new System.Drawing.Size(83, 24);
            this.上传设置ToolStripMenuItem.Text = "上传设置";
            // 
            // 启停同步待检列表ToolStripMenuItem
            // 
            this.启停同步待检列表ToolStripMenuItem.Name = "启停同步待检列表ToolStripMenuItem";
            this.启停同步待检列表ToolStripMenuItem.Size = new System.Drawing.Size(212, 26);
            this.启停同步待检列表ToolStripMenuItem.Text = "启停同步待检列表";
            this.启停同步待检列表ToolStripMenuItem.Click += new System.EventHandler(this.启停同步待检列表ToolStripMenuItem_Click);
            // 
            // 启停标定自检上传ToolStripMenuItem
            // 
            this.启停标定自检上传ToolStripMenuItem.Name = "启停标定自检上传ToolStripMenuItem";
            this.启停标定自检上传ToolStripMenuItem.Size = new System.Drawing.Size(212, 26);
            this.启停标定自检上传ToolStripMenuItem.Text = "启停标定自检上传";
            this.启停标定自检上传ToolStripMenuItem.Click += new System.EventHandler(this.启停标定自检上传ToolStripMenuItem_Click);
            // 
            // 启停数据自动上传ToolStripMenuItem
            // 
            this.启停数据自动上传ToolStripMenuItem.Name = "启停数据自动上传ToolStripMenuItem";
            this.启停数据自动上传ToolStripMenuItem.Size = new System.Drawing.Size(212, 26);
            this.启停数据自动上传ToolStripMenuItem.Text = "启停数据自动上传";
            this.启停数据自动上传ToolStripMenuItem.Click += new System.EventHandler(this.启停数据自动上传ToolStripMenuItem_Click);
            // 
            // 显示待上传数据ToolStripMenuItem
            // 
            this.显示待上传数据ToolStripMenuItem.Name = "显示待上传数据ToolStripMenuItem";
            this.显示待上传数据ToolStripMenuItem.Size = new System.Drawing.Size(128, 24);
            this.显示待上传数据ToolStripMenuItem.Text = "显示待上传数据";
            this.显示待上传数据ToolStripMenuItem.Click += new System.EventHandler(this.显示待上传数据ToolStripMenuItem_Click);
            // 
            // 删除已选中上传数据ToolStripMenuItem
            // 
            this.删除已选中上传数据ToolStripMenuItem.Enabled = false;
            this.删除已选中上传数据ToolStripMenuItem.Name = "删除已选中上传数据ToolStripMenuItem";
            this.删除已选中上传数据ToolStripMenuItem.Size = new System.Drawing.Size(158, 24);
            this.删除已选中上传数据ToolStripMenuItem.Text = "删除已选中上传数据";
            this.删除已选中上传数据ToolStripMenuItem.Click += new System.EventHandler(this.删除已选中上传数据ToolStripMenuItem_Click);
            // 
            // 显示已上传完成数据ToolStripMenuItem
            // 
            this.显示已上传完成数据ToolStripMenuItem.Name = "显示已上传完成数据ToolStripMenuItem";
            this.显示已上传完成数据ToolStripMenuItem.Size = new System.Drawing.Size(158, 24);
            this.显示已上传完成数据ToolStripMenuItem.Text = "显示已上传完成数据";
            this.显示已上传完成数据ToolStripMenuItem.Click += new System.EventHandler(this.显示已上传完成数据ToolStripMenuItem_Click);
            // 
            // 显示上传失败记录ToolStripMenuItem
            // 
            this.显示上传失败记录ToolStripMenuItem.Name = "显示上传失败记录ToolStripMenuItem";
            this.显示上传失败记录ToolStripMenuItem.Size = new System.Drawing.Size(143, 24);
            this.显示上传失败记录ToolStripMenuItem.Text = "显示上传失败记录";
            this.显示上传失败记录ToolStripMenuItem.Click += new System.EventHandler(this.显示上传失败记录ToolStripMenuItem_Click);
            // 
            // 显示已上传标定自检记录ToolStripMenuItem
            // 
            this.显示已上传标定自检记录ToolStripMenuItem.Name = "显示已上传标定自检记录ToolStripMenuItem";
            this.显示已上传标定自检记录ToolStripMenuItem.Size = new System.Drawing.Size(188, 24);
            this.显示已上传标定自检记录ToolStripMenuItem.Text = "显示已上传标定自检记录";
            this.显示已上传标定自检记录ToolStripMenuItem.Click += new System.EventHandler(this.显示已上传标定自检记录ToolStripMenuItem_Click);
            // 
            // 获取帮助ToolStripMenuItem
            // 
            this.获取帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.升级数据库ToolStripMenuItem,
            this.清空待检列表ToolStripMenuItem,
            this.清空车辆检测状态表ToolStripMenuItem});
            this.获取帮助ToolStripMenuItem.Name = "获取帮助ToolStripMenuItem";
            this.获取帮助ToolStripMenuItem.Size = new System.Drawing.Size(98, 24);
            this.获取帮助ToolStripMenuItem.Text = "帮助及其他";
            // 
            // 升级数据库ToolStripMenuItem
            // 
            this.升级数据库ToolStripMenuItem.Name = "升级数据库ToolStripMenuItem";
            this.升级数据库ToolStripMenuItem.Size = new System.Drawing.Size(227, 26);
            this.升级数据库ToolStripMenuItem.Text = "升级数据库";
            this.升级数据库ToolStripMenuItem.Click += new System.EventHandler(this.升级数据库ToolStripMenuItem_Click);
            // 
            // 清空待检列表ToolStripMenuItem
            // 
            this.清空待检列表ToolStripMenuItem.Name = "清空待检列表ToolStripMenuItem";
            this.清空待检列表ToolStripMenuItem.Size = new System.Drawing.Size(227, 26);
            this.清空待检列表ToolStripMenuItem.Text = "清空待检车辆列表";
            this.清空待检列表ToolStripMenuItem.Click += new System.EventHandler(this.清空待检列表ToolStripMenuItem_Click);
            // 
            // 清空车辆检测状态表ToolStripMenuItem
            // 
            this.清空车辆检测状态表ToolStripMenuItem.Name = "清空车辆检测状态表ToolStripMenuItem";
            this.清空车辆检测状态表ToolStripMenuItem.Size = new System.Drawing.Size(227, 26);
            this.清空车辆检测状态表ToolStripMenuItem.Text = "清空车辆检测状态表";
            this.清空车辆检测状态表ToolStripMenuItem.Click += new System.EventHandler(this.清空车辆检测状态表ToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tssl_status,
            this.toolStripStatusLabel2,
            this.tssl_waitcarlist_update_time,
            this.toolStripStatusLabel3,
            this.tssl_upload_num,
            this.toolStripStatusLabel4,
            this.tssl_bdzj_ysc,
            this.tssl_space,
            this.tssl_time,
            this.tssl_Other});
            this.statusStrip1.Location = new System.Drawing.Point(0, 769);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1579, 26);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(84, 20);
            this.toolStripStatusLabel1.Text = "当前状态：";
            // 
            // tssl_status
            // 
            this.tssl_status.Name = "tssl_status";
            this.tssl_status.Size = new System.Drawing.Size(69, 20);
            this.tssl_status.Text = "状态信息";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(186, 20);
            this.toolStripStatusLabel2.Text = " | 待检列表刷新剩余时间：";
            // 
            // tssl_waitcarlist_update_time
            // 
            this.tssl_waitcarlist_update_time.Name = "tssl_waitcarlist_update_time";
            this.tssl_waitcarlist_update_time.Size = new System.Drawing.Size(27, 20);
            this.tssl_waitcarlist_update_time.Text = "30";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(163, 20);
            this.toolStripStatusLabel3.Text = "s | 正在上传检测数据：";
            // 
            // tssl_upload_num
            // 
            this.tssl_upload_num.Name = "tssl_upload_num";
            this.tssl_upload_num.Size = new System.Drawing.Size(18, 20);
            this.tssl_upload_num.Text = "0";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(171, 20);
            this.toolStripStatusLabel4.Text = "条 | 标定自检上传成功：";
            // 
            // tssl_bdzj_ysc
            // 
            this.tssl_bdzj_ysc.Name = "tssl_bdzj_ysc";
            this.tssl_bdzj_ysc.Size = new System.Drawing.Size(18, 20);
            this.tssl_bdzj_ysc.Text = "0";
            // 
            // tssl_space
            // 
            this.tssl_space.Name = "tssl_space";
            this.tssl_space.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tssl_space.Size = new System.Drawing.Size(760, 20);
            this.tssl_space.Spring = true;
            this.tssl_space.Text = "条";
            this.tssl_space.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tssl_time
            // 
            this.tssl_time.Name = "tssl_time";
            this.tssl_time.Size = new System.Drawing.Size(42, 20);
            this.tssl_time.Text = "time";
            // 
            // tssl_Other
            // 
            this.tssl_Other.Name = "tssl_Other";
            this.tssl_Other.Size = new System.Drawing.Size(21, 20);
            this.tssl_Other.Text = "   ";
            // 
            // button_UpdateByMan
            // 
            this.button_UpdateByMan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_UpdateByMan.Location = new System.Drawing.Point(1028, 1);
            this.button_UpdateByMan.Margin = new System.Windows.Forms.Padding(4);
            this.button_UpdateByMan.Name = "button_UpdateByMan";
            this.button_UpdateByMan.Size = new System.Drawing.Size(103, 29);
            this.button_UpdateByMan.TabIndex = 8;
            this.button_UpdateByMan.Text = "手动上传";
            this.button_UpdateByMan.UseVisualStyleBackColor = true;
            this.button_UpdateByMan.Visible = false;
            this.button_UpdateByMan.Click += new System.EventHandler(this.button_UpdateByMan_Click);
            // 
            // button_SeachByCarNum
            // 
            this.button_SeachByCarNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_SeachByCarNum.Location = new System.Drawing.Point(1351, 1);
            this.button_SeachByCarNum.Margin = new System.Windows.Forms.Padding(4);
            this.button_SeachByCarNum.Name = "button_SeachByCarNum";
            this.button_SeachByCarNum.Size = new System.Drawing.Size(89, 29);
            this.button_SeachByCarNum.TabIndex = 7;
            this.button_SeachByCarNum.Text = "查  询";
            this.button_SeachByCarNum.UseVisualStyleBackColor = true;
            this.button_SeachByCarNum.Click += new System.EventHandler(this.button_SeachByCarNum_Click);
            // 
            // textBox_CarNum
            // 
            this.textBox_CarNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_CarNum.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_CarNum.Location = new System.Drawing.Point(1209, 4);
            this.textBox_CarNum.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_CarNum.Name = "textBox_CarNum";
            this.textBox_CarNum.Size = new System.Drawing.Size(132, 25);
            this.textBox_CarNum.TabIndex = 6;
            this.textBox_CarNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1151, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 15);
            this.label1.TabIndex = 5;
            this.label1.Text = "号牌：";
            // 
            // dgvUploadData
            // 
            this.dgvUploadData.AllowUserToAddRows = false;
            this.dgvUploadData.AllowUserToDeleteRows = false;
            this.dgvUploadData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUploadData.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvUploadData.Location = new System.Drawing.Point(4, 4);
            this.dgvUploadData.Margin = new System.Windows.Forms.Padding(4);
            this.dgvUploadData.Name = "dgvUploadData";
            this.dgvUploadData.ReadOnly = true;
            this.dgvUploadData.RowHeadersWidth = 51;
            this.dgvUploadData.RowTemplate.Height = 23;
            this.dgvUploadData.Size = new System.Drawing.Size(419, 591);
            this.dgvUploadData.TabIndex = 9;
            this.dgvUploadData.Visible = false;
            this.dgvUploadData.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShowData_CellClick);
            // 
            // pShowData
            // 
            this.pShowData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pShowData.Controls.Add(this.dgvBdZjData);
            this.pShowData.Controls.Add(this.dgvSuccessData);
            this.pShowData.Controls.Add(this.dgvUploadData);
            this.pShowData.Location = new System.Drawing.Point(5, 35);
            this.pShowData.Margin = new System.Windows.Forms.Padding(4);
            this.pShowData.Name = "pShowData";
            this.pShowData.Size = new System.Drawing.Size(1568, 729);
            this.pShowData.TabIndex = 10;
            // 
            // dgvBdZjData
            // 
            this.dgvBdZjData.AllowUserToAddRows = false;
            this.dgvBdZjData.AllowUserToDeleteRows = false;
            this.dgvBdZjData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBdZjData.Location = new System.Drawing.Point(1044, 59);
            this.dgvBdZjData.Margin = new System.Windows.Forms.Padding(4);
            this.dgvBdZjData.Name = "dgvBdZjData";
            this.dgvBdZjData.ReadOnly = true;
            this.dgvBdZjData.RowHeadersWidth = 51;
            this.dgvBdZjData.RowTemplate.Height = 23;
            this.dgvBdZjData.Size = new System.Drawing.Size(463, 654);
            this.dgvBdZjData.TabIndex = 11;
            this.dgvBdZjData.Visible = false;
            this.dgvBdZjData.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShowData_CellClick);
            // 
            // dgvSuccessData
            // 
            this.dgvSuccessData.AllowUserToAddRows = false;
            this.dgvSuccessData.AllowUserToDeleteRows = false;
            this.dgvSuccessData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSuccessData.Location = new System.Drawing.Point(501, 35);
            this.dgvSuccessData.Margin = new System.Windows.Forms.Padding(4);
            this.dgvSuccessData.Name = "dgvSuccessData";
            this.dgvSuccessData.ReadOnly = true;
            this.dgvSuccessData.RowHeadersWidth = 51;
            this.dgvSuccessData.RowTemplate.Height = 23;
            this.dgvSuccessData.Size = new System.Drawing.Size(451, 654);
            this.dgvSuccessData.TabIndex = 10;
            this.dgvSuccessData.Visible = false;
            this.dgvSuccessData.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShowData_CellClick);
            // 
            // timerJSQ
            // 
            this.timerJSQ.Interval = 1000;
            this.timerJSQ.Tick += new System.EventHandler(this.timerJSQ_Tick);
            // 
            // timerUpdateTestData
            // 
            this.timerUpdateTestData.Tick += new System.EventHandler(this.timerUpdateTestData_Tick);
            // 
            // timerUpdateZjBdData
            // 
            this.timerUpdateZjBdData.Interval = 5000;
            this.timerUpdateZjBdData.Tick += new System.EventHandler(this.timerUpdateZjBdData_Tick);
            // 
            // timerGetWaitCarList
            // 
            this.timerGetWaitCarList.Interval = 30000;
            this.timerGetWaitCarList.Tick += new System.EventHandler(this.timerGetWaitCarList_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.终止检测ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(139, 28);
            // 
            // 终止检测ToolStripMenuItem
            // 
            this.终止检测ToolStripMenuItem.Name = "终止检测ToolStripMenuItem";
            this.终止检测ToolStripMenuItem.Size = new System.Drawing.Size(138, 24);
            this.终止检测ToolStripMenuItem.Text = "终止检测";
            this.终止检测ToolStripMenuItem.Click += new System.EventHandler(this.终止检测ToolStripMenuItem_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1579, 795);
            this.Controls.Add(this.pShowData);
            this.Controls.Add(this.button_UpdateByMan);
            this.Controls.Add(this.button_SeachByCarNum);
            this.Controls.Add(this.textBox_CarNum);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1594, 832);
            this.Name = "FrmMain";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUploadData)).EndInit();
            this.pShowData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBdZjData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSuccessData)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


    }
}

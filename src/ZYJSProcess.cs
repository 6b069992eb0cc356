/*
 * Turns one database row of comma-separated per-point test samples into two hashtables of
 * comma-joined strings: one for the main readings and one for the OBD readings. The constructor
 * does all the work. It splits each column and sorts every point into one of six groups of
 * parallel lists by its code in MMLB. It then concatenates the groups in code order 1 to 6 into
 * the private string fields, so the output order follows the code and not the row's own order. It
 * also keeps the highest integer MMZS value of each group and copies three of those maxima into
 * zs, depending on which groups are present.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RalbeTro
{
   public class ZYJSProcess
    {
        /// <summary>
        /// Main result table, filled once at the end of the constructor. cyds is stored as a boxed
        /// int; every other value is a string.
        /// </summary>
        public Hashtable ht_process_data = new Hashtable();
        /// <summary>
        /// OBD result table. It shares jylsh, testtimes, cyds, cysx and sjxl with the main table,
        /// so its points line up with the main table's points one for one.
        /// </summary>
        public Hashtable ht_process_data_obd = new Hashtable();
        private string jylsh;           //检测流水号
        private string testtimes;       //第N次检测
        /// <summary>
        /// Total number of points whose code is 1 to 6. Points with any other code are dropped and
        /// are not counted.
        /// </summary>
        private int cyds;               // 采用点数
        /// <summary>
        /// Sequence number of each point within its own group. Numbering restarts at 1 in every
        /// group, so codes 1,1,3 give "1,2,1".
        /// </summary>
        private string cysx;            // 采用顺序
        /// <summary>
        /// Holds the MMK value of each kept point, joined in grouped order, whatever the field
        /// comment says.
        /// </summary>
        private string ydzds;           //怠速/怠速1/加速/加速/加速（额定转速）各点转速
        /// <summary>
        /// Holds the MMZS value of each kept point. Its integer entries also feed the per-group
        /// maxima that end up in zs.
        /// </summary>
        private string fdjdszs;         //怠速/怠速1/加速/加速/加速（额定转速）发动机的转速
        private string yw;              // 油温
        /// <summary>
        /// Time of each point, reformatted by DateTime.Parse into "yyyy-MM-dd HH:mm:ss" before
        /// joining.
        /// </summary>
        private string sjxl;            // 时间系列
        /// <summary>
        /// Set to the text of cyds, the point count, and not to a time.
        /// </summary>
        private string jcsj;            // 检测指示
        /// <summary>
        /// Per-group point counts. The first three are always present; each of the last three is
        /// added only when it is non-zero, and the trailing comma is kept.
        /// </summary>
        private string gksj;            // 过渡时间
        /// <summary>
        /// Group code ("1" to "6") of each kept point, in the same order as cysx. This reaches only
        /// the main table; the OBD table gets an empty jczt.
        /// </summary>
        private string jczt;            // 检查状态
        //obd
        private string obd_ymkd;        // ymkd
        private string obd_cs;          // cs
        private string obd_fdjzs;       // fdjzs
        private string obd_jql;         // jql 
        private string obd_scgl;        // scgl
        private string obd_zyyl;        // Zyyl
        private string obd_hyl;         // hyl
        private string obd_no;          // no
        private string obd_nsbsl;       // nsbsl
        private string obd_pqwd;        // pqwd 
        private string obd_klbjqyc;     // klbjqyc
        private string obd_egrkd;       // egrkd
        private string obd_rypsyl;      // rypsyl
        /// <summary>
        /// Slots 1 to 3 receive group maxima chosen at the end of the constructor. Slot 0 is never
        /// assigned and stays null.
        /// </summary>
        public string[] zs = new string[4]; //0:不用,1:怠速1/额定转速,2:加速,3:怠速/加速（额定转速）         

        /// <summary>
        /// The row needs every column named below, because a missing column makes the indexer
        /// throw. It also needs at least one point coded 1 to 6, or the trimming step throws on a
        /// null string.
        /// </summary>
        public ZYJSProcess(DataRow process_data)
        {
       // For a database null the indexer returns DBNull.Value, whose ToString is an empty string,
       // so null columns become "".
       jylsh = process_data["JYLSH"].ToString();
       testtimes = process_data["JYCS"].ToString();
       cyds = 0;
            //0:不用,1:怠速,2:怠速1,3:加速,4:加速,5:加速,6:加速（额定转速）
       string[] mmlbArr = process_data["MMLB"].ToString().Split(',');
       string[] mmsxArr = process_data["MMSX"].ToString().Split(',');
            // Every array below is read at the index of an MMLB entry. Each one therefore needs an
            // element at every position coded 1 to 6, or IndexOutOfRangeException is thrown.
            string[] mmkArr = process_data["MMK"].ToString().Split(',');
            string[] mmzsArr = process_data["MMZS"].ToString().Split(',');
            string[] mmywArr = process_data["MMYW"].ToString().Split(',');
            string[] mmtimeArr = process_data["MMTIME"].ToString().Split(',');
            string[] mmobdymkdArr = process_data["MMOBDYMKD"].ToString().Split(',');
            string[] mmobdspeedArr = process_data["MMOBDSPEED"].ToString().Split(',');
            string[] mmobdrsArr = process_data["MMOBDROTATESPEED"].ToString().Split(',');
            string[] mmobdjqlArr = process_data["MMOBDJQL"].ToString().Split(',');
            string[] mmobdpowerArr = process_data["MMOBDPOWER"].ToString().Split(',');
            string[] mmobdzyylArr = process_data["MMOBDZYYL"].ToString().Split(',');
            string[] mmobdhylArr = process_data["MMOBDHYL"].ToString().Split(',');
            string[] mmobdnondArr = process_data["MMOBDNOND"].ToString().Split(',');
            string[] mmobdnspslArr = process_data["MMOBDNSPSL"].ToString().Split(',');
            string[] mmobdwdArr = process_data["MMOBDWD"].ToString().Split(',');
            string[] mmobdklbjqycArr = process_data["MMOBDKLBJQYC"].ToString().Split(',');
            string[] mmobdegrkdArr = process_data["MMOBDEGRKD"].ToString().Split(',');
            string[] mmobdrypslArr = process_data["MMOBDRYPSYL"].ToString().Split(',');
            
            // Six groups of nineteen parallel lists each, one group per code. Within a group, list
            // position k always refers to the same point.
            List<string> ddcys = new List<string>();
            List<string> dd_k = new List<string>();
            List<string> dd_zs = new List<string>();
            List<string> dd_yw = new List<string>();
            List<string> dd_sj = new List<string>();
            List<string> dd_flag = new List<string>();
            List<string> obd_dd_ymkd = new List<string>();
            List<string> obd_dd_speed = new List<string>();
            List<string> obd_dd_rs = new List<string>();
            List<string> obd_dd_jql = new List<string>();
            List<string> obd_dd_power = new List<string>();
            List<string> obd_dd_zyyl = new List<string>();
            List<string> obd_dd_hyl = new List<string>();
            List<string> obd_dd_nond = new List<string>();
            List<string> obd_dd_nspsl = new List<string>();
            List<string> obd_dd_wd = new List<string>();
            List<string> obd_dd_klbjqyc = new List<string>();
            List<string> obd_dd_egrkd = new List<string>();
            List<string> obd_dd_rypsyl = new List<string>();

            List<string> ddcys_2 = new List<string>();
            List<string> dd_k_2 = new List<string>();
            List<string> dd_zs_2 = new List<string>();
            List<string> dd_yw_2 = new List<string>();
            List<string> dd_sj_2 = new List<string>();
            List<string> dd_flag_2 = new List<string>();
            List<string> obd_dd_ymkd_2 = new List<string>();
            List<string> obd_dd_speed_2 = new List<string>();
            List<string> obd_dd_rs_2 = new List<string>();
            List<string> obd_dd_jql_2 = new List<string>();
            List<string> obd_dd_power_2 = new List<string>();
            List<string> obd_dd_zyyl_2 = new List<string>();
            List<string> obd_dd_hyl_2 = new List<string>();
            List<string> obd_dd_nond_2 = new List<string>();
            List<string> obd_dd_nspsl_2 = new List<string>();
            List<string> obd_dd_wd_2 = new List<string>();
            List<string> obd_dd_klbjqyc_2 = new List<string>();
            List<string> obd_dd_egrkd_2 = new List<string>();
            List<string> obd_dd_rypsyl_2 = new List<string>();

            List<string> cjcys = new List<string>();
            List<string> cj_k = new List<string>();
            List<string> cj_zs = new List<string>();
            List<string> cj_yw = new List<string>();
            List<string> cj_sj = new List<string>();
            List<string> cj_flag = new List<string>();
            List<string> obd_cj_ymkd = new List<string>();
            List<string> obd_cj_speed = new List<string>();
            List<string> obd_cj_rs = new List<string>();
            List<string> obd_cj_jql = new List<string>();
            List<string> obd_cj_power = new List<string>();
            List<string> obd_cj_zyyl = new List<string>();
            List<string> obd_cj_hyl = new List<string>();
            List<string> obd_cj_nond = new List<string>();
            List<string> obd_cj_nspsl = new List<string>();
            List<string> obd_cj_wd = new List<string>();
            List<string> obd_cj_klbjqyc = new List<string>();
            List<string> obd_cj_egrkd = new List<string>();
            List<string> obd_cj_rypsyl = new List<string>();

            List<string> gjcys = new List<string>();
            List<string> gj_k = new List<string>();
            List<string> gj_zs = new List<string>();
            List<string> gj_yw = new List<string>();
            List<string> gj_sj = new List<string>();
            List<string> gj_flag = new List<string>();
            List<string> obd_gj_ymkd = new List<string>();
            List<string> obd_gj_speed = new List<string>();
            List<string> obd_gj_rs = new List<string>();
            List<string> obd_gj_jql = new List<string>();
            List<string> obd_gj_power = new List<string>();
            List<string> obd_gj_zyyl = new List<string>();
            List<string> obd_gj_hyl = new List<string>();
            List<string> obd_gj_nond = new List<string>();
            List<string> obd_gj_nspsl = new List<string>();
            List<string> obd_gj_wd = new List<string>();
            List<string> obd_gj_klbjqyc = new List<string>();
            List<string> obd_gj_egrkd = new List<string>();
            List<string> obd_gj_rypsyl = new List<string>();

            List<string> hjcys = new List<string>();
            List<string> hj_k = new List<string>();
            List<string> hj_zs = new List<string>();
            List<string> hj_yw = new List<string>();
            List<string> hj_sj = new List<string>();
            List<string> hj_flag = new List<string>();
            List<string> obd_hj_ymkd = new List<string>();
            List<string> obd_hj_speed = new List<string>();
            List<string> obd_hj_rs = new List<string>();
            List<string> obd_hj_jql = new List<string>();
            List<string> obd_hj_power = new List<string>();
            List<string> obd_hj_zyyl = new List<string>();
            List<string> obd_hj_hyl = new List<string>();
            List<string> obd_hj_nond = new List<string>();
            List<string> obd_hj_nspsl = new List<string>();
            List<string> obd_hj_wd = new List<string>();
            List<string> obd_hj_klbjqyc = new List<string>();
            List<string> obd_hj_egrkd = new List<string>();
            List<string> obd_hj_rypsyl = new List<string>();
            
            List<string> liujcys = new List<string>();
            List<string> liuj_k = new List<string>();
            List<string> liuj_zs = new List<string>();
            List<string> liuj_yw = new List<string>();
            List<string> liuj_sj = new List<string>();
            List<string> liuj_flag = new List<string>();
            List<string> obd_liuj_ymkd = new List<string>();
            List<string> obd_liuj_speed = new List<string>();
            List<string> obd_liuj_rs = new List<string>();
            List<string> obd_liuj_jql = new List<string>();
            List<string> obd_liuj_power = new List<string>();
            List<string> obd_liuj_zyyl = new List<string>();
            List<string> obd_liuj_hyl = new List<string>();
            List<string> obd_liuj_nond = new List<string>();
            List<string> obd_liuj_nspsl = new List<string>();
            List<string> obd_liuj_wd = new List<string>();
            List<string> obd_liuj_klbjqyc = new List<string>();
            List<string> obd_liuj_egrkd = new List<string>();
            List<string> obd_liuj_rypsyl = new List<string>();
            // Each counter is that group's point count and the loop bound used when joining it.
            int ddnum = 0, ddnum_2 = 0, cjnum = 0,gjnum = 0, hjnum = 0, liujnum=0;  //各工况有效数据个数
            // The comparisons are exact string matches, so a value such as " 1" or "01" falls
            // through every branch and the point is dropped.
            for (int i = 0; i < mmlbArr.Count(); i++)
            {
                if (mmlbArr[i] == "1")   //怠速||怠速1
                {
                    // The counter is raised before it is stored, so the sequence numbers in each
                    // group start at 1.
                    ddnum = ddnum + 1 ;
                    ddcys.Add(ddnum.ToString());
                    dd_k.Add(mmkArr[i]);
                    dd_zs.Add(mmzsArr[i]);
                    dd_yw.Add(mmywArr[i]);
                    dd_sj.Add(mmtimeArr[i]);
                    dd_flag.Add("1");
                    obd_dd_ymkd.Add(mmobdymkdArr[i]);
                    obd_dd_speed.Add(mmobdspeedArr[i]);
                    obd_dd_rs.Add(mmobdrsArr[i]);
                    obd_dd_jql.Add(mmobdjqlArr[i]);
                    obd_dd_power.Add(mmobdpowerArr[i]);
                    obd_dd_zyyl.Add(mmobdzyylArr[i]);
                    obd_dd_hyl.Add(mmobdhylArr[i]);
                    obd_dd_nond.Add(mmobdnondArr[i]);
                    obd_dd_nspsl.Add(mmobdnspslArr[i]);
                    obd_dd_wd.Add(mmobdwdArr[i]);
                    obd_dd_klbjqyc.Add(mmobdklbjqycArr[i]);
                    obd_dd_egrkd.Add(mmobdegrkdArr[i]);
                    obd_dd_rypsyl.Add(mmobdrypslArr[i]);
                }
                else if (mmlbArr[i] == "2")   //怠速||怠速1
                {
                    ddnum_2++;
                    ddcys_2.Add(ddnum_2.ToString()); 
                    dd_k_2.Add(mmkArr[i]);
                    dd_zs_2.Add(mmzsArr[i]);
                    dd_yw_2.Add(mmywArr[i]);
                    dd_sj_2.Add(mmtimeArr[i]);
                    dd_flag_2.Add("2");
                    obd_dd_ymkd_2.Add(mmobdymkdArr[i]);
                    obd_dd_speed_2.Add(mmobdspeedArr[i]);
                    obd_dd_rs_2.Add(mmobdrsArr[i]);
                    obd_dd_jql_2.Add(mmobdjqlArr[i]);
                    obd_dd_power_2.Add(mmobdpowerArr[i]);
                    obd_dd_zyyl_2.Add(mmobdzyylArr[i]);
                    obd_dd_hyl_2.Add(mmobdhylArr[i]);
                    obd_dd_nond_2.Add(mmobdnondArr[i]);
                    obd_dd_nspsl_2.Add(mmobdnspslArr[i]);
                    obd_dd_wd_2.Add(mmobdwdArr[i]);
                    obd_dd_klbjqyc_2.Add(mmobdklbjqycArr[i]);
                    obd_dd_egrkd_2.Add(mmobdegrkdArr[i]);
                    obd_dd_rypsyl_2.Add(mmobdrypslArr[i]);
                }
                else if (mmlbArr[i] == "3")   //三个加速  
                {
                    cjnum = cjnum + 1;
                    cjcys.Add(cjnum.ToString());
                    cj_k.Add(mmkArr[i]);
                    cj_zs.Add(mmzsArr[i]);
                    cj_yw.Add(mmywArr[i]);
                    cj_sj.Add(mmtimeArr[i]);
                    cj_flag.Add("3");
                    obd_cj_ymkd.Add(mmobdymkdArr[i]);
                    obd_cj_speed.Add(mmobdspeedArr[i]);
                    obd_cj_rs.Add(mmobdrsArr[i]);
                    obd_cj_jql.Add(mmobdjqlArr[i]);
                    obd_cj_power.Add(mmobdpowerArr[i]);
                    obd_cj_zyyl.Add(mmobdzyylArr[i]);
                    obd_cj_hyl.Add(mmobdhylArr[i]);
                    obd_cj_nond.Add(mmobdnondArr[i]);
                    obd_cj_nspsl.Add(mmobdnspslArr[i]);
                    obd_cj_wd.Add(mmobdwdArr[i]);
                    obd_cj_klbjqyc.Add(mmobdklbjqycArr[i]);
                    obd_cj_egrkd.Add(mmobdegrkdArr[i]);
                    obd_cj_rypsyl.Add(mmobdrypslArr[i]);
                    
                }
                else if (mmlbArr[i] == "4")    //四个加速的情况 
                {
                    gjnum = gjnum + 1;
                    gjcys.Add(gjnum.ToString());
                    gj_k.Add(mmkArr[i]);
                    gj_zs.Add(mmzsArr[i]);
                    gj_yw.Add(mmywArr[i]);
                    gj_sj.Add(mmtimeArr[i]);
                    gj_flag.Add("4");
                    obd_gj_ymkd.Add(mmobdymkdArr[i]);
                    obd_gj_speed.Add(mmobdspeedArr[i]);
                    obd_gj_rs.Add(mmobdrsArr[i]);
                    obd_gj_jql.Add(mmobdjqlArr[i]);
                    obd_gj_power.Add(mmobdpowerArr[i]);
                    obd_gj_zyyl.Add(mmobdzyylArr[i]);
                    obd_gj_hyl.Add(mmobdhylArr[i]);
                    obd_gj_nond.Add(mmobdnondArr[i]);
                    obd_gj_nspsl.Add(mmobdnspslArr[i]);
                    obd_gj_wd.Add(mmobdwdArr[i]);
                    obd_gj_klbjqyc.Add(mmobdklbjqycArr[i]);
                    obd_gj_egrkd.Add(mmobdegrkdArr[i]);
                    obd_gj_rypsyl.Add(mmobdrypslArr[i]);

                }
                else if (mmlbArr[i] == "5")   //五个加速的情况
                {
                    hjnum = hjnum + 1;
                    hjcys.Add(hjnum.ToString());
                    hj_k.Add(mmkArr[i]);
                    hj_zs.Add(mmzsArr[i]);
                    hj_yw.Add(mmywArr[i]);
                    hj_sj.Add(mmtimeArr[i]);
                    hj_flag.Add("5");
                    obd_hj_ymkd.Add(mmobdymkdArr[i]);
                    obd_hj_speed.Add(mmobdspeedArr[i]);
                    obd_hj_rs.Add(mmobdrsArr[i]);
                    obd_hj_jql.Add(mmobdjqlArr[i]);
                    obd_hj_power.Add(mmobdpowerArr[i]);
                    obd_hj_zyyl.Add(mmobdzyylArr[i]);
                    obd_hj_hyl.Add(mmobdhylArr[i]);
                    obd_hj_nond.Add(mmobdnondArr[i]);
                    obd_hj_nspsl.Add(mmobdnspslArr[i]);
                    obd_hj_wd.Add(mmobdwdArr[i]);
                    obd_hj_klbjqyc.Add(mmobdklbjqycArr[i]);
                    obd_hj_egrkd.Add(mmobdegrkdArr[i]);
                    obd_hj_rypsyl.Add(mmobdrypslArr[i]);
                }
                else if (mmlbArr[i] == "6")   //额定工况点的情况
                {
                    liujnum = liujnum + 1;
                    liujcys.Add(liujnum.ToString());
                    liuj_k.Add(mmkArr[i]);
                    liuj_zs.Add(mmzsArr[i]);
                    liuj_yw.Add(mmywArr[i]);
                    liuj_sj.Add(mmtimeArr[i]);
                    liuj_flag.Add("6");
                    obd_liuj_ymkd.Add(mmobdymkdArr[i]);
                    obd_liuj_speed.Add(mmobdspeedArr[i]);
                    obd_liuj_rs.Add(mmobdrsArr[i]);
                    obd_liuj_jql.Add(mmobdjqlArr[i]);
                    obd_liuj_power.Add(mmobdpowerArr[i]);
                    obd_liuj_zyyl.Add(mmobdzyylArr[i]);
                    obd_liuj_hyl.Add(mmobdhylArr[i]);
                    obd_liuj_nond.Add(mmobdnondArr[i]);
                    obd_liuj_nspsl.Add(mmobdnspslArr[i]);
                    obd_liuj_wd.Add(mmobdwdArr[i]);
                    obd_liuj_klbjqyc.Add(mmobdklbjqycArr[i]);
                    obd_liuj_egrkd.Add(mmobdegrkdArr[i]);
                    obd_liuj_rypsyl.Add(mmobdrypslArr[i]);
                }
            }
            // The maxima start at 0, so a group with no integer speeds, or only negative ones,
            // reports 0.
            int dd_k_max = 0, dd_k_max_2 = 0, cj_k_max=0, gj_k_max=0, hj_k_max=0, liuj_k_max=0, zs_value=0;
            // The six loops run in code order, and that fixes the output order. For MMLB "3,1,2",
            // cysx becomes "1,1,1", jczt becomes "1,2,3", and ydzds holds MMK[1],MMK[2],MMK[0].
            for(int i=0;i<ddnum;i++)
            {
                cysx = cysx + ddcys[i] + ",";
                ydzds = ydzds + dd_k[i] + ",";
                fdjdszs = fdjdszs + dd_zs[i] + ",";
                yw = yw + dd_yw[i] + ",";
                // DateTime.Parse uses the current culture and throws FormatException on text it
                // cannot read. The output uses a 24-hour clock.
                sjxl = sjxl + DateTime.Parse(dd_sj[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt = jczt + dd_flag[i] + ",";

                //--OBD--
                obd_ymkd = obd_ymkd + obd_dd_ymkd[i] + ",";
                obd_cs = obd_cs + obd_dd_speed[i] + ",";
                obd_fdjzs = obd_fdjzs + obd_dd_rs[i] + ",";
                obd_jql = obd_jql + obd_dd_jql[i] + ",";
                obd_scgl = obd_scgl + obd_dd_power[i] + ",";
                obd_zyyl = obd_zyyl + obd_dd_zyyl[i] + ",";
                obd_hyl = obd_hyl + obd_dd_hyl[i] + ",";
                obd_no = obd_no + obd_dd_nond[i] + ",";
                obd_nsbsl = obd_nsbsl + obd_dd_nspsl[i] + ",";
                obd_pqwd = obd_pqwd + obd_dd_wd[i] + ",";
                obd_klbjqyc = obd_klbjqyc + obd_dd_klbjqyc[i] + ",";
                obd_egrkd = obd_egrkd + obd_dd_egrkd[i] + ",";
                obd_rypsyl = obd_rypsyl + obd_dd_rypsyl[i] + ",";
                // Only whole-number speeds count. For entries "800", "820.5" and "790", the
                // maximum is 800, because "820.5" fails int.TryParse.
                if (int.TryParse(dd_zs[i], out zs_value) && zs_value > dd_k_max)
                    dd_k_max = zs_value;
            }
            // Code-2 points follow all code-1 points.
            for (int i = 0; i < ddnum_2; i++)
            {
                cysx = cysx + ddcys_2[i] + ",";
                ydzds = ydzds + dd_k_2[i] + ",";
                fdjdszs = fdjdszs + dd_zs_2[i] + ",";
                yw = yw + dd_yw_2[i] + ",";
                sjxl = sjxl + DateTime.Parse(dd_sj_2[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt = jczt + dd_flag_2[i] + ",";

                //--OBD--
                obd_ymkd = obd_ymkd + obd_dd_ymkd_2[i] + ",";
                obd_cs = obd_cs + obd_dd_speed_2[i] + ",";
                obd_fdjzs = obd_fdjzs + obd_dd_rs_2[i] + ",";
                obd_jql = obd_jql + obd_dd_jql_2[i] + ",";
                obd_scgl = obd_scgl + obd_dd_power_2[i] + ",";
                obd_zyyl = obd_zyyl + obd_dd_zyyl_2[i] + ",";
                obd_hyl = obd_hyl + obd_dd_hyl_2[i] + ",";
                obd_no = obd_no + obd_dd_nond_2[i] + ",";
                obd_nsbsl = obd_nsbsl + obd_dd_nspsl_2[i] + ",";
                obd_pqwd = obd_pqwd + obd_dd_wd_2[i] + ",";
                obd_klbjqyc = obd_klbjqyc + obd_dd_klbjqyc_2[i] + ",";
                obd_egrkd = obd_egrkd + obd_dd_egrkd_2[i] + ",";
                obd_rypsyl = obd_rypsyl + obd_dd_rypsyl_2[i] + ",";
                if (int.TryParse(dd_zs_2[i], out zs_value) && zs_value > dd_k_max_2)
                    dd_k_max_2 = zs_value;
            }
            //三个加速的情况-----------------------------------------
            for (int i = 0; i < cjnum; i++)
            {
                cysx = cysx + cjcys[i] + ",";
                ydzds = ydzds + cj_k[i] + ",";
                fdjdszs = fdjdszs + cj_zs[i] + ",";
                yw = yw + cj_yw[i] + ",";
                sjxl = sjxl + DateTime.Parse(cj_sj[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt = jczt + cj_flag[i] + ",";

                obd_ymkd = obd_ymkd + obd_cj_ymkd[i] + ",";
                obd_cs = obd_cs + obd_cj_speed[i] + ",";
                obd_fdjzs = obd_fdjzs + obd_cj_rs[i] + ",";
                obd_jql = obd_jql + obd_cj_jql[i] + ",";
                obd_scgl = obd_scgl + obd_cj_power[i] + ",";
                obd_zyyl = obd_zyyl + obd_cj_zyyl[i] + ",";
                obd_hyl = obd_hyl + obd_cj_hyl[i] + ",";
                obd_no = obd_no + obd_cj_nond[i] + ",";
                obd_nsbsl = obd_nsbsl + obd_cj_nspsl[i] + ",";
                obd_pqwd = obd_pqwd + obd_cj_wd[i] + ",";
                obd_klbjqyc = obd_klbjqyc + obd_cj_klbjqyc[i] + ",";
                obd_egrkd = obd_egrkd + obd_cj_egrkd[i] + ",";
                obd_rypsyl = obd_rypsyl + obd_cj_rypsyl[i] + ",";
              
              
                if (int.TryParse(cj_zs[i], out zs_value) && zs_value > cj_k_max)
                    cj_k_max = zs_value;
            }
            for (int i = 0; i < gjnum; i++)
            {
                cysx = cysx + gjcys[i] + ",";
                ydzds = ydzds + gj_k[i] + ",";
                fdjdszs = fdjdszs + gj_zs[i] + ",";
                yw = yw + gj_yw[i] + ",";
                sjxl = sjxl + DateTime.Parse(gj_sj[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt = jczt + gj_flag[i] + ",";

                // OBD 数据
                obd_ymkd = obd_ymkd + obd_gj_ymkd[i] + ",";
                obd_cs = obd_cs + obd_gj_speed[i] + ",";
                obd_fdjzs = obd_fdjzs + obd_gj_rs[i] + ",";
                obd_jql = obd_jql + obd_gj_jql[i] + ",";
                obd_scgl = obd_scgl + obd_gj_power[i] + ",";
                obd_zyyl = obd_zyyl + obd_gj_zyyl[i] + ",";
                obd_hyl = obd_hyl + obd_gj_hyl[i] + ",";
                obd_no = obd_no + obd_gj_nond[i] + ",";
                obd_nsbsl = obd_nsbsl + obd_gj_nspsl[i] + ",";
                obd_pqwd = obd_pqwd + obd_gj_wd[i] + ",";
                obd_klbjqyc = obd_klbjqyc + obd_gj_klbjqyc[i] + ",";
                obd_egrkd = obd_egrkd + obd_gj_egrkd[i] + ",";
                obd_rypsyl = obd_rypsyl + obd_gj_rypsyl[i] + ",";


                if (int.TryParse(gj_zs[i], out zs_value) && zs_value > gj_k_max)
                    gj_k_max = zs_value;
            }
            for (int i = 0; i < hjnum; i++)
            {
                cysx = cysx + hjcys[i] + ",";
                ydzds = ydzds + hj_k[i] + ",";
                fdjdszs = fdjdszs + hj_zs[i] + ",";
                yw = yw + hj_yw[i] + ",";
                sjxl = sjxl + DateTime.Parse(hj_sj[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt = jczt + hj_flag[i] + ",";

                // OBD 数据
                obd_ymkd = obd_ymkd + obd_hj_ymkd[i] + ",";
                obd_cs = obd_cs + obd_hj_speed[i] + ",";
                obd_fdjzs = obd_fdjzs + obd_hj_rs[i] + ",";
                obd_jql = obd_jql + obd_hj_jql[i] + ",";
                obd_scgl = obd_scgl + obd_hj_power[i] + ",";
                obd_zyyl = obd_zyyl + obd_hj_zyyl[i] + ",";
                obd_hyl = obd_hyl + obd_hj_hyl[i] + ",";
                obd_no = obd_no + obd_hj_nond[i] + ",";
                obd_nsbsl = obd_nsbsl + obd_hj_nspsl[i] + ",";
                obd_pqwd = obd_pqwd + obd_hj_wd[i] + ",";
                obd_klbjqyc = obd_klbjqyc + obd_hj_klbjqyc[i] + ",";
                obd_egrkd = obd_egrkd + obd_hj_egrkd[i] + ",";
                obd_rypsyl = obd_rypsyl + obd_hj_rypsyl[i] + ",";


                if (int.TryParse(hj_zs[i], out zs_value) && zs_value > hj_k_max)
                    hj_k_max = zs_value;
            }
            for (int i = 0; i < liujnum; i++)
            {
                cysx = cysx + liujcys[i] + ",";
                ydzds = ydzds + liuj_k[i] + ",";
                fdjdszs = fdjdszs + liuj_zs[i] + ",";
                yw = yw + liuj_yw[i] + ",";
                sjxl = sjxl + DateTime.Parse(liuj_sj[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt = jczt + liuj_flag[i] + ",";

                // OBD 数据
                obd_ymkd = obd_ymkd + obd_liuj_ymkd[i] + ",";
                obd_cs = obd_cs + obd_liuj_speed[i] + ",";
                obd_fdjzs = obd_fdjzs + obd_liuj_rs[i] + ",";
                obd_jql = obd_jql + obd_liuj_jql[i] + ",";
                obd_scgl = obd_scgl + obd_liuj_power[i] + ",";
                obd_zyyl = obd_zyyl + obd_liuj_zyyl[i] + ",";
                obd_hyl = obd_hyl + obd_liuj_hyl[i] + ",";
                obd_no = obd_no + obd_liuj_nond[i] + ",";
                obd_nsbsl = obd_nsbsl + obd_liuj_nspsl[i] + ",";
                obd_pqwd = obd_pqwd + obd_liuj_wd[i] + ",";
                obd_klbjqyc = obd_klbjqyc + obd_liuj_klbjqyc[i] + ",";
                obd_egrkd = obd_egrkd + obd_liuj_egrkd[i] + ",";
                obd_rypsyl = obd_rypsyl + obd_liuj_rypsyl[i] + ",";


                if (int.TryParse(liuj_zs[i], out zs_value) && zs_value > liuj_k_max)
                    liuj_k_max = zs_value;
            }

            // If no sample matched a code, these strings were never assigned and are still null.
            // Remove then throws, so the row must hold at least one point coded 1 to 6. Only the
            // final separator is removed, so an empty last value keeps its place.
            cysx = cysx.Remove(cysx.Length - 1);
            // Removing only the last character leaves empty values in place, so "a,,b," becomes
            // "a,,b" with three entries.
            ydzds = ydzds.Remove(ydzds.Length - 1);
            fdjdszs = fdjdszs.Remove(fdjdszs.Length - 1);
            yw = yw.Remove(yw.Length - 1);
            sjxl = sjxl.Remove(sjxl.Length - 1);
            jczt = jczt.Remove(jczt.Length - 1);

            // The OBD strings grow in the same loops as the main strings, so they are non-null in
            // exactly the same cases.
            obd_ymkd = obd_ymkd.Remove(obd_ymkd.Length - 1);
            obd_cs = obd_cs.Remove(obd_cs.Length - 1);
            obd_fdjzs = obd_fdjzs.Remove(obd_fdjzs.Length - 1);
            obd_jql = obd_jql.Remove(obd_jql.Length - 1);
            obd_scgl = obd_scgl.Remove(obd_scgl.Length - 1);
            obd_zyyl = obd_zyyl.Remove(obd_zyyl.Length - 1);
            obd_hyl = obd_hyl.Remove(obd_hyl.Length - 1);
            obd_no = obd_no.Remove(obd_no.Length - 1);
            obd_nsbsl = obd_nsbsl.Remove(obd_nsbsl.Length - 1);
            obd_pqwd = obd_pqwd.Remove(obd_pqwd.Length - 1);
            obd_klbjqyc = obd_klbjqyc.Remove(obd_klbjqyc.Length - 1);
            obd_egrkd = obd_egrkd.Remove(obd_egrkd.Length - 1);
            obd_rypsyl = obd_rypsyl.Remove(obd_rypsyl.Length - 1);
            //0:不用,1:怠速,2:怠速1,3:加速,4:加速,5:加速,6:加速（额定转速）
            if (liujnum != 0)   //全负荷,0:不用,1:额定转速,2:加速,3:怠速/加速（额定转速）
            {
                zs[1] = gj_k_max.ToString();
                zs[2] = hj_k_max.ToString();
                zs[3] = liuj_k_max.ToString();
            }
            else if (gjnum != 0)
            {
                zs[1] = dd_k_max_2.ToString();
                zs[2] = cj_k_max.ToString();
                zs[3] = gj_k_max.ToString();
            }
            else
            {
                zs[1] = dd_k_max.ToString();
                zs[2] = dd_k_max_2.ToString();
                zs[3] = cj_k_max.ToString();
            }
            // This equals the number of entries in each joined string, because every kept point
            // adds exactly one entry to each of them.
            cyds = ddnum + ddnum_2 + cjnum + gjnum + hjnum + liujnum;
            jcsj = cyds.ToString();
            //根据实际采样点生成过度点
            gksj = ddnum.ToString()+","+ddnum_2.ToString() + "," + cjnum.ToString() + ",";
            if (gjnum != 0)
                gksj = gksj + gjnum.ToString() + ",";
            if (hjnum != 0)
                gksj = gksj + hjnum.ToString() + ",";
            if (liujnum != 0)
                gksj = gksj + liujnum.ToString() + ",";
            //赋值

            ht_process_data.Add("jylsh", jylsh);
            ht_process_data.Add("testtimes", testtimes);
            ht_process_data.Add("cyds", cyds);
            ht_process_data.Add("cysx", cysx);
            ht_process_data.Add("ydzds", ydzds);
            ht_process_data.Add("fdjdszs", fdjdszs);
            ht_process_data.Add("yw", yw);
            ht_process_data.Add("sjxl", sjxl);
            ht_process_data.Add("jcsj", jcsj);
            ht_process_data.Add("gksj", gksj);
            ht_process_data.Add("jczt", jczt);

            // The shared keys take the same values as in the main table, so a caller can match the
            // two tables point by point.
            ht_process_data_obd.Add("jylsh", jylsh);
            ht_process_data_obd.Add("testtimes", testtimes);
            ht_process_data_obd.Add("cyds", cyds);
            ht_process_data_obd.Add("cysx", cysx);
            ht_process_data_obd.Add("sjxl", sjxl);
            ht_process_data_obd.Add("ymkd", obd_ymkd);
            ht_process_data_obd.Add("cs", obd_cs);
            ht_process_data_obd.Add("fdjzs", obd_fdjzs);
            ht_process_data_obd.Add("jql", obd_jql);
            ht_process_data_obd.Add("scgl", obd_scgl);
            ht_process_data_obd.Add("zyyl", obd_zyyl);
            ht_process_data_obd.Add("hyl", obd_hyl);
            ht_process_data_obd.Add("no", obd_no);
            ht_process_data_obd.Add("nsbsl", obd_nsbsl);
            ht_process_data_obd.Add("pqwd", obd_pqwd);
            ht_process_data_obd.Add("klbjqyc", obd_klbjqyc);
            ht_process_data_obd.Add("egrkd", obd_egrkd);
            ht_process_data_obd.Add("rypsyl", obd_rypsyl);
            // These keys always hold empty strings, and this jczt is empty even though the main
            // table's jczt lists the codes.
            ht_process_data_obd.Add("jqmkd", "");
            ht_process_data_obd.Add("fh", "");
            ht_process_data_obd.Add("qycgqxh", "");
            ht_process_data_obd.Add("glkqxs", "");
            ht_process_data_obd.Add("jqyl", "");
            ht_process_data_obd.Add("jczt", "");

        }
    }
}

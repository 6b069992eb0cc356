/*
 * Turns one DataRow of comma-separated per-sample columns into two Hashtables of comma-separated
 * series, one for the MM columns and one for the MMOBD columns. The MMLB column labels each
 * sample, and its codes "1", "2", "3", "4", "7", "8", "9" and "10" route the sample to phases 1 to
 * 8. Any other code drops the sample from every output. A first loop files each sample's values
 * into per-phase lists and keeps a running count per phase. Eight later loops then append the
 * lists phase after phase to shared string fields, so samples come out grouped by phase, not in
 * row order. The constructor then removes the trailing commas, derives the counts and fills both
 * tables; only ht_process_data and ht_process_data_obd are public.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;



namespace RalbeTro
{
    //解析JZJS的类
    public class JZJSProcess
    {
        /// <summary>
        /// Filled once, near the end of the constructor, with 25 keys. "cyds" holds a boxed int;
        /// every other entry is a string. Hashtable.Add throws ArgumentException on a repeated key,
        /// so each key may be added only once. Any new key must not clash with an existing one.
        /// </summary>
        public Hashtable ht_process_data = new Hashtable();
        /// <summary>
        /// Holds the OBD result: five entries shared with ht_process_data ("jylsh", "testtimes",
        /// "cyds", "cysx", "sjxl"), thirteen MMOBD series, and six keys set to empty strings. Its
        /// "cs" and "jczt" keys hold different values from the same keys in ht_process_data.
        /// </summary>
        public Hashtable ht_process_data_obd = new Hashtable();
        /// <summary>
        /// Taken as text from column JYLSH. A DBNull cell gives an empty string through ToString. A
        /// missing column makes the DataRow indexer throw ArgumentException before any parsing
        /// starts.
        /// </summary>
        private string jylsh;
        /// <summary>
        /// Taken as text from column JYCS and written unchanged into both tables under the key
        /// "testtimes".
        /// </summary>
        private string testtimes;
        /// <summary>
        /// Becomes the sum of the eight phase counters. Samples whose MMLB code matches no branch
        /// are not counted, so cyds can be smaller than the number of MMLB entries. It stays 0 when
        /// none match.
        /// </summary>
        private int cyds = 0;
        /// <summary>
        /// Built per phase, not across the whole test: phases 1, 2, 4, 6, 7 and 8 number their
        /// samples from 1. Phases 3 and 5 can be renumbered in two runs when
        /// FileOpreate.Interface_Area is 0. For example, two phase-1 samples followed by three
        /// phase-2 samples give "1,2,1,2,3".
        /// </summary>
        private string cysx = "";
        /// <summary>
        /// Each string field from here to nj grows by one value and one comma per accepted sample.
        /// The value is copied from the matching MM column, except glxzxs, which is rounded, and
        /// sjxl, which is reformatted. Because every series grows in step, position k in one series
        /// and position k in another always describe the same sample.
        /// </summary>
        private string cs = "";
        private string zs = "";
        private string jzgl = "";
        private string gxsxs = "";
        private string zsgl = "";
        private string yw = "";
        /// <summary>
        /// Holds MMGLXZXS values after double.Parse and rounding to three decimals. They are then
        /// written back with the current culture's number format, so its decimal separator appears
        /// in the series.
        /// </summary>
        private string glxzxs = "";
        private string jsgl = "";
        private string btgd = "";
        private string dqyl = "";
        private string xdsd = "";
        private string hjwd = "";
        /// <summary>
        /// Holds MMTIME values after DateTime.Parse, each rewritten with the pattern yyyy-MM-dd
        /// HH:mm:ss. Fractions of a second are dropped, and the ":" separator follows the current
        /// culture.
        /// </summary>
        private string sjxl = "";
        private string nl = "";
        private string noxclz = "";
        private string co2clz = "";
        private string nj = "";
        /// <summary>
        /// Set to cyds as text once all samples are counted. It therefore equals the number of
        /// entries in each series.
        /// </summary>
        private string jcsj = "";
        /// <summary>
        /// Holds seven comma-separated counts, not eight. The phase 3 and phase 5 counters are
        /// added into one slot, and that slot sits fourth, after phase 4's count.
        /// </summary>
        private string gksj = "";
        /// <summary>
        /// Gets one code per sample. Phases 1, 2 and 7 use the fixed codes "0", "1" and "5". Phases
        /// 4, 6 and 8 choose their codes from FileOpreate.Interface_Area during collection. Phases
        /// 3 and 5 may have their codes replaced during output.
        /// </summary>
        private string jczt = "";//添加检测状态表示

        //OBD协议数据结果
        private string obd_ymkd = "";//油门开度
        /// <summary>
        /// These OBD fields, with obd_ymkd above, each take one value per accepted sample from an
        /// MMOBD column. They follow the same phase order as the main series, so their positions
        /// line up with cysx and sjxl in the OBD table.
        /// </summary>
        private string obd_cs = "";//车速
        private string obd_fdjzs = "";//发动机转速
        private string obd_jql = "";//进气量
        private string obd_scgl = "";//输出功率
        private string obd_zyyl = "";//摩擦马力
        private string obd_hyl = "";//耗油量
        private string obd_no = "";//NO
        private string obd_nsbsl = "";//尿素泵速率
        private string obd_pqwd = "";//排气温度
        private string obd_klbjqyc = "";//颗粒捕节器压差
        private string obd_egrkd = "";//EGR开度
        private string obd_rypsyl = "";//燃油喷射量
        
        /// <summary>
        /// 解析过程数据及OBD数据
        /// </summary>
        /// <param name="process_data"></param>
        public JZJSProcess(DataRow process_data)
        {
            // Both DataRow reads use ToString, so a DBNull cell becomes an empty string rather
            // than an exception. Every column read below has to exist in the row's table, or the
            // indexer throws and no table entries are written.
            jylsh = process_data["JYLSH"].ToString();
            testtimes = process_data["JYCS"].ToString();
            cyds = 0;

            #region 初始化各工况List数据

            // Each of the eight phases gets the same 19 lists, one per output series. The list
            // suffix is the phase number, not the MMLB code: phases 5 to 8 are fed by the codes
            // "7", "8", "9" and "10". Within a phase every list receives exactly one entry per
            // sample, so the lists of a phase always have equal length.
            List<string> list_cysx_1 = new List<string>();
            List<string> list_cs_1 = new List<string>();
            List<string> list_zs_1 = new List<string>();
            List<string> list_jzgl_1 = new List<string>();
            List<string> list_gxsxs_1 = new List<string>();
            List<string> list_zsgl_1 = new List<string>();
            List<string> list_yw_1 = new List<string>();
            List<string> list_glxzxs_1 = new List<string>();
            List<string> list_jsgl_1 = new List<string>();
            List<string> list_btgd_1 = new List<string>();
            List<string> list_dqyl_1 = new List<string>();
            List<string> list_xdsd_1 = new List<string>();
            List<string> list_hjwd_1 = new List<string>();
            List<string> list_sjxl_1 = new List<string>();
            List<string> list_nl_1 = new List<string>();
            List<string> list_noxclz_1 = new List<string>();
            List<string> list_co2clz_1 = new List<string>();
            List<string> list_nj_1 = new List<string>();
            // For phase 1 this list only ever receives the constant "0", one per sample.
            List<string> list_jczt_1 = new List<string>();
            
            // The phase-2 lists are fed by MMLB code "2", and this phase's jczt list receives "1"
            // for each sample.
            List<string> list_cysx_2 = new List<string>();
            List<string> list_cs_2= new List<string>();
            List<string> list_zs_2 = new List<string>();
            List<string> list_jzgl_2 = new List<string>();
            List<string> list_gxsxs_2 = new List<string>();
            List<string> list_zsgl_2 = new List<string>();
            List<string> list_yw_2 = new List<string>();
            List<string> list_glxzxs_2 = new List<string>();
            List<string> list_jsgl_2 = new List<string>();
            List<string> list_btgd_2 = new List<string>();
            List<string> list_dqyl_2 = new List<string>();
            List<string> list_xdsd_2 = new List<string>();
            List<string> list_hjwd_2 = new List<string>();
            List<string> list_sjxl_2 = new List<string>();
            List<string> list_nl_2 = new List<string>();
            List<string> list_noxclz_2 = new List<string>();
            List<string> list_co2clz_2 = new List<string>();
            List<string> list_nj_2 = new List<string>();
            List<string> list_jczt_2 = new List<string>();

            // The phase-3 lists are fed by MMLB code "3". When FileOpreate.Interface_Area is 0,
            // list_cysx_3 and list_jczt_3 are filled but not read: the output loop computes those
            // two values itself.
            List<string> list_cysx_3 = new List<string>();
            List<string> list_cs_3 = new List<string>();
            List<string> list_zs_3 = new List<string>();
            List<string> list_jzgl_3 = new List<string>();
            List<string> list_gxsxs_3 = new List<string>();
            List<string> list_zsgl_3 = new List<string>();
            List<string> list_yw_3 = new List<string>();
            List<string> list_glxzxs_3 = new List<string>();
            List<string> list_jsgl_3 = new List<string>();
            List<string> list_btgd_3 = new List<string>();
            List<string> list_dqyl_3 = new List<string>();
            List<string> list_xdsd_3 = new List<string>();
            List<string> list_hjwd_3 = new List<string>();
            List<string> list_sjxl_3 = new List<string>();
            List<string> list_nl_3 = new List<string>();
            List<string> list_noxclz_3 = new List<string>();
            List<string> list_co2clz_3 = new List<string>();
            List<string> list_nj_3 = new List<string>();
            List<string> list_jczt_3 = new List<string>();

            // The phase-4 lists are fed by MMLB code "4". Their jczt values depend on
            // FileOpreate.Interface_Area at the time each sample is filed.
            List<string> list_cysx_4 = new List<string>();
            List<string> list_cs_4 = new List<string>();
            List<string> list_zs_4 = new List<string>();
            List<string> list_jzgl_4 = new List<string>();
            List<string> list_gxsxs_4 = new List<string>();
            List<string> list_zsgl_4 = new List<string>();
            List<string> list_yw_4 = new List<string>();
            List<string> list_glxzxs_4 = new List<string>();
            List<string> list_jsgl_4 = new List<string>();
            List<string> list_btgd_4 = new List<string>();
            List<string> list_dqyl_4 = new List<string>();
            List<string> list_xdsd_4 = new List<string>();
            List<string> list_hjwd_4 = new List<string>();
            List<string> list_sjxl_4 = new List<string>();
            List<string> list_nl_4 = new List<string>();
            List<string> list_noxclz_4 = new List<string>();
            List<string> list_co2clz_4 = new List<string>();
            List<string> list_nj_4 = new List<string>();
            List<string> list_jczt_4 = new List<string>();

            // The phase-5 lists are fed by MMLB code "7", not "5". Codes "5" and "6" match no
            // branch, so such samples vanish from every output.
            List<string> list_cysx_5 = new List<string>();
            List<string> list_cs_5 = new List<string>();
            List<string> list_zs_5 = new List<string>();
            List<string> list_jzgl_5 = new List<string>();
            List<string> list_gxsxs_5 = new List<string>();
            List<string> list_zsgl_5 = new List<string>();
            List<string> list_yw_5 = new List<string>();
            List<string> list_glxzxs_5 = new List<string>();
            List<string> list_jsgl_5 = new List<string>();
            List<string> list_btgd_5 = new List<string>();
            List<string> list_dqyl_5 = new List<string>();
            List<string> list_xdsd_5 = new List<string>();
            List<string> list_hjwd_5 = new List<string>();
            List<string> list_sjxl_5 = new List<string>();
            List<string> list_nl_5 = new List<string>();
            List<string> list_noxclz_5 = new List<string>();
            List<string> list_co2clz_5 = new List<string>();
            List<string> list_nj_5 = new List<string>();
            List<string> list_jczt_5 = new List<string>();

            // The phase-6 lists are fed by MMLB code "8". Their jczt value is "7" or "4", chosen
            // per sample from FileOpreate.Interface_Area.
            List<string> list_cysx_6 = new List<string>();
            List<string> list_cs_6 = new List<string>();
            List<string> list_zs_6 = new List<string>();
            List<string> list_jzgl_6 = new List<string>();
            List<string> list_gxsxs_6 = new List<string>();
            List<string> list_zsgl_6 = new List<string>();
            List<string> list_yw_6 = new List<string>();
            List<string> list_glxzxs_6 = new List<string>();
            List<string> list_jsgl_6 = new List<string>();
            List<string> list_btgd_6 = new List<string>();
            List<string> list_dqyl_6 = new List<string>();
            List<string> list_xdsd_6 = new List<string>();
            List<string> list_hjwd_6 = new List<string>();
            List<string> list_sjxl_6 = new List<string>();
            List<string> list_nl_6 = new List<string>();
            List<string> list_noxclz_6 = new List<string>();
            List<string> list_co2clz_6 = new List<string>();
            List<string> list_nj_6 = new List<string>();
            List<string> list_jczt_6 = new List<string>();

            // The phase-7 lists are fed by MMLB code "9", and their jczt value is always "5",
            // whatever the interface setting.
            List<string> list_cysx_7 = new List<string>();
            List<string> list_cs_7 = new List<string>();
            List<string> list_zs_7 = new List<string>();
            List<string> list_jzgl_7 = new List<string>();
            List<string> list_gxsxs_7 = new List<string>();
            List<string> list_zsgl_7 = new List<string>();
            List<string> list_yw_7 = new List<string>();
            List<string> list_glxzxs_7 = new List<string>();
            List<string> list_jsgl_7 = new List<string>();
            List<string> list_btgd_7 = new List<string>();
            List<string> list_dqyl_7 = new List<string>();
            List<string> list_xdsd_7 = new List<string>();
            List<string> list_hjwd_7 = new List<string>();
            List<string> list_sjxl_7 = new List<string>();
            List<string> list_nl_7 = new List<string>();
            List<string> list_noxclz_7 = new List<string>();
            List<string> list_co2clz_7 = new List<string>();
            List<string> list_nj_7 = new List<string>();
            List<string> list_jczt_7 = new List<string>();

            // The phase-8 lists are fed by MMLB code "10", matched as an exact string, so "010" or
            // " 10" would be dropped.
            List<string> list_cysx_8 = new List<string>();
            List<string> list_cs_8 = new List<string>();
            List<string> list_zs_8 = new List<string>();
            List<string> list_jzgl_8 = new List<string>();
            List<string> list_gxsxs_8 = new List<string>();
            List<string> list_zsgl_8 = new List<string>();
            List<string> list_yw_8 = new List<string>();
            List<string> list_glxzxs_8 = new List<string>();
            List<string> list_jsgl_8 = new List<string>();
            List<string> list_btgd_8 = new List<string>();
            List<string> list_dqyl_8 = new List<string>();
            List<string> list_xdsd_8 = new List<string>();
            List<string> list_hjwd_8 = new List<string>();
            List<string> list_sjxl_8 = new List<string>();
            List<string> list_nl_8 = new List<string>();
            List<string> list_noxclz_8 = new List<string>();
            List<string> list_co2clz_8 = new List<string>();
            List<string> list_nj_8 = new List<string>();
            List<string> list_jczt_8 = new List<string>();

            // Thirteen OBD lists per phase, filled in the same branch as that phase's main lists.
            // The obd_list_cysx_N lists hold MMOBDYMKD values, and they feed obd_ymkd, not the
            // cysx series.
            List<string> obd_list_cysx_1 = new List<string>();
            List<string> obd_list_cs_1 = new List<string>();
            List<string> obd_list_fdjzs_1 = new List<string>();
            List<string> obd_list_jql_1 = new List<string>();
            List<string> obd_list_scgl_1 = new List<string>();
            List<string> obd_list_zyyl_1 = new List<string>();
            List<string> obd_list_hyl_1 = new List<string>();
            List<string> obd_list_no_1 = new List<string>();
            List<string> obd_list_nsbsl_1 = new List<string>();
            List<string> obd_list_pqwd_1 = new List<string>();
            List<string> obd_list_klbjqyc_1 = new List<string>();
            List<string> obd_list_egrkd_1 = new List<string>();
            List<string> obd_list_rypsyl_1 = new List<string>();

            List<string> obd_list_cysx_2 = new List<string>();
            List<string> obd_list_cs_2 = new List<string>();
            List<string> obd_list_fdjzs_2 = new List<string>();
            List<string> obd_list_jql_2 = new List<string>();
            List<string> obd_list_scgl_2 = new List<string>();
            List<string> obd_list_zyyl_2 = new List<string>();
            List<string> obd_list_hyl_2 = new List<string>();
            List<string> obd_list_no_2 = new List<string>();
            List<string> obd_list_nsbsl_2 = new List<string>();
            List<string> obd_list_pqwd_2 = new List<string>();
            List<string> obd_list_klbjqyc_2 = new List<string>();
            List<string> obd_list_egrkd_2 = new List<string>();
            List<string> obd_list_rypsyl_2 = new List<string>();

            List<string> obd_list_cysx_3 = new List<string>();
            List<string> obd_list_cs_3 = new List<string>();
            List<string> obd_list_fdjzs_3 = new List<string>();
            List<string> obd_list_jql_3 = new List<string>();
            List<string> obd_list_scgl_3 = new List<string>();
            List<string> obd_list_zyyl_3 = new List<string>();
            List<string> obd_list_hyl_3 = new List<string>();
            List<string> obd_list_no_3 = new List<string>();
            List<string> obd_list_nsbsl_3 = new List<string>();
            List<string> obd_list_pqwd_3 = new List<string>();
            List<string> obd_list_klbjqyc_3 = new List<string>();
            List<string> obd_list_egrkd_3 = new List<string>();
            List<string> obd_list_rypsyl_3 = new List<string>();

            List<string> obd_list_cysx_4 = new List<string>();
            List<string> obd_list_cs_4 = new List<string>();
            List<string> obd_list_fdjzs_4 = new List<string>();
            List<string> obd_list_jql_4 = new List<string>();
            List<string> obd_list_scgl_4 = new List<string>();
            List<string> obd_list_zyyl_4 = new List<string>();
            List<string> obd_list_hyl_4 = new List<string>();
            List<string> obd_list_no_4 = new List<string>();
            List<string> obd_list_nsbsl_4 = new List<string>();
            List<string> obd_list_pqwd_4 = new List<string>();
            List<string> obd_list_klbjqyc_4 = new List<string>();
            List<string> obd_list_egrkd_4 = new List<string>();
            List<string> obd_list_rypsyl_4 = new List<string>();

            List<string> obd_list_cysx_5 = new List<string>();
            List<string> obd_list_cs_5 = new List<string>();
            List<string> obd_list_fdjzs_5 = new List<string>();
            List<string> obd_list_jql_5 = new List<string>();
            List<string> obd_list_scgl_5 = new List<string>();
            List<string> obd_list_zyyl_5 = new List<string>();
            List<string> obd_list_hyl_5 = new List<string>();
            List<string> obd_list_no_5 = new List<string>();
            List<string> obd_list_nsbsl_5 = new List<string>();
            List<string> obd_list_pqwd_5 = new List<string>();
            List<string> obd_list_klbjqyc_5 = new List<string>();
            List<string> obd_list_egrkd_5 = new List<string>();
            List<string> obd_list_rypsyl_5 = new List<string>();

            List<string> obd_list_cysx_6 = new List<string>();
            List<string> obd_list_cs_6 = new List<string>();
            List<string> obd_list_fdjzs_6 = new List<string>();
            List<string> obd_list_jql_6 = new List<string>();
            List<string> obd_list_scgl_6 = new List<string>();
            List<string> obd_list_zyyl_6 = new List<string>();
            List<string> obd_list_hyl_6 = new List<string>();
            List<string> obd_list_no_6 = new List<string>();
            List<string> obd_list_nsbsl_6 = new List<string>();
            List<string> obd_list_pqwd_6 = new List<string>();
            List<string> obd_list_klbjqyc_6 = new List<string>();
            List<string> obd_list_egrkd_6 = new List<string>();
            List<string> obd_list_rypsyl_6 = new List<string>();

            List<string> obd_list_cysx_7 = new List<string>();
            List<string> obd_list_cs_7 = new List<string>();
            List<string> obd_list_fdjzs_7 = new List<string>();
            List<string> obd_list_jql_7 = new List<string>();
            List<string> obd_list_scgl_7 = new List<string>();
            List<string> obd_list_zyyl_7 = new List<string>();
            List<string> obd_list_hyl_7 = new List<string>();
            List<string> obd_list_no_7 = new List<string>();
            List<string> obd_list_nsbsl_7 = new List<string>();
            List<string> obd_list_pqwd_7 = new List<string>();
            List<string> obd_list_klbjqyc_7 = new List<string>();
            List<string> obd_list_egrkd_7 = new List<string>();
            List<string> obd_list_rypsyl_7 = new List<string>();

            List<string> obd_list_cysx_8 = new List<string>();
            List<string> obd_list_cs_8 = new List<string>();
            List<string> obd_list_fdjzs_8 = new List<string>();
            List<string> obd_list_jql_8 = new List<string>();
            List<string> obd_list_scgl_8 = new List<string>();
            List<string> obd_list_zyyl_8 = new List<string>();
            List<string> obd_list_hyl_8 = new List<string>();
            List<string> obd_list_no_8 = new List<string>();
            List<string> obd_list_nsbsl_8 = new List<string>();
            List<string> obd_list_pqwd_8 = new List<string>();
            List<string> obd_list_klbjqyc_8 = new List<string>();
            List<string> obd_list_egrkd_8 = new List<string>();
            List<string> obd_list_rypsyl_8 = new List<string>();
            #endregion

            //工况1的最大索引标号
            int index_gk1 = 0;
            //工况2的最大索引标号
            int index_gk2 = 0;
            // Each counter equals the length of its phase's lists. The output loops use it as
            // their bound, and it drives the renumbering arithmetic for phases 3 and 5.
            int index_gk3 = 0;
            int index_gk4 = 0;
            int index_gk5 = 0;
            int index_gk6 = 0;
            int index_gk7 = 0;
            int index_gk8 = 0;

            // Split(',') without options keeps empty entries: "a,,b" gives three items, and an
            // empty MMLB gives one empty item that matches no code, leaving every series empty.
            // The MMLB length sets the loop count. Every other column needs an entry at each index
            // where MMLB holds a recognised code, or the indexing throws IndexOutOfRangeException.
            string[] arr_mmlb_tem =  process_data["MMLB"].ToString().Split(',');
            string[] arr_mmsx_tem = process_data["MMSX"].ToString().Split(',');
            string[] arr_mmcs_tem = process_data["MMCS"].ToString().Split(',');
            string[] arr_mmzs_tem = process_data["MMZS"].ToString().Split(',');
            string[] arr_mmzgl_tem = process_data["MMZGL"].ToString().Split(',');
            string[] arr_mmk_tem = process_data["MMK"].ToString().Split(',');
            string[] arr_mmzsgl_tem = process_data["MMZSGL"].ToString().Split(',');
            string[] arr_mmyw_tem = process_data["MMYW"].ToString().Split(',');
            // These entries later go through double.Parse with the current culture. An empty or
            // non-numeric entry at a recognised sample throws FormatException and stops the
            // constructor.
            string[] arr_mmglxzxs_tem = process_data["MMGLXZXS"].ToString().Split(',');
            string[] arr_mmjsgl_tem = process_data["MMJSGL"].ToString().Split(',');
            string[] arr_mmbtgd_tem = process_data["MMBTGD"].ToString().Split(',');
            string[] arr_mmdqyl_tem = process_data["MMDQYL"].ToString().Split(',');
            string[] arr_mmxdsd_tem = process_data["MMXDSD"].ToString().Split(',');
            string[] arr_mmhjwd_tem = process_data["MMHJWD"].ToString().Split(',');
            // These entries later go through DateTime.Parse with the current culture. An
            // unparseable entry at a recognised sample throws FormatException.
            string[] arr_mmtime_tem = process_data["MMTIME"].ToString().Split(',');
            string[] arr_mmnl_tem = process_data["MMNL"].ToString().Split(',');
            string[] arr_mmnox_tem = process_data["MMNOX"].ToString().Split(',');
            string[] arr_mmco2_tem = process_data["MMCO2"].ToString().Split(',');
            string[] arr_mmnj_tem = process_data["MMNJ"].ToString().Split(',');

            //解析OBD数据
            string[] arr_obd_mmymkd_tem = process_data["MMOBDYMKD"].ToString().Split(',');
            // The OBD columns are indexed only for samples with a recognised MMLB code, so entries
            // at dropped positions may be anything. Copied values cannot contain commas, because
            // they come from splitting on commas.
            string[] arr_obd_mmcs_tem =   process_data["MMOBDSPEED"].ToString().Split(',');		
            string[] arr_obd_mmfdjzs_tem= process_data["MMOBDROTATESPEED"].ToString().Split(',');
            string[] arr_obd_mmjql_tem = process_data["MMOBDJQL"].ToString().Split(',');
            string[] arr_obd_mmscgl_tem = process_data["MMOBDPOWER"].ToString().Split(',');
            string[] arr_obd_mmzyyl_tem = process_data["MMOBDZYYL"].ToString().Split(',');
            string[] arr_obd_mmhyl_tem = process_data["MMOBDHYL"].ToString().Split(',');
            string[] arr_obd_mmno_tem = process_data["MMOBDNOND"].ToString().Split(',');
            string[] arr_obd_mmnsbsl_tem = process_data["MMOBDNSPSL"].ToString().Split(',');
            string[] arr_obd_mmpqwd_tem = process_data["MMOBDWD"].ToString().Split(',');
            string[] arr_obd_mmklbjqyc_tem = process_data["MMOBDKLBJQYC"].ToString().Split(',');
            string[] arr_obd_mmegrkd_tem = process_data["MMOBDEGRKD"].ToString().Split(',');
            string[] arr_obd_mmrypsyl_tem = process_data["MMOBDRYPSYL"].ToString().Split(',');

            //检测到瞬时数据长度，循环累加累加计算

            for (int i = 0; i < arr_mmlb_tem.Count( ); i++)
            {
                //工况一数据添加
                #region 工况一数据合并
                if (arr_mmlb_tem[i] == "1" )
                {
                    // The counter is raised before it is stored, so the first phase-1 sample gets
                    // "1" and the n-th gets n.
                    index_gk1 = index_gk1 + 1;
                    list_cysx_1.Add(index_gk1.ToString());

                    // Values are copied as raw text without checks, so blanks or non-numbers pass
                    // straight into the output series.
                    list_cs_1.Add(arr_mmcs_tem[i]);

                    list_zs_1.Add(arr_mmzs_tem[i]);
                    list_jzgl_1.Add(arr_mmzgl_tem[i]);
                    list_gxsxs_1.Add(arr_mmk_tem[i]);
                    list_zsgl_1.Add(arr_mmzsgl_tem[i]);
                    list_yw_1.Add(arr_mmyw_tem[i]);
                    // Math.Round with no mode rounds a midpoint to the even digit. For example,
                    // "0.98765" becomes 0.988 and is stored as "0.988" under a culture that uses a
                    // point.
                    list_glxzxs_1.Add(Math.Round(double.Parse(arr_mmglxzxs_tem[i]), 3).ToString());

                    list_jsgl_1.Add(arr_mmjsgl_tem[i]);
                    list_btgd_1.Add(arr_mmbtgd_tem[i]);
                    list_dqyl_1.Add(arr_mmdqyl_tem[i]);
                    list_xdsd_1.Add(arr_mmxdsd_tem[i]);
                    list_hjwd_1.Add(arr_mmhjwd_tem[i]);

                    // Parsing here makes a bad timestamp fail during collection, before any output
                    // loop runs. A later reformat of the stored text yields the same pattern.
                    list_sjxl_1.Add(DateTime.Parse(arr_mmtime_tem[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                    list_nl_1.Add(arr_mmnl_tem[i]);
                    list_noxclz_1.Add(arr_mmnox_tem[i]);
                    list_co2clz_1.Add(arr_mmco2_tem[i]);
                    list_nj_1.Add(arr_mmnj_tem[i]);
                    // Phase 1 always records "0", independent of FileOpreate.Interface_Area.
                    list_jczt_1.Add("0");

                    //obd数据解析
                    obd_list_cysx_1.Add(arr_obd_mmymkd_tem[i]);
                    obd_list_cs_1.Add(arr_obd_mmcs_tem[i]);
                    obd_list_fdjzs_1.Add(arr_obd_mmfdjzs_tem[i]);
                    obd_list_jql_1.Add(arr_obd_mmjql_tem[i]);
                    obd_list_scgl_1.Add(arr_obd_mmscgl_tem[i]);
                    obd_list_zyyl_1.Add(arr_obd_mmzyyl_tem[i]);
                    obd_list_hyl_1.Add(arr_obd_mmhyl_tem[i]);
                    obd_list_no_1.Add(arr_obd_mmno_tem[i]);
                    obd_list_nsbsl_1.Add(arr_obd_mmnsbsl_tem[i]);
                    obd_list_pqwd_1.Add(arr_obd_mmpqwd_tem[i]);
                    obd_list_klbjqyc_1.Add(arr_obd_mmklbjqyc_tem[i]);
                    obd_list_egrkd_1.Add(arr_obd_mmegrkd_tem[i]);
                    obd_list_rypsyl_1.Add(arr_obd_mmrypsyl_tem[i]);
                }
                #endregion

               //工况二数据添加
                #region 工况二数据合并
                if (arr_mmlb_tem[i] == "2")
                {
                    // This counter runs separately from the phase-1 counter, so phase-2 numbering
                    // restarts at 1 even when phase-1 samples come first in the row.
                    index_gk2 = index_gk2 + 1;
                    list_cysx_2.Add(index_gk2.ToString());

                    list_cs_2.Add(arr_mmcs_tem[i]);
                    
                    list_zs_2.Add(arr_mmzs_tem[i]);
                    list_jzgl_2.Add(arr_mmzgl_tem[i]);
                    list_gxsxs_2.Add(arr_mmk_tem[i]);
                    list_zsgl_2.Add(arr_mmzsgl_tem[i]);
                    list_yw_2.Add(arr_mmyw_tem[i]);
                    list_glxzxs_2.Add(Math.Round(double.Parse(arr_mmglxzxs_tem[i]), 3).ToString());

                    list_jsgl_2.Add(arr_mmjsgl_tem[i]);
                    list_btgd_2.Add(arr_mmbtgd_tem[i]);
                    list_dqyl_2.Add(arr_mmdqyl_tem[i]);
                    list_xdsd_2.Add(arr_mmxdsd_tem[i]);
                    list_hjwd_2.Add(arr_mmhjwd_tem[i]);
                    list_sjxl_2.Add(DateTime.Parse(arr_mmtime_tem[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                    list_nl_2.Add(arr_mmnl_tem[i]);
                    list_noxclz_2.Add(arr_mmnox_tem[i]);
                    list_co2clz_2.Add(arr_mmco2_tem[i]);
                    list_nj_2.Add(arr_mmnj_tem[i]);
                    // Fixed at "1" for every phase-2 sample; the output loop copies it without
                    // change.
                    list_jczt_2.Add("1"); //为匀速工况

                    //obd数据解析
                    obd_list_cysx_2.Add(arr_obd_mmymkd_tem[i]);
                    obd_list_cs_2.Add(arr_obd_mmcs_tem[i]);
                    obd_list_fdjzs_2.Add(arr_obd_mmfdjzs_tem[i]);
                    obd_list_jql_2.Add(arr_obd_mmjql_tem[i]);
                    obd_list_scgl_2.Add(arr_obd_mmscgl_tem[i]);
                    obd_list_zyyl_2.Add(arr_obd_mmzyyl_tem[i]);
                    obd_list_hyl_2.Add(arr_obd_mmhyl_tem[i]);
                    obd_list_no_2.Add(arr_obd_mmno_tem[i]);
                    obd_list_nsbsl_2.Add(arr_obd_mmnsbsl_tem[i]);
                    obd_list_pqwd_2.Add(arr_obd_mmpqwd_tem[i]);
                    obd_list_klbjqyc_2.Add(arr_obd_mmklbjqyc_tem[i]);
                    obd_list_egrkd_2.Add(arr_obd_mmegrkd_tem[i]);
                    obd_list_rypsyl_2.Add(arr_obd_mmrypsyl_tem[i]);
                }
                #endregion

               //工况三数据添加
                #region 工况三数据合并
               if (arr_mmlb_tem[i] == "3")
                {
                    // The counter is kept in every case. With FileOpreate.Interface_Area at 0, the
                    // output loop uses only this count to renumber the samples.
                    index_gk3 = index_gk3 + 1;
                    list_cysx_3.Add(index_gk3.ToString());

                    list_cs_3.Add(arr_mmcs_tem[i]);
                    
                    list_zs_3.Add(arr_mmzs_tem[i]);
                    list_jzgl_3.Add(arr_mmzgl_tem[i]);
                    list_gxsxs_3.Add(arr_mmk_tem[i]);
                    list_zsgl_3.Add(arr_mmzsgl_tem[i]);
                    list_yw_3.Add(arr_mmyw_tem[i]);
                    list_glxzxs_3.Add(Math.Round(double.Parse(arr_mmglxzxs_tem[i]), 3).ToString());

                    list_jsgl_3.Add(arr_mmjsgl_tem[i]);
                    list_btgd_3.Add(arr_mmbtgd_tem[i]);
                    list_dqyl_3.Add(arr_mmdqyl_tem[i]);
                    list_xdsd_3.Add(arr_mmxdsd_tem[i]);
                    list_hjwd_3.Add(arr_mmhjwd_tem[i]);

                    list_sjxl_3.Add(DateTime.Parse(arr_mmtime_tem[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                    list_nl_3.Add(arr_mmnl_tem[i]);
                    list_noxclz_3.Add(arr_mmnox_tem[i]);
                    list_co2clz_3.Add(arr_mmco2_tem[i]);
                    list_nj_3.Add(arr_mmnj_tem[i]);
                    // This "3" reaches the output only when FileOpreate.Interface_Area is not 0;
                    // otherwise the output loop writes "2" or "3" by position.
                    list_jczt_3.Add("3"); //为怠速

                    //obd数据解析
                    obd_list_cysx_3.Add(arr_obd_mmymkd_tem[i]);
                    obd_list_cs_3.Add(arr_obd_mmcs_tem[i]);
                    obd_list_fdjzs_3.Add(arr_obd_mmfdjzs_tem[i]);
                    obd_list_jql_3.Add(arr_obd_mmjql_tem[i]);
                    obd_list_scgl_3.Add(arr_obd_mmscgl_tem[i]);
                    obd_list_zyyl_3.Add(arr_obd_mmzyyl_tem[i]);
                    obd_list_hyl_3.Add(arr_obd_mmhyl_tem[i]);
                    obd_list_no_3.Add(arr_obd_mmno_tem[i]);
                    obd_list_nsbsl_3.Add(arr_obd_mmnsbsl_tem[i]);
                    obd_list_pqwd_3.Add(arr_obd_mmpqwd_tem[i]);
                    obd_list_klbjqyc_3.Add(arr_obd_mmklbjqyc_tem[i]);
                    obd_list_egrkd_3.Add(arr_obd_mmegrkd_tem[i]);
                    obd_list_rypsyl_3.Add(arr_obd_mmrypsyl_tem[i]);
                }
                #endregion

                //工况四数据添加
                #region 工况四数据合并
               if (arr_mmlb_tem[i] == "4")
                {
                    // Phase-4 numbering restarts at 1 and is copied to output as is; unlike phases
                    // 3 and 5, it is never renumbered.
                    index_gk4 = index_gk4 + 1;
                    list_cysx_4.Add(index_gk4.ToString());

                    list_cs_4.Add(arr_mmcs_tem[i]);
                    
                    list_zs_4.Add(arr_mmzs_tem[i]);
                    list_jzgl_4.Add(arr_mmzgl_tem[i]);
                    list_gxsxs_4.Add(arr_mmk_tem[i]);
                    list_zsgl_4.Add(arr_mmzsgl_tem[i]);
                    list_yw_4.Add(arr_mmyw_tem[i]);
                    list_glxzxs_4.Add(Math.Round(double.Parse(arr_mmglxzxs_tem[i]), 3).ToString());

                    list_jsgl_4.Add(arr_mmjsgl_tem[i]);
                    list_btgd_4.Add(arr_mmbtgd_tem[i]);
                    list_dqyl_4.Add(arr_mmdqyl_tem[i]);
                    list_xdsd_4.Add(arr_mmxdsd_tem[i]);
                    list_hjwd_4.Add(arr_mmhjwd_tem[i]);

                    list_sjxl_4.Add(DateTime.Parse(arr_mmtime_tem[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                    list_nl_4.Add(arr_mmnl_tem[i]);
                    list_noxclz_4.Add(arr_mmnox_tem[i]);
                    list_co2clz_4.Add(arr_mmco2_tem[i]);
                    list_nj_4.Add(arr_mmnj_tem[i]);

                    // FileOpreate.Interface_Area is read once per sample. A value of 0 stores "6",
                    // and any other value stores "2".
                    if (FileOpreate.Interface_Area==0)
                    {
                        list_jczt_4.Add("6");
                    }
                    else
                    {
                        list_jczt_4.Add("2");//加载
                    }

                    //obd数据解析
                    obd_list_cysx_4.Add(arr_obd_mmymkd_tem[i]);
                    obd_list_cs_4.Add(arr_obd_mmcs_tem[i]);
                    obd_list_fdjzs_4.Add(arr_obd_mmfdjzs_tem[i]);
                    obd_list_jql_4.Add(arr_obd_mmjql_tem[i]);
                    obd_list_scgl_4.Add(arr_obd_mmscgl_tem[i]);
                    obd_list_zyyl_4.Add(arr_obd_mmzyyl_tem[i]);
                    obd_list_hyl_4.Add(arr_obd_mmhyl_tem[i]);
                    obd_list_no_4.Add(arr_obd_mmno_tem[i]);
                    obd_list_nsbsl_4.Add(arr_obd_mmnsbsl_tem[i]);
                    obd_list_pqwd_4.Add(arr_obd_mmpqwd_tem[i]);
                    obd_list_klbjqyc_4.Add(arr_obd_mmklbjqyc_tem[i]);
                    obd_list_egrkd_4.Add(arr_obd_mmegrkd_tem[i]);
                    obd_list_rypsyl_4.Add(arr_obd_mmrypsyl_tem[i]);

                }
                #endregion

                //工况5数据添加
                #region 工况五数据合并
                if (arr_mmlb_tem[i] == "7")
                {
                    // Phase 5 takes code "7". Its counter also drives the head and tail split in
                    // the phase-5 output loop.
                    index_gk5 = index_gk5 + 1;
                    list_cysx_5.Add(index_gk5.ToString());

                    list_cs_5.Add(arr_mmcs_tem[i]);
                    
                    list_zs_5.Add(arr_mmzs_tem[i]);
                    list_jzgl_5.Add(arr_mmzgl_tem[i]);
                    list_gxsxs_5.Add(arr_mmk_tem[i]);
                    list_zsgl_5.Add(arr_mmzsgl_tem[i]);
                    list_yw_5.Add(arr_mmyw_tem[i]);
                    list_glxzxs_5.Add(Math.Round(double.Parse(arr_mmglxzxs_tem[i]), 3).ToString());

                    list_jsgl_5.Add(arr_mmjsgl_tem[i]);
                    list_btgd_5.Add(arr_mmbtgd_tem[i]);
                    list_dqyl_5.Add(arr_mmdqyl_tem[i]);
                    list_xdsd_5.Add(arr_mmxdsd_tem[i]);
                    list_hjwd_5.Add(arr_mmhjwd_tem[i]);

                    list_sjxl_5.Add(DateTime.Parse(arr_mmtime_tem[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                    list_nl_5.Add(arr_mmnl_tem[i]);
                    list_noxclz_5.Add(arr_mmnox_tem[i]);
                    list_co2clz_5.Add(arr_mmco2_tem[i]);
                    list_nj_5.Add(arr_mmnj_tem[i]);
                    // Stored as "3", like phase 3. It is used only when FileOpreate.Interface_Area
                    // is not 0.
                    list_jczt_5.Add("3");

                    //obd数据解析
                    obd_list_cysx_5.Add(arr_obd_mmymkd_tem[i]);
                    obd_list_cs_5.Add(arr_obd_mmcs_tem[i]);
                    obd_list_fdjzs_5.Add(arr_obd_mmfdjzs_tem[i]);
                    obd_list_jql_5.Add(arr_obd_mmjql_tem[i]);
                    obd_list_scgl_5.Add(arr_obd_mmscgl_tem[i]);
                    obd_list_zyyl_5.Add(arr_obd_mmzyyl_tem[i]);
                    obd_list_hyl_5.Add(arr_obd_mmhyl_tem[i]);
                    obd_list_no_5.Add(arr_obd_mmno_tem[i]);
                    obd_list_nsbsl_5.Add(arr_obd_mmnsbsl_tem[i]);
                    obd_list_pqwd_5.Add(arr_obd_mmpqwd_tem[i]);
                    obd_list_klbjqyc_5.Add(arr_obd_mmklbjqyc_tem[i]);
                    obd_list_egrkd_5.Add(arr_obd_mmegrkd_tem[i]);
                    obd_list_rypsyl_5.Add(arr_obd_mmrypsyl_tem[i]);
                }

                #endregion
                //工况6数据添加
                #region 工况六数据合并
                if (arr_mmlb_tem[i] == "8")
                {
                    // Phase 6 takes code "8" and is numbered from 1 on its own.
                    index_gk6 = index_gk6 + 1;
                    list_cysx_6.Add(index_gk6.ToString());

                    list_cs_6.Add(arr_mmcs_tem[i]);
                    
                    list_zs_6.Add(arr_mmzs_tem[i]);
                    list_jzgl_6.Add(arr_mmzgl_tem[i]);
                    list_gxsxs_6.Add(arr_mmk_tem[i]);
                    list_zsgl_6.Add(arr_mmzsgl_tem[i]);
                    list_yw_6.Add(arr_mmyw_tem[i]);
                    list_glxzxs_6.Add(Math.Round(double.Parse(arr_mmglxzxs_tem[i]), 3).ToString());

                    list_jsgl_6.Add(arr_mmjsgl_tem[i]);
                    list_btgd_6.Add(arr_mmbtgd_tem[i]);
                    list_dqyl_6.Add(arr_mmdqyl_tem[i]);
                    list_xdsd_6.Add(arr_mmxdsd_tem[i]);
                    list_hjwd_6.Add(arr_mmhjwd_tem[i]);
                    list_sjxl_6.Add(DateTime.Parse(arr_mmtime_tem[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                    list_nl_6.Add(arr_mmnl_tem[i]);
                    list_noxclz_6.Add(arr_mmnox_tem[i]);
                    list_co2clz_6.Add(arr_mmco2_tem[i]);
                    list_nj_6.Add(arr_mmnj_tem[i]);

                    // A value of 0 stores "7", and any other value stores "4", decided per sample
                    // during collection.
                    if (FileOpreate.Interface_Area == 0)
                    {
                        list_jczt_6.Add("7");
                    }
                    else
                    {
                        list_jczt_6.Add("4");//加载
                    }

                    //obd数据解析
                    obd_list_cysx_6.Add(arr_obd_mmymkd_tem[i]);
                    obd_list_cs_6.Add(arr_obd_mmcs_tem[i]);
                    obd_list_fdjzs_6.Add(arr_obd_mmfdjzs_tem[i]);
                    obd_list_jql_6.Add(arr_obd_mmjql_tem[i]);
                    obd_list_scgl_6.Add(arr_obd_mmscgl_tem[i]);
                    obd_list_zyyl_6.Add(arr_obd_mmzyyl_tem[i]);
                    obd_list_hyl_6.Add(arr_obd_mmhyl_tem[i]);
                    obd_list_no_6.Add(arr_obd_mmno_tem[i]);
                    obd_list_nsbsl_6.Add(arr_obd_mmnsbsl_tem[i]);
                    obd_list_pqwd_6.Add(arr_obd_mmpqwd_tem[i]);
                    obd_list_klbjqyc_6.Add(arr_obd_mmklbjqyc_tem[i]);
                    obd_list_egrkd_6.Add(arr_obd_mmegrkd_tem[i]);
                    obd_list_rypsyl_6.Add(arr_obd_mmrypsyl_tem[i]);

                }
                #endregion
               
               //工况7数据添加
                #region 工况七数据合并
                if (arr_mmlb_tem[i] == "9")
                {
                    // Phase 7 takes code "9"; its jczt is fixed at "5".
                    index_gk7 = index_gk7 + 1;
                    list_cysx_7.Add(index_gk7.ToString());

                    list_cs_7.Add(arr_mmcs_tem[i]);

                    list_zs_7.Add(arr_mmzs_tem[i]);
                    list_jzgl_7.Add(arr_mmzgl_tem[i]);
                    list_gxsxs_7.Add(arr_mmk_tem[i]);
                    list_zsgl_7.Add(arr_mmzsgl_tem[i]);
                    list_yw_7.Add(arr_mmyw_tem[i]);
                    list_glxzxs_7.Add(Math.Round(double.Parse(arr_mmglxzxs_tem[i]), 3).ToString());

                    list_jsgl_7.Add(arr_mmjsgl_tem[i]);
                    list_btgd_7.Add(arr_mmbtgd_tem[i]);
                    list_dqyl_7.Add(arr_mmdqyl_tem[i]);
                    list_xdsd_7.Add(arr_mmxdsd_tem[i]);
                    list_hjwd_7.Add(arr_mmhjwd_tem[i]);

                    list_sjxl_7.Add(DateTime.Parse(arr_mmtime_tem[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                    list_nl_7.Add(arr_mmnl_tem[i]);
                    list_noxclz_7.Add(arr_mmnox_tem[i]);
                    list_co2clz_7.Add(arr_mmco2_tem[i]);
                    list_nj_7.Add(arr_mmnj_tem[i]);
                    // Constant "5" for every phase-7 sample, whatever FileOpreate.Interface_Area
                    // holds.
                    list_jczt_7.Add("5");

                    //obd数据解析
                    obd_list_cysx_7.Add(arr_obd_mmymkd_tem[i]);
                    obd_list_cs_7.Add(arr_obd_mmcs_tem[i]);
                    obd_list_fdjzs_7.Add(arr_obd_mmfdjzs_tem[i]);
                    obd_list_jql_7.Add(arr_obd_mmjql_tem[i]);
                    obd_list_scgl_7.Add(arr_obd_mmscgl_tem[i]);
                    obd_list_zyyl_7.Add(arr_obd_mmzyyl_tem[i]);
                    obd_list_hyl_7.Add(arr_obd_mmhyl_tem[i]);
                    obd_list_no_7.Add(arr_obd_mmno_tem[i]);
                    obd_list_nsbsl_7.Add(arr_obd_mmnsbsl_tem[i]);
                    obd_list_pqwd_7.Add(arr_obd_mmpqwd_tem[i]);
                    obd_list_klbjqyc_7.Add(arr_obd_mmklbjqyc_tem[i]);
                    obd_list_egrkd_7.Add(arr_obd_mmegrkd_tem[i]);
                    obd_list_rypsyl_7.Add(arr_obd_mmrypsyl_tem[i]);
                }

                #endregion

                //工况8数据添加
                #region 工况八数据合并
                if (arr_mmlb_tem[i] == "10")
                {
                    // Phase 8 takes code "10" and is numbered from 1 on its own.
                    index_gk8 = index_gk8 + 1;
                    list_cysx_8.Add(index_gk8.ToString());

                    list_cs_8.Add(arr_mmcs_tem[i]);
                    
                    list_zs_8.Add(arr_mmzs_tem[i]);
                    list_jzgl_8.Add(arr_mmzgl_tem[i]);
                    list_gxsxs_8.Add(arr_mmk_tem[i]);
                    list_zsgl_8.Add(arr_mmzsgl_tem[i]);
                    list_yw_8.Add(arr_mmyw_tem[i]);
                    list_glxzxs_8.Add(Math.Round(double.Parse(arr_mmglxzxs_tem[i]), 3).ToString());

                    list_jsgl_8.Add(arr_mmjsgl_tem[i]);
                    list_btgd_8.Add(arr_mmbtgd_tem[i]);
                    list_dqyl_8.Add(arr_mmdqyl_tem[i]);
                    list_xdsd_8.Add(arr_mmxdsd_tem[i]);
                    list_hjwd_8.Add(arr_mmhjwd_tem[i]);
                    list_sjxl_8.Add(DateTime.Parse(arr_mmtime_tem[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                    list_nl_8.Add(arr_mmnl_tem[i]);
                    list_noxclz_8.Add(arr_mmnox_tem[i]);
                    list_co2clz_8.Add(arr_mmco2_tem[i]);
                    list_nj_8.Add(arr_mmnj_tem[i]);
 
                    // A value of 0 stores "9", and any other value stores "5". So with a non-zero
                    // setting, phases 7 and 8 both carry "5".
                    if (FileOpreate.Interface_Area == 0)
                    {
                        list_jczt_8.Add("9");
                    }
                    else
                    {
                        list_jczt_8.Add("5");//卸载
                    }

                    //obd数据解析
                    obd_list_cysx_8.Add(arr_obd_mmymkd_tem[i]);
                    obd_list_cs_8.Add(arr_obd_mmcs_tem[i]);
                    obd_list_fdjzs_8.Add(arr_obd_mmfdjzs_tem[i]);
                    obd_list_jql_8.Add(arr_obd_mmjql_tem[i]);
                    obd_list_scgl_8.Add(arr_obd_mmscgl_tem[i]);
                    obd_list_zyyl_8.Add(arr_obd_mmzyyl_tem[i]);
                    obd_list_hyl_8.Add(arr_obd_mmhyl_tem[i]);
                    obd_list_no_8.Add(arr_obd_mmno_tem[i]);
                    obd_list_nsbsl_8.Add(arr_obd_mmnsbsl_tem[i]);
                    obd_list_pqwd_8.Add(arr_obd_mmpqwd_tem[i]);
                    obd_list_klbjqyc_8.Add(arr_obd_mmklbjqyc_tem[i]);
                    obd_list_egrkd_8.Add(arr_obd_mmegrkd_tem[i]);
                    obd_list_rypsyl_8.Add(arr_obd_mmrypsyl_tem[i]);
                }
                #endregion
            }

            //Async第一部分结果字符串化
            #region

            for (int i = 0; i < index_gk1; i++)
            {
                // The output loops run in phase order 1 to 8, so samples are regrouped. For
                // example, MMLB "2,1,2" puts the second row entry first, then the first and third.
                // Within a phase, the original row order is kept.
                cysx += list_cysx_1[i] + ",";

                cs += list_cs_1[i] + ",";

                zs += list_zs_1[i] + ",";
                jzgl += list_jzgl_1[i] + ",";
                gxsxs += list_gxsxs_1[i] + ",";
                zsgl += list_zsgl_1[i] + ",";
                yw += list_yw_1[i] + ",";
                glxzxs += list_glxzxs_1[i] + ",";

                jsgl += list_jsgl_1[i] + ",";
                btgd += list_btgd_1[i] + ",";
                dqyl += list_dqyl_1[i] + ",";
                xdsd += list_xdsd_1[i] + ",";
                hjwd += list_hjwd_1[i] + ",";

                // The stored text was already in this pattern, so parsing and formatting it again
                // gives the same text.
                sjxl += DateTime.Parse(list_sjxl_1[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                nl += list_nl_1[i] + ",";
                noxclz += list_noxclz_1[i] + ",";
                co2clz += list_co2clz_1[i] + ",";
                nj += list_nj_1[i] + ",";

                // Each pass appends a trailing comma. The last one is removed once, after all
                // eight phases.
                jczt += list_jczt_1[i] + ",";


                //obd数据
                obd_ymkd += obd_list_cysx_1[i] + ",";
                obd_cs += obd_list_cs_1[i] + ",";
                obd_fdjzs += obd_list_fdjzs_1[i] + ",";
                obd_jql += obd_list_jql_1[i] + ",";
                obd_scgl += obd_list_scgl_1[i] + ",";
                obd_zyyl += obd_list_zyyl_1[i] + ",";
                obd_hyl += obd_list_hyl_1[i] + ",";
                obd_no += obd_list_no_1[i] + ",";
                obd_nsbsl += obd_list_nsbsl_1[i] + ",";
                obd_pqwd += obd_list_pqwd_1[i] + ",";
                obd_klbjqyc += obd_list_klbjqyc_1[i] + ",";
                obd_egrkd += obd_list_egrkd_1[i] + ",";
                obd_rypsyl += obd_list_rypsyl_1[i] + ",";

            }
            #endregion

            //Async第二部分结果字符串化
            #region
            for (int i = 0; i < index_gk2; i++)//加速
            {
                // Phase 2 is appended only after every phase-1 sample, so its numbering restarts
                // inside the combined string.
                cysx += list_cysx_2[i] + ",";

                cs += list_cs_2[i] + ",";

                zs += list_zs_2[i] + ",";
                jzgl += list_jzgl_2[i] + ",";
                gxsxs += list_gxsxs_2[i] + ",";
                zsgl += list_zsgl_2[i] + ",";
                yw += list_yw_2[i] + ",";
                glxzxs += list_glxzxs_2[i] + ",";

                jsgl += list_jsgl_2[i] + ",";
                btgd += list_btgd_2[i] + ",";
                dqyl += list_dqyl_2[i] + ",";
                xdsd += list_xdsd_2[i] + ",";
                hjwd += list_hjwd_2[i] + ",";
                sjxl += DateTime.Parse(list_sjxl_2[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                nl += list_nl_2[i] + ",";
                noxclz += list_noxclz_2[i] + ",";
                co2clz += list_co2clz_2[i] + ",";
                nj += list_nj_2[i] + ",";

                //为匀速工况
                jczt += list_jczt_2[i] + ",";

                //obd数据
                obd_ymkd += obd_list_cysx_2[i] + ",";
                obd_cs += obd_list_cs_2[i] + ",";
                obd_fdjzs += obd_list_fdjzs_2[i] + ",";
                obd_jql += obd_list_jql_2[i] + ",";
                obd_scgl += obd_list_scgl_2[i] + ",";
                obd_zyyl += obd_list_zyyl_2[i] + ",";
                obd_hyl += obd_list_hyl_2[i] + ",";
                obd_no += obd_list_no_2[i] + ",";
                obd_nsbsl += obd_list_nsbsl_2[i] + ",";
                obd_pqwd += obd_list_pqwd_2[i] + ",";
                obd_klbjqyc += obd_list_klbjqyc_2[i] + ",";
                obd_egrkd += obd_list_egrkd_2[i] + ",";
                obd_rypsyl += obd_list_rypsyl_2[i] + ",";
            }
            #endregion

            //Async第三部分结果字符串化
            #region
            for (int i = 0; i < index_gk3; i++)
            {
                // Only cysx and jczt depend on this test; every other phase-3 series is copied
                // from the lists the same way in both branches. The setting is read on every pass
                // of the loop.
                if (FileOpreate.Interface_Area == 0)
                {
                    // This is true while i < index_gk3 - 3. If the phase has three or fewer
                    // samples, it never holds, so all of them fall into the tail, numbered from 1.
                    if (index_gk3 - 3 - i > 0)
                    {
                        // For phase-3 samples before the last three, cysx counts on from 1 and
                        // jczt is "2". For example, a 5-sample phase gives cysx "1,2,1,2,3" and
                        // jczt "2,2,3,3,3".
                        cysx += (i + 1).ToString() + ",";

                        //为匀速工况
                        jczt += "2" + ",";
                    }
                    else
                    {
                        // The tail number counts from the end of the phase. i + 4 - index_gk3
                        // equals 1 at i = index_gk3 - 3; a shorter tail starts at i = 0.
                        cysx += (index_gk3 > 3 ? i + 4 - index_gk3 : i + 1).ToString() + ",";

                        //为怠速工况
                        jczt += "3" + ",";
                    }
                }
                else
                {
                    // With a non-zero FileOpreate.Interface_Area, the stored counter (1 to n) and
                    // the "3" filed during collection are used unchanged.
                    cysx += list_cysx_3[i] + ",";

                    //为怠速工况
                    jczt += list_jczt_3[i] + ",";
                }


                // From here the phase-3 series are copied alike in both branches, so the positions
                // stay aligned with the adjusted cysx and jczt.
                cs += list_cs_3[i] + ",";


                zs += list_zs_3[i] + ",";
                jzgl += list_jzgl_3[i] + ",";
                gxsxs += list_gxsxs_3[i] + ",";
                zsgl += list_zsgl_3[i] + ",";
                yw += list_yw_3[i] + ",";
                glxzxs += list_glxzxs_3[i] + ",";

                jsgl += list_jsgl_3[i] + ",";
                btgd += list_btgd_3[i] + ",";
                dqyl += list_dqyl_3[i] + ",";
                xdsd += list_xdsd_3[i] + ",";
                hjwd += list_hjwd_3[i] + ",";

                sjxl += DateTime.Parse(list_sjxl_3[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                nl += list_nl_3[i] + ",";
                noxclz += list_noxclz_3[i] + ",";
                co2clz += list_co2clz_3[i] + ",";
                nj += list_nj_3[i] + ",";

                //obd数据
                obd_ymkd += obd_list_cysx_3[i] + ",";
                obd_cs += obd_list_cs_3[i] + ",";
                obd_fdjzs += obd_list_fdjzs_3[i] + ",";
                obd_jql += obd_list_jql_3[i] + ",";
                obd_scgl += obd_list_scgl_3[i] + ",";
                obd_zyyl += obd_list_zyyl_3[i] + ",";
                obd_hyl += obd_list_hyl_3[i] + ",";
                obd_no += obd_list_no_3[i] + ",";
                obd_nsbsl += obd_list_nsbsl_3[i] + ",";
                obd_pqwd += obd_list_pqwd_3[i] + ",";
                obd_klbjqyc += obd_list_klbjqyc_3[i] + ",";
                obd_egrkd += obd_list_egrkd_3[i] + ",";
                obd_rypsyl += obd_list_rypsyl_3[i] + ",";
            }
            #endregion

            //Async第四部分结果字符串化
            #region
            for (int i = 0; i < index_gk4; i++)
            {
                // Phase 4 follows all of phase 3. Its counter restarts at 1, which is why cysx can
                // step down between phases.
                cysx += list_cysx_4[i] + ",";

                cs += list_cs_4[i] + ",";

                zs += list_zs_4[i] + ",";
                jzgl += list_jzgl_4[i] + ",";
                gxsxs += list_gxsxs_4[i] + ",";
                zsgl += list_zsgl_4[i] + ",";
                yw += list_yw_4[i] + ",";
                glxzxs += list_glxzxs_4[i] + ",";

                jsgl += list_jsgl_4[i] + ",";
                btgd += list_btgd_4[i] + ",";
                dqyl += list_dqyl_4[i] + ",";
                xdsd += list_xdsd_4[i] + ",";
                hjwd += list_hjwd_4[i] + ",";
                sjxl += DateTime.Parse(list_sjxl_4[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                nl += list_nl_4[i] + ",";
                noxclz += list_noxclz_4[i] + ",";
                co2clz += list_co2clz_4[i] + ",";
                nj += list_nj_4[i] + ",";
                // These codes were fixed during collection, "6" or "2", according to
                // FileOpreate.Interface_Area.
                jczt += list_jczt_4[i] + ",";

                //obd数据
                obd_ymkd += obd_list_cysx_4[i] + ",";
                obd_cs += obd_list_cs_4[i] + ",";
                obd_fdjzs += obd_list_fdjzs_4[i] + ",";
                obd_jql += obd_list_jql_4[i] + ",";
                obd_scgl += obd_list_scgl_4[i] + ",";
                obd_zyyl += obd_list_zyyl_4[i] + ",";
                obd_hyl += obd_list_hyl_4[i] + ",";
                obd_no += obd_list_no_4[i] + ",";
                obd_nsbsl += obd_list_nsbsl_4[i] + ",";
                obd_pqwd += obd_list_pqwd_4[i] + ",";
                obd_klbjqyc += obd_list_klbjqyc_4[i] + ",";
                obd_egrkd += obd_list_egrkd_4[i] + ",";
                obd_rypsyl += obd_list_rypsyl_4[i] + ",";

            }
            #endregion

            //Async第五部分结果字符串化
            #region

            for (int i = 0; i < index_gk5; i++)
            {
                // Phase 5 follows the same head and tail split as phase 3, but its head code is
                // "4". With the setting at 0, the last three samples are numbered 1 to 3 with code
                // "3".
                if (FileOpreate.Interface_Area == 0)
                {
                    // This holds while i < index_gk5 - 3. For example, with index_gk5 = 4, only i
                    // = 0 passes, giving cysx 1 and jczt "4".
                    if (index_gk5 - 3 - i > 0)
                    {
                        cysx += (i + 1).ToString() + ",";

                        //为匀速工况
                        jczt += "4" + ",";
                    }
                    else
                    {
                        // With index_gk5 = 4, the indexes 1, 2 and 3 give 1, 2 and 3. With
                        // index_gk5 = 2, the guard picks i + 1, giving cysx "1,2" and no head.
                        cysx += (index_gk5 > 3 ? i + 4 - index_gk5 : i + 1).ToString() + ",";

                        //为怠速
                        jczt += "3" + ",";
                    }
                }
                else
                {
                    // With a non-zero setting, the stored numbering and the stored "3" pass
                    // through as in phase 3.
                    cysx += list_cysx_5[i] + ",";

                    //为怠速
                    jczt += list_jczt_5[i] + ",";
                }

                // The other phase-5 series are copied the same way in either branch, keeping them
                // aligned with cysx.
                cs += list_cs_5[i] + ",";

                zs += list_zs_5[i] + ",";
                jzgl += list_jzgl_5[i] + ",";
                gxsxs += list_gxsxs_5[i] + ",";
                zsgl += list_zsgl_5[i] + ",";
                yw += list_yw_5[i] + ",";
                glxzxs += list_glxzxs_5[i] + ",";

                jsgl += list_jsgl_5[i] + ",";
                btgd += list_btgd_5[i] + ",";
                dqyl += list_dqyl_5[i] + ",";
                xdsd += list_xdsd_5[i] + ",";
                hjwd += list_hjwd_5[i] + ",";

                sjxl += DateTime.Parse(list_sjxl_5[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                nl += list_nl_5[i] + ",";
                noxclz += list_noxclz_5[i] + ",";
                co2clz += list_co2clz_5[i] + ",";
                nj += list_nj_5[i] + ",";

                //obd数据
                obd_ymkd += obd_list_cysx_5[i] + ",";
                obd_cs += obd_list_cs_5[i] + ",";
                obd_fdjzs += obd_list_fdjzs_5[i] + ",";
                obd_jql += obd_list_jql_5[i] + ",";
                obd_scgl += obd_list_scgl_5[i] + ",";
                obd_zyyl += obd_list_zyyl_5[i] + ",";
                obd_hyl += obd_list_hyl_5[i] + ",";
                obd_no += obd_list_no_5[i] + ",";
                obd_nsbsl += obd_list_nsbsl_5[i] + ",";
                obd_pqwd += obd_list_pqwd_5[i] + ",";
                obd_klbjqyc += obd_list_klbjqyc_5[i] + ",";
                obd_egrkd += obd_list_egrkd_5[i] + ",";
                obd_rypsyl += obd_list_rypsyl_5[i] + ",";

            }
            #endregion

            //Async第六部分结果字符串化
            #region
            for (int i = 0; i < index_gk6; i++)//加速
            {
                // Phase 6 is appended after phase 5, with its numbering and its collection-time
                // jczt passed through.
                cysx += list_cysx_6[i] + ",";

                cs += list_cs_6[i] + ",";
                
                zs += list_zs_6[i] + ",";
                jzgl += list_jzgl_6[i] + ",";
                gxsxs += list_gxsxs_6[i] + ",";
                zsgl += list_zsgl_6[i] + ",";
                yw += list_yw_6[i] + ",";
                glxzxs += list_glxzxs_6[i] + ",";

                jsgl += list_jsgl_6[i] + ",";
                btgd += list_btgd_6[i] + ",";
                dqyl += list_dqyl_6[i] + ",";
                xdsd += list_xdsd_6[i] + ",";
                hjwd += list_hjwd_6[i] + ",";
                sjxl += DateTime.Parse(list_sjxl_6[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                nl += list_nl_6[i] + ",";
                noxclz += list_noxclz_6[i] + ",";
                co2clz += list_co2clz_6[i] + ",";
                nj += list_nj_6[i] + ",";
                jczt += list_jczt_6[i] + ",";

                //obd数据
                obd_ymkd += obd_list_cysx_6[i] + ",";
                obd_cs += obd_list_cs_6[i] + ",";
                obd_fdjzs += obd_list_fdjzs_6[i] + ",";
                obd_jql += obd_list_jql_6[i] + ",";
                obd_scgl += obd_list_scgl_6[i] + ",";
                obd_zyyl += obd_list_zyyl_6[i] + ",";
                obd_hyl += obd_list_hyl_6[i] + ",";
                obd_no += obd_list_no_6[i] + ",";
                obd_nsbsl += obd_list_nsbsl_6[i] + ",";
                obd_pqwd += obd_list_pqwd_6[i] + ",";
                obd_klbjqyc += obd_list_klbjqyc_6[i] + ",";
                obd_egrkd += obd_list_egrkd_6[i] + ",";
                obd_rypsyl += obd_list_rypsyl_6[i] + ",";

            }
            #endregion

            //Async第七部分结果字符串化
            #region
            for (int i = 0; i < index_gk7; i++)
            {
                // Phase 7 comes next, copied straight from its lists.
                cysx += list_cysx_7[i] + ",";

                cs += list_cs_7[i] + ",";
                
                zs += list_zs_7[i] + ",";
                jzgl += list_jzgl_7[i] + ",";
                gxsxs += list_gxsxs_7[i] + ",";
                zsgl += list_zsgl_7[i] + ",";
                yw += list_yw_7[i] + ",";
                glxzxs += list_glxzxs_7[i] + ",";

                jsgl += list_jsgl_7[i] + ",";
                btgd += list_btgd_7[i] + ",";
                dqyl += list_dqyl_7[i] + ",";
                xdsd += list_xdsd_7[i] + ",";
                hjwd += list_hjwd_7[i] + ",";

                sjxl += DateTime.Parse(list_sjxl_7[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                nl += list_nl_7[i] + ",";
                noxclz += list_noxclz_7[i] + ",";
                co2clz += list_co2clz_7[i] + ",";
                nj += list_nj_7[i] + ",";
                jczt += list_jczt_7[i] + ",";

                //obd数据
                obd_ymkd += obd_list_cysx_7[i] + ",";
                obd_cs += obd_list_cs_7[i] + ",";
                obd_fdjzs += obd_list_fdjzs_7[i] + ",";
                obd_jql += obd_list_jql_7[i] + ",";
                obd_scgl += obd_list_scgl_7[i] + ",";
                obd_zyyl += obd_list_zyyl_7[i] + ",";
                obd_hyl += obd_list_hyl_7[i] + ",";
                obd_no += obd_list_no_7[i] + ",";
                obd_nsbsl += obd_list_nsbsl_7[i] + ",";
                obd_pqwd += obd_list_pqwd_7[i] + ",";
                obd_klbjqyc += obd_list_klbjqyc_7[i] + ",";
                obd_egrkd += obd_list_egrkd_7[i] + ",";
                obd_rypsyl += obd_list_rypsyl_7[i] + ",";

            }
            #endregion

            //Async第八部分结果字符串化
            #region
            for (int i = 0; i < index_gk8; i++)//加速
            {
                // Phase 8 comes last, so its last value ends every series.
                cysx += list_cysx_8[i] + ",";

                cs += list_cs_8[i] + ",";

                zs += list_zs_8[i] + ",";
                jzgl += list_jzgl_8[i] + ",";
                gxsxs += list_gxsxs_8[i] + ",";
                zsgl += list_zsgl_8[i] + ",";
                yw += list_yw_8[i] + ",";
                glxzxs += list_glxzxs_8[i] + ",";

                jsgl += list_jsgl_8[i] + ",";
                btgd += list_btgd_8[i] + ",";
                dqyl += list_dqyl_8[i] + ",";
                xdsd += list_xdsd_8[i] + ",";
                hjwd += list_hjwd_8[i] + ",";
                sjxl += DateTime.Parse(list_sjxl_8[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                nl += list_nl_8[i] + ",";
                noxclz += list_noxclz_8[i] + ",";
                co2clz += list_co2clz_8[i] + ",";
                nj += list_nj_8[i] + ",";
                jczt += list_jczt_8[i] + ",";

                //obd数据
                obd_ymkd += obd_list_cysx_8[i] + ",";
                obd_cs += obd_list_cs_8[i] + ",";
                obd_fdjzs += obd_list_fdjzs_8[i] + ",";
                obd_jql += obd_list_jql_8[i] + ",";
                obd_scgl += obd_list_scgl_8[i] + ",";
                obd_zyyl += obd_list_zyyl_8[i] + ",";
                obd_hyl += obd_list_hyl_8[i] + ",";
                obd_no += obd_list_no_8[i] + ",";
                obd_nsbsl += obd_list_nsbsl_8[i] + ",";
                obd_pqwd += obd_list_pqwd_8[i] + ",";
                obd_klbjqyc += obd_list_klbjqyc_8[i] + ",";
                obd_egrkd += obd_list_egrkd_8[i] + ",";
                obd_rypsyl += obd_list_rypsyl_8[i] + ",";
            }
            #endregion
            
            //去除最后一个逗号
            // Only the last separator goes, so an empty last value keeps its place. With no
            // sample at all every series stays empty.
            if (cysx.Length > 0)
            {
                // Each series holds exactly one comma per sample, so cutting one character leaves
                // cyds entries and cyds - 1 separators. If cysx is empty, all the other series are
                // empty too, and Remove would throw on them at Length - 1.
                cysx = cysx.Remove(cysx.Length - 1);
                cs = cs.Remove(cs.Length - 1);
                zs = zs.Remove(zs.Length - 1);
                jzgl = jzgl.Remove(jzgl.Length - 1);
                gxsxs = gxsxs.Remove(gxsxs.Length - 1);
                zsgl = zsgl.Remove(zsgl.Length - 1);
                yw = yw.Remove(yw.Length - 1);
                glxzxs = glxzxs.Remove(glxzxs.Length - 1);
                jsgl = jsgl.Remove(jsgl.Length - 1);
                btgd = btgd.Remove(btgd.Length - 1);
                dqyl = dqyl.Remove(dqyl.Length - 1);
                xdsd = xdsd.Remove(xdsd.Length - 1);
                hjwd = hjwd.Remove(hjwd.Length - 1);
                sjxl = sjxl.Remove(sjxl.Length - 1);
                nl = nl.Remove(nl.Length - 1);
                noxclz = noxclz.Remove(noxclz.Length - 1);
                co2clz = co2clz.Remove(co2clz.Length - 1);
                nj = nj.Remove(nj.Length - 1);
                jczt = jczt.Remove(jczt.Length - 1);
                //obd数据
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
            }

            //采样点数
            cyds = index_gk1 + index_gk2 + index_gk3 + index_gk4 + index_gk5 + index_gk6 + index_gk7 + index_gk8;
            // cyds counts every sample in phases 1 to 8; for example, phase counts of 10, 20, 30,
            // 40, 5, 6, 7 and 8 give "126".
            jcsj = cyds.ToString();
            // With phase counts 10, 20, 30, 40, 5, 6, 7 and 8, this gives "10,20,40,35,6,7,8".
            // Phase 4 moves ahead of the combined phase 3 and 5 count, unlike the order of the
            // series.
            gksj = index_gk1.ToString() + "," + index_gk2.ToString() + "," + index_gk4.ToString() + "," + (index_gk3 + index_gk5).ToString() + "," + index_gk6.ToString() + "," + index_gk7.ToString() + "," + index_gk8.ToString();


            //合并结果存入字典中
            ht_process_data.Add("jylsh", jylsh);
            // Each Add runs once per instance because only the constructor writes here. Adding a
            // key that is already present would throw ArgumentException.
            ht_process_data.Add("testtimes", testtimes);  
            // Stored as an int, not a string, so a reader must unbox it rather than cast it to
            // string.
            ht_process_data.Add("cyds", cyds);
            ht_process_data.Add("cysx", cysx);
            ht_process_data.Add("cs", cs);

            ht_process_data.Add("zs", zs);
            ht_process_data.Add("jzgl", jzgl);
            ht_process_data.Add("gxsxs", gxsxs);
            ht_process_data.Add("zsgl", zsgl);
            ht_process_data.Add("yw", yw);

            ht_process_data.Add("glxzxs", glxzxs);
            ht_process_data.Add("jsgl", jsgl);
            ht_process_data.Add("btgd",btgd);
            ht_process_data.Add("dqyl", dqyl);
            ht_process_data.Add("xdsd", xdsd);

            ht_process_data.Add("hjwd", hjwd);
            // The timestamps follow the regrouped phase order, not the row order, and they line up
            // with every other series by position.
            ht_process_data.Add("sjxl", sjxl);
            ht_process_data.Add("nl", nl);
            ht_process_data.Add("noxclz", noxclz);
            ht_process_data.Add("co2clz", co2clz);

            ht_process_data.Add("nj", nj);
            ht_process_data.Add("jcsj", jcsj);
            ht_process_data.Add("gksj",  gksj);
            // Holds the jczt series; the OBD table stores an empty string under this same key.
            ht_process_data.Add("jczt", jczt);

            //obd数据
            ht_process_data_obd.Add("jylsh", jylsh);
            // These three entries repeat values from ht_process_data, so both tables describe the
            // same samples.
            ht_process_data_obd.Add("testtimes",testtimes);
            ht_process_data_obd.Add("cyds", cyds);
            // The same cysx series as in ht_process_data, including any renumbering of phases 3
            // and 5.
            ht_process_data_obd.Add("cysx", cysx);
            ht_process_data_obd.Add("sjxl", sjxl);
            // Built from the MMOBDYMKD column through the obd_list_cysx_N lists.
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
            // These six keys get empty strings and no column is read for them, so the table always
            // has 24 keys whatever the row holds.
            ht_process_data_obd.Add("jqmkd", "");
            ht_process_data_obd.Add("fh", "");
            ht_process_data_obd.Add("qycgqxh", "");
            ht_process_data_obd.Add("glkqxs", "");
            ht_process_data_obd.Add("jqyl", "");
            // Empty here, while ht_process_data keeps the per-sample codes under the same key.
            ht_process_data_obd.Add("jczt", "");

        }
    }
}

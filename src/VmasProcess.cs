/*
 * Turns one DataRow of comma-separated sample series into per-sample comma-joined strings, and
 * does all of it inside the VmasProcess constructor. Each MM* column splits into an array, and
 * position i across all the arrays describes one sample. The MMLB value at that position sorts the
 * sample into one of three groups: "3", "2", or anything else. Each group is buffered in its own
 * parallel lists, and the "2" and "3" groups are cut to their newest 40 and 195 samples. The
 * groups are then joined in a fixed order into the private string fields. Those strings end up in
 * two public Hashtables, one for measured and derived values and one for OBD readings, which
 * callers read after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;

//添加的库
using System.Net.Sockets;
using System.Security.Permissions;
using System.Data.OleDb;

namespace RalbeTro
{
    /// <summary>
    /// Has no behaviour beyond its constructor, and results are exposed only through
    /// ht_process_data and ht_process_data_obd. The private string fields act as accumulators for
    /// the joined strings and are null until the constructor's loops first append to them.
    /// </summary>
    public class VmasProcess
    {
        /// <summary>
        /// Copied unchanged from column JYLSH and written under key "jylsh" in both tables;
        /// testtimes below does the same for column JYCS.
        /// </summary>
        private string jylsh;
        private string testtimes;
        /// <summary>
        /// Total number of emitted samples, summed from the three group counts after trimming; it
        /// is stored in both tables as a boxed int rather than a string.
        /// </summary>
        private int cyds;
        /// <summary>
        /// Per-group sequence numbers joined with commas; numbering restarts at 1 for each group,
        /// so 3 samples of the other group followed by 2 of group "2" read "1,2,3,1,2".
        /// </summary>
        private string cysx;
        /// <summary>
        /// From here to gksj, each field other than the corrected values, xspqll, sjxl, scfz, jczt
        /// and gksj is a comma join of its matching MM* column's items for the kept samples, in the
        /// emitted group order.
        /// </summary>
        private string hcclz;
        private string noclz;
        private string cs;
        private string bzss;
        private string zs;
        private string coclz;
        private string co2clz;
        private string o2clz;
        /// <summary>
        /// Factor per sample from MMXSXZ, multiplied into the HC, NO and CO corrected values.
        /// </summary>
        private string xsxzxs;
        /// <summary>
        /// Factor per sample from MMSDXZ, applied only to the NO corrected value.
        /// </summary>
        private string sdxzxs;
        private string jsgl;
        private string zsgl;
        private string jzgl;
        private string hjwd;
        private string dqyl;
        private string xdsd;
        private string yw;
        /// <summary>
        /// Filled from MMXSO2, the same column as xso2clz, so the two strings carry identical
        /// items.
        /// </summary>
        private string lljo2;
        private string hjo2;
        private string lljsjll;
        private string lljbzll;
        private string qcwqll;
        private string xsb;
        private string lljwd;
        private string lljqy;
        private string hcpfzl;
        private string nopfzl;
        private string copfzl;
        /// <summary>
        /// One status digit per sample: "2" for MMLB "3", "1" for MMLB "2", and "0" for any other
        /// MMLB value.
        /// </summary>
        private string jczt;
        /// <summary>
        /// Sample times from MMTIME, each normalised to yyyy-MM-dd HH:mm:ss before joining.
        /// </summary>
        private string sjxl;
        private string fxyglyl;
        private string nl;
        private string glkqxs;
        /// <summary>
        /// HC multiplied by the same sample's MMXSXZ factor, with two decimals for groups "2" and
        /// "3" and no decimals for the other group.
        /// </summary>
        private string hcclzxzh;
        /// <summary>
        /// NO multiplied by both MMXSXZ and MMSDXZ; for example 200 × 1.1 × 0.9 is written "198.00"
        /// in groups "2" and "3" and "198" otherwise.
        /// </summary>
        private string noclzxzh;
        /// <summary>
        /// CO multiplied by MMXSXZ only, always at two decimals whichever group the sample is in.
        /// </summary>
        private string coclzxzh;
        private string xso2clz;
        /// <summary>
        /// MMWQLL scaled by 0.06 at three decimals, so a value of 50 becomes "3.000".
        /// </summary>
        private string xspqll;
        /// <summary>
        /// Gets the fixed text 907 once per emitted sample, so its item count always equals cyds.
        /// </summary>
        private string scfz;
        /// <summary>
        /// Three counts "other,group 2,group 3" taken after trimming, e.g. "10,40,195"; the first
        /// two are 0 when Interface_Area is 4.
        /// </summary>
        private string gksj;
        // OBD参数
        private string obd_jqmkd;
        /// <summary>
        /// The obd_* fields hold comma joins of the MMOBD* columns, built in the same sample order
        /// as the fields above and written only to ht_process_data_obd.
        /// </summary>
        private string obd_fh;
        private string obd_qycgqxh;
        private string obd_glkqxs;	   // OBD_过量空气系数
        private string obd_cs;		     // OBD_车速
        private string obd_fdjzs;	    // OBD_发动机转速
        private string obd_jql;
        private string obd_jqyl;	     // OBD_进气压力

        
       /// <summary>
       /// Filled once, by the constructor, with 44 entries. Hashtable.Add throws on a repeated key,
       /// so the keys added below must stay distinct.
       /// </summary>
       public  Hashtable ht_process_data = new Hashtable(); //存储哈希表，返回检测数据信息
       /// <summary>
       /// Carries the shared identity and sequence keys plus the OBD series. Its cs, glkqxs and
       /// jczt keys hold OBD or empty values, not the ones stored under the same names in
       /// ht_process_data.
       /// </summary>
       public  Hashtable ht_process_data_obd = new Hashtable(); //存储哈希表，返回OBD信息

       /// <summary>
       /// Every listed column must exist in the row's table, because the DataRow indexer throws on
       /// an unknown name. The whole job, from splitting to filling both tables, happens in this
       /// one call, so no further method has to run before the tables are read.
       /// </summary>
       public VmasProcess(DataRow process_data)
		{
			// ToString keeps the stored text, and a DBNull value becomes an empty string.
			this.jylsh = process_data["JYLSH"].ToString();
			this.testtimes = process_data["JYCS"].ToString();
			// Each MM* column splits on commas into an array indexed by sample. Every array needs
			// at least as many items as MMLB, or indexing at i throws IndexOutOfRangeException.
			string[] mmSx = process_data["MMSX"].ToString().Split(new char[] { ',' });
			string[] mmHc = process_data["MMHC"].ToString().Split(new char[] { ',' });
			string[] mmNo = process_data["MMNO"].ToString().Split(new char[] { ',' });
			string[] mmCs = process_data["MMCS"].ToString().Split(new char[] { ',' });
			string[] mmBzcs = process_data["MMBZCS"].ToString().Split(new char[] { ',' });
			string[] mmZs = process_data["MMZS"].ToString().Split(new char[] { ',' });
			string[] mmCo = process_data["MMCO"].ToString().Split(new char[] { ',' });
			string[] mmCo2 = process_data["MMCO2"].ToString().Split(new char[] { ',' });
			string[] mmO2 = process_data["MMO2"].ToString().Split(new char[] { ',' });
			string[] mmXsxz = process_data["MMXSXZ"].ToString().Split(new char[] { ',' });
			string[] mmSdxz = process_data["MMSDXZ"].ToString().Split(new char[] { ',' });
			string[] mmJsgl = process_data["MMJSGL"].ToString().Split(new char[] { ',' });
			string[] mmZsgl = process_data["MMZSGL"].ToString().Split(new char[] { ',' });
			string[] mmJzgl = process_data["MMJZGL"].ToString().Split(new char[] { ',' });
			string[] mmWd = process_data["MMWD"].ToString().Split(new char[] { ',' });
			string[] mmDqy = process_data["MMDQY"].ToString().Split(new char[] { ',' });
			string[] mmSd = process_data["MMSD"].ToString().Split(new char[] { ',' });
			string[] mmYw = process_data["MMYW"].ToString().Split(new char[] { ',' });
			string[] mmXsO2 = process_data["MMXSO2"].ToString().Split(new char[] { ',' });
			string[] mmHjO2 = process_data["MMHJO2"].ToString().Split(new char[] { ',' });
			string[] mmSjll = process_data["MMSJLL"].ToString().Split(new char[] { ',' });
			string[] mmBzll = process_data["MMBZLL"].ToString().Split(new char[] { ',' });
			string[] mmWqll = process_data["MMWQLL"].ToString().Split(new char[] { ',' });
			string[] mmXsb = process_data["MMXSB"].ToString().Split(new char[] { ',' });
			string[] mmLljwd = process_data["MMLLJWD"].ToString().Split(new char[] { ',' });
			string[] mmLljyl = process_data["MMLLJYL"].ToString().Split(new char[] { ',' });
			string[] mmHczl = process_data["MMHCZL"].ToString().Split(new char[] { ',' });
			string[] mmNozl = process_data["MMNOZL"].ToString().Split(new char[] { ',' });
			string[] mmCozl = process_data["MMCOZL"].ToString().Split(new char[] { ',' });
			// MMLB drives the loop: its length sets the sample count and each of its items chooses
			// that sample's group.
			string[] mmLb = process_data["MMLB"].ToString().Split(new char[] { ',' });
			// Each MMTIME item must be text that DateTime.Parse accepts, or it throws
			// FormatException.
			string[] mmTime = process_data["MMTIME"].ToString().Split(new char[] { ',' });
			string[] mmGlyl = process_data["MMGLYL"].ToString().Split(new char[] { ',' });
			string[] mmNj = process_data["MMNJ"].ToString().Split(new char[] { ',' });
			// MMLAMBDA feeds glkqxs, while MMOBDLAMBDA below feeds obd_glkqxs.
			string[] mmLambda = process_data["MMLAMBDA"].ToString().Split(new char[] { ',' });
            
            // OBD series are split the same way and must line up by position with MMLB too.
            string[] mmObdJqmjdkd = process_data["MMOBDJQMJDKD"].ToString().Split(new char[] { ',' });
            string[] mmObdJsfhz = process_data["MMOBDJSFHZ"].ToString().Split(new char[] { ',' });
            string[] mmObdQycgqxh = process_data["MMOBDQYCGQXH"].ToString().Split(new char[] { ',' });
            string[] mmObdLambda = process_data["MMOBDLAMBDA"].ToString().Split(new char[] { ',' });
            string[] mmObdSpeed = process_data["MMOBDSPEED"].ToString().Split(new char[] { ',' });
            string[] mmObdRotateSpeed = process_data["MMOBDROTATESPEED"].ToString().Split(new char[] { ',' });
            string[] mmObdJql = process_data["MMOBDJQL"].ToString().Split(new char[] { ',' });
            string[] mmObdJqyl = process_data["MMOBDJQYL"].ToString().Split(new char[] { ',' });

            //定义邻时动态数据集合
			List<string> lbOtherCysx = new List<string>();
			// Buffers for samples whose MMLB item is neither "3" nor "2", with one list per output
			// field; every branch adds to each list of its group so lengths stay equal.
			List<string> lbOtherHcclz = new List<string>();
			List<string> lbOtherHcclzxzh = new List<string>();
			List<string> lbOtherNoclz = new List<string>();
			List<string> lbOtherNoclzxzh = new List<string>();
			List<string> lbOtherCs = new List<string>();
			List<string> lbOtherBzss = new List<string>();
			List<string> lbOtherZs = new List<string>();
			List<string> lbOtherCoclz = new List<string>();
			List<string> lbOtherCoclzxzh = new List<string>();
			List<string> lbOtherCo2clz = new List<string>();
			List<string> lbOtherO2clz = new List<string>();
			List<string> lbOtherXso2clz = new List<string>();
			List<string> lbOtherXsxzxs = new List<string>();
			List<string> lbOtherSdxzxs = new List<string>();
			List<string> lbOtherJsgl = new List<string>();
			List<string> lbOtherZsgl = new List<string>();
			List<string> lbOtherJzgl = new List<string>();
			List<string> lbOtherHjwd = new List<string>();
			List<string> lbOtherDqyl = new List<string>();
			List<string> lbOtherXdsd = new List<string>();
			List<string> lbOtherYw = new List<string>();
			List<string> lbOtherLljo2 = new List<string>();
			List<string> lbOtherHjo2 = new List<string>();
			List<string> lbOtherLljsjll = new List<string>();
			List<string> lbOtherLljbzll = new List<string>();
			List<string> lbOtherQcwqll = new List<string>();
			List<string> lbOtherXspqll = new List<string>();
			List<string> lbOtherXsb = new List<string>();
			List<string> lbOtherLljwd = new List<string>();
			List<string> lbOtherLljqy = new List<string>();
			List<string> lbOtherHcpfzl = new List<string>();
			List<string> lbOtherNopfzl = new List<string>();
			List<string> lbOtherCopfzl = new List<string>();
			List<string> lbOtherSjxl = new List<string>();
			List<string> lbOtherFxyglyl = new List<string>();
			List<string> lbOtherNl = new List<string>();
			List<string> lbOtherGlkqxs = new List<string>();
			List<string> lbOtherJczt = new List<string>();

			// Buffers for MMLB "2", later cut to the newest 40 entries.
			List<string> lb2Cysx = new List<string>();
			List<string> lb2Hcclz = new List<string>();
			List<string> lb2Hcclzxzh = new List<string>();
			List<string> lb2Noclz = new List<string>();
			List<string> lb2Noclzxzh = new List<string>();
			List<string> lb2Cs = new List<string>();
			List<string> lb2Bzss = new List<string>();
			List<string> lb2Zs = new List<string>();
			List<string> lb2Coclz = new List<string>();
			List<string> lb2Coclzxzh = new List<string>();
			List<string> lb2Co2clz = new List<string>();
			List<string> lb2O2clz = new List<string>();
			List<string> lb2Xso2clz = new List<string>();
			List<string> lb2Xsxzxs = new List<string>();
			List<string> lb2Sdxzxs = new List<string>();
			List<string> lb2Jsgl = new List<string>();
			List<string> lb2Zsgl = new List<string>();
			List<string> lb2Jzgl = new List<string>();
			List<string> lb2Hjwd = new List<string>();
			List<string> lb2Dqyl = new List<string>();
			List<string> lb2Xdsd = new List<string>();
			List<string> lb2Yw = new List<string>();
			List<string> lb2Lljo2 = new List<string>();
			List<string> lb2Hjo2 = new List<string>();
			List<string> lb2Lljsjll = new List<string>();
			List<string> lb2Lljbzll = new List<string>();
			List<string> lb2Qcwqll = new List<string>();
			List<string> lb2Xspqll = new List<string>();
			List<string> lb2Xsb = new List<string>();
			List<string> lb2Lljwd = new List<string>();
			List<string> lb2Lljqy = new List<string>();
			List<string> lb2Hcpfzl = new List<string>();
			List<string> lb2Nopfzl = new List<string>();
			List<string> lb2Copfzl = new List<string>();
			List<string> lb2Sjxl = new List<string>();
			List<string> lb2Fxyglyl = new List<string>();
			List<string> lb2Nl = new List<string>();
			List<string> lb2Glkqxs = new List<string>();
			List<string> lb2Jczt = new List<string>();

			// Buffers for MMLB "3", later cut to the newest 195 entries.
			List<string> lb3Cysx = new List<string>();
			List<string> lb3Hcclz = new List<string>();
			List<string> lb3Hcclzxzh = new List<string>();
			List<string> lb3Noclz = new List<string>();
			List<string> lb3Noclzxzh = new List<string>();
			List<string> lb3Cs = new List<string>();
			List<string> lb3Bzss = new List<string>();
			List<string> lb3Zs = new List<string>();
			List<string> lb3Coclz = new List<string>();
			List<string> lb3Coclzxzh = new List<string>();
			List<string> lb3Co2clz = new List<string>();
			List<string> lb3O2clz = new List<string>();
			List<string> lb3Xso2clz = new List<string>();
			List<string> lb3Xsxzxs = new List<string>();
			List<string> lb3Sdxzxs = new List<string>();
			List<string> lb3Jsgl = new List<string>();
			List<string> lb3Zsgl = new List<string>();
			List<string> lb3Jzgl = new List<string>();
			List<string> lb3Hjwd = new List<string>();
			List<string> lb3Dqyl = new List<string>();
			List<string> lb3Xdsd = new List<string>();
			List<string> lb3Yw = new List<string>();
			List<string> lb3Lljo2 = new List<string>();
			List<string> lb3Hjo2 = new List<string>();
			List<string> lb3Lljsjll = new List<string>();
			List<string> lb3Lljbzll = new List<string>();
			List<string> lb3Qcwqll = new List<string>();
			List<string> lb3Xspqll = new List<string>();
			List<string> lb3Xsb = new List<string>();
			List<string> lb3Lljwd = new List<string>();
			List<string> lb3Lljqy = new List<string>();
			List<string> lb3Hcpfzl = new List<string>();
			List<string> lb3Nopfzl = new List<string>();
			List<string> lb3Copfzl = new List<string>();
			List<string> lb3Sjxl = new List<string>();
			List<string> lb3Fxyglyl = new List<string>();
			List<string> lb3Nl = new List<string>();
			List<string> lb3Glkqxs = new List<string>();
			List<string> lb3Jczt = new List<string>();
            //OBD参数
			List<string> lbOtherObdJqmkd = new List<string>();
			// OBD buffers mirror the three groups, so trimming and joining keep them aligned with
			// the measured values.
			List<string> lbOtherObdFh = new List<string>();
			List<string> lbOtherObdQycgqxh = new List<string>();
			List<string> lbOtherObdGlkqxs = new List<string>();
			List<string> lbOtherObdCs = new List<string>();
			List<string> lbOtherObdFdjzs = new List<string>();
			List<string> lbOtherObdJql = new List<string>();
			List<string> lbOtherObdJqyl = new List<string>();
			List<string> lb2ObdJqmkd = new List<string>();
			List<string> lb2ObdFh = new List<string>();
			List<string> lb2ObdQycgqxh = new List<string>();
			List<string> lb2ObdGlkqxs = new List<string>();
			List<string> lb2ObdCs = new List<string>();
			List<string> lb2ObdFdjzs = new List<string>();
			List<string> lb2ObdJql = new List<string>();
			List<string> lb2ObdJqyl = new List<string>();
			List<string> lb3ObdJqmkd = new List<string>();
			List<string> lb3ObdFh = new List<string>();
			List<string> lb3ObdQycgqxh = new List<string>();
			List<string> lb3ObdGlkqxs = new List<string>();
			List<string> lb3ObdCs = new List<string>();
			List<string> lb3ObdFdjzs = new List<string>();
			List<string> lb3ObdJql = new List<string>();
			List<string> lb3ObdJqyl = new List<string>();


			// Running sizes of each group. They serve as sequence numbers while filling and as
			// loop bounds when joining, so they must match the list lengths.
			int lbOtherCount = 0;
			int lb2Count = 0;
			int lb3Count = 0;
            // Count<string>() here returns the array length. An empty MMLB column still yields one
            // empty item from Split; that item falls into the other group and then fails in
            // float.Parse with a FormatException.
            for (int i = 0; i < mmLb.Count<string>(); i++)
            {
                // The comparison is exact string equality, so " 3" or "3.0" falls into the other
                // group.
                if (mmLb[i] == "3")
                {
                    lb3Count++;
                    // Sequence number within this group, starting at 1.
                    lb3Cysx.Add(lb3Count.ToString());
                    lb3Hcclz.Add(mmHc[i]);
                    // float.Parse uses the current culture, so decimal separators in the data must
                    // match it. Example: HC "120" with factor "1.05" gives "126.00".
                    lb3Hcclzxzh.Add((float.Parse(mmHc[i]) * float.Parse(mmXsxz[i])).ToString("0.00"));
                    lb3Noclz.Add(mmNo[i]);
                    // NO takes both correction factors, while CO two lines below takes only
                    // MMXSXZ.
                    lb3Noclzxzh.Add((float.Parse(mmNo[i]) * float.Parse(mmXsxz[i]) * float.Parse(mmSdxz[i])).ToString("0.00"));
                    lb3Cs.Add(mmCs[i]);
                    lb3Bzss.Add(mmBzcs[i]);
                    lb3Zs.Add(mmZs[i]);
                    lb3Coclz.Add(mmCo[i]);
                    lb3Coclzxzh.Add((float.Parse(mmCo[i]) * float.Parse(mmXsxz[i])).ToString("0.00"));
                    lb3Co2clz.Add(mmCo2[i]);
                    lb3O2clz.Add(mmO2[i]);
                    lb3Xso2clz.Add(mmXsO2[i]);
                    lb3Xsxzxs.Add(mmXsxz[i]);
                    lb3Sdxzxs.Add(mmSdxz[i]);
                    lb3Jsgl.Add(mmJsgl[i]);
                    lb3Zsgl.Add(mmZsgl[i]);
                    lb3Jzgl.Add(mmJzgl[i]);
                    lb3Hjwd.Add(mmWd[i]);
                    lb3Dqyl.Add(mmDqy[i]);
                    lb3Xdsd.Add(mmSd[i]);
                    lb3Yw.Add(mmYw[i]);
                    lb3Lljo2.Add(mmXsO2[i]);
                    lb3Hjo2.Add(mmHjO2[i]);
                    lb3Lljsjll.Add(mmSjll[i]);
                    lb3Lljbzll.Add(mmBzll[i]);
                    lb3Qcwqll.Add(mmWqll[i]);
                    // Computed per sample, so a non-numeric MMWQLL item throws during this loop
                    // rather than later.
                    lb3Xspqll.Add((float.Parse(mmWqll[i]) * 0.06f).ToString("0.000"));
                    lb3Xsb.Add(mmXsb[i]);
                    lb3Lljwd.Add(mmLljwd[i]);
                    lb3Lljqy.Add(mmLljyl[i]);
                    lb3Hcpfzl.Add(mmHczl[i]);
                    lb3Nopfzl.Add(mmNozl[i]);
                    lb3Copfzl.Add(mmCozl[i]);
                    // Normalises the timestamp now; it is parsed and formatted again when joined.
                    lb3Sjxl.Add(DateTime.Parse(mmTime[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                    lb3Fxyglyl.Add(mmGlyl[i]);
                    lb3Nl.Add(mmNj[i]);
                    lb3Glkqxs.Add(mmLambda[i]);
                    // Status "2" marks this group in the joined jczt string.
                    lb3Jczt.Add("2");
                    lb3ObdJqmkd.Add(mmObdJqmjdkd[i]);
                    lb3ObdFh.Add(mmObdJsfhz[i]);
                    lb3ObdQycgqxh.Add(mmObdQycgqxh[i]);
                    lb3ObdGlkqxs.Add(mmObdLambda[i]);
                    lb3ObdCs.Add(mmObdSpeed[i]);
                    lb3ObdFdjzs.Add(mmObdRotateSpeed[i]);
                    lb3ObdJql.Add(mmObdJql[i]);
                    lb3ObdJqyl.Add(mmObdJqyl[i]);
                }
                else if (mmLb[i] == "2")
                {
                    // Fills the same fields as the "3" branch. Status is "1", and the HC and NO
                    // corrections also keep two decimals.
                    lb2Count++;
                    lb2Cysx.Add(lb2Count.ToString());
                    lb2Hcclz.Add(mmHc[i]);
                    lb2Hcclzxzh.Add((float.Parse(mmHc[i]) * float.Parse(mmXsxz[i])).ToString("0.00"));
                    lb2Noclz.Add(mmNo[i]);
                    lb2Noclzxzh.Add((float.Parse(mmNo[i]) * float.Parse(mmXsxz[i]) * float.Parse(mmSdxz[i])).ToString("0.00"));
                    lb2Cs.Add(mmCs[i]);
                    lb2Bzss.Add(mmBzcs[i]);
                    lb2Zs.Add(mmZs[i]);
                    lb2Coclz.Add(mmCo[i]);
                    lb2Coclzxzh.Add((float.Parse(mmCo[i]) * float.Parse(mmXsxz[i])).ToString("0.00"));
                    lb2Co2clz.Add(mmCo2[i]);
                    lb2O2clz.Add(mmO2[i]);
                    lb2Xso2clz.Add(mmXsO2[i]);
                    lb2Xsxzxs.Add(mmXsxz[i]);
                    lb2Sdxzxs.Add(mmSdxz[i]);
                    lb2Jsgl.Add(mmJsgl[i]);
                    lb2Zsgl.Add(mmZsgl[i]);
                    lb2Jzgl.Add(mmJzgl[i]);
                    lb2Hjwd.Add(mmWd[i]);
                    lb2Dqyl.Add(mmDqy[i]);
                    lb2Xdsd.Add(mmSd[i]);
                    lb2Yw.Add(mmYw[i]);
                    lb2Lljo2.Add(mmXsO2[i]);
                    lb2Hjo2.Add(mmHjO2[i]);
                    lb2Lljsjll.Add(mmSjll[i]);
                    lb2Lljbzll.Add(mmBzll[i]);
                    lb2Qcwqll.Add(mmWqll[i]);
                    lb2Xspqll.Add((float.Parse(mmWqll[i]) * 0.06f).ToString("0.000"));
                    lb2Xsb.Add(mmXsb[i]);
                    lb2Lljwd.Add(mmLljwd[i]);
                    lb2Lljqy.Add(mmLljyl[i]);
                    lb2Hcpfzl.Add(mmHczl[i]);
                    lb2Nopfzl.Add(mmNozl[i]);
                    lb2Copfzl.Add(mmCozl[i]);
                    lb2Sjxl.Add(DateTime.Parse(mmTime[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                    lb2Fxyglyl.Add(mmGlyl[i]);
                    lb2Nl.Add(mmNj[i]);
                    lb2Glkqxs.Add(mmLambda[i]);
                    lb2Jczt.Add("1");
                    lb2ObdJqmkd.Add(mmObdJqmjdkd[i]);
                    lb2ObdFh.Add(mmObdJsfhz[i]);
                    lb2ObdQycgqxh.Add(mmObdQycgqxh[i]);
                    lb2ObdGlkqxs.Add(mmObdLambda[i]);
                    lb2ObdCs.Add(mmObdSpeed[i]);
                    lb2ObdFdjzs.Add(mmObdRotateSpeed[i]);
                    lb2ObdJql.Add(mmObdJql[i]);
                    lb2ObdJqyl.Add(mmObdJqyl[i]);
                }
                else
                {
                    // Catch-all group with status "0". HC and NO corrections use format "0", so
                    // 120 × 1.05 gives "126" rather than "126.00".
                    lbOtherCount++;
                    lbOtherCysx.Add(lbOtherCount.ToString());
                    lbOtherHcclz.Add(mmHc[i]);
                    lbOtherHcclzxzh.Add((float.Parse(mmHc[i]) * float.Parse(mmXsxz[i])).ToString("0"));
                    lbOtherNoclz.Add(mmNo[i]);
                    lbOtherNoclzxzh.Add((float.Parse(mmNo[i]) * float.Parse(mmXsxz[i]) * float.Parse(mmSdxz[i])).ToString("0"));
                    lbOtherCs.Add(mmCs[i]);
                    lbOtherBzss.Add(mmBzcs[i]);
                    lbOtherZs.Add(mmZs[i]);
                    lbOtherCoclz.Add(mmCo[i]);
                    // CO keeps two decimals even in this group.
                    lbOtherCoclzxzh.Add((float.Parse(mmCo[i]) * float.Parse(mmXsxz[i])).ToString("0.00"));
                    lbOtherCo2clz.Add(mmCo2[i]);
                    lbOtherO2clz.Add(mmO2[i]);
                    lbOtherXso2clz.Add(mmXsO2[i]);
                    lbOtherXsxzxs.Add(mmXsxz[i]);
                    lbOtherSdxzxs.Add(mmSdxz[i]);
                    lbOtherJsgl.Add(mmJsgl[i]);
                    lbOtherZsgl.Add(mmZsgl[i]);
                    lbOtherJzgl.Add(mmJzgl[i]);
                    lbOtherHjwd.Add(mmWd[i]);
                    lbOtherDqyl.Add(mmDqy[i]);
                    lbOtherXdsd.Add(mmSd[i]);
                    lbOtherYw.Add(mmYw[i]);
                    lbOtherLljo2.Add(mmXsO2[i]);
                    lbOtherHjo2.Add(mmHjO2[i]);
                    lbOtherLljsjll.Add(mmSjll[i]);
                    lbOtherLljbzll.Add(mmBzll[i]);
                    lbOtherQcwqll.Add(mmWqll[i]);
                    lbOtherXspqll.Add((float.Parse(mmWqll[i]) * 0.06f).ToString("0.000"));
                    lbOtherXsb.Add(mmXsb[i]);
                    lbOtherLljwd.Add(mmLljwd[i]);
                    lbOtherLljqy.Add(mmLljyl[i]);
                    lbOtherHcpfzl.Add(mmHczl[i]);
                    lbOtherNopfzl.Add(mmNozl[i]);
                    lbOtherCopfzl.Add(mmCozl[i]);
                    lbOtherSjxl.Add(DateTime.Parse(mmTime[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                    lbOtherFxyglyl.Add(mmGlyl[i]);
                    lbOtherNl.Add(mmNj[i]);
                    lbOtherGlkqxs.Add(mmLambda[i]);
                    lbOtherJczt.Add("0");
                    lbOtherObdJqmkd.Add(mmObdJqmjdkd[i]);
                    lbOtherObdFh.Add(mmObdJsfhz[i]);
                    lbOtherObdQycgqxh.Add(mmObdQycgqxh[i]);
                    lbOtherObdGlkqxs.Add(mmObdLambda[i]);
                    lbOtherObdCs.Add(mmObdSpeed[i]);
                    lbOtherObdFdjzs.Add(mmObdRotateSpeed[i]);
                    lbOtherObdJql.Add(mmObdJql[i]);
                    lbOtherObdJqyl.Add(mmObdJqyl[i]);
                }
            }


			// Keeps only the newest 40 samples of group "2" by dropping the first lb2Count - 40
			// entries of every list. With 45 samples, indexes 0 to 4 go, and the remaining 40 are
			// renumbered 1 to 40.
			if (lb2Count > 40)
			{
				// Sequence numbers are rebuilt rather than trimmed, so they restart at 1.
				lb2Cysx.Clear();
				for (int j = 1; j < 41; j++)
				{
					lb2Cysx.Add(j.ToString());
				}
				// Every list of the group must lose the same number of leading entries, or
				// positions stop lining up across fields.
				lb2Hcclz.RemoveRange(0, lb2Count - 40);
				lb2Hcclzxzh.RemoveRange(0, lb2Count - 40);
				lb2Noclz.RemoveRange(0, lb2Count - 40);
				lb2Noclzxzh.RemoveRange(0, lb2Count - 40);
				lb2Cs.RemoveRange(0, lb2Count - 40);
				lb2Bzss.RemoveRange(0, lb2Count - 40);
				lb2Zs.RemoveRange(0, lb2Count - 40);
				lb2Coclz.RemoveRange(0, lb2Count - 40);
				lb2Coclzxzh.RemoveRange(0, lb2Count - 40);
				lb2Co2clz.RemoveRange(0, lb2Count - 40);
				lb2O2clz.RemoveRange(0, lb2Count - 40);
				lb2Xso2clz.RemoveRange(0, lb2Count - 40);
				lb2Xsxzxs.RemoveRange(0, lb2Count - 40);
				lb2Sdxzxs.RemoveRange(0, lb2Count - 40);
				lb2Jsgl.RemoveRange(0, lb2Count - 40);
				lb2Zsgl.RemoveRange(0, lb2Count - 40);
				lb2Jzgl.RemoveRange(0, lb2Count - 40);
				lb2Hjwd.RemoveRange(0, lb2Count - 40);
				lb2Dqyl.RemoveRange(0, lb2Count - 40);
				lb2Xdsd.RemoveRange(0, lb2Count - 40);
				lb2Yw.RemoveRange(0, lb2Count - 40);
				lb2Lljo2.RemoveRange(0, lb2Count - 40);
				lb2Hjo2.RemoveRange(0, lb2Count - 40);
				lb2Lljsjll.RemoveRange(0, lb2Count - 40);
				lb2Lljbzll.RemoveRange(0, lb2Count - 40);
				lb2Qcwqll.RemoveRange(0, lb2Count - 40);
				lb2Xspqll.RemoveRange(0, lb2Count - 40);
				lb2Xsb.RemoveRange(0, lb2Count - 40);
				lb2Lljwd.RemoveRange(0, lb2Count - 40);
				lb2Lljqy.RemoveRange(0, lb2Count - 40);
				lb2Hcpfzl.RemoveRange(0, lb2Count - 40);
				lb2Nopfzl.RemoveRange(0, lb2Count - 40);
				lb2Copfzl.RemoveRange(0, lb2Count - 40);
				lb2Sjxl.RemoveRange(0, lb2Count - 40);
				lb2Fxyglyl.RemoveRange(0, lb2Count - 40);
				lb2Nl.RemoveRange(0, lb2Count - 40);
				lb2Glkqxs.RemoveRange(0, lb2Count - 40);
				lb2Jczt.RemoveRange(0, lb2Count - 40);
				lb2ObdJqmkd.RemoveRange(0, lb2Count - 40);
				lb2ObdFh.RemoveRange(0, lb2Count - 40);
				lb2ObdQycgqxh.RemoveRange(0, lb2Count - 40);
				lb2ObdGlkqxs.RemoveRange(0, lb2Count - 40);
				lb2ObdCs.RemoveRange(0, lb2Count - 40);
				lb2ObdFdjzs.RemoveRange(0, lb2Count - 40);
				lb2ObdJql.RemoveRange(0, lb2Count - 40);
				lb2ObdJqyl.RemoveRange(0, lb2Count - 40);
				// Resetting the count keeps the join loop bound equal to the new list length;
				// leaving the old value would index past the end.
				lb2Count = 40;
			}
			// Same trimming for group "3" with a limit of 195, so 200 samples lose their first 5.
			if (lb3Count > 195)
			{
				lb3Cysx.Clear();
				// Renumbers 1 to 195 in place of the old numbers.
				for (int k = 1; k < 196; k++)
				{
					lb3Cysx.Add(k.ToString());
				}
				// The removal count never exceeds a list's size here, because every list of the
				// group received exactly lb3Count items.
				lb3Hcclz.RemoveRange(0, lb3Count - 195);
				lb3Hcclzxzh.RemoveRange(0, lb3Count - 195);
				lb3Noclz.RemoveRange(0, lb3Count - 195);
				lb3Noclzxzh.RemoveRange(0, lb3Count - 195);
				lb3Cs.RemoveRange(0, lb3Count - 195);
				lb3Bzss.RemoveRange(0, lb3Count - 195);
				lb3Zs.RemoveRange(0, lb3Count - 195);
				lb3Coclz.RemoveRange(0, lb3Count - 195);
				lb3Coclzxzh.RemoveRange(0, lb3Count - 195);
				lb3Co2clz.RemoveRange(0, lb3Count - 195);
				lb3O2clz.RemoveRange(0, lb3Count - 195);
				lb3Xso2clz.RemoveRange(0, lb3Count - 195);
				lb3Xsxzxs.RemoveRange(0, lb3Count - 195);
				lb3Sdxzxs.RemoveRange(0, lb3Count - 195);
				lb3Jsgl.RemoveRange(0, lb3Count - 195);
				lb3Zsgl.RemoveRange(0, lb3Count - 195);
				lb3Jzgl.RemoveRange(0, lb3Count - 195);
				lb3Hjwd.RemoveRange(0, lb3Count - 195);
				lb3Dqyl.RemoveRange(0, lb3Count - 195);
				lb3Xdsd.RemoveRange(0, lb3Count - 195);
				lb3Yw.RemoveRange(0, lb3Count - 195);
				lb3Lljo2.RemoveRange(0, lb3Count - 195);
				lb3Hjo2.RemoveRange(0, lb3Count - 195);
				lb3Lljsjll.RemoveRange(0, lb3Count - 195);
				lb3Lljbzll.RemoveRange(0, lb3Count - 195);
				lb3Qcwqll.RemoveRange(0, lb3Count - 195);
				lb3Xspqll.RemoveRange(0, lb3Count - 195);
				lb3Xsb.RemoveRange(0, lb3Count - 195);
				lb3Lljwd.RemoveRange(0, lb3Count - 195);
				lb3Lljqy.RemoveRange(0, lb3Count - 195);
				lb3Hcpfzl.RemoveRange(0, lb3Count - 195);
				lb3Nopfzl.RemoveRange(0, lb3Count - 195);
				lb3Copfzl.RemoveRange(0, lb3Count - 195);
				lb3Sjxl.RemoveRange(0, lb3Count - 195);
				lb3Fxyglyl.RemoveRange(0, lb3Count - 195);
				lb3Nl.RemoveRange(0, lb3Count - 195);
				lb3Glkqxs.RemoveRange(0, lb3Count - 195);
				lb3Jczt.RemoveRange(0, lb3Count - 195);
				lb3ObdJqmkd.RemoveRange(0, lb3Count - 195);
				lb3ObdFh.RemoveRange(0, lb3Count - 195);
				lb3ObdQycgqxh.RemoveRange(0, lb3Count - 195);
				lb3ObdGlkqxs.RemoveRange(0, lb3Count - 195);
				lb3ObdCs.RemoveRange(0, lb3Count - 195);
				lb3ObdFdjzs.RemoveRange(0, lb3Count - 195);
				lb3ObdJql.RemoveRange(0, lb3Count - 195);
				lb3ObdJqyl.RemoveRange(0, lb3Count - 195);
				lb3Count = 195;
			}
			// Any Interface_Area other than 4 emits all three groups in the order other, "2", "3";
			// a value of 4 emits only group "3".
			if (FileOpreate.Interface_Area != 4)
			{
				// Appending to a null field acts like appending to an empty string, so the first
				// sample yields "value," and every item carries a trailing comma that is cut off
				// later.
				for (int l = 0; l < lbOtherCount; l++)
				{
					// Each field gains one item per sample, so after the loops every joined string
					// has cyds items in the same order.
					this.cysx = this.cysx + lbOtherCysx[l] + ",";
					this.hcclz = this.hcclz + lbOtherHcclz[l] + ",";
					this.hcclzxzh = this.hcclzxzh + lbOtherHcclzxzh[l] + ",";
					this.noclz = this.noclz + lbOtherNoclz[l] + ",";
					this.noclzxzh = this.noclzxzh + lbOtherNoclzxzh[l] + ",";
					this.cs = this.cs + lbOtherCs[l] + ",";
					this.bzss = this.bzss + lbOtherBzss[l] + ",";
					this.zs = this.zs + lbOtherZs[l] + ",";
					this.coclz = this.coclz + lbOtherCoclz[l] + ",";
					this.coclzxzh = this.coclzxzh + lbOtherCoclzxzh[l] + ",";
					this.co2clz = this.co2clz + lbOtherCo2clz[l] + ",";
					this.o2clz = this.o2clz + lbOtherO2clz[l] + ",";
					this.xso2clz = this.xso2clz + lbOtherXso2clz[l] + ",";
					this.xsxzxs = this.xsxzxs + lbOtherXsxzxs[l] + ",";
					this.sdxzxs = this.sdxzxs + lbOtherSdxzxs[l] + ",";
					this.jsgl = this.jsgl + lbOtherJsgl[l] + ",";
					this.zsgl = this.zsgl + lbOtherZsgl[l] + ",";
					this.jzgl = this.jzgl + lbOtherJzgl[l] + ",";
					this.hjwd = this.hjwd + lbOtherHjwd[l] + ",";
					this.dqyl = this.dqyl + lbOtherDqyl[l] + ",";
					this.xdsd = this.xdsd + lbOtherXdsd[l] + ",";
					this.yw = this.yw + lbOtherYw[l] + ",";
					this.lljo2 = this.lljo2 + lbOtherLljo2[l] + ",";
					this.hjo2 = this.hjo2 + lbOtherHjo2[l] + ",";
					this.lljsjll = this.lljsjll + lbOtherLljsjll[l] + ",";
					this.lljbzll = this.lljbzll + lbOtherLljbzll[l] + ",";
					this.qcwqll = this.qcwqll + lbOtherQcwqll[l] + ",";
					this.xspqll = this.xspqll + lbOtherXspqll[l] + ",";
					this.xsb = this.xsb + lbOtherXsb[l] + ",";
					this.lljwd = this.lljwd + lbOtherLljwd[l] + ",";
					this.lljqy = this.lljqy + lbOtherLljqy[l] + ",";
					this.hcpfzl = this.hcpfzl + lbOtherHcpfzl[l] + ",";
					this.nopfzl = this.nopfzl + lbOtherNopfzl[l] + ",";
					this.copfzl = this.copfzl + lbOtherCopfzl[l] + ",";
					// The stored text is parsed back and formatted with the same pattern, so each
					// item keeps the yyyy-MM-dd HH:mm:ss layout.
					this.sjxl = this.sjxl + DateTime.Parse(lbOtherSjxl[l]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
					this.fxyglyl = this.fxyglyl + lbOtherFxyglyl[l] + ",";
					this.nl = this.nl + lbOtherNl[l] + ",";
					this.glkqxs = this.glkqxs + lbOtherGlkqxs[l] + ",";
					// The text 907 is appended unchanged for every sample.
					this.scfz += "907,";
					this.jczt = this.jczt + lbOtherJczt[l] + ",";
					//OBD
					this.obd_jqmkd = this.obd_jqmkd + lbOtherObdJqmkd[l] + ",";
					this.obd_fh = this.obd_fh + lbOtherObdFh[l] + ",";
					this.obd_qycgqxh = this.obd_qycgqxh + lbOtherObdQycgqxh[l] + ",";
					this.obd_glkqxs = this.obd_glkqxs + lbOtherObdGlkqxs[l] + ",";
					this.obd_cs = this.obd_cs + lbOtherObdCs[l] + ",";
					this.obd_fdjzs = this.obd_fdjzs + lbOtherObdFdjzs[l] + ",";
					this.obd_jql = this.obd_jql + lbOtherObdJql[l] + ",";
					this.obd_jqyl = this.obd_jqyl + lbOtherObdJqyl[l] + ",";
				}
				// Group "2" follows the other group, so its items come right after theirs and its
				// sequence numbers restart at 1.
				for (int m = 0; m < lb2Count; m++)
				{
					this.cysx = this.cysx + lb2Cysx[m] + ",";
					this.hcclz = this.hcclz + lb2Hcclz[m] + ",";
					this.hcclzxzh = this.hcclzxzh + lb2Hcclzxzh[m] + ",";
					this.noclz = this.noclz + lb2Noclz[m] + ",";
					this.noclzxzh = this.noclzxzh + lb2Noclzxzh[m] + ",";
					this.cs = this.cs + lb2Cs[m] + ",";
					this.bzss = this.bzss + lb2Bzss[m] + ",";
					this.zs = this.zs + lb2Zs[m] + ",";
					this.coclz = this.coclz + lb2Coclz[m] + ",";
					this.coclzxzh = this.coclzxzh + lb2Coclzxzh[m] + ",";
					this.co2clz = this.co2clz + lb2Co2clz[m] + ",";
					this.o2clz = this.o2clz + lb2O2clz[m] + ",";
					this.xso2clz = this.xso2clz + lb2Xso2clz[m] + ",";
					this.xsxzxs = this.xsxzxs + lb2Xsxzxs[m] + ",";
					this.sdxzxs = this.sdxzxs + lb2Sdxzxs[m] + ",";
					this.jsgl = this.jsgl + lb2Jsgl[m] + ",";
					this.zsgl = this.zsgl + lb2Zsgl[m] + ",";
					this.jzgl = this.jzgl + lb2Jzgl[m] + ",";
					this.hjwd = this.hjwd + lb2Hjwd[m] + ",";
					this.dqyl = this.dqyl + lb2Dqyl[m] + ",";
					this.xdsd = this.xdsd + lb2Xdsd[m] + ",";
					this.yw = this.yw + lb2Yw[m] + ",";
					this.lljo2 = this.lljo2 + lb2Lljo2[m] + ",";
					this.hjo2 = this.hjo2 + lb2Hjo2[m] + ",";
					this.lljsjll = this.lljsjll + lb2Lljsjll[m] + ",";
					this.lljbzll = this.lljbzll + lb2Lljbzll[m] + ",";
					this.qcwqll = this.qcwqll + lb2Qcwqll[m] + ",";
					this.xspqll = this.xspqll + lb2Xspqll[m] + ",";
					this.xsb = this.xsb + lb2Xsb[m] + ",";
					this.lljwd = this.lljwd + lb2Lljwd[m] + ",";
					this.lljqy = this.lljqy + lb2Lljqy[m] + ",";
					this.hcpfzl = this.hcpfzl + lb2Hcpfzl[m] + ",";
					this.nopfzl = this.nopfzl + lb2Nopfzl[m] + ",";
					this.copfzl = this.copfzl + lb2Copfzl[m] + ",";
					this.sjxl = this.sjxl + DateTime.Parse(lb2Sjxl[m]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
					this.fxyglyl = this.fxyglyl + lb2Fxyglyl[m] + ",";
					this.nl = this.nl + lb2Nl[m] + ",";
					this.glkqxs = this.glkqxs + lb2Glkqxs[m] + ",";
					this.scfz += "907,";
					this.jczt = this.jczt + lb2Jczt[m] + ",";
					//OBD
					this.obd_jqmkd = this.obd_jqmkd + lb2ObdJqmkd[m] + ",";
					this.obd_fh = this.obd_fh + lb2ObdFh[m] + ",";
					this.obd_qycgqxh = this.obd_qycgqxh + lb2ObdQycgqxh[m] + ",";
					this.obd_glkqxs = this.obd_glkqxs + lb2ObdGlkqxs[m] + ",";
					this.obd_cs = this.obd_cs + lb2ObdCs[m] + ",";
					this.obd_fdjzs = this.obd_fdjzs + lb2ObdFdjzs[m] + ",";
					this.obd_jql = this.obd_jql + lb2ObdJql[m] + ",";
					this.obd_jqyl = this.obd_jqyl + lb2ObdJqyl[m] + ",";
				}
				// Group "3" comes last in this branch.
				for (int n = 0; n < lb3Count; n++)
				{
					this.cysx = this.cysx + lb3Cysx[n] + ",";
					this.hcclz = this.hcclz + lb3Hcclz[n] + ",";
					this.hcclzxzh = this.hcclzxzh + lb3Hcclzxzh[n] + ",";
					this.noclz = this.noclz + lb3Noclz[n] + ",";
					this.noclzxzh = this.noclzxzh + lb3Noclzxzh[n] + ",";
					this.cs = this.cs + lb3Cs[n] + ",";
					this.bzss = this.bzss + lb3Bzss[n] + ",";
					this.zs = this.zs + lb3Zs[n] + ",";
					this.coclz = this.coclz + lb3Coclz[n] + ",";
					this.coclzxzh = this.coclzxzh + lb3Coclzxzh[n] + ",";
					this.co2clz = this.co2clz + lb3Co2clz[n] + ",";
					this.o2clz = this.o2clz + lb3O2clz[n] + ",";
					this.xso2clz = this.xso2clz + lb3Xso2clz[n] + ",";
					this.xsxzxs = this.xsxzxs + lb3Xsxzxs[n] + ",";
					this.sdxzxs = this.sdxzxs + lb3Sdxzxs[n] + ",";
					this.jsgl = this.jsgl + lb3Jsgl[n] + ",";
					this.zsgl = this.zsgl + lb3Zsgl[n] + ",";
					this.jzgl = this.jzgl + lb3Jzgl[n] + ",";
					this.hjwd = this.hjwd + lb3Hjwd[n] + ",";
					this.dqyl = this.dqyl + lb3Dqyl[n] + ",";
					this.xdsd = this.xdsd + lb3Xdsd[n] + ",";
					this.yw = this.yw + lb3Yw[n] + ",";
					this.lljo2 = this.lljo2 + lb3Lljo2[n] + ",";
					this.hjo2 = this.hjo2 + lb3Hjo2[n] + ",";
					this.lljsjll = this.lljsjll + lb3Lljsjll[n] + ",";
					this.lljbzll = this.lljbzll + lb3Lljbzll[n] + ",";
					this.qcwqll = this.qcwqll + lb3Qcwqll[n] + ",";
					this.xspqll = this.xspqll + lb3Xspqll[n] + ",";
					this.xsb = this.xsb + lb3Xsb[n] + ",";
					this.lljwd = this.lljwd + lb3Lljwd[n] + ",";
					this.lljqy = this.lljqy + lb3Lljqy[n] + ",";
					this.hcpfzl = this.hcpfzl + lb3Hcpfzl[n] + ",";
					this.nopfzl = this.nopfzl + lb3Nopfzl[n] + ",";
					this.copfzl = this.copfzl + lb3Copfzl[n] + ",";
					this.sjxl = this.sjxl + DateTime.Parse(lb3Sjxl[n]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
					this.fxyglyl = this.fxyglyl + lb3Fxyglyl[n] + ",";
					this.nl = this.nl + lb3Nl[n] + ",";
					this.glkqxs = this.glkqxs + lb3Glkqxs[n] + ",";
					this.scfz += "907,";
					this.jczt = this.jczt + lb3Jczt[n] + ",";
					//OBD
					this.obd_jqmkd = this.obd_jqmkd + lb3ObdJqmkd[n] + ",";
					this.obd_fh = this.obd_fh + lb3ObdFh[n] + ",";
					this.obd_qycgqxh = this.obd_qycgqxh + lb3ObdQycgqxh[n] + ",";
					this.obd_glkqxs = this.obd_glkqxs + lb3ObdGlkqxs[n] + ",";
					this.obd_cs = this.obd_cs + lb3ObdCs[n] + ",";
					this.obd_fdjzs = this.obd_fdjzs + lb3ObdFdjzs[n] + ",";
					this.obd_jql = this.obd_jql + lb3ObdJql[n] + ",";
					this.obd_jqyl = this.obd_jqyl + lb3ObdJqyl[n] + ",";
				}
			}
			else
			{
				// Zeroing these counts makes cyds and gksj below reflect only group "3", and the
				// buffered other and "2" samples are dropped.
				lbOtherCount = 0;
				lb2Count = 0;
				// Same join as the group "3" loop in the other branch.
				for (int idx = 0; idx < lb3Count; idx++)
				{
					this.cysx = this.cysx + lb3Cysx[idx] + ",";
					this.hcclz = this.hcclz + lb3Hcclz[idx] + ",";
					this.hcclzxzh = this.hcclzxzh + lb3Hcclzxzh[idx] + ",";
					this.noclz = this.noclz + lb3Noclz[idx] + ",";
					this.noclzxzh = this.noclzxzh + lb3Noclzxzh[idx] + ",";
					this.cs = this.cs + lb3Cs[idx] + ",";
					this.bzss = this.bzss + lb3Bzss[idx] + ",";
					this.zs = this.zs + lb3Zs[idx] + ",";
					this.coclz = this.coclz + lb3Coclz[idx] + ",";
					this.coclzxzh = this.coclzxzh + lb3Coclzxzh[idx] + ",";
					this.co2clz = this.co2clz + lb3Co2clz[idx] + ",";
					this.o2clz = this.o2clz + lb3O2clz[idx] + ",";
					this.xso2clz = this.xso2clz + lb3Xso2clz[idx] + ",";
					this.xsxzxs = this.xsxzxs + lb3Xsxzxs[idx] + ",";
					this.sdxzxs = this.sdxzxs + lb3Sdxzxs[idx] + ",";
					this.jsgl = this.jsgl + lb3Jsgl[idx] + ",";
					this.zsgl = this.zsgl + lb3Zsgl[idx] + ",";
					this.jzgl = this.jzgl + lb3Jzgl[idx] + ",";
					this.hjwd = this.hjwd + lb3Hjwd[idx] + ",";
					this.dqyl = this.dqyl + lb3Dqyl[idx] + ",";
					this.xdsd = this.xdsd + lb3Xdsd[idx] + ",";
					this.yw = this.yw + lb3Yw[idx] + ",";
					this.lljo2 = this.lljo2 + lb3Lljo2[idx] + ",";
					this.hjo2 = this.hjo2 + lb3Hjo2[idx] + ",";
					this.lljsjll = this.lljsjll + lb3Lljsjll[idx] + ",";
					this.lljbzll = this.lljbzll + lb3Lljbzll[idx] + ",";
					this.qcwqll = this.qcwqll + lb3Qcwqll[idx] + ",";
					this.xspqll = this.xspqll + lb3Xspqll[idx] + ",";
					this.xsb = this.xsb + lb3Xsb[idx] + ",";
					this.lljwd = this.lljwd + lb3Lljwd[idx] + ",";
					this.lljqy = this.lljqy + lb3Lljqy[idx] + ",";
					this.hcpfzl = this.hcpfzl + lb3Hcpfzl[idx] + ",";
					this.nopfzl = this.nopfzl + lb3Nopfzl[idx] + ",";
					this.copfzl = this.copfzl + lb3Copfzl[idx] + ",";
					this.sjxl = this.sjxl + DateTime.Parse(lb3Sjxl[idx]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
					this.fxyglyl = this.fxyglyl + lb3Fxyglyl[idx] + ",";
					this.nl = this.nl + lb3Nl[idx] + ",";
					this.glkqxs = this.glkqxs + lb3Glkqxs[idx] + ",";
					this.scfz += "907,";
					this.jczt = this.jczt + lb3Jczt[idx] + ",";
					//OBD
					this.obd_jqmkd = this.obd_jqmkd + lb3ObdJqmkd[idx] + ",";
					this.obd_fh = this.obd_fh + lb3ObdFh[idx] + ",";
					this.obd_qycgqxh = this.obd_qycgqxh + lb3ObdQycgqxh[idx] + ",";
					this.obd_glkqxs = this.obd_glkqxs + lb3ObdGlkqxs[idx] + ",";
					this.obd_cs = this.obd_cs + lb3ObdCs[idx] + ",";
					this.obd_fdjzs = this.obd_fdjzs + lb3ObdFdjzs[idx] + ",";
					this.obd_jql = this.obd_jql + lb3ObdJql[idx] + ",";
					this.obd_jqyl = this.obd_jqyl + lb3ObdJqyl[idx] + ",";
				}
			}
			// Drops the trailing comma from each joined string. If no sample was emitted, for
			// example when Interface_Area is 4 and no MMLB item equals "3", the fields are still
			// null and this throws NullReferenceException.
			this.cysx = this.cysx.Remove(this.cysx.Length - 1);
			this.hcclz = this.hcclz.Remove(this.hcclz.Length - 1);
			this.hcclzxzh = this.hcclzxzh.Remove(this.hcclzxzh.Length - 1);
			this.noclz = this.noclz.Remove(this.noclz.Length - 1);
			this.noclzxzh = this.noclzxzh.Remove(this.noclzxzh.Length - 1);
			this.cs = this.cs.Remove(this.cs.Length - 1);
			this.bzss = this.bzss.Remove(this.bzss.Length - 1);
			this.zs = this.zs.Remove(this.zs.Length - 1);
			this.coclz = this.coclz.Remove(this.coclz.Length - 1);
			this.coclzxzh = this.coclzxzh.Remove(this.coclzxzh.Length - 1);
			this.co2clz = this.co2clz.Remove(this.co2clz.Length - 1);
			this.o2clz = this.o2clz.Remove(this.o2clz.Length - 1);
			this.xso2clz = this.xso2clz.Remove(this.xso2clz.Length - 1);
			this.xsxzxs = this.xsxzxs.Remove(this.xsxzxs.Length - 1);
			this.sdxzxs = this.sdxzxs.Remove(this.sdxzxs.Length - 1);
			this.jsgl = this.jsgl.Remove(this.jsgl.Length - 1);
			this.zsgl = this.zsgl.Remove(this.zsgl.Length - 1);
			this.jzgl = this.jzgl.Remove(this.jzgl.Length - 1);
			this.hjwd = this.hjwd.Remove(this.hjwd.Length - 1);
			this.dqyl = this.dqyl.Remove(this.dqyl.Length - 1);
			this.xdsd = this.xdsd.Remove(this.xdsd.Length - 1);
			this.yw = this.yw.Remove(this.yw.Length - 1);
			this.lljo2 = this.lljo2.Remove(this.lljo2.Length - 1);
			this.hjo2 = this.hjo2.Remove(this.hjo2.Length - 1);
			this.lljsjll = this.lljsjll.Remove(this.lljsjll.Length - 1);
			this.lljbzll = this.lljbzll.Remove(this.lljbzll.Length - 1);
			this.qcwqll = this.qcwqll.Remove(this.qcwqll.Length - 1);
			this.xspqll = this.xspqll.Remove(this.xspqll.Length - 1);
			this.xsb = this.xsb.Remove(this.xsb.Length - 1);
			this.lljwd = this.lljwd.Remove(this.lljwd.Length - 1);
			this.lljqy = this.lljqy.Remove(this.lljqy.Length - 1);
			this.hcpfzl = this.hcpfzl.Remove(this.hcpfzl.Length - 1);
			this.nopfzl = this.nopfzl.Remove(this.nopfzl.Length - 1);
			this.copfzl = this.copfzl.Remove(this.copfzl.Length - 1);
			this.sjxl = this.sjxl.Remove(this.sjxl.Length - 1);
			this.fxyglyl = this.fxyglyl.Remove(this.fxyglyl.Length - 1);
			this.nl = this.nl.Remove(this.nl.Length - 1);
			this.glkqxs = this.glkqxs.Remove(this.glkqxs.Length - 1);
			// Leaves "907,907,…,907" with cyds items.
			this.scfz = this.scfz.Remove(this.scfz.Length - 1);
			this.jczt = this.jczt.Remove(this.jczt.Length - 1);
			//OBD
			this.obd_jqmkd = this.obd_jqmkd.Remove(this.obd_jqmkd.Length - 1);
			this.obd_fh = this.obd_fh.Remove(this.obd_fh.Length - 1);
			this.obd_qycgqxh = this.obd_qycgqxh.Remove(this.obd_qycgqxh.Length - 1);
			this.obd_glkqxs = this.obd_glkqxs.Remove(this.obd_glkqxs.Length - 1);
			this.obd_cs = this.obd_cs.Remove(this.obd_cs.Length - 1);
			this.obd_fdjzs = this.obd_fdjzs.Remove(this.obd_fdjzs.Length - 1);
			this.obd_jql = this.obd_jql.Remove(this.obd_jql.Length - 1);
			this.obd_jqyl = this.obd_jqyl.Remove(this.obd_jqyl.Length - 1);

			// Counts reflect the trimmed groups: 10 other, 52 of "2" and 210 of "3" give cyds 245
			// and gksj "10,40,195".
			this.cyds = lbOtherCount + lb2Count + lb3Count;
			this.gksj = lbOtherCount.ToString() + "," + lb2Count.ToString() + "," + lb3Count.ToString();
                
			// Keys are lower-case field names, and the values are the joined strings except cyds,
			// which is an int.
			this.ht_process_data.Add("jylsh", this.jylsh);
			this.ht_process_data.Add("testtimes", this.testtimes);
			this.ht_process_data.Add("cyds", this.cyds);
			this.ht_process_data.Add("cysx", this.cysx);
			this.ht_process_data.Add("sjxl", this.sjxl);
			this.ht_process_data.Add("hcclz", this.hcclz);
			this.ht_process_data.Add("hcclzxzh", this.hcclzxzh);
			this.ht_process_data.Add("noclz", this.noclz);
			this.ht_process_data.Add("noclzxzh", this.noclzxzh);
			this.ht_process_data.Add("cs", this.cs);
			this.ht_process_data.Add("bzss", this.bzss);
			this.ht_process_data.Add("zs", this.zs);
			this.ht_process_data.Add("coclz", this.coclz);
			this.ht_process_data.Add("coclzxzh", this.coclzxzh);
			this.ht_process_data.Add("co2clz", this.co2clz);
			this.ht_process_data.Add("o2clz", this.o2clz);
			this.ht_process_data.Add("xso2clz", this.xso2clz);
			this.ht_process_data.Add("xsxzxs", this.xsxzxs);
			this.ht_process_data.Add("sdxzxs", this.sdxzxs);
			this.ht_process_data.Add("jsgl", this.jsgl);
			this.ht_process_data.Add("zsgl", this.zsgl);
			this.ht_process_data.Add("jzgl", this.jzgl);
			this.ht_process_data.Add("hjwd", this.hjwd);
			this.ht_process_data.Add("dqyl", this.dqyl);
			this.ht_process_data.Add("xdsd", this.xdsd);
			this.ht_process_data.Add("yw", this.yw);
			this.ht_process_data.Add("lljo2", this.lljo2);
			this.ht_process_data.Add("hjo2", this.hjo2);
			this.ht_process_data.Add("lljsjll", this.lljsjll);
			this.ht_process_data.Add("lljbzll", this.lljbzll);
			this.ht_process_data.Add("qcwqll", this.qcwqll);
			this.ht_process_data.Add("xspqll", this.xspqll);
			this.ht_process_data.Add("xsb", this.xsb);
			this.ht_process_data.Add("lljwd", this.lljwd);
			this.ht_process_data.Add("lljqy", this.lljqy);
			this.ht_process_data.Add("hcpfzl", this.hcpfzl);
			this.ht_process_data.Add("nopfzl", this.nopfzl);
			this.ht_process_data.Add("copfzl", this.copfzl);
			this.ht_process_data.Add("fxyglyl", this.fxyglyl);
			this.ht_process_data.Add("nl", this.nl);
			this.ht_process_data.Add("glkqxs", this.glkqxs);
			this.ht_process_data.Add("scfz", this.scfz);
			this.ht_process_data.Add("gksj", this.gksj);
			this.ht_process_data.Add("jczt", this.jczt);

			//OBD
			this.ht_process_data_obd.Add("jylsh", this.jylsh);
			// The OBD table repeats jylsh, testtimes, cyds, cysx and sjxl, so its series can be
			// matched to the same samples.
			this.ht_process_data_obd.Add("testtimes", this.testtimes);
			this.ht_process_data_obd.Add("cyds", this.cyds);
			this.ht_process_data_obd.Add("cysx", this.cysx);
			this.ht_process_data_obd.Add("sjxl", this.sjxl);
			// OBD series are stored under short keys without the obd_ prefix; cs and glkqxs here
			// are OBD values, not the ones in ht_process_data.
			this.ht_process_data_obd.Add("jqmkd", this.obd_jqmkd);
			this.ht_process_data_obd.Add("fh", this.obd_fh);
			this.ht_process_data_obd.Add("qycgqxh", this.obd_qycgqxh);
			this.ht_process_data_obd.Add("glkqxs", this.obd_glkqxs);
			this.ht_process_data_obd.Add("cs", this.obd_cs);
			this.ht_process_data_obd.Add("fdjzs", this.obd_fdjzs);
			this.ht_process_data_obd.Add("jql", this.obd_jql);
			this.ht_process_data_obd.Add("jqyl", this.obd_jqyl);

			// These keys get empty strings rather than per-sample series. jczt here is likewise
			// empty, unlike the status string in ht_process_data.
			this.ht_process_data_obd.Add("ymkd", "");
			this.ht_process_data_obd.Add("scgl", "");
			this.ht_process_data_obd.Add("zyyl", "");
			this.ht_process_data_obd.Add("hyl", "");
			this.ht_process_data_obd.Add("no", "");
			this.ht_process_data_obd.Add("nsbsl", "");
			this.ht_process_data_obd.Add("pqwd", "");
			this.ht_process_data_obd.Add("klbjqyc", "");
			this.ht_process_data_obd.Add("egrkd", "");
			this.ht_process_data_obd.Add("rypsyl", "");
			this.ht_process_data_obd.Add("jczt", "");

		}

    }
}

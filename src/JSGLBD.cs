/*
 * Builds the two hashtables for a calibration row whose DATA columns hold comma-separated lists,
 * with one entry per point. The constructor splits the lists, then one loop rounds the numeric
 * lists and reformats the time lists, and finally the points are mapped onto five fixed slots
 * numbered 1 to 5. With five or more points the slots take the last five; with fewer, the points
 * fill the first slots in order and the rest get empty strings. Whenever construction succeeds,
 * ht_bd_bdnr holds the same 35 slot keys plus jbgl, so callers can read any slot key without
 * checking for it.
 */
using System;
using System.Linq;
using System.Collections;
using System.Data;

namespace RalbeTro
{
    /// <summary>
    /// 检测传输类-功率法标定检测数据
    /// </summary>
    public class JSGLBD
    {
        /// <summary>
        /// Header fields with the same keys as in the other calibration classes here; the
        /// constructor fills them once and exposes them through this public field.
        /// </summary>
        public Hashtable ht_bd_base_inf;
        /// <summary>
        /// Per-point content with seven keys for each slot: a filled slot holds doubles or text,
        /// and an empty slot holds empty strings.
        /// </summary>
        public Hashtable ht_bd_bdnr;

        /// <summary>
        /// 构造函数，给类赋值
        /// </summary>
        /// <param name="BDData">数据表中标定数据</param>
        public JSGLBD(DataRow BDData)
        {
            ht_bd_base_inf = new Hashtable();
            ht_bd_bdnr = new Hashtable();
            //基础信息数据写入
            ht_bd_base_inf.Add("sbbh", BDData["SBBH"].ToString());//设备编号
            // BDSJ is parsed in the current culture and rewritten without fractions of a second;
            // empty or unreadable text throws FormatException.
            ht_bd_base_inf.Add("bdsj", DateTime.Parse(BDData["BDSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));//标定时间
            ht_bd_base_inf.Add("bdr", BDData["BDR"].ToString());//标定人

            // czr reuses BDR, so it always equals bdr.
            ht_bd_base_inf.Add("czr", BDData["BDR"].ToString());//操作人
            // The type code is a fixed text value for this class.
            ht_bd_base_inf.Add("bdlx", "03");//标定类型
            // BDJG text 合格, Y or 1 gives integer 1; anything else, including empty, gives 0.
            ht_bd_base_inf.Add("bdjg", BDData["BDJG"].ToString() == "合格" || BDData["BDJG"].ToString() == "Y" || BDData["BDJG"].ToString() == "1" ? 1 : 0);//标定结果
            ht_bd_base_inf.Add("tsno", BDData["JCZBH"].ToString());//台架编号
            ht_bd_base_inf.Add("testlineno", BDData["JCGWH"].ToString());//检测工位号
            //标定内容数据写入
            string[] hxgl = BDData["DATA2"].ToString().Split(',');
            string[] jzgl = BDData["DATA3"].ToString().Split(',');
            string[] hxsj = BDData["DATA4"].ToString().Split(',');
            string[] jsgl = BDData["DATA5"].ToString().Split(',');//计算功率
            // Despite their names, sdzd and sdzx hold times from DATA12 and DATA13. These end up
            // under kssj and jssj, while the sdzd and sdzx keys come from DATA2.
            string[] sdzd = BDData["DATA12"].ToString().Split(',');
            string[] sdzx = BDData["DATA13"].ToString().Split(',');
            // Split never returns an empty array, so an empty DATA2 still counts as one point, and
            // that empty entry has no dash for the sdzx1 split.
            int count = hxgl.Count();
            double[] val_hxsj = new double[count];
            double[] val_jsgl = new double[count];
            string[] val_kssj = new string[count];
            string[] val_jssj = new string[count];
            for (int i = 0; i < count; i++)
            {
                // Math.Round without digits gives a whole number using banker's rounding: 12.5
                // becomes 12 and 13.5 becomes 14.
                val_hxsj[i] = Math.Round(double.Parse(hxsj[i]));
                val_jsgl[i] = Math.Round(double.Parse(jsgl[i]));
                // The .fff format keeps milliseconds, unlike the second-level base time; an
                // unreadable entry throws FormatException.
                val_kssj[i] = DateTime.Parse(sdzd[i]).ToString("yyyy-MM-dd HH:mm:ss.fff");
                val_jssj[i] = DateTime.Parse(sdzx[i]).ToString("yyyy-MM-dd HH:mm:ss.fff");
            }

            // With five or more points only the last five are sent: for count 7, slots 1 to 5 take
            // indices 2 to 6, and points 0 and 1 are dropped.
            if (count >= 5)
            {
                ht_bd_bdnr.Add("hxsj1", val_hxsj[count - 5]);
                ht_bd_bdnr.Add("jsgl1", val_jsgl[count - 5]);
                // Each DATA2 entry is two parts joined by a dash: for 40-25, sdzd gets 40 and sdzx
                // gets 25. An entry without a dash throws IndexOutOfRangeException on the second
                // part.
                ht_bd_bdnr.Add("sdzd1", hxgl[count - 5].Split('-')[0]);
                ht_bd_bdnr.Add("sdzx1", hxgl[count - 5].Split('-')[1]);
                // mysd values from DATA3 are sent as raw text, while hxsj and jsgl go out as
                // rounded doubles.
                ht_bd_bdnr.Add("mysd1", jzgl[count - 5]);
                ht_bd_bdnr.Add("kssj1", val_kssj[count - 5]);
                ht_bd_bdnr.Add("jssj1", val_jssj[count - 5]);

                ht_bd_bdnr.Add("hxsj2", val_hxsj[count - 4]);
                ht_bd_bdnr.Add("jsgl2", val_jsgl[count - 4]);
                ht_bd_bdnr.Add("sdzd2", hxgl[count - 4].Split('-')[0]);
                ht_bd_bdnr.Add("sdzx2", hxgl[count - 4].Split('-')[1]);
                ht_bd_bdnr.Add("mysd2", jzgl[count - 4]);
                ht_bd_bdnr.Add("kssj2", val_kssj[count - 4]);
                ht_bd_bdnr.Add("jssj2", val_jssj[count - 4]);

                ht_bd_bdnr.Add("hxsj3", val_hxsj[count - 3]);
                ht_bd_bdnr.Add("jsgl3", val_jsgl[count - 3]);
                ht_bd_bdnr.Add("sdzd3", hxgl[count - 3].Split('-')[0]);
                ht_bd_bdnr.Add("sdzx3", hxgl[count - 3].Split('-')[1]);
                ht_bd_bdnr.Add("mysd3", jzgl[count - 3]);
                ht_bd_bdnr.Add("kssj3", val_kssj[count - 3]);
                ht_bd_bdnr.Add("jssj3", val_jssj[count - 3]);

                ht_bd_bdnr.Add("hxsj4", val_hxsj[count - 2]);
                ht_bd_bdnr.Add("jsgl4", val_jsgl[count - 2]);
                ht_bd_bdnr.Add("sdzd4", hxgl[count - 2].Split('-')[0]);
                ht_bd_bdnr.Add("sdzx4", hxgl[count - 2].Split('-')[1]);
                ht_bd_bdnr.Add("mysd4", jzgl[count - 2]);
                ht_bd_bdnr.Add("kssj4", val_kssj[count - 2]);
                ht_bd_bdnr.Add("jssj4", val_jssj[count - 2]);

                ht_bd_bdnr.Add("hxsj5", val_hxsj[count - 1]);
                ht_bd_bdnr.Add("jsgl5", val_jsgl[count - 1]);
                ht_bd_bdnr.Add("sdzd5", hxgl[count - 1].Split('-')[0]);
                ht_bd_bdnr.Add("sdzx5", hxgl[count - 1].Split('-')[1]);
                ht_bd_bdnr.Add("mysd5", jzgl[count - 1]);
                ht_bd_bdnr.Add("kssj5", val_kssj[count - 1]);
                ht_bd_bdnr.Add("jssj5", val_jssj[count - 1]);
            }
            else if (count == 4)
            {
                // Four points fill slots 1 to 4 in order, and slot 5 is emptied.
                ht_bd_bdnr.Add("hxsj1", val_hxsj[0]);
                ht_bd_bdnr.Add("jsgl1", val_jsgl[0]);
                ht_bd_bdnr.Add("sdzd1", hxgl[0].Split('-')[0]);
                ht_bd_bdnr.Add("sdzx1", hxgl[0].Split('-')[1]);
                ht_bd_bdnr.Add("mysd1", jzgl[0]);
                ht_bd_bdnr.Add("kssj1", val_kssj[0]);
                ht_bd_bdnr.Add("jssj1", val_jssj[0]);

                ht_bd_bdnr.Add("hxsj2", val_hxsj[1]);
                ht_bd_bdnr.Add("jsgl2", val_jsgl[1]);
                ht_bd_bdnr.Add("sdzd2", hxgl[1].Split('-')[0]);
                ht_bd_bdnr.Add("sdzx2", hxgl[1].Split('-')[1]);
                ht_bd_bdnr.Add("mysd2", jzgl[1]);
                ht_bd_bdnr.Add("kssj2", val_kssj[1]);
                ht_bd_bdnr.Add("jssj2", val_jssj[1]);

                ht_bd_bdnr.Add("hxsj3", val_hxsj[2]);
                ht_bd_bdnr.Add("jsgl3", val_jsgl[2]);
                ht_bd_bdnr.Add("sdzd3", hxgl[2].Split('-')[0]);
                ht_bd_bdnr.Add("sdzx3", hxgl[2].Split('-')[1]);
                ht_bd_bdnr.Add("mysd3", jzgl[2]);
                ht_bd_bdnr.Add("kssj3", val_kssj[2]);
                ht_bd_bdnr.Add("jssj3", val_jssj[2]);

                ht_bd_bdnr.Add("hxsj4", val_hxsj[3]);
                ht_bd_bdnr.Add("jsgl4", val_jsgl[3]);
                ht_bd_bdnr.Add("sdzd4", hxgl[3].Split('-')[0]);
                ht_bd_bdnr.Add("sdzx4", hxgl[3].Split('-')[1]);
                ht_bd_bdnr.Add("mysd4", jzgl[3]);
                ht_bd_bdnr.Add("kssj4", val_kssj[3]);
                ht_bd_bdnr.Add("jssj4", val_jssj[3]);

                // Unused slots keep their keys with empty strings, so a key like hxsj5 may hold a
                // double in one record and a string in another.
                ht_bd_bdnr.Add("hxsj5", "");
                ht_bd_bdnr.Add("jsgl5", "");
                ht_bd_bdnr.Add("sdzd5", "");
                ht_bd_bdnr.Add("sdzx5", "");
                ht_bd_bdnr.Add("mysd5", "");
                ht_bd_bdnr.Add("kssj5", "");
                ht_bd_bdnr.Add("jssj5", "");
            }
            else if (count == 3)
            {
                // Three points fill slots 1 to 3; slots 4 and 5 get empty strings.
                ht_bd_bdnr.Add("hxsj1", val_hxsj[0]);
                ht_bd_bdnr.Add("jsgl1", val_jsgl[0]);
                ht_bd_bdnr.Add("sdzd1", hxgl[0].Split('-')[0]);
                ht_bd_bdnr.Add("sdzx1", hxgl[0].Split('-')[1]);
                ht_bd_bdnr.Add("mysd1", jzgl[0]);
                ht_bd_bdnr.Add("kssj1", val_kssj[0]);
                ht_bd_bdnr.Add("jssj1", val_jssj[0]);

                ht_bd_bdnr.Add("hxsj2", val_hxsj[1]);
                ht_bd_bdnr.Add("jsgl2", val_jsgl[1]);
                ht_bd_bdnr.Add("sdzd2", hxgl[1].Split('-')[0]);
                ht_bd_bdnr.Add("sdzx2", hxgl[1].Split('-')[1]);
                ht_bd_bdnr.Add("mysd2", jzgl[1]);
                ht_bd_bdnr.Add("kssj2", val_kssj[1]);
                ht_bd_bdnr.Add("jssj2", val_jssj[1]);

                ht_bd_bdnr.Add("hxsj3", val_hxsj[2]);
                ht_bd_bdnr.Add("jsgl3", val_jsgl[2]);
                ht_bd_bdnr.Add("sdzd3", hxgl[2].Split('-')[0]);
                ht_bd_bdnr.Add("sdzx3", hxgl[2].Split('-')[1]);
                ht_bd_bdnr.Add("mysd3", jzgl[2]);
                ht_bd_bdnr.Add("kssj3", val_kssj[2]);
                ht_bd_bdnr.Add("jssj3", val_jssj[2]);

                ht_bd_bdnr.Add("hxsj4", "");
                ht_bd_bdnr.Add("jsgl4", "");
                ht_bd_bdnr.Add("sdzd4", "");
                ht_bd_bdnr.Add("sdzx4", "");
                ht_bd_bdnr.Add("mysd4", "");
                ht_bd_bdnr.Add("kssj4", "");
                ht_bd_bdnr.Add("jssj4", "");

                ht_bd_bdnr.Add("hxsj5", "");
                ht_bd_bdnr.Add("jsgl5", "");
                ht_bd_bdnr.Add("sdzd5", "");
                ht_bd_bdnr.Add("sdzx5", "");
                ht_bd_bdnr.Add("mysd5", "");
                ht_bd_bdnr.Add("kssj5", "");
                ht_bd_bdnr.Add("jssj5", "");
            }
            else
            {
                // This branch handles a count of 1 or 2; with one point, slot 2 is sent empty like
                // the slots after it.
                ht_bd_bdnr.Add("hxsj1", val_hxsj[0]);
                ht_bd_bdnr.Add("jsgl1", val_jsgl[0]);
                ht_bd_bdnr.Add("sdzd1", hxgl[0].Split('-')[0]);
                ht_bd_bdnr.Add("sdzx1", hxgl[0].Split('-')[1]);
                ht_bd_bdnr.Add("mysd1", jzgl[0]);
                ht_bd_bdnr.Add("kssj1", val_kssj[0]);
                ht_bd_bdnr.Add("jssj1", val_jssj[0]);

                // The (object) cast gives both branches a common type, since one is a double and
                // the other a string.
                ht_bd_bdnr.Add("hxsj2", count > 1 ? (object)val_hxsj[1] : "");
                ht_bd_bdnr.Add("jsgl2", count > 1 ? (object)val_jsgl[1] : "");
                ht_bd_bdnr.Add("sdzd2", count > 1 ? hxgl[1].Split('-')[0] : "");
                ht_bd_bdnr.Add("sdzx2", count > 1 ? hxgl[1].Split('-')[1] : "");
                ht_bd_bdnr.Add("mysd2", count > 1 ? jzgl[1] : "");
                ht_bd_bdnr.Add("kssj2", count > 1 ? val_kssj[1] : "");
                ht_bd_bdnr.Add("jssj2", count > 1 ? val_jssj[1] : "");

                // Slots 3 to 5 are always empty in this branch.
                ht_bd_bdnr.Add("hxsj3", "");
                ht_bd_bdnr.Add("jsgl3", "");
                ht_bd_bdnr.Add("sdzd3", "");
                ht_bd_bdnr.Add("sdzx3", "");
                ht_bd_bdnr.Add("mysd3", "");
                ht_bd_bdnr.Add("kssj3", "");
                ht_bd_bdnr.Add("jssj3", "");

                ht_bd_bdnr.Add("hxsj4", "");
                ht_bd_bdnr.Add("jsgl4", "");
                ht_bd_bdnr.Add("sdzd4", "");
                ht_bd_bdnr.Add("sdzx4", "");
                ht_bd_bdnr.Add("mysd4", "");
                ht_bd_bdnr.Add("kssj4", "");
                ht_bd_bdnr.Add("jssj4", "");

                ht_bd_bdnr.Add("hxsj5", "");
                ht_bd_bdnr.Add("jsgl5", "");
                ht_bd_bdnr.Add("sdzd5", "");
                ht_bd_bdnr.Add("sdzx5", "");
                ht_bd_bdnr.Add("mysd5", "");
                ht_bd_bdnr.Add("kssj5", "");
                ht_bd_bdnr.Add("jssj5", "");
            }
            // jbgl is raw text from DATA11, outside the point lists, and is added for every count.
            ht_bd_bdnr.Add("jbgl", BDData["DATA11"].ToString());//基本惯量
        }
    }
}

/*
 * Builds the base and content hashtables for a calibration row whose DATA columns hold
 * comma-separated lists, with one entry per point. One loop parses and rounds the numeric lists.
 * Slots 1 and 2 are then always filled, slots 3 and 4 only when that many points exist, and any
 * fifth or later point is ignored.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;

namespace RalbeTro
{
    public class JZHXBD
    {
        public Hashtable ht_bd_base_inf;
        public Hashtable ht_bd_bdnr;

        public JZHXBD(DataRow BDData)
        {
            ht_bd_base_inf = new Hashtable();
            ht_bd_bdnr = new Hashtable();
            //基础信息数据写入
            ht_bd_base_inf.Add("sbbh", BDData["SBBH"].ToString());//设备编号
            ht_bd_base_inf.Add("bdsj", DateTime.Parse(BDData["BDSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));//标定时间
            ht_bd_base_inf.Add("bdr", BDData["BDR"].ToString());//标定人

            ht_bd_base_inf.Add("czr", BDData["BDR"].ToString());//操作人
            // The type code is a fixed text value for this class.
            ht_bd_base_inf.Add("bdlx", "04");//标定类型
            ht_bd_base_inf.Add("bdjg", BDData["BDJG"].ToString() == "合格" || BDData["BDJG"].ToString() == "Y" || BDData["BDJG"].ToString() == "1" ? 1 : 0);//标定结果
            ht_bd_base_inf.Add("tsno", BDData["JCZBH"].ToString());//台架编号
            ht_bd_base_inf.Add("testlineno", BDData["JCGWH"].ToString());//检测工位号
            //标定内容数据写入
            string[] hxqj = BDData["DATA2"].ToString().Split(',');
            string[] hxgl = BDData["DATA4"].ToString().Split(',');
            string[] jzgl = BDData["DATA5"].ToString().Split(',');
            string[] hxsj = BDData["DATA6"].ToString().Split(',');
            string[] llsj = BDData["DATA7"].ToString().Split(',');
            string[] wc = BDData["DATA8"].ToString().Split(',');//误差
            string[] hxqj1jcjg = BDData["DATA9"].ToString().Split(',');
            int count = hxqj.Count();
            double[] val_hxgl = new double[count];
            double[] val_jzgl = new double[count];
            double[] val_hxsj = new double[count];
            double[] val_llsj = new double[count];
            double[] val_wc = new double[count];
            for (int i = 0; i < count; i++)
            {
                // Rounding differs per list: one decimal for DATA4 and DATA5, three for DATA6 and
                // DATA7, and none for DATA8, where banker's rounding turns 2.5 into 2.
                val_hxgl[i] = Math.Round(double.Parse(hxgl[i]),1);
                val_jzgl[i] = Math.Round(double.Parse(jzgl[i]), 1);
                val_hxsj[i] = Math.Round(double.Parse(hxsj[i]), 3);
                val_llsj[i] = Math.Round(double.Parse(llsj[i]), 3);
                val_wc[i] = Math.Round(double.Parse(wc[i]), 0);
            }
            // hxqj and the DATA9 results are copied as raw text; each jsgl key takes the rounded
            // DATA4 value held in val_hxgl.
            ht_bd_bdnr.Add("hxqj1", hxqj[0]);
            ht_bd_bdnr.Add("jzgl1", val_jzgl[0]);
            ht_bd_bdnr.Add("jsgl1", val_hxgl[0]);
            ht_bd_bdnr.Add("hxsj1", val_hxsj[0]);
            ht_bd_bdnr.Add("llsj1", val_llsj[0]);
            ht_bd_bdnr.Add("wc1", val_wc[0]);
            // Each slot's jcjg key reads the hxqj1jcjg array at that slot's index, not only at
            // index 0.
            ht_bd_bdnr.Add("hxqj1jcjg", hxqj1jcjg[0]);

            ht_bd_bdnr.Add("hxqj2", hxqj[1]);
            ht_bd_bdnr.Add("jzgl2", val_jzgl[1]);
            ht_bd_bdnr.Add("jsgl2", val_hxgl[1]);
            ht_bd_bdnr.Add("hxsj2", val_hxsj[1]);
            ht_bd_bdnr.Add("llsj2", val_llsj[1]);
            ht_bd_bdnr.Add("wc2", val_wc[1]);
            ht_bd_bdnr.Add("hxqj2jcjg", hxqj1jcjg[1]);

            // Slots 3 and 4 are tested separately: with count 3, slot 3 is filled and slot 4 gets
            // empty strings.
            if (count >= 3)
            {
                ht_bd_bdnr.Add("hxqj3", hxqj[2]);
                ht_bd_bdnr.Add("jzgl3", val_jzgl[2]);
                ht_bd_bdnr.Add("jsgl3", val_hxgl[2]);
                ht_bd_bdnr.Add("hxsj3", val_hxsj[2]);
                ht_bd_bdnr.Add("llsj3", val_llsj[2]);
                ht_bd_bdnr.Add("wc3", val_wc[2]);
                ht_bd_bdnr.Add("hxqj3jcjg", hxqj1jcjg[2]);
            }
            else
            {
                // Empty strings keep the key set fixed at 28 slot keys plus jbgl, so a slot key
                // may hold either a double or a string.
                ht_bd_bdnr.Add("hxqj3", "");
                ht_bd_bdnr.Add("jzgl3", "");
                ht_bd_bdnr.Add("jsgl3", "");
                ht_bd_bdnr.Add("hxsj3", "");
                ht_bd_bdnr.Add("llsj3", "");
                ht_bd_bdnr.Add("wc3", "");
                ht_bd_bdnr.Add("hxqj3jcjg", "");
            }
            if (count >= 4)
            {
                ht_bd_bdnr.Add("hxqj4", hxqj[3]);
                ht_bd_bdnr.Add("jzgl4", val_jzgl[3]);
                ht_bd_bdnr.Add("jsgl4", val_hxgl[3]);
                ht_bd_bdnr.Add("hxsj4", val_hxsj[3]);
                ht_bd_bdnr.Add("llsj4", val_llsj[3]);
                ht_bd_bdnr.Add("wc4", val_wc[3]);
                ht_bd_bdnr.Add("hxqj4jcjg", hxqj1jcjg[3]);
            }
            else
            {
                ht_bd_bdnr.Add("hxqj4", "");
                ht_bd_bdnr.Add("jzgl4", "");
                ht_bd_bdnr.Add("jsgl4", "");
                ht_bd_bdnr.Add("hxsj4", "");
                ht_bd_bdnr.Add("llsj4", "");
                ht_bd_bdnr.Add("wc4", "");
                ht_bd_bdnr.Add("hxqj4jcjg", "");
            }
            // jbgl is DATA10 as raw text and is added for every count.
            ht_bd_bdnr.Add("jbgl", BDData["DATA10"].ToString());//基本惯量
        }      
    }
}

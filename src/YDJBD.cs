/*
 * Fills the base and content hashtables for a calibration row with three groups of content values,
 * read from DATA1 to 3, DATA6 to 8 and DATA11 to 13. Numeric values use TryParse, so bad input
 * becomes 0 rather than an exception.
 */
using System;
using System.Collections;
using System.Data;

namespace RalbeTro
{
    public class YDJBD
    {
        public Hashtable ht_bd_base_inf;
        public Hashtable ht_bd_bdnr;

        public YDJBD(DataRow BDData)
        {
            ht_bd_base_inf = new Hashtable();
            ht_bd_bdnr = new Hashtable();
            //基础信息数据写入
            if (BDData["SBBH"].ToString().Contains("_")) ht_bd_base_inf.Add("sbbh", BDData["SBBH"].ToString().Split('_')[0]);//设备编号
            else ht_bd_base_inf.Add("sbbh", BDData["SBBH"].ToString());//设备编号
            ht_bd_base_inf.Add("bdsj", DateTime.Parse(BDData["BDSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));//标定时间
            ht_bd_base_inf.Add("bdr", BDData["BDR"].ToString());//标定人
            // czr reuses BDR, so it always equals bdr.
            ht_bd_base_inf.Add("czr", BDData["BDR"].ToString());//操作人
            // The type code is a fixed text value for this class.
            ht_bd_base_inf.Add("bdlx", "06");//标定类型
            ht_bd_base_inf.Add("bdjg", BDData["BDJG"].ToString() == "合格" || BDData["BDJG"].ToString() == "Y" || BDData["BDJG"].ToString() == "1" ? 1 : 0);//标定结果
            ht_bd_base_inf.Add("tsno", BDData["JCZBH"].ToString());//台架编号
            ht_bd_base_inf.Add("testlineno", BDData["JCGWH"].ToString());//检测工位号
            //标定内容数据写入
            double temp = 0;
            // The first key of each group is raw column text and is never parsed.
            ht_bd_bdnr.Add("btgydsdz1", BDData["DATA1"].ToString());
            // Parsed values keep one decimal, so 12.34 is sent as 12.3. Empty or non-numeric text
            // sends integer 0, boxed as an int rather than a double.
            if (double.TryParse(BDData["DATA2"].ToString(), out temp)) ht_bd_bdnr.Add("btgydscz1", Math.Round(temp, 1));
            else ht_bd_bdnr.Add("btgydscz1", 0);
            if (double.TryParse(BDData["DATA3"].ToString(), out temp)) ht_bd_bdnr.Add("btgydwcz1", Math.Round(temp, 1));
            else ht_bd_bdnr.Add("btgydwcz1", 0);
            ht_bd_bdnr.Add("btgydsdz2", BDData["DATA6"].ToString());
            if (double.TryParse(BDData["DATA7"].ToString(), out temp)) ht_bd_bdnr.Add("btgydscz2", Math.Round(temp, 1));
            else ht_bd_bdnr.Add("btgydscz2", 0);
            if (double.TryParse(BDData["DATA8"].ToString(), out temp)) ht_bd_bdnr.Add("btgydwcz2", Math.Round(temp, 1));
            else ht_bd_bdnr.Add("btgydwcz2", 0);
            ht_bd_bdnr.Add("btgydsdz3", BDData["DATA11"].ToString());
            if (double.TryParse(BDData["DATA12"].ToString(), out temp)) ht_bd_bdnr.Add("btgydscz3", Math.Round(temp, 1));
            else ht_bd_bdnr.Add("btgydscz3", 0);
            if (double.TryParse(BDData["DATA13"].ToString(), out temp)) ht_bd_bdnr.Add("btgydwcz3", Math.Round(temp, 1));
            else ht_bd_bdnr.Add("btgydwcz3", 0);
        }    
    }
}

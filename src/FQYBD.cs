/*
 * Converts one calibration row into two hashtables: ht_bd_base_inf with header fields and
 * ht_bd_bdnr with the measured values. Everything happens in the constructor, so both tables are
 * complete once it returns. Any parse failure throws, and then no object is returned. Every
 * content key ending in 2 is filled with an empty string rather than left out.
 */
using System;
using System.Collections;
using System.Data;

namespace RalbeTro
{
    public class FQYBD
    {
        public Hashtable ht_bd_base_inf;
        public Hashtable ht_bd_bdnr;

        public FQYBD(DataRow BDData)
        {
            ht_bd_base_inf = new Hashtable();
            ht_bd_bdnr = new Hashtable();
            //基础信息数据写入
            ht_bd_base_inf.Add("sbbh", BDData["SBBH"].ToString());//设备编号
            // BDSJ is parsed in the current culture and rewritten as yyyy-MM-dd HH:mm:ss, which
            // drops fractions of a second; empty or unreadable text throws FormatException.
            ht_bd_base_inf.Add("bdsj", DateTime.Parse(BDData["BDSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));//标定时间
            ht_bd_base_inf.Add("bdr", BDData["BDR"].ToString());//标定人

            // czr reuses the BDR column, so it always equals bdr.
            ht_bd_base_inf.Add("czr", BDData["BDR"].ToString());//操作人
            ht_bd_base_inf.Add("bdlx", "05");//标定类型
            // BDJG text 合格, Y or 1 gives integer 1; anything else, including empty, gives 0.
            ht_bd_base_inf.Add("bdjg", BDData["BDJG"].ToString() == "合格" || BDData["BDJG"].ToString() == "Y" || BDData["BDJG"].ToString() == "1" ? 1 : 0);//标定结果
            ht_bd_base_inf.Add("tsno", BDData["JCZBH"].ToString());//台架编号
            ht_bd_base_inf.Add("testlineno", BDData["JCGWH"].ToString());//检测工位号
            //标定内容数据写入
            ht_bd_bdnr.Add("lx", BDData["DATA1"].ToString());
            ht_bd_bdnr.Add("bzc3h8", BDData["DATA2"].ToString());
            ht_bd_bdnr.Add("kssj", DateTime.Parse(BDData["KSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
            ht_bd_bdnr.Add("jssj", DateTime.Parse(BDData["JSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
            ht_bd_bdnr.Add("sdzhc1", BDData["DATA6"].ToString());
            // double.Parse throws on empty or non-numeric text; rounding to two digits turns
            // 1.2345 into 1.23.
            ht_bd_bdnr.Add("sczhc1", Math.Round(double.Parse(BDData["DATA7"].ToString()),2));
            // Each jd key reads the higher-numbered column of its pair, and each xd key reads the
            // lower one.
            ht_bd_bdnr.Add("jdwczhc1", Math.Round(double.Parse(BDData["DATA9"].ToString()), 2));
            ht_bd_bdnr.Add("xdwczhc1", Math.Round(double.Parse(BDData["DATA8"].ToString()), 2));
            ht_bd_bdnr.Add("sdzhc2", "");
            ht_bd_bdnr.Add("sczhc2", "");
            ht_bd_bdnr.Add("jdwczhc2", "");
            ht_bd_bdnr.Add("xdwczhc2", "");
            ht_bd_bdnr.Add("sdzco1", BDData["DATA20"].ToString());
            // sczco1 keeps three decimals and sczno1 keeps none, while the other rounded values
            // keep two.
            ht_bd_bdnr.Add("sczco1", Math.Round(double.Parse(BDData["DATA21"].ToString()),3));
            ht_bd_bdnr.Add("jdwczco1", Math.Round(double.Parse(BDData["DATA23"].ToString()),2));
            ht_bd_bdnr.Add("xdwczco1", Math.Round(double.Parse(BDData["DATA22"].ToString()),2));
            ht_bd_bdnr.Add("sdzco2", "");
            ht_bd_bdnr.Add("sczco2", "");
            ht_bd_bdnr.Add("jdwczco2", "");
            ht_bd_bdnr.Add("xdwczco2", "");
            ht_bd_bdnr.Add("sdzco21", BDData["DATA27"].ToString());
            ht_bd_bdnr.Add("sczco21", Math.Round(double.Parse(BDData["DATA28"].ToString()), 2));
            ht_bd_bdnr.Add("jdwczco21", Math.Round(double.Parse(BDData["DATA30"].ToString()),2));
            ht_bd_bdnr.Add("xdwczco21", Math.Round(double.Parse(BDData["DATA29"].ToString()), 2));
            ht_bd_bdnr.Add("sdzco22", "");
            ht_bd_bdnr.Add("sczco22", "");
            ht_bd_bdnr.Add("jdwczco22", "");
            ht_bd_bdnr.Add("xdwczco22", "");
            ht_bd_bdnr.Add("sdzno1", BDData["DATA13"].ToString());
            ht_bd_bdnr.Add("sczno1", Math.Round(double.Parse(BDData["DATA14"].ToString()), 0));
            ht_bd_bdnr.Add("jdwczno1", Math.Round(double.Parse(BDData["DATA16"].ToString()), 2));
            ht_bd_bdnr.Add("xdwczno1", Math.Round(double.Parse(BDData["DATA15"].ToString()), 2));
            ht_bd_bdnr.Add("sdzno2", "");
            ht_bd_bdnr.Add("sczno2", "");
            ht_bd_bdnr.Add("jdwczno2", "");
            ht_bd_bdnr.Add("xdwczno2", "");
            ht_bd_bdnr.Add("pef", BDData["DATA3"].ToString());
            // jcjg accepts only 1 or 合格, so a BDJG of Y gives bdjg 1 but jcjg 0.
            ht_bd_bdnr.Add("jcjg", BDData["BDJG"].ToString() == "1" || BDData["BDJG"].ToString() == "合格" ? 1 : 0);//检测结果
        }    
    }
}

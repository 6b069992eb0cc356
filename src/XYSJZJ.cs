/*
 * Copies one row into the flat hashtable ht_self_check_data, mostly as raw text; only the date,
 * cgjlx and jcjg are derived.
 */
using System.Collections;
using System.Data;

namespace RalbeTro
{
    public class XYSJZJ
    {
        public Hashtable ht_self_check_data;

        public XYSJZJ(DataRow BDData)
        {
            ht_self_check_data = new Hashtable();
            ht_self_check_data.Add("tsno", BDData["JCZBH"].ToString());//台架编号
            ht_self_check_data.Add("testlineno", BDData["JCGWH"].ToString());//检测工位号
            ht_self_check_data.Add("zjlx", "10");
            // Only the date part of BDSJ is kept; KSSJ and JSSJ are passed on unformatted.
            ht_self_check_data.Add("jcrq", System.DateTime.Parse(BDData["BDSJ"].ToString()).ToString("yyyy-MM-dd"));//标定时间
            ht_self_check_data.Add("jcry", BDData["BDR"].ToString());//标定人
            ht_self_check_data.Add("jckssj", BDData["KSSJ"].ToString());
            ht_self_check_data.Add("jcjssj", BDData["JSSJ"].ToString());
            // cgjlx is 1 when this station's entry in FrmMain.ht_JcxLx reads 汽油 and 0 otherwise,
            // so the station needs an entry there.
            ht_self_check_data.Add("cgjlx", FrmMain.ht_JcxLx[BDData["JCGWH"].ToString()].ToString() == "汽油"? 1 :0);
            ht_self_check_data.Add("qssd", 56.3);
            ht_self_check_data.Add("cssd", BDData["DATA2"].ToString());
            ht_self_check_data.Add("qsfh", BDData["DATA3"].ToString());
            ht_self_check_data.Add("jsfh", BDData["DATA5"].ToString());
            ht_self_check_data.Add("xysj", BDData["DATA7"].ToString());
            ht_self_check_data.Add("wdsj", BDData["DATA8"].ToString());
            // jcjg is the string 1 or 0, and a BDJG of Y counts as 0.
            ht_self_check_data.Add("jcjg", (BDData["BDJG"].ToString() == "合格" || BDData["BDJG"].ToString() == "1" ? "1" : "0"));//核查结果
        }
    }
}

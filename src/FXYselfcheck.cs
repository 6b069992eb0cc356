/*
 * Maps one self-check row to the named fields of a self-check report of type "03", copying the
 * concentrations as text and rounding the measured values to 2 places. The four check flags are
 * always sent as "1", whatever the row holds. O2 is the only measured value with a fallback; the
 * others use double.Parse and throw from the constructor on empty or non-numeric text.
 */
using System;
using System.Collections;
using System.Linq;

namespace RalbeTro
{
    public class FXYselfcheck
    {
        public Hashtable ht_self_check_data;
        public FXYselfcheck(System.Data.DataRow SelfCheckData)
        {
            ht_self_check_data = new Hashtable();
            #region
            ht_self_check_data.Add("tsno", SelfCheckData["JCZBH"].ToString());//试验室编号只传2位数
            ht_self_check_data.Add("testlineno", SelfCheckData["JCGWH"].ToString());//工位号高低班最好分开
            ht_self_check_data.Add("zjlx", "03");//自检类型
            ht_self_check_data.Add("jcrq", DateTime.Parse(SelfCheckData["ZJSJ"].ToString()).ToString("yyyy-MM-dd"));//检测日期 2016-04-26
            ht_self_check_data.Add("jcry", SelfCheckData["CZY"].ToString());//监测人员
            ht_self_check_data.Add("txjc", "1");//通讯检查
            ht_self_check_data.Add("yqyr", "1");//仪器预热
            ht_self_check_data.Add("yqtl", "1");//仪器调零
            ht_self_check_data.Add("lcjc", "1");//量程检查
            // Passed through unchanged; nothing here checks it against the listed types.
            ht_self_check_data.Add("jclx", SelfCheckData["DATA1"].ToString());//检查类型 1双怠速 2 3怠速
            ht_self_check_data.Add("jckssj", DateTime.Parse(SelfCheckData["KSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));//检测开始时间
            ht_self_check_data.Add("c3h8nd", SelfCheckData["DATA2"].ToString());//c3h8浓度
            ht_self_check_data.Add("cond", SelfCheckData["DATA20"].ToString());//co浓度
            ht_self_check_data.Add("co2nd", SelfCheckData["DATA27"].ToString());//co2浓度
            ht_self_check_data.Add("nond", SelfCheckData["DATA13"].ToString());//no浓度
            // Blank or whitespace-only text gives "0"; any other text is sent untrimmed.
            ht_self_check_data.Add("o2nd", SelfCheckData["DATA34"].ToString().Trim() == "" ? "0" : SelfCheckData["DATA34"].ToString());//o2浓度
            ht_self_check_data.Add("hcjcz", Math.Round(double.Parse(SelfCheckData["DATA7"].ToString()), 2));//hc检测值
            ht_self_check_data.Add("cojcz", Math.Round(double.Parse(SelfCheckData["DATA21"].ToString()), 2));//co检测值
            ht_self_check_data.Add("co2jcz", Math.Round(double.Parse(SelfCheckData["DATA28"].ToString()), 2));//co2检测值
            ht_self_check_data.Add("nojcz", Math.Round(double.Parse(SelfCheckData["DATA14"].ToString()), 2));//no检测值
            // If TryParse fails, the value stays 0. For example, an empty DATA35 sends the int 0,
            // while "20.956" sends the double 20.96.
            double tp1 = 0;
            if (double.TryParse(SelfCheckData["DATA35"].ToString(), out tp1))
                ht_self_check_data.Add("o2jcz", Math.Round(tp1, 2));//o2检测值
            else
                ht_self_check_data.Add("o2jcz", 0);//o2检测值
            ht_self_check_data.Add("pef", SelfCheckData["DATA3"].ToString());//PEF值
            // A pass needs an exact 合格, Y or 1; anything else, including a lower-case y, gives 0.
            ht_self_check_data.Add("jcjg", (SelfCheckData["ZJJG"].ToString() == "合格" || SelfCheckData["ZJJG"].ToString() == "Y" || SelfCheckData["ZJJG"].ToString() == "1") ? 1 : 0);//监测结果 1通过 0不通过
            #endregion
        }

    }
}

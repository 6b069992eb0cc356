/*
 * Builds a Hashtable of self-check fields from a DataRow of the self-check record. It copies the
 * station, line and operator values, reformats the check date and start time, fixes the check type
 * at "04", and maps the result text to 1 or 0.
 */
using System;
using System.Collections;
using System.Linq;

namespace RalbeTro
{
    public class XLselfcheck
    {
        public Hashtable ht_self_check_data;
        public XLselfcheck(System.Data.DataRow SelfCheckData)
        {
            ht_self_check_data = new Hashtable();
            #region
            ht_self_check_data.Add("tsno", SelfCheckData["JCZBH"].ToString());//试验室编号只传2位数
            ht_self_check_data.Add("testlineno", SelfCheckData["JCGWH"].ToString());//工位号高低班最好分开
            ht_self_check_data.Add("zjlx", "04");//自检类型
            ht_self_check_data.Add("jcrq", DateTime.Parse(SelfCheckData["ZJSJ"].ToString()).ToString("yyyy-MM-dd"));//检测日期 2016-04-26
            ht_self_check_data.Add("jcry", SelfCheckData["CZY"].ToString());//监测人员
            ht_self_check_data.Add("jckssj", DateTime.Parse(SelfCheckData["KSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));//检测开始时间
            // Only "合格", "Y" or "1" give 1; any other text, e.g. "N" or an empty value, gives 0.
            ht_self_check_data.Add("jcjg", (SelfCheckData["ZJJG"].ToString() == "合格" || SelfCheckData["ZJJG"].ToString() == "Y" || SelfCheckData["ZJJG"].ToString() == "1") ? 1 : 0);//监测结果 1通过 0不通过
            #endregion
        }

    }
}

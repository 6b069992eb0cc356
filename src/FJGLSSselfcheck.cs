/*
 * Maps one self-check row to the named fields of a self-check report of type "02", rounding the
 * measured values and reformatting the times. The constructor fills ht_self_check_data completely,
 * so it is ready as soon as the object exists. A missing column, an unparsable time or a
 * non-numeric DATA value throws from the constructor.
 */
using System;
using System.Collections;
using System.Linq;

namespace RalbeTro
{
    public class FJGLSSselfcheck
    {
        /// <summary>
        /// Values are strings, except the rounded doubles and the int jcjg.
        /// </summary>
        public Hashtable ht_self_check_data;
        public FJGLSSselfcheck(System.Data.DataRow SelfCheckData)
        {
            ht_self_check_data = new Hashtable();
            #region
            ht_self_check_data.Add("tsno", SelfCheckData["JCZBH"].ToString());//试验室编号只传2位数
            ht_self_check_data.Add("testlineno", SelfCheckData["JCGWH"].ToString());//工位号高低班最好分开
            ht_self_check_data.Add("zjlx", "02");//自检类型
            ht_self_check_data.Add("jcrq", DateTime.Parse(SelfCheckData["ZJSJ"].ToString()).ToString("yyyy-MM-dd"));//检测日期 2016-04-26
            ht_self_check_data.Add("jcry", SelfCheckData["CZY"].ToString());//监测人员
            // Only an exact "3cy" gives type 2; every other value, empty included, gives 1.
            if (SelfCheckData["ZJLX"].ToString() == "3cy")
                ht_self_check_data.Add("cgjlx", "2");//测功机类型
            else
                ht_self_check_data.Add("cgjlx", "1");//测功机类型
            ht_self_check_data.Add("sdqj1", SelfCheckData["DATA1"].ToString());//速度区间1
            ht_self_check_data.Add("sdqj2", SelfCheckData["DATA35"].ToString());//速度区间2
            ht_self_check_data.Add("jckssj", DateTime.Parse(SelfCheckData["KSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));//检测开始时间
            ht_self_check_data.Add("jcjssj", DateTime.Parse(SelfCheckData["JSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));//检测结束时间
            // Rounded to 3 places, so 12.34567 becomes 12.346; the values below are rounded to 2.
            ht_self_check_data.Add("sjhxsj1", Math.Round(double.Parse(SelfCheckData["DATA5"].ToString()), 3));//实际滑行时间1
            ht_self_check_data.Add("sjhxsj2", Math.Round(double.Parse(SelfCheckData["DATA10"].ToString()), 3));//实际滑行时间2
            ht_self_check_data.Add("ns1", Math.Round(double.Parse(SelfCheckData["DATA6"].ToString()), 2));//内损
            ht_self_check_data.Add("ns2", Math.Round(double.Parse(SelfCheckData["DATA11"].ToString()), 2));//内损
            ht_self_check_data.Add("jbgl", Math.Round(double.Parse(SelfCheckData["DATA34"].ToString()), 2));//基本功率
            // The match is exact, so "y" or " 1" counts as a fail (0).
            ht_self_check_data.Add("jcjg", (SelfCheckData["ZJJG"].ToString() == "合格" || SelfCheckData["ZJJG"].ToString() == "Y" || SelfCheckData["ZJJG"].ToString() == "1") ? 1 : 0);//监测结果 1通过 0不通过
            #endregion
        }

    }
}

/*
 * Produces the type "10" Hashtable from one row. Two DATA columns are kept as text and two more
 * are parsed and rounded to two decimals; the no2 keys are fixed at int 0.
 */
using System;
using System.Collections;
using System.Data;
namespace RalbeTro
{
 public   class NOxFxyselfcheck
    {
      public Hashtable ht_self_check_data;

      public NOxFxyselfcheck(DataRow SelfCheckData)
        {
            ht_self_check_data = new Hashtable();
            ht_self_check_data.Add("tsno", SelfCheckData["JCZBH"].ToString());
            ht_self_check_data.Add("testlineno", SelfCheckData["JCGWH"].ToString());
            ht_self_check_data.Add("zjlx", "10");
            ht_self_check_data.Add("jcrq", DateTime.Parse(SelfCheckData["ZJSJ"].ToString()).ToString("yyyy-MM-dd"));
            ht_self_check_data.Add("jcry", SelfCheckData["CZY"].ToString());
            ht_self_check_data.Add("jckssj", DateTime.Parse(SelfCheckData["KSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
            ht_self_check_data.Add("jcjssj", DateTime.Parse(SelfCheckData["JSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
            ht_self_check_data.Add("co2nd", SelfCheckData["DATA1"].ToString());
            ht_self_check_data.Add("nond", SelfCheckData["DATA8"].ToString());
            // no2nd and no2jcz are constants and are not read from the row.
            ht_self_check_data.Add("no2nd", 0);
            // double.Parse throws on blank or non-numeric text, so DATA2 and DATA9 must hold
            // numbers.
            ht_self_check_data.Add("co2jcz", Math.Round(double.Parse(SelfCheckData["DATA2"].ToString()), 2));
            ht_self_check_data.Add("nojcz", Math.Round(double.Parse(SelfCheckData["DATA9"].ToString()), 2));
            ht_self_check_data.Add("no2jcz", 0);
            ht_self_check_data.Add("bqbh", SelfCheckData["BY3"].ToString());
            ht_self_check_data.Add("jcjg", (SelfCheckData["ZJJG"].ToString() == "合格" || SelfCheckData["ZJJG"].ToString() == "Y" || SelfCheckData["ZJJG"].ToString() == "1") ? 1 : 0);
        }
    }
}

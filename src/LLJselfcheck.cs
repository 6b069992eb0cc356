/*
 * Builds the type "07" Hashtable from one row. The fixed reference 20.8 is stored as a string, the
 * measured and error values are parsed and rounded, and several keys hold constants.
 */
using System;
using System.Collections;
using System.Data;
namespace RalbeTro
{
 public   class LLJselfcheck
    {
      public Hashtable ht_self_check_data;

      public LLJselfcheck(DataRow SelfCheckData)
        {
            ht_self_check_data = new Hashtable();
            ht_self_check_data.Add("tsno", SelfCheckData["JCZBH"].ToString());
            ht_self_check_data.Add("testlineno", SelfCheckData["JCGWH"].ToString());
            ht_self_check_data.Add("zjlx", "07");
            ht_self_check_data.Add("jcrq", DateTime.Parse(SelfCheckData["ZJSJ"].ToString()).ToString("yyyy-MM-dd"));
            ht_self_check_data.Add("jcry", SelfCheckData["CZY"].ToString());
            ht_self_check_data.Add("jckssj", DateTime.Parse(SelfCheckData["KSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
            ht_self_check_data.Add("o2glcbz", "20.8");
            ht_self_check_data.Add("o2glcclz", Math.Round(double.Parse(SelfCheckData["DATA3"].ToString()), 2));
            // The error is read directly from DATA7 rather than computed from DATA3 and 20.8.
            ht_self_check_data.Add("o2glcwc", Math.Round(double.Parse(SelfCheckData["DATA7"].ToString()), 2));
            // These three keys are always the int 0 and are not read from the row.
            ht_self_check_data.Add("o2dlcbz", 0);
            ht_self_check_data.Add("o2dlcclz", 0);
            ht_self_check_data.Add("o2dlcwc", 0);
            // These flags are constant 1 whatever the row holds; among the flag keys, only jcjg
            // depends on ZJJG.
            ht_self_check_data.Add("txjc", 1);
            ht_self_check_data.Add("yqyr", 1);
            ht_self_check_data.Add("lljc", 1);
            ht_self_check_data.Add("llscz", SelfCheckData["DATA4"].ToString());
            ht_self_check_data.Add("lljwd", SelfCheckData["DATA8"].ToString());
            ht_self_check_data.Add("jcjg", (SelfCheckData["ZJJG"].ToString() == "合格" || SelfCheckData["ZJJG"].ToString() == "Y" || SelfCheckData["ZJJG"].ToString() == "1") ? 1 : 0);
        }
    }
}

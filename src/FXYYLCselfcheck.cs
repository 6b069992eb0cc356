/*
 * Maps one self-check row to a Hashtable with type code "05" and compares the DATA3 reading
 * against a fixed reference of 20.8, which is stored as a string.
 */
using System;
using System.Collections;
using System.Data;
namespace RalbeTro
{
  public  class FXYYLCselfcheck
    {
      public Hashtable ht_self_check_data;

      public FXYYLCselfcheck(DataRow SelfCheckData)
        {
            ht_self_check_data = new Hashtable();
            ht_self_check_data.Add("tsno", SelfCheckData["JCZBH"].ToString());
            ht_self_check_data.Add("testlineno", SelfCheckData["JCGWH"].ToString());
            ht_self_check_data.Add("zjlx", "05");
            ht_self_check_data.Add("jcrq", DateTime.Parse(SelfCheckData["ZJSJ"].ToString()).ToString("yyyy-MM-dd"));
            ht_self_check_data.Add("jcry", SelfCheckData["CZY"].ToString());
            ht_self_check_data.Add("jckssj", DateTime.Parse(SelfCheckData["KSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
            ht_self_check_data.Add("o2lcbz","20.8");
            ht_self_check_data.Add("o2lcclz", Math.Round(double.Parse(SelfCheckData["DATA3"].ToString()), 2));
            // Stores the rounded absolute difference from 20.8, e.g. DATA3 of 20.5 gives 0.3; this
            // subtraction is done in float, while o2lcclz parses the same text as double.
            ht_self_check_data.Add("o2lcwc", Math.Round(Math.Abs(float.Parse(SelfCheckData["DATA3"].ToString()) - 20.8f), 2));
            ht_self_check_data.Add("jcjg", (SelfCheckData["ZJJG"].ToString() == "合格" || SelfCheckData["ZJJG"].ToString() == "Y" || SelfCheckData["ZJJG"].ToString() == "1") ? 1 : 0);
        }
    }
}

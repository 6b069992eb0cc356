/*
 * Maps one self-check row to a Hashtable with type code "09" and the same header keys as the other
 * self-check classes. It adds a start and an end timestamp, and copies six DATA columns as text
 * without parsing.
 */
using System;
using System.Collections;
using System.Data;
namespace RalbeTro
{
 public   class DZHJselfcheck
    {
        public Hashtable ht_self_check_data;

        public DZHJselfcheck(DataRow SelfCheckData)
        {
            ht_self_check_data = new Hashtable();
            ht_self_check_data.Add("tsno", SelfCheckData["JCZBH"].ToString());
            ht_self_check_data.Add("testlineno", SelfCheckData["JCGWH"].ToString());
            ht_self_check_data.Add("zjlx", "09");
            ht_self_check_data.Add("jcrq", DateTime.Parse(SelfCheckData["ZJSJ"].ToString()).ToString("yyyy-MM-dd"));
            ht_self_check_data.Add("jcry", SelfCheckData["CZY"].ToString());
            ht_self_check_data.Add("jckssj", DateTime.Parse(SelfCheckData["KSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
            // An end time is required from JSSJ; an empty or non-date value makes DateTime.Parse
            // throw.
            ht_self_check_data.Add("jcjssj", DateTime.Parse(SelfCheckData["JSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
            // txjc is the constant int 1 and is not taken from the row.
            ht_self_check_data.Add("txjc",1);
            ht_self_check_data.Add("hjwd", SelfCheckData["DATA1"].ToString());
            ht_self_check_data.Add("yqwd", SelfCheckData["DATA2"].ToString());
            ht_self_check_data.Add("hjsd", SelfCheckData["DATA3"].ToString());
            ht_self_check_data.Add("yqsd", SelfCheckData["DATA4"].ToString());
            ht_self_check_data.Add("hjqy", SelfCheckData["DATA5"].ToString());
            ht_self_check_data.Add("yqqy", SelfCheckData["DATA6"].ToString());
            // Only an exact 合格, Y or 1 in ZJJG gives 1; any other value, including an empty one,
            // gives 0.
            ht_self_check_data.Add("jcjg", (SelfCheckData["ZJJG"].ToString() == "合格" || SelfCheckData["ZJJG"].ToString() == "Y" || SelfCheckData["ZJJG"].ToString() == "1") ? 1 : 0);
        }
    }
}

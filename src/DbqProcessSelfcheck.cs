/*
 * Combines two rows into one Hashtable with type code "20". The result row supplies the header
 * fields and bqbh. The process row supplies TimeCount and six DATA columns, each stored without
 * its last character. Nothing checks that the two rows belong to the same test.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
namespace RalbeTro
{
  public  class DbqProcessSelfcheck
    {
      public Hashtable ht_selfcheck_process_data;
        public DbqProcessSelfcheck(DataRow result,DataRow process)
        {
            ht_selfcheck_process_data = new Hashtable();
            ht_selfcheck_process_data.Add("tsno", result["JCZBH"].ToString());
            ht_selfcheck_process_data.Add("testlineno", result["JCGWH"].ToString());
            ht_selfcheck_process_data.Add("zjlx", "20");
            ht_selfcheck_process_data.Add("jcrq", DateTime.Parse(result["ZJSJ"].ToString()).ToString("yyyy-MM-dd"));
            ht_selfcheck_process_data.Add("jckssj", DateTime.Parse(result["KSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
            ht_selfcheck_process_data.Add("jcjssj", DateTime.Parse(result["JSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
            // The final character is removed whatever it is, e.g. "abc;" becomes "abc"; an empty
            // value makes Remove throw ArgumentOutOfRangeException, since the start index would be
            // -1.
            string str = process["TimeCount"].ToString();
            ht_selfcheck_process_data.Add("cysx", str.Remove(str.Length - 1, 1));
            str = process["DATA3"].ToString();
            ht_selfcheck_process_data.Add("hcclz", str.Remove(str.Length - 1, 1));
            str = process["DATA1"].ToString();
            ht_selfcheck_process_data.Add("coclz", str.Remove(str.Length - 1, 1));
            str = process["DATA2"].ToString();
            ht_selfcheck_process_data.Add("co2clz", str.Remove(str.Length - 1, 1));
            str = process["DATA6"].ToString();
            ht_selfcheck_process_data.Add("o2clz", str.Remove(str.Length - 1, 1));
            str = process["DATA4"].ToString();
            ht_selfcheck_process_data.Add("noclz", str.Remove(str.Length - 1, 1));
            str = process["DATA5"].ToString();
            ht_selfcheck_process_data.Add("no2clz", str.Remove(str.Length - 1, 1));
            // bqbh comes from the result row, not the process row.
            ht_selfcheck_process_data.Add("bqbh", result["BY3"].ToString());
        }

    }
}

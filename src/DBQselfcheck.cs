/*
 * Turns one self-check row into a Hashtable with fixed lowercase keys, which callers read from the
 * public field after construction. Dates become formatted strings and some DATA columns are copied
 * as text. Others are parsed and rounded to two decimals, and the result column becomes an int
 * pass flag of 1 or 0.
 */
using System;
using System.Collections;
using System.Data;
namespace RalbeTro
{
  public  class DBQselfcheck
    {
        public Hashtable ht_self_check_data;

        public DBQselfcheck(DataRow SelfCheckData)
        {
            ht_self_check_data = new Hashtable();
            // Hashtable.Add throws on a repeated key, so each key can be added once; the DataRow
            // indexer throws if a named column is absent.
            ht_self_check_data.Add("tsno", SelfCheckData["JCZBH"].ToString());
            ht_self_check_data.Add("testlineno", SelfCheckData["JCGWH"].ToString());
            ht_self_check_data.Add("zjlx", "06");
            // DateTime.Parse follows the current culture and throws on empty or non-date text;
            // only the date part is kept here.
            ht_self_check_data.Add("jcrq", DateTime.Parse(SelfCheckData["ZJSJ"].ToString()).ToString("yyyy-MM-dd"));
            ht_self_check_data.Add("jcry", SelfCheckData["CZY"].ToString());
            ht_self_check_data.Add("jclx", 1);
            ht_self_check_data.Add("jckssj", DateTime.Parse(SelfCheckData["KSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
            ht_self_check_data.Add("c3h8nd", SelfCheckData["DATA2"].ToString());
            ht_self_check_data.Add("cond", SelfCheckData["DATA20"].ToString());
            ht_self_check_data.Add("co2nd", SelfCheckData["DATA27"].ToString());
            ht_self_check_data.Add("nond", SelfCheckData["DATA13"].ToString());
            // A blank or whitespace-only value becomes "0"; otherwise the untrimmed original text
            // is stored.
            ht_self_check_data.Add("o2nd", SelfCheckData["DATA34"].ToString().Trim() == "" ? "0" : SelfCheckData["DATA34"].ToString());
            // double.Parse throws on blank or non-numeric text, unlike the TryParse used for
            // DATA35; e.g. 3.14159 is stored as the double 3.14.
            ht_self_check_data.Add("hcjcz", Math.Round(double.Parse(SelfCheckData["DATA7"].ToString()), 2));
            ht_self_check_data.Add("cojcz", Math.Round(double.Parse(SelfCheckData["DATA21"].ToString()), 2));
            ht_self_check_data.Add("co2jcz", Math.Round(double.Parse(SelfCheckData["DATA28"].ToString()), 2));
            ht_self_check_data.Add("nojcz", Math.Round(double.Parse(SelfCheckData["DATA14"].ToString()), 2));
            double o2jcz=0;
            // When DATA35 cannot be parsed, the boxed int 0 is stored instead of a double, so
            // readers can see either type under o2jcz.
            if (double.TryParse(SelfCheckData["DATA35"].ToString(), out o2jcz))
                ht_self_check_data.Add("o2jcz", Math.Round(o2jcz, 2));
            else
                ht_self_check_data.Add("o2jcz", 0);

            ht_self_check_data.Add("pef", SelfCheckData["DATA3"].ToString());
            ht_self_check_data.Add("bqbh", SelfCheckData["BY3"].ToString());
            // The three accepted spellings are compared exactly, so different case or surrounding
            // spaces give 0.
            ht_self_check_data.Add("jcjg", (SelfCheckData["ZJJG"].ToString() == "合格" || SelfCheckData["ZJJG"].ToString() == "Y" || SelfCheckData["ZJJG"].ToString() == "1") ? 1 : 0);
        }
    }
}

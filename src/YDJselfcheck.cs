/*
 * Builds the type "08" Hashtable from one row plus four caller-supplied strings, which match the
 * four properties of YdjDeviceInf. Three groups of DATA columns are copied as text, and the flags
 * and the pass result are constants.
 */
using System;
using System.Collections;
using System.Data;
namespace RalbeTro
{
   public class YDJselfcheck
    {
       public Hashtable ht_self_check_data;

       public YDJselfcheck(DataRow SelfCheckData,string ydj_jdyxq,
           string lgqp_jdyxq, string sbmc, string sbxh)
        {
            ht_self_check_data = new Hashtable();
            ht_self_check_data.Add("tsno", SelfCheckData["JCZBH"].ToString());
            ht_self_check_data.Add("testlineno", SelfCheckData["JCGWH"].ToString());
            ht_self_check_data.Add("zjlx", "08");
            // The caller's strings are stored as given; Hashtable accepts null values, so nothing
            // here rejects them.
            ht_self_check_data.Add("ydjjdyxq", ydj_jdyxq);
            ht_self_check_data.Add("lgpjdyxq", lgqp_jdyxq);
            ht_self_check_data.Add("bz", "");
            ht_self_check_data.Add("jcrq", DateTime.Parse(SelfCheckData["ZJSJ"].ToString()).ToString("yyyy-MM-dd"));
            ht_self_check_data.Add("jckssj", DateTime.Parse(SelfCheckData["KSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
            ht_self_check_data.Add("jcjssj", DateTime.Parse(SelfCheckData["JSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
            ht_self_check_data.Add("sbmc", sbmc);
            ht_self_check_data.Add("sbxh", sbxh);
            // These flags are the string "1", not the int 1 used by the other classes.
            ht_self_check_data.Add("txjc", "1");
            ht_self_check_data.Add("yqyr", "1");
            ht_self_check_data.Add("yqtl", "1");
            ht_self_check_data.Add("lcjc", "1");
            // Groups of three columns run from DATA4 to DATA12, e.g. group 2 reads DATA7, DATA8
            // and DATA9.
            ht_self_check_data.Add("jcds", SelfCheckData["DATA1"].ToString());
            ht_self_check_data.Add("btgsdz1", SelfCheckData["DATA4"].ToString());
            ht_self_check_data.Add("btgscz1", SelfCheckData["DATA5"].ToString());
            ht_self_check_data.Add("btgpc1", SelfCheckData["DATA6"].ToString());
            ht_self_check_data.Add("btgsdz2", SelfCheckData["DATA7"].ToString());
            ht_self_check_data.Add("btgscz2", SelfCheckData["DATA8"].ToString());
            ht_self_check_data.Add("btgpc2", SelfCheckData["DATA9"].ToString());
            ht_self_check_data.Add("btgsdz3", SelfCheckData["DATA10"].ToString());
            ht_self_check_data.Add("btgscz3", SelfCheckData["DATA11"].ToString());
            ht_self_check_data.Add("btgpc3", SelfCheckData["DATA12"].ToString());
            // The pass flag is always "1"; no result column is read here, unlike in the other
            // self-check classes.
            ht_self_check_data.Add("jcjg","1");
            ht_self_check_data.Add("jcry", SelfCheckData["CZY"].ToString());
        }
    }
    /// <summary>
    /// Plain holder for the same four values that the constructor above takes as separate
    /// arguments; nothing in this class fills them.
    /// </summary>
    public class YdjDeviceInf
    {
        public string YdjJdyxq { get; set; }
        public string LgpJdyxq { get; set; }
        public string Sbmc { get; set; }
        public string Sbxh { get; set; }
    }
}

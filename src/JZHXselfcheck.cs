/*
 * Turns one self-check data row into a Hashtable of named fields, filled entirely in the
 * constructor and read through ht_self_check_data. Header fields come first. DATA21 then selects
 * one of two row layouts. In the older layout, DATA1 picks a mode and paired values are taken by
 * position from comma-separated columns as strings. In the newer layout, single numeric columns
 * are parsed, rounded, and turned into per-interval results with an error threshold of 7.
 */
using System;
using System.Collections;
using System.Linq;

namespace RalbeTro
{
    public class JZHXselfcheck
    {
        /// <summary>
        /// Hashtable.Add throws on a duplicate key, so each key is added once on any path through
        /// the constructor.
        /// </summary>
        public Hashtable ht_self_check_data;
        public JZHXselfcheck(System.Data.DataRow SelfCheckData)
        {
            ht_self_check_data = new Hashtable();
            #region
            ht_self_check_data.Add("tsno", SelfCheckData["JCZBH"].ToString());//试验室编号只传2位数
            ht_self_check_data.Add("testlineno", SelfCheckData["JCGWH"].ToString());//工位号高低班最好分开
            ht_self_check_data.Add("zjlx", "01");//自检类型
            // Parsing throws if ZJSJ is not a readable date; the format keeps only the date part
            // and drops the time.
            ht_self_check_data.Add("jcrq", DateTime.Parse(SelfCheckData["ZJSJ"].ToString()).ToString("yyyy-MM-dd"));//检测日期 2016-04-26

            ht_self_check_data.Add("jcry", SelfCheckData["CZY"].ToString());//监测人员

            // For a database null, the DataRow indexer returns DBNull, whose ToString() is empty,
            // so the "" test also catches that case.
            if (SelfCheckData["DATA21"] == null || SelfCheckData["DATA21"].ToString() == "")//老的
            {
                // The overall result is 1 when ZJJG is 合格, Y or 1, and 0 for anything else,
                // including empty.
                ht_self_check_data.Add("jcjg", (SelfCheckData["ZJJG"].ToString() == "合格" || SelfCheckData["ZJJG"].ToString() == "Y" || SelfCheckData["ZJJG"].ToString() == "1") ? 1 : 0);//监测结果 1通过 0不通过
                // If DATA1 matches none of GAS, LUGDOWN80 or LUGDOWN100, only the header fields
                // and jcjg are added, and every other key is absent.
                if (SelfCheckData["DATA1"].ToString() == "GAS")
                {
                    // GAS uses elements 0 and 1 of each list, kept as strings. For example, DATA6
                    // "12.3,8.1" gives sjhxsj1 "12.3" and sjhxsj2 "8.1". A list with fewer than
                    // two items throws IndexOutOfRangeException.
                    ht_self_check_data.Add("cgjlx", 1);//测功机类型
                    ht_self_check_data.Add("sdqj1", "50-30");//速度区间1
                    ht_self_check_data.Add("sdqj2", "35-15");//速度区间2
                    ht_self_check_data.Add("jckssj", SelfCheckData["DATA13"].ToString());//检测开始时间
                    ht_self_check_data.Add("sjhxsj1", SelfCheckData["DATA6"].ToString().Split(',')[0]);//实际滑行时间1
                    ht_self_check_data.Add("sjhxsj2", SelfCheckData["DATA6"].ToString().Split(',')[1]);//实际滑行时间2
                    ht_self_check_data.Add("ns1", SelfCheckData["DATA4"].ToString().Split(',')[0]);//内损
                    ht_self_check_data.Add("ns2", SelfCheckData["DATA4"].ToString().Split(',')[1]);//内损
                    ht_self_check_data.Add("myhxsj1", SelfCheckData["DATA7"].ToString().Split(',')[0]);//目阈值滑行时间1
                    ht_self_check_data.Add("myhxsj2", SelfCheckData["DATA7"].ToString().Split(',')[1]);//目阈值滑行时间1
                    ht_self_check_data.Add("wc1", SelfCheckData["DATA8"].ToString().Split(',')[0]);//误差
                    ht_self_check_data.Add("wc2", SelfCheckData["DATA8"].ToString().Split(',')[1]);//误差
                    ht_self_check_data.Add("zsgl1", SelfCheckData["DATA5"].ToString().Split(',')[0]);//最小功率
                    ht_self_check_data.Add("zsgl2", SelfCheckData["DATA5"].ToString().Split(',')[1]);
                    // The jzgl pair reads the same DATA5 elements as zsgl, and jbgl and gxdl both
                    // read DATA10.
                    ht_self_check_data.Add("jzgl1", SelfCheckData["DATA5"].ToString().Split(',')[0]);//校准功率
                    ht_self_check_data.Add("jzgl2", SelfCheckData["DATA5"].ToString().Split(',')[1]);
                    ht_self_check_data.Add("jbgl", SelfCheckData["DATA10"].ToString());//基本功率
                    ht_self_check_data.Add("gxdl", SelfCheckData["DATA10"].ToString());//更新动力
                    // Each interval result applies the same 合格/Y/1 test to its own element of
                    // DATA9.
                    ht_self_check_data.Add("jcjg1", (SelfCheckData["DATA9"].ToString().Split(',')[0] == "合格" || SelfCheckData["DATA9"].ToString().Split(',')[0] == "Y" || SelfCheckData["DATA9"].ToString().Split(',')[0] == "1") ? 1 : 0);//检测结果
                    ht_self_check_data.Add("jcjg2", (SelfCheckData["DATA9"].ToString().Split(',')[1] == "合格" || SelfCheckData["DATA9"].ToString().Split(',')[1] == "Y" || SelfCheckData["DATA9"].ToString().Split(',')[1] == "1") ? 1 : 0);//检测结果
                }
                else if (SelfCheckData["DATA1"].ToString() == "LUGDOWN80")
                {
                    // LUGDOWN80 takes elements 0 and 2 and skips element 1. For example, "a,b,c"
                    // gives "a" and "c", so each list needs at least three items.
                    ht_self_check_data.Add("cgjlx", 2);//测功机类型
                    ht_self_check_data.Add("sdqj1", "80-60");//速度区间1
                    ht_self_check_data.Add("sdqj2", "60-40");//速度区间2
                    ht_self_check_data.Add("jckssj", SelfCheckData["DATA13"].ToString());//检测开始时间
                    ht_self_check_data.Add("sjhxsj1", SelfCheckData["DATA6"].ToString().Split(',')[0]);//实际滑行时间1
                    ht_self_check_data.Add("sjhxsj2", SelfCheckData["DATA6"].ToString().Split(',')[2]);//实际滑行时间2
                    ht_self_check_data.Add("ns1", SelfCheckData["DATA4"].ToString().Split(',')[0]);//内损
                    ht_self_check_data.Add("ns2", SelfCheckData["DATA4"].ToString().Split(',')[2]);//内损
                    ht_self_check_data.Add("myhxsj1", SelfCheckData["DATA7"].ToString().Split(',')[0]);//目阈值滑行时间1
                    ht_self_check_data.Add("myhxsj2", SelfCheckData["DATA7"].ToString().Split(',')[2]);//目阈值滑行时间1
                    ht_self_check_data.Add("wc1", SelfCheckData["DATA8"].ToString().Split(',')[0]);//误差
                    ht_self_check_data.Add("wc2", SelfCheckData["DATA8"].ToString().Split(',')[2]);//误差
                    ht_self_check_data.Add("zsgl1", SelfCheckData["DATA5"].ToString().Split(',')[0]);//最小功率
                    ht_self_check_data.Add("zsgl2", SelfCheckData["DATA5"].ToString().Split(',')[2]);
                    ht_self_check_data.Add("jzgl1", SelfCheckData["DATA5"].ToString().Split(',')[0]);//校准功率
                    ht_self_check_data.Add("jzgl2", SelfCheckData["DATA5"].ToString().Split(',')[2]);
                    ht_self_check_data.Add("jbgl", SelfCheckData["DATA10"].ToString());//基本功率
                    ht_self_check_data.Add("gxdl", SelfCheckData["DATA10"].ToString());//更新动力
                    ht_self_check_data.Add("jcjg1", (SelfCheckData["DATA9"].ToString().Split(',')[0] == "合格" || SelfCheckData["DATA9"].ToString().Split(',')[0] == "Y" || SelfCheckData["DATA9"].ToString().Split(',')[0] == "1") ? 1 : 0);//检测结果
                    ht_self_check_data.Add("jcjg2", (SelfCheckData["DATA9"].ToString().Split(',')[2] == "合格" || SelfCheckData["DATA9"].ToString().Split(',')[2] == "Y" || SelfCheckData["DATA9"].ToString().Split(',')[2] == "1") ? 1 : 0);//检测结果
                }
                else if (SelfCheckData["DATA1"].ToString() == "LUGDOWN100")
                {
                    // LUGDOWN100 writes the same cgjlx and speed intervals as LUGDOWN80 but takes
                    // elements 2 and 4, so every list needs at least five items.
                    ht_self_check_data.Add("cgjlx", 2);//测功机类型
                    ht_self_check_data.Add("sdqj1", "80-60");//速度区间1
                    ht_self_check_data.Add("sdqj2", "60-40");//速度区间2
                    ht_self_check_data.Add("jckssj", SelfCheckData["DATA13"].ToString());//检测开始时间
                    ht_self_check_data.Add("sjhxsj1", SelfCheckData["DATA6"].ToString().Split(',')[2]);//实际滑行时间1
                    ht_self_check_data.Add("sjhxsj2", SelfCheckData["DATA6"].ToString().Split(',')[4]);//实际滑行时间2
                    ht_self_check_data.Add("ns1", SelfCheckData["DATA4"].ToString().Split(',')[2]);//内损
                    ht_self_check_data.Add("ns2", SelfCheckData["DATA4"].ToString().Split(',')[4]);//内损
                    ht_self_check_data.Add("myhxsj1", SelfCheckData["DATA7"].ToString().Split(',')[2]);//目阈值滑行时间1
                    ht_self_check_data.Add("myhxsj2", SelfCheckData["DATA7"].ToString().Split(',')[4]);//目阈值滑行时间1
                    ht_self_check_data.Add("wc1", SelfCheckData["DATA8"].ToString().Split(',')[2]);//误差
                    ht_self_check_data.Add("wc2", SelfCheckData["DATA8"].ToString().Split(',')[4]);//误差
                    ht_self_check_data.Add("zsgl1", SelfCheckData["DATA5"].ToString().Split(',')[2]);//最小功率
                    ht_self_check_data.Add("zsgl2", SelfCheckData["DATA5"].ToString().Split(',')[4]);
                    ht_self_check_data.Add("jzgl1", SelfCheckData["DATA5"].ToString().Split(',')[2]);//校准功率
                    ht_self_check_data.Add("jzgl2", SelfCheckData["DATA5"].ToString().Split(',')[4]);
                    ht_self_check_data.Add("jbgl", SelfCheckData["DATA10"].ToString());//基本功率
                    ht_self_check_data.Add("gxdl", SelfCheckData["DATA10"].ToString());//更新动力
                    ht_self_check_data.Add("jcjg1", (SelfCheckData["DATA9"].ToString().Split(',')[2] == "合格" || SelfCheckData["DATA9"].ToString().Split(',')[2] == "Y" || SelfCheckData["DATA9"].ToString().Split(',')[2] == "1") ? 1 : 0);//检测结果
                    ht_self_check_data.Add("jcjg2", (SelfCheckData["DATA9"].ToString().Split(',')[4] == "合格" || SelfCheckData["DATA9"].ToString().Split(',')[4] == "Y" || SelfCheckData["DATA9"].ToString().Split(',')[4] == "1") ? 1 : 0);//检测结果
                }
            }
            else//新的
            {
                // The newer layout always reports cgjlx 1.
                ht_self_check_data.Add("cgjlx", 1);//测功机类型
                // Speed intervals come from the row itself; for example, DATA9 "50,30" becomes
                // "50-30".
                ht_self_check_data.Add("sdqj1", SelfCheckData["DATA9"].ToString().Replace(",", "-"));//速度区间1
                ht_self_check_data.Add("sdqj2", SelfCheckData["DATA15"].ToString().Replace(",", "-"));//速度区间2
                // KSSJ must parse as a date; it is written back with both date and time.
                ht_self_check_data.Add("jckssj", DateTime.Parse(SelfCheckData["KSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));//检测开始时间
                // double.Parse uses the current culture and throws on empty or non-numeric text.
                // Times are rounded to 3 decimals (12.34567 becomes 12.346), other values to 2.
                // Math.Round rounds midpoints to the even digit.
                ht_self_check_data.Add("sjhxsj1", Math.Round(double.Parse(SelfCheckData["DATA3"].ToString()), 3));//实际滑行时间1
                ht_self_check_data.Add("sjhxsj2", Math.Round(double.Parse(SelfCheckData["DATA5"].ToString()), 3));//实际滑行时间2
                ht_self_check_data.Add("ns1", Math.Round(double.Parse(SelfCheckData["DATA11"].ToString()), 2));//内损
                ht_self_check_data.Add("ns2", Math.Round(double.Parse(SelfCheckData["DATA17"].ToString()), 2));//内损
                ht_self_check_data.Add("myhxsj1", Math.Round(double.Parse(SelfCheckData["DATA2"].ToString()), 3));//目阈值滑行时间1
                ht_self_check_data.Add("myhxsj2", Math.Round(double.Parse(SelfCheckData["DATA4"].ToString()), 3));//目阈值滑行时间1
                ht_self_check_data.Add("wc1", Math.Round(double.Parse(SelfCheckData["DATA10"].ToString()), 2));//误差
                ht_self_check_data.Add("wc2", Math.Round(double.Parse(SelfCheckData["DATA16"].ToString()), 2));//误差
                ht_self_check_data.Add("zsgl1", Math.Round(double.Parse(SelfCheckData["DATA6"].ToString()), 2));//最小功率
                ht_self_check_data.Add("zsgl2", Math.Round(double.Parse(SelfCheckData["DATA7"].ToString()), 2));
                // This reads zsgl1, so it must come after zsgl1 is added. The copy is stored as
                // text, while zsgl1 stays a double.
                ht_self_check_data.Add("jzgl1", ht_self_check_data["zsgl1"].ToString());//校准功率
                ht_self_check_data.Add("jzgl2", ht_self_check_data["zsgl2"].ToString());
                ht_self_check_data.Add("jbgl", Math.Round(double.Parse(SelfCheckData["DATA8"].ToString()), 2));//基本功率
                // Same order rule: jbgl must already be in the table.
                ht_self_check_data.Add("gxdl", ht_self_check_data["jbgl"].ToString());//更新动力
                // The test uses the unrounded DATA10, not wc1. An error of 6.99 gives 1 and 7
                // gives 0, and 6.996 gives 1 even though wc1 shows 7.
                ht_self_check_data.Add("jcjg1", double.Parse(SelfCheckData["DATA10"].ToString()) < 7 ? 1 : 0);//检测结果
                ht_self_check_data.Add("jcjg2", double.Parse(SelfCheckData["DATA16"].ToString()) < 7 ? 1 : 0);//检测结果
                // In this layout the overall result is added last, from the same ZJJG test as the
                // older layout.
                ht_self_check_data.Add("jcjg", (SelfCheckData["ZJJG"].ToString() == "合格" || SelfCheckData["ZJJG"].ToString() == "Y" || SelfCheckData["ZJJG"].ToString() == "1") ? 1 : 0);//监测结果 1通过 0不通过
            }
            #endregion
        }

    }
}

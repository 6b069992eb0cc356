using System;
using System.Collections;
using System.Linq;

namespace RalbeTro
{
    /// <summary>
    /// Builds one flat record of a test's per-second data. Each field is a comma-joined string
    /// whose positions line up across cysx, ydzds, fdjdszs, yw, sjxl and jczt.
    /// </summary>
    public class LZProcess
    {
        private string jylsh;            // 试验流水号     
        private string testtimes;        // 试验次数
        private int cyds;                // 采样点数
        private string cysx;        // 采样顺序
        private string ydzds;        // 运动阻力
        private string fdjdszs;      // 发电机读数值
        private string sjxl;     // 时间序列
        private string jczt;     // 检测状态
        private string yw;       // 本底

        /// <summary>
        /// Hashtable.Add throws on a duplicate key. Each key is added once, when the object is
        /// constructed.
        /// </summary>
        public Hashtable ht_process_data = new Hashtable();

        public LZProcess(System.Data.DataRow process_data)
        {
            #region 变量赋值
            // The row must have all of the columns read below, or the DataRow indexer throws.
            this.jylsh = process_data["JYLSH"].ToString();

            this.testtimes = process_data["JYCS"].ToString();

            this.cyds = 0;

            string mmlb = process_data["MMLB"].ToString();             //秒针类别
            string[] mm_array = mmlb.Split(',');                        //将秒针类别转换为数组，此处按字符,进行分割

            string MMSX = process_data["MMSX"].ToString();             //秒针顺序
            string[] mmsx_array = MMSX.Split(',');                      //将秒针顺序转换为数组，此处按字符,进行分割

            string MMK = process_data["MMK"].ToString();               //秒针读数
            string[] mmk_array = MMK.Split(',');                        //将秒针读数转换为数组，此处按字符,进行分割

            string MMZS = process_data["MMZS"].ToString();             //秒针转数
            string[] mmzs_array = MMZS.Split(',');                      //将秒针转数转换为数组，此处按字符,进行分割

            string MMYW = process_data["MMYW"].ToString();             //秒针本底
            string[] mmyw_array = MMYW.Split(',');                      //将秒针本底转换为数组，此处按字符,进行分割

            string MMTIME = process_data["MMTIME"].ToString();         //秒针时间
            string[] mmtime_array = MMTIME.Split(',');                  //将秒针时间转换为数组，此处按字符,进行分割


            System.Collections.Generic.List<string> Cysxh = new System.Collections.Generic.List<string>();              //对采样顺序号分类用list存储
            System.Collections.Generic.List<string> MMK_list = new System.Collections.Generic.List<string>();              //对读数分类用list存储
            System.Collections.Generic.List<string> MMZS_list = new System.Collections.Generic.List<string>();             //对转数分类用list存储
            System.Collections.Generic.List<string> MMYW_list = new System.Collections.Generic.List<string>();             //对本底分类用list存储
            System.Collections.Generic.List<string> MMTIME_list = new System.Collections.Generic.List<string>();            //对时间分类用list存储
            System.Collections.Generic.List<string> Jczt = new System.Collections.Generic.List<string>();                  //对转态进行分类用list存储

            System.Collections.Generic.List<string> Cysxh2 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMK_list2 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMZS_list2 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMYW_list2 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMTIME_list2 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> Jczt2 = new System.Collections.Generic.List<string>();

            System.Collections.Generic.List<string> Cysxh3 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMK_list3 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMZS_list3 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMYW_list3 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMTIME_list3 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> Jczt3 = new System.Collections.Generic.List<string>();

            System.Collections.Generic.List<string> Cysxh4 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMK_list4 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMZS_list4 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMYW_list4 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMTIME_list4 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> Jczt4 = new System.Collections.Generic.List<string>();

            System.Collections.Generic.List<string> Cysxh5 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMK_list5 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMZS_list5 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMYW_list5 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMTIME_list5 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> Jczt5 = new System.Collections.Generic.List<string>();

            System.Collections.Generic.List<string> Cysxh6 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMK_list6 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMZS_list6 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMYW_list6 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> MMTIME_list6 = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> Jczt6 = new System.Collections.Generic.List<string>();
            #endregion
            int i = 0, j = 0, k = 0, a = 0, b = 0, c = 0;

            // Every other split array is read at index m. So MMK, MMZS, MMYW and MMTIME must each
            // have at least as many comma-separated items as MMLB, or an IndexOutOfRangeException
            // is thrown. Values other than "1" to "6" are skipped and do not count toward cyds.
            for (int m = 0; m < mm_array.Count(); m++)
            {
                if (mm_array[m] == "1")
                {
                    i++;
                    Cysxh.Add(i.ToString());
                    MMK_list.Add(mmk_array[m]);
                    MMZS_list.Add(mmzs_array[m]);
                    MMYW_list.Add(mmyw_array[m]);
                    MMTIME_list.Add(mmtime_array[m]);
                    Jczt.Add("1");

                }
                else if (mm_array[m] == "2")
                {
                    j++;
                    Cysxh2.Add(j.ToString());
                    MMK_list2.Add(mmk_array[m]);
                    MMZS_list2.Add(mmzs_array[m]);
                    MMYW_list2.Add(mmyw_array[m]);
                    MMTIME_list2.Add(mmtime_array[m]);
                    Jczt2.Add("2");
                }
                else if (mm_array[m] == "3")
                {
                    k++;
                    Cysxh3.Add(k.ToString());
                    MMK_list3.Add(mmk_array[m]);
                    MMZS_list3.Add(mmzs_array[m]);
                    MMYW_list3.Add(mmyw_array[m]);
                    MMTIME_list3.Add(mmtime_array[m]);
                    Jczt3.Add("3");
                }
                else if (mm_array[m] == "4")
                {
                    a++;
                    Cysxh4.Add(a.ToString());
                    MMK_list4.Add(mmk_array[m]);
                    MMZS_list4.Add(mmzs_array[m]);
                    MMYW_list4.Add(mmyw_array[m]);
                    MMTIME_list4.Add(mmtime_array[m]);
                    Jczt4.Add("4");
                }
                else if (mm_array[m] == "5")
                {
                    b++;
                    Cysxh5.Add(b.ToString());
                    MMK_list5.Add(mmk_array[m]);
                    MMZS_list5.Add(mmzs_array[m]);
                    MMYW_list5.Add(mmyw_array[m]);
                    MMTIME_list5.Add(mmtime_array[m]);
                    Jczt5.Add("5");
                }
                else if (mm_array[m] == "6")
                {
                    c++;
                    Cysxh6.Add(c.ToString());
                    MMK_list6.Add(mmk_array[m]);
                    MMZS_list6.Add(mmzs_array[m]);
                    MMYW_list6.Add(mmyw_array[m]);
                    MMTIME_list6.Add(mmtime_array[m]);
                    Jczt6.Add("6");
                }
            }
            // The output is grouped by category (all 1s, then all 2s, up to 6), not in the
            // original record order, and sample numbers restart at 1 in each category. For
            // example, MMLB "1,2,1" gives cysx "1,2,1" and jczt "1,1,2".
            for (int n = 0; n < i; n++)
            {
                cysx = cysx + Cysxh[n] + ",";
                ydzds = ydzds + MMK_list[n] + ",";
                fdjdszs = fdjdszs + MMZS_list[n] + ",";
                yw = yw + MMYW_list[n] + ",";
                // DateTime.Parse uses the current culture and throws on a blank or unreadable
                // time. Every kept sample must carry a valid time.
                sjxl = sjxl + DateTime.Parse(MMTIME_list[n]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt = jczt + Jczt[n] + ",";
            }
            for (int m = 0; m < j; m++)
            {
                cysx = cysx + Cysxh2[m] + ",";
                ydzds = ydzds + MMK_list2[m] + ",";
                fdjdszs = fdjdszs + MMZS_list2[m] + ",";
                yw = yw + MMYW_list2[m] + ",";
                sjxl = sjxl + DateTime.Parse(MMTIME_list2[m]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt = jczt + Jczt2[m] + ",";
            }
            for (int s = 0; s < k; s++)
            {
                cysx = cysx + Cysxh3[s] + ",";
                ydzds = ydzds + MMK_list3[s] + ",";
                fdjdszs = fdjdszs + MMZS_list3[s] + ",";
                yw = yw + MMYW_list3[s] + ",";
                sjxl = sjxl + DateTime.Parse(MMTIME_list3[s]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt = jczt + Jczt3[s] + ",";
            }
            for (int e = 0; e < a; e++)
            {
                cysx = cysx + Cysxh4[e] + ",";
                ydzds = ydzds + MMK_list4[e] + ",";
                fdjdszs = fdjdszs + MMZS_list4[e] + ",";
                yw = yw + MMYW_list4[e] + ",";
                sjxl = sjxl + DateTime.Parse(MMTIME_list4[e]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt = jczt + Jczt4[e] + ",";
            }
            for (int p = 0; p < b; p++)
            {
                cysx = cysx + Cysxh5[p] + ",";
                ydzds = ydzds + MMK_list5[p] + ",";
                fdjdszs = fdjdszs + MMZS_list5[p] + ",";
                yw = yw + MMYW_list5[p] + ",";
                sjxl = sjxl + DateTime.Parse(MMTIME_list5[p]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt = jczt + Jczt5[p] + ",";
            }
            for (int q = 0; q < c; q++)
            {
                cysx = cysx + Cysxh6[q] + ",";
                ydzds = ydzds + MMK_list6[q] + ",";
                fdjdszs = fdjdszs + MMZS_list6[q] + ",";
                yw = yw + MMYW_list6[q] + ",";
                sjxl = sjxl + DateTime.Parse(MMTIME_list6[q]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt = jczt + Jczt6[q] + ",";
            }
            // If no record has a category from 1 to 6, these fields are still null here and
            // Remove throws a NullReferenceException. At least one sample in categories 1 to 6 is
            // required.
            cysx = cysx.Remove(cysx.Length - 1);
            ydzds = ydzds.Remove(ydzds.Length - 1);
            fdjdszs = fdjdszs.Remove(fdjdszs.Length - 1);
            yw = yw.Remove(yw.Length - 1);
            sjxl = sjxl.Remove(sjxl.Length - 1);
            jczt = jczt.Remove(jczt.Length - 1);
            // This is the count of kept samples only, so it can be smaller than the length of
            // MMLB.
            this.cyds = i + j + k + a + b + c;

            ht_process_data.Add("jylsh", jylsh);
            ht_process_data.Add("testtimes", testtimes);
            ht_process_data.Add("cyds", cyds);
            ht_process_data.Add("cysx", cysx);
            ht_process_data.Add("ydzds", ydzds);
            ht_process_data.Add("fdjdszs", fdjdszs);
            ht_process_data.Add("yw", yw);
            ht_process_data.Add("sjxl", sjxl);
            ht_process_data.Add("jczt", jczt);

        }

    }
    /// <summary>
    /// Maps one coast-down self-check row into upload keys. Self-check type is "01", and the row
    /// layout depends on whether DATA21 is filled.
    /// </summary>
    public class JZHXselfcheck
    {
        public Hashtable ht_self_check_data;
        public JZHXselfcheck(System.Data.DataRow SelfCheckData)
        {
            ht_self_check_data = new Hashtable();
            #region
            ht_self_check_data.Add("tsno", SelfCheckData["JCZBH"].ToString());//试验室编号只传2位数
            ht_self_check_data.Add("testlineno", SelfCheckData["JCGWH"].ToString());//工位号高低班最好分开
            ht_self_check_data.Add("zjlx", "01");//自检类型
            // Only the date part is kept. A blank or unreadable ZJSJ throws.
            ht_self_check_data.Add("jcrq", DateTime.Parse(SelfCheckData["ZJSJ"].ToString()).ToString("yyyy-MM-dd"));//检测日期 2016-04-26

            ht_self_check_data.Add("jcry", SelfCheckData["CZY"].ToString());//监测人员

            // A DataRow indexer returns DBNull rather than null for an existing column, and
            // DBNull.ToString() is empty. So an empty DATA21 is what selects the older layout.
            if (SelfCheckData["DATA21"] == null || SelfCheckData["DATA21"].ToString() == "")//老的
            {
                // The comparison is case-sensitive and exact. Only "合格", "Y" or "1" count as
                // passed; "y", " Y" or an empty value give 0.
                ht_self_check_data.Add("jcjg", (SelfCheckData["ZJJG"].ToString() == "合格" || SelfCheckData["ZJJG"].ToString() == "Y" || SelfCheckData["ZJJG"].ToString() == "1") ? 1 : 0);//监测结果 1通过 0不通过
                // If DATA1 is none of GAS, LUGDOWN80 or LUGDOWN100, the older layout adds only the
                // common keys and jcjg. No coast-down values are sent.
                if (SelfCheckData["DATA1"].ToString() == "GAS")
                {
                    ht_self_check_data.Add("cgjlx", 1);//测功机类型
                    ht_self_check_data.Add("sdqj1", "50-30");//速度区间1
                    ht_self_check_data.Add("sdqj2", "35-15");//速度区间2
                    ht_self_check_data.Add("jckssj", SelfCheckData["DATA13"].ToString());//检测开始时间
                    // In the GAS layout, items 0 and 1 of each comma list are used. Each list
                    // needs at least 2 items, or indexing throws.
                    ht_self_check_data.Add("sjhxsj1", SelfCheckData["DATA6"].ToString().Split(',')[0]);//实际滑行时间1
                    ht_self_check_data.Add("sjhxsj2", SelfCheckData["DATA6"].ToString().Split(',')[1]);//实际滑行时间2
                    ht_self_check_data.Add("ns1", SelfCheckData["DATA4"].ToString().Split(',')[0]);//内损
                    ht_self_check_data.Add("ns2", SelfCheckData["DATA4"].ToString().Split(',')[1]);//内损
                    ht_self_check_data.Add("myhxsj1", SelfCheckData["DATA7"].ToString().Split(',')[0]);//目阈值滑行时间1
                    ht_self_check_data.Add("myhxsj2", SelfCheckData["DATA7"].ToString().Split(',')[1]);//目阈值滑行时间1
                    ht_self_check_data.Add("wc1", SelfCheckData["DATA8"].ToString().Split(',')[0]);//误差
                    ht_self_check_data.Add("wc2", SelfCheckData["DATA8"].ToString().Split(',')[1]);//误差
                    // Both zsgl and jzgl take the same item of DATA5, so the two keys always carry
                    // equal values in this layout.
                    ht_self_check_data.Add("zsgl1", SelfCheckData["DATA5"].ToString().Split(',')[0]);//最小功率
                    ht_self_check_data.Add("zsgl2", SelfCheckData["DATA5"].ToString().Split(',')[1]);
                    ht_self_check_data.Add("jzgl1", SelfCheckData["DATA5"].ToString().Split(',')[0]);//校准功率
                    ht_self_check_data.Add("jzgl2", SelfCheckData["DATA5"].ToString().Split(',')[1]);
                    // jbgl and gxdl both take DATA10 as is.
                    ht_self_check_data.Add("jbgl", SelfCheckData["DATA10"].ToString());//基本功率
                    ht_self_check_data.Add("gxdl", SelfCheckData["DATA10"].ToString());//更新动力
                    ht_self_check_data.Add("jcjg1", (SelfCheckData["DATA9"].ToString().Split(',')[0] == "合格" || SelfCheckData["DATA9"].ToString().Split(',')[0] == "Y" || SelfCheckData["DATA9"].ToString().Split(',')[0] == "1") ? 1 : 0);//检测结果
                    ht_self_check_data.Add("jcjg2", (SelfCheckData["DATA9"].ToString().Split(',')[1] == "合格" || SelfCheckData["DATA9"].ToString().Split(',')[1] == "Y" || SelfCheckData["DATA9"].ToString().Split(',')[1] == "1") ? 1 : 0);//检测结果
                }
                else if (SelfCheckData["DATA1"].ToString() == "LUGDOWN80")
                {
                    ht_self_check_data.Add("cgjlx", 2);//测功机类型
                    ht_self_check_data.Add("sdqj1", "80-60");//速度区间1
                    ht_self_check_data.Add("sdqj2", "60-40");//速度区间2
                    ht_self_check_data.Add("jckssj", SelfCheckData["DATA13"].ToString());//检测开始时间
                    // In the LUGDOWN80 layout, items 0 and 2 are used, so each list needs at least
                    // 3 items. Item 1 is skipped.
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
                    ht_self_check_data.Add("cgjlx", 2);//测功机类型
                    ht_self_check_data.Add("sdqj1", "80-60");//速度区间1
                    ht_self_check_data.Add("sdqj2", "60-40");//速度区间2
                    ht_self_check_data.Add("jckssj", SelfCheckData["DATA13"].ToString());//检测开始时间
                    // In the LUGDOWN100 layout, items 2 and 4 are used, so each list needs at
                    // least 5 items. The speed ranges sent are the same as for LUGDOWN80.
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
                // In the newer layout, numeric keys hold rounded doubles, while the older layout
                // stores raw strings for the same keys. Consumers must accept either type. Any
                // field that fails to parse throws.
                ht_self_check_data.Add("cgjlx", 1);//测功机类型
                // A stored pair such as "50,30" is sent as "50-30".
                ht_self_check_data.Add("sdqj1", SelfCheckData["DATA9"].ToString().Replace(",", "-"));//速度区间1
                ht_self_check_data.Add("sdqj2", SelfCheckData["DATA15"].ToString().Replace(",", "-"));//速度区间2
                ht_self_check_data.Add("jckssj", DateTime.Parse(SelfCheckData["KSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));//检测开始时间
                // Math.Round to 3 places, e.g. 12.34567 becomes 12.346. Timing values keep 3
                // decimals; the others keep 2.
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
                // This stores the string form of the rounded zsgl1, so jzgl1 is a string while
                // zsgl1 is a double.
                ht_self_check_data.Add("jzgl1", ht_self_check_data["zsgl1"].ToString());//校准功率
                ht_self_check_data.Add("jzgl2", ht_self_check_data["zsgl2"].ToString());
                ht_self_check_data.Add("jbgl", Math.Round(double.Parse(SelfCheckData["DATA8"].ToString()), 2));//基本功率
                ht_self_check_data.Add("gxdl", ht_self_check_data["jbgl"].ToString());//更新动力
                // The pass test uses the unrounded error: 6.99 passes and 7 fails. Any negative
                // value also passes.
                ht_self_check_data.Add("jcjg1", double.Parse(SelfCheckData["DATA10"].ToString()) < 7 ? 1 : 0);//检测结果
                ht_self_check_data.Add("jcjg2", double.Parse(SelfCheckData["DATA16"].ToString()) < 7 ? 1 : 0);//检测结果
                // Unlike the older layout, jcjg is added last here. This changes only insertion,
                // not lookup.
                ht_self_check_data.Add("jcjg", (SelfCheckData["ZJJG"].ToString() == "合格" || SelfCheckData["ZJJG"].ToString() == "Y" || SelfCheckData["ZJJG"].ToString() == "1") ? 1 : 0);//监测结果 1通过 0不通过
            }
            #endregion
        }

    }
    /// <summary>
    /// Maps a parasitic-loss self-check row. Self-check type is "02", and the field positions are
    /// fixed.
    /// </summary>
    public class FJGLSSselfcheck
    {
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
            // The value is case-sensitive: only exactly "3cy" gives type "2". cgjlx is a string
            // here but an int in the coast-down check.
            if (SelfCheckData["ZJLX"].ToString() == "3cy")
                ht_self_check_data.Add("cgjlx", "2");//测功机类型
            else
                ht_self_check_data.Add("cgjlx", "1");//测功机类型
            // The speed ranges are passed through unchanged, with no comma-to-dash rewrite.
            ht_self_check_data.Add("sdqj1", SelfCheckData["DATA1"].ToString());//速度区间1
            ht_self_check_data.Add("sdqj2", SelfCheckData["DATA35"].ToString());//速度区间2
            ht_self_check_data.Add("jckssj", DateTime.Parse(SelfCheckData["KSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));//检测开始时间
            // The end time must parse as well as the start time, or the constructor throws.
            ht_self_check_data.Add("jcjssj", DateTime.Parse(SelfCheckData["JSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));//检测结束时间
            ht_self_check_data.Add("sjhxsj1", Math.Round(double.Parse(SelfCheckData["DATA5"].ToString()), 3));//实际滑行时间1
            ht_self_check_data.Add("sjhxsj2", Math.Round(double.Parse(SelfCheckData["DATA10"].ToString()), 3));//实际滑行时间2
            ht_self_check_data.Add("ns1", Math.Round(double.Parse(SelfCheckData["DATA6"].ToString()), 2));//内损
            ht_self_check_data.Add("ns2", Math.Round(double.Parse(SelfCheckData["DATA11"].ToString()), 2));//内损
            ht_self_check_data.Add("jbgl", Math.Round(double.Parse(SelfCheckData["DATA34"].ToString()), 2));//基本功率
            ht_self_check_data.Add("jcjg", (SelfCheckData["ZJJG"].ToString() == "合格" || SelfCheckData["ZJJG"].ToString() == "Y" || SelfCheckData["ZJJG"].ToString() == "1") ? 1 : 0);//监测结果 1通过 0不通过
            #endregion
        }

    }
    /// <summary>
    /// Maps a gas analyser self-check row. Self-check type is "03"; the gas values are sent as text
    /// and the readings as rounded numbers.
    /// </summary>
    public class FXYselfcheck
    {
        public Hashtable ht_self_check_data;
        public FXYselfcheck(System.Data.DataRow SelfCheckData)
        {
            ht_self_check_data = new Hashtable();
            #region
            ht_self_check_data.Add("tsno", SelfCheckData["JCZBH"].ToString());//试验室编号只传2位数
            ht_self_check_data.Add("testlineno", SelfCheckData["JCGWH"].ToString());//工位号高低班最好分开
            ht_self_check_data.Add("zjlx", "03");//自检类型
            ht_self_check_data.Add("jcrq", DateTime.Parse(SelfCheckData["ZJSJ"].ToString()).ToString("yyyy-MM-dd"));//检测日期 2016-04-26
            ht_self_check_data.Add("jcry", SelfCheckData["CZY"].ToString());//监测人员
            // These four items are always sent as passed ("1"), whatever the row holds.
            ht_self_check_data.Add("txjc", "1");//通讯检查
            ht_self_check_data.Add("yqyr", "1");//仪器预热
            ht_self_check_data.Add("yqtl", "1");//仪器调零
            ht_self_check_data.Add("lcjc", "1");//量程检查
            // Passed through as stored, with no check against the allowed types.
            ht_self_check_data.Add("jclx", SelfCheckData["DATA1"].ToString());//检查类型 1双怠速 2 3怠速
            ht_self_check_data.Add("jckssj", DateTime.Parse(SelfCheckData["KSSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));//检测开始时间
            ht_self_check_data.Add("c3h8nd", SelfCheckData["DATA2"].ToString());//c3h8浓度
            ht_self_check_data.Add("cond", SelfCheckData["DATA20"].ToString());//co浓度
            ht_self_check_data.Add("co2nd", SelfCheckData["DATA27"].ToString());//co2浓度
            ht_self_check_data.Add("nond", SelfCheckData["DATA13"].ToString());//no浓度
            // A blank or whitespace-only value is sent as "0". Any other value is sent untrimmed.
            ht_self_check_data.Add("o2nd", SelfCheckData["DATA34"].ToString().Trim() == "" ? "0" : SelfCheckData["DATA34"].ToString());//o2浓度
            // Rounded to 2 places, e.g. 123.456 becomes 123.46. A blank value throws.
            ht_self_check_data.Add("hcjcz", Math.Round(double.Parse(SelfCheckData["DATA7"].ToString()), 2));//hc检测值
            ht_self_check_data.Add("cojcz", Math.Round(double.Parse(SelfCheckData["DATA21"].ToString()), 2));//co检测值
            ht_self_check_data.Add("co2jcz", Math.Round(double.Parse(SelfCheckData["DATA28"].ToString()), 2));//co2检测值
            ht_self_check_data.Add("nojcz", Math.Round(double.Parse(SelfCheckData["DATA14"].ToString()), 2));//no检测值
            double tp1 = 0;
            // An unreadable O2 reading becomes the int 0 instead of throwing. The other readings
            // above use double.Parse and throw on bad input.
            if (double.TryParse(SelfCheckData["DATA35"].ToString(), out tp1))
                ht_self_check_data.Add("o2jcz", Math.Round(tp1, 2));//o2检测值
            else
                ht_self_check_data.Add("o2jcz", 0);//o2检测值
            ht_self_check_data.Add("pef", SelfCheckData["DATA3"].ToString());//PEF值
            ht_self_check_data.Add("jcjg", (SelfCheckData["ZJJG"].ToString() == "合格" || SelfCheckData["ZJJG"].ToString() == "Y" || SelfCheckData["ZJJG"].ToString() == "1") ? 1 : 0);//监测结果 1通过 0不通过
            #endregion
        }

    }
    /// <summary>
    /// Maps a leak-check row. Self-check type is "04", and only the common keys and the overall
    /// result are sent.
    /// </summary>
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
            ht_self_check_data.Add("jcjg", (SelfCheckData["ZJJG"].ToString() == "合格" || SelfCheckData["ZJJG"].ToString() == "Y" || SelfCheckData["ZJJG"].ToString() == "1") ? 1 : 0);//监测结果 1通过 0不通过
            #endregion
        }

    }
}

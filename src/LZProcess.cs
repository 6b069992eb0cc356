/*
 * Turns one process-data row into a Hashtable of comma-joined sample strings. MMLB holds a
 * category for each sample, and MMK, MMZS, MMYW and MMTIME hold that sample's values at the same
 * positions. The constructor sorts each position into one of six category buckets and gives it a
 * sequence number that restarts in each category. It then joins the buckets in category order 1 to
 * 6, reformats the times, trims the trailing commas and stores the sample count. Samples whose
 * category is not "1" to "6" are left out.
 */
using System;
using System.Collections;
using System.Linq;

namespace RalbeTro
{
    public class LZProcess
    {
        /// <summary>
        /// These strings start as null; C# treats null as empty in concatenation, so the first
        /// append works without setting them.
        /// </summary>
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
        /// Filled once at the end of the constructor with nine keys.
        /// </summary>
        public Hashtable ht_process_data = new Hashtable();

        public LZProcess(System.Data.DataRow process_data)
        {
            #region 变量赋值
            // Run number and run count are copied as text without checks.
            this.jylsh = process_data["JYLSH"].ToString();

            this.testtimes = process_data["JYCS"].ToString();

            this.cyds = 0;

            string mmlb = process_data["MMLB"].ToString();             //秒针类别
            string[] mm_array = mmlb.Split(',');                        //将秒针类别转换为数组，此处按字符,进行分割

            string MMSX = process_data["MMSX"].ToString();             //秒针顺序
            string[] mmsx_array = MMSX.Split(',');                      //将秒针顺序转换为数组，此处按字符,进行分割

            string MMK = process_data["MMK"].ToString();               //秒针读数
            // The MMK, MMZS, MMYW and MMTIME arrays are read at MMLB's positions, so each needs at
            // least as many items as MMLB, or IndexOutOfRangeException is thrown.
            string[] mmk_array = MMK.Split(',');                        //将秒针读数转换为数组，此处按字符,进行分割

            string MMZS = process_data["MMZS"].ToString();             //秒针转数
            string[] mmzs_array = MMZS.Split(',');                      //将秒针转数转换为数组，此处按字符,进行分割

            string MMYW = process_data["MMYW"].ToString();             //秒针本底
            string[] mmyw_array = MMYW.Split(',');                      //将秒针本底转换为数组，此处按字符,进行分割

            string MMTIME = process_data["MMTIME"].ToString();         //秒针时间
            string[] mmtime_array = MMTIME.Split(',');                  //将秒针时间转换为数组，此处按字符,进行分割


            // Six groups of six lists, one group per category; index n in every list of a group
            // refers to the same sample.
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
            // i, j, k, a, b and c count categories 1 to 6 in turn, and each also supplies the next
            // sequence number in its category.
            int i = 0, j = 0, k = 0, a = 0, b = 0, c = 0;

            for (int m = 0; m < mm_array.Count(); m++)
            {
                // Categories are compared as exact strings, so " 1", "01" or "7" match nothing and
                // that sample is neither kept nor counted.
                if (mm_array[m] == "1")
                {
                    i++;
                    Cysxh.Add(i.ToString());
                    MMK_list.Add(mmk_array[m]);
                    MMZS_list.Add(mmzs_array[m]);
                    MMYW_list.Add(mmyw_array[m]);
                    MMTIME_list.Add(mmtime_array[m]);
                    // The state list stores the sample's own category, so jczt shows which bucket
                    // each joined value came from.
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
            // Output follows category order, not the original order. For example, MMLB "2,1,1"
            // with MMK "a,b,c" yields ydzds "b,c,a", cysx "1,2,1" and jczt "1,1,2".
            for (int n = 0; n < i; n++)
            {
                cysx = cysx + Cysxh[n] + ",";
                ydzds = ydzds + MMK_list[n] + ",";
                fdjdszs = fdjdszs + MMZS_list[n] + ",";
                yw = yw + MMYW_list[n] + ",";
                // Only the times are parsed and reformatted; an unreadable time throws, while the
                // other values pass through as text.
                sjxl = sjxl + DateTime.Parse(MMTIME_list[n]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt = jczt + Jczt[n] + ",";
            }
            // Categories 2 to 6 are appended the same way, each after the previous one.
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
            // Each joined string ends with one comma, which is removed here.
            ydzds = ydzds.Remove(ydzds.Length - 1);
            fdjdszs = fdjdszs.Remove(fdjdszs.Length - 1);
            yw = yw.Remove(yw.Length - 1);
            sjxl = sjxl.Remove(sjxl.Length - 1);
            jczt = jczt.Remove(jczt.Length - 1);
            // Counts only the samples that were kept, so it can be smaller than the number of MMLB
            // entries.
            this.cyds = i + j + k + a + b + c;

            // cyds is stored as an int; the other eight values are strings.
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
}

/*
 * Holds three row-to-Hashtable mappers for calibration data. SpeedBD and NLBD each fill a header
 * table with device, time, person and result fields. They also fill a content table of numbered
 * point groups taken from fixed DATA columns. GLZJ builds a single table with type code "21" and
 * derives its pass flag from the relative error between two DATA columns rather than from a result
 * column.
 */
using System;
using System.Collections;
using System.Data;
namespace RalbeTro
{
    public class SpeedBD
    {

        /// <summary>
        /// Header layout is shared with NLBD; bdlx tells them apart as "01" here and "02" there.
        /// </summary>
        public Hashtable ht_bd_base_inf;
        /// <summary>
        /// Holds three point groups with suffixes 1 to 3, read from DATA columns spaced seven
        /// apart: 2–5, 9–12 and 16–19.
        /// </summary>
        public Hashtable ht_bd_bdnr;

        public SpeedBD(DataRow BDData)
        {
            ht_bd_base_inf = new Hashtable();
            ht_bd_bdnr = new Hashtable();
            ht_bd_base_inf.Add("sbbh",BDData["SBBH"].ToString());
            ht_bd_base_inf.Add("bdsj",DateTime.Parse(BDData["BDSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
            ht_bd_base_inf.Add("bdr", BDData["BDR"].ToString());
            // czr is filled from the same BDR column as bdr.
            ht_bd_base_inf.Add("czr", BDData["BDR"].ToString());
            ht_bd_base_inf.Add("bdlx","01");
            // Pass rule as in the self-check classes: only an exact 合格, Y or 1 gives 1, anything
            // else 0.
            ht_bd_base_inf.Add("bdjg", (BDData["BDJG"].ToString() == "合格" || BDData["BDJG"].ToString() == "Y" || BDData["BDJG"].ToString() == "1") ? 1 : 0);
            ht_bd_base_inf.Add("tsno", BDData["JCZBH"].ToString());
            ht_bd_base_inf.Add("testlineno", BDData["JCGWH"].ToString());

            ht_bd_bdnr.Add("csxs",1);
            ht_bd_bdnr.Add("sdz1",BDData["DATA2"].ToString());
            // Values here are rounded to one decimal, not two; e.g. 39.96 becomes 40.0.
            ht_bd_bdnr.Add("scz1",Math.Round( double.Parse(BDData["DATA3"].ToString()),1));
            ht_bd_bdnr.Add("jdwcz1",Math.Round(double.Parse(BDData["DATA4"].ToString()),1));
            ht_bd_bdnr.Add("xdwcz1",Math.Round(double.Parse(BDData["DATA5"].ToString()),1));

            ht_bd_bdnr.Add("sdz2", BDData["DATA9"].ToString());
            ht_bd_bdnr.Add("scz2", Math.Round(double.Parse(BDData["DATA10"].ToString()), 1));
            ht_bd_bdnr.Add("jdwcz2", Math.Round(double.Parse(BDData["DATA11"].ToString()), 1));
            ht_bd_bdnr.Add("xdwcz2", Math.Round(double.Parse(BDData["DATA12"].ToString()), 1));

            ht_bd_bdnr.Add("sdz3", BDData["DATA16"].ToString());
            ht_bd_bdnr.Add("scz3", Math.Round(double.Parse(BDData["DATA17"].ToString()), 1));
            ht_bd_bdnr.Add("jdwcz3", Math.Round(double.Parse(BDData["DATA18"].ToString()), 1));
            ht_bd_bdnr.Add("xdwcz3", Math.Round(double.Parse(BDData["DATA19"].ToString()), 1));
        }
     }

    /// <summary>
    /// Uses the same header layout as SpeedBD with bdlx "02", but has five point groups whose
    /// columns start at DATA2, 9, 16, 23 and 30.
    /// </summary>
    public class NLBD
    {

        public Hashtable ht_bd_base_inf;
        public Hashtable ht_bd_bdnr;

        public NLBD(DataRow BDData)
        {
            ht_bd_base_inf = new Hashtable();
            ht_bd_bdnr = new Hashtable();
            ht_bd_base_inf.Add("sbbh", BDData["SBBH"].ToString());
            ht_bd_base_inf.Add("bdsj", DateTime.Parse(BDData["BDSJ"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
            ht_bd_base_inf.Add("bdr", BDData["BDR"].ToString());
            ht_bd_base_inf.Add("czr", BDData["BDR"].ToString());
            ht_bd_base_inf.Add("bdlx", "02");
            ht_bd_base_inf.Add("bdjg", (BDData["BDJG"].ToString() == "合格" || BDData["BDJG"].ToString() == "Y" || BDData["BDJG"].ToString() == "1") ? 1 : 0);
            ht_bd_base_inf.Add("tsno", BDData["JCZBH"].ToString());
            ht_bd_base_inf.Add("testlineno", BDData["JCGWH"].ToString());

            ht_bd_bdnr.Add("nlxs", 1);
            ht_bd_bdnr.Add("nlsdz1", BDData["DATA2"].ToString());
            // Measured values stay as text and only the error columns are parsed and rounded; the
            // column at offset 2 in each group (DATA4, DATA11, ...) is not read.
            ht_bd_bdnr.Add("nlscz1", BDData["DATA3"].ToString() );
            ht_bd_bdnr.Add("nlwcz1",Math.Round( double.Parse(BDData["DATA5"].ToString()), 1));

            ht_bd_bdnr.Add("nlsdz2", BDData["DATA9"].ToString());
            ht_bd_bdnr.Add("nlscz2",BDData["DATA10"].ToString());
            ht_bd_bdnr.Add("nlwcz2", Math.Round(double.Parse(BDData["DATA12"].ToString()), 1));

            ht_bd_bdnr.Add("nlsdz3", BDData["DATA16"].ToString());
            ht_bd_bdnr.Add("nlscz3",BDData["DATA17"].ToString());
            ht_bd_bdnr.Add("nlwcz3", Math.Round(double.Parse(BDData["DATA19"].ToString()), 1));

            ht_bd_bdnr.Add("nlsdz4", BDData["DATA23"].ToString());
            ht_bd_bdnr.Add("nlscz4",BDData["DATA24"].ToString());
            ht_bd_bdnr.Add("nlwcz4", Math.Round(double.Parse(BDData["DATA26"].ToString()), 1));

            ht_bd_bdnr.Add("nlsdz5", BDData["DATA30"].ToString());
            ht_bd_bdnr.Add("nlscz5",BDData["DATA31"].ToString());
            ht_bd_bdnr.Add("nlwcz5", Math.Round(double.Parse(BDData["DATA33"].ToString()), 1));
        }
    }
   /// <summary>
   /// Unlike the other self-check classes, this reads BDSJ and BDR for date and person, and stores
   /// KSSJ and JSSJ as raw text without parsing or formatting.
   /// </summary>
   public  class GLZJ
            {
                public Hashtable ht_self_check_data;

                public GLZJ(DataRow BDData)
                {
                    ht_self_check_data = new Hashtable();
                    ht_self_check_data.Add("tsno", BDData["JCZBH"].ToString());
                    ht_self_check_data.Add("testlineno", BDData["JCGWH"].ToString());
                    ht_self_check_data.Add("zjlx", "21");
                    ht_self_check_data.Add("jcrq", DateTime.Parse(BDData["BDSJ"].ToString()).ToString("yyyy-MM-dd"));
                    ht_self_check_data.Add("jcry", BDData["BDR"].ToString());
                    ht_self_check_data.Add("jckssj", BDData["KSSJ"].ToString());
                    ht_self_check_data.Add("jcjssj", BDData["JSSJ"].ToString());
                    ht_self_check_data.Add("hxsj1", BDData["DATA6"].ToString());
                    ht_self_check_data.Add("hxsj2", BDData["DATA10"].ToString());
                    ht_self_check_data.Add("jznl1", BDData["DATA18"].ToString());
                    ht_self_check_data.Add("jznl2", BDData["DATA19"].ToString());
                    ht_self_check_data.Add("mpgl", BDData["DATA24"].ToString());
                    ht_self_check_data.Add("scgl", BDData["DATA25"].ToString());

                    // TryParse leaves 0 on failure, so a blank or non-numeric value goes to the
                    // else branch, as a true zero does; this keeps the division below from
                    // dividing by zero.
                    double mpgl = 0; double scgl = 0;
                    double.TryParse(BDData["DATA24"].ToString(), out mpgl);
                    double.TryParse(BDData["DATA25"].ToString(), out scgl);
                    if (mpgl != 0 && scgl != 0)
                    {
                        // Above 1000 selects type 2, otherwise type 1; exactly 1000 gives 1.
                        if (mpgl > 1000)
                        {
                            ht_self_check_data.Add("cgjlx", 2);
                        }
                        else
                        {
                            ht_self_check_data.Add("cgjlx", 1);
                        }
                        // Relative error in percent, e.g. rated 1000 and measured 1015 give 1.5;
                        // an error beyond 2 either way fails.
                        scgl = Math.Round((scgl - mpgl) * 100 / mpgl, 2);
                        // The percentage overwrites scgl and is stored as a string; jcjg in this
                        // class is the string "0" or "1", not an int.
                        ht_self_check_data.Add("cdwc", scgl.ToString());
                        // An error of exactly 2 or -2 still passes; only a magnitude above 2
                        // fails.
                        if (Math.Abs(scgl) > 2)
                        {
                            ht_self_check_data.Add("jcjg", "0");
                        }
                        else
                        {
                            ht_self_check_data.Add("jcjg", "1");
                        }
                    }
                    else
                    {
                        // If either value is missing or zero, the result is type 1, an empty error
                        // and a fail.
                        ht_self_check_data.Add("cgjlx", 1);
                        ht_self_check_data.Add("cdwc", "");
                        ht_self_check_data.Add("jcjg", "0");
                    }
                }

            }
}

/*
 * Turns one database row of comma-separated per-sample readings into comma-joined series strings
 * and a few summary values, all inside the constructor. The MMLB column drives a single pass: each
 * entry, together with MMZT for categories 1 and 2, decides whether that sample is kept, which
 * state code it gets and which counter numbers it. Kept samples are copied into parallel lists,
 * some with correction products added, then joined into one string per series. The results go into
 * two public Hashtables, a main one and an OBD one, next to two averaged speeds in cs5025 and
 * cs2540.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RalbeTro
{
    /// <summary>
    /// Nothing is recomputed after construction, so the tables and averages reflect the row as it
    /// was when the object was built.
    /// </summary>
    public class ASMProcess
    {
        /// <summary>
        /// Each string field below ends up as one comma-joined series with one entry per kept
        /// sample, in sample order, except jylsh and testtimes, which are copied straight from the
        /// row.
        /// </summary>
        private string jylsh;
        private string testtimes;
        private int cyds;
        private string cysx;
        private string hcclz;
        private string noclz;
        private string cs;
        private string zs;
        private string coclz;
        private string co2clz;
        private string o2clz;
        private string xsxzxs;
        private string sdxzxs;
        private string jsgl;
        private string zsgl;
        private string jzgl;
        private string hjwd;
        private string dqyl;
        private string xdsd;
        private string yw;
        private string sjxl;
        private string nl;
        private string scfz;
        private string jczt;
        private string noclzwxz;
        private string hcclzxzh;
        private string coclzxzh;
        private string noclzxzh;
        private string glkqxs;
        /// <summary>
        /// jcsj is the kept-sample count as text, and gksj holds six per-state counts in the fixed
        /// order built further down.
        /// </summary>
        private string jcsj;
        private string gksj;

        /// <summary>
        /// These OBD series are built the same way as the fields above but are stored only in
        /// ht_process_data_obd.
        /// </summary>
        private string obd_jqmkd;
        private string obd_fh;
        private string obd_qycgqxh;
        private string obd_glkqxs;
        private string obd_cs;
        private string obd_fdjzs;
        private string obd_jql;
        private string obd_jqyl;

        /// <summary>
        /// Both tables are created at declaration, so they already exist when the constructor body
        /// fills them; every value is a string except "cyds", which is a boxed int.
        /// </summary>
        public Hashtable ht_process_data = new Hashtable();
        public Hashtable ht_process_data_obd = new Hashtable();

        /// <summary>
        /// Truncated integer averages of the speeds taken from contributing samples; they stay "0"
        /// when no sample contributes.
        /// </summary>
        public string cs5025 = "0";
        public string cs2540 = "0";

        /// <summary>
        /// The row must contain every named column, and each split column needs at least as many
        /// entries as MMLB, or indexing throws; numeric and time entries must parse under the
        /// current culture, or float.Parse and DateTime.Parse throw.
        /// </summary>
        public ASMProcess(DataRow process_data)
        {
            jylsh = process_data["JYLSH"].ToString();
            testtimes = process_data["JYCS"].ToString();
            cyds = 0;

            // Split on an empty string yields one empty entry, not zero entries, so an empty MMLB
            // still makes the loop run once.
            string[] mmlb = process_data["MMLB"].ToString().Split(',');
            string[] mmsx = process_data["MMSX"].ToString().Split(',');
            string[] mmhc = process_data["MMHC"].ToString().Split(',');
            string[] mmno = process_data["MMNO"].ToString().Split(',');
            string[] mmcs = process_data["MMCS"].ToString().Split(',');
            string[] mmzs = process_data["MMZS"].ToString().Split(',');
            string[] mmco = process_data["MMCO"].ToString().Split(',');
            string[] mmco2 = process_data["MMCO2"].ToString().Split(',');
            string[] mmo2 = process_data["MMO2"].ToString().Split(',');
            string[] mmxsxz = process_data["MMXSXZ"].ToString().Split(',');
            string[] mmsdxz = process_data["MMSDXZ"].ToString().Split(',');
            string[] mmjsgl = process_data["MMJSGL"].ToString().Split(',');
            string[] mmzsgl = process_data["MMZSGL"].ToString().Split(',');
            string[] mmgl = process_data["MMGL"].ToString().Split(',');
            string[] mmnl = process_data["MMNL"].ToString().Split(',');
            string[] mmwd = process_data["MMWD"].ToString().Split(',');
            string[] mmdqy = process_data["MMDQY"].ToString().Split(',');
            string[] mmsd = process_data["MMSD"].ToString().Split(',');
            string[] mmyw = process_data["MMYW"].ToString().Split(',');
            string[] mmzt = process_data["MMZT"].ToString().Split(',');
            string[] mmtime = process_data["MMTIME"].ToString().Split(',');
            string[] mmlambda = process_data["MMLAMBDA"].ToString().Split(',');
            string[] mmobd_jqmjdkd = process_data["MMOBDJQMJDKD"].ToString().Split(',');
            string[] mmobd_jsfhz = process_data["MMOBDJSFHZ"].ToString().Split(',');
            string[] mmobd_qycgqxh = process_data["MMOBDQYCGQXH"].ToString().Split(',');
            string[] mmobd_lambda = process_data["MMOBDLAMBDA"].ToString().Split(',');
            string[] mmobd_speed = process_data["MMOBDSPEED"].ToString().Split(',');
            string[] mmobd_rotatespeed = process_data["MMOBDROTATESPEED"].ToString().Split(',');
            string[] mmobd_jql = process_data["MMOBDJQL"].ToString().Split(',');
            string[] mmobd_jqyl = process_data["MMOBDJQYL"].ToString().Split(',');



            // These lists are parallel: index k in every list refers to the same kept sample,
            // because all of them are appended together at the end of each loop pass.
            List<string> list_mmsjxz = new List<string>();
            List<string> list_mmhc = new List<string>();
            List<string> list_mmno = new List<string>();
            List<string> list_mmnoO2b = new List<string>();
            List<string> list_mmcs = new List<string>();
            List<string> list_mmzs = new List<string>();
            List<string> list_mmco = new List<string>();
            List<string> list_mmco2 = new List<string>();
            List<string> list_mmo2 = new List<string>();
            List<string> list_mmhcb = new List<string>();
            List<string> list_mmcob = new List<string>();
            List<string> list_mmnob = new List<string>();
            List<string> list_mmxsxz = new List<string>();
            List<string> list_mmsdxz = new List<string>();
            List<string> list_mmjsgl = new List<string>();
            List<string> list_mmzsgl = new List<string>();
            List<string> list_mmgl = new List<string>();
            List<string> list_mmwd = new List<string>();
            List<string> list_mmdqy = new List<string>();
            List<string> list_mmsd = new List<string>();
            List<string> list_mmyw = new List<string>();
            List<string> list_mmsj = new List<string>();
            List<string> list_mmnl = new List<string>();
            List<string> list_mmlambda = new List<string>();
            List<string> list_manual = new List<string>();
            List<string> list_mmgkfl = new List<string>();

            List<string> list_mmobd_jqmjdkd = new List<string>();
            List<string> list_mmobd_jsfhz = new List<string>();
            List<string> list_mmobd_qycgqxh = new List<string>();
            List<string> list_mmobd_lambda = new List<string>();
            List<string> list_mmobd_speed = new List<string>();
            List<string> list_mmobd_rotatespeed = new List<string>();
            List<string> list_mmobd_jql = new List<string>();
            List<string> list_mmobd_jqyl = new List<string>();

            // The six state counters number samples within their own state; cyzs takes the value
            // of whichever counter the current branch raised, and gkfl is the state code written
            // for that sample.
            int jzts = 0;
            int czcs = 0;
            int zs5025 = 0;
            int lscs = 0;
            int jsts = 0;
            int zs2540 = 0;
            int jszs = 0;
            int jzzs = 0;
            int cyzs = 0;
            string gkfl = "0";
            int it_5025 = 0;
            int it_2540 = 0;
            int cs_5025 = 0;
            // Only MMLB sets the pass count; the other arrays are read at the same index i.
            for (int i = 0; i < mmlb.Count(); i++)
            {
                // Category "0" gets state code "0" and its own running number.
                if (mmlb[i] == "0")
                {
                    gkfl = "0";
                    jzts++;
                    cyzs = jzts;
                }
                else if (mmlb[i] == "3")
                {
                    // Categories "3" and "4" share state code "5" and the counter czcs, so their
                    // running numbers continue across both; for example, the sequence 3, 4, 3 is
                    // numbered 1, 2, 3.
                    gkfl = "5";
                    czcs++;
                    zs5025++;
                    cyzs = czcs;
                }
                else if (mmlb[i] == "1")
                {
                    // In category "1", only MMZT values "1" and "2" are kept; any other value
                    // skips the sample completely, so it adds no entry to any series and raises no
                    // counter.
                    if (mmzt[i] == "1")
                    {
                        gkfl = "1";
                        lscs++;
                        cyzs = lscs;
                    }
                    else if (mmzt[i] == "2")
                    {
                        gkfl = "2";
                        jsts++;
                        cyzs = jsts;
                    }
                    else
                        continue;
                    // The speed joins the 5025 sum as an integer; an entry that is not a whole
                    // number, such as "24.5" or "", adds 25 instead.
                    if (int.TryParse(mmcs[i], out cs_5025))
                        it_5025 += cs_5025;
                    else
                        it_5025 += 25;
                }
                else if (mmlb[i] == "4")
                {
                    gkfl = "5";
                    czcs++;
                    zs2540++;
                    cyzs = czcs;
                }
                else if (mmlb[i] == "2")
                {
                    // Category "2" works like category "1" with MMZT values "3" and "4"; other
                    // values skip the sample.
                    if (mmzt[i] == "3")
                    {
                        gkfl = "3";
                        jszs++;
                        cyzs = jszs;
                    }
                    else if (mmzt[i] == "4")
                    {
                        gkfl = "4";
                        jzzs++;
                        cyzs = jzzs;
                    }
                    else
                        continue;
                    // The speed joins the 2540 sum, and an unparsable entry adds 40 instead.
                    if (int.TryParse(mmcs[i], out cs_5025))
                        it_2540 += cs_5025;
                    else
                        it_2540 += 40;
                }
                // An MMLB value that matches no branch is still kept, carrying over the previous
                // sample's gkfl and cyzs, or "0" and 0 if it is the first.
                list_mmsjxz.Add(cyzs.ToString());
                list_mmhc.Add(mmhc[i]);
                list_mmno.Add(mmno[i]);
                // Corrected NO is MMNO times MMSDXZ, rounded to a whole number, for example 120 ×
                // 1.05 = 126; list_mmnob below holds the same product.
                list_mmnoO2b.Add((float.Parse(mmno[i]) * float.Parse(mmsdxz[i])).ToString("0"));
                list_mmcs.Add(mmcs[i]);
                list_mmzs.Add(mmzs[i]);
                list_mmco.Add(mmco[i]);
                list_mmco2.Add(mmco2[i]);
                list_mmo2.Add(mmo2[i]);
                // HC and CO are both scaled by MMXSXZ, but HC is rounded to a whole number and CO
                // keeps two decimals, for example 0.50 × 1.1 gives "0.55".
                list_mmhcb.Add((float.Parse(mmhc[i]) * float.Parse(mmxsxz[i])).ToString("0"));
                list_mmcob.Add((float.Parse(mmco[i]) * float.Parse(mmxsxz[i])).ToString("0.00"));
                list_mmnob.Add((float.Parse(mmno[i]) * float.Parse(mmsdxz[i])).ToString("0"));
                list_mmxsxz.Add(mmxsxz[i]);
                list_mmsdxz.Add(mmsdxz[i]);
                list_mmjsgl.Add(mmjsgl[i]);
                list_mmzsgl.Add(mmzsgl[i]);
                list_mmgl.Add(mmgl[i]);
                list_mmwd.Add(mmwd[i]);
                list_mmdqy.Add(mmdqy[i]);
                list_mmsd.Add(mmsd[i]);
                list_mmyw.Add(mmyw[i]);
                // Times are reparsed and rewritten in one 24-hour form, so every entry in the time
                // series has the same layout whatever form the row used.
                list_mmsj.Add(DateTime.Parse(mmtime[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                list_mmnl.Add(mmnl[i]);
                // The row's MMLAMBDA values are kept in list_manual and later become glkqxs, while
                // list_mmlambda receives the constant "907" for every sample and becomes scfz.
                list_manual.Add(mmlambda[i]);
                list_mmgkfl.Add(gkfl);
                list_mmlambda.Add("907");
                list_mmobd_jqmjdkd.Add(mmobd_jqmjdkd[i]);
                list_mmobd_jsfhz.Add(mmobd_jsfhz[i]);
                list_mmobd_qycgqxh.Add(mmobd_qycgqxh[i]);
                list_mmobd_lambda.Add(mmobd_lambda[i]);
                list_mmobd_speed.Add(mmobd_speed[i]);
                list_mmobd_rotatespeed.Add(mmobd_rotatespeed[i]);
                list_mmobd_jql.Add(mmobd_jql[i]);
                list_mmobd_jqyl.Add(mmobd_jqyl[i]);
            }

            // cyds counts kept samples, so it can be smaller than the number of MMLB entries when
            // samples are skipped.
            cyds = list_mmsjxz.Count();
            jcsj = cyds.ToString();
            // The order is category 0, state 1, state 2, state 3, state 4, then categories 3 and 4
            // together; for example, counts of 2, 3, 4, 0, 0 and 1 give "2,3,4,0,0,1".
            gksj = jzts.ToString() + "," + lscs.ToString() + "," + jsts.ToString() + "," + jszs.ToString() + "," + jzzs.ToString() + "," + czcs.ToString();

            // Every string field starts as null, and C# concatenation treats null as empty. When
            // no row is kept, each series stays null. Otherwise each value is followed by a comma,
            // the last of which is removed below, so an empty last value keeps its place.
            for (int i = 0; i < list_mmsjxz.Count(); i++)
            {
                cysx = cysx + list_mmsjxz[i] + ",";
                hcclz = hcclz + list_mmhc[i] + ",";
                noclzwxz = noclzwxz + list_mmno[i] + ",";
                noclz = noclz + list_mmnoO2b[i] + ",";
                cs = cs + list_mmcs[i] + ",";
                zs = zs + list_mmzs[i] + ",";
                coclz = coclz + list_mmco[i] + ",";
                co2clz = co2clz + list_mmco2[i] + ",";
                o2clz = o2clz + list_mmo2[i] + ",";
                hcclzxzh = hcclzxzh + list_mmhcb[i] + ",";
                coclzxzh = coclzxzh + list_mmcob[i] + ",";
                noclzxzh = noclzxzh + list_mmnob[i] + ",";
                xsxzxs = xsxzxs + list_mmxsxz[i] + ",";
                sdxzxs = sdxzxs + list_mmsdxz[i] + ",";
                jsgl = jsgl + list_mmjsgl[i] + ",";
                zsgl = zsgl + list_mmzsgl[i] + ",";
                jzgl = jzgl + list_mmgl[i] + ",";
                hjwd = hjwd + list_mmwd[i] + ",";
                dqyl = dqyl + list_mmdqy[i] + ",";
                xdsd = xdsd + list_mmsd[i] + ",";
                yw = yw + list_mmyw[i] + ",";
                sjxl = sjxl + DateTime.Parse(list_mmsj[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                nl = nl + list_mmnl[i] + ",";
                scfz = scfz + list_mmlambda[i] + ",";
                glkqxs = glkqxs + list_manual[i] + ",";
                jczt = jczt + list_mmgkfl[i] + ",";
                obd_jqmkd = obd_jqmkd + list_mmobd_jqmjdkd[i] + ",";
                obd_fh = obd_fh + list_mmobd_jsfhz[i] + ",";
                obd_qycgqxh = obd_qycgqxh + list_mmobd_qycgqxh[i] + ",";
                obd_glkqxs = obd_glkqxs + list_mmobd_lambda[i] + ",";
                obd_cs = obd_cs + list_mmobd_speed[i] + ",";
                obd_fdjzs = obd_fdjzs + list_mmobd_rotatespeed[i] + ",";
                obd_jql = obd_jql + list_mmobd_jql[i] + ",";
                obd_jqyl = obd_jqyl + list_mmobd_jqyl[i] + ",";
            }
            
            // Each trim drops the final comma; it needs at least one kept sample, since with none
            // the field is still null and Remove throws NullReferenceException.
            cysx = cysx.Remove(cysx.Length - 1);
            hcclz = hcclz.Remove(hcclz.Length - 1);
            noclzwxz = noclzwxz.Remove(noclzwxz.Length - 1);
            noclz = noclz.Remove(noclz.Length - 1);
            cs = cs.Remove(cs.Length - 1);
            zs = zs.Remove(zs.Length - 1);
            coclz = coclz.Remove(coclz.Length - 1);
            co2clz = co2clz.Remove(co2clz.Length - 1);
            o2clz = o2clz.Remove(o2clz.Length - 1);
            hcclzxzh = hcclzxzh.Remove(hcclzxzh.Length - 1);
            coclzxzh = coclzxzh.Remove(coclzxzh.Length - 1);
            noclzxzh = noclzxzh.Remove(noclzxzh.Length - 1);
            xsxzxs = xsxzxs.Remove(xsxzxs.Length - 1);
            sdxzxs = sdxzxs.Remove(sdxzxs.Length - 1);
            jsgl = jsgl.Remove(jsgl.Length - 1);
            zsgl = zsgl.Remove(zsgl.Length - 1);
            jzgl = jzgl.Remove(jzgl.Length - 1);
            hjwd = hjwd.Remove(hjwd.Length - 1);
            dqyl = dqyl.Remove(dqyl.Length - 1);
            xdsd = xdsd.Remove(xdsd.Length - 1);
            yw = yw.Remove(yw.Length - 1);
            sjxl = sjxl.Remove(sjxl.Length - 1);
            nl = nl.Remove(nl.Length - 1);
            scfz = scfz.Remove(scfz.Length - 1);
            glkqxs = glkqxs.Remove(glkqxs.Length - 1);
            jczt = jczt.Remove(jczt.Length - 1);

            obd_jqmkd = obd_jqmkd.Remove(obd_jqmkd.Length - 1);
            obd_fh = obd_fh.Remove(obd_fh.Length - 1);
            obd_qycgqxh = obd_qycgqxh.Remove(obd_qycgqxh.Length - 1);
            obd_glkqxs = obd_glkqxs.Remove(obd_glkqxs.Length - 1);
            obd_cs = obd_cs.Remove(obd_cs.Length - 1);
            obd_fdjzs = obd_fdjzs.Remove(obd_fdjzs.Length - 1);
            obd_jql = obd_jql.Remove(obd_jql.Length - 1);
            obd_jqyl = obd_jqyl.Remove(obd_jqyl.Length - 1);

            // The divisor counts only the kept samples in states 1 and 2, which are the ones that
            // added to it_5025; for example, speeds "24", "25" and "" sum to 74, and 74 / 3
            // truncates to 24.
            if ((lscs + jsts) == 0)
                cs5025 = "0";
            else
                cs5025 = (it_5025 / (lscs + jsts)).ToString();
            // The same rule applies to states 3 and 4 with it_2540; for example, "40" and "41" sum
            // to 81, giving 40.
            if((jszs + jzzs) == 0)
                cs2540 = "0";
            else
                cs2540 = (it_2540 / (jszs + jzzs)).ToString();

            // Hashtable.Add throws ArgumentException on a repeated key, so every key added here
            // must stay distinct.
            ht_process_data.Add("jylsh", jylsh);
            ht_process_data.Add("testtimes", testtimes);
            ht_process_data.Add("cyds", cyds);
            ht_process_data.Add("cysx", cysx);
            ht_process_data.Add("hcclz", hcclz);
            ht_process_data.Add("noclzwxz", noclzwxz);
            ht_process_data.Add("noclz", noclz);
            ht_process_data.Add("cs", cs);
            ht_process_data.Add("zs", zs);
            ht_process_data.Add("coclz", coclz);
            ht_process_data.Add("co2clz", co2clz);
            ht_process_data.Add("o2clz", o2clz);
            ht_process_data.Add("hcclzxzh", hcclzxzh);
            ht_process_data.Add("coclzxzh", coclzxzh);
            ht_process_data.Add("noclzxzh", noclzxzh);
            ht_process_data.Add("xsxzxs", xsxzxs);
            ht_process_data.Add("sdxzxs", sdxzxs);
            ht_process_data.Add("jsgl", jsgl);
            ht_process_data.Add("zsgl", zsgl);
            ht_process_data.Add("jzgl", jzgl);
            ht_process_data.Add("hjwd", hjwd);
            ht_process_data.Add("dqyl", dqyl);
            ht_process_data.Add("xdsd", xdsd);
            ht_process_data.Add("yw", yw);
            ht_process_data.Add("sjxl", sjxl);
            ht_process_data.Add("nl", nl);
            ht_process_data.Add("scfz", scfz);
            ht_process_data.Add("glkqxs", glkqxs);
            ht_process_data.Add("jcsj", jcsj);
            ht_process_data.Add("gksj", gksj);
            ht_process_data.Add("jczt", jczt);


            // The OBD table uses the same key names "cs" and "glkqxs" as the main table but stores
            // the OBD series under them, while its "jczt" is an empty string rather than the state
            // series.
            ht_process_data_obd.Add("jylsh", jylsh);
            ht_process_data_obd.Add("testtimes", testtimes);
            ht_process_data_obd.Add("cyds", cyds);
            ht_process_data_obd.Add("cysx", cysx);
            ht_process_data_obd.Add("sjxl", sjxl);
            ht_process_data_obd.Add("jqmkd", obd_jqmkd);
            ht_process_data_obd.Add("fh", obd_fh);
            ht_process_data_obd.Add("qycgqxh", obd_qycgqxh);
            ht_process_data_obd.Add("glkqxs", obd_glkqxs);
            ht_process_data_obd.Add("cs", obd_cs);
            ht_process_data_obd.Add("fdjzs", obd_fdjzs);
            ht_process_data_obd.Add("jql", obd_jql);
            ht_process_data_obd.Add("jqyl", obd_jqyl);
            // Keys from here on have no source column and are always stored as empty strings.
            ht_process_data_obd.Add("ymkd", "");
            ht_process_data_obd.Add("scgl", "");
            ht_process_data_obd.Add("zyyl", "");
            ht_process_data_obd.Add("hyl", "");
            ht_process_data_obd.Add("no", "");
            ht_process_data_obd.Add("nsbsl", "");
            ht_process_data_obd.Add("pqwd", "");
            ht_process_data_obd.Add("klbjqyc", "");
            ht_process_data_obd.Add("egrkd", "");
            ht_process_data_obd.Add("rypsyl", "");
            ht_process_data_obd.Add("jczt", "");

        }



    }
}

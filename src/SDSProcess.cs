/*
 * Turns one DataRow of comma-separated per-sample readings into comma-joined strings grouped by
 * category and stores them in two public Hashtables. The constructor splits every MM* column on
 * commas. The MMLB value at each position sends that position's readings into one of five groups
 * coded "0" to "4", and positions with any other code are dropped. Groups "2" and "4" keep only
 * their last 30 samples. The groups are then joined back in code order 0 to 4, each numbered from
 * 1. The joined strings, the total count and a per-group count list go into ht_process_data, and
 * the OBD readings with the same numbering and times go into ht_process_data_obd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data;

namespace RalbeTro
{
    //数据处理类
    public class SDSProcess
    {
        /// <summary>
        /// Copied unchanged from the JYLSH column and stored under the same key in both tables;
        /// testtimes does the same for JYCS.
        /// </summary>
        private string jylsh;
        private string testtimes;
        /// <summary>
        /// Total number of samples kept across all five groups after the 30-sample trim; it is
        /// stored in both tables as a boxed int, not a string.
        /// </summary>
        private int cyds;
        /// <summary>
        /// This field and the string fields below it start null and are built by the joining loops;
        /// C# string concatenation treats null as empty, so the first += leaves just the value and
        /// its comma.
        /// </summary>
        private string cysx;
        private string hcclz;
        private string zs;
        private string coclz;
        private string glkqxs;
        private string yw;
        private string co2clz;
        private string o2clz;
        private string hjwd;
        private string dqyl;
        private string xdsd;
        private string sjxl;
        private string jczt;
        /// <summary>
        /// Holds cyds as text; gksj holds the five group counts joined in code order.
        /// </summary>
        private string jcsj;
        private string gksj;
        //OBD数据
        private string obd_jqmkd;
        /// <summary>
        /// Each OBD string lines up entry by entry with cysx and sjxl, because all of them are
        /// appended in the same loops from the same sample positions.
        /// </summary>
        private string obd_fh;
        private string obd_qycgqxh;
        private string obd_glkqxs;
        private string obd_cs;
        private string obd_fdjzs;
        private string obd_jql;
        private string obd_jqyl;
        /// <summary>
        /// Filled only by the constructor through Hashtable.Add, which throws on a repeated key, so
        /// every key appears once; callers read the values after construction.
        /// </summary>
        public Hashtable ht_process_data = new Hashtable();
        public Hashtable ht_process_data_obd = new Hashtable();
        /// <summary>
        /// Expects entry i of every MM* column to belong to the sample whose code is MMLB entry i.
        /// Each column needs at least as many entries as MMLB, because the loop indexes all of them
        /// by MMLB's positions. Entries past MMLB's length are ignored.
        /// </summary>
        public SDSProcess(DataRow process_data)
        {
            // The DataRow indexer returns DBNull.Value for a null cell, and its ToString gives an
            // empty string, so null columns reach Split as "".
            jylsh = process_data["JYLSH"].ToString();
            testtimes = process_data["JYCS"].ToString();
            cyds = 0;
            // Split keeps empty entries, so "1,,2" gives three positions; a blank reading stays in
            // place and the columns stay aligned.
            string[] mmsx = process_data["MMSX"].ToString().Split(',');
            string[] mmhc = process_data["MMHC"].ToString().Split(',');
            string[] mmzs = process_data["MMZS"].ToString().Split(',');
            string[] mmco = process_data["MMCO"].ToString().Split(',');
            string[] mmlambda = process_data["MMLAMDA"].ToString().Split(',');
            string[] mmyw = process_data["MMYW"].ToString().Split(',');
            string[] mmco2 = process_data["MMCO2"].ToString().Split(',');
            string[] mmo2 = process_data["MMO2"].ToString().Split(',');
            string[] mmwd = process_data["MMWD"].ToString().Split(',');
            string[] mmdqy = process_data["MMDQY"].ToString().Split(',');
            string[] mmsd = process_data["MMSD"].ToString().Split(',');
            string[] mmtime = process_data["MMTIME"].ToString().Split(',');
            // MMLB drives the whole split: its length sets the loop count and each value picks the
            // group. An empty MMLB splits into one "" entry, which matches no code.
            string[] mmlb = process_data["MMLB"].ToString().Split(',');
            // OBD columns are split the same way and routed by the same MMLB position, so each OBD
            // reading stays attached to its sample and group.
            string[] mmobdjqmjdkd = process_data["MMOBDJQMJDKD"].ToString().Split(',');
            string[] mmobdjsfhz = process_data["MMOBDJSFHZ"].ToString().Split(',');
            string[] mmobdqycgqxh = process_data["MMOBDQYCGQXH"].ToString().Split(',');
            string[] mmobdlambda = process_data["MMOBDLAMBDA"].ToString().Split(',');
            string[] mmobdspeed = process_data["MMOBDSPEED"].ToString().Split(',');
            string[] mmobdrotatespeed = process_data["MMOBDROTATESPEED"].ToString().Split(',');
            string[] mmobdjql = process_data["MMOBDJQL"].ToString().Split(',');
            string[] mmobdjqyl = process_data["MMOBDJQYL"].ToString().Split(',');
            //怠速
            List<string> sxds = new List<string>();
            // Lists for code "0"; every list of a group gets exactly one entry per routed sample,
            // so a group's lists always have equal length, and the join loops rely on that.
            List<string> mmhcds = new List<string>();
            List<string> zsds = new List<string>();
            List<string> coclzds = new List<string>();
            List<string> glkqxsds = new List<string>();
            List<string> ywds = new List<string>();
            List<string> co2clzds = new List<string>();
            List<string> o2clzds = new List<string>();
            List<string> hjwdds = new List<string>();
            List<string> dqyds = new List<string>();
            List<string> xdsdds = new List<string>();
            List<string> timeds = new List<string>();
            List<string> statusds = new List<string>();
            //高怠
            List<string> gdsx = new List<string>();
            // Same set of lists for code "1", which is never trimmed.
            List<string> gdhc = new List<string>();
            List<string> gdzs = new List<string>();
            List<string> gdco = new List<string>();
            List<string> gdlambda = new List<string>();
            List<string> gdyw = new List<string>();
            List<string> gdco2 = new List<string>();
            List<string> gdo2 = new List<string>();
            List<string> gdwd = new List<string>();
            List<string> gddq = new List<string>();
            List<string> gdxd = new List<string>();
            List<string> gdtime = new List<string>();
            List<string> gdstatus = new List<string>();
            //双怠
            List<string> sdsx = new List<string>();
            // Lists for code "2"; after routing they are cut to their last 30 entries.
            List<string> sdhc = new List<string>();
            List<string> sdzs = new List<string>();
            List<string> sdco = new List<string>();
            List<string> sdlambda = new List<string>();
            List<string> sdyw = new List<string>();
            List<string> sdco2 = new List<string>();
            List<string> sdo2 = new List<string>();
            List<string> sdwd = new List<string>();
            List<string> sddq = new List<string>();
            List<string> sdxd = new List<string>();
            List<string> sdtime = new List<string>();
            List<string> sdstatus = new List<string>();

            //高速
            List<string> gssx = new List<string>();
            // Lists for code "3", kept in full.
            List<string> gshc = new List<string>();
            List<string> gszs = new List<string>();
            List<string> gsco = new List<string>();
            List<string> gslambda = new List<string>();
            List<string> gsyw = new List<string>();
            List<string> gsco2 = new List<string>();
            List<string> gso2 = new List<string>();
            List<string> gswd = new List<string>();
            List<string> gsdq = new List<string>();
            List<string> gsxd = new List<string>();
            List<string> gstime = new List<string>();
            List<string> gsstatus = new List<string>();
            //5323
            List<string> sg2sx = new List<string>();
            // Lists for code "4", cut to their last 30 entries like the code "2" lists.
            List<string> sg2hc = new List<string>();
            List<string> sg2zs = new List<string>();
            List<string> sg2co = new List<string>();
            List<string> sg2lambda = new List<string>();
            List<string> sg2yw = new List<string>();
            List<string> sg2co2 = new List<string>();
            List<string> sg2o2 = new List<string>();
            List<string> sg2wd = new List<string>();
            List<string> sg2dq = new List<string>();
            List<string> sg2xd = new List<string>();
            List<string> sg2time = new List<string>();
            List<string> sg2status = new List<string>();
            //OBD
            //怠速
            List<string> mmobdjqmjdkdds = new List<string>();
            List<string> mmobdjsfhzds = new List<string>();
            List<string> mmobdqycgqxhds = new List<string>();
            List<string> mmobdlambdads = new List<string>();
            List<string> mmobdspeedds = new List<string>();
            List<string> mmobdrotatespeedds = new List<string>();
            List<string> mmobdjqlds = new List<string>();
            List<string> mmobdjqylds = new List<string>();
            //高怠
            List<string> mmobdjqmjdkdgd = new List<string>();
            List<string> mmobdjsfhzgd = new List<string>();
            List<string> mmobdqycgqxhgd = new List<string>();
            List<string> mmobdlambdagd = new List<string>();
            List<string> mmobdspeedgd = new List<string>();
            List<string> mmobdrotatespeedgd = new List<string>();
            List<string> mmobdjqlgd = new List<string>();
            List<string> mmobdjqylgd = new List<string>();
            //双怠
            List<string> mmobdjqmjdkdsd = new List<string>();
            List<string> mmobdjsfhzsd = new List<string>();
            List<string> mmobdqycgqxhsd = new List<string>();
            List<string> mmobdlambdasd = new List<string>();
            List<string> mmobdspeedsd = new List<string>();
            List<string> mmobdrotatespeedsd = new List<string>();
            List<string> mmobdjqlsd = new List<string>();
            List<string> mmobdjqylsd = new List<string>();
            //高速
            List<string> mmobdjqmjdkdgs = new List<string>();
            List<string> mmobdjsfhzgs = new List<string>();
            List<string> mmobdqycgqxhgs = new List<string>();
            List<string> mmobdlambdags = new List<string>();
            List<string> mmobdspeedgs = new List<string>();
            List<string> mmobdrotatespeedgs = new List<string>();
            List<string> mmobdjqlgs = new List<string>();
            List<string> mmobdjqylgs = new List<string>();
            //5323
            List<string> mmobdjqmjdkd5323 = new List<string>();
            List<string> mmobdjsfhz5323 = new List<string>();
            List<string> mmobdqycgqxh5323 = new List<string>();
            List<string> mmobdlambda5323 = new List<string>();
            List<string> mmobdspeed5323 = new List<string>();
            List<string> mmobdrotatespeed5323 = new List<string>();
            List<string> mmobdjql5323 = new List<string>();
            List<string> mmobdjqyl5323 = new List<string>();

            //全部中位数数据拆分
            int dscount = 0;
            int gdcount = 0;
            int sdcount = 0;
            int gscount = 0;
            int sg2count = 0;
            // Count() is LINQ on the array and equals its Length.
            for (int i = 0; i < mmlb.Count(); i++)
            {
                // Codes are matched as exact strings with no default branch, so a value such as "
                // 0" or "5" sends that sample to no list and it appears in no output.
                switch (mmlb[i])
                {
                    // Example: MMLB "0,1,0" puts positions 0 and 2 into this group numbered "1"
                    // and "2", and position 1 into the code "1" group numbered "1".
                    case "0":
                        dscount++;
                        sxds.Add(dscount.ToString());
                        mmhcds.Add(mmhc[i]);
                        zsds.Add(mmzs[i]);
                        coclzds.Add(mmco[i]);
                        glkqxsds.Add(mmlambda[i]);
                        ywds.Add(mmyw[i]);
                        co2clzds.Add(mmco2[i]);
                        o2clzds.Add(mmo2[i]);
                        hjwdds.Add(mmwd[i]);
                        dqyds.Add(mmdqy[i]);
                        xdsdds.Add(mmsd[i]);
                        // DateTime.Parse uses the current culture and throws FormatException on
                        // text it cannot read, ending construction; parsed times are rewritten as
                        // yyyy-MM-dd HH:mm:ss.
                        timeds.Add(DateTime.Parse(mmtime[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                        // The status entry is the group code itself, so jczt later repeats each
                        // kept sample's code.
                        statusds.Add("0");
                        mmobdjqmjdkdds.Add(mmobdjqmjdkd[i]);
                        mmobdjsfhzds.Add(mmobdjsfhz[i]);
                        mmobdqycgqxhds.Add(mmobdqycgqxh[i]);
                        mmobdlambdads.Add(mmobdlambda[i]);
                        mmobdspeedds.Add(mmobdspeed[i]);
                        mmobdrotatespeedds.Add(mmobdrotatespeed[i]);
                        mmobdjqlds.Add(mmobdjql[i]);
                        mmobdjqylds.Add(mmobdjqyl[i]);
                        break;
                    // Same routing as code "0", into the code "1" lists.
                    case "1":
                        gdcount++;
                        gdsx.Add(gdcount.ToString());
                        gdhc.Add(mmhc[i]);
                        gdzs.Add(mmzs[i]);
                        gdco.Add(mmco[i]);
                        gdlambda.Add(mmlambda[i]);
                        gdyw.Add(mmyw[i]);
                        gdco2.Add(mmco2[i]);
                        gdo2.Add(mmo2[i]);
                        gdwd.Add(mmwd[i]);
                        gddq.Add(mmdqy[i]);
                        gdxd.Add(mmsd[i]);
                        gdtime.Add(DateTime.Parse(mmtime[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                        gdstatus.Add("1");
                        mmobdjqmjdkdgd.Add(mmobdjqmjdkd[i]);
                        mmobdjsfhzgd.Add(mmobdjsfhz[i]);
                        mmobdqycgqxhgd.Add(mmobdqycgqxh[i]);
                        mmobdlambdagd.Add(mmobdlambda[i]);
                        mmobdspeedgd.Add(mmobdspeed[i]);
                        mmobdrotatespeedgd.Add(mmobdrotatespeed[i]);
                        mmobdjqlgd.Add(mmobdjql[i]);
                        mmobdjqylgd.Add(mmobdjqyl[i]);
                        break;
                    // Routes code "2" samples; this group may exceed 30 here and is trimmed after
                    // the loop.
                    case "2":
                        sdcount++;
                        sdsx.Add(sdcount.ToString());
                        sdhc.Add(mmhc[i]);
                        sdzs.Add(mmzs[i]);
                        sdco.Add(mmco[i]);
                        sdlambda.Add(mmlambda[i]);
                        sdyw.Add(mmyw[i]);
                        sdco2.Add(mmco2[i]);
                        sdo2.Add(mmo2[i]);
                        sdwd.Add(mmwd[i]);
                        sddq.Add(mmdqy[i]);
                        sdxd.Add(mmsd[i]);
                        sdtime.Add(DateTime.Parse(mmtime[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                        sdstatus.Add("2");
                        mmobdjqmjdkdsd.Add(mmobdjqmjdkd[i]);
                        mmobdjsfhzsd.Add(mmobdjsfhz[i]);
                        mmobdqycgqxhsd.Add(mmobdqycgqxh[i]);
                        mmobdlambdasd.Add(mmobdlambda[i]);
                        mmobdspeedsd.Add(mmobdspeed[i]);
                        mmobdrotatespeedsd.Add(mmobdrotatespeed[i]);
                        mmobdjqlsd.Add(mmobdjql[i]);
                        mmobdjqylsd.Add(mmobdjqyl[i]);
                        break;
                    // Routes code "3" samples, kept without a limit.
                    case "3":
                        gscount++;
                        gssx.Add(gscount.ToString());
                        gshc.Add(mmhc[i]);
                        gszs.Add(mmzs[i]);
                        gsco.Add(mmco[i]);
                        gslambda.Add(mmlambda[i]);
                        gsyw.Add(mmyw[i]);
                        gsco2.Add(mmco2[i]);
                        gso2.Add(mmo2[i]);
                        gswd.Add(mmwd[i]);
                        gsdq.Add(mmdqy[i]);
                        gsxd.Add(mmsd[i]);
                        gstime.Add(DateTime.Parse(mmtime[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                        gsstatus.Add("3");
                        mmobdjqmjdkdgs.Add(mmobdjqmjdkd[i]);
                        mmobdjsfhzgs.Add(mmobdjsfhz[i]);
                        mmobdqycgqxhgs.Add(mmobdqycgqxh[i]);
                        mmobdlambdags.Add(mmobdlambda[i]);
                        mmobdspeedgs.Add(mmobdspeed[i]);
                        mmobdrotatespeedgs.Add(mmobdrotatespeed[i]);
                        mmobdjqlgs.Add(mmobdjql[i]);
                        mmobdjqylgs.Add(mmobdjqyl[i]);
                        break;
                    // Routes code "4" samples into the lists suffixed sg2 and 5323, trimmed after
                    // the loop.
                    case "4":
                        sg2count++;
                        sg2sx.Add(sg2count.ToString());
                        sg2hc.Add(mmhc[i]);
                        sg2zs.Add(mmzs[i]);
                        sg2co.Add(mmco[i]);
                        sg2lambda.Add(mmlambda[i]);
                        sg2yw.Add(mmyw[i]);
                        sg2co2.Add(mmco2[i]);
                        sg2o2.Add(mmo2[i]);
                        sg2wd.Add(mmwd[i]);
                        sg2dq.Add(mmdqy[i]);
                        sg2xd.Add(mmsd[i]);
                        sg2time.Add(DateTime.Parse(mmtime[i]).ToString("yyyy-MM-dd HH:mm:ss"));
                        sg2status.Add("4");
                        mmobdjqmjdkd5323.Add(mmobdjqmjdkd[i]);
                        mmobdjsfhz5323.Add(mmobdjsfhz[i]);
                        mmobdqycgqxh5323.Add(mmobdqycgqxh[i]);
                        mmobdlambda5323.Add(mmobdlambda[i]);
                        mmobdspeed5323.Add(mmobdspeed[i]);
                        mmobdrotatespeed5323.Add(mmobdrotatespeed[i]);
                        mmobdjql5323.Add(mmobdjql[i]);
                        mmobdjqyl5323.Add(mmobdjqyl[i]);
                        break;
                }
            }

            //双怠和5323仅取最后30个
            if (sdcount > 30)
            {
                // Sequence numbers are rebuilt as 1 to 30 instead of keeping the numbers of the
                // surviving samples.
                sdsx.Clear();
                for (int i = 1; i < 31; i++)
                {
                    sdsx.Add(i.ToString());
                }
                // Removing the first sdcount - 30 entries keeps the newest 30 in arrival order.
                // Example: 45 samples gives RemoveRange(0, 15), so samples 16 to 45 remain,
                // renumbered 1 to 30.
                sdhc.RemoveRange(0, sdcount - 30);
                sdzs.RemoveRange(0, sdcount - 30);
                sdco.RemoveRange(0, sdcount - 30);
                sdlambda.RemoveRange(0, sdcount - 30);
                sdyw.RemoveRange(0, sdcount - 30);
                sdco2.RemoveRange(0, sdcount - 30);
                sdo2.RemoveRange(0, sdcount - 30);
                sdwd.RemoveRange(0, sdcount - 30);
                sddq.RemoveRange(0, sdcount - 30);
                sdxd.RemoveRange(0, sdcount - 30);
                sdtime.RemoveRange(0, sdcount - 30);
                sdstatus.RemoveRange(0, sdcount - 30);
                mmobdjqmjdkdsd.RemoveRange(0, sdcount - 30);
                mmobdjsfhzsd.RemoveRange(0, sdcount - 30);
                mmobdqycgqxhsd.RemoveRange(0, sdcount - 30);
                mmobdlambdasd.RemoveRange(0, sdcount - 30);
                mmobdspeedsd.RemoveRange(0, sdcount - 30);
                mmobdrotatespeedsd.RemoveRange(0, sdcount - 30);
                mmobdjqlsd.RemoveRange(0, sdcount - 30);
                mmobdjqylsd.RemoveRange(0, sdcount - 30);
                // Reset so that the join loop and gksj both use the trimmed size; the loop would
                // index past the lists otherwise.
                sdcount = 30;
            }
            // Same trim for code "4": sg2count - 30 of the oldest entries go from every list,
            // including the OBD lists suffixed 5323.
            if (sg2count > 30)
            {
                sg2sx.Clear();
                for (int i = 1; i < 31; i++)
                {
                    sg2sx.Add(i.ToString());
                }
                sg2hc.RemoveRange(0, sg2count - 30);
                sg2zs.RemoveRange(0, sg2count - 30);
                sg2co.RemoveRange(0, sg2count - 30);
                sg2lambda.RemoveRange(0, sg2count - 30);
                sg2yw.RemoveRange(0, sg2count - 30);
                sg2co2.RemoveRange(0, sg2count - 30);
                sg2o2.RemoveRange(0, sg2count - 30);
                sg2wd.RemoveRange(0, sg2count - 30);
                sg2dq.RemoveRange(0, sg2count - 30);
                sg2xd.RemoveRange(0, sg2count - 30);
                sg2time.RemoveRange(0, sg2count - 30);
                sg2status.RemoveRange(0, sg2count - 30);
                mmobdjqmjdkd5323.RemoveRange(0, sg2count - 30);
                mmobdjsfhz5323.RemoveRange(0, sg2count - 30);
                mmobdqycgqxh5323.RemoveRange(0, sg2count - 30);
                mmobdlambda5323.RemoveRange(0, sg2count - 30);
                mmobdspeed5323.RemoveRange(0, sg2count - 30);
                mmobdrotatespeed5323.RemoveRange(0, sg2count - 30);
                mmobdjql5323.RemoveRange(0, sg2count - 30);
                mmobdjqyl5323.RemoveRange(0, sg2count - 30);
                sg2count = 30;
            }

            //拼接
            for (int i = 0; i < dscount; i++)
            {
                // Groups are appended in fixed order 0, 1, 2, 3, 4, so the output is ordered by
                // group, not by original position. MMLB "1,0" yields the code "0" sample first,
                // and cysx becomes "1,1".
                cysx += sxds[i] + ",";
                hcclz += mmhcds[i] + ",";
                zs += zsds[i] + ",";
                coclz += coclzds[i] + ",";
                glkqxs += glkqxsds[i] + ",";
                yw += ywds[i] + ",";
                co2clz += co2clzds[i] + ",";
                o2clz += o2clzds[i] + ",";
                hjwd += hjwdds[i] + ",";
                dqyl += dqyds[i] + ",";
                xdsd += xdsdds[i] + ",";
                // The stored time is parsed again and written in the same format, so the text does
                // not change here.
                sjxl += DateTime.Parse(timeds[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt += statusds[i] + ",";
                obd_jqmkd += mmobdjqmjdkdds[i] + ",";
                obd_fh += mmobdjsfhzds[i] + ",";
                obd_qycgqxh += mmobdqycgqxhds[i] + ",";
                obd_glkqxs += mmobdlambdads[i] + ",";
                obd_cs += mmobdspeedds[i] + ",";
                obd_fdjzs += mmobdrotatespeedds[i] + ",";
                obd_jql += mmobdjqlds[i] + ",";
                obd_jqyl += mmobdjqylds[i] + ",";
            }
            // Code "1" samples follow all code "0" samples; cysx restarts at 1 for this group.
            for (int i = 0; i < gdcount; i++)
            {
                cysx += gdsx[i] + ",";
                hcclz += gdhc[i] + ",";
                zs += gdzs[i] + ",";
                coclz += gdco[i] + ",";
                glkqxs += gdlambda[i] + ",";
                yw += gdyw[i] + ",";
                co2clz += gdco2[i] + ",";
                o2clz += gdo2[i] + ",";
                hjwd += gdwd[i] + ",";
                dqyl += gddq[i] + ",";
                xdsd += gdxd[i] + ",";
                sjxl += DateTime.Parse(gdtime[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt += gdstatus[i] + ",";
                obd_jqmkd += mmobdjqmjdkdgd[i] + ",";
                obd_fh += mmobdjsfhzgd[i] + ",";
                obd_qycgqxh += mmobdqycgqxhgd[i] + ",";
                obd_glkqxs += mmobdlambdagd[i] + ",";
                obd_cs += mmobdspeedgd[i] + ",";
                obd_fdjzs += mmobdrotatespeedgd[i] + ",";
                obd_jql += mmobdjqlgd[i] + ",";
                obd_jqyl += mmobdjqylgd[i] + ",";
            }
            // Uses the trimmed count, so at most 30 code "2" samples are joined.
            for (int i = 0; i < sdcount; i++)
            {
                cysx += sdsx[i] + ",";
                hcclz += sdhc[i] + ",";
                zs += sdzs[i] + ",";
                coclz += sdco[i] + ",";
                glkqxs += sdlambda[i] + ",";
                yw += sdyw[i] + ",";
                co2clz += sdco2[i] + ",";
                o2clz += sdo2[i] + ",";
                hjwd += sdwd[i] + ",";
                dqyl += sddq[i] + ",";
                xdsd += sdxd[i] + ",";
                sjxl += DateTime.Parse(sdtime[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt += sdstatus[i] + ",";
                obd_jqmkd += mmobdjqmjdkdsd[i] + ",";
                obd_fh += mmobdjsfhzsd[i] + ",";
                obd_qycgqxh += mmobdqycgqxhsd[i] + ",";
                obd_glkqxs += mmobdlambdasd[i] + ",";
                obd_cs += mmobdspeedsd[i] + ",";
                obd_fdjzs += mmobdrotatespeedsd[i] + ",";
                obd_jql += mmobdjqlsd[i] + ",";
                obd_jqyl += mmobdjqylsd[i] + ",";
            }
            // Code "3" samples are joined in full after code "2".
            for (int i = 0; i < gscount; i++)
            {
                cysx += gssx[i] + ",";
                hcclz += gshc[i] + ",";
                zs += gszs[i] + ",";
                coclz += gsco[i] + ",";
                glkqxs += gslambda[i] + ",";
                yw += gsyw[i] + ",";
                co2clz += gsco2[i] + ",";
                o2clz += gso2[i] + ",";
                hjwd += gswd[i] + ",";
                dqyl += gsdq[i] + ",";
                xdsd += gsxd[i] + ",";
                sjxl += DateTime.Parse(gstime[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt += gsstatus[i] + ",";
                obd_jqmkd += mmobdjqmjdkdgs[i] + ",";
                obd_fh += mmobdjsfhzgs[i] + ",";
                obd_qycgqxh += mmobdqycgqxhgs[i] + ",";
                obd_glkqxs += mmobdlambdags[i] + ",";
                obd_cs += mmobdspeedgs[i] + ",";
                obd_fdjzs += mmobdrotatespeedgs[i] + ",";
                obd_jql += mmobdjqlgs[i] + ",";
                obd_jqyl += mmobdjqylgs[i] + ",";
            }
            // Code "4" samples come last, at most 30 of them.
            for (int i = 0; i < sg2count; i++)
            {
                cysx += sg2sx[i] + ",";
                hcclz += sg2hc[i] + ",";
                zs += sg2zs[i] + ",";
                coclz += sg2co[i] + ",";
                glkqxs += sg2lambda[i] + ",";
                yw += sg2yw[i] + ",";
                co2clz += sg2co2[i] + ",";
                o2clz += sg2o2[i] + ",";
                hjwd += sg2wd[i] + ",";
                dqyl += sg2dq[i] + ",";
                xdsd += sg2xd[i] + ",";
                sjxl += DateTime.Parse(sg2time[i]).ToString("yyyy-MM-dd HH:mm:ss") + ",";
                jczt += sg2status[i] + ",";
                obd_jqmkd += mmobdjqmjdkd5323[i] + ",";
                obd_fh += mmobdjsfhz5323[i] + ",";
                obd_qycgqxh += mmobdqycgqxh5323[i] + ",";
                obd_glkqxs += mmobdlambda5323[i] + ",";
                obd_cs += mmobdspeed5323[i] + ",";
                obd_fdjzs += mmobdrotatespeed5323[i] + ",";
                obd_jql += mmobdjql5323[i] + ",";
                obd_jqyl += mmobdjqyl5323[i] + ",";
            }
            // Drops the trailing comma. This needs at least one sample with a code from 0 to 4:
            // otherwise every string is still null and Remove on it throws NullReferenceException.
            cysx = cysx.Remove(cysx.Length - 1);
            hcclz = hcclz.Remove(hcclz.Length - 1);
            zs = zs.Remove(zs.Length - 1);
            coclz = coclz.Remove(coclz.Length - 1);
            glkqxs = glkqxs.Remove(glkqxs.Length - 1);
            yw = yw.Remove(yw.Length - 1);
            co2clz = co2clz.Remove(co2clz.Length - 1);
            o2clz = o2clz.Remove(o2clz.Length - 1);
            hjwd = hjwd.Remove(hjwd.Length - 1);
            dqyl = dqyl.Remove(dqyl.Length - 1);
            xdsd = xdsd.Remove(xdsd.Length - 1);
            sjxl = sjxl.Remove(sjxl.Length - 1);
            jczt = jczt.Remove(jczt.Length - 1);
            // The same trailing-comma removal for the OBD strings, with the same need for at least
            // one kept sample.
            obd_jqmkd = obd_jqmkd.Remove(obd_jqmkd.Length - 1);
            obd_fh = obd_fh.Remove(obd_fh.Length - 1);
            obd_qycgqxh = obd_qycgqxh.Remove(obd_qycgqxh.Length - 1);
            obd_glkqxs = obd_glkqxs.Remove(obd_glkqxs.Length - 1);
            obd_cs = obd_cs.Remove(obd_cs.Length - 1);
            obd_fdjzs = obd_fdjzs.Remove(obd_fdjzs.Length - 1);
            obd_jql = obd_jql.Remove(obd_jql.Length - 1);
            obd_jqyl = obd_jqyl.Remove(obd_jqyl.Length - 1);

            //拼接jcsj
            cyds = dscount + gdcount + sdcount + gscount + sg2count;
            jcsj = cyds.ToString();
            //拼接gksj
            gksj = dscount.ToString() + "," + gdcount.ToString() + "," + sdcount.ToString() + "," + gscount.ToString() + "," + sg2count.ToString();

            //各类数据存入哈希表，方便调用
            ht_process_data.Add("jylsh", jylsh);
            // Keys are fixed lowercase strings that callers must match exactly; the values are
            // strings apart from cyds.
            ht_process_data.Add("testtimes", testtimes);
            // Stored as a boxed int, so a reader casting it to string fails; jcsj holds the same
            // number as text.
            ht_process_data.Add("cyds", cyds);
            ht_process_data.Add("cysx", cysx);
            ht_process_data.Add("hcclz", hcclz);
            ht_process_data.Add("zs", zs);
            ht_process_data.Add("coclz", coclz);
            ht_process_data.Add("glkqxs", glkqxs);
            ht_process_data.Add("yw", yw);
            ht_process_data.Add("co2clz", co2clz);
            ht_process_data.Add("o2clz", o2clz);
            ht_process_data.Add("hjwd", hjwd);
            ht_process_data.Add("dqyl", dqyl);
            ht_process_data.Add("xdsd", xdsd);
            ht_process_data.Add("sjxl", sjxl);
            ht_process_data.Add("jcsj", jcsj);
            ht_process_data.Add("gksj", gksj);
            // Holds each kept sample's group code in output order, for example "0,0,1,2".
            ht_process_data.Add("jczt", jczt);
            //OBD
            ht_process_data_obd.Add("jylsh", jylsh);
            // The OBD table repeats the identifying values and reuses cysx and sjxl, so each OBD
            // entry pairs with a sequence number and time by position.
            ht_process_data_obd.Add("testtimes", testtimes);
            ht_process_data_obd.Add("cyds", cyds);
            ht_process_data_obd.Add("cysx", cysx);
            ht_process_data_obd.Add("sjxl", sjxl);
            ht_process_data_obd.Add("jqmkd", obd_jqmkd);
            ht_process_data_obd.Add("fh", obd_fh);
            ht_process_data_obd.Add("qycgqxh", obd_qycgqxh);
            // Here glkqxs holds MMOBDLAMBDA values, not the MMLAMDA values stored under the same
            // key in ht_process_data.
            ht_process_data_obd.Add("glkqxs", obd_glkqxs);
            ht_process_data_obd.Add("cs", obd_cs);
            ht_process_data_obd.Add("fdjzs", obd_fdjzs);
            ht_process_data_obd.Add("jql", obd_jql);
            ht_process_data_obd.Add("jqyl", obd_jqyl);
            // These keys are always present with empty strings, so a lookup finds "" rather than
            // null.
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
            // This jczt is an empty string, unlike the code list stored under jczt in
            // ht_process_data.
            ht_process_data_obd.Add("jczt", "");
        }

    }
}

/*
 * Copies one DataRow into string fields through ToString, so DBNull cells become empty strings and
 * an absent column throws ArgumentException. Every field except ydpdjg is a straight copy, though
 * several take columns with other names, such as zdlbglscz from ACTMAXHP and zdlbgl from MAXLBGL.
 * ydpdjg is derived from two verdict columns.
 */
namespace RalbeTro
{
    public class JZJSResult
    {
        public string jylsh;
        public string jycs;
        public string wd;
        public string dqy;
        public string xdsd;
        public string realvelmaxhp;
        public string velmaxhp;//额定15s转速点时间
        public string velmaxhpzs;//额定转速（150%）
        public string zdlbgl;
        public string zdlbglscz;
        public string zdlbglxz;
        public string zdlbglxzxs;
        public string zdlbglzs;
        public string zdlbglpdjg;
        public string ydxz;
        public string ydpdjg;
        public string k100;
        public string k80;
        public string raterevup;
        public string raterevdown;
        public string PDJG;
        public string nox;
        public string noxlimit;

        public JZJSResult(System.Data.DataRow result_data)
        {
            jylsh = result_data["JYLSH"].ToString();
            jycs = result_data["JYCS"].ToString();
            wd = result_data["WD"].ToString();
            dqy = result_data["DQY"].ToString();
            xdsd = result_data["SD"].ToString();
            realvelmaxhp = result_data["REALVELMAXHP"].ToString();
            velmaxhp = result_data["VELMAXHP"].ToString();
            velmaxhpzs = result_data["VELMAXHPZS"].ToString();
            zdlbgl = result_data["MAXLBGL"].ToString();
            zdlbglxz = result_data["GLXZ"].ToString();
            zdlbglscz = result_data["ACTMAXHP"].ToString();
            zdlbglxzxs = result_data["GLXZXS"].ToString();
            zdlbglzs = result_data["MAXLBZS"].ToString();
            zdlbglpdjg = result_data["GLPD"].ToString();
            ydxz = result_data["YDXZ"].ToString();
            // Only an exact "不合格" in EKPD or HKPD yields "不合格". Empty cells or any other values in
            // both columns give "合格".
            if (result_data["EKPD"].ToString() == "不合格" || result_data["HKPD"].ToString() == "不合格")
                ydpdjg = "不合格";
            else
                ydpdjg = "合格";
            // k100 reads the HK column and k80 reads the EK column, the same pair checked above.
            k100 = result_data["HK"].ToString();
            k80 = result_data["EK"].ToString();
            raterevup = result_data["RATEREVUP"].ToString();
            raterevdown = result_data["RATEREVDOWN"].ToString();
            nox = result_data["ENO"].ToString();
            noxlimit = result_data["ENOXZ"].ToString();
            PDJG = result_data["ZHPD"].ToString();
        }
    }
}

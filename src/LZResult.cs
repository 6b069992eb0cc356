/*
 * Copies one DataRow into string fields through ToString, so DBNull cells become empty strings and
 * an absent column throws ArgumentException.
 */
namespace RalbeTro
{
    public class LZResult
    {
        public string jylsh;
        public string jycs;
        public string wd;
        public string dqy;
        public string xdsd;
        public string fdjdszs;
        public string smoke4;
        public string smoke3;
        public string smoke2;
        public string smoke1;
        public string pjz;
        public string pdjg;
        public string xz;
        public string zgkzzs;

        public LZResult(System.Data.DataRow result_data)
        {
            jylsh = result_data["JYLSH"].ToString();
            jycs = result_data["JYCS"].ToString();
            wd = result_data["WD"].ToString();
            dqy = result_data["DQY"].ToString();
            xdsd = result_data["SD"].ToString();
            fdjdszs = result_data["DSZS"].ToString();
            // For the first three values the numbering runs against the column names: smoke1 takes
            // THIRDDATA and smoke3 takes FIRSTDATA, while smoke4 takes FOURTHDATA.
            smoke1 = result_data["THIRDDATA"].ToString();
            smoke2 = result_data["SECONDDATA"].ToString();
            smoke3 = result_data["FIRSTDATA"].ToString();
            smoke4 = result_data["FOURTHDATA"].ToString();
            pjz = result_data["AVERAGEDATA"].ToString();
            pdjg = result_data["ZHPD"].ToString();
            // xz comes from YDXZ and zgkzzs below comes from SCZS, not from columns named after
            // the fields.
            xz = result_data["YDXZ"].ToString();
            zgkzzs = result_data["SCZS"].ToString();

        }
    }
}

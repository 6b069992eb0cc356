/*
 * Copies one DataRow into string fields, passing every column through ToString so a DBNull cell
 * becomes an empty string. The constructor always reads the 5025 columns. The IS5025END column
 * then decides whether the 2540 columns are read or the 2540 fields are blanked. The cs5025 and
 * cs2540 fields come from the arguments rather than the row. Any column that the chosen path reads
 * must exist in the row's table, or the indexer throws ArgumentException.
 */
namespace RalbeTro
{
    public class ASMResult
    {
        public string jylsh;
        public string jycs;
        public string wd;
        public string dqy;
        public string xdsd;
        public string hc5025xz;
        public string hc5025clz;
        public string hc5025pdjg;
        public string co5025xz;
        public string co5025clz;
        public string co5025pdjg;
        public string no5025xz;
        public string no5025clz;
        public string no5025pdjg;
        public string fdjzs5025;
        public string fdjyw5025;
        public string hc2540xz;
        public string hc2540clz;
        public string hc2540pdjg;
        public string co2540xz;
        public string co2540clz;
        public string co2540pdjg;
        public string no2540xz;
        public string no2540clz;
        public string no2540pdjg;
        public string fdjzs2540;
        public string fdjyw2540;
        public string jzzgl5025;
        public string jzzgl2540;
        public string lambda;
        public string cs5025;
        public string cs2540;
        public string PDJG;
        /// <summary>
        /// True only when the row's IS5025END column held exactly "Y", in which case every 2540
        /// field is an empty string.
        /// </summary>
        public bool _is_5025_end = false;
        public ASMResult(System.Data.DataRow result_data,string cs5025,string cs2540)
        {
            jylsh = result_data["JYLSH"].ToString();
            jycs  = result_data["JYCS"].ToString();
            wd    = result_data["WD"].ToString();
            dqy   = result_data["DQY"].ToString();
            xdsd  = result_data["SD"].ToString();
            hc5025xz = result_data["HC25XZ"].ToString();
            hc5025clz = result_data["HC25CLZ"].ToString();
            hc5025pdjg = result_data["HC25PD"].ToString();
            co5025xz = result_data["CO25XZ"].ToString();
            co5025clz = result_data["CO25CLZ"].ToString();
            co5025pdjg = result_data["CO25PD"].ToString();
            no5025xz = result_data["NOX25XZ"].ToString();
            no5025clz = result_data["NOX25CLZ"].ToString();
            no5025pdjg = result_data["NOX25PD"].ToString();
            fdjzs5025 = result_data["FDJZS5025"].ToString();
            fdjyw5025 = result_data["FDJYW5025"].ToString();
            jzzgl5025 = result_data["JZZGL5025"].ToString();
            // At this point lambda holds the raw LAMBDA5025 text; the else branch below replaces
            // it with an average, and the "Y" branch keeps it unformatted.
            lambda = result_data["LAMBDA5025"].ToString();
            this.cs5025 = cs5025;
            // The match is exact and case-sensitive, so "y", an empty cell or any other value
            // falls to the else branch, which then needs all the 2540 columns to be present.
            if (result_data["IS5025END"].ToString() == "Y")
            {
                // The blanks are empty strings rather than null, so every 2540 field is a non-null
                // string on this path too.
                hc2540xz = "";
                hc2540clz = "";
                hc2540pdjg = "";
                co2540xz = "";
                co2540clz = "";
                co2540pdjg = "";
                no2540xz = "";
                no2540clz = "";
                no2540pdjg = "";
                fdjzs2540 = "";
                fdjyw2540 = "";
                jzzgl2540 = "";
                // The cs2540 argument is ignored on this path.
                this.cs2540 = "";
                _is_5025_end = true;
            }
            else
            {
                hc2540xz = result_data["HC40XZ"].ToString();
                hc2540clz = result_data["HC40CLZ"].ToString();
                hc2540pdjg = result_data["HC40PD"].ToString();
                co2540xz = result_data["CO40XZ"].ToString();
                co2540clz = result_data["CO40CLZ"].ToString();
                co2540pdjg = result_data["CO40PD"].ToString();
                no2540xz = result_data["NOX40XZ"].ToString();
                no2540clz = result_data["NOX40CLZ"].ToString();
                no2540pdjg = result_data["NOX40PD"].ToString();
                fdjzs2540 = result_data["FDJZS2540"].ToString();
                fdjyw2540 = result_data["FDJYW2540"].ToString();
                jzzgl2540 = result_data["JZZGL2540"].ToString();
                // Averages the two lambda readings, parsed with float.Parse under the current
                // culture, and formats the result to two decimals. For example, 0.98 and 1.02 give
                // 2.00 / 2 = "1.00". An empty or non-numeric cell throws FormatException.
                lambda = ((float.Parse(lambda) + float.Parse(result_data["LAMBDA2540"].ToString()))/2.0F).ToString("0.00");
                this.cs2540 = cs2540;
            }
            PDJG=result_data["ZHPD"].ToString();
        }
    }
}

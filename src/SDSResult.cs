/*
 * Copies one DataRow into string fields through ToString, so DBNull cells become empty strings and
 * an absent column throws ArgumentException. The isMT argument decides whether ten extra columns,
 * those behind the ls* and hs* fields, are read or whether those fields are set to empty strings.
 * The four CLZ columns are read either way.
 */
namespace RalbeTro
{
    public class SDSResult
    {
        public string jylsh;
        public string jycs;
        public string wd;
        public string dqy;
        public string xdsd;

        public string glkqsxxx;
        public string glkqxssx;
        public string glkqxsz;
        public string glkqxspdjg;
        public string ddscoxz;
        public string ddscoz;
        public string ddscopdjg;
        public string ddshcxz;
        public string ddshcz;
        public string ddshcpdjg;
        public string fdjdszs;
        public string ddsjywd;
        public string gdscoxz;
        public string gdscoz;
        public string gdscopdjg;
        public string gdshcz;
        public string gdshcxz;
        public string gdshcpdjg;
        public string gdszs;
        public string gdsjywd;
        public string lscoresultxz;
        public string lscoresultxy;
        public string lsco2result;
        public string lsco2resultxy;
        public string lshcresultxy;
        public string hscoresultxz;
        public string hscoresultxy;
        public string hsco2result;
        public string hsco2resultxy;
        public string hshcresultxy;

        public string PDJG;
        public SDSResult(System.Data.DataRow result_data, bool isMT)
        {
            jylsh = result_data["JYLSH"].ToString();
            jycs = result_data["JYCS"].ToString();
            wd = result_data["WD"].ToString();
            dqy = result_data["DQY"].ToString();
            xdsd = result_data["SD"].ToString();

            // glkqxsz and glkqxspdjg read the LAMDAHIGH columns, not columns named after the
            // fields.
            glkqxsz = result_data["LAMDAHIGHCLZ"].ToString();
            glkqxssx = result_data["GLKQXSSX"].ToString();
            // glkqsxxx, spelled differently from its column, receives GLKQXSXX, while glkqxssx
            // above takes GLKQXSSX.
            glkqsxxx = result_data["GLKQXSXX"].ToString();
            glkqxspdjg = result_data["LAMDAHIGHPD"].ToString();
            // Fields prefixed dds read columns ending in LOW, and those prefixed gds read columns
            // ending in HIGH, e.g. ddscoxz takes COLOWXZ and gdscoxz takes COHIGHXZ.
            ddscoxz = result_data["COLOWXZ"].ToString();
            ddscopdjg = result_data["COLOWPD"].ToString();
            ddshcxz = result_data["HCLOWXZ"].ToString();
            ddshcpdjg = result_data["HCLOWPD"].ToString();
            fdjdszs = result_data["ZSLOW"].ToString();
            ddsjywd = result_data["JYWDLOW"].ToString();
            gdscoxz = result_data["COHIGHXZ"].ToString();
            gdscopdjg = result_data["COHIGHPD"].ToString();
            gdshcxz = result_data["HCHIGHXZ"].ToString();
            gdshcpdjg = result_data["HCHIGHPD"].ToString();
            gdszs = result_data["ZSHIGH"].ToString();
            gdsjywd = result_data["JYWDHIGH"].ToString();

            PDJG = result_data["ZHPD"].ToString();
            // When isMT is false the ten columns below are never touched, so a table lacking them
            // still loads. When isMT is true, all fourteen columns read in this branch must exist.
            if (isMT)
            {
                // These four CLZ reads are identical in both branches, so only the ten fields
                // after them depend on isMT.
                ddscoz = result_data["COLOWCLZ"].ToString();
                ddshcz = result_data["HCLOWCLZ"].ToString();
                gdscoz = result_data["COHIGHCLZ"].ToString();
                gdshcz = result_data["HCHIGHCLZ"].ToString();

                // ls* fields read LOW columns and hs* fields read HIGH columns, e.g. lscoresultxz
                // takes COLOWXXZ and hscoresultxz takes COHIGHXXZ.
                lscoresultxz = result_data["COLOWXXZ"].ToString();
                lscoresultxy = result_data["COLOWXYZ"].ToString();
                lsco2result = result_data["CO2LOW"].ToString();
                lsco2resultxy = result_data["CO2LOWXYZ"].ToString();
                lshcresultxy = result_data["HCLOWXYZ"].ToString();
                hscoresultxz = result_data["COHIGHXXZ"].ToString();
                hscoresultxy = result_data["COHIGHXYZ"].ToString();
                hsco2result = result_data["CO2HIGH"].ToString();
                hsco2resultxy = result_data["CO2HIGHXYZ"].ToString();
                hshcresultxy = result_data["HCHIGHXYZ"].ToString();
            }
            else
            {
                ddscoz = result_data["COLOWCLZ"].ToString();
                ddshcz = result_data["HCLOWCLZ"].ToString();
                gdscoz = result_data["COHIGHCLZ"].ToString();
                gdshcz = result_data["HCHIGHCLZ"].ToString();

                // Empty strings rather than null, so each of these fields is a non-null string
                // after either branch.
                lscoresultxz = "";
                lscoresultxy = "";
                lsco2result = "";
                lsco2resultxy = "";
                lshcresultxy = "";
                hscoresultxz = "";
                hscoresultxy = "";
                hsco2result = "";
                hsco2resultxy = "";
                hshcresultxy = "";
            }
        }
    }
}

/*
 * Copies one DataRow into string fields through ToString, so DBNull cells become empty strings and
 * an absent column throws ArgumentException. hcnoclz is the only field computed rather than
 * copied.
 */
namespace RalbeTro
{
    public class VmasResult
    {
        public string jylsh;
        public string jycs;
        public string wd;
        public string dqy;
        public string xdsd;
        public string hjond;
        public string coxz;
        public string coclz;
        public string copdjg;
        public string hcxz;
        public string hcclz;
        public string hcpdjg;
        public string noxz;
        public string noclz;
        public string nopdjg;
        public string hcnoxz;
        public string hcnoclz;
        public string hcnopdjg;
        public string lambda;
        public string csljccsj;
        public string csljcccs;
        public string xslc;
        public string cgjsdgl;
        public string PDJG;
        public string cssj;

        public VmasResult(System.Data.DataRow result_data)
        {
            jylsh = result_data["JYLSH"].ToString();
            jycs = result_data["JYCS"].ToString();
            wd = result_data["WD"].ToString();
            dqy = result_data["DQY"].ToString();
            xdsd = result_data["SD"].ToString();
            hjond = result_data["HJO2"].ToString();
            coxz = result_data["COXZ"].ToString();
            // coclz, hcclz and noclz come from columns ending in ZL, not CLZ.
            coclz = result_data["COZL"].ToString();
            copdjg = result_data["COPD"].ToString();
            hcxz = result_data["HCXZ"].ToString();
            hcclz = result_data["HCZL"].ToString();
            hcpdjg = result_data["HCPD"].ToString();
            noxz = result_data["NOXXZ"].ToString();
            noclz = result_data["NOXZL"].ToString();
            nopdjg = result_data["NOXPD"].ToString();
            // hcnoxz and hcnopdjg copy NOXXZ and NOXPD, the same columns already given to noxz and
            // nopdjg.
            hcnoxz = result_data["NOXXZ"].ToString();
            // Parses the NOXZL and HCZL texts as floats under the current culture and prints their
            // sum with default float formatting, e.g. "0.5" and "0.25" give "0.75". An empty or
            // non-numeric cell throws FormatException.
            hcnoclz = (float.Parse(result_data["NOXZL"].ToString()) + float.Parse(result_data["HCZL"].ToString())).ToString();
            hcnopdjg = result_data["NOXPD"].ToString();
            lambda = result_data["LAMBDA"].ToString();
            csljccsj = result_data["CSLJCCSJ"].ToString();
            csljcccs = result_data["LJCCCS"].ToString();
            xslc = result_data["XSLC"].ToString();
            cssj = result_data["CSSJ"].ToString();
            cgjsdgl = result_data["POWER"].ToString();
            PDJG=result_data["ZHPD"].ToString();

        }
    }

}

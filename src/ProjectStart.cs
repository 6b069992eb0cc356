/*
 * Stores the twelve constructor arguments as fields, translating only jcff from a text code into a
 * numeric string.
 */
namespace RalbeTro
{
    public class ProjectStart
    {
        public string jylsh;
        public string jycs;
        public string jczbh;
        public string jcgwh;
        public string hphm;
        public string hpzl;
        public string ycy;
        public string czy;
        public string jcff;
        public string ljxslc;
        public string dqsj;
        public string jcbbh;
        public ProjectStart(string jylsh, string jycs, string jczbh, string jcgwh,
            string hphm, string hpzl, string ycy, string czy, string jcff,
            string ljxslc, string dqsj, string jcbbh)
        {
            this.jylsh = jylsh;
            this.jycs = jycs;
            this.jczbh = jczbh;
            this.jcgwh = jcgwh;
            this.hphm = hphm;
            this.hpzl = hpzl;
            this.ycy = ycy;
            this.czy = czy;
            // The match is exact and case-sensitive, e.g. "ASM" becomes "2" and "LZ" becomes "10";
            // codes 6, 7 and 9 are never produced. Any unlisted value, "asm" included, leaves
            // this.jcff null. A null jcff does the same, since a switch on a null string matches
            // no constant case.
            switch (jcff)
            { 
                case "SDS":
                    this.jcff = "1";
                    break;
                case "ASM":
                    this.jcff = "2";
                    break;
                case "VMAS":
                    this.jcff = "3";
                    break;
                case "JZJS":
                    this.jcff = "4";
                    break;
                case "ZYJS":
                    this.jcff = "5";
                    break;
                case "SDSM":
                    this.jcff = "8";
                    break;
                case "LZ":
                    this.jcff = "10";
                    break;
            }
            this.ljxslc = ljxslc;
            this.dqsj = dqsj;
            this.jcbbh = jcbbh;

        }
    }
}

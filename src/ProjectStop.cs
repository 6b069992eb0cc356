/*
 * Stores the seven constructor arguments, cleaning only hphm on the way in.
 */
using System;

namespace RalbeTro
{
    public class ProjectStop
    {
        public string jylsh;
        public string jycs;
        public string jczbh;
        public string jcgwh;
        public string hphm;
        public string hpzl;
        public string pdjg;
        public ProjectStop(string jylsh, string jycs, string jczbh, string jcgwh,
            string hphm,string hpzl, string pdjg)
        {
            this.jylsh = jylsh;
            this.jycs = jycs;
            this.jczbh = jczbh;
            this.jcgwh = jcgwh;
            // Replace removes every "(Q)", e.g. "AB12(Q)" becomes "AB12"; a null hphm throws
            // NullReferenceException.
            this.hphm = hphm.Replace("(Q)","");
            this.hpzl = hpzl;
            this.pdjg = pdjg;
        }
    }
}

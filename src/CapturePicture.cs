/*
 * Stores the six constructor arguments, reformatting only photo_date on the way in.
 */
using System;

namespace RalbeTro
{
    public class CapturePicture
    {
        public string jylsh;
        public string jycs;
        public string jczbh;
        public string jcgwh;
        public string zpbh;
        public string photo_date;
        public CapturePicture(string jylsh, string jycs, string jczbh, string jcgwh,
            string zpbh, string photo_date)
        {
            this.jylsh = jylsh;
            this.jycs = jycs;
            this.jczbh = jczbh;
            this.jcgwh = jcgwh;
            this.zpbh = zpbh;
            // DateTime.Parse reads the text under the current culture and rewrites it as
            // yyyy-MM-dd HH:mm:ss. Unparseable text throws FormatException, and null throws
            // ArgumentNullException.
            this.photo_date = DateTime.Parse(photo_date).ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}

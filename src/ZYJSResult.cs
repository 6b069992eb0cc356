/*
 * Copies one DataRow into string fields through ToString and takes four more values from the zs
 * array. zs needs at least four elements or the constructor throws IndexOutOfRangeException, and a
 * null zs throws NullReferenceException.
 */
namespace RalbeTro
{
    public class ZYJSResult
    {
        public string jylsh;
        public string jycs;
        public string wd;
        public string dqy;
        public string xdsd;
        public string fdjdszs;
        public string smoke3;//第一次测量值
        public string smoke2;//第二次测量值
        public string smoke1;//第三次测量值
        public string pjz;
        public string pdjg;
        public string xz;
        public string edzs;//额定转速
        public string fdjzs3;//第三次实测值 的转速
        public string fdjzs2;//第二次实测值 的转速
        public string fdjzs1;//第一次实测值 的转速

        public ZYJSResult(System.Data.DataRow result_data, string[] zs) 
        {
            jylsh = result_data["JYLSH"].ToString();
            jycs = result_data["JYCS"].ToString();
            wd = result_data["WD"].ToString();
            dqy = result_data["DQY"].ToString();
            xdsd = result_data["SD"].ToString();
            fdjdszs = result_data["DSZS"].ToString();
            smoke1 = result_data["THIRDDATA"].ToString();
            smoke2 = result_data["SECONDDATA"].ToString();
            smoke3 = result_data["FIRSTDATA"].ToString();
            pjz = result_data["AVERAGEDATA"].ToString();
            pdjg = result_data["ZHPD"].ToString();
            xz = result_data["YDXZ"].ToString();
            // After its first element, zs is read in reverse: for zs = {a, b, c, d}, edzs is a,
            // fdjzs3 is b, fdjzs2 is c and fdjzs1 is d.
            edzs = zs[0];
            fdjzs1 = zs[3];
            fdjzs2 = zs[2];
            fdjzs3 = zs[1];

        }
    }
}

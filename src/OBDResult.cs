/*
 * Builds one record from a DataRow plus five arguments. Two of them, jylsh and jccs, are stored
 * directly instead of row columns, and is_gas picks which monitor positions are checked. The TX
 * column decides the path. An exact "1" reads the diagnostic columns, splits the ZDJXZT, CALID and
 * CVN texts and then caps string lengths. Any other value fills the same fields with fixed empty
 * forms. Every row read goes through ToString, so a DBNull cell becomes an empty string and an
 * absent column throws ArgumentException.
 */
using System;
using System.Linq;

namespace RalbeTro
{
    public class OBDResult
    {
        public string jylsh;
        public string testtimes;
        public string jyksrq;
        public string jyjsrq;
        public string jyy;
        public string jyjg;
        public string obdzdyscqy;
        public string obdzdyxh;
        public string vin;
        public string obdyq;
        public string gzjg;
        public string tx; //通讯状态
        public string txbz; //通讯不正常原因
        public string bj; //是否曾亮故障灯
        public string bjbz; //是否关闭状态
        public string jxxm;
        public string jxxmbz;
        public string odometer; //读取发动机里程数
        public string odomil; //发动机里程数
        public string enginecalid;
        public string enginecvn;
        public string hclcalid;
        public string hclcvn;
        public string othercalid;
        public string othercvn;
        public string iupr1;
        public string iupr2;
        public string iupr3;
        public string iupr4;
        public string iupr5;
        public string iupr6;
        public string iupr7;
        public string iupr8;
        public string iupr9;
        public string iupr10;
        public string iupr11;
            
        public OBDResult(System.Data.DataRow result_data,string jylsh,string jccs,string OBDZZC,string OBDXH,bool is_gas)
        {
            obdzdyscqy = OBDZZC;
            obdzdyxh = OBDXH;
            this.jylsh = jylsh;
            this.testtimes = jccs;
            jyksrq = result_data["StartTime"].ToString();
            jyjsrq = result_data["EndTime"].ToString();
            jyy = result_data["BY1"].ToString();
            jyjg = result_data["PDJG"].ToString();
            tx = result_data["TX"].ToString();
            // TXSBYY maps "0" and "3" to an empty string and "1" and "2" to their own texts.
            // Anything else, including an empty cell, maps to "连接后不能通讯". This mapping runs
            // whatever tx holds.
            txbz = result_data["TXSBYY"].ToString() == "0" ? ""
                : result_data["TXSBYY"].ToString() == "1" ? "找不到接口"
                : result_data["TXSBYY"].ToString() == "2" ? "接口损坏"
                : result_data["TXSBYY"].ToString() == "3" ? "" : "连接后不能通讯";
            // Only an exact "1" enters this branch; an empty TX cell or any other code takes the
            // else branch below.
            if (tx == "1")
            {
                vin = result_data["VIN"].ToString();
                obdyq = result_data["XSJYYQ"].ToString();
                gzjg = result_data["XSMILZT"].ToString();
                bj = result_data["SCMILZT"].ToString();
                bjbz = result_data["GZDM"].ToString();
                // Split keeps empty parts, so positions stay fixed. The gas path reads up to index
                // 8 and the other path up to index 14, so a shorter ZDJXZT text throws
                // IndexOutOfRangeException once jxxm is not "1".
                string[] jxzxt = result_data["ZDJXZT"].ToString().Split('/');
                jxxm = jxzxt[0];
                if (jxxm == "1")//1全部通过 0 未通过
                    jxxmbz = "";
                else
                {
                    // Each failing monitor adds its name followed by "、". If every checked
                    // position holds something other than "0", jxxmbz ends up empty even though
                    // jxxm was not "1".
                    if (is_gas)
                    {
                        /*
                        催化器转换、氧传感器、氧传感器加热器、废气再循环 其中任一未通过则检查结果为不合格
						催化器转换: jxzxt[3] 0：未通过 1：通过
						氧传感器: jxzxt[5] 0：未通过 1：通过
						氧传感器加热器: jxzxt[6] 0：未通过 1：通过
						废气再循环: jxzxt[8] 0：未通过 1：通过
                         */

                        jxxmbz = (jxzxt[3] == "0" ? "催化器、" : "") +
                            (jxzxt[5] == "0" ? "氧传感器、" : "") +
                            (jxzxt[6] == "0" ? "氧传感器加热器、" : "") +
                            (jxzxt[8] == "0" ? "废气再循环" : "");
                    }
                    else
                    {
                        /*
                     SCR、POC、DOC、DPF、废气再循环 其中任一项未通过则整个项目未通过
					SCR: jxzxt[11] 0：未通过 1：通过
					POC: jxzxt[12] 0：未通过 1：通过
					DOC: jxzxt[13] 0：未通过 1：通过
					DPF: jxzxt[14] 0：未通过 1：通过
					废气再循环: jxzxt[8] 0：未通过 1：通过
                         */

                        jxxmbz = (jxzxt[11] == "0" ? "SCR、" : "") +
                            (jxzxt[12] == "0" ? "POC、" : "") +
                            (jxzxt[13] == "0" ? "DOC、" : "") +
                            (jxzxt[14] == "0" ? "DPF、" : "") +
                            (jxzxt[8] == "0" ? "废气再循环" : "");

                    }
                    // Drops the separator left after the last name, e.g. "催化器、氧传感器、" becomes
                    // "催化器、氧传感器".
                    jxxmbz = jxxmbz.TrimEnd('、');

                }
                odometer = result_data["XSLC"].ToString();
                odomil = result_data["MILXSLC"].ToString();
                // NUL characters are stripped and the text is trimmed before splitting; the CVN
                // text below gets neither treatment.
                string calids = result_data["CALID"].ToString().Replace("\0", "").Trim();
                string cvns = result_data["CVN"].ToString();
                if (calids.Contains("_|_"))
                {
                    // Split at "_|_" only, so an '_' inside an ID stays. E.g. "E_1_|_H2_|_O3"
                    // gives E_1, H2 and O3; with two parts the other module's ID is empty.
                    string[] calidarray=calids.Split(new string[] { "_|_" }, StringSplitOptions.None);
                    //输出为 0发动机_1后处理_2其他模块
                    enginecalid = calidarray[0];
                    // Because the Contains check passed, the split has at least two parts and
                    // index 1 always exists. Any parts beyond the third are ignored.
                    hclcalid = calidarray[1];
                    othercalid = calidarray.Length > 2 ? calidarray[2] : "";
                }
                else
                {
                    // A CALID text without "_|_", even a non-empty single ID, leaves all three IDs
                    // empty.
                    enginecalid = "";
                    hclcalid = "";
                    othercalid = "";
                }
                // CVN follows the same split rules as CALID: at least two parts when the separator
                // is present, a third only if one exists, and all three empty otherwise.
                if (cvns.Contains("_|_"))
                {
                    string[] cvnarray=cvns.Split(new string[] { "_|_" }, StringSplitOptions.None);
                    enginecvn = cvnarray[0];
                    hclcvn = cvnarray[1];
                    othercvn = cvnarray.Length > 2 ? cvnarray[2] : "";
                }
                else
                {
                    enginecvn = "";
                    hclcvn = "";
                    othercvn = "";
                }

                iupr1 = result_data["IUPR1"].ToString();
                iupr2 = result_data["IUPR2"].ToString();
                iupr3 = result_data["IUPR3"].ToString();
                iupr4 = result_data["IUPR4"].ToString();
                iupr5 = result_data["IUPR5"].ToString();
                iupr6 = result_data["IUPR6"].ToString();
                iupr7 = result_data["IUPR7"].ToString();
                iupr8 = result_data["IUPR8"].ToString();
                iupr9 = result_data["IUPR9"].ToString();
                iupr10 = result_data["IUPR10"].ToString();
                iupr11 = result_data["IUPR11"].ToString();

                // Caps each text at a fixed length by keeping its leading characters, e.g. a
                // 25-character jyy keeps its first 20. obdzdyscqy and obdzdyxh come from the
                // arguments, so a null there throws NullReferenceException. These caps run only
                // when tx is "1", so in the else branch both argument strings also keep their full
                // length.
                if (jyy.Length > 20)
                    jyy = jyy.Substring(0, 20);
                if (obdzdyscqy.Length > 100)
                    obdzdyscqy = obdzdyscqy.Substring(0, 100);
                if( obdzdyxh.Length > 100)
                    obdzdyxh = obdzdyxh.Substring(0, 100);
               if( vin.Length > 30)
                    vin = vin.Substring(0, 30);
                if( obdyq.Length > 30)
                    obdyq = obdyq.Substring(0, 30);
                if( txbz.Length >200)
                    txbz = txbz.Substring(0, 200);
                if( bjbz.Length >200)
                    bjbz = bjbz.Substring(0, 200);
                if( jxxmbz.Length > 200)
                    jxxmbz = jxxmbz.Substring(0, 200);
                // odometer and odomil keep only their first 8 characters, so a longer number loses
                // its trailing digits, e.g. "123456789" becomes "12345678".
                if( odometer.Length > 8 )
                    odometer = odometer.Substring(0, 8);
                if( odomil.Length > 8 )
                    odomil = odomil.Substring(0, 8);
               if( enginecalid.Length > 64 )
                    enginecalid = enginecalid.Substring(0, 64);
                if( enginecvn.Length > 64 )
                    enginecvn = enginecvn.Substring(0, 64);
               if( hclcalid.Length > 64 )
                    hclcalid = hclcalid.Substring(0, 64);
                if( hclcvn.Length > 64 )
                    hclcvn = hclcvn.Substring(0, 64);
                if( othercalid.Length > 64 )
                    othercalid = othercalid.Substring(0, 64);
                if( othercvn.Length > 64 )
                    othercvn = othercvn.Substring(0, 64);

            }
            else
            {
                // With no communication, the diagnostic fields are empty strings, never null, and
                // jyy and txbz keep their untrimmed values.
                vin = "";
                obdyq = "";
                gzjg = "";
                bj = "";
                bjbz = "";
                jxxm = "";
                jxxmbz = "";
                odometer = "";
                odomil = "";
                enginecalid="";
                enginecvn="";
                hclcalid="";
                hclcvn="";
                othercalid="";
                othercvn="";
                // The seven monitor ratios are sent with their three parts empty: writeOBDResult
                // reads three "_&_"-separated parts from each.
                iupr1 = "_&__&_";
                iupr2 = "_&__&_";
                iupr3 = "_&__&_";
                iupr4 = "_&__&_";
                iupr5 = "_&__&_";
                iupr6 = "_&__&_";
                iupr7 = "_&__&_";
                // iupr8 to iupr11 become plain empty strings rather than the three-part form given
                // to the first seven.
                iupr8 = "";
                iupr9 = "";
                iupr10 = "";
                iupr11 = "";
            }
            
        }
    }
}

/*
 * Wraps a remote inspection service behind one class that builds XML requests, sends them and
 * turns the replies into return values. Each public call builds its own XmlDocument, with a head
 * holding the organ, jkxlh, an interface id (jkid) and a millisecond timestamp (sjc), plus a body
 * taken from the caller's model or Hashtable. Query calls go through VeptsOutAccess.query and are
 * parsed by ReadSeachDatatable into a DataTable. Write calls go through VeptsOutAccess.write and
 * are parsed by ReadACKString into a code and message pair. Every reply is URL-decoded and logged
 * through FileOpreate.SaveLog before parsing. The only state shared between calls is the
 * credentials and the lookup tables filled by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using System.Text;
using System.Xml;
using System.Collections;
using System.IO;

namespace RalbeTro
{
    /// <summary>
    /// Holds one service proxy and four credential strings for its whole life. No method changes
    /// that state after construction, so every request from one instance carries the same organ and
    /// jkxlh. Each method builds a fresh XmlDocument, so calls share no XML nodes. None of the
    /// methods throws to its caller: failures are caught, logged, and turned into a false, a null
    /// or a message text.
    /// </summary>
    public class Interface
    {
        /// <summary>
        /// Created once in the constructor from the caller's url. Query methods (time sync, vehicle
        /// lists, vehicle info, OBD history) call query(); result, process, self-check and
        /// calibration writes call write(). Both replies are URL-decoded before anything reads
        /// them.
        /// </summary>
        VeptsOutAccess outlineservice = null;

        /// <summary>
        /// Set from the constructor's jczID argument. It fills the head's organ element on every
        /// request and is also sent as tsno in the bodies built by writeEndTest, writeProjectStart,
        /// writeProjectStop and writeCapturePicture.
        /// </summary>
        string Organ = "";
        /// <summary>
        /// Sent unchanged as the head's jkxlh element on every request this class builds, including
        /// the self-check and calibration writes.
        /// </summary>
        string Jkxlh = "";
        /// <summary>
        /// Read only by writeProjectStart, which passes it through DataChange.encodeUTF8 into the
        /// zlkzy element. It is fixed per instance, so every project start from this object carries
        /// the same value.
        /// </summary>
        string Zlkzr = "";
        /// <summary>
        /// Read only by writeProjectStart, which passes it through DataChange.encodeUTF8 into the
        /// sqr element, as with Zlkzr.
        /// </summary>
        string Sqr = "";
        /// <summary>
        /// Maps each Chinese hpzl name to its two-digit code string. writeEndTest looks up its hpzl
        /// argument here, so a name with no key yields null and makes that call fail inside its
        /// catch block. Any name added must be added to ht_hpzl_name as well to keep the two tables
        /// inverse.
        /// </summary>
        public Hashtable ht_hpzl_code = new Hashtable();
        /// <summary>
        /// The inverse of ht_hpzl_code: code string to Chinese name. Keys are strings such as "02",
        /// so a lookup with "2" or with an int finds nothing.
        /// </summary>
        public Hashtable ht_hpzl_name = new Hashtable();
        /// <summary>
        /// Maps a cpys name to a single-digit code string "0" to "5". It is the inverse of
        /// ht_cpys_name.
        /// </summary>
        public Hashtable ht_cpys_code = new Hashtable();
        /// <summary>
        /// Maps the cpys code strings "0" to "5" back to their names. Hashtable compares keys with
        /// object equality, so a boxed int 0 never matches the string "0".
        /// </summary>
        public Hashtable ht_cpys_name = new Hashtable();
        /// <summary>
        /// Maps rlzl letter codes to names. "AC" is a key of its own, so looking it up returns that
        /// entry and does not combine the "A" and "C" entries.
        /// </summary>
        public Hashtable ht_rlzl_name = new Hashtable();
        /// <summary>
        /// Maps jclx code strings "1" to "6" to names. No method here reads it; it is public for
        /// callers.
        /// </summary>
        public Hashtable ht_jclx_name = new Hashtable();

        /// <summary>
        /// Fills all six lookup tables before storing the credentials and creating the service.
        /// Hashtable.Add throws ArgumentException on a duplicate key, so adding a name or code
        /// already present makes construction fail before outlineservice is set. The constructor
        /// does no network work of its own beyond whatever the VeptsOutAccess constructor does.
        /// </summary>
        public Interface(string url, string jkxlh, string jczID, string zlkzr, string sqr)
        {
            // The codes are not contiguous: after "24" come "51", "52" and "99". Callers should
            // look them up here and not compute them from a position. "其他" maps to "99" in this
            // table but to "5" in ht_cpys_code, so the two tables must not be mixed.
            ht_hpzl_code.Add("大型汽车", "01");
            ht_hpzl_code.Add("小型汽车", "02");
            ht_hpzl_code.Add("使馆汽车", "03");
            ht_hpzl_code.Add("领馆汽车", "04");
            ht_hpzl_code.Add("境外汽车", "05");
            ht_hpzl_code.Add("外籍汽车", "06");
            ht_hpzl_code.Add("两、三轮摩托车", "07");
            ht_hpzl_code.Add("轻便摩托车", "08");
            ht_hpzl_code.Add("使馆摩托车", "09");
            ht_hpzl_code.Add("领馆摩托车", "10");
            ht_hpzl_code.Add("境外摩托车", "11");
            ht_hpzl_code.Add("外籍摩托车", "12");
            ht_hpzl_code.Add("低速货车", "13");
            ht_hpzl_code.Add("拖拉机", "14");
            ht_hpzl_code.Add("挂车", "15");
            ht_hpzl_code.Add("教练汽车", "16");
            ht_hpzl_code.Add("教练摩托车", "17");
            ht_hpzl_code.Add("试验汽车", "18");
            ht_hpzl_code.Add("试验摩托车", "19");
            ht_hpzl_code.Add("临时入境汽车", "20");
            ht_hpzl_code.Add("临时入境摩托车", "21");
            ht_hpzl_code.Add("临时行驶汽车", "22");
            ht_hpzl_code.Add("警用汽车", "23");
            ht_hpzl_code.Add("警用摩托", "24");
            ht_hpzl_code.Add("大新能源汽车", "51");
            ht_hpzl_code.Add("小新能源汽车", "52");
            ht_hpzl_code.Add("其他", "99");

            // Same 27 pairs as ht_hpzl_code, reversed. Editing one table without the other breaks
            // the round trip name to code to name.
            ht_hpzl_name.Add("01", "大型汽车");
            ht_hpzl_name.Add("02", "小型汽车");
            ht_hpzl_name.Add("03", "使馆汽车");
            ht_hpzl_name.Add("04", "领馆汽车");
            ht_hpzl_name.Add("05", "境外汽车");
            ht_hpzl_name.Add("06", "外籍汽车");
            ht_hpzl_name.Add("07", "两、三轮摩托车");
            ht_hpzl_name.Add("08", "轻便摩托车");
            ht_hpzl_name.Add("09", "使馆摩托车");
            ht_hpzl_name.Add("10", "领馆摩托车");
            ht_hpzl_name.Add("11", "境外摩托车");
            ht_hpzl_name.Add("12", "外籍摩托车");
            ht_hpzl_name.Add("13", "低速货车");
            ht_hpzl_name.Add("14", "拖拉机");
            ht_hpzl_name.Add("15", "挂车");
            ht_hpzl_name.Add("16", "教练汽车");
            ht_hpzl_name.Add("17", "教练摩托车");
            ht_hpzl_name.Add("18", "试验汽车");
            ht_hpzl_name.Add("19", "试验摩托车");
            ht_hpzl_name.Add("20", "临时入境汽车");
            ht_hpzl_name.Add("21", "临时入境摩托车");
            ht_hpzl_name.Add("22", "临时行驶汽车");
            ht_hpzl_name.Add("23", "警用汽车");
            ht_hpzl_name.Add("24", "警用摩托");
            ht_hpzl_name.Add("51", "大新能源汽车");
            ht_hpzl_name.Add("52", "小新能源汽车");
            ht_hpzl_name.Add("99", "其他");

            // Six entries, keyed by the strings "0" through "5".
            ht_cpys_name.Add("0", "蓝牌");
            ht_cpys_name.Add("1", "黄牌");
            ht_cpys_name.Add("2", "白牌");
            ht_cpys_name.Add("3", "黑牌");
            ht_cpys_name.Add("4", "新能源");
            ht_cpys_name.Add("5", "其他");

            // Exact inverse of ht_cpys_name; both must hold the same six pairs.
            ht_cpys_code.Add("蓝牌", "0");
            ht_cpys_code.Add("黄牌", "1");
            ht_cpys_code.Add("白牌", "2");
            ht_cpys_code.Add("黑牌", "3");
            ht_cpys_code.Add("新能源", "4");
            ht_cpys_code.Add("其他", "5");

            // Fifteen entries: the letters A to F, L to Q, Y and Z, plus the two-letter key "AC".
            ht_rlzl_name.Add("A", "汽油");
            ht_rlzl_name.Add("B", "柴油");
            ht_rlzl_name.Add("C", "电");
            ht_rlzl_name.Add("D", "混合油");
            ht_rlzl_name.Add("E", "天然气");
            ht_rlzl_name.Add("F", "液化石油气");
            ht_rlzl_name.Add("L", "甲醇");
            ht_rlzl_name.Add("M", "乙醇");
            ht_rlzl_name.Add("N", "太阳能");
            ht_rlzl_name.Add("O", "混合动力");
            ht_rlzl_name.Add("P", "氢");
            ht_rlzl_name.Add("Q", "生物燃料");
            ht_rlzl_name.Add("Y", "无(仅限全挂车等无动力的)");
            ht_rlzl_name.Add("Z", "其它");
            ht_rlzl_name.Add("AC", "汽油电力混合");

            // Six entries keyed "1" to "6".
            ht_jclx_name.Add("1", "定期检验");
            ht_jclx_name.Add("2", "注册登记检验");
            ht_jclx_name.Add("3", "实验比对");
            ht_jclx_name.Add("4", "转入检验");
            ht_jclx_name.Add("5", "委托检验");
            ht_jclx_name.Add("6", "黄改绿检验");

            // Credentials are stored only after the tables are filled, so a throwing Add leaves
            // the object unbuilt rather than half configured.
            Organ = jczID;
            Jkxlh = jkxlh;
            Zlkzr = zlkzr;
            Sqr = sqr;
            // Last step of construction; every request method relies on this field being non-null.
            outlineservice = new VeptsOutAccess(url);
        }
        /// <summary>
        /// get system time
        /// </summary>
        public bool GetSystemDatetime(out DateTime now_time)
        {
            // Gives the out parameter a value on every path. Paths that reach DateTime.TryParse
            // overwrite it, and a failed TryParse leaves DateTime.MinValue, so callers must trust
            // now_time only when the method returns true.
            now_time = System.DateTime.Now;
            try
            {
                #region send the xmlstring
                // Query requests have the shape root > head + vehispara, with vehispara directly
                // under root. Write methods instead nest vehispara inside a body element.
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                // SelectSingleNode returns the root element appended just above; the code appends
                // head and body through this reference.
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("vehispara");   //create body node
                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                // SJ001 is the interface id the server dispatches on; every method puts a
                // different fixed jkid in this same slot.
                node_jkid.InnerText = "SJ001";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                // The sjc timestamp uses the local clock with milliseconds, for example the
                // pattern yyyy-MM-dd HH:mm:ss.fff gives a 23-character string.
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");

                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                // Sends vehispara as an empty element; the time query takes no parameters.
                body.InnerText = "";

                node_root.AppendChild(head);
                node_root.AppendChild(body);

                // DataChange.ConvertXmlToString turns the document into the string sent over the
                // wire and written to the log.
                string carinfo = DataChange.ConvertXmlToString(CarInfo);
                
                #endregion

                #region receive the xmlstring
                // The reply is URL-decoded before logging and parsing. If query throws, control
                // jumps to the outer catch and the method returns false.
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.query(carinfo));
                // The request and the decoded reply are logged together so one log entry shows the
                // full exchange.
                FileOpreate.SaveLog("SEND:" + "\r\n" + carinfo + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "时间同步", 3);

                System.Data.DataTable DataTableResult = new System.Data.DataTable();
                string info = "";

                // ReadSeachDatatable returns null when the reply cannot be parsed, and an empty
                // table when the head code is not "1" or no body is found. The null-and-count test
                // sends all three cases to return false. The info text is discarded here.
                DataTableResult = ReadSeachDatatable(receivestr,out info);
                if(DataTableResult!=null && DataTableResult.Rows.Count>0)
                {
                    try
                    {
                        // Only the first row's syndate column is used. If the reply table has no
                        // such column, the DataRow indexer throws and the inner catch returns
                        // false.
                        string timestr = DataTableResult.Rows[0]["syndate"].ToString();

                        string strtime = "";
                        // An empty syndate returns false at once, without calling TryParse.
                        if (timestr.Length > 0)
                        {
                            // Rebuilds a timestamp whose milliseconds follow a colon. A
                            // 23-character value in the form yyyy-MM-dd HH:mm:ss:fff has its last
                            // ':' at index 19, so it becomes the first 19 characters, a '.', and
                            // the last three characters. Any value of 19 characters or fewer, or
                            // whose last colon sits elsewhere, leaves strtime empty, so the parse
                            // below fails.
                            if (timestr.Length > 19 && timestr.LastIndexOf(":") == 19)
                                strtime = timestr.Substring(0, 19) + "." + timestr.Substring(timestr.Length - 3, 3);
                            // Returns true only when the rebuilt text parses. The parsed time is
                            // written straight into now_time; it is not applied to the system
                            // clock here.
                            if (DateTime.TryParse(strtime, out now_time))
                                return true;
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    catch (Exception ex)
                    {
                        // Covers a failing row or column access. It logs under a separate caption
                        // from the outer catch, so format problems and transport problems can be
                        // told apart in the log.
                        FileOpreate.SaveLog("时间数据格式失败，原因：" + ex.Message, "时间同步失败", 3);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Catches failures in building, sending or decoding. now_time still holds the
                // local time set at entry, but the false result marks it as unsynchronised.
                FileOpreate.SaveLog("执行时间同步失败，原因：" + ex.Message, "时间同步", 3);
                return false;
            }
        }

        /// <summary>
        /// get the veh which in the check station but not check
        /// </summary>
        public DataTable GetVehicleList(out string error_info)
        {
            // Starts empty so the success path always assigns it through ReadSeachDatatable.
            // Callers get "success", a server message, an empty-result text, a parse-failure text
            // or an exception message.
            error_info = "";
            try
            {
                #region 组织发送的信息
                // Request shape is the same as the time query: root > head + vehispara, with an
                // empty vehispara and the DJ001 jkid.
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("vehispara");   //create body node
                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "DJ001";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");

                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                node_root.AppendChild(head);
                node_root.AppendChild(body);

                string carinfo = DataChange.ConvertXmlToString(CarInfo);
                #endregion 组织发送信息

                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.query(carinfo));
                // Only the decoded reply is logged, not the request, unlike the other query
                // methods.
                FileOpreate.SaveLog(receivestr, "RECEIVED", 3);
                // The parse result is returned as is: a filled table, an empty table when the
                // server code is not "1" or there is no body, or null when the reply cannot be
                // parsed.
                return ReadSeachDatatable(receivestr,out error_info);
            }
            catch (Exception ex)
            {
                // Transport or build failures return null with the exception text in error_info,
                // so null alone does not tell a parse failure from a network failure.
                error_info = ex.Message;
                FileOpreate.SaveLog("执行获取待检列表失败，原因：" + ex.Message, "待检列表", 3);
                return null;
            }
        }
        /// <summary>
        /// get the veh information
        /// </summary>
        public DataTable GetCarInfo(string JYLSH, string TESTTIMES, out string error_info)
        {
            // Sends DL003 with the given JYLSH and TESTTIMES. The strings are not checked; empty
            // values are sent as empty elements.
            error_info = "";
            try
            {
                #region send information
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("vehispara");   //create body node
                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "DL003";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                // The two body elements are appended in this order, jylsh then testtimes, and
                // GetCarInfoByLsh builds the same body.
                XmlElement node_jylsh = CarInfo.CreateElement("jylsh");
                node_jylsh.InnerText = JYLSH;
                XmlElement node_testtimes = CarInfo.CreateElement("testtimes");
                node_testtimes.InnerText = TESTTIMES;

                body.AppendChild(node_jylsh);
                body.AppendChild(node_testtimes);

                node_root.AppendChild(head);
                node_root.AppendChild(body);

                string carinfo = DataChange.ConvertXmlToString(CarInfo);
                #endregion send information

                // Uses query, not write, because the server returns data rows here rather than
                // only an acknowledgement.
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.query(carinfo));

                // The log entry is prefixed with the jkid so DL003 and DL002 exchanges can be told
                // apart in the same log.
                FileOpreate.SaveLog("DL003" + "\r\n" + "SEND:" + "\r\n" + carinfo + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "获取待检列表", 3);
                return ReadSeachDatatable(receivestr,out error_info);
            }
            catch (Exception ex)
            {
                error_info = ex.Message;
                // The failure log includes both the JYLSH and TESTTIMES values so a failed lookup
                // can be traced to its vehicle.
                FileOpreate.SaveLog("流水号" + JYLSH + "|检验次数" + TESTTIMES + "获取车辆信息失败，原因：" + ex.Message, "车辆信息", 3);
                return null;
            }
        }

        /// <summary>
        /// Builds the same request as GetCarInfo, but with jkid DL002 and different log captions.
        /// The return contract is the same: table, empty table or null, with error_info explaining
        /// which.
        /// </summary>
        public DataTable GetCarInfoByLsh(string JYLSH, string TESTTIMES, out string error_info)
        {
            error_info = "";
            try
            {
                #region send the xmlstring
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("vehispara");   //create body node
                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "DL002";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement node_jylsh = CarInfo.CreateElement("jylsh");
                node_jylsh.InnerText = JYLSH;
                XmlElement node_testtimes = CarInfo.CreateElement("testtimes");
                node_testtimes.InnerText = TESTTIMES;

                body.AppendChild(node_jylsh);
                body.AppendChild(node_testtimes);

                node_root.AppendChild(head);
                node_root.AppendChild(body);
                // Writes an entry with an empty body under the SEND caption before serialisation;
                // the full request text is logged only after the reply arrives.
                FileOpreate.SaveLog("" , "SEND", 3);
                string carinfo = DataChange.ConvertXmlToString(CarInfo);
                
                #endregion

                #region receive the xmlstring
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.query(carinfo));
                // Logged before parsing, so the raw reply is kept even when ReadSeachDatatable
                // later fails.
                FileOpreate.SaveLog("DL002" + "\r\n" + "SEND:" + "\r\n" + carinfo + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "查询车辆信息", 3);
                return ReadSeachDatatable(receivestr, out error_info);
                #endregion
            }
            catch (Exception ex)
            {
                error_info = ex.Message;
                FileOpreate.SaveLog("执行流水号" + JYLSH + "|检验次数" + TESTTIMES + "获取车辆信息失败，原因：" + ex.Message, "车辆信息", 3);
                return null;
            }
        }

        /// <summary>
        /// get the veh obd communication history
        /// </summary>
        public bool GetObdSuccessfulHistory(string clhp, string hpzl, string xh, string pp,out bool have_successful_history, out string shuo_ming)
        {
            // Starts true and is changed only when the server returns a row. When the query fails
            // or returns nothing, the method returns false but this flag stays true, so callers
            // must check the return value first.
            have_successful_history = true;
            shuo_ming = "";
            try
            {
                #region generate the xml information
                XmlDocument ObdCommuntion = new XmlDocument();
                XmlElement root = ObdCommuntion.CreateElement("", "root", "");
                ObdCommuntion.AppendChild(root);
                XmlNode node_root = ObdCommuntion.SelectSingleNode("root");

                XmlElement head = ObdCommuntion.CreateElement("head");   // create head node
                XmlElement body = ObdCommuntion.CreateElement("vehispara");   //create body node
                XmlElement node_organ = ObdCommuntion.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = ObdCommuntion.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = ObdCommuntion.CreateElement("jkid");
                node_jkid.InnerText = "TX001";
                XmlElement node_sjc = ObdCommuntion.CreateElement("sjc");
                node_sjc.InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement node_license = ObdCommuntion.CreateElement("license");
                // Only the license value goes through DataChange.encodeUTF8. hpzl, xh and pp are
                // sent as given.
                node_license.InnerText =DataChange.encodeUTF8(clhp);
                XmlElement node_licensecode1 = ObdCommuntion.CreateElement("licensecode");
                // hpzl is sent unchanged into licensecode; it is not converted through
                // ht_hpzl_code.
                node_licensecode1.InnerText = hpzl;
                XmlElement node_vehiclemodel = ObdCommuntion.CreateElement("vehiclemodel");
                node_vehiclemodel.InnerText = xh;
                XmlElement node_cpmc = ObdCommuntion.CreateElement("cpmc");
                node_cpmc.InnerText = pp;

                body.AppendChild(node_license);
                body.AppendChild(node_licensecode1);
                body.AppendChild(node_vehiclemodel);
                body.AppendChild(node_cpmc);

                node_root.AppendChild(head);
                node_root.AppendChild(body);
                #endregion generate the xml information

                // Logged before the request is sent, while shuo_ming is still empty, so this entry
                // only marks the start of the history lookup.
                FileOpreate.SaveLog(clhp +"|"+hpzl+"|"+pp+ "|"+shuo_ming+"OBD检测结果不合格，开始查询该车型通讯记录" , "SEND", 3);
                string sendstr = DataChange.ConvertXmlToString(ObdCommuntion);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.query(sendstr));
                FileOpreate.SaveLog("TX001" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "OBD通讯记录查询", 3);
                // ReadSeachDatatable writes its own status into shuo_ming. That text survives only
                // on the empty or null path below, and is overwritten there too.
                System.Data.DataTable DataTableResult = ReadSeachDatatable(receivestr,out shuo_ming);
                if (DataTableResult != null && DataTableResult.Rows.Count > 0)
                {
                    // Combines the server's result and bz columns into the explanation. A missing
                    // column throws and is handled by the catch.
                    shuo_ming = "查询结果：" + DataTableResult.Rows[0]["result"].ToString()+ "说明：" + DataTableResult.Rows[0]["bz"].ToString();
                    // Only the exact string "Y" counts as a successful history. Any other value,
                    // including lower-case "y" or an empty string, sets the flag false.
                    if (DataTableResult.Rows[0]["result"].ToString()=="Y")
                        have_successful_history = true;
                    else
                        have_successful_history = false;
                    // True means the lookup itself worked; whether the vehicle has a history is
                    // carried separately in have_successful_history.
                    return true;
                }
                else
                {
                    // Both the null and the empty-table results end here, replacing
                    // ReadSeachDatatable's info with one fixed text.
                    shuo_ming = "查询完成，但查询数据为空";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The exception text is stored with a prefix; the same text is then repeated in
                // the log entry.
                shuo_ming = "查询出错：" + ex.Message;
                FileOpreate.SaveLog(clhp + "|" + hpzl + "|" + pp + "|" + shuo_ming + "查询OBD通讯记录出错："+ex.Message, "OBD通讯记录查询", 3);
                return false;
            }
        }

        /// <summary>
        /// notify project finish
        /// </summary>
        public void writeEndTest(string jylsh, string jycs, string hphm,string hpzl, string zzlx, string zzyy,string lineid, out string code, out string message)
        {

            // Both outputs are preset to empty strings. If an exception occurs before
            // ReadACKString runs, code stays empty and only message is filled.
            code = "";
            message = "";

            try
            {
                // Write requests use root > head + body > vehispara, one level deeper than the
                // query requests.
                XmlDocument DataToSend = new XmlDocument();
                XmlElement root = DataToSend.CreateElement("", "root", "");
                DataToSend.AppendChild(root);
                XmlNode node_root = DataToSend.SelectSingleNode("root");

                XmlElement head = DataToSend.CreateElement("head");   // create head node
                XmlElement node_organ = DataToSend.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = DataToSend.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = DataToSend.CreateElement("jkid");
                node_jkid.InnerText = "JS002";
                XmlElement node_sjc = DataToSend.CreateElement("sjc");
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                // The body element wraps vehispara; the server receives the stop details inside
                // it.
                XmlElement body = DataToSend.CreateElement("body");   //create body node
                XmlElement vehispara = DataToSend.CreateElement("vehispara");   //create body node
                XmlElement node_jylsh = DataToSend.CreateElement("jylsh");
                node_jylsh.InnerText = jylsh;
                XmlElement node_testtimes = DataToSend.CreateElement("testtimes");
                node_testtimes.InnerText = jycs;
                XmlElement node_tsno = DataToSend.CreateElement("tsno");
                // tsno repeats the organ value from the constructor rather than taking a separate
                // argument.
                node_tsno.InnerText = Organ;
                XmlElement node_testlineno = DataToSend.CreateElement("testlineno");
                node_testlineno.InnerText = lineid;
                XmlElement node_license = DataToSend.CreateElement("license");
                node_license.InnerText = hphm;
                XmlElement node_licensecode2 = DataToSend.CreateElement("licensecode");
                // The caller passes the Chinese name and this converts it, so "小型汽车" is sent as
                // "02". A name not in the table makes the indexer return null, ToString then
                // throws, and the catch leaves code empty with the exception text in message, so
                // nothing is sent.
                node_licensecode2.InnerText = ht_hpzl_code[hpzl].ToString();
                XmlElement node_stoptype = DataToSend.CreateElement("stoptype");
                // zzlx and zzyy are sent unchanged; zzyy is not passed through encodeUTF8, unlike
                // the text fields in writeProjectStart.
                node_stoptype.InnerText = zzlx;
                XmlElement node_stopreason = DataToSend.CreateElement("stopreason");
                node_stopreason.InnerText = zzyy;

                vehispara.AppendChild(node_jylsh);
                vehispara.AppendChild(node_testtimes);
                vehispara.AppendChild(node_tsno);
                vehispara.AppendChild(node_testlineno);
                vehispara.AppendChild(node_license);
                vehispara.AppendChild(node_licensecode2);
                vehispara.AppendChild(node_stoptype);
                vehispara.AppendChild(node_stopreason);

                body.AppendChild(vehispara);
                
              

                // head is appended before body, so it comes first in the serialised document.
                node_root.AppendChild(head);
                node_root.AppendChild(body);

                string sendstr = DataChange.ConvertXmlToString(DataToSend);
                // Uses write. The decoded reply is parsed only for its head code and message.
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog("JS002_EndTest" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "ProjectEND", 3);
                // ReadACKString fills code and message from the reply's head. If it cannot parse
                // the reply it sets code empty and a fixed failure message; it does not throw.
                ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                // Reached on a failed lookup, build or send. code keeps its empty preset, which
                // callers can use to tell an exception from a server-side error code.
                message = ex.Message;
                FileOpreate.SaveLog("执行发送项目结束失败，原因：" + ex.Message, "项目结束", 3);
            }
        }


        /// <summary>
        /// Reads every body value from the ProjectStart model except tsno, zlkzy and sqr, which
        /// come from instance fields.
        /// </summary>
        public void writeProjectStart(ProjectStart model, out string code, out string message)
        {
            code = "";
            message = "";

            try
            {
                XmlDocument DataToSend = new XmlDocument();
                XmlElement root = DataToSend.CreateElement("", "root", "");
                DataToSend.AppendChild(root);
                XmlNode node_root = DataToSend.SelectSingleNode("root");

                XmlElement head = DataToSend.CreateElement("head");   // create head node
                XmlElement body = DataToSend.CreateElement("body");   //create body node
                XmlElement vehispara = DataToSend.CreateElement("vehispara");   //create body node
                XmlElement node_organ = DataToSend.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = DataToSend.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = DataToSend.CreateElement("jkid");
                node_jkid.InnerText = "KS001";
                XmlElement node_sjc = DataToSend.CreateElement("sjc");
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement node_jylsh = DataToSend.CreateElement("jylsh");
                // jylsh, jycs and jcgwh are copied unchanged into jylsh, testtimes and testlineno.
                node_jylsh.InnerText = model.jylsh;
                XmlElement node_testtimes = DataToSend.CreateElement("testtimes");
                node_testtimes.InnerText = model.jycs;
                XmlElement node_tsno = DataToSend.CreateElement("tsno");
                node_tsno.InnerText = Organ;
                XmlElement node_testlineno = DataToSend.CreateElement("testlineno");
                node_testlineno.InnerText = model.jcgwh;
                XmlElement node_license = DataToSend.CreateElement("license");
                // The text fields hphm, ycy and czy go through DataChange.encodeUTF8, as do Zlkzr
                // and Sqr. The code fields are sent as they are.
                node_license.InnerText = DataChange.encodeUTF8(model.hphm);
                XmlElement node_licensecode2 = DataToSend.CreateElement("licensecode");
                // model.hpzl is sent unchanged, whereas writeEndTest converts a name through
                // ht_hpzl_code. Callers must pass the form each method expects.
                node_licensecode2.InnerText = model.hpzl;
                XmlElement node_jcjsy = DataToSend.CreateElement("jcjsy");
                node_jcjsy.InnerText =DataChange.encodeUTF8(model.ycy);
                XmlElement node_jcczy = DataToSend.CreateElement("jcczy");
                node_jcczy.InnerText = DataChange.encodeUTF8(model.czy);
                XmlElement node_zlkzy = DataToSend.CreateElement("zlkzy");
                node_zlkzy.InnerText = DataChange.encodeUTF8(Zlkzr);
                XmlElement node_sqr = DataToSend.CreateElement("sqr");
                node_sqr.InnerText = DataChange.encodeUTF8(Sqr);
                XmlElement node_testtype = DataToSend.CreateElement("testtype");
                // jcff and ljxslc go into testtype and odometer without any checks.
                node_testtype.InnerText = model.jcff;
                XmlElement node_odometer = DataToSend.CreateElement("odometer");
                node_odometer.InnerText = model.ljxslc;
                XmlElement node_dqsj = DataToSend.CreateElement("dqsj");
                // dqsj is parsed with the current culture and re-emitted without milliseconds. A
                // null or unparseable value throws, and the catch leaves code empty without
                // sending anything.
                node_dqsj.InnerText = DateTime.Parse(model.dqsj).ToString("yyyy-MM-dd HH:mm:ss");
                XmlElement node_jcbbh = DataToSend.CreateElement("jcbbh");
                node_jcbbh.InnerText = model.jcbbh;

                // The append order here fixes the element order the server receives: the identity
                // fields, then the staff, test type, odometer, time and jcbbh.
                vehispara.AppendChild(node_jylsh);
                vehispara.AppendChild(node_testtimes);
                vehispara.AppendChild(node_tsno);
                vehispara.AppendChild(node_testlineno);
                vehispara.AppendChild(node_license);
                vehispara.AppendChild(node_licensecode2);
                vehispara.AppendChild(node_jcjsy);
                vehispara.AppendChild(node_jcczy);
                vehispara.AppendChild(node_zlkzy);
                vehispara.AppendChild(node_sqr);
                vehispara.AppendChild(node_testtype);
                vehispara.AppendChild(node_odometer);
                vehispara.AppendChild(node_dqsj);
                vehispara.AppendChild(node_jcbbh);

                body.AppendChild(vehispara);
                node_root.AppendChild(head);
                node_root.AppendChild(body);

                string sendstr = DataChange.ConvertXmlToString(DataToSend);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog("KS001" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "ProjectSTART", 3);
                // The outputs come from the reply head, as in the other write methods.
                ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行发送项目开始失败，原因：" + ex.Message, "项目开始", 3);
            }
        }

        /// <summary>
        /// Sends JS001 with the identity fields and one result flag. It logs under the same
        /// ProjectEND caption as writeEndTest, so the jkid prefix in the text is what tells them
        /// apart.
        /// </summary>
        public void writeProjectStop(ProjectStop model, out string code, out string message)
        {
            code = "";
            message = "";

            try
            {
                XmlDocument DataToSend = new XmlDocument();
                XmlElement root = DataToSend.CreateElement("", "root", "");
                DataToSend.AppendChild(root);
                XmlNode node_root = DataToSend.SelectSingleNode("root");

                XmlElement head = DataToSend.CreateElement("head");   // create head node
                XmlElement body = DataToSend.CreateElement("body");   //create body node
                XmlElement vehispara = DataToSend.CreateElement("vehispara");   //create body node
                XmlElement node_organ = DataToSend.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = DataToSend.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = DataToSend.CreateElement("jkid");
                node_jkid.InnerText = "JS001";
                XmlElement node_sjc = DataToSend.CreateElement("sjc");
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement node_jylsh = DataToSend.CreateElement("jylsh");
                node_jylsh.InnerText = model.jylsh;
                XmlElement node_testtimes = DataToSend.CreateElement("testtimes");
                node_testtimes.InnerText = model.jycs;
                XmlElement node_tsno = DataToSend.CreateElement("tsno");
                node_tsno.InnerText = Organ;
                XmlElement node_testlineno = DataToSend.CreateElement("testlineno");
                node_testlineno.InnerText = model.jcgwh;
                XmlElement node_license = DataToSend.CreateElement("license");
                node_license.InnerText =DataChange.encodeUTF8(model.hphm);
                XmlElement node_licensecode2 = DataToSend.CreateElement("licensecode");
                node_licensecode2.InnerText = model.hpzl;
                XmlElement node_result = DataToSend.CreateElement("result");
                // Both "合格" and "1" become "1"; anything else, including null, "0" or an empty
                // string, is sent as "0".
                node_result.InnerText = (model.pdjg == "合格" || model.pdjg == "1") ? "1" : "0";

                vehispara.AppendChild(node_jylsh);
                vehispara.AppendChild(node_testtimes);
                vehispara.AppendChild(node_tsno);
                vehispara.AppendChild(node_testlineno);
                vehispara.AppendChild(node_license);
                vehispara.AppendChild(node_licensecode2);
                vehispara.AppendChild(node_result);
                body.AppendChild(vehispara);
                node_root.AppendChild(head);
                node_root.AppendChild(body);

                string sendstr = DataChange.ConvertXmlToString(DataToSend);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                // The exchange is logged before ReadACKString runs, so the raw reply is kept even
                // when parsing fails.
                FileOpreate.SaveLog("JS001" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "ProjectEND", 3);
                ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行发送项目结束失败，原因：" + ex.Message, "项目结束", 3);
            }
        }

        /// <summary>
        /// Sends ZP002 with the photo identifiers only; the model carries no image data into this
        /// request.
        /// </summary>
        public void writeCapturePicture(CapturePicture model, out string code, out string message)
        {
            code = "";
            message = "";

            try
            {
                XmlDocument DataToSend = new XmlDocument();
                XmlElement root = DataToSend.CreateElement("", "root", "");
                DataToSend.AppendChild(root);
                XmlNode node_root = DataToSend.SelectSingleNode("root");

                XmlElement head = DataToSend.CreateElement("head");   // create head node
                XmlElement body = DataToSend.CreateElement("body");   //create body node
                XmlElement vehispara = DataToSend.CreateElement("vehispara");   //create body node
                XmlElement node_organ = DataToSend.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = DataToSend.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = DataToSend.CreateElement("jkid");
                node_jkid.InnerText = "ZP002";
                XmlElement node_sjc = DataToSend.CreateElement("sjc");
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement node_jylsh = DataToSend.CreateElement("jylsh");
                node_jylsh.InnerText = model.jylsh;
                XmlElement node_testtimes = DataToSend.CreateElement("testtimes");
                node_testtimes.InnerText = model.jycs;
                XmlElement node_tsno = DataToSend.CreateElement("tsno");
                node_tsno.InnerText = Organ;
                XmlElement node_testlineno = DataToSend.CreateElement("testlineno");
                node_testlineno.InnerText = model.jcgwh;
                XmlElement node_zpbh = DataToSend.CreateElement("zpbh");
                // zpbh and photo_date are copied as given; photo_date is not parsed or
                // reformatted, so the caller owns its format.
                node_zpbh.InnerText = model.zpbh;

                XmlElement node_photo_date = DataToSend.CreateElement("photo_date");
                node_photo_date.InnerText =model.photo_date;

                vehispara.AppendChild(node_jylsh);
                vehispara.AppendChild(node_testtimes);
                vehispara.AppendChild(node_tsno);
                vehispara.AppendChild(node_testlineno);
                vehispara.AppendChild(node_zpbh);
                vehispara.AppendChild(node_photo_date);
                body.AppendChild(vehispara);
                node_root.AppendChild(head);
                node_root.AppendChild(body);

                string sendstr = DataChange.ConvertXmlToString(DataToSend);
                // The request is logged before sending and the reply afterwards as a separate
                // entry, so a hanging or throwing write still leaves the request in the log.
                FileOpreate.SaveLog("ZP002" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" , "ZP_log", 3);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog( "RECEIVED:" + "\r\n" + receivestr, "ZP_log", 3);
                // A decoded reply of exactly "Failed" returns at once with code and message still
                // empty, and ReadACKString is skipped. Any other text, including "failed" in
                // another case, goes to ReadACKString.
                if (receivestr == "Failed")
                {
                    return;
                }
                ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行发送检测照片失败，原因：" + ex.Message, "检测照片", 3);
            }
        }

        /// <summary>
        /// WRITE the vmas test result
        /// </summary>
        public void writeVmasResult(VmasResult model, out string code, out string message,VmasResult model_tf=null)
        {
            // Outputs start empty. When an exception is caught, only message is filled.
            code = "";
            message = "";

            try
            {
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node
                
                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "JC001";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node
                // The main record is marked id "0". The optional second record from model_tf is
                // marked id "1", so the server can tell the two apart inside one body.
                vehispara.SetAttribute("id", "0");
                XmlElement node_jylsh = CarInfo.CreateElement("jylsh");
                node_jylsh.InnerText = model.jylsh;
                XmlElement node_testtimes = CarInfo.CreateElement("testtimes");
                node_testtimes.InnerText = model.jycs;
                XmlElement node_wd = CarInfo.CreateElement("wd");
                node_wd.InnerText = model.wd;
                XmlElement node_dqy = CarInfo.CreateElement("dqy");
                node_dqy.InnerText = model.dqy;
                XmlElement node_xdsd = CarInfo.CreateElement("xdsd");
                node_xdsd.InnerText = model.xdsd;
                XmlElement node_colimit = CarInfo.CreateElement("colimit");
                node_colimit.InnerText = model.coxz;
                XmlElement node_co = CarInfo.CreateElement("co");
                node_co.InnerText = model.coclz;
                XmlElement node_cojudge = CarInfo.CreateElement("cojudge");
                // Only the exact text "合格" maps to "1"; every other value, including an empty
                // string, is sent as "0". All the judge fields below follow the same rule.
                node_cojudge.InnerText = model.copdjg=="合格"?"1":"0";
                XmlElement node_hclimit = CarInfo.CreateElement("hclimit");
                XmlElement node_hc = CarInfo.CreateElement("hc");
                node_hc.InnerText = model.hcclz;
                XmlElement node_hcjudge = CarInfo.CreateElement("hcjudge");

                // When hcpdjg is empty, hclimit and hcjudge are still appended but left empty, so
                // the server sees blank limit and judge for HC rather than a "0" fail flag. A null
                // hcpdjg also passes this test, and then hcjudge becomes "0".
                if (model.hcpdjg != "")
                {
                    node_hclimit.InnerText = model.hcxz;
                    node_hcjudge.InnerText = model.hcpdjg == "合格" ? "1" : "0";
                }
                XmlElement node_noxlimit = CarInfo.CreateElement("noxlimit");
                node_noxlimit.InnerText = model.noxz;
                XmlElement node_nox = CarInfo.CreateElement("nox");
                node_nox.InnerText = model.noclz;
                XmlElement node_noxjudge = CarInfo.CreateElement("noxjudge");
                node_noxjudge.InnerText = model.nopdjg == "合格" ? "1" : "0";
                XmlElement node_hcnoxlimit = CarInfo.CreateElement("hcnoxlimit");
                node_hcnoxlimit.InnerText = model.hcnoxz;
                XmlElement node_hcnox = CarInfo.CreateElement("hcnox");
                node_hcnox.InnerText = model.hcnoclz;
                XmlElement node_hcnoxjudge = CarInfo.CreateElement("hcnoxjudge");
                node_hcnoxjudge.InnerText = model.hcnopdjg == "合格" ? "1" : "0";
                XmlElement node_csljccsj = CarInfo.CreateElement("csljccsj");
                node_csljccsj.InnerText = model.csljccsj;
                XmlElement node_xslc = CarInfo.CreateElement("xslc");
                node_xslc.InnerText = model.xslc;
                XmlElement node_result = CarInfo.CreateElement("result");
                // The overall result reads PDJG (upper case); the other judge fields read their
                // own *pdjg members.
                node_result.InnerText = model.PDJG == "合格" ? "1" : "0";
                XmlElement node_hjond = CarInfo.CreateElement("hjond");
                node_hjond.InnerText = model.hjond;

                XmlElement node_lambda = CarInfo.CreateElement("lambda");
                node_lambda.InnerText = model.lambda;
                XmlElement node_csljcccs = CarInfo.CreateElement("csljcccs");
                node_csljcccs.InnerText = model.csljcccs;
                XmlElement node_cssj = CarInfo.CreateElement("cssj");
                node_cssj.InnerText = model.cssj;
                XmlElement node_cgjsdgl = CarInfo.CreateElement("cgjsdgl");
                node_cgjsdgl.InnerText = model.cgjsdgl;

                // The elements appear in append order, so any new element must be appended in the
                // position the server expects, not only created.
                vehispara.AppendChild(node_jylsh);
                vehispara.AppendChild(node_testtimes);
                vehispara.AppendChild(node_wd);
                vehispara.AppendChild(node_dqy);
                vehispara.AppendChild(node_xdsd);
                vehispara.AppendChild(node_colimit);
                vehispara.AppendChild(node_co);
                vehispara.AppendChild(node_cojudge);
                vehispara.AppendChild(node_hclimit);
                vehispara.AppendChild(node_hc);
                vehispara.AppendChild(node_hcjudge);
                vehispara.AppendChild(node_noxlimit);
                vehispara.AppendChild(node_nox);
                vehispara.AppendChild(node_noxjudge);
                vehispara.AppendChild(node_hcnoxlimit);
                vehispara.AppendChild(node_hcnox);
                vehispara.AppendChild(node_hcnoxjudge);
                vehispara.AppendChild(node_csljccsj);
                vehispara.AppendChild(node_xslc);
                vehispara.AppendChild(node_result);
                vehispara.AppendChild(node_hjond);
                vehispara.AppendChild(node_lambda);
                vehispara.AppendChild(node_csljcccs);
                vehispara.AppendChild(node_cssj);
                vehispara.AppendChild(node_cgjsdgl);

                body.AppendChild(vehispara);

                // A second record is added only when model_tf is given. It repeats every element
                // of the first, under id "1".
                if (model_tf != null)
                {
                    XmlElement vehispara2 = CarInfo.CreateElement("vehispara");   //create body node
                    vehispara2.SetAttribute("id", "1");
                    XmlElement node_jylsh2 = CarInfo.CreateElement("jylsh");
                    // Drops the first three characters of model_tf.jylsh, so "ABC123" is sent as
                    // "123". A value shorter than three characters makes Remove throw, and the
                    // whole call fails before anything is sent.
                    node_jylsh2.InnerText = model_tf.jylsh.Remove(0,3);
                    XmlElement node_testtimes2 = CarInfo.CreateElement("testtimes");
                    node_testtimes2.InnerText = model_tf.jycs;
                    XmlElement node_wd2 = CarInfo.CreateElement("wd");
                    node_wd2.InnerText = model_tf.wd;
                    XmlElement node_dqy2 = CarInfo.CreateElement("dqy");
                    node_dqy2.InnerText = model_tf.dqy;
                    XmlElement node_xdsd2 = CarInfo.CreateElement("xdsd");
                    node_xdsd2.InnerText = model_tf.xdsd;
                    XmlElement node_colimit2 = CarInfo.CreateElement("colimit");
                    node_colimit2.InnerText = model_tf.coxz;
                    XmlElement node_co2 = CarInfo.CreateElement("co");
                    node_co2.InnerText = model_tf.coclz;
                    XmlElement node_cojudge2 = CarInfo.CreateElement("cojudge");
                    node_cojudge2.InnerText = model_tf.copdjg == "合格" ? "1" : "0";
                    XmlElement node_hclimit2 = CarInfo.CreateElement("hclimit");
                    // Unlike the first record, hclimit and hcjudge are always filled here, even
                    // when hcpdjg is empty; hcjudge then becomes "0".
                    node_hclimit2.InnerText = model_tf.hcxz;
                    XmlElement node_hc2 = CarInfo.CreateElement("hc");
                    node_hc2.InnerText = model_tf.hcclz;
                    XmlElement node_hcjudge2 = CarInfo.CreateElement("hcjudge");
                    node_hcjudge2.InnerText = model_tf.hcpdjg == "合格" ? "1" : "0";
                    XmlElement node_noxlimit2 = CarInfo.CreateElement("noxlimit");
                    node_noxlimit2.InnerText = model_tf.noxz;
                    XmlElement node_nox2 = CarInfo.CreateElement("nox");
                    node_nox2.InnerText = model_tf.noclz;
                    XmlElement node_noxjudge2 = CarInfo.CreateElement("noxjudge");
                    node_noxjudge2.InnerText = model_tf.nopdjg == "合格" ? "1" : "0";
                    XmlElement node_hcnoxlimit2 = CarInfo.CreateElement("hcnoxlimit");
                    node_hcnoxlimit2.InnerText = model_tf.hcnoxz;
                    XmlElement node_hcnox2 = CarInfo.CreateElement("hcnox");
                    node_hcnox2.InnerText = model_tf.hcnoclz;
                    XmlElement node_hcnoxjudge2 = CarInfo.CreateElement("hcnoxjudge");
                    node_hcnoxjudge2.InnerText = model_tf.hcnopdjg == "合格" ? "1" : "0";
                    XmlElement node_csljccsj2 = CarInfo.CreateElement("csljccsj");
                    node_csljccsj2.InnerText = model_tf.csljccsj;
                    XmlElement node_xslc2 = CarInfo.CreateElement("xslc");
                    node_xslc2.InnerText = model_tf.xslc;
                    XmlElement node_result2 = CarInfo.CreateElement("result");
                    node_result2.InnerText = model_tf.PDJG == "合格" ? "1" : "0";
                    XmlElement node_hjond2 = CarInfo.CreateElement("hjond");
                    node_hjond2.InnerText = model_tf.hjond;

                    XmlElement node_lambda2 = CarInfo.CreateElement("lambda");
                    node_lambda2.InnerText = model_tf.lambda;
                    XmlElement node_csljcccs2 = CarInfo.CreateElement("csljcccs");
                    node_csljcccs2.InnerText = model_tf.csljcccs;
                    XmlElement node_cssj2 = CarInfo.CreateElement("cssj");
                    node_cssj2.InnerText = model_tf.cssj;
                    XmlElement node_cgjsdgl2 = CarInfo.CreateElement("cgjsdgl");
                    node_cgjsdgl2.InnerText = model_tf.cgjsdgl;

                    vehispara2.AppendChild(node_jylsh2);
                    vehispara2.AppendChild(node_testtimes2);
                    vehispara2.AppendChild(node_wd2);
                    vehispara2.AppendChild(node_dqy2);
                    vehispara2.AppendChild(node_xdsd2);
                    vehispara2.AppendChild(node_colimit2);
                    vehispara2.AppendChild(node_co2);
                    vehispara2.AppendChild(node_cojudge2);
                    vehispara2.AppendChild(node_hclimit2);
                    vehispara2.AppendChild(node_hc2);
                    vehispara2.AppendChild(node_hcjudge2);
                    vehispara2.AppendChild(node_noxlimit2);
                    vehispara2.AppendChild(node_nox2);
                    vehispara2.AppendChild(node_noxjudge2);
                    vehispara2.AppendChild(node_hcnoxlimit2);
                    vehispara2.AppendChild(node_hcnox2);
                    vehispara2.AppendChild(node_hcnoxjudge2);
                    vehispara2.AppendChild(node_csljccsj2);
                    vehispara2.AppendChild(node_xslc2);
                    vehispara2.AppendChild(node_result2);
                    vehispara2.AppendChild(node_hjond2);
                    vehispara2.AppendChild(node_lambda2);
                    vehispara2.AppendChild(node_csljcccs2);
                    vehispara2.AppendChild(node_cssj2);
                    vehispara2.AppendChild(node_cgjsdgl2);

                    // The second vehispara follows the first inside the same body, so both records
                    // are sent in a single write.
                    body.AppendChild(vehispara2);
                }

                // head and body are attached only after both records are complete, so the document
                // is never sent half built.
                node_root.AppendChild(head);
                node_root.AppendChild(body);

                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog("JC001（瞬态结果数据）"+"\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "VMASResult_log", 3);


                // A single acknowledgement covers both records; there is no separate status for
                // the id "1" record.
                ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行写入Vmas结果数据失败，原因：" + ex.Message, "Vmas结果数据", 3);
            }
        }
        /// <summary>
        /// WRITE ASM RESULT
        /// </summary>
        public void writeASMResult(ASMResult model, out string code, out string message,ASMResult model_tf=null)
        {
            // Sends JC002 with the 5025 values always and the 2540 values only when that phase
            // ran, plus an optional second record from model_tf.
            code = "";
            message = "";

            try
            {
                #region xml
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node
                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "JC002";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node
                // Same id "0"/"1" scheme as writeVmasResult.
                vehispara.SetAttribute("id", "0");
                XmlElement node_jylsh = CarInfo.CreateElement("jylsh");
                node_jylsh.InnerText = model.jylsh;
                XmlElement node_testtimes = CarInfo.CreateElement("testtimes");
                node_testtimes.InnerText = model.jycs;
                XmlElement node_wd = CarInfo.CreateElement("wd");
                node_wd.InnerText = model.wd;
                XmlElement node_dqy = CarInfo.CreateElement("dqy");
                node_dqy.InnerText = model.dqy;
                XmlElement node_xdsd = CarInfo.CreateElement("xdsd");
                node_xdsd.InnerText = model.xdsd;
                XmlElement node_lambda = CarInfo.CreateElement("lambda");
                node_lambda.InnerText = model.lambda;

                XmlElement node_hc5025limit = CarInfo.CreateElement("hc5025limit");
                node_hc5025limit.InnerText = model.hc5025xz;
                XmlElement node_hc5025 = CarInfo.CreateElement("hc5025");
                node_hc5025.InnerText = model.hc5025clz;
                XmlElement node_hc5025judge = CarInfo.CreateElement("hc5025judge");
                // Same rule as elsewhere: only "合格" becomes "1".
                node_hc5025judge.InnerText = model.hc5025pdjg == "合格" ? "1" : "0";
                XmlElement node_co5025limit = CarInfo.CreateElement("co5025limit");
                node_co5025limit.InnerText = model.co5025xz;
                XmlElement node_co5025 = CarInfo.CreateElement("co5025");
                node_co5025.InnerText = model.co5025clz;
                XmlElement node_co5025judge = CarInfo.CreateElement("co5025judge");
                node_co5025judge.InnerText = model.co5025pdjg == "合格" ? "1" : "0";
                XmlElement node_no5025limit = CarInfo.CreateElement("no5025limit");
                node_no5025limit.InnerText = model.no5025xz;
                XmlElement node_no5025 = CarInfo.CreateElement("no5025");
                node_no5025.InnerText = model.no5025clz;
                XmlElement node_no5025judge = CarInfo.CreateElement("no5025judge");
                node_no5025judge.InnerText = model.no5025pdjg == "合格" ? "1" : "0";
                XmlElement node_fdjzs5025 = CarInfo.CreateElement("fdjzs5025");
                node_fdjzs5025.InnerText = model.fdjzs5025;
                XmlElement node_fdjyw5025 = CarInfo.CreateElement("fdjyw5025");
                node_fdjyw5025.InnerText = model.fdjyw5025;
                XmlElement node_cs5025 = CarInfo.CreateElement("cs5025");
                node_cs5025.InnerText = model.cs5025;
                XmlElement node_jzzgl5025 = CarInfo.CreateElement("jzzgl5025");
                node_jzzgl5025.InnerText = model.jzzgl5025;

                // The 2540 elements are always created and appended, so the record always has the
                // same element set. Only their text depends on the flag below.
                XmlElement node_hc2540limit = CarInfo.CreateElement("hc2540limit");
                XmlElement node_hc2540 = CarInfo.CreateElement("hc2540");
                XmlElement node_hc2540judge = CarInfo.CreateElement("hc2540judge");
                XmlElement node_co2540limit = CarInfo.CreateElement("co2540limit");
                XmlElement node_co2540 = CarInfo.CreateElement("co2540");
                XmlElement node_co2540judge = CarInfo.CreateElement("co2540judge");
                XmlElement node_no2540limit = CarInfo.CreateElement("no2540limit");
                XmlElement node_no2540 = CarInfo.CreateElement("no2540");
                XmlElement node_no2540judge = CarInfo.CreateElement("no2540judge");
                XmlElement node_fdjzs2540 = CarInfo.CreateElement("fdjzs2540");
                XmlElement node_fdjyw2540 = CarInfo.CreateElement("fdjyw2540");
                XmlElement node_jzzgl2540 = CarInfo.CreateElement("jzzgl2540");
                XmlElement node_cs2540 = CarInfo.CreateElement("cs2540");
                // When _is_5025_end is true, the 2540 elements stay empty rather than being left
                // out. The caller sets this flag on the model; this method only reads it.
                if (!model._is_5025_end)
                {
                    node_hc2540limit.InnerText = model.hc2540xz;
                    node_hc2540.InnerText = model.hc2540clz;
                    node_hc2540judge.InnerText = model.hc2540pdjg == "合格" ? "1" : "0";
                    node_co2540limit.InnerText = model.co2540xz;
                    node_co2540.InnerText = model.co2540clz;
                    node_co2540judge.InnerText = model.co2540pdjg == "合格" ? "1" : "0";
                    node_no2540limit.InnerText = model.no2540xz;
                    node_no2540.InnerText = model.no2540clz;
                    node_no2540judge.InnerText = model.no2540pdjg == "合格" ? "1" : "0";
                    node_fdjzs2540.InnerText = model.fdjzs2540;
                    node_fdjyw2540.InnerText = model.fdjyw2540;
                    node_jzzgl2540.InnerText = model.jzzgl2540;
                    node_cs2540.InnerText = model.cs2540;
                }

                XmlElement node_result = CarInfo.CreateElement("result");
                node_result.InnerText = model.PDJG == "合格" ? "1" : "0";
                
                // The append order is not the creation order: jzzgl5025 is placed after the 2540
                // engine values, next to jzzgl2540, and cs2540 comes last before result.
                vehispara.AppendChild(node_jylsh);
                vehispara.AppendChild(node_testtimes);
                vehispara.AppendChild(node_wd);
                vehispara.AppendChild(node_dqy);
                vehispara.AppendChild(node_xdsd);
                vehispara.AppendChild(node_lambda);

                vehispara.AppendChild(node_hc5025limit);
                vehispara.AppendChild(node_hc5025);
                vehispara.AppendChild(node_hc5025judge);
                vehispara.AppendChild(node_co5025limit);
                vehispara.AppendChild(node_co5025);
                vehispara.AppendChild(node_co5025judge);
                vehispara.AppendChild(node_no5025limit);
                vehispara.AppendChild(node_no5025);
                vehispara.AppendChild(node_no5025judge);
                vehispara.AppendChild(node_fdjzs5025);
                vehispara.AppendChild(node_fdjyw5025);
                vehispara.AppendChild(node_cs5025);

                vehispara.AppendChild(node_hc2540limit);
                vehispara.AppendChild(node_hc2540);
                vehispara.AppendChild(node_hc2540judge);
                vehispara.AppendChild(node_co2540limit);
                vehispara.AppendChild(node_co2540);
                vehispara.AppendChild(node_co2540judge);
                vehispara.AppendChild(node_no2540limit);
                vehispara.AppendChild(node_no2540);
                vehispara.AppendChild(node_no2540judge);
                vehispara.AppendChild(node_fdjzs2540);
                vehispara.AppendChild(node_fdjyw2540);

                // jzzgl5025 is created with the 5025 group but appended here, beside jzzgl2540;
                // moving it would change the element order the server receives.
                vehispara.AppendChild(node_jzzgl5025);
                vehispara.AppendChild(node_jzzgl2540);
                
                vehispara.AppendChild(node_cs2540);

                vehispara.AppendChild(node_result);


                body.AppendChild(vehispara);

                // The optional second record mirrors the first, including the same element order.
                if (model_tf != null)
                {
                    XmlElement vehispara2 = CarInfo.CreateElement("vehispara");   //create body node
                    vehispara2.SetAttribute("id", "1");
                    XmlElement node_jylsh2 = CarInfo.CreateElement("jylsh");
                    // Same three-character trim as in writeVmasResult; a model_tf.jylsh shorter
                    // than three characters throws.
                    node_jylsh2.InnerText = model_tf.jylsh.Remove(0, 3);
                    XmlElement node_testtimes2 = CarInfo.CreateElement("testtimes");
                    node_testtimes2.InnerText = model_tf.jycs;
                    XmlElement node_wd2 = CarInfo.CreateElement("wd");
                    node_wd2.InnerText = model_tf.wd;
                    XmlElement node_dqy2 = CarInfo.CreateElement("dqy");
                    node_dqy2.InnerText = model_tf.dqy;
                    XmlElement node_xdsd2 = CarInfo.CreateElement("xdsd");
                    node_xdsd2.InnerText = model_tf.xdsd;
                    XmlElement node_lambda2 = CarInfo.CreateElement("lambda");
                    node_lambda2.InnerText = model_tf.lambda;


                    XmlElement node_hc5025limit2 = CarInfo.CreateElement("hc5025limit");
                    node_hc5025limit2.InnerText = model_tf.hc5025xz;
                    XmlElement node_hc50252 = CarInfo.CreateElement("hc5025");
                    node_hc50252.InnerText = model_tf.hc5025clz;
                    XmlElement node_hc5025judge2 = CarInfo.CreateElement("hc5025judge");
                    node_hc5025judge2.InnerText = model_tf.hc5025pdjg == "合格" ? "1" : "0";
                    XmlElement node_co5025limit2 = CarInfo.CreateElement("co5025limit");
                    node_co5025limit2.InnerText = model_tf.co5025xz;
                    XmlElement node_co50252 = CarInfo.CreateElement("co5025");
                    node_co50252.InnerText = model_tf.co5025clz;
                    XmlElement node_co5025judge2 = CarInfo.CreateElement("co5025judge");
                    node_co5025judge2.InnerText = model_tf.co5025pdjg == "合格" ? "1" : "0";
                    XmlElement node_no5025limit2 = CarInfo.CreateElement("no5025limit");
                    node_no5025limit2.InnerText = model_tf.no5025xz;
                    XmlElement node_no50252 = CarInfo.CreateElement("no5025");
                    node_no50252.InnerText = model_tf.no5025clz;
                    XmlElement node_no5025judge2 = CarInfo.CreateElement("no5025judge");
                    node_no5025judge2.InnerText = model_tf.no5025pdjg == "合格" ? "1" : "0";
                    XmlElement node_fdjzs50252 = CarInfo.CreateElement("fdjzs5025");
                    node_fdjzs50252.InnerText = model_tf.fdjzs5025;
                    XmlElement node_fdjyw50252 = CarInfo.CreateElement("fdjyw5025");
                    node_fdjyw50252.InnerText = model_tf.fdjyw5025;
                    XmlElement node_cs50252 = CarInfo.CreateElement("cs5025");
                    node_cs50252.InnerText = model_tf.cs5025;
                    XmlElement node_jzzgl50252 = CarInfo.CreateElement("jzzgl5025");
                    node_jzzgl50252.InnerText = model_tf.jzzgl5025;

                    XmlElement node_hc2540limit2 = CarInfo.CreateElement("hc2540limit");
                    XmlElement node_hc25402 = CarInfo.CreateElement("hc2540");
                    XmlElement node_hc2540judge2 = CarInfo.CreateElement("hc2540judge");
                    XmlElement node_co2540limit2 = CarInfo.CreateElement("co2540limit");
                    XmlElement node_co25402 = CarInfo.CreateElement("co2540");
                    XmlElement node_co2540judge2 = CarInfo.CreateElement("co2540judge");
                    XmlElement node_no2540limit2 = CarInfo.CreateElement("no2540limit");
                    XmlElement node_no25402 = CarInfo.CreateElement("no2540");
                    XmlElement node_no2540judge2 = CarInfo.CreateElement("no2540judge");
                    XmlElement node_fdjzs25402 = CarInfo.CreateElement("fdjzs2540");
                    XmlElement node_fdjyw25402 = CarInfo.CreateElement("fdjyw2540");
                    XmlElement node_jzzgl25402 = CarInfo.CreateElement("jzzgl2540");
                    XmlElement node_cs25402 = CarInfo.CreateElement("cs2540");
                    // The second record checks its own flag, so the two records can differ in
                    // whether their 2540 values are filled.
                    if (!model_tf._is_5025_end)
                    {
                        node_hc2540limit2.InnerText = model_tf.hc2540xz;
                        node_hc25402.InnerText = model_tf.hc2540clz;
                        node_hc2540judge2.InnerText = model_tf.hc2540pdjg == "合格" ? "1" : "0";
                        node_co2540limit2.InnerText = model_tf.co2540xz;
                        node_co25402.InnerText = model_tf.co2540clz;
                        node_co2540judge2.InnerText = model_tf.co2540pdjg == "合格" ? "1" : "0";
                        node_no2540limit2.InnerText = model_tf.no2540xz;
                        node_no25402.InnerText = model_tf.no2540clz;
                        node_no2540judge2.InnerText = model_tf.no2540pdjg == "合格" ? "1" : "0";
                        node_fdjzs25402.InnerText = model_tf.fdjzs2540;
                        node_fdjyw25402.InnerText = model_tf.fdjyw2540;
                        node_jzzgl25402.InnerText = model_tf.jzzgl2540;
                        node_cs25402.InnerText = model_tf.cs2540;
                    }
                    XmlElement node_result2 = CarInfo.CreateElement("result");
                    node_result2.InnerText = model_tf.PDJG == "合格" ? "1" : "0";

                    vehispara2.AppendChild(node_jylsh2);
                    vehispara2.AppendChild(node_testtimes2);
                    vehispara2.AppendChild(node_wd2);
                    vehispara2.AppendChild(node_dqy2);
                    vehispara2.AppendChild(node_xdsd2);
                    vehispara2.AppendChild(node_lambda2);

                    vehispara2.AppendChild(node_hc5025limit2);
                    vehispara2.AppendChild(node_hc50252);
                    vehispara2.AppendChild(node_hc5025judge2);
                    vehispara2.AppendChild(node_co5025limit2);
                    vehispara2.AppendChild(node_co50252);
                    vehispara2.AppendChild(node_co5025judge2);
                    vehispara2.AppendChild(node_no5025limit2);
                    vehispara2.AppendChild(node_no50252);
                    vehispara2.AppendChild(node_no5025judge2);
                    vehispara2.AppendChild(node_fdjzs50252);
                    vehispara2.AppendChild(node_fdjyw50252);
                    vehispara2.AppendChild(node_cs50252);

                    vehispara2.AppendChild(node_hc2540limit2);
                    vehispara2.AppendChild(node_hc25402);
                    vehispara2.AppendChild(node_hc2540judge2);
                    vehispara2.AppendChild(node_co2540limit2);
                    vehispara2.AppendChild(node_co25402);
                    vehispara2.AppendChild(node_co2540judge2);
                    vehispara2.AppendChild(node_no2540limit2);
                    vehispara2.AppendChild(node_no25402);
                    vehispara2.AppendChild(node_no2540judge2);
                    vehispara2.AppendChild(node_fdjzs25402);
                    vehispara2.AppendChild(node_fdjyw25402);

                    vehispara2.AppendChild(node_jzzgl50252);
                    vehispara2.AppendChild(node_jzzgl25402);
                    vehispara2.AppendChild(node_cs25402);

                    // result closes the second record, as it does the first.
                    vehispara2.AppendChild(node_result2);

                    body.AppendChild(vehispara2);
                }

                node_root.AppendChild(head);
                node_root.AppendChild(body);
                #endregion

                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                // Both records go in one write and share one acknowledgement.
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog("JC002（稳态结果数据）" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "ASMResult_log", 3);
                ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行写入ASM结果数据失败，原因：" + ex.Message, "ASM结果数据", 3);
            }
        }


        /// <summary>
        /// WRITE SDS RESULT
        /// </summary>
        public void writeSDSResult(SDSResult model, out string code, out string message, SDSResult model_tf = null)
        {
            // Sends JC003. All elements are created first and filled afterwards, so any element
            // left unfilled is still appended, as an empty element.
            code = "";
            message = "";

            try
            {
                #region xml
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node
                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "JC003";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node
                // Same id "0"/"1" record scheme as the other result writes.
                vehispara.SetAttribute("id", "0");
                XmlElement node_jylsh = CarInfo.CreateElement("jylsh");
                XmlElement node_testtimes = CarInfo.CreateElement("testtimes");
                XmlElement node_wd = CarInfo.CreateElement("wd");
                XmlElement node_dqy = CarInfo.CreateElement("dqy");
                XmlElement node_xdsd = CarInfo.CreateElement("xdsd");
                // The lambda elements are filled only inside the block guarded by the
                // gdscopdjg/gdshcpdjg test below; otherwise they go out empty.
                XmlElement node_lambdadown = CarInfo.CreateElement("lambdadown");
                XmlElement node_lambdaup = CarInfo.CreateElement("lambdaup");
                XmlElement node_lambda = CarInfo.CreateElement("lambda");
                XmlElement node_lambdajudge = CarInfo.CreateElement("lambdajudge");
                XmlElement node_lscolimit = CarInfo.CreateElement("lscolimit");
                XmlElement node_lscoresult = CarInfo.CreateElement("lscoresult");
                XmlElement node_lscojudge = CarInfo.CreateElement("lscojudge");
                XmlElement node_lshclimit = CarInfo.CreateElement("lshclimit");
                XmlElement node_lshcresult = CarInfo.CreateElement("lshcresult");
                XmlElement node_lshcjudge = CarInfo.CreateElement("lshcjudge");
                XmlElement node_dszs = CarInfo.CreateElement("dszs");
                XmlElement node_ddsjywd = CarInfo.CreateElement("ddsjywd");
                XmlElement node_hscolimit = CarInfo.CreateElement("hscolimit");
                XmlElement node_hscoresult = CarInfo.CreateElement("hscoresult");
                XmlElement node_hscojudge = CarInfo.CreateElement("hscojudge");
                XmlElement node_hshcresult = CarInfo.CreateElement("hshcresult");
                XmlElement node_hshclimit = CarInfo.CreateElement("hshclimit");
                XmlElement node_hshcjudge = CarInfo.CreateElement("hshcjudge");
                XmlElement node_gdszs = CarInfo.CreateElement("gdszs");
                XmlElement node_gdsjywd = CarInfo.CreateElement("gdsjywd");
                
                // These ten elements exist only in the first record; the model_tf record below has
                // no equivalent.
                XmlElement node_lscoresultxz = CarInfo.CreateElement("lscoresultxz");
                XmlElement node_lscoresultxy = CarInfo.CreateElement("lscoresultxy");
                XmlElement node_lsco2result = CarInfo.CreateElement("lsco2result");
                XmlElement node_lsco2resultxy = CarInfo.CreateElement("lsco2resultxy");
                XmlElement node_lshcresultxy = CarInfo.CreateElement("lshcresultxy");
                XmlElement node_hscoresultxz = CarInfo.CreateElement("hscoresultxz");
                XmlElement node_hscoresultxy = CarInfo.CreateElement("hscoresultxy");
                XmlElement node_hsco2result = CarInfo.CreateElement("hsco2result");
                XmlElement node_hsco2resultxy = CarInfo.CreateElement("hsco2resultxy");
                XmlElement node_hshcresultxy = CarInfo.CreateElement("hshcresultxy");

                XmlElement node_result = CarInfo.CreateElement("result");


                // The identity and ambient fields are copied unconditionally.
                node_jylsh.InnerText = model.jylsh;
                node_testtimes.InnerText = model.jycs;
                node_wd.InnerText = model.wd;
                node_dqy.InnerText = model.dqy;
                node_xdsd.InnerText = model.xdsd;

                node_lscolimit.InnerText = model.ddscoxz;
                node_lscoresult.InnerText = model.ddscoz;
                // Same rule as elsewhere: only "合格" gives "1", anything else gives "0".
                node_lscojudge.InnerText = model.ddscopdjg=="合格"?"1":"0";
                node_lshcresult.InnerText = model.ddshcz;
                // When ddshcpdjg is empty, lshclimit and lshcjudge stay empty while lshcresult is
                // still sent.
                if (model.ddshcpdjg != "")
                {
                    node_lshclimit.InnerText = model.ddshcxz;
                    node_lshcjudge.InnerText = model.ddshcpdjg == "合格" ? "1" : "0";
                }

                node_dszs.InnerText = model.fdjdszs;
                node_ddsjywd.InnerText = model.ddsjywd;

                // The whole lambda and high-speed group is filled only when at least one of
                // gdscopdjg or gdshcpdjg is non-empty. If both are empty, lambda, hs*, gdszs and
                // gdsjywd all go out as empty elements.
                if (model.gdscopdjg != "" || model.gdshcpdjg != "")
                {
                    node_lambdadown.InnerText = model.glkqsxxx;
                    node_lambdaup.InnerText = model.glkqxssx;
                    node_lambda.InnerText = model.glkqxsz;
                    // This is a three-way mapping: "合格" gives "1", "不合格" gives "0", and any other
                    // value leaves lambdajudge empty. hscojudge below follows the same rule.
                    if (model.glkqxspdjg == "合格")
                        node_lambdajudge.InnerText = "1";
                    else if (model.glkqxspdjg == "不合格")
                        node_lambdajudge.InnerText = "0";

                    node_hscoresult.InnerText = model.gdscoz;
                    
                    // hscolimit is filled only when the high-speed CO value just set is non-empty,
                    // so an empty gdscoz sends an empty limit too.
                    if(node_hscoresult.InnerText !="" && node_hscoresult.InnerText !=null)
                    node_hscolimit.InnerText = model.gdscoxz;
                    if (model.gdscopdjg == "合格")
                        node_hscojudge.InnerText = "1";
                    else if (model.gdscopdjg == "不合格")
                        node_hscojudge.InnerText = "0";
                    node_hshcresult.InnerText = model.gdshcz;
                    // Same pattern as the low-speed HC pair: an empty gdshcpdjg leaves hshclimit
                    // and hshcjudge empty.
                    if (model.gdshcpdjg != "")
                    {
                        node_hshclimit.InnerText = model.gdshcxz;
                        node_hshcjudge.InnerText = model.gdshcpdjg == "合格" ? "1" : "0";
                    }
                    node_gdszs.InnerText = model.gdszs;
                    node_gdsjywd.InnerText = model.gdsjywd;
                }


                
                // These ten extra fields are copied unconditionally, outside the high-speed guard.
                node_lscoresultxz.InnerText = model.lscoresultxz;
                node_lscoresultxy.InnerText = model.lscoresultxy;
                node_lsco2result.InnerText = model.lsco2result;
                node_lsco2resultxy.InnerText = model.lsco2resultxy;
                node_lshcresultxy.InnerText = model.lshcresultxy;
                node_hscoresultxz.InnerText = model.hscoresultxz;
                node_hscoresultxy.InnerText = model.hscoresultxy;
                node_hsco2result.InnerText = model.hsco2result;
                node_hsco2resultxy.InnerText = model.hsco2resultxy;
                node_hshcresultxy.InnerText = model.hshcresultxy;


                // The overall result reads PDJG and uses the two-way mapping, so it is never left
                // empty.
                node_result.InnerText = model.PDJG == "合格" ? "1" : "0";


                // Element order follows this append list, not the creation list. The extra
                // xz/xy/co2 fields come after gdsjywd and before result.
                vehispara.AppendChild(node_jylsh);
                vehispara.AppendChild(node_testtimes);
                vehispara.AppendChild(node_wd);
                vehispara.AppendChild(node_dqy);
                vehispara.AppendChild(node_xdsd);
                vehispara.AppendChild(node_lambdadown);
                vehispara.AppendChild(node_lambdaup);
                vehispara.AppendChild(node_lambda);
                vehispara.AppendChild(node_lambdajudge);
                vehispara.AppendChild(node_lscolimit);
                vehispara.AppendChild(node_lscoresult);
                vehispara.AppendChild(node_lscojudge);
                vehispara.AppendChild(node_lshclimit);
                vehispara.AppendChild(node_lshcresult);
                vehispara.AppendChild(node_lshcjudge);
                vehispara.AppendChild(node_dszs);
                vehispara.AppendChild(node_ddsjywd);
                vehispara.AppendChild(node_hscolimit);
                vehispara.AppendChild(node_hscoresult);
                vehispara.AppendChild(node_hscojudge);
                vehispara.AppendChild(node_hshcresult);
                vehispara.AppendChild(node_hshclimit);
                vehispara.AppendChild(node_hshcjudge);
                vehispara.AppendChild(node_gdszs);
                vehispara.AppendChild(node_gdsjywd);
                vehispara.AppendChild(node_lscoresultxz);
                vehispara.AppendChild(node_lscoresultxy);
                vehispara.AppendChild(node_lsco2result);
                vehispara.AppendChild(node_lsco2resultxy);
                vehispara.AppendChild(node_lshcresultxy);
                vehispara.AppendChild(node_hscoresultxz);
                vehispara.AppendChild(node_hscoresultxy);
                vehispara.AppendChild(node_hsco2result);
                vehispara.AppendChild(node_hsco2resultxy);
                vehispara.AppendChild(node_hshcresultxy);
                vehispara.AppendChild(node_result);

                body.AppendChild(vehispara);

                // The second record has no gdscopdjg/gdshcpdjg guard, and it has no lscoresultxz
                // through hshcresultxy elements.
                if (model_tf != null)
                {
                    XmlElement vehispara2 = CarInfo.CreateElement("vehispara");   //create body node
                    vehispara2.SetAttribute("id", "1");
                    XmlElement node_jylsh2 = CarInfo.CreateElement("jylsh");
                    XmlElement node_testtimes2 = CarInfo.CreateElement("testtimes");
                    XmlElement node_wd2 = CarInfo.CreateElement("wd");
                    XmlElement node_dqy2 = CarInfo.CreateElement("dqy");
                    XmlElement node_xdsd2 = CarInfo.CreateElement("xdsd");
                    XmlElement node_lambdadown2 = CarInfo.CreateElement("lambdadown");
                    XmlElement node_lambdaup2 = CarInfo.CreateElement("lambdaup");
                    XmlElement node_lambda2 = CarInfo.CreateElement("lambda");
                    XmlElement node_lambdajudge2 = CarInfo.CreateElement("lambdajudge");
                    XmlElement node_lscolimit2 = CarInfo.CreateElement("lscolimit");
                    XmlElement node_lscoresult2 = CarInfo.CreateElement("lscoresult");
                    XmlElement node_lscojudge2 = CarInfo.CreateElement("lscojudge");
                    XmlElement node_lshclimit2 = CarInfo.CreateElement("lshclimit");
                    XmlElement node_lshcresult2 = CarInfo.CreateElement("lshcresult");
                    XmlElement node_lshcjudge2 = CarInfo.CreateElement("lshcjudge");
                    XmlElement node_dszs2 = CarInfo.CreateElement("dszs");
                    XmlElement node_ddsjywd2 = CarInfo.CreateElement("ddsjywd");
                    XmlElement node_hscolimit2 = CarInfo.CreateElement("hscolimit");
                    XmlElement node_hscoresult2 = CarInfo.CreateElement("hscoresult");
                    XmlElement node_hscojudge2 = CarInfo.CreateElement("hscojudge");
                    XmlElement node_hshcresult2 = CarInfo.CreateElement("hshcresult");
                    XmlElement node_hshclimit2 = CarInfo.CreateElement("hshclimit");
                    XmlElement node_hshcjudge2 = CarInfo.CreateElement("hshcjudge");
                    XmlElement node_gdszs2 = CarInfo.CreateElement("gdszs");
                    XmlElement node_gdsjywd2 = CarInfo.CreateElement("gdsjywd");

                    XmlElement node_result2 = CarInfo.CreateElement("result");


                    // Same three-character trim of jylsh as the other result writes.
                    node_jylsh2.InnerText = model_tf.jylsh.Remove(0, 3);
                    node_testtimes2.InnerText = model_tf.jycs;
                    node_wd2.InnerText = model_tf.wd;
                    node_dqy2.InnerText = model_tf.dqy;
                    node_xdsd2.InnerText = model_tf.xdsd;
                    node_lscolimit2.InnerText = model_tf.ddscoxz;
                    node_lscoresult2.InnerText = model_tf.ddscoz;
                    node_lscojudge2.InnerText = model_tf.ddscopdjg == "合格" ? "1" : "0";
                    node_lshcresult2.InnerText = model_tf.ddshcz;
                    if (model_tf.ddshcpdjg != "")
                    {
                        node_lshclimit2.InnerText = model_tf.ddshcxz;
                        node_lshcjudge2.InnerText = model_tf.ddshcpdjg == "合格" ? "1" : "0";
                    }

                    node_dszs2.InnerText = model_tf.fdjdszs;
                    node_ddsjywd2.InnerText = model_tf.ddsjywd;

                    // The lambda values here are copied without the high-speed guard used for the
                    // first record; the judge keeps the three-way mapping.
                    node_lambdadown2.InnerText = model_tf.glkqsxxx;
                    node_lambdaup2.InnerText = model_tf.glkqxssx;
                    node_lambda2.InnerText = model_tf.glkqxsz;
                    if (model_tf.glkqxspdjg == "合格")
                        node_lambdajudge2.InnerText = "1";
                    else if (model_tf.glkqxspdjg == "不合格")
                        node_lambdajudge2.InnerText = "0";

                    node_hscoresult2.InnerText = model_tf.gdscoz;

                    if (node_hscoresult2.InnerText != "" && node_hscoresult2.InnerText != null)
                        node_hscolimit2.InnerText = model_tf.gdscoxz;
                    if (model_tf.gdscopdjg == "合格")
                        node_hscojudge2.InnerText = "1";
                    else if (model_tf.gdscopdjg == "不合格")
                        node_hscojudge2.InnerText = "0";
                    node_hshcresult2.InnerText = model_tf.gdshcz;
                    if (model_tf.gdshcpdjg != "")
                    {
                        node_hshclimit2.InnerText = model_tf.gdshcxz;
                        node_hshcjudge2.InnerText = model_tf.gdshcpdjg == "合格" ? "1" : "0";
                    }
                    node_gdszs2.InnerText = model_tf.gdszs;
                    node_gdsjywd2.InnerText = model_tf.gdsjywd;


                    node_result2.InnerText = model_tf.PDJG == "合格" ? "1" : "0";


                    vehispara2.AppendChild(node_jylsh2);
                    vehispara2.AppendChild(node_testtimes2);
                    vehispara2.AppendChild(node_wd2);
                    vehispara2.AppendChild(node_dqy2);
                    vehispara2.AppendChild(node_xdsd2);
                    vehispara2.AppendChild(node_lambdadown2);
                    vehispara2.AppendChild(node_lambdaup2);
                    vehispara2.AppendChild(node_lambda2);
                    vehispara2.AppendChild(node_lambdajudge2);
                    vehispara2.AppendChild(node_lscolimit2);
                    vehispara2.AppendChild(node_lscoresult2);
                    vehispara2.AppendChild(node_lscojudge2);
                    vehispara2.AppendChild(node_lshclimit2);
                    vehispara2.AppendChild(node_lshcresult2);
                    vehispara2.AppendChild(node_lshcjudge2);
                    vehispara2.AppendChild(node_dszs2);
                    vehispara2.AppendChild(node_ddsjywd2);
                    vehispara2.AppendChild(node_hscolimit2);
                    vehispara2.AppendChild(node_hscoresult2);
                    vehispara2.AppendChild(node_hscojudge2);
                    vehispara2.AppendChild(node_hshcresult2);
                    vehispara2.AppendChild(node_hshclimit2);
                    vehispara2.AppendChild(node_hshcjudge2);
                    vehispara2.AppendChild(node_gdszs2);
                    vehispara2.AppendChild(node_gdsjywd2);
                    // Ends with result directly after gdsjywd, since this record has no extra
                    // fields.
                    vehispara2.AppendChild(node_result2);

                    body.AppendChild(vehispara2);
                }

                node_root.AppendChild(head);
                node_root.AppendChild(body);
                #endregion

                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));

                // One acknowledgement covers one or both records.
                FileOpreate.SaveLog("JC003（双怠速结果数据）" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "SDSResult_log", 3);
                ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行写入SDS结果数据失败，原因：" + ex.Message, "SDS结果数据", 3);
            }
        }

        /// <summary>
        /// WRITE JZJS RESULT
        /// </summary>
        public void writeJZJSResult(JZJSResult model, out string code, out string message)
        {
            // Sends JC004 as a single record, with no model_tf variant and no id attribute on
            // vehispara.
            code = "";
            message = "";

            try
            {
                #region xml
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node
                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node
                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "JC004";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement node_jylsh = CarInfo.CreateElement("jylsh");
                node_jylsh.InnerText = model.jylsh;
                XmlElement node_testtimes = CarInfo.CreateElement("testtimes");
                node_testtimes.InnerText = model.jycs;
                XmlElement node_wd = CarInfo.CreateElement("wd");
                node_wd.InnerText = model.wd;
                XmlElement node_dqy = CarInfo.CreateElement("dqy");
                node_dqy.InnerText = model.dqy;
                XmlElement node_xdsd = CarInfo.CreateElement("xdsd");
                node_xdsd.InnerText = model.xdsd;
                XmlElement node_velmaxhp = CarInfo.CreateElement("velmaxhp");
                // The element names and model fields do not pair by name: velmaxhp takes
                // realvelmaxhp, while calcvelmaxhp below takes velmaxhp. Keep this pairing when
                // editing.
                node_velmaxhp.InnerText = model.realvelmaxhp;
                XmlElement node_rev100 = CarInfo.CreateElement("rev100");
                node_rev100.InnerText = model.velmaxhpzs;
                XmlElement node_maxpower = CarInfo.CreateElement("maxpower");
                node_maxpower.InnerText = model.zdlbgl;
                XmlElement node_maxpowerlimit = CarInfo.CreateElement("maxpowerlimit");
                node_maxpowerlimit.InnerText = model.zdlbglxz;
                XmlElement node_zdlbglzs = CarInfo.CreateElement("zdlbglzs");
                node_zdlbglzs.InnerText = model.zdlbglzs;
                XmlElement node_zdlbgljudge = CarInfo.CreateElement("zdlbgljudge");
                // zdlbgljudge and ydjudge use the two-way "合格" mapping, so an empty judge is sent
                // as "0".
                node_zdlbgljudge.InnerText = model.zdlbglpdjg=="合格"?"1":"0";
                XmlElement node_smokeklimit = CarInfo.CreateElement("smokeklimit");
                node_smokeklimit.InnerText = model.ydxz;
                XmlElement node_ydjudge = CarInfo.CreateElement("ydjudge");
                node_ydjudge.InnerText = model.ydpdjg == "合格" ? "1" : "0";

                XmlElement node_k100 = CarInfo.CreateElement("k100");
                node_k100.InnerText = model.k100;
                XmlElement node_k80 = CarInfo.CreateElement("k80");
                node_k80.InnerText = model.k80;
                XmlElement node_nox = CarInfo.CreateElement("nox");
                node_nox.InnerText = model.nox;
                XmlElement node_noxlimit = CarInfo.CreateElement("noxlimit");
                node_noxlimit.InnerText = model.noxlimit;
                XmlElement node_raterevup = CarInfo.CreateElement("raterevup");
                node_raterevup.InnerText = model.raterevup;
                XmlElement node_raterevdown = CarInfo.CreateElement("raterevdown");
                node_raterevdown.InnerText = model.raterevdown;

                XmlElement node_result = CarInfo.CreateElement("result");
                // result is built here but appended after raterevdown and before the three
                // calculated-power elements.
                node_result.InnerText = model.PDJG == "合格" ? "1" : "0";


                XmlElement node_calcvelmaxhp = CarInfo.CreateElement("calcvelmaxhp");
                // calcvelmaxhp, glxzxs and realmaxpower come last in the record, after result.
                node_calcvelmaxhp.InnerText = model.velmaxhp;
                XmlElement node_glxzxs = CarInfo.CreateElement("glxzxs");
                node_glxzxs.InnerText = model.zdlbglxzxs;
                XmlElement node_realmaxpower = CarInfo.CreateElement("realmaxpower");
                node_realmaxpower.InnerText = model.zdlbglscz;

                vehispara.AppendChild(node_jylsh);
                vehispara.AppendChild(node_testtimes);
                vehispara.AppendChild(node_wd);
                vehispara.AppendChild(node_dqy);
                vehispara.AppendChild(node_xdsd);
                vehispara.AppendChild(node_velmaxhp);
                vehispara.AppendChild(node_rev100);
                vehispara.AppendChild(node_maxpower);
                vehispara.AppendChild(node_maxpowerlimit);
                vehispara.AppendChild(node_zdlbglzs);
                vehispara.AppendChild(node_zdlbgljudge);
                vehispara.AppendChild(node_smokeklimit);
                vehispara.AppendChild(node_ydjudge);
                vehispara.AppendChild(node_k100);
                vehispara.AppendChild(node_k80);
                vehispara.AppendChild(node_nox);
                vehispara.AppendChild(node_noxlimit);
                vehispara.AppendChild(node_raterevup);
                vehispara.AppendChild(node_raterevdown);
                vehispara.AppendChild(node_result);
                vehispara.AppendChild(node_calcvelmaxhp);
                vehispara.AppendChild(node_glxzxs);
                vehispara.AppendChild(node_realmaxpower);

                body.AppendChild(vehispara);

                node_root.AppendChild(head);
                node_root.AppendChild(body);
                #endregion

                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog("JC004（加载减速结果数据）" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "JZJSResult_log", 3);
                ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行写入JZJS结果数据失败，原因：" + ex.Message, "JZJS结果数据", 3);
            }
        }
        /// <summary>
        /// WRITE ZYJS RESULT
        /// </summary>
        public void writeZYJSResult(ZYJSResult model, out string code, out string message)
        {
            // Sends JC005 as a single record; the pass flag reads the lower-case pdjg member.
            code = "";
            message = "";

            try
            {
                #region xml
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node
                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node
                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "JC005";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement node_jylsh = CarInfo.CreateElement("jylsh");
                node_jylsh.InnerText = model.jylsh;
                XmlElement node_testtimes = CarInfo.CreateElement("testtimes");
                node_testtimes.InnerText = model.jycs;
                XmlElement node_wd = CarInfo.CreateElement("wd");
                node_wd.InnerText = model.wd;
                XmlElement node_dqy = CarInfo.CreateElement("dqy");
                node_dqy.InnerText = model.dqy;
                XmlElement node_xdsd = CarInfo.CreateElement("xdsd");
                node_xdsd.InnerText = model.xdsd;
                XmlElement node_idlerev = CarInfo.CreateElement("idlerev");
                // idlerev takes fdjdszs and enginespeed takes edzs; the element names differ from
                // the model names.
                node_idlerev.InnerText = model.fdjdszs;
                XmlElement node_enginespeed = CarInfo.CreateElement("enginespeed");
                node_enginespeed.InnerText = model.edzs;
                XmlElement node_fdjzs3 = CarInfo.CreateElement("fdjzs3");
                node_fdjzs3.InnerText = model.fdjzs3;
                XmlElement node_fdjzs2 = CarInfo.CreateElement("fdjzs2");
                node_fdjzs2.InnerText = model.fdjzs2;
                XmlElement node_fdjzs1 = CarInfo.CreateElement("fdjzs1");
                node_fdjzs1.InnerText = model.fdjzs1;
                XmlElement node_smokek3 = CarInfo.CreateElement("smokek3");
                node_smokek3.InnerText = model.smoke3;
                XmlElement node_smokek2 = CarInfo.CreateElement("smokek2");
                node_smokek2.InnerText = model.smoke2;
                XmlElement node_smokek1 = CarInfo.CreateElement("smokek1");
                node_smokek1.InnerText = model.smoke1;
                XmlElement node_smokeavg = CarInfo.CreateElement("smokeavg");
                node_smokeavg.InnerText = model.pjz;
                XmlElement node_result = CarInfo.CreateElement("result");
                // Only "合格" in pdjg gives "1". smokeklimit is appended after result.
                node_result.InnerText = model.pdjg == "合格" ? "1" : "0";
                XmlElement node_smokeklimit = CarInfo.CreateElement("smokeklimit");
                node_smokeklimit.InnerText = model.xz;
                vehispara.AppendChild(node_jylsh);
                vehispara.AppendChild(node_testtimes);
                vehispara.AppendChild(node_wd);
                vehispara.AppendChild(node_dqy);
                vehispara.AppendChild(node_xdsd);
                vehispara.AppendChild(node_idlerev);
                vehispara.AppendChild(node_enginespeed);
                // The three readings are appended in descending order, 3, 2 then 1, and the
                // average follows.
                vehispara.AppendChild(node_fdjzs3);
                vehispara.AppendChild(node_fdjzs2);
                vehispara.AppendChild(node_fdjzs1);
                vehispara.AppendChild(node_smokek3);
                vehispara.AppendChild(node_smokek2);
                vehispara.AppendChild(node_smokek1);
                vehispara.AppendChild(node_smokeavg);
                vehispara.AppendChild(node_result);
                vehispara.AppendChild(node_smokeklimit);

                body.AppendChild(vehispara);

                node_root.AppendChild(head);
                node_root.AppendChild(body);
                #endregion

                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog("JC005（不透光结果数据）"+ "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "ZYJSResult_log", 3);
                ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行写入ZYJS结果数据失败，原因：" + ex.Message, "ZYJS结果数据", 3);
            }
        }

        /// <summary>
        /// WRITE LZ RESULT
        /// </summary>
        public void writeLZResult(LZResult model, out string code, out string message)
        {
            // Sends JC006 as a single record, built the same way as writeZYJSResult but with four
            // readings and zgkzzs.
            code = "";
            message = "";

            try
            {
                #region xml
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node
                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node
                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "JC006";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement node_jylsh = CarInfo.CreateElement("jylsh");
                node_jylsh.InnerText = model.jylsh;
                XmlElement node_testtimes = CarInfo.CreateElement("testtimes");
                node_testtimes.InnerText = model.jycs;
                XmlElement node_wd = CarInfo.CreateElement("wd");
                node_wd.InnerText = model.wd;
                XmlElement node_dqy = CarInfo.CreateElement("dqy");
                node_dqy.InnerText = model.dqy;
                XmlElement node_xdsd = CarInfo.CreateElement("xdsd");
                node_xdsd.InnerText = model.xdsd;
                XmlElement node_fdjdszs = CarInfo.CreateElement("fdjdszs");
                node_fdjdszs.InnerText = model.fdjdszs;
                XmlElement node_smokerb4 = CarInfo.CreateElement("smokerb4");
                // The readings are appended 4, 3, 2, 1, then the average, then result, rblimit and
                // zgkzzs.
                node_smokerb4.InnerText = model.smoke4;
                XmlElement node_smokerb3 = CarInfo.CreateElement("smokerb3");
                node_smokerb3.InnerText = model.smoke3;
                XmlElement node_smokerb2 = CarInfo.CreateElement("smokerb2");
                node_smokerb2.InnerText = model.smoke2;
                XmlElement node_smokerb1 = CarInfo.CreateElement("smokerb1");
                node_smokerb1.InnerText = model.smoke1;
                XmlElement node_smokerbavg = CarInfo.CreateElement("smokerbavg");
                node_smokerbavg.InnerText = model.pjz;
                XmlElement node_result = CarInfo.CreateElement("result");
                // Lower-case pdjg, two-way mapping.
                node_result.InnerText = model.pdjg == "合格" ? "1" : "0";
                XmlElement node_rblimit = CarInfo.CreateElement("rblimit");
                node_rblimit.InnerText = model.xz;
                XmlElement node_zgkzzs = CarInfo.CreateElement("zgkzzs");
                node_zgkzzs.InnerText = model.zgkzzs;

                vehispara.AppendChild(node_jylsh);
                vehispara.AppendChild(node_testtimes);
                vehispara.AppendChild(node_wd);
                vehispara.AppendChild(node_dqy);
                vehispara.AppendChild(node_xdsd);
                vehispara.AppendChild(node_fdjdszs);
                vehispara.AppendChild(node_smokerb4);
                vehispara.AppendChild(node_smokerb3);
                vehispara.AppendChild(node_smokerb2);
                vehispara.AppendChild(node_smokerb1);
                vehispara.AppendChild(node_smokerbavg);
                vehispara.AppendChild(node_result);
                vehispara.AppendChild(node_rblimit);
                vehispara.AppendChild(node_zgkzzs);

                body.AppendChild(vehispara);

                node_root.AppendChild(head);
                node_root.AppendChild(body);

                #endregion 
                
                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog("JC006滤纸烟度法结果数据）" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "LZResult_log", 3);
                ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行写入LZ结果数据失败，原因：" + ex.Message, "LZ结果数据", 3);
            }
        }

        /// <summary>
        /// WRITE OBD RESULT
        /// </summary>
        public void writeOBDResult(OBDResult model, out string code, out string message)
        {
            // Sends JC011. The body carries flat fields plus an iuprs element whose children
            // depend on whether iupr9 is filled.
            code = "";
            message = "";

            try
            {
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node
                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node
                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                // The head element is named jkxlh here as everywhere else; only the local variable
                // name differs from the other methods.
                XmlElement node_jkxlh = CarInfo.CreateElement("jkxlh");
                node_jkxlh.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "JC011";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_jkxlh);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);


                XmlElement node_jylsh = CarInfo.CreateElement("jylsh");
                node_jylsh.InnerText = model.jylsh;
                XmlElement node_testtimes = CarInfo.CreateElement("testtimes");
                node_testtimes.InnerText = model.testtimes;
                XmlElement node_jyksrq = CarInfo.CreateElement("jyksrq");
                node_jyksrq.InnerText = model.jyksrq;
                XmlElement node_jyjsrq = CarInfo.CreateElement("jyjsrq");
                node_jyjsrq.InnerText = model.jyjsrq;
                XmlElement node_jyy = CarInfo.CreateElement("jyy");
                node_jyy.InnerText = model.jyy;
                XmlElement node_jyjg = CarInfo.CreateElement("jyjg");
                node_jyjg.InnerText = model.jyjg;
                XmlElement node_obdzdyscqy = CarInfo.CreateElement("obdzdyscqy");
                node_obdzdyscqy.InnerText = model.obdzdyscqy;
                XmlElement node_obdzdyxh = CarInfo.CreateElement("obdzdyxh");
                node_obdzdyxh.InnerText = model.obdzdyxh;
                XmlElement node_vin = CarInfo.CreateElement("vin");
                node_vin.InnerText = model.vin;
                XmlElement node_obdyq = CarInfo.CreateElement("obdyq");
                node_obdyq.InnerText = model.obdyq;
                XmlElement node_gzjg = CarInfo.CreateElement("gzjg");
                node_gzjg.InnerText = model.gzjg;
                XmlElement node_tx = CarInfo.CreateElement("tx");
                node_tx.InnerText = model.tx;
                XmlElement node_txbz = CarInfo.CreateElement("txbz");
                node_txbz.InnerText = model.txbz;
                XmlElement node_bj = CarInfo.CreateElement("bj");
                node_bj.InnerText = model.bj;
                XmlElement node_bjbz = CarInfo.CreateElement("bjbz");
                node_bjbz.InnerText = model.bjbz;
                XmlElement node_jxxm = CarInfo.CreateElement("jxxm");
                node_jxxm.InnerText = model.jxxm;
                XmlElement node_jxxmbz = CarInfo.CreateElement("jxxmbz");
                node_jxxmbz.InnerText = model.jxxmbz;
                XmlElement node_odometer = CarInfo.CreateElement("odometer");
                node_odometer.InnerText = model.odometer;
                XmlElement node_odomil = CarInfo.CreateElement("odomil");
                node_odomil.InnerText = model.odomil;
                XmlElement node_enginecalid = CarInfo.CreateElement("enginecalid");
                node_enginecalid.InnerText = model.enginecalid;
                XmlElement node_enginecvn = CarInfo.CreateElement("enginecvn");
                node_enginecvn.InnerText = model.enginecvn;
                XmlElement node_hclcalid = CarInfo.CreateElement("hclcalid");
                node_hclcalid.InnerText = model.hclcalid;
                XmlElement node_hclcvn = CarInfo.CreateElement("hclcvn");
                node_hclcvn.InnerText = model.hclcvn;
                XmlElement node_calid = CarInfo.CreateElement("calid");
                // othercalid and othercvn go into calid and cvn, while the engine and hcl pairs
                // keep their prefixes.
                node_calid.InnerText = model.othercalid;
                XmlElement node_cvn = CarInfo.CreateElement("cvn");
                node_cvn.InnerText = model.othercvn;

                // The container is created before the branch and appended as the last child of
                // vehispara, after cvn.
                XmlElement node_iuprs = CarInfo.CreateElement("iuprs");

                // This initial array is overwritten by the first Split in either branch and never
                // read as created.
                string[] s=new string[3];
                // An empty iupr9 selects the seven-entry layout; a non-empty iupr9 selects the
                // nine-entry layout in the else branch. Only iupr9 is tested, so iupr8 is never
                // read in the seven-entry case. A null iupr9 goes to the else branch and its
                // Replace there throws.
                if (model.iupr9 == "")
                {
                    XmlElement node_iupr1 = CarInfo.CreateElement("iupr");
                    XmlElement node_iupr2 = CarInfo.CreateElement("iupr");
                    XmlElement node_iupr3 = CarInfo.CreateElement("iupr");
                    XmlElement node_iupr4 = CarInfo.CreateElement("iupr");
                    XmlElement node_iupr5 = CarInfo.CreateElement("iupr");
                    XmlElement node_iupr6 = CarInfo.CreateElement("iupr");
                    XmlElement node_iupr7 = CarInfo.CreateElement("iupr");
                    XmlElement node_jcxmmc = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl = CarInfo.CreateElement("iuprl");

                    // Each iuprN string must hold at least three parts. "_&_" is normalised to "&"
                    // first, so "12_&_30_&_0.40" and "12&30&0.40" both give {"12","30","0.40"}.
                    // The parts go to jcwccs, fhjctjcs and iuprl in that order. Fewer than three
                    // parts throws IndexOutOfRangeException, which the catch turns into a message,
                    // and nothing is sent.
                    s = model.iupr1.Replace("_&_", "&").Split('&');

                    // The jcxmmc names are fixed text set here, not taken from the model, so the
                    // meaning of each iuprN slot is set by its position.
                    node_jcxmmc.InnerText = "NMHC催化器监测";
                    node_jcwccs.InnerText = s[0];
                    node_fhjctjcs.InnerText = s[1];
                    node_iuprl.InnerText = s[2];

                    node_iupr1.AppendChild(node_jcxmmc);
                    node_iupr1.AppendChild(node_jcwccs);
                    node_iupr1.AppendChild(node_fhjctjcs);
                    node_iupr1.AppendChild(node_iuprl);

                    XmlElement node_jcxmmc2 = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs2 = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs2 = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl2 = CarInfo.CreateElement("iuprl");

                    s = model.iupr2.Replace("_&_", "&").Split('&');
                    node_jcxmmc2.InnerText = "NOx催化器监测";
                    node_jcwccs2.InnerText = s[0];
                    node_fhjctjcs2.InnerText = s[1];
                    node_iuprl2.InnerText = s[2];

                    node_iupr2.AppendChild(node_jcxmmc2);
                    node_iupr2.AppendChild(node_jcwccs2);
                    node_iupr2.AppendChild(node_fhjctjcs2);
                    node_iupr2.AppendChild(node_iuprl2);

                    XmlElement node_jcxmmc3 = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs3 = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs3 = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl3 = CarInfo.CreateElement("iuprl");

                    s = model.iupr3.Replace("_&_", "&").Split('&');
                    node_jcxmmc3.InnerText = "NOx吸附器监测";
                    node_jcwccs3.InnerText = s[0];
                    node_fhjctjcs3.InnerText = s[1];
                    node_iuprl3.InnerText = s[2];

                    node_iupr3.AppendChild(node_jcxmmc3);
                    node_iupr3.AppendChild(node_jcwccs3);
                    node_iupr3.AppendChild(node_fhjctjcs3);
                    node_iupr3.AppendChild(node_iuprl3);

                    XmlElement node_jcxmmc4 = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs4 = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs4 = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl4 = CarInfo.CreateElement("iuprl");

                    s = model.iupr4.Replace("_&_", "&").Split('&');
                    node_jcxmmc4.InnerText = "PM捕集器监测";
                    node_jcwccs4.InnerText = s[0];
                    node_fhjctjcs4.InnerText = s[1];
                    node_iuprl4.InnerText = s[2];

                    node_iupr4.AppendChild(node_jcxmmc4);
                    node_iupr4.AppendChild(node_jcwccs4);
                    node_iupr4.AppendChild(node_fhjctjcs4);
                    node_iupr4.AppendChild(node_iuprl4);

                    XmlElement node_jcxmmc5 = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs5 = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs5 = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl5 = CarInfo.CreateElement("iuprl");

                    s = model.iupr5.Replace("_&_", "&").Split('&');
                    node_jcxmmc5.InnerText = "废气传感器监测";
                    node_jcwccs5.InnerText = s[0];
                    node_fhjctjcs5.InnerText = s[1];
                    node_iuprl5.InnerText = s[2];

                    node_iupr5.AppendChild(node_jcxmmc5);
                    node_iupr5.AppendChild(node_jcwccs5);
                    node_iupr5.AppendChild(node_fhjctjcs5);
                    node_iupr5.AppendChild(node_iuprl5);

                    XmlElement node_jcxmmc6 = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs6 = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs6 = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl6 = CarInfo.CreateElement("iuprl");

                    s = model.iupr6.Replace("_&_", "&").Split('&');
                    node_jcxmmc6.InnerText = "EGR和VVT监测";
                    node_jcwccs6.InnerText = s[0];
                    node_fhjctjcs6.InnerText = s[1];
                    node_iuprl6.InnerText = s[2];

                    node_iupr6.AppendChild(node_jcxmmc6);
                    node_iupr6.AppendChild(node_jcwccs6);
                    node_iupr6.AppendChild(node_fhjctjcs6);
                    node_iupr6.AppendChild(node_iuprl6);

                    XmlElement node_jcxmmc7 = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs7 = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs7 = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl7 = CarInfo.CreateElement("iuprl");

                    s = model.iupr7.Replace("_&_", "&").Split('&');
                    node_jcxmmc7.InnerText = "增压压力监测";
                    node_jcwccs7.InnerText = s[0];
                    node_fhjctjcs7.InnerText = s[1];
                    node_iuprl7.InnerText = s[2];

                    node_iupr7.AppendChild(node_jcxmmc7);
                    node_iupr7.AppendChild(node_jcwccs7);
                    node_iupr7.AppendChild(node_fhjctjcs7);
                    node_iupr7.AppendChild(node_iuprl7);



                    // The entries are appended in slot order 1 to 7; the server sees them in that
                    // sequence under iuprs.
                    node_iuprs.AppendChild(node_iupr1);
                    node_iuprs.AppendChild(node_iupr2);
                    node_iuprs.AppendChild(node_iupr3);
                    node_iuprs.AppendChild(node_iupr4);
                    node_iuprs.AppendChild(node_iupr5);
                    node_iuprs.AppendChild(node_iupr6);
                    node_iuprs.AppendChild(node_iupr7);
                }
                else  //第二阶段OBD数据提交
                {
                    // Nine iupr elements for the layout the comment above names. Every one of
                    // iupr1 to iupr9 must then hold a three-part string.
                    XmlElement node_iupr1 = CarInfo.CreateElement("iupr");
                    XmlElement node_iupr2 = CarInfo.CreateElement("iupr");
                    XmlElement node_iupr3 = CarInfo.CreateElement("iupr");
                    XmlElement node_iupr4 = CarInfo.CreateElement("iupr");
                    XmlElement node_iupr5 = CarInfo.CreateElement("iupr");
                    XmlElement node_iupr6 = CarInfo.CreateElement("iupr");
                    XmlElement node_iupr7 = CarInfo.CreateElement("iupr");
                    XmlElement node_iupr8 = CarInfo.CreateElement("iupr");
                    XmlElement node_iupr9 = CarInfo.CreateElement("iupr");

                    XmlElement node_jcxmmc = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl = CarInfo.CreateElement("iuprl");


                    // Same split rule as the seven-entry branch, with a different fixed name per
                    // slot.
                    s = model.iupr1.Replace("_&_", "&").Split('&');
                    node_jcxmmc.InnerText = "催化器组1";
                    node_jcwccs.InnerText = s[0];
                    node_fhjctjcs.InnerText = s[1];
                    node_iuprl.InnerText = s[2];

                    node_iupr1.AppendChild(node_jcxmmc);
                    node_iupr1.AppendChild(node_jcwccs);
                    node_iupr1.AppendChild(node_fhjctjcs);
                    node_iupr1.AppendChild(node_iuprl);



                    XmlElement node_jcxmmc2 = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs2 = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs2 = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl2 = CarInfo.CreateElement("iuprl");


                    s = model.iupr2.Replace("_&_", "&").Split('&');
                    node_jcxmmc2.InnerText = "催化器组2";
                    node_jcwccs2.InnerText = s[0];
                    node_fhjctjcs2.InnerText = s[1];
                    node_iuprl2.InnerText = s[2];

                    node_iupr2.AppendChild(node_jcxmmc2);
                    node_iupr2.AppendChild(node_jcwccs2);
                    node_iupr2.AppendChild(node_fhjctjcs2);
                    node_iupr2.AppendChild(node_iuprl2);

                    XmlElement node_jcxmmc3 = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs3 = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs3 = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl3 = CarInfo.CreateElement("iuprl");

                    s = model.iupr3.Replace("_&_", "&").Split('&');
                    node_jcxmmc3.InnerText = "氧传感器组1";
                    node_jcwccs3.InnerText = s[0];
                    node_fhjctjcs3.InnerText = s[1];
                    node_iuprl3.InnerText = s[2];

                    node_iupr3.AppendChild(node_jcxmmc3);
                    node_iupr3.AppendChild(node_jcwccs3);
                    node_iupr3.AppendChild(node_fhjctjcs3);
                    node_iupr3.AppendChild(node_iuprl3);

                    XmlElement node_jcxmmc4 = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs4 = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs4 = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl4 = CarInfo.CreateElement("iuprl");

                    s = model.iupr4.Replace("_&_", "&").Split('&');
                    node_jcxmmc4.InnerText = "氧传感器组2";
                    node_jcwccs4.InnerText = s[0];
                    node_fhjctjcs4.InnerText = s[1];
                    node_iuprl4.InnerText = s[2];

                    node_iupr4.AppendChild(node_jcxmmc4);
                    node_iupr4.AppendChild(node_jcwccs4);
                    node_iupr4.AppendChild(node_fhjctjcs4);
                    node_iupr4.AppendChild(node_iuprl4);

                    XmlElement node_jcxmmc5 = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs5 = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs5 = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl5 = CarInfo.CreateElement("iuprl");

                    s = model.iupr5.Replace("_&_", "&").Split('&');
                    node_jcxmmc5.InnerText = "EVAP";
                    node_jcwccs5.InnerText = s[0];
                    node_fhjctjcs5.InnerText = s[1];
                    node_iuprl5.InnerText = s[2];

                    node_iupr5.AppendChild(node_jcxmmc5);
                    node_iupr5.AppendChild(node_jcwccs5);
                    node_iupr5.AppendChild(node_fhjctjcs5);
                    node_iupr5.AppendChild(node_iuprl5);

                    XmlElement node_jcxmmc6 = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs6 = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs6 = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl6 = CarInfo.CreateElement("iuprl");

                    s = model.iupr6.Replace("_&_", "&").Split('&');
                    node_jcxmmc6.InnerText = "EGR和VVT";
                    node_jcwccs6.InnerText = s[0];
                    node_fhjctjcs6.InnerText = s[1];
                    node_iuprl6.InnerText = s[2];

                    node_iupr6.AppendChild(node_jcxmmc6);
                    node_iupr6.AppendChild(node_jcwccs6);
                    node_iupr6.AppendChild(node_fhjctjcs6);
                    node_iupr6.AppendChild(node_iuprl6);

                    XmlElement node_jcxmmc7 = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs7 = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs7 = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl7 = CarInfo.CreateElement("iuprl");

                    s = model.iupr7.Replace("_&_", "&").Split('&');
                    node_jcxmmc7.InnerText = "GPF组1";
                    node_jcwccs7.InnerText = s[0];
                    node_fhjctjcs7.InnerText = s[1];
                    node_iuprl7.InnerText = s[2];

                    node_iupr7.AppendChild(node_jcxmmc7);
                    node_iupr7.AppendChild(node_jcwccs7);
                    node_iupr7.AppendChild(node_fhjctjcs7);
                    node_iupr7.AppendChild(node_iuprl7);



                    XmlElement node_jcxmmc8 = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs8 = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs8 = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl8 = CarInfo.CreateElement("iuprl");

                    s = model.iupr8.Replace("_&_", "&").Split('&');
                    node_jcxmmc8.InnerText = "GPF组2";
                    node_jcwccs8.InnerText = s[0];
                    node_fhjctjcs8.InnerText = s[1];
                    node_iuprl8.InnerText = s[2];

                    node_iupr8.AppendChild(node_jcxmmc8);
                    node_iupr8.AppendChild(node_jcwccs8);
                    node_iupr8.AppendChild(node_fhjctjcs8);
                    node_iupr8.AppendChild(node_iuprl8);

                    XmlElement node_jcxmmc9 = CarInfo.CreateElement("jcxmmc");
                    XmlElement node_jcwccs9 = CarInfo.CreateElement("jcwccs");
                    XmlElement node_fhjctjcs9 = CarInfo.CreateElement("fhjctjcs");
                    XmlElement node_iuprl9 = CarInfo.CreateElement("iuprl");

                    // iupr9 is non-empty on this path, but it must still split into at least three
                    // parts.
                    s = model.iupr9.Replace("_&_", "&").Split('&');
                    node_jcxmmc9.InnerText = "二次空气喷射系统";
                    node_jcwccs9.InnerText = s[0];
                    node_fhjctjcs9.InnerText = s[1];
                    node_iuprl9.InnerText = s[2];

                    node_iupr9.AppendChild(node_jcxmmc9);
                    node_iupr9.AppendChild(node_jcwccs9);
                    node_iupr9.AppendChild(node_fhjctjcs9);
                    node_iupr9.AppendChild(node_iuprl9);



                    // Nine entries, appended in slot order 1 to 9.
                    node_iuprs.AppendChild(node_iupr1);
                    node_iuprs.AppendChild(node_iupr2);
                    node_iuprs.AppendChild(node_iupr3);
                    node_iuprs.AppendChild(node_iupr4);
                    node_iuprs.AppendChild(node_iupr5);
                    node_iuprs.AppendChild(node_iupr6);
                    node_iuprs.AppendChild(node_iupr7);
                    node_iuprs.AppendChild(node_iupr8);
                    node_iuprs.AppendChild(node_iupr9);
                }

                vehispara.AppendChild(node_jylsh);
                vehispara.AppendChild(node_testtimes);
                vehispara.AppendChild(node_jyksrq);
                vehispara.AppendChild(node_jyjsrq);
                vehispara.AppendChild(node_jyy);
                vehispara.AppendChild(node_jyjg);
                vehispara.AppendChild(node_obdzdyscqy);
                vehispara.AppendChild(node_obdzdyxh);
                vehispara.AppendChild(node_vin);
                vehispara.AppendChild(node_obdyq);
                vehispara.AppendChild(node_gzjg);
                vehispara.AppendChild(node_tx);
                vehispara.AppendChild(node_txbz);
                vehispara.AppendChild(node_bj);
                vehispara.AppendChild(node_bjbz);
                vehispara.AppendChild(node_jxxm);
                vehispara.AppendChild(node_jxxmbz);
                vehispara.AppendChild(node_odometer);
                vehispara.AppendChild(node_odomil);
                vehispara.AppendChild(node_enginecalid);
                vehispara.AppendChild(node_enginecvn);
                vehispara.AppendChild(node_hclcalid);
                vehispara.AppendChild(node_hclcvn);
                vehispara.AppendChild(node_calid);
                vehispara.AppendChild(node_cvn);
                // iuprs goes last, after all the flat fields.
                vehispara.AppendChild(node_iuprs);

                body.AppendChild(vehispara);

                node_root.AppendChild(head);
                node_root.AppendChild(body);

                string sendstr = DataChange.ConvertXmlToString(CarInfo);

                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog("JC011（OBD结果数据）" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "OBDResult_log", 3);
                ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                // Reached when any iupr string is short or null, or on any build or send failure.
                message = ex.Message;
                FileOpreate.SaveLog("执行写入OBD结果数据失败，原因：" + ex.Message, "发送OBD结果数据", 3);
                // Messages longer than 100 characters are cut to their first 50; a 120-character
                // message keeps 50, while a 90-character one is kept whole.
                if (message.Length > 100)
                    message = message.Substring(0, 50);
            }
        }



        /// <summary>
        /// WRITE VMAS PROCESS
        /// </summary>
        public void writeVmasProcess(Hashtable ht_process_data, out string code, out string message, Hashtable ht_process_data_tf = null)
        {
            // Sends GC001 process data. Both records are built straight from Hashtables, one
            // element per key, so the caller decides the element names and their values.
            code = "";
            message = "";

            try
            {
                #region xml
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node

                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "GC001";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node
                vehispara.SetAttribute("id", "0");

                // Each key becomes an element name, so a key that is not a valid XML name makes
                // CreateElement throw. Hashtable enumeration order is not insertion order, so
                // element order within vehispara is unspecified.
                foreach (string key in ht_process_data.Keys)
                {
                    XmlElement xe = CarInfo.CreateElement(key);
                    // A null value makes ToString throw, which aborts the whole send through the
                    // catch.
                    xe.InnerText = ht_process_data[key].ToString();
                    vehispara.AppendChild(xe);
                }
                body.AppendChild(vehispara);

                // The optional second record is marked id "1" and built the same way from the
                // second table.
                if (ht_process_data_tf != null)
                {
                    // Copies the primary record's jylsh into the caller's second table,
                    // overwriting whatever was there, and the change stays in the caller's
                    // Hashtable. The primary table must contain a non-null "jylsh" or this line
                    // throws. Unlike the result writes, no characters are trimmed.
                    ht_process_data_tf["jylsh"] = ht_process_data["jylsh"].ToString();
                    XmlElement vehispara2 = CarInfo.CreateElement("vehispara");   //create body node
                    vehispara2.SetAttribute("id", "1");
                    foreach (string key in ht_process_data_tf.Keys)
                    {
                        XmlElement xe = CarInfo.CreateElement(key);
                        xe.InnerText = ht_process_data_tf[key].ToString();
                        vehispara2.AppendChild(xe);
                    }
                    body.AppendChild(vehispara2);
                }


                node_root.AppendChild(head);

                node_root.AppendChild(body);
                #endregion
                // A short marker is logged before serialisation; the full exchange is logged once
                // the reply returns.
                FileOpreate.SaveLog("GC001", "SEND", 3);
                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog("GC001（瞬态过程数据）" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "VMASProcess_log", 3);
                // A reply longer than 200 characters is treated as an error text, not an
                // acknowledgement: code becomes "-2" and ReadACKString is skipped.
                if (receivestr.Length > 200)
                {
                    code = "-2";
                    // The two markers are checked in order. A reply containing the first gets the
                    // fixed re-test message, one containing the second gets the fixed system-error
                    // message, and any other long reply keeps its first 200 characters behind a
                    // fixed prefix.
                    if (receivestr.Contains("将截断字符串或二进制数据"))
                        message = "过程数据长度过长无法写入需重检";
                    else if (receivestr.Contains("站点返回:系统异常"))
                        message = "站点返回系统异常";
                    else
                        message = "过程数据写入返回异常" + receivestr.Substring(0, 200);
                }
                else
                    ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                // code stays empty here, unlike the "-2" set for an oversized reply, so callers
                // can tell the two kinds of failure apart.
                message = ex.Message;
                FileOpreate.SaveLog("执行写入Vmas过程数据失败，原因：" + ex.Message, "Vmas过程数据", 3);
            }
        }
        /// <summary>
        /// Same structure as writeVmasProcess with jkid GC002: element names come from the table
        /// keys, the optional second table receives the primary's jylsh, and a reply over 200
        /// characters gives code "-2".
        /// </summary>
        public void writeASMProcess(Hashtable ht_process_data, out string code, out string message, Hashtable ht_process_data_tf = null)
        {
            code = "";
            message = "";

            try
            {
                #region xml
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node

                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "GC002";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node
                vehispara.SetAttribute("id", "0");

                foreach (string key in ht_process_data.Keys)
                {
                    XmlElement xe = CarInfo.CreateElement(key);
                    xe.InnerText = ht_process_data[key].ToString();
                    vehispara.AppendChild(xe);
                }
                body.AppendChild(vehispara);

                if (ht_process_data_tf != null)
                {
                    // Overwrites "jylsh" in the caller's second table with the primary value; the
                    // primary table must contain the key.
                    ht_process_data_tf["jylsh"] = ht_process_data["jylsh"].ToString();
                    XmlElement vehispara2 = CarInfo.CreateElement("vehispara");   //create body node
                    vehispara2.SetAttribute("id", "1");
                    foreach (string key in ht_process_data_tf.Keys)
                    {
                        XmlElement xe = CarInfo.CreateElement(key);
                        xe.InnerText = ht_process_data_tf[key].ToString();
                        vehispara2.AppendChild(xe);
                    }
                    body.AppendChild(vehispara2);
                }


                node_root.AppendChild(head);

                node_root.AppendChild(body);
                #endregion
                // Marker log entry before serialisation, as in the GC001 write.
                FileOpreate.SaveLog("GC002", "SEND", 3);
                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog("GC002（稳态过程数据）" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "ASMProcess_log", 3);
                // Same oversized-reply handling as writeVmasProcess.
                if (receivestr.Length > 200)
                {
                    code = "-2";
                    if (receivestr.Contains("将截断字符串或二进制数据"))
                        message = "过程数据长度过长无法写入需重检";
                    else if (receivestr.Contains("站点返回:系统异常"))
                        message = "站点返回系统异常";
                    else
                        message = "过程数据写入返回异常" + receivestr.Substring(0, 200);
                }
                else
                    ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行写入ASM过程数据失败，原因：" + ex.Message, "ASM过程数据", 3);
            }
        }
        /// <summary>
        /// WRITE SDS PROCESS
        /// </summary>
        public void writeSDSProcess(Hashtable ht_process_data, out string code, out string message, Hashtable ht_process_data_tf = null)
        {
            // Same structure with jkid GC003. This method writes no marker log before sending,
            // only the combined exchange afterwards.
            code = "";
            message = "";

            try
            {
                #region xml
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node

                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "GC003";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node
                vehispara.SetAttribute("id", "0");

                foreach (string key in ht_process_data.Keys)
                {
                    XmlElement xe = CarInfo.CreateElement(key);
                    xe.InnerText = ht_process_data[key].ToString();
                    vehispara.AppendChild(xe);
                }
                body.AppendChild(vehispara);

                if (ht_process_data_tf != null)
                {
                    // Same jylsh copy into the caller's second table.
                    ht_process_data_tf["jylsh"] = ht_process_data["jylsh"].ToString();
                    XmlElement vehispara2 = CarInfo.CreateElement("vehispara");   //create body node
                    vehispara2.SetAttribute("id", "1");
                    foreach (string key in ht_process_data_tf.Keys)
                    {
                        XmlElement xe = CarInfo.CreateElement(key);
                        xe.InnerText = ht_process_data_tf[key].ToString();
                        vehispara2.AppendChild(xe);
                    }
                    body.AppendChild(vehispara2);
                }


                node_root.AppendChild(head);

                node_root.AppendChild(body);
                #endregion

                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog("GC003（双怠速过程数据）" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "SDSProcess_log", 3);
                // Same oversized-reply handling.
                if (receivestr.Length > 200)
                {
                    code = "-2";
                    if (receivestr.Contains("将截断字符串或二进制数据"))
                        message = "过程数据长度过长无法写入需重检";
                    else if (receivestr.Contains("站点返回:系统异常"))
                        message = "站点返回系统异常";
                    else
                        message = "过程数据写入返回异常" + receivestr.Substring(0, 200);
                }
                else
                    ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行写入SDS过程数据失败，原因：" + ex.Message, "SDS过程数据", 3);
            }
        }

        /// <summary>
        /// WRITE JZJS PROCESS
        /// </summary>
        public void writeJZJSProcess(Hashtable ht_process_data, out string code, out string message)
        {
            // Single-record process write with jkid GC004; it has no second-table parameter, so
            // the body holds only the id "0" vehispara.
            code = "";
            message = "";

            try
            {
                #region xml
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node

                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "GC004";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);



                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node
                vehispara.SetAttribute("id", "0");

                // The element order follows Hashtable enumeration, as in the other process writes.
                foreach (string key in ht_process_data.Keys)
                {
                    XmlElement xe = CarInfo.CreateElement(key);
                    xe.InnerText = ht_process_data[key].ToString();
                    vehispara.AppendChild(xe);
                }
                body.AppendChild(vehispara);

                node_root.AppendChild(head);
                node_root.AppendChild(body);
                #endregion

                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog("GC004（加载减速过程数据）" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "JZJSProcess_log", 3);
                // Same oversized-reply handling.
                if (receivestr.Length > 200)
                {
                    code = "-2";
                    if (receivestr.Contains("将截断字符串或二进制数据"))
                        message = "过程数据长度过长无法写入需重检";
                    else if (receivestr.Contains("站点返回:系统异常"))
                        message = "站点返回系统异常";
                    else
                        message = "过程数据写入返回异常" + receivestr.Substring(0, 200);
                }
                else
                    ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行写入JZJS过程数据失败，原因：" + ex.Message, "JZJS过程数据", 3);
            }
        }
        /// <summary>
        /// WRITE ZYJS PROCESS
        /// </summary>
        public void writeZYJSProcess(Hashtable ht_process_data, out string code, out string message)
        {
            // Single-record process write with jkid GC005, built the same way as writeJZJSProcess.
            code = "";
            message = "";

            try
            {
                #region xml
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node

                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "GC005";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node
                vehispara.SetAttribute("id", "0");

                foreach (string key in ht_process_data.Keys)
                {
                    XmlElement xe = CarInfo.CreateElement(key);
                    xe.InnerText = ht_process_data[key].ToString();
                    vehispara.AppendChild(xe);
                }
                body.AppendChild(vehispara);

                node_root.AppendChild(head);
                node_root.AppendChild(body);
                #endregion

                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog("GC005（不透光过程数据）" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "ZYJSProcess_log", 3);
                // Same oversized-reply handling.
                if (receivestr.Length > 200)
                {
                    code = "-2";
                    if (receivestr.Contains("将截断字符串或二进制数据"))
                        message = "过程数据长度过长无法写入需重检";
                    else if (receivestr.Contains("站点返回:系统异常"))
                        message = "站点返回系统异常";
                    else
                        message = "过程数据写入返回异常" + receivestr.Substring(0, 200);
                }
                else
                    ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行写入ZYJS过程数据失败，原因：" + ex.Message, "ZYJS过程数据", 3);
            }
        }

        /// <summary>
        /// WRITE LZ PROCESS
        /// </summary>
        public void writeLZProcess(Hashtable ht_process_data, out string code, out string message)
        {
            // Single-record process write with jkid GC006.
            code = "";
            message = "";

            try
            {
                #region xml
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node

                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "GC006";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node
                vehispara.SetAttribute("id", "0");

                foreach (string key in ht_process_data.Keys)
                {
                    XmlElement xe = CarInfo.CreateElement(key);
                    xe.InnerText = ht_process_data[key].ToString();
                    vehispara.AppendChild(xe);
                }
                body.AppendChild(vehispara);

                node_root.AppendChild(head);
                node_root.AppendChild(body);

                #endregion 
                
                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog("GC006（滤纸烟度法过程数据）" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "LZProcess_log", 3);
                // Same oversized-reply handling.
                if (receivestr.Length > 200)
                {
                    code = "-2";
                    if (receivestr.Contains("将截断字符串或二进制数据"))
                        message = "过程数据长度过长无法写入需重检";
                    else if (receivestr.Contains("站点返回:系统异常"))
                        message = "站点返回系统异常";
                    else
                        message = "过程数据写入返回异常" + receivestr.Substring(0, 200);
                }
                else
                    ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行写入LZ过程数据失败，原因：" + ex.Message, "LZ过程数据", 3);
            }
        }

        /// <summary>
        /// Process write with jkid GC011, with the optional second record. It has the same jylsh
        /// copy rule as the GC001 to GC003 writes.
        /// </summary>
        public void writeOBDProcess(Hashtable ht_process_data, out string code, out string message, Hashtable ht_process_data_tf = null)
        {
            code = "";
            message = "";

            try
            {
                #region xml
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node

                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "GC011";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node
                vehispara.SetAttribute("id", "0");
                foreach (string key in ht_process_data.Keys)
                {
                    XmlElement xe = CarInfo.CreateElement(key);
                    xe.InnerText = ht_process_data[key].ToString();
                    vehispara.AppendChild(xe);
                }
                body.AppendChild(vehispara);

                if (ht_process_data_tf != null)
                {
                    // Overwrites "jylsh" in the caller's second table; the primary table must
                    // contain it.
                    ht_process_data_tf["jylsh"] = ht_process_data["jylsh"].ToString();
                    XmlElement vehispara2 = CarInfo.CreateElement("vehispara");   //create body node
                    vehispara2.SetAttribute("id", "1");
                    foreach (string key in ht_process_data_tf.Keys)
                    {
                        XmlElement xe = CarInfo.CreateElement(key);
                        xe.InnerText = ht_process_data_tf[key].ToString();
                        vehispara2.AppendChild(xe);
                    }
                    body.AppendChild(vehispara2);
                }


                node_root.AppendChild(head);

                node_root.AppendChild(body);
                #endregion

                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                FileOpreate.SaveLog("GC011(OBD过程数据)" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "OBDProcess_log", 3);
                // Same oversized-reply handling.
                if (receivestr.Length > 200)
                {
                    code = "-2";
                    if (receivestr.Contains("将截断字符串或二进制数据"))
                        message = "过程数据长度过长无法写入需重检";
                    else if (receivestr.Contains("站点返回:系统异常"))
                        message = "站点返回系统异常";
                    else
                        message = "过程数据写入返回异常" + receivestr.Substring(0, 200);
                }
                else
                    ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行写入OBD过程数据失败，原因：" + ex.Message, "OBD过程数据", 3);
            }
        }

        /// <summary>
        /// WRITE SELFCHECK RESULT
        /// </summary>
        public void writeSelfCheckData(Hashtable zj_data, out string code, out string message)
        {
            // Sends ZJ000 from a Hashtable, with no id attribute on vehispara. Only the jcry value
            // is passed through encodeUTF8.
            code = "";
            message = "";

            try
            {
                #region xml
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node

                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "ZJ000";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node

                foreach (string key in zj_data.Keys)
                {
                    XmlElement xe = CarInfo.CreateElement(key);
                    // The key match is exact and case-sensitive, so "JCRY" would be sent without
                    // encoding.
                    if (key == "jcry")
                        xe.InnerText = DataChange.encodeUTF8(zj_data[key].ToString());
                    else
                        xe.InnerText = zj_data[key].ToString();
                    vehispara.AppendChild(xe);
                }
                body.AppendChild(vehispara);

                node_root.AppendChild(head);

                node_root.AppendChild(body);
                #endregion

                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                // zjlx is read only for the log, after the write has completed. If it is missing,
                // ToString throws here, so the request has been sent but code stays empty and
                // message holds the exception text.
                FileOpreate.SaveLog("ZJ000（类型：" + zj_data["zjlx"].ToString() + "）" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "ZJ_log", 3);
                ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行发送加载滑行自检失败，原因：" + ex.Message, "加载滑行自检", 3);
            }
        }
        /// <summary>
        /// Also sends jkid ZJ000, with the same body rules as writeSelfCheckData; the server has to
        /// tell the two apart by the table contents.
        /// </summary>
        public void writeSelfCheckProcessData(Hashtable zj_process_data, out string code, out string message)
        {
            code = "";
            message = "";

            try
            {
                #region xml
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node

                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "ZJ000";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node

                foreach (string key in zj_process_data.Keys)
                {
                    XmlElement xe = CarInfo.CreateElement(key);
                    if (key == "jcry")
                        xe.InnerText = DataChange.encodeUTF8(zj_process_data[key].ToString());
                    else
                        xe.InnerText = zj_process_data[key].ToString();
                    vehispara.AppendChild(xe);
                }
                body.AppendChild(vehispara);

                node_root.AppendChild(head);

                node_root.AppendChild(body);
                #endregion

                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                // Same zjlx rule: a missing key fails after the write has already been sent.
                FileOpreate.SaveLog("ZJ000（类型：" + zj_process_data["zjlx"].ToString() + "）" + "\r\n" + "SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "ZJ_log", 3);
                ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行发送加载滑行自检失败，原因：" + ex.Message, "加载滑行自检", 3);
            }
        }

        /// <summary>
        /// WRITE CALIBRATION DATA
        /// </summary>
        public void writeBdData(Hashtable bd_base_data, Hashtable bd_bdnr, out string code, out string message)
        {
            // Sends BD000 with a flat part from bd_base_data and a nested bdnr element from
            // bd_bdnr. bdr and czr are the only values encoded.
            code = "";
            message = "";

            try
            {
                #region xml
                XmlDocument CarInfo = new XmlDocument();
                XmlElement root = CarInfo.CreateElement("", "root", "");
                CarInfo.AppendChild(root);
                XmlNode node_root = CarInfo.SelectSingleNode("root");

                XmlElement head = CarInfo.CreateElement("head");   // create head node
                XmlElement body = CarInfo.CreateElement("body");   //create body node

                XmlElement node_organ = CarInfo.CreateElement("organ");
                node_organ.InnerText = Organ;
                XmlElement node_licensecode = CarInfo.CreateElement("jkxlh");
                node_licensecode.InnerText = Jkxlh;
                XmlElement node_jkid = CarInfo.CreateElement("jkid");
                node_jkid.InnerText = "BD000";
                XmlElement node_sjc = CarInfo.CreateElement("sjc");
                node_sjc.InnerText = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                head.AppendChild(node_organ);
                head.AppendChild(node_licensecode);
                head.AppendChild(node_jkid);
                head.AppendChild(node_sjc);

                XmlElement vehispara = CarInfo.CreateElement("vehispara");   //create body node

                foreach (string key in bd_base_data.Keys)
                {
                    XmlElement xe = CarInfo.CreateElement(key);
                    // The exact, case-sensitive keys bdr and czr are passed through encodeUTF8;
                    // all others are sent as is.
                    if (key == "bdr" || key == "czr")
                        xe.InnerText = DataChange.encodeUTF8(bd_base_data[key].ToString());
                    else
                        xe.InnerText = bd_base_data[key].ToString();
                    vehispara.AppendChild(xe);
                }

                // The bd_bdnr entries go inside one bdnr child, appended after every base-data
                // element; within bdnr the order follows Hashtable enumeration.
                XmlElement bdnr = CarInfo.CreateElement("bdnr");
                foreach (string key in bd_bdnr.Keys)
                {
                    XmlElement xe = CarInfo.CreateElement(key);
                    xe.InnerText = bd_bdnr[key].ToString();
                    bdnr.AppendChild(xe);
                }
                vehispara.AppendChild(bdnr);

                body.AppendChild(vehispara);

                node_root.AppendChild(head);

                node_root.AppendChild(body);
                #endregion

                string sendstr = DataChange.ConvertXmlToString(CarInfo);
                string receivestr = System.Web.HttpUtility.UrlDecode(outlineservice.write(sendstr));
                // bdlx is read only for logging, after the write; a missing key fails the call
                // after the data has already been sent.
                FileOpreate.SaveLog("BD000(类型：" + bd_base_data["bdlx"].ToString() + "）SEND:" + "\r\n" + sendstr + "\r\n" + "RECEIVED:" + "\r\n" + receivestr, "BD_log", 3);
                ReadACKString(receivestr, out code, out message);
            }
            catch (Exception ex)
            {
                message = ex.Message;
                FileOpreate.SaveLog("执行发送速度标定失败，原因：" + ex.Message, "速度标定", 3);
            }
        }

        /// <summary>
        /// Parses a query reply in two steps. First the head code decides success, with only "1"
        /// counting as success. Then the text between the first &lt;body&gt; and the first
        /// &lt;/body&gt; is handed to DataChange.CXmlToDatatTable. It returns an empty table for a
        /// server error or a missing body, and null only when something throws.
        /// </summary>
        public System.Data.DataTable ReadSeachDatatable(string xmlstring, out string info)
        {
            try
            {
                // Starts as an empty table, so both non-success branches return an empty table
                // rather than null.
                System.Data.DataTable DataTableResult = new System.Data.DataTable();
                System.Data.DataSet dataset2;
                // DataChange.CXmlToDataSet reads the whole reply. If it yields no "head" table or
                // no row, the next line throws and the catch returns null.
                dataset2 = DataChange.CXmlToDataSet(xmlstring);

                // Any code other than the string "1", including "0" or "-1", is a failure; the
                // server's message column becomes info.
                if (dataset2.Tables["head"].Rows[0]["code"].ToString() != "1")
                {
                    info = dataset2.Tables["head"].Rows[0]["message"].ToString();
                }
                else
                {
                    StringBuilder strxml = new StringBuilder();
                    strxml.AppendLine(xmlstring);
                    // Plain string search, so a body written with attributes or another spelling
                    // such as <body/> is not found and counts as an empty result.
                    int startp = strxml.ToString().IndexOf("<body>");
                    int lastp = strxml.ToString().IndexOf("</body>");
                    // Both tags must exist and the opening tag must come first; otherwise the
                    // reply counts as a successful query with no data.
                    if (startp != -1 && lastp != -1 && startp < lastp)
                    {
                        // "</body>" is 7 characters, so the length lastp - startp + 7 takes the
                        // closing tag too. With startp 40 and lastp 100, 67 characters are taken,
                        // from index 40 through 106.
                        DataTableResult = DataChange.CXmlToDatatTable(strxml.ToString().Substring(startp, lastp - startp + 7));
                        info = "success";
                    }
                    else
                    {
                        // A successful query with no body still returns the empty table, with this
                        // info text.
                        info = "查询成功，查询结果为空！";
                    }
                }
                return DataTableResult;
            }
            catch (Exception ex)
            {

                // Any exception, such as malformed XML or a missing head, returns null with a
                // fixed info text; the exception detail goes to the log only.
                info = "消息解析失败";
                FileOpreate.SaveLog("解析失败原因：" + ex.Message, "查询消息解析失败", 3);
                return null;
            }
        }

        /// <summary>
        /// Reads the code and message from the first row of the reply's head element. On any
        /// failure it returns an empty code and a fixed message instead of throwing, so every write
        /// method can call it last without its own guard.
        /// </summary>
        public void ReadACKString(string xmlstring, out string result, out string info)
        {
            try
            {
                // A DataSet infers its tables from the element names, so the head element becomes
                // the "head" table with code and message columns.
                System.Data.DataSet ds = new System.Data.DataSet();
                StringReader rdr = new StringReader(xmlstring);
                XmlTextReader xtr = new XmlTextReader(rdr);
                // Setting XmlResolver to null stops the reader from resolving external DTDs or
                // entities referenced by the reply.
                xtr.XmlResolver = null;
                ds.ReadXml(xtr);
                // A reply with no head element yields null here, and the next line's access throws
                // into the catch.
                System.Data.DataTable dt = ds.Tables["head"];

                // Both columns must exist in the first head row; a missing column throws and
                // leaves the fixed failure result.
                result = dt.Rows[0]["code"].ToString();
                info = dt.Rows[0]["message"].ToString();
            }
            catch (Exception ex)
            {
                // An empty result code marks a reply that could not be parsed, which differs from
                // any code the server sends.
                result = "";
                info = "消息解析失败";
                FileOpreate.SaveLog("解析失败原因：" + ex.Message, "写入消息解析失败", 3);
            }
        }

    }
}

// Stand-in for the environmental platform's VeptsOutAccess web service (SOAP 1.1, operations
// query and write, namespace http://tempuri.org/), for tests and tries of the station program.
// It is not the platform: it answers from its own files in the data folder.
//   vehicles.txt  the vehicles waiting to be tested, one a line as key=value;key=value;...
//                 (read again on each request; ended=1 is written back by JS001/JS002)
//   stations.txt  the accepted organ/jkxlh pairs, same line format
//   records.txt   every accepted write, one block per write (created at run time)
// Run: mono Platform.exe <prefix-url> [data-folder]   e.g. http://127.0.0.1:18080/
// The data folder defaults to the folder of the exe. Every path under the prefix is served.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Web;
using System.Xml;

namespace RalbeTro.Stubs
{
    static class PlatformServer
    {
        const string Duplicate = "该表数据不允许重复上传,不能写入";
        static readonly Encoding Utf8 = new UTF8Encoding(false);
        static readonly string[] Writes = { "KS001", "ZP002", "JC001", "JC002", "JC003", "JC004", "JC005", "JC006",
            "JC011", "GC001", "GC002", "GC003", "GC004", "GC005", "GC006", "GC011", "JS001", "JS002", "ZJ000", "BD000" };
        // The fields the client URL-encodes (DataChange.encodeUTF8), per interface.
        static readonly Dictionary<string, string[]> Encoded = new Dictionary<string, string[]>
        {
            { "KS001", new[] { "license", "jcjsy", "jcczy", "zlkzy", "sqr" } },
            { "JS001", new[] { "license" } },
            { "TX001", new[] { "license" } },
            { "ZJ000", new[] { "jcry" } },
            { "BD000", new[] { "bdr", "czr" } },
        };
        static string dataDir;

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: mono Platform.exe <prefix-url> [data-folder]");
                return 2;
            }
            dataDir = Path.GetFullPath(args.Length > 1 ? args[1] : AppDomain.CurrentDomain.BaseDirectory);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("platform stand-in listening on " + args[0] + " with data in " + dataDir);
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                // A request that cannot be handled, such as a body that is not XML or has no
                // soap:Body element, gets no reply because the connection is dropped, whereas a
                // SOAP 1.1 service answers a request it cannot process with HTTP status 500 and a
                // soap:Fault.
                try { Serve(ctx); }
                catch (Exception ex) { Console.Error.WriteLine(ex.Message); ctx.Response.Abort(); }
            }
        }

        // One SOAP call: the operation is the element under soap:Body (query or write), its
        // xmlDoc child holds the request document; the reply string goes back URL-encoded.
        static void Serve(HttpListenerContext ctx)
        {
            string soap;
            using (StreamReader r = new StreamReader(ctx.Request.InputStream, Utf8))
                soap = r.ReadToEnd();
            XmlDocument env = new XmlDocument();
            env.LoadXml(soap);
            XmlElement call = env.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0]
                .ChildNodes.OfType<XmlElement>().First();
            // Every operation element other than write is served as query here, whereas a SOAP
            // service that offers only query and write answers any other operation with a
            // soap:Fault.
            string op = call.LocalName == "write" ? "write" : "query";
            string reply = HttpUtility.UrlEncode(Handle(call.InnerText), Encoding.UTF8);
            string text = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
                + op + "Response xmlns=\"http://tempuri.org/\"><" + op + "Result>" + SecurityElement.Escape(reply) + "</" + op + "Result></"
                + op + "Response></soap:Body></soap:Envelope>";
            byte[] bytes = Utf8.GetBytes(text);
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static string Handle(string request)
        {
            XmlDocument doc = new XmlDocument();
            try { doc.LoadXml(request); }
            catch (XmlException) { return Ack("0", "请求报文不是有效的XML"); }
            string organ = Text(doc, "/root/head/organ"), jkxlh = Text(doc, "/root/head/jkxlh"), jkid = Text(doc, "/root/head/jkid");
            if (!ReadLines("stations.txt").Any(s => Get(s, "organ") == organ && Get(s, "jkxlh") == jkxlh))
                return Ack("0", "机构编号或接口序列号无效，拒绝访问");

            List<Vehicle> vehicles = LoadVehicles();
            switch (jkid)
            {
                case "SJ001":
                    return Rows(new[] { new[] { Pair("syndate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff", CultureInfo.InvariantCulture)) } });
                case "DJ001":
                    string[] listed = { "jylsh", "testtimes", "license", "licensecode", "testtype", "zt" };
                    return Rows(vehicles.Where(v => v["ended"] != "1").Select(v => listed.Select(k => Pair(k, v[k]))));
                case "DL002":
                case "DL003":
                    Vehicle car = Find(vehicles, Text(doc, "/root/vehispara/jylsh"), Text(doc, "/root/vehispara/testtimes"));
                    if (car == null)
                        return Ack("0", "平台无此车辆信息：检验流水号" + Text(doc, "/root/vehispara/jylsh") + "，检验次数" + Text(doc, "/root/vehispara/testtimes"));
                    return Rows(new[] { car.Fields.Where(p => p.Key != "ended") });
                case "TX001":
                    return ObdHistory(vehicles, Text(doc, "/root/vehispara/vehiclemodel").Trim());
            }
            if (Writes.Contains(jkid))
                return Write(doc, jkid, organ, vehicles);
            return Ack("0", "未知的接口编号：" + jkid);
        }

        // TX001: Y if an OBD result (JC011) with tx=1 is on record for a vehicle of this model.
        static string ObdHistory(List<Vehicle> vehicles, string model)
        {
            foreach (Dictionary<string, string> rec in LoadRecords())
            {
                if (Value(rec, "jkid") != "JC011" || Value(rec, "tx") != "1")
                    continue;
                Vehicle v = Find(vehicles, Value(rec, "jylsh"), Value(rec, "testtimes"));
                if (v != null && model != "" && v["vehiclemodel"] == model)
                    return Rows(new[] { new[] { Pair("result", "Y"), Pair("bz", "车型" + model + "有OBD通讯成功记录，检验流水号" + v["jylsh"]) } });
            }
            return Rows(new[] { new[] { Pair("result", "N"), Pair("bz", "车型" + model + "无OBD通讯成功记录") } });
        }

        // A write: every vehispara that names a vehicle must name a known one, and one that names a
        // station (tsno) must name the organ of the head; process data (GC…)
        // may come once per jylsh and testtimes; the write is appended to records.txt; JS001 and
        // JS002 end the inspection.
        static string Write(XmlDocument doc, string jkid, string organ, List<Vehicle> vehicles)
        {
            XmlNodeList parts = doc.SelectNodes("/root/body/vehispara");
            if (parts.Count == 0)
                return Ack("0", "写入报文中没有vehispara数据");
            string[] encoded = Encoded.ContainsKey(jkid) ? Encoded[jkid] : new string[0];
            StringBuilder block = new StringBuilder();
            block.Append("time=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "\n");
            block.Append("jkid=" + jkid + "\n");
            block.Append("organ=" + organ + "\n");
            Vehicle car = null;
            foreach (XmlElement part in parts)
            {
                if (part.HasAttribute("id"))
                    block.Append("[vehispara id=" + part.GetAttribute("id") + "]\n");
                Flatten(part, "", encoded, block);
                if (part["tsno"] != null && part["tsno"].InnerText != organ)
                    return Ack("0", "检测站编号" + part["tsno"].InnerText + "与机构编号不符，不能写入");
                if (part["jylsh"] == null)
                    continue;
                Vehicle v = Find(vehicles, part["jylsh"].InnerText, part["testtimes"] == null ? "" : part["testtimes"].InnerText);
                if (v == null)
                    return Ack("0", "平台无此车辆：检验流水号" + part["jylsh"].InnerText + "，不能写入");
                car = car ?? v;
            }
            if (car != null && jkid.StartsWith("GC") && LoadRecords().Any(r => Value(r, "jkid") == jkid
                && Find(vehicles, Value(r, "jylsh"), Value(r, "testtimes")) == car))
                return Ack("0", Duplicate);
            File.AppendAllText(Path.Combine(dataDir, "records.txt"), block + "\n", Utf8);
            if (car != null && (jkid == "JS001" || jkid == "JS002"))
                MarkEnded(car);
            return Ack("1", "写入成功");
        }

        // One line per field, nested elements as parent.child (repeated ones numbered from 1).
        static void Flatten(XmlElement e, string prefix, string[] encoded, StringBuilder block)
        {
            List<XmlElement> children = e.ChildNodes.OfType<XmlElement>().ToList();
            Dictionary<string, int> seen = new Dictionary<string, int>();
            foreach (XmlElement c in children)
            {
                string name = c.Name;
                if (children.Count(x => x.Name == c.Name) > 1)
                {
                    seen[c.Name] = seen.ContainsKey(c.Name) ? seen[c.Name] + 1 : 1;
                    name += "[" + seen[c.Name] + "]";
                }
                if (c.ChildNodes.OfType<XmlElement>().Any())
                    Flatten(c, prefix + name + ".", encoded, block);
                else
                {
                    string value = prefix == "" && encoded.Contains(c.Name) ? HttpUtility.UrlDecode(c.InnerText, Encoding.UTF8) : c.InnerText;
                    block.Append(prefix + name + "=" + value.Replace("\r", " ").Replace("\n", " ") + "\n");
                }
            }
        }

        // ---- files ----

        class Vehicle
        {
            public int Line;
            public List<KeyValuePair<string, string>> Fields;
            public string this[string key] { get { return Get(Fields, key); } }
        }

        static List<Vehicle> LoadVehicles()
        {
            List<Vehicle> list = new List<Vehicle>();
            string[] lines = File.ReadAllLines(Path.Combine(dataDir, "vehicles.txt"), Utf8);
            for (int i = 0; i < lines.Length; i++)
                if (lines[i].Trim() != "" && !lines[i].TrimStart().StartsWith("#"))
                    list.Add(new Vehicle { Line = i, Fields = ParseLine(lines[i]) });
            return list;
        }

        // The client keeps a "TF_" prefix on the gas run of a two-fuel vehicle.
        static Vehicle Find(List<Vehicle> vehicles, string jylsh, string testtimes)
        {
            if (jylsh.StartsWith("TF_"))
                jylsh = jylsh.Substring(3);
            return vehicles.FirstOrDefault(v => v["jylsh"] == jylsh && v["testtimes"] == testtimes);
        }

        static void MarkEnded(Vehicle car)
        {
            string path = Path.Combine(dataDir, "vehicles.txt");
            string[] lines = File.ReadAllLines(path, Utf8);
            List<KeyValuePair<string, string>> fields = car.Fields.Where(p => p.Key != "ended").ToList();
            fields.Add(Pair("ended", "1"));
            lines[car.Line] = string.Join(";", fields.Select(p => p.Key + "=" + p.Value));
            File.WriteAllLines(path, lines, Utf8);
        }

        static List<List<KeyValuePair<string, string>>> ReadLines(string file)
        {
            return File.ReadAllLines(Path.Combine(dataDir, file), Utf8)
                .Where(l => l.Trim() != "" && !l.TrimStart().StartsWith("#")).Select(ParseLine).ToList();
        }

        static List<KeyValuePair<string, string>> ParseLine(string line)
        {
            return line.Split(';').Where(f => f.Contains("="))
                .Select(f => Pair(f.Substring(0, f.IndexOf('=')).Trim(), f.Substring(f.IndexOf('=') + 1).Trim())).ToList();
        }

        // records.txt: blocks separated by an empty line; the first value of each key is kept.
        static List<Dictionary<string, string>> LoadRecords()
        {
            List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
            string path = Path.Combine(dataDir, "records.txt");
            if (!File.Exists(path))
                return list;
            Dictionary<string, string> current = null;
            foreach (string line in File.ReadLines(path, Utf8))
            {
                if (line.Trim() == "") { current = null; continue; }
                if (current == null) { current = new Dictionary<string, string>(); list.Add(current); }
                int eq = line.IndexOf('=');
                if (eq > 0 && !current.ContainsKey(line.Substring(0, eq)))
                    current[line.Substring(0, eq)] = line.Substring(eq + 1);
            }
            return list;
        }

        // ---- reply documents ----

        static string Ack(string code, string message)
        {
            return "<root><head><code>" + code + "</code><message>" + SecurityElement.Escape(message) + "</message></head></root>";
        }

        // code 1 and one vehispara per row in <body>; no rows gives no body (an empty result).
        static string Rows(IEnumerable<IEnumerable<KeyValuePair<string, string>>> rows)
        {
            StringBuilder sb = new StringBuilder();
            foreach (IEnumerable<KeyValuePair<string, string>> row in rows)
            {
                sb.Append("<vehispara>");
                foreach (KeyValuePair<string, string> p in row)
                    sb.Append("<" + p.Key + ">" + SecurityElement.Escape(p.Value) + "</" + p.Key + ">");
                sb.Append("</vehispara>");
            }
            string body = sb.Length > 0 ? "<body>" + sb + "</body>" : "";
            return "<root><head><code>1</code><message>查询成功</message></head>" + body + "</root>";
        }

        static KeyValuePair<string, string> Pair(string key, string value) { return new KeyValuePair<string, string>(key, value); }
        static string Get(List<KeyValuePair<string, string>> fields, string key) { return fields.FirstOrDefault(p => p.Key == key).Value ?? ""; }
        static string Value(Dictionary<string, string> rec, string key) { return rec.ContainsKey(key) ? rec[key] : ""; }
        static string Text(XmlDocument doc, string path) { XmlNode n = doc.SelectSingleNode(path); return n == null ? "" : n.InnerText; }
    }
}

using System; using System.Collections; using System.Data; using System.Linq; using System.Runtime.Serialization;
namespace RalbeTro {
static class Check {
  static string Url = "http://127.0.0.1:18099/hbjcxweb_xgb/services/VeptsOutAccess.asmx";
  static void Main() {
    var f = new Interface(Url, "K3201000001", "3201000001", "质量负责人", "授权签字人");
    DateTime t; Console.WriteLine("SJ001 ok=" + f.GetSystemDatetime(out t) + " time=" + t.ToString("yyyy-MM-dd HH:mm:ss.fff"));
    string info; DataTable list = f.GetVehicleList(out info);
    Console.WriteLine("DJ001 rows=" + list.Rows.Count + " info=" + info + " cols=" + string.Join(",", list.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
    foreach (DataRow r in list.Rows) {
      DataTable car = f.GetCarInfoByLsh(r["jylsh"].ToString(), r["testtimes"].ToString(), out info);
      var c = car.Rows[0];
      string two = c["rllb"].ToString() == "3" ? " RLZL=" + f.ht_rlzl_name[c["fueltype"].ToString()] + f.ht_rlzl_name[c["fueltype1"].ToString()] : " RLZL=" + f.ht_rlzl_name[c["fueltype"].ToString()];
      Console.WriteLine("  DL002 " + r["jylsh"] + " " + r["license"] + " zt=" + r["zt"] + " testtype=" + c["testtype"] + " hpzl=" + f.ht_hpzl_name[c["licensecode"].ToString()]
        + " cpys=" + f.ht_cpys_name[c["licensetype"].ToString()] + " obd=" + c["obd"] + " zcrq=" + DateTime.Parse(c["registerdate"].ToString()).ToString("yyyy-MM-dd")
        + " scrq=" + DateTime.Parse(c["mdate"].ToString()).ToString("yyyy-MM-dd") + " " + c["vin"] + " " + c["odometer"] + " " + c["tsno"] + " " + c["dlsj"] + " " + c["jclry"] + " " + c["vehicletype"] + two
        + " jclx=" + f.ht_jclx_name[c["jclx"].ToString()] + " model=" + c["vehiclemodel"]);
    }
    DataTable d3 = f.GetCarInfo("320100202612140002", "1", out info); Console.WriteLine("DL003 rows=" + d3.Rows.Count + " " + d3.Rows[0]["license"]);
    DataTable d0 = f.GetCarInfoByLsh("nope", "1", out info); Console.WriteLine("DL002 unknown rows=" + d0.Rows.Count + " info=" + info);
    string code, msg;
    f.writeProjectStart(new ProjectStart("320100202612140002", "1", "3201000001", "1", "苏A22345", "02", "王明", "李 四", "VMAS", "68830", DateTime.Now.ToString(), "V1.0"), out code, out msg);
    Console.WriteLine("KS001 known: " + code + " " + msg);
    f.writeProjectStart(new ProjectStart("320100209999990009", "1", "3201000001", "1", "苏A00000", "02", "王明", "李四", "VMAS", "1", DateTime.Now.ToString(), "V1.0"), out code, out msg);
    Console.WriteLine("KS001 unknown: " + code + " " + msg);
    f.writeCapturePicture(new CapturePicture("320100202612140002", "1", "3201000001", "1", "31", DateTime.Now.ToString()), out code, out msg);
    Console.WriteLine("ZP002: " + code + " " + msg);
    var obd = (OBDResult)FormatterServices.GetUninitializedObject(typeof(OBDResult));
    foreach (var fi in typeof(OBDResult).GetFields()) if (fi.FieldType == typeof(string)) fi.SetValue(obd, "");
    obd.jylsh = "320100202612140002"; obd.testtimes = "1"; obd.tx = "1"; obd.jyy = "王明"; obd.vin = "LJN7160B0S0000022";
    obd.iupr1 = obd.iupr2 = obd.iupr3 = obd.iupr4 = obd.iupr5 = obd.iupr6 = obd.iupr7 = "12_&_30_&_0.40";
    f.writeOBDResult(obd, out code, out msg); Console.WriteLine("JC011 tx=1: " + code + " " + msg);
    bool have; string sm;
    Console.WriteLine("TX001 JN7160B: " + f.GetObdSuccessfulHistory("苏A22345", "小型汽车", "JN7160B", "江宁牌JN7160B轿车", out have, out sm) + " have=" + have + " " + sm);
    Console.WriteLine("TX001 JN7150A: " + f.GetObdSuccessfulHistory("苏A12345", "小型汽车", "JN7150A", "江宁牌JN7150A轿车", out have, out sm) + " have=" + have + " " + sm);
    var gc = new Hashtable { { "jylsh", "320100202612140002" }, { "testtimes", "1" }, { "cs", "0,1.5,3" }, { "zs", "800,810,820" } };
    f.writeVmasProcess(gc, out code, out msg); Console.WriteLine("GC001 first: " + code + " " + msg);
    f.writeVmasProcess(gc, out code, out msg); Console.WriteLine("GC001 again: " + code + " " + msg + " dup=" + (msg == "该表数据不允许重复上传,不能写入"));
    var gc8 = new Hashtable { { "jylsh", "320100202612140008" }, { "testtimes", "1" }, { "cs", "1" } };
    var gc8tf = new Hashtable { { "jylsh", "TF_320100202612140008" }, { "testtimes", "1" }, { "cs", "2" } };
    f.writeASMProcess(gc8, out code, out msg, gc8tf); Console.WriteLine("GC002 two-fuel: " + code + " " + msg);
    f.writeProjectStop(new ProjectStop("320100202612140002", "1", "3201000001", "1", "苏A22345", "小型汽车", "合格"), out code, out msg); Console.WriteLine("JS001: " + code + " " + msg);
    f.writeEndTest("320100202612140003", "1", "苏A32345", "小型汽车", "1", "设备故障", "1", out code, out msg); Console.WriteLine("JS002: " + code + " " + msg);
    var zj = new Hashtable { { "tsno", "3201000001" }, { "testlineno", "1" }, { "zjlx", "06" }, { "jcry", "王 明" }, { "jcjg", "1" } };
    f.writeSelfCheckData(zj, out code, out msg); Console.WriteLine("ZJ000: " + code + " " + msg);
    var bd = new Hashtable { { "sbbh", "CGJ01" }, { "bdsj", "2026-12-14 09:00:00" }, { "bdr", "赵强" }, { "czr", "孙丽" }, { "bdlx", "01" }, { "bdjg", "1" }, { "tsno", "3201000001" }, { "testlineno", "1" } };
    f.writeBdData(bd, new Hashtable { { "sd1", "40.1" }, { "sd2", "80.0" } }, out code, out msg); Console.WriteLine("BD000: " + code + " " + msg);
    list = f.GetVehicleList(out info); Console.WriteLine("DJ001 after: rows=" + list.Rows.Count + " " + string.Join(",", list.Rows.Cast<DataRow>().Select(r => r["jylsh"].ToString().Substring(15))));
    var bad = new Interface(Url, "K0000", "3201000001", "", "");
    list = bad.GetVehicleList(out info); Console.WriteLine("bad jkxlh DJ001: rows=" + list.Rows.Count + " cols=" + list.Columns.Count + " info=" + info + "; SJ001=" + bad.GetSystemDatetime(out t));
    bad.writeProjectStart(new ProjectStart("320100202612140004", "1", "3201000001", "1", "苏A42345", "01", "a", "b", "JZJS", "1", DateTime.Now.ToString(), "V1.0"), out code, out msg); Console.WriteLine("bad jkxlh KS001: " + code + " " + msg);
  }
}}

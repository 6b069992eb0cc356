/*
 * Carries a vehicle's identification, engine, owner and test details as a flat set of string
 * properties. Every property is a public get/set pair that reads and writes its own private
 * backing field, with no validation, conversion, defaulting or link between fields. There is no
 * constructor or initializer, so every value starts as null until a caller sets it, and no call
 * order is required. Any parsing of numbers, dates or codes, and any consistency between related
 * fields, has to happen in the code that fills or reads an instance.
 */
namespace RalbeTro
{
    /// <summary>
    /// Instances are mutable and share no state with one another. Concurrent writers to one
    /// instance get no locking from this class.
    /// </summary>
    public class CarInfInNet
    {
        /// <summary>
        /// Like every backing field here, this stays null until its setter runs, so readers should
        /// expect null for any value the source never supplied.
        /// </summary>
        private string jylsh;
        /// <summary>
        /// 检验流水号 ok
        /// </summary>
        public string JYLSH
        {
            // The getter returns the stored reference as it is, so a null or empty string set
            // earlier comes back unchanged.
            get { return jylsh; }
            // Any string is accepted, including null, empty or whitespace. Nothing is trimmed or
            // format-checked, so the stored value is exactly what the caller passed.
            set { jylsh = value; }
        }
        /// <summary>
        /// The test count is kept as text rather than a number, so "2" and "02" are stored as
        /// different values and arithmetic needs an explicit parse by the caller.
        /// </summary>
        private string testtimes;
        /// <summary>
        /// 检测次数 ok
        /// </summary>
        public string TESTTIMES
        {
            get { return testtimes; }
            set { testtimes = value; }
        }

        /// <summary>
        /// The plate number and the plate type are separate fields, so setting LICENSE does not
        /// change LICENSETYPE or LICENSECODE.
        /// </summary>
        private string license;
        /// <summary>
        /// 车辆牌照 ok
        /// </summary>
        public string LICENSE
        {
            get { return license; }
            set { license = value; }
        }
        private string licensetype;
        /// <summary>
        /// 牌照类型名称 ok
        /// </summary>
        public string LICENSETYPE
        {
            get { return licensetype; }
            set { licensetype = value; }
        }
        /// <summary>
        /// The type name in LICENSETYPE and the type code here are independent strings. The class
        /// never derives one from the other, so a caller that sets only one leaves the other null.
        /// </summary>
        private string licensecode;
        /// <summary>
        /// 牌照类型代码 ok
        /// </summary>
        public string LICENSECODE
        {
            get { return licensecode; }
            set { licensecode = value; }
        }
        private string vehicletype;
        /// <summary>
        /// 车辆种类 ok
        /// </summary>
        public string VEHICLETYPE
        {
            get { return vehicletype; }
            set { vehicletype = value; }
        }
        private string vehiclemodel;
        /// <summary>
        /// 车辆型号 ok
        /// </summary>
        public string VEHICLEMODEL
        {
            get { return vehiclemodel; }
            set { vehiclemodel = value; }
        }
        private string cpmc;
        /// <summary>
        /// 产品名称 ok
        /// </summary>
        public string CPMC
        {
            get { return cpmc; }
            set { cpmc = value; }
        }
        /// <summary>
        /// The VIN is stored as given, with no length or character check, so letter case and
        /// surrounding spaces are preserved.
        /// </summary>
        private string vin;
        /// <summary>
        /// 车辆VIN码 ok
        /// </summary>
        public string VIN
        {
            get { return vin; }
            set { vin = value; }
        }
        private string clscqy;
        /// <summary>
        /// 车辆生产厂家 ok
        /// </summary>
        public string CLSCQY
        {
            get { return clscqy; }
            set { clscqy = value; }
        }
        private string engine;
        /// <summary>
        /// 发动机号 ok
        /// </summary>
        public string ENGINE
        {
            get { return engine; }
            set { engine = value; }
        }
        private string enginemanuf;
        /// <summary>
        /// 发动机制造厂 ok
        /// </summary>
        public string ENGINEMANUF
        {
            get { return enginemanuf; }
            set { enginemanuf = value; }
        }
        /// <summary>
        /// The engine serial number and the engine model live in two different fields, and neither
        /// is ever filled from the other.
        /// </summary>
        private string fdjh;
        /// <summary>
        /// 发动机型号 ok
        /// </summary>
        public string FDJH
        {
            get { return fdjh; }
            set { fdjh = value; }
        }
        /// <summary>
        /// Displacement is a string, so its unit and decimal form are whatever the supplier wrote.
        /// For example, "1.598" and "1598" are both accepted and carry no meaning here until
        /// parsed.
        /// </summary>
        private string ed;
        /// <summary>
        /// 排量 ok
        /// </summary>
        public string ED
        {
            get { return ed; }
            set { ed = value; }
        }
        private string enginespeed;
        /// <summary>
        /// 额定转速 ok
        /// </summary>
        public string ENGINESPEED
        {
            get { return enginespeed; }
            set { enginespeed = value; }
        }
        /// <summary>
        /// Rated speed and rated power are also text. Callers comparing them must parse first,
        /// because an ordinal string comparison puts "90" after "110".
        /// </summary>
        private string enginepower;
        /// <summary>
        /// 额定功率 ok
        /// </summary>
        public string ENGINEPOWER
        {
            get { return enginepower; }
            set { enginepower = value; }
        }
        private string usetype;
        /// <summary>
        /// 使用类型 ok
        /// </summary>
        public string USETYPE
        {
            get { return usetype; }
            set { usetype = value; }
        }
        /// <summary>
        /// The first registration date is free text with no enforced format, so parsing it with one
        /// fixed pattern fails on any value written in another layout.
        /// </summary>
        private string registerdate;
        /// <summary>
        /// 首次登记日期	 ok
        /// </summary>
        public string REGISTERDATE
        {
            get { return registerdate; }
            set { registerdate = value; }
        }
        /// <summary>
        /// The production date follows the same rule as REGISTERDATE, and the class does not
        /// compare the two dates.
        /// </summary>
        private string mdate;
        /// <summary>
        /// 生产日期 ok
        /// </summary>
        public string MDATE
        {
            get { return mdate; }
            set { mdate = value; }
        }
        private string owner;
        /// <summary>
        /// 机动车所有人	 ok
        /// </summary>
        public string OWNER
        {
            get { return owner; }
            set { owner = value; }
        }
        /// <summary>
        /// The phone number is plain text, so leading zeros and separators survive as given.
        /// Converting it to a number would lose them.
        /// </summary>
        private string lxdh;
        /// <summary>
        /// 联系电话 ok
        /// </summary>
        public string LXDH
        {
            get { return lxdh; }
            set { lxdh = value; }
        }
        private string lxdz;
        /// <summary>
        /// 联系地址 ok
        /// </summary>
        public string LXDZ
        {
            get { return lxdz; }
            set { lxdz = value; }
        }
        private string standard;
        /// <summary>
        /// 排放标准 ok
        /// </summary>
        public string STANDARD
        {
            get { return standard; }
            set { standard = value; }
        }
        private string gear;
        /// <summary>
        /// 变速箱 ok
        /// </summary>
        public string GEAR
        {
            get { return gear; }
            set { gear = value; }
        }
        private string airin;
        /// <summary>
        /// 进气方式 ok
        /// </summary>
        public string AIRIN
        {
            get { return airin; }
            set { airin = value; }
        }
        private string fueltype;
        /// <summary>
        /// 燃料类型 ok
        /// </summary>
        public string FUELTYPE
        {
            get { return fueltype; }
            set { fueltype = value; }
        }
        private string fuelsupply;
        /// <summary>
        /// 供油方式 ok
        /// </summary>
        public string FUELSUPPLY
        {
            get { return fuelsupply; }
            set { fuelsupply = value; }
        }
        private string drivemode;
        /// <summary>
        /// 驱动型式 ok
        /// </summary>
        public string DRIVEMODE
        {
            get { return drivemode; }
            set { drivemode = value; }
        }
        /// <summary>
        /// The design total mass, curb mass and load mass are three independent strings. The class
        /// does not relate them to each other, so any cross-check between them is up to callers.
        /// </summary>
        private string gvm;
        /// <summary>
        /// 最大设计总质量 ok
        /// </summary>
        public string GVM
        {
            get { return gvm; }
            set { gvm = value; }
        }
        private string rm;
        /// <summary>
        /// 整备质量 ok
        /// </summary>
        public string RM
        {
            get { return rm; }
            set { rm = value; }
        }
        private string zbzl;
        /// <summary>
        /// 装载质量 ok
        /// </summary>
        public string ZBZL
        {
            get { return zbzl; }
            set { zbzl = value; }
        }
        private string egr;
        /// <summary>
        /// EGR系统状况 ok
        /// </summary>
        public string EGR
        {
            get { return egr; }
            set { egr = value; }
        }
        private string hcl;
        /// <summary>
        /// HCL系统状况 ok
        /// </summary>
        public string HCL
        {
            get { return hcl; }
            set { hcl = value; }
        }
        private string hcltype;
        /// <summary>
        /// 催化器类型 ok
        /// </summary>
        public string HCLTYPE
        {
            get { return hcltype; }
            set { hcltype = value; }
        }
        private string dk;
        /// <summary>
        /// 喷油方式 ok
        /// </summary>
        public string DK
        {
            get { return dk; }
            set { dk = value; }
        }
        /// <summary>
        /// Accumulated mileage is text, so parse it before comparing. As strings, "9000" sorts
        /// after "12000".
        /// </summary>
        private string odometer;
        /// <summary>
        /// 累积行驶里程 ok
        /// </summary>
        public string ODOMETER
        {
            get { return odometer; }
            set { odometer = value; }
        }
        /// <summary>
        /// The cylinder count is a string too, so a reader must handle both null and an empty
        /// string as "no value" before parsing it.
        /// </summary>
        private string cylinders;
        /// <summary>
        /// 气缸数 ok
        /// </summary>
        public string CYLINDERS
        {
            get { return cylinders; }
            set { cylinders = value; }
        }
        private string obd;
        /// <summary>
        /// OBD型式 ok
        /// </summary>
        public string OBD
        {
            get { return obd; }
            set { obd = value; }
        }
        private string gbwdzz;
        /// <summary>
        /// 轴荷 ok
        /// </summary>
        public string GBWDZZ
        {
            get { return gbwdzz; }
            set { gbwdzz = value; }
        }
        private string zt;
        /// <summary>
        /// 底盘型号 ok
        /// </summary>
        public string ZT
        {
            get { return zt; }
            set { zt = value; }
        }
        private string jdcxh;
        /// <summary>
        /// 变速器型号 ok
        /// </summary>
        public string JDCXH
        {
            get { return jdcxh; }
            set { jdcxh = value; }
        }
        private string dczz;
        /// <summary>
        /// 制动系统型式 ok
        /// </summary>
        public string DCZZ
        {
            get { return dczz; }
            set { dczz = value; }
        }
        private string dpxh;
        /// <summary>
        /// 整车生产企业 ok
        /// </summary>
        public string DPXH
        {
            get { return dpxh; }
            set { dpxh = value; }
        }
        private string qdltqy;
        /// <summary>
        /// 主减速器速比 ok
        /// </summary>
        public string QDLTQY
        {
            get { return qdltqy; }
            set { qdltqy = value; }
        }
        private string tg;
        /// <summary>
        /// 整备进气管及附件 ok
        /// </summary>
        public string TG
        {
            get { return tg; }
            set { tg = value; }
        }
        /// <summary>
        /// This yes/no flag is stored as a string with no fixed set of accepted values, so readers
        /// must know the convention the supplier used. GB and SFJRCZ work the same way.
        /// </summary>
        private string chzhq;
        /// <summary>
        /// 是否有中冷器 ok
        /// </summary>
        public string CHZHQ
        {
            get { return chzhq; }
            set { chzhq = value; }
        }
        private string rygg;
        /// <summary>
        /// 燃油箱规格 ok
        /// </summary>
        public string RYGG
        {
            get { return rygg; }
            set { rygg = value; }
        }
        private string sjcys;
        /// <summary>
        /// 水箱颜色 ok
        /// </summary>
        public string SJCYS
        {
            get { return sjcys; }
            set { sjcys = value; }
        }
        private string ssxq;
        /// <summary>
        /// 所属行政区 ok
        /// </summary>
        public string SSXQ
        {
            get { return ssxq; }
            set { ssxq = value; }
        }
        private string hbflbz;
        /// <summary>
        /// 环保分类标志 ok
        /// </summary>
        public string HBFLBZ
        {
            get { return hbflbz; }
            set { hbflbz = value; }
        }
        private string gb;
        /// <summary>
        /// 是否CNG改装车  ok
        /// </summary>
        public string GB
        {
            get { return gb; }
            set { gb = value; }
        }
        private string sfjrcz;
        /// <summary>
        /// 是否加热型催化器 ok
        /// </summary>
        public string SFJRCZ
        {
            get { return sfjrcz; }
            set { sfjrcz = value; }
        }
        private string fdjccs;
        /// <summary>
        /// EGR副催化器 ok
        /// </summary>
        public string FDJCCS
        {
            get { return fdjccs; }
            set { fdjccs = value; }
        }
        private string dws;
        /// <summary>
        /// 催化器加热方式 ok
        /// </summary>
        public string DWS
        {
            get { return dws; }
            set { dws = value; }
        }
        /// <summary>
        /// The validity date is plain text. Checking it against the current date means parsing it
        /// first, because no comparison happens here.
        /// </summary>
        private string yxrq;
        /// <summary>
        /// 阅读器返回有效日期 ok
        /// </summary>
        public string YXRQ
        {
            get { return yxrq; }
            set { yxrq = value; }
        }
        /// <summary>
        /// TESTTYPE and JCLX carry the same description but are separate fields. Writing one leaves
        /// the other untouched, so code that fills only one leaves the other null.
        /// </summary>
        private string testtype;
        /// <summary>
        /// 检测类型
        /// </summary>
        public string TESTTYPE
        {
            get { return testtype; }
            set { testtype = value; }
        }
        private string tsno;
        /// <summary>
        /// 通知单编号
        /// </summary>
        public string TSNO
        {
            get { return tsno; }
            set { tsno = value; }
        }
        /// <summary>
        /// This time value is stored as text under the same rule as the date fields, with no format
        /// enforced.
        /// </summary>
        private string dlsj;
        /// <summary>
        /// 达路时间
        /// </summary>
        public string DLSJ
        {
            get { return dlsj; }
            set { dlsj = value; }
        }
        /// <summary>
        /// This field is independent of TESTTYPE. Reading it after setting only TESTTYPE returns
        /// null.
        /// </summary>
        private string jclx;
        /// <summary>
        /// 检测类型
        /// </summary>
        public string JCLX
        {
            get { return jclx; }
            set { jclx = value; }
        }
        private string jclry;
        /// <summary>
        /// 检测人员
        /// </summary>
        public string JCLRY
        {
            get { return jclry; }
            set { jclry = value; }
        }
        private string pfpdyj;
        /// <summary>
        /// 排放判定依据
        /// </summary>
        public string PFPDYJ
        {
            get { return pfpdyj; }
            set { pfpdyj = value; }
        }
        private string rllb;
        /// <summary>
        /// 燃料类别
        /// </summary>
        public string RLLB
        {
            get { return rllb; }
            set { rllb = value; }
        }
        /// <summary>
        /// FUELTYPE, FUELTYPE1 and RLLB are three separate fuel-related strings. Setting one does
        /// not fill the others, so a reader must pick the field the source actually populated.
        /// </summary>
        private string fueltype1;
        /// <summary>
        /// 燃料种类
        /// </summary>
        public string FUELTYPE1
        {
            get { return fueltype1; }
            set { fueltype1 = value; }
        }
        private string ddjxh;
        /// <summary>
        /// 电点火系型号
        /// </summary>
        public string DDJXH
        {
            get { return ddjxh; }
            set { ddjxh = value; }
        }
        /// <summary>
        /// This field has no description, but it follows the same pass-through pattern as the
        /// others and is null until set.
        /// </summary>
        private string cnzzxh;
        public string CNZZXH
        {
            get { return cnzzxh; }
            set { cnzzxh = value; }
        }
        private string dcrl;
        /// <summary>
        /// 电池容量
        /// </summary>
        public string DCRL
        {
            get { return dcrl; }
            set { dcrl = value; }
        }
        private string chzhqxh;
        /// <summary>
        /// 催化转化器型号
        /// </summary>
        public string CHZHQXH
        {
            get { return chzhqxh; }
            set { chzhqxh = value; }
        }
        /// <summary>
        /// The lower and upper mixture-ratio limits are two separate strings, and nothing here
        /// ensures that LAMBDADOWN is at most LAMBDAUP. Both must be parsed before a measured value
        /// can be tested against them. For example, 0.97 lies between "0.95" and "1.05" only after
        /// conversion to numbers.
        /// </summary>
        private string lambdadown;
        /// <summary>
        /// 稀混合比下限
        /// </summary>
        public string LAMBDADOWN
        {
            get { return lambdadown; }
            set { lambdadown = value; }
        }
        private string lambdaup;
        /// <summary>
        /// 稀混合比上限
        /// </summary>
        public string LAMBDAUP
        {
            get { return lambdaup; }
            set { lambdaup = value; }
        }
        /// <summary>
        /// HCLMODEL, HCLTYPE and CHZHQXH are independent fields, and the class never copies one
        /// into another. A reader that needs a catalyst model must choose whichever one the source
        /// filled.
        /// </summary>
        private string hclmodel;
        /// <summary>
        /// 催化器型号
        /// </summary>
        public string HCLMODEL
        {
            get { return hclmodel; }
            set { hclmodel = value; }
        }

    }
}

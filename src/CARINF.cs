/*
 * Holds one vehicle's fields as strings that start as "" plus two dates;
 * DBControl.UpdateOrInsertCarInf writes each field into the CAR_INFO column of the same name.
 */
using System;

namespace RalbeTro
{
    /// <summary>
    /// One vehicle's details as the platform gives them, stored in the local car table.
    /// </summary>
    public class CARINF
    {
        /// <summary>
        /// getCarInfo finds a row by CLHP together with HPZL, so this pair picks the row that a
        /// write replaces.
        /// </summary>
        public string CLHP = "";
        public string CPYS = "";
        public string HPZL = "";
        public string CLLX = "";
        public string OBD = "";
        public string XH = "";
        public string PP = "";
        public string CLSBM = "";
        public string SCQY = "";
        public string FDJXH = "";
        public string FDJSCQY = "";
        public string FDJHM = "";
        public string FDJPL = "";
        public string EDZS = "";
        public string EDGL = "";
        public string SYXZ = "";
        public string CZ = "";
        public string LXDH = "";
        public string CZDZ = "";
        public string ZXBZ = "";
        public string BSQXS = "";
        public string JQFS = "";
        public string RLZL = "";
        public string GYFS = "";
        public string QDXS = "";
        public string ZZL = "";
        public string JZZL = "";
        public string ZBZL = "";
        public string QGS = "";
        public string CCS = "";
        public string CHZZ = "";
        public string QDLTQY = "";
        public string JHZZ = "";
        public string RYPH = "";
        public string HDZK = "";
        public string SSXQ = "";
        public string DWS = "";
        public string JCLB = "";
        public string ZDJGL = "";
        /// <summary>
        /// Both dates are stored as yyyy-MM-dd, which drops the time; left unset they stay
        /// DateTime.MinValue and go in as 0001-01-01.
        /// </summary>
        public DateTime ZCRQ;
        public DateTime SCRQ;
    }
}

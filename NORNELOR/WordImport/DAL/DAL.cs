/*
 * Three property-only classes, each shaped like a table row built from nullable ints, strings and
 * DateTime values, with no logic of their own. All three end with the same group of fields:
 * delflag, versions, and operator and creator codes with their times. Two of them also share stid
 * and zytgzid.
 */
using System;

namespace NORNELOR.WordImport.DAL
{
    public class t_zyzx_tob_stxxb_qx
    {
        public int? id { get; set; }
        public int? stid { get; set; }
        public int? zysczzh { get; set; }
        public string zysczmc { get; set; }
        public string zysczdwlx { get; set; }
        public string zysczdwbm { get; set; }
        public string zysczdwmc { get; set; }
        public string zysyfwlx { get; set; }
        public string zysyfw { get; set; }
        public string zyshzt { get; set; }
        public int? zytgzid { get; set; }
        public string ZYJF { get; set; }
        public string delflag { get; set; }
        public int? versions { get; set; }
        public string operatercode { get; set; }
        public string operatername { get; set; }
        /// <summary>
        /// Unlike the nullable int fields, this is a plain DateTime, so an instance whose value is
        /// never assigned reads as DateTime.MinValue.
        /// </summary>
        public DateTime operatetime { get; set; }
        public string creatercode { get; set; }
        public string creatername { get; set; }
        public DateTime creatertime { get; set; }
    }

    public class t_zyzx_twfile
    {
        public string id { get; set; }
        public string wjnr { get; set; }
        public string wznr { get; set; }
        public string tpnr { get; set; }
        public string delflag { get; set; }
        public int? versions { get; set; }
        public string operatercode { get; set; }
        public DateTime operatetime { get; set; }
        public string creatercode { get; set; }
        public DateTime creatertime { get; set; }

    }

    /// <summary>
    /// This class has no access modifier, so it is internal to its assembly, unlike the two public
    /// classes above.
    /// </summary>
    class t_zyzx_xxb
    {
        public int? id { get; set; }
        public string stbs { get; set; }
        public int? stid { get; set; }
        public string xxxh { get; set; }
        public string xxnr { get; set; }
        public int? zytgzid { get; set; }
        public string delflag { get; set; }
        public int? versions { get; set; }
        public string operatercode { get; set; }
        public DateTime operatetime { get; set; }
        public string creatercode { get; set; }
        public DateTime creatertime { get; set; }
    }
}

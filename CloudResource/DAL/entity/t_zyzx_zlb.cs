/*
 * Row type for the t_zyzx_zlb table, with property names used as column names by sqlite-net.
 * zyzx_zlbDAL inserts these through ResIDInsert and reads them back in GetMaxID, which selects the
 * row with the largest id. QueryTable<t_zyzx_zlb>() would also read it, since that method takes
 * the table name from the class name.
 */
using System;

namespace CloudResource.DAL.entity
{
    public class t_zyzx_zlb
    {
        /// <summary>
        /// Nullable so a new row can leave it unset; GetMaxID reads id.Value from the row returned
        /// for max(id).
        /// </summary>
        public Nullable<int> id { get; set; }
        public string zymc { get; set; }
        public string zylm { get; set; }
        public string gjc { get; set; }
        public string wzms { get; set; }
        public string zz { get; set; }
        public string cbs { get; set; }
        public string mtlx { get; set; }
        public string lymc { get; set; }
        public string lylx { get; set; }
        public string yid { get; set; }
        public string bb { get; set; }
        public string zygs { get; set; }
        public int zydx { get; set; }
        public string zylj { get; set; }
        public int zysc { get; set; }
        public int zhhwjzyys { get; set; }
        public string zhhwjgs { get; set; }
        public int zhhwjdx { get; set; }
        public string zhhwjlj { get; set; }
        public string zhzt { get; set; }
        public string tb { get; set; }
        public string yy { get; set; }
        public string fwfs { get; set; }
        public string zydz { get; set; }
        public string zyyybs { get; set; }
        public string zybb { get; set; }
        public string zyzt { get; set; }
        public string zytgzlx { get; set; }
        public string zytgzzh { get; set; }
        public string zytgzid { get; set; }
        public string zytgzmc { get; set; }
        public DateTime cjrq { get; set; }
        public string sfywcpzy { get; set; }
        public string sfgk { get; set; }
        public string delflag { get; set; }
        public long versions { get; set; }
        public string operatercode { get; set; }
        public string operatername { get; set; }
        public DateTime operatetime { get; set; }
        public string creatercode { get; set; }
        public string creatername { get; set; }
        /// <summary>
        /// Unlike t_zyzx_tob_zlb_qx, this row keeps creatertime as a DateTime.
        /// </summary>
        public DateTime creatertime { get; set; }

    }
}

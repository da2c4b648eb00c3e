/*
 * Row type for the t_zyzx_tob_zlb_qx table; sqlite-net matches its property names to columns. Rows
 * are added through zyzx_zlbqxDAL.InsertEntity, which calls ResIDInsert.
 */
using System;

namespace CloudResource.DAL.entity
{
    public class t_zyzx_tob_zlb_qx
    {
        public Nullable<int> id { get; set; }
        public long zyid { get; set; }
        public long zysczzh { get; set; }
        public string zysczmc { get; set; }
        public string zysczdwlx { get; set; }
        public string zysczdwbm { get; set; }
        public string zysczdwmc { get; set; }
        public string zysyfwlx { get; set; }
        public string zysyfw { get; set; }
        public string zyshzt { get; set; }
        public string zytgzid { get; set; }
        public string zyzt { get; set; }
        public string delflag { get; set; }
        public long versions { get; set; }
        public string operatercode { get; set; }
        public string operatername { get; set; }
        /// <summary>
        /// operatetime is a DateTime while creatertime below is a string, so the two times are
        /// stored in different forms.
        /// </summary>
        public DateTime operatetime { get; set; }
        public string creatercode { get; set; }
        public string creatername { get; set; }
        public string creatertime { get; set; }

    }
}

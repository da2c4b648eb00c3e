/*
 * Row type for t_zyzx_zl_cb whose property names serve as column names; zyzx_zlcbDAL.InsertEntity
 * inserts it through ResIDInsert.
 */
using System;

namespace CloudResource.DAL.entity
{
    public class t_zyzx_zl_cb
    {
        public Nullable<int> id { get; set; }
        public long zlid { get; set; }
        public string xd { get; set; }
        public string nj { get; set; }
        public string km { get; set; }
        public long jcbbid { get; set; }
        public long jcid { get; set; }
        public long jcmlid { get; set; }
        public long zytgzid { get; set; }
        public long versions { get; set; }
        public string zyjf { get; set; }
        public string sfyzzy { get;set;}

    }
}

using System;
namespace NORNELOR.WordImport.DAL
{
    /// <summary>
    /// 试题与知识点关系表(t_zyzx_styzsdb)
    /// </summary>
    public class t_zyzx_styzsdb
    {
        /// <summary>
        /// 主键ID Oracle:t_zyzx_styzsdb_seq.nextval  PGSQL:nextval('t_zyzx_styzsdb_id_seq'::regclass)
        /// </summary>
        public int? id { get; set; }
        /// <summary>
        /// 试题ID
        /// </summary>
        public string stbs { get; set; }
        /// <summary>
        /// 试题id
        /// </summary>
        public int? stid { get; set; }
        /// <summary>
        /// 知识点ID
        /// </summary>
        public string zsdid { get; set; }
        /// <summary>
        /// 知识点名称
        /// </summary>
        public string zsdmc { get; set; }
        /// <summary>
        /// 指针位置
        /// </summary>
        public int? zytgzid { get; set; }
        /// <summary>
        /// 删除标志0：删除；1：有效
        /// </summary>
        public string delflag { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        public int? versions { get; set; }
        /// <summary>
        /// 操作人编码
        /// </summary>
        public string operatercode { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime operatetime { get; set; }
        /// <summary>
        /// 创建人编码
        /// </summary>
        public string creatercode { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime creatertime { get; set; }
    }
}

using System;
namespace NORNELOR.WordImport.DAL
{
    /// <summary>
    /// 试题文本信息文本库(t_zyzx_stxtxxb)
    /// </summary>
    public class t_zyzx_stxtxxb
    {
        /// <summary>
        /// 主键ID Oracle:t_zyzx_stxtxxb_seq.nextval  PGSQL:nextval('t_zyzx_stxtxxb_id_seq'::regclass)
        /// </summary>
        public int? id { get; set; }
        /// <summary>
        /// 试题ID
        /// </summary>
        public int stid { get; set; }
        /// <summary>
        /// 试题来源类型（本资源、原创）
        /// </summary>
        public string stlylx { get; set; }
        /// <summary>
        /// 试题来源ID
        /// </summary>
        public int? stlyid { get; set; }
        /// <summary>
        /// 试题来源名称（作者/教研员/原创作者）
        /// </summary>
        public string stlymc { get; set; }
        /// <summary>
        /// 试题类型（STLX）
        /// </summary>
        public string stlx { get; set; }
        /// <summary>
        /// 总开关
        /// </summary>
        public string zkg { get; set; }
        /// <summary>
        /// 中英文
        /// </summary>
        public string zyx { get; set; }
        /// <summary>
        /// 难易度（0.40-1.00 易、0.31-0.39中等偏上、0.21-0.3中等偏下、0.20以下难。现用字典维护）
        /// </summary>
        public string nyd { get; set; }
        /// <summary>
        /// 难度
        /// </summary>
        public string nl { get; set; }
        /// <summary>
        /// 分值
        /// </summary>
        public decimal fz { get; set; }
        /// <summary>
        /// 试题xml
        /// </summary>
        public string stxml { get; set; }
        /// <summary>
        /// 试题题干
        /// </summary>
        public string sttg { get; set; }
        /// <summary>
        /// 试题答案
        /// </summary>
        public string stda { get; set; }
        /// <summary>
        /// 试题解析
        /// </summary>
        public string stjx { get; set; }
        /// <summary>
        /// 试题题干图片开关
        /// </summary>
        public int? stwbcd { get; set; }
        /// <summary>
        /// 试题答案图片开关
        /// </summary>
        public int? stdacd { get; set; }
        /// <summary>
        /// 试题解析图片开关
        /// </summary>
        public int? stjxwbcd { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int? px { get; set; }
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
        public string versions { get; set; }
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

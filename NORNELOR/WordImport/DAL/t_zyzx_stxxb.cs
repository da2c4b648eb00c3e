using System;
namespace NORNELOR.WordImport.DAL
{
    /// <summary>
    /// 试题信息表(t_zyzx_stxxb)
    /// </summary>
    public class t_zyzx_stxxb
    {
        /// <summary>
        /// 主键ID Oracle:t_zyzx_stxxb_seq.nextval  PGSQL:nextval('t_zyzx_stxxb_id_seq'::regclass)
        /// </summary>
        public int? id { get; set; }
        /// <summary>
        /// 试题类型
        /// </summary>
        public string stlx { get; set; }
        /// <summary>
        /// 试题类目
        /// </summary>
        public string stlm { get; set; }
        /// <summary>
        /// 总开关
        /// </summary>
        public string zkg { get; set; }
        /// <summary>
        /// 关键词
        /// </summary>
        public string gjc { get; set; }
        /// <summary>
        /// 应用
        /// </summary>
        public string yy { get; set; }
        /// <summary>
        /// 学段0.小学  1.初中  2.高中  3.中职 4.高职
        /// </summary>
        public string xd { get; set; }
        /// <summary>
        /// 年级
        /// </summary>
        public string nj { get; set; }
        /// <summary>
        /// 科目
        /// </summary>
        public string km { get; set; }
        /// <summary>
        /// 教材版本ID
        /// </summary>
        public string jcbbid { get; set; }
        /// <summary>
        /// 课本ID
        /// </summary>
        public string jcid { get; set; }
        /// <summary>
        /// 教材目录ID
        /// </summary>
        public string jcmlid { get; set; }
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
        /// 试题年份
        /// </summary>
        public string stnf { get; set; }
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
        /// 试题状态字段（录入中、审核中、录入退回 、审核驳回、审核通过，废弃）
        /// </summary>
        public string zt { get; set; }
        /// <summary>
        /// 试题状态失败原因
        /// </summary>
        public string yid { get; set; }
        /// <summary>
        /// 试题来源类型（本资源、原创）
        /// </summary>
        public string lylx { get; set; }
        /// <summary>
        /// 试题来源ID
        /// </summary>
        public int? lyid { get; set; }
        /// <summary>
        /// 试题来源名称（作者/教研员/原创作者）
        /// </summary>
        public string lymc { get; set; }
        /// <summary>
        /// 指针类型
        /// </summary>
        public string zytgzlx { get; set; }
        /// <summary>
        /// 真题知晓0.是  1.否
        /// </summary>
        public int? zytgzzh { get; set; }
        /// <summary>
        /// 指针位置
        /// </summary>
        public int? zytgzid { get; set; }
        /// <summary>
        /// 指针位置
        /// </summary>
        public string zytgzmc { get; set; }
        /// <summary>
        /// 是否试卷内容（预留）
        /// </summary>
        public string sfywcpzy { get; set; }
        /// <summary>
        /// 是否共开（预留字段）
        /// </summary>
        public string sfgk { get; set; }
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
        /// 操作人名称
        /// </summary>
        public string operatername { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime operatetime { get; set; }
        /// <summary>
        /// 创建人编码
        /// </summary>
        public string creatercode { get; set; }
        /// <summary>
        /// 创建人名称
        /// </summary>
        public string creatername { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime creatertime { get; set; }
    }
}

/*
 * Process-wide current stage, grade and course. Each starts as an empty AbstractAttribute, so
 * reading ID before startup returns null and does not throw. Startup replaces each object as a
 * whole.
 */
namespace IAddin.Stage
{
    /// <summary>
    /// 当前的学段、年级、学科，由加载项启动时从配置读取
    /// </summary>
    public static class StageConfig
    {
        private static AbstractAttribute _stage = new AbstractAttribute();
        private static AbstractAttribute _grade = new AbstractAttribute();
        private static AbstractAttribute _course = new AbstractAttribute();

        /// <summary>
        /// 学段
        /// </summary>
        public static AbstractAttribute Stage
        {
            get { return _stage; }
            set { _stage = value; }
        }

        /// <summary>
        /// 年级
        /// </summary>
        public static AbstractAttribute Grade
        {
            get { return _grade; }
            set { _grade = value; }
        }

        /// <summary>
        /// 学科
        /// </summary>
        public static AbstractAttribute Course
        {
            get { return _course; }
            set { _course = value; }
        }
    }
}

/*
 * Pairs an ID with a display name for combo-box options; ToString returns only the name.
 */
namespace NORNELOR.Entity
{    
    /// <summary>
    /// Combox的选项
    /// </summary>
    public class ComBoxItem
    {
        private string id=string.Empty;
        private string name=string.Empty;
       
        public ComBoxItem(string sid, string sname)
        {
            id = sid;
            name = sname;
        } 
        
        /// <summary>
        /// 初始化Combox的选项
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A ComboBox showing items without a template or DisplayMemberPath uses this text, so
            // the name is displayed while the ID stays on the object.
            return name;
        }

        /// <summary>
        /// 标识
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}

/*
 * Holds a tree of knowledge points. JsKnowledgePoint adds to AbstractResponseJson a content list
 * of root points, and each KnowledgePoint nests its children in childnode.
 */
using System.Collections.Generic;
using NORNELOR.Utils;

namespace NORNELOR.Entity
{
    public class JsKnowledgePoint:AbstractResponseJson
    {
        private List<KnowledgePoint> m_content = new List<KnowledgePoint>();
        /// <summary>
        /// No setter, so the list can only be filled in place; it starts empty, never null.
        /// </summary>
        public List<KnowledgePoint> content { get { return m_content; } }
    }

    public class KnowledgePoint
    {
        private string m_id = string.Empty;
        private string m_zsdbh = string.Empty;
        private string m_zsdmc = string.Empty;
        private List<KnowledgePoint> m_childnode = new List<KnowledgePoint>();
        public string id { get { return m_id; } set { m_id = value; } }
        public string zsdbh { get { return m_zsdbh; } set { m_zsdbh = value; } }
        public string zsdmc { get { return m_zsdmc; } set { m_zsdmc = value; } }
        /// <summary>
        /// Starts as an empty list but the setter accepts any list, including null.
        /// </summary>
        public List<KnowledgePoint> childnode { get { return m_childnode; } set { m_childnode = value; } }
    }
}

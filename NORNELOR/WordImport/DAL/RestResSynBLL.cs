/*
 * Fills WinForms combo boxes and tree views from RestHelper lookups and forwards the query methods
 * straight to it. Each loader calls one RestHelper method, clears the target control and adds one
 * item or node per entry in the reply's content list. Combo items are ComBoxItems carrying an id
 * and a label, and tree nodes keep their entity in Tag. Combo lists start with a placeholder whose
 * id is "0". Only GetIssuerChild handles a null reply, by showing a message and leaving its combo
 * as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORNELOR.Entity;
using NORNELOR.Utils;

namespace NORNELOR.WordImport.DAL
{
    public class RestResSynBLL
    {
        /// <summary>
        /// One RestHelper per instance, shared by every loader and pass-through below.
        /// </summary>
        private RestHelper resHelper = new RestHelper();
        public RestResSynBLL() { }

        /// <summary>
        /// 得到教材版本列表
        /// </summary>
        public void GetIssuerChild(string studysection, string grade, string subject,ComboBox combox)
        {
            JsIssuer jsIssuer = resHelper.GetIssuerByCondition(studysection, grade, subject);
            if (jsIssuer != null)
            {
                combox.Items.Clear();
                //默认为0
                ComBoxItem item1 = new ComBoxItem("0", "---请选择---");
                // The placeholder sits first, so choosing it yields id "0" rather than an edition
                // id.
                combox.Items.Add(item1);
                // The editions are added in name order after the placeholder, so it stays first.
                foreach (Issuer chlist in jsIssuer.content.OrderBy(c => c.jcbbmc))
                {
                    ComBoxItem item = new ComBoxItem(chlist.id, chlist.jcbbmc);
                    // An edition is skipped only when Items.Contains reports a match, which
                    // depends on how ComBoxItem defines equality.
                    if (!combox.Items.Contains(item))
                    {
                        combox.Items.Add(item);
                    }
                }
            }
            else
            {
                // On a null reply the combo keeps its previous items and the user gets a failure
                // message.
                MessageBox.Show("获取教材版本信息失败");
                return;
            }
        }

        /// <summary>
        /// 获取课本节点列表
        /// </summary>
        public void GetJCXXChild(string jcbbid, TreeView tvwJc)
        {
            JsVersion jsVersion = resHelper.GetVersionByIssuer(jcbbid);
            // Cleared before the reply is read, so the tree only ever holds the latest edition's
            // textbooks.
            tvwJc.Nodes.Clear();
            foreach (NORNELOR.Entity.Version model in jsVersion.content)
            {
                TreeNode node = new TreeNode(model.jccb);
                // Tag keeps the whole Version entity so the selected node can later give up its id
                // and other fields.
                node.Tag = model;
                node.ImageIndex = 0;
                node.SelectedImageIndex = 0;
                tvwJc.Nodes.Add(node);
            }
        }

        /// <summary>
        /// 获取教材版本信息
        /// </summary>
        public JsVersion GetJCXXChild(string jcbbid)
        {
            return resHelper.GetVersionByIssuer(jcbbid);
        }

        /// <summary>
        /// 获取资源类别节点列表
        /// </summary>
        private void AddResoureNode(string id, TreeView tvwRes)
        {
            JsResourceType jsResourceType = resHelper.GetResourceCategory(id);
            tvwRes.Nodes.Clear();
            foreach (ResourceTypeChild model in jsResourceType.content)
            {
                TreeNode node = new TreeNode(model.zylmmc);
                // Every category entity stored here is given level 1 before it goes into Tag.
                model.level = 1;
                node.Tag = model;
                node.ImageIndex = 0;
                node.SelectedImageIndex = 0;
                tvwRes.Nodes.Add(node);
            }
        }

        /// <summary>
        /// 获取课本章节目录
        /// </summary>
        public void GetDirectoryChild(string id,TreeNode nodeSelect)
        {
            JsDirectory jsDirectory = resHelper.GetDirectoryByVersionID(id);
            nodeSelect.Nodes.Clear();
            // Passing isFirst as true puts the chapters directly under nodeSelect, without a node
            // for each top-level entry; see AddNode.
            AddNode(true, nodeSelect, jsDirectory.content);
            nodeSelect.Expand();
        }

        /// <summary>
        /// Copies a directory list into tree nodes under node, recursively. With isFirst true the
        /// entries get no node of their own; only their children are added, directly under node.
        /// For example, [A(a1, a2), B] yields a1 and a2, with their subtrees, under node, and
        /// neither A nor the childless B appears. Below that level every entry gets a node. Entries
        /// with children get image 0 and leaves image 1.
        /// </summary>
        private void AddNode(bool isFirst, TreeNode node, List<NORNELOR.Entity.Directory> list)
        {
            foreach(NORNELOR.Entity.Directory model in list)
            {
                TreeNode newnode = new TreeNode(model.jczjmlmc);
                newnode.Tag = model;
                if (!isFirst)
                {
                    node.Nodes.Add(newnode);
                }

                // childnode must be non-null for every entry, since Count is read without a check.
                if (model.childnode.Count > 0)
                {
                    newnode.ImageIndex = 0;
                    newnode.SelectedImageIndex = 0;
                    if (isFirst)
                    {
                        AddNode(false, node, model.childnode);
                    }
                    else
                    {
                        AddNode(false, newnode, model.childnode);
                    }
                }
                else
                {
                    newnode.ImageIndex = 1;
                    newnode.SelectedImageIndex = 1;
                }

                newnode.Expand();
            }
        }

        /// <summary>
        /// 加载媒体类别
        /// </summary>
        public void GetMediaTypeChild(ComboBox comboxtb,ComboBox comboxwd)
        {
            JsCodeTable codeList = resHelper.GetMediaType();
            comboxtb.Items.Clear();
            comboxwd.Items.Clear();
            // Both combos receive the same placeholder and item objects, so they list identical
            // entries, with id "0" standing for all types.
            ComBoxItem item1 = new ComBoxItem("0", "全部");//默认为0
            comboxtb.Items.Add(item1);
            comboxwd.Items.Add(item1);
            foreach (Code chlist in codeList.content)
            {
                ComBoxItem item = new ComBoxItem(chlist.code, chlist.codedesc);
                comboxtb.Items.Add(item);
                comboxwd.Items.Add(item);
            }

        }

        /// <summary>
        /// 加载资源大类并选择制作WD的类别
        /// </summary>
        public void GetBacicResoureIDChild(string id, ComboBox cbxWDType)
        {
            JsResourceType cj = resHelper.GetResourceCategory(id);
            foreach(ResourceTypeChild model in cj.content)
            {
                // Only the first child whose name equals "试卷" is used; if none matches, cbxWDType
                // is left untouched.
                if(model.zylmmc=="试卷")
                {
                    // A second request fetches that child's own categories, which become the combo
                    // entries after the "0" placeholder.
                    GetBacicResoureIDChildChild(model.id, cbxWDType);
                    break;
                }
            }
        }

        /// <summary>
        /// 加载试卷的类型，以设置资源类别
        /// </summary>
        private void GetBacicResoureIDChildChild(string id, ComboBox cbxWDType)
        {
            JsResourceType cj = resHelper.GetResourceCategory(id);
            cbxWDType.Items.Clear();
            ComBoxItem item1 = new ComBoxItem("0", "全部");//默认为0
            cbxWDType.Items.Add(item1);
            foreach (ResourceTypeChild child in cj.content)
            {
                ComBoxItem item = new ComBoxItem(child.id, child.zylmmc);
                cbxWDType.Items.Add(item);
            }
        }

        /// <summary>
        /// 加载资源大类并选择制作WD的类别
        /// </summary>
        public void GetBacicResoureIDFrontChild(string id, ComboBox cbxTBType)
        {
            // Same two-step lookup as GetBacicResoureIDChild, but both requests go to the
            // front-end category endpoint.
            JsResourceType cj = resHelper.GetFrontResourceCategory(id);
            foreach (ResourceTypeChild model in cj.content)
            {
                if (model.zylmmc == "试卷")
                {
                    GetBacicResoureIDFrontChildChild(model.id, cbxTBType);
                    break;
                }
            }
        }

        private void GetBacicResoureIDFrontChildChild(string id, ComboBox cbxTBType)
        {
            JsResourceType cj = resHelper.GetFrontResourceCategory(id);
            cbxTBType.Items.Clear();
            ComBoxItem item1 = new ComBoxItem("0", "全部");//默认为0
            cbxTBType.Items.Add(item1);
            foreach (ResourceTypeChild child in cj.content)
            {
                ComBoxItem item = new ComBoxItem(child.id, child.zylmmc);
                cbxTBType.Items.Add(item);
            }
        }

        /// <summary>
        /// 获取资源列表获取资源信息列表
        /// </summary>
        public JsResResult GetResInfoBySubjectID(string id)
        {
            // This and the query methods below only forward to RestHelper, so its null-on-failure
            // results pass through unchanged.
            return resHelper.GetResInfoByID(id);
        }

        /// <summary>
        /// 资源查询
        /// </summary>
        public JsResResultMy GetResMyByInfo(string keyword, string zylm, string mtlx, string xd, string nj, string km, string zjml, string pageindex, string itemsbypage)
        {
            return resHelper.GetMyResQuery(keyword, zylm, mtlx, xd, nj, km, zjml, pageindex, itemsbypage);
        }

        /// <summary>
        /// 同步课堂资源查询
        /// </summary>
        public JsResResultSync GetResSyncByInfo(string keyword, string cat, string mediatype, string zjmlid, string sort, string ifdesc, string pageindex, string itemsbypage)
        {
            return resHelper.GetSyncResQuery(keyword, cat, mediatype, zjmlid, sort, ifdesc, pageindex, itemsbypage);
        }

        /// <summary>
        /// 查询我的试卷
        /// </summary>
        public JsResResultMy GetPaperMyByInfo(string keyword, string zylm, string sjnf, string xd, string nj, string km, string zjml, string pageindex, string itemsbypage)
        {
            return resHelper.GetMyPaperQuery(keyword, zylm, sjnf, xd, nj, km, zjml, pageindex, itemsbypage);
        }

        /// <summary>
        /// 查询同步试卷
        /// </summary>
        public JsResResultSync GetPaperSyncByInfo(string keyword, string cat, string sjnf, string zjmlid, string sort, string ifdesc, string pageindex, string itemsbypage)
        {
            return resHelper.GetSyncPaperQuery(keyword, cat, sjnf, zjmlid, sort, ifdesc, pageindex, itemsbypage);
        }

        /// <summary>
        /// 根据关键字，学段，科目查询知识点信息
        /// </summary>
        public JsKnowledgePoint GetKnowledgePointByInfo(string keyword, string xd, string km)
        {
            return resHelper.GetKnowledgePointQuery(keyword, xd, km);
        }

        /// <summary>
        /// 根据学段，科目，父节点id查询知识点信息
        /// </summary>
        public JsKnowledgePoint GetKnowledgePointByIDInfo( string xd, string km,string parentid)
        {
            return resHelper.GetKnowledgePointByIDQuery( xd, km,parentid);
        }
    }
}

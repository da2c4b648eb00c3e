/*
 * Wraps the resource-center web API for the import client. Each method builds a new OpenApiHelper
 * and sends a GET, or a file POST for the upload, to one fixed endpoint with its arguments as
 * named parameters. It then deserializes the JSON reply into the matching Js* entity using the
 * shared settings. Every request method catches any exception, writes it to the error log and
 * returns whatever result holds, usually null. Apart from the serializer settings the methods
 * share no state, but some take ids of the kind an earlier lookup returns: edition ids for
 * GetVersionByIssuer and textbook ids for GetDirectoryByVersionID.
 */
using Newtonsoft.Json;
using System;
using System.Windows.Forms;
using NORNELOR.Entity;
using NORNELOR.Tools;
using NORNELOR.Utils;

namespace NORNELOR.WordImport.DAL
{

    public class RestHelper
    {
        /// <summary>
        /// Built in the constructor; NullValueHandling.Ignore leaves a property at its default when
        /// the reply carries null for it, instead of assigning null.
        /// </summary>
        private JsonSerializerSettings _jSetting;
        public RestHelper()
        {
            if (_jSetting == null)
            {
                _jSetting = new JsonSerializerSettings();
                _jSetting.NullValueHandling = NullValueHandling.Ignore;
            }
        }

        /// <summary>
        /// 获取资源类别
        /// </summary>
        public JsResourceType GetResourceCategory(string id)
        {
            JsResourceType resourceType = null;
            try
            {
                // A fresh OpenApiHelper per call, so no connection or state is carried between
                // requests here.
                OpenApiHelper openApiHelper = new OpenApiHelper();
                System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string,string>();
                // The id is sent as categoryid. Dictionary.Add accepts a null value, so a null id
                // reaches OpenApiHelper unchanged.
                dic.Add("categoryid", id);
                string json = openApiHelper.Get("zyzx/client/getCategory",dic);
                // An empty reply deserializes to null without an exception, while a null reply
                // throws and is caught below; both end with null being returned.
                resourceType = JsonConvert.DeserializeObject<JsResourceType>(json, _jSetting);
            }
            catch (Exception ex)
            {
                // Any failure, from the request or from parsing, is logged by message only and
                // swallowed, so the caller just sees null.
                Logger.ErrorWriteLog("解析获取资源类别，" + ex.Message);
            }

            return resourceType;
        }

        /// <summary>
        /// 获取资源类别,前台使用
        /// </summary>
        public JsResourceType GetFrontResourceCategory(string id)
        {
            JsResourceType resourceType = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
                dic.Add("categoryid", id);
                // Differs from GetResourceCategory only in the endpoint it calls,
                // getFrontCategory.
                string json = openApiHelper.Get("zyzx/client/getFrontCategory", dic);
                resourceType = JsonConvert.DeserializeObject<JsResourceType>(json, _jSetting);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取getFrontCategory，" + ex.Message);
            }

            return resourceType;
        }

        /// <summary>
        /// 获取学段
        /// </summary>
        public JsCodeTable GetStudySection()
        {
            JsCodeTable studySectionInfo = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                // These code-table lookups take no input, so null is passed as the parameter set.
                string json = openApiHelper.Get("zyzx/client/getXddm", null);
                studySectionInfo = JsonConvert.DeserializeObject<JsCodeTable>(json, _jSetting);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取StudySection-----" + ex.Message);
            }

            return studySectionInfo;
        }
        /// <summary>
        /// 获取年级
        /// </summary>
        public JsCodeTable GetGrade()
        {
            JsCodeTable grade = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                string json = openApiHelper.Get("zyzx/client/getNjdm", null);
                grade = JsonConvert.DeserializeObject<JsCodeTable>(json, _jSetting);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取Grade-----" + ex.Message);
            }

            return grade;
        }

        /// <summary>
        /// 根据年级获取科目
        /// </summary>
        public JsCodeTable GetSubjectByGrade(string grade)
        {
            JsCodeTable subject = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
                dic.Add("nj", grade);
                string json = openApiHelper.Get("zyzx/client/getNjAndKm", dic);
                // The raw reply is written to the system log before parsing, so it is recorded
                // even when deserialization then fails.
                Logger.SysWriteLog(string.Format("所查询到的科目为：{0}", json));
                subject = JsonConvert.DeserializeObject<JsCodeTable>(json, _jSetting);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取GetSubjectByGrade-----" + ex.Message);
            }

            return subject;
        }

        /// <summary>
        /// 根据条件获取教材版本信息
        /// </summary>
        public JsIssuer GetIssuerByCondition(string studysectioin, string grade, string subject)
        {
            JsIssuer issuer = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
                // All three filters are always added, even when null or empty; how such values are
                // sent is left to OpenApiHelper.
                dic.Add("xd", studysectioin);
                dic.Add("nj", grade);
                dic.Add("km", subject);
                string json = openApiHelper.Get("zyzx/client/getJcbbxx", dic);
                issuer = JsonConvert.DeserializeObject<JsIssuer>(json, _jSetting);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取GetIssuerByCondition-----" + ex.Message);
            }
            return issuer;
        }

        /// <summary>
        /// 根据版本id获取课本信息信息
        /// </summary>
        public JsVersion GetVersionByIssuer(string issuerid)
        {
            JsVersion version = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
                // The edition id is sent as jcbbid, and the reply is parsed as a JsVersion
                // textbook list.
                dic.Add("jcbbid", issuerid);
                string json = openApiHelper.Get("zyzx/client/getJcxx", dic);
                version = JsonConvert.DeserializeObject<JsVersion>(json, _jSetting);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取GetIssuerByCondition-----" + ex.Message);
            }
            return version;
        }

        /// <summary>
        /// 根据课本id获取章节信息
        /// </summary>
        public JsDirectory GetDirectoryByVersionID(string versionid)
        {
            JsDirectory directory = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
                // The textbook id is sent as jcid; the reply's content is the chapter tree that
                // RestResSynBLL.AddNode walks.
                dic.Add("jcid", versionid);
                string json = openApiHelper.Get("zyzx/client/getJczjmlxx", dic);
                directory = JsonConvert.DeserializeObject<JsDirectory>(json, _jSetting);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取GetDirectoryByVersionID-----" + ex.Message);
            }
            return directory;
        }

        /// <summary>
        /// 上传包到资源中心
        /// </summary>
        public JsUpLoad UpLoadResourse(string filePath)
        {
             JsUpLoad uploadresult = null;
             try
             {
                 OpenApiHelper openApiHelper = new OpenApiHelper();
                 // Posts the file at filePath to saveZl under the fixed name resource.zip,
                 // whatever the local file is called; no extra parameters are passed.
                 string json = openApiHelper.PostFile("zyzx/client/saveZl", filePath, "resource.zip",null);
                 uploadresult = JsonConvert.DeserializeObject<JsUpLoad>(json, _jSetting);
             }
             catch (Exception ex)
             {
                 Logger.ErrorWriteLog("获取GetDirectoryByVersionID-----" + ex.Message);
             }
             return uploadresult;
        }

        /// <summary>
        /// 获取媒体类型
        /// </summary>
        public JsCodeTable GetMediaType()
        {
            JsCodeTable result = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                string json = openApiHelper.Get("zyzx/client/getMtlxdm", null);
                result = JsonConvert.DeserializeObject<JsCodeTable>(json, _jSetting);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取GetMediaType-----" + ex.Message);
            }
            return result;
        }


        /// <summary>
        /// 根据资源id查询详细信息
        /// </summary>
        public JsResResult GetResInfoByID(string id)
        {
            JsResResult result = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
                dic.Add("zjmlid", id);
                // Unlike the other calls, this path starts with zyzx-client/officeapp rather than
                // zyzx/client, and the id is sent as zjmlid.
                string json = openApiHelper.Get("zyzx-client/officeapp/zy/nj",dic);

                result = JsonConvert.DeserializeObject<JsResResult>(json, _jSetting);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取GetResInfoByID-----" + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 我的资源查询
        /// </summary>
        public JsResResultMy GetMyResQuery(string keyword, string zylm, string mtlx, string xd, string nj, string km, string zjml, string pageindex, string itemsbypage)
        {
            JsResResultMy result = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
                dic.Add("keyword", keyword);
                dic.Add("zylm", zylm);
                dic.Add("mtlx", mtlx);
                dic.Add("xd", xd);
                dic.Add("nj", nj);
                dic.Add("km", km);
                dic.Add("zjml", zjml);
                dic.Add("pageindex", pageindex);
                dic.Add("itemsbypage", itemsbypage);
                // Paging values go out as strings and are not range-checked here, so pageindex and
                // itemsbypage must already be in the form the server expects.
                string json = openApiHelper.Get("zyzx/client/getWdzyList", dic);
                result = JsonConvert.DeserializeObject<JsResResultMy>(json, _jSetting);
                // Valid receives the raw reply. If Valid throws, the catch logs it, but result
                // already holds the parsed object and still returns it. If deserialization
                // produced null, this call throws instead, and null is returned.
                result.Valid(json);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取GetMyResQuery-----" + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 同步课堂资源查询
        /// </summary>
        public JsResResultSync GetSyncResQuery(string keyword,string cat,string mediatype,string zjmlid,string sort,string ifdesc,string pageindex,string itemsbypage)
        {
            JsResResultSync result = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
                dic.Add("keyword", keyword);
                dic.Add("cat", cat);
                dic.Add("mediatype", mediatype);
                dic.Add("zjmlid", zjmlid);
                dic.Add("sort", sort);
                dic.Add("ifdesc", ifdesc);
                dic.Add("pageindex", pageindex);
                dic.Add("itemsbypage", itemsbypage);
                string json = openApiHelper.Get("zyzx/client/searchZyzx", dic);
                // Same shape as GetMyResQuery but against searchZyzx: it filters by category,
                // media type and chapter id and passes a sort field and direction.
                result = JsonConvert.DeserializeObject<JsResResultSync>(json, _jSetting);
                // The Valid rule is the same as in GetMyResQuery: an object that fails Valid is
                // logged and still returned.
                result.Valid(json);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取GetSyncResQuery-----" + ex.Message);
            }

            return result;
        }

        /// <summary> 
        /// 获取资源下载地址（测试数据）
        /// </summary> 
        public JsDownLoad GetDownLoadUrlByIDTest(string id)
        {
            JsDownLoad result = null;
            // Returns a fixed JSON literal without any request and ignores id. Json.NET accepts
            // the single-quoted names and values. Parsing uses default settings rather than
            // _jSetting, and with no catch a parse error would reach the caller.
            string json = "{'content':[{'zydz':'www.baidu.com'}],'result':'true'}";

            result = JsonConvert.DeserializeObject<JsDownLoad>(json);

            return result;
        }

        public JsDownLoad GetDownLoadUrlByID(string id)
        {
            JsDownLoad result = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
                dic.Add("id", id);
                // No Valid check follows the parse here, so only request or parse exceptions lead
                // to null.
                string json = openApiHelper.Get("zyzx/client/downloadZl", dic);
                result = JsonConvert.DeserializeObject<JsDownLoad>(json, _jSetting);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取GetDownLoadUrlByID-----" + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 查询我的试卷
        /// </summary>
        public JsResResultMy GetMyPaperQuery(string keyword, string zylm, string sjnf, string xd, string nj, string km, string zjml, string pageindex, string itemsbypage)
        {
            JsResResultMy result = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
                dic.Add("keyword", keyword);
                dic.Add("zylm", zylm);
                dic.Add("sjnf", sjnf);
                dic.Add("xd", xd);
                dic.Add("nj", nj);
                dic.Add("km", km);
                dic.Add("zjml", zjml);
                dic.Add("pageindex", pageindex);
                dic.Add("itemsbypage", itemsbypage);
                // Same parameters as GetMyResQuery with sjnf in place of mtlx, sent to
                // getWdsjList. Without a Valid call, only exceptions lead to null.
                string json = openApiHelper.Get("zyzx/client/getWdsjList", dic);
                result = JsonConvert.DeserializeObject<JsResResultMy>(json, _jSetting);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取getWdsjList-----" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 查询同步试卷
        /// </summary>
        public JsResResultSync GetSyncPaperQuery(string keyword, string cat, string sjnf, string zjmlid, string sort, string ifdesc, string pageindex, string itemsbypage)
        {
            JsResResultSync result = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
                dic.Add("keyword", keyword);
                dic.Add("cat", cat);
                dic.Add("sjnf", sjnf);
                dic.Add("zjmlid", zjmlid);
                dic.Add("sort", sort);
                dic.Add("ifdesc", ifdesc);
                dic.Add("pageindex", pageindex);
                dic.Add("itemsbypage", itemsbypage);
                // Mirrors GetSyncResQuery, with sjnf in place of mediatype and the searchZyzxSj
                // endpoint.
                string json = openApiHelper.Get("zyzx/client/searchZyzxSj", dic);

                result = JsonConvert.DeserializeObject<JsResResultSync>(json, _jSetting);
                result.Valid(json);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取GetSyncPaperQuery-----" + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 根据关键字，学段，科目查询知识点信息
        /// </summary>
        public JsKnowledgePoint GetKnowledgePointQuery(string keyword, string xd, string km)
        {
            JsKnowledgePoint result = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
                // The keyword is sent as gjz, not as keyword like in the list queries.
                dic.Add("gjz", keyword);
                dic.Add("xd", xd);
                dic.Add("km", km);
                string json = openApiHelper.Get("zyzx/client/getZsdxx", dic);
                result = JsonConvert.DeserializeObject<JsKnowledgePoint>(json, _jSetting);
                result.Valid(json);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取GetKnowledgePointQuery-----" + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 根据学段，科目，父节点id查询知识点信息
        /// </summary>
        public JsKnowledgePoint GetKnowledgePointByIDQuery(string xd, string km,string parentid)
        {
            JsKnowledgePoint result = null;
            try
            {
                OpenApiHelper openApiHelper = new OpenApiHelper();
                System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
                dic.Add("xd", xd);
                dic.Add("km", km);
                dic.Add("parentid", parentid);
                // No keyword is sent here; parentid selects where in the knowledge-point tree the
                // lookup starts.
                string json = openApiHelper.Get("zyzx/client/getZsdxxByparentid", dic);
                result = JsonConvert.DeserializeObject<JsKnowledgePoint>(json, _jSetting);
                result.Valid(json);
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("获取GetKnowledgePointByIDQuery-----" + ex.Message);
            }

            return result;
        }
    }
}

/*
 * Turns a parsed Examination into rows for six local tables, stores them in a local database, zips
 * them and posts the zip to the server. Upload runs the steps in a fixed order. initEntitys
 * empties the in-memory row lists, and createEntitys fills them from the question regions.
 * deleteAllLocal clears the tables, uploadEntitys inserts every row, and createZip copies the
 * database file into the save directory and packs it. The row lists and Examination are instance
 * state shared by these steps, and progress text goes to the window handle given to SetProgress.
 */
using System;
using System.Collections.Generic;
using NORNELOR.WordImport.DAL;
using NORNELOR.WordImport.DocParse.Entities;
using IAddin.Stage;
using NORNELOR.WordImport.Config;
using NORNELOR.Tools;
using System.Linq;
using NORNELOR.WordImport.Config.Math;
using Newtonsoft.Json;
using NORNELOR.DAL;
using NORNELOR.Utils;
using System.IO;

namespace NORNELOR.WordImport.Upload
{
    public class UploadManager
    {
        private JsonSerializerSettings _jSetting;
        /// <summary>
        /// Null members are skipped when the server reply is deserialized.
        /// </summary>
        public UploadManager()
        {
            if (_jSetting == null)
            {
                _jSetting = new JsonSerializerSettings();
                _jSetting.NullValueHandling = NullValueHandling.Ignore;
            }
        }


        /// <summary>
        /// Null means no progress messages are sent.
        /// </summary>
        IntPtr? _progressHandle = null;

        /// <summary>
        /// Call this before Upload; calling it with no argument turns progress messages off.
        /// </summary>
        public void SetProgress(IntPtr? progressHandle= null)
        {
            this._progressHandle = progressHandle;
        }

        /// <summary>
        /// Set by Upload, and read by createEntitys for its regions and by createZip for its
        /// directories and SaveID.
        /// </summary>
        private Examination _examination;

        public Examination Examination
        {
            get { return _examination; }
            set { _examination = value; }
        }

        /// <summary>
        /// Holds the message of the last failed Upload.
        /// </summary>
        private string _error;

        public string Error
        {
            get { return _error; }
            set { _error = value; }
        }
        /// <summary>
        /// In-memory rows, one list per local table, filled by createEntitys and inserted by
        /// uploadEntitys.
        /// </summary>
        private IList<t_zyzx_stxxb> _t_zyzx_stxxbs;
        private IList<t_zyzx_twfile> _t_zyzx_twfiles;
        private IList<t_zyzx_stxtxxb> _t_zyzx_stxtxxbs;
        private IList<t_zyzx_xxb> _t_zyzx_xxbs;
        private IList<t_zyzx_styzsdb> _t_zyzx_styzsdbs;
        private IList<t_zyzx_tob_stxxb_qx> _t_zyzx_tob_stxxb_qx;
        /// <summary>
        /// Supplies the split and trim characters for section-directory and knowledge-point
        /// strings.
        /// </summary>
        private MarkupTemplate _markupTemplate = new MarkupTemplate();

        private void initEntitys()
        {
            // The lists are created on the first upload and reused afterwards.
            if (_t_zyzx_stxxbs == null)
            {
                _t_zyzx_stxxbs = new List<DAL.t_zyzx_stxxb>();
            }

            if (_t_zyzx_twfiles == null)
            {
                _t_zyzx_twfiles = new List<DAL.t_zyzx_twfile>();
            }

            if (_t_zyzx_stxtxxbs == null)
            {
                _t_zyzx_stxtxxbs = new List<DAL.t_zyzx_stxtxxb>();
            }

            if (_t_zyzx_xxbs == null)
            {
                _t_zyzx_xxbs = new List<DAL.t_zyzx_xxb>();
            }

            if (_t_zyzx_styzsdbs == null)
            {
                _t_zyzx_styzsdbs = new List<DAL.t_zyzx_styzsdb>();
            }

            if (_t_zyzx_tob_stxxb_qx == null)
            {
                _t_zyzx_tob_stxxb_qx = new List<DAL.t_zyzx_tob_stxxb_qx>();
            }
            // A manager may upload again, so the rows of its previous upload are dropped.
            _t_zyzx_stxxbs.Clear();
            _t_zyzx_twfiles.Clear();
            _t_zyzx_stxtxxbs.Clear();
            _t_zyzx_xxbs.Clear();
            _t_zyzx_styzsdbs.Clear();
            _t_zyzx_tob_stxxb_qx.Clear();
        }

        private void setProgressMsg(int percent,string discribe)
        {
            // Without a handle nothing is sent; otherwise the percent and the text go out together
            // in one WM_PROGRESS message.
            if (_progressHandle.HasValue)
            {
                TrafficMsg.COPYDATASTRUCT cdata = new TrafficMsg.COPYDATASTRUCT();
                cdata.cbData = 0;
                cdata.lpData = discribe;//传送文本进度信息
                TrafficMsg.SendMessage(_progressHandle.Value, TrafficMsg.WM_PROGRESS, percent, ref cdata);
            }
        }

        /// <summary>
        /// Returns true only when the server reply is judged successful. A null examination sets
        /// Error and returns false before start is called. Otherwise end runs in finally whether
        /// the steps succeed or throw, and any exception is logged and turned into Error instead of
        /// propagating.
        /// </summary>
        public bool Upload(NORNELOR.WordImport.DocParse.Entities.Examination examination, Action start = null, Action end = null)
        {
            List<UploadResponseJson> _result = null;
            Examination = examination;
            if (Examination == null)
            {
                Error = "解析结果为空，不可上传！";
                return false;
            }

            if (start != null)
            {
                start();
            }

            string _json = string.Empty;
            UploadResponseResult rp = null;
            string _zipFile = "";
            try
            {
                setProgressMsg(10, "初始化数据...");
                initEntitys();

                setProgressMsg(20, "构建数据...");
                createEntitys();

                setProgressMsg(40, "写入数据文件...");
                // The tables are emptied before inserting, so the database file holds only this
                // upload's rows.
                deleteAllLocal();
                uploadEntitys();

                setProgressMsg(90, "压缩上传数据包...");
                // Must follow the inserts, because the zip takes a copy of the database file.
                _zipFile = createZip();
                setProgressMsg(100, "正在上传...");
                OpenApiHelper helper = new OpenApiHelper();
                _json = helper.PostFile("zyzx/client/saveSt", _zipFile, "examination.zip", null);
                               
                //内部处理时服务端内部处理异常，不抛出任何消息。
                //解析消息，成功、失败处理，自己处理服务端返回的状态码
                //根据状态码规则抛出自己的错误消息
                _result = JsonConvert.DeserializeObject<List<UploadResponseJson>>(_json , _jSetting);
                // The typed reply is wrapped and checked against the raw JSON, and its Success
                // flag becomes the result.
                rp = new UploadResponseResult() { Json = _result };
                rp.Valid(_json);
                return rp.Success;

            }
            catch (Exception excp)
            {
                string _jsonwrite = string.Format("服务端返回：{0}", _json);
                // Logs the bare exception when the server sent nothing, otherwise the reply
                // together with the exception.
                Logger.ErrorWriteLog(string.IsNullOrEmpty(_json) ? excp.ToString() : string.Format("{0}，代码跟踪信息：{1}", _jsonwrite, excp));
                Error = string.Format("试题上传失败，失败原因为{0}", UploadResponseResult.GetError(_json, rp, excp));
                return false;
            }
            finally
            {
                if (end != null)
                {
                    end();
                }
            }

        }

        private void uploadEntitys()
        {           
            // Rows are inserted table by table: questions, text files, sub-questions, options,
            // knowledge points, then usage types.
            foreach (var item in _t_zyzx_stxxbs)
            {
                BaseDAL.Insert(item);
            }

            foreach (var item in _t_zyzx_twfiles)
            {
                BaseDAL.Insert(item);
            }

            foreach (var item in _t_zyzx_stxtxxbs)
            {
                BaseDAL.Insert(item);
            }

            foreach (var item in _t_zyzx_xxbs)
            {
                BaseDAL.Insert(item);
            }

            foreach (var item in _t_zyzx_styzsdbs)
            {
                BaseDAL.Insert(item);
            }

            foreach (var item in _t_zyzx_tob_stxxb_qx)
            {
                BaseDAL.Insert(item);
            }
        }

        private string createZip()
        {
            // Copies the database into SaveDirectory under the server file name, then zips that
            // whole directory as SaveID.zip in ZipSaveDirectory, so SaveID abc gives abc.zip.
            FileOperate.FileCopy(BaseDAL.GetDBPath(), Path.Combine(Examination.SaveDirectory,BaseDAL.DBToServerFileName));
            string zipFile = Path.Combine(Examination.ZipSaveDirectory, Examination.SaveID + ".zip");
            SharpZipHelper.ZipFiles(zipFile, Examination.SaveDirectory, null);
            return zipFile;
        }

        private void createEntitys()
        {
            int optionid = 1;       //初始题型选项的ID,应为每小题中适用自增长ID   
            int knowledgepointid = 1; //知识点ID，应为每个小题中适用自增长ID
            int Id = 1;             // 题目ID，由于解析题型为顺序增加，，不用自增长ID
            int stqxid = 1;         //每个小题的作业适应类型
            int supQuestionId = 1;
            // Questions without a ParentID become t_zyzx_stxxb rows and remember their Id.
            // Questions with a ParentID become t_zyzx_stxtxxb rows tied to the most recent such
            // Id, so sub-questions must follow their parent in region order. Id is shared by both
            // tables: a question, its two sub-questions and the next question get 1, 2, 3 and 4,
            // and both sub-questions carry stid 1. Option, knowledge-point and usage-type ids also
            // run across all questions.
            foreach (QuestionAbstractRegion region in Examination.QuestionRegions)
            {
                foreach (QuestionAbstract question in region.Questions)
                {
                    if (string.IsNullOrEmpty(question.ParentID))
                    {
                        t_zyzx_stxxb st = new t_zyzx_stxxb();
                        st.id = Id;
                        supQuestionId = Id;
                        // A blank title is replaced by a fixed prompt, so every question row has a
                        // title file.
                        st.sttg = string.IsNullOrEmpty(question.Title.Trim()) ? createTWfile("请回答以下问题。") : createTWfile(question.TitleHTML);
                        st.stlx = question.STLX;
                        st.xd = StageConfig.Stage.ID;
                        st.km = StageConfig.Course.ID;
                        st.zkg = question.ZKG;

                        if (!string.IsNullOrEmpty(question.Answer.OptionHTML))
                        {
                            // ZKG 01 keeps the answer inline; any other value stores it as a
                            // text-file row and keeps its id. Judge questions then overwrite this
                            // with 1 or 0.
                            st.stda = question.ZKG == "01" ? question.Answer.OptionHTML : createTWfile(question.Answer.OptionHTML);
                            if (question.GetType() == typeof(QuestionJudge))
                            {
                                st.stda = splitAnswerHtml(question.Answer.OptionHTML);
                            }
                        }

                        if (!string.IsNullOrEmpty(question.SectionDirectory))
                        {
                            splitSectionDirectory(st, question);
                        }

                        if (!string.IsNullOrEmpty(question.KnowledgePoint))
                        {
                            string _zsdmc = string.Empty;
                            string _zsdid = string.Empty;
                            // Knowledge-point rows point at the question row's id.
                            splitKnowledgePoint(question, Id, "1", ref _zsdmc, ref _zsdid, ref knowledgepointid);
                        }

                        st.zyx = question.Important;
                        st.nyd = question.Difficulty;
                        st.stjx = createTWfile(question.AnswerDiscribe);
                        _t_zyzx_stxxbs.Add(st);

                        // Each top-level question gets one usage-type row of type 01.
                        createQX(Id,ref stqxid,"01");
                        createOptions(question, Id, ref optionid);//创建选项，增加选项ID累计值
                        Id++;
                    }
                    else
                    {
                        t_zyzx_stxtxxb _txst_sub = new t_zyzx_stxtxxb();
                        _txst_sub.id = Id;
                        _txst_sub.stid = supQuestionId;
                        _txst_sub.sttg = createTWfile(question.TitleHTML);
                        _txst_sub.stlx = question.STLX;
                        _txst_sub.zkg = question.ZKG;
                        if (!string.IsNullOrEmpty(question.Answer.OptionHTML))
                        {
                            _txst_sub.stda = question.ZKG == "01" ? question.Answer.OptionHTML : createTWfile(question.Answer.OptionHTML);
                            // Sub-questions are recognised as judge questions by their
                            // QuestionType string, not by their class as top-level questions are.
                            if (question.QuestionType == SearchKeyMath.getQuestionType(typeof(QuestionJudgeRegion)))
                            {
                                _txst_sub.stda = splitAnswerHtml(question.Answer.OptionHTML);
                            }
                        }
                        _txst_sub.zyx = question.Important;
                        _txst_sub.nyd = question.Difficulty;
                        _txst_sub.stjx = createTWfile(question.AnswerDiscribe);
                        _t_zyzx_stxtxxbs.Add(_txst_sub);
                        // Sub-questions get option rows only when they are QuestionComplex.
                        createComplexOptions(question, Id, ref optionid);
                        Id++;
                    }
                }
            }
        }

        /// <summary>
        /// Splits SectionDirectory into segments, trims each segment's start and end markers, and
        /// splits it on the full-width comma. Fields 1 to 4 go to nj, jcmlid, jcbbid and jcid;
        /// field 0 is not used, and a later segment overwrites an earlier one. For example,
        /// x，g，m，b，j sets nj to g, jcmlid to m, jcbbid to b and jcid to j. A segment with fewer
        /// than five fields throws, and the throw is logged. Fields already set are kept, and later
        /// segments are skipped.
        /// </summary>
        private void splitSectionDirectory(t_zyzx_stxxb st, QuestionAbstract question)
        {
            try
            {
                string[] _sectionDirectorys = question.SectionDirectory.Split(_markupTemplate.SectionSplit.ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
                foreach (string _node in _sectionDirectorys)
                {                    
                    string _replaceNode= _node.TrimStart(_markupTemplate.SectionSplitStart.ToCharArray());
                    _replaceNode = _replaceNode.TrimEnd(_markupTemplate.SectionSplitEnd.ToCharArray());
                    string[] _innerParams = _replaceNode.Split('，');
                    if (_innerParams != null && !string.IsNullOrEmpty(_innerParams[1]))
                    {
                        st.nj = _innerParams[1];
                    }
                    if (_innerParams != null && !string.IsNullOrEmpty(_innerParams[2]))
                    {
                        st.jcmlid = _innerParams[2];
                    }
                    if (_innerParams != null && !string.IsNullOrEmpty(_innerParams[3]))
                    {
                        st.jcbbid = _innerParams[3];
                    }
                    if (_innerParams != null && !string.IsNullOrEmpty(_innerParams[4]))
                    {
                        st.jcid = _innerParams[4];
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("截取章节目录id错误" + ex.Message);
            }
        }
        

        //拆分知识点数据，生成知识点题目关系
        //增加知识点关系表.每道题对应多个知识点
        private void splitKnowledgePoint(QuestionAbstract question, int stid, string stbs, ref string _zsdmc,ref string _zsdid, ref int knowledgepointid)
        {
            try
            {
                // Name and ID keep their value from the previous segment when a field is empty or
                // missing, and an ID is kept only if it parses as an integer.
                string[] _knowledgePoints = question.KnowledgePoint.Split(_markupTemplate.SectionSplit.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string _node in _knowledgePoints)
                {
                    string _replaceNode= _node.TrimStart(_markupTemplate.SectionSplitStart.ToCharArray());
                    _replaceNode = _replaceNode.TrimEnd(_markupTemplate.SectionSplitEnd.ToCharArray());
                    string[] _innerParams = _replaceNode.Split('，');
                    int _id = 0;
                    if (_innerParams != null && !string.IsNullOrEmpty(_innerParams[0]))
                    {
                        _zsdmc = _innerParams[0];
                    }
                    if (_innerParams != null && _innerParams.Length > 1 && !string.IsNullOrEmpty(_innerParams[1]) && int.TryParse(_innerParams[1], out _id))
                    {
                        _zsdid = _innerParams[1];
                    }
                    // Adds one row per segment. The caller passes empty strings, so a first
                    // segment with no name or valid ID yields empty values.
                    createZsd(stid, stbs, _zsdid, _zsdmc, ref knowledgepointid);
                }
            }
            catch(Exception ex)
            {
                Logger.ErrorWriteLog("截取知识点错误" + ex.Message);
            }        
        }

        /// <summary>
        /// Takes the current knowledgepointid and advances it for the next row.
        /// </summary>
        private void createZsd(int stid, string stbs,string zsdid, string zsdmc, ref int knowledgepointid)
        {
            t_zyzx_styzsdb _styzsdb = new t_zyzx_styzsdb();
            _styzsdb.id = knowledgepointid++;
            _styzsdb.stid = stid;
            _styzsdb.stbs = stbs;
            _styzsdb.zsdid = zsdid;
            _styzsdb.zsdmc = zsdmc;
            _t_zyzx_styzsdbs.Add(_styzsdb);
        }

        /// <summary>
        /// Answers containing √ or 对 map to 1, and all others map to 0; for example, × gives 0.
        /// </summary>
        private string splitAnswerHtml(string answerHtml)
        {
            string _daan = string.Empty;
            if (answerHtml.Contains('√') || answerHtml.Contains("对"))
            {
                _daan = "1";
            }
            else
            {
                _daan = "0";
            }
            return _daan;
        }

        /// <summary>
        /// Only questions whose exact type is QuestionSelect or QuestionMultiSelect get option
        /// rows, since GetType is compared; other questions leave optionid unchanged. Each option
        /// takes the next optionid, keeps its ID as xxxh, stores its content as a text-file row and
        /// is marked stbs 1.
        /// </summary>
        private void createOptions(QuestionAbstract question, int stallid, ref int optionid)
        {
            if (question.GetType().Equals(typeof(QuestionSelect)))
            {
                WordImport.DocParse.Entities.QuestionSelect st = (QuestionSelect)question;
                foreach (SelectOption so in st.Options)
                {
                    t_zyzx_xxb xxb = new t_zyzx_xxb();
                    xxb.id = optionid++;
                    xxb.stid = stallid;
                    xxb.xxxh = so.ID;
                    xxb.xxnr = createTWfile(so.Content);
                    xxb.stbs = "1";//普通题型为1
                    _t_zyzx_xxbs.Add(xxb);
                }
            }
            else if (question.GetType().Equals(typeof(QuestionMultiSelect)))
            {
                WordImport.DocParse.Entities.QuestionMultiSelect st = (QuestionMultiSelect)question;
                foreach (SelectOption so in st.Options)
                {
                    t_zyzx_xxb xxb = new t_zyzx_xxb();
                    xxb.id = optionid++;
                    xxb.stid = stallid;
                    xxb.xxxh = so.ID;
                    xxb.xxnr = createTWfile(so.Content);
                    xxb.stbs = "1";//普通题型为1
                    _t_zyzx_xxbs.Add(xxb);
                }
            }
        }
        /// <summary>
        /// 选项内容对应的ID存入t_zyzx_twfile表ID列，t_zyzx_twfile表wjnr列存放内容
        /// </summary>
        private void createComplexOptions(QuestionAbstract question, int stid, ref int optionid)
        {

            // Works like createOptions but for QuestionComplex, marking its rows stbs 2.
            if (question.GetType().Equals(typeof(QuestionComplex)))
            {
                WordImport.DocParse.Entities.QuestionComplex st = (QuestionComplex)question;
                foreach (SelectOption so in st.Options)
                {
                    t_zyzx_xxb xxb = new t_zyzx_xxb();
                    xxb.id = optionid++;
                    xxb.stid = stid;
                    xxb.xxxh = so.ID;
                    xxb.xxnr = createTWfile(so.Content);
                    xxb.stbs = "2";//变式题型为2 
                    _t_zyzx_xxbs.Add(xxb);
                }
            }
        }
        /// <summary>
        /// Null or empty content adds no row and returns an empty string, so an empty field stays
        /// empty instead of pointing at a blank file. Otherwise the content is stored under a new
        /// GUID, which is returned.
        /// </summary>
        private string createTWfile(string content)
        {
            t_zyzx_twfile file = new t_zyzx_twfile();
            file.id = Guid.NewGuid().ToString();
            file.wjnr = content;
            if (string.IsNullOrEmpty(content))
            {
                return string.Empty;
            }
            _t_zyzx_twfiles.Add(file);
            return file.id;
        }

        /// <summary>
        /// Adds one usage-type row for the given question id, then advances stqxid.
        /// </summary>
        private void createQX(int id, ref int stqxid, string qx)
        {
            t_zyzx_tob_stxxb_qx qxItem = new t_zyzx_tob_stxxb_qx();
            qxItem.id = stqxid++;
            qxItem.stid = id;
            qxItem.zysyfwlx = qx;//普通作业类型 
            _t_zyzx_tob_stxxb_qx.Add(qxItem);
        }

        private void deleteAllLocal()
        {
            // Clears all six tables that uploadEntitys fills.
            BaseDAL.Execute("delete from t_zyzx_twfile");
            BaseDAL.Execute("delete from t_zyzx_stxxb");
            BaseDAL.Execute("delete from t_zyzx_stxtxxb");
            BaseDAL.Execute("delete from t_zyzx_xxb");
            BaseDAL.Execute("delete from t_zyzx_styzsdb");
            BaseDAL.Execute("delete from t_zyzx_tob_stxxb_qx");
        }
    }
}

/*
 * Holds a parsed Word exam paper: the DocX document, its images, save locations, subject, stage,
 * and the question and answer regions. The typed region properties and Answer build their object
 * on first read and point its Parent back at this exam, while QuestionRegions is the ordered list
 * that GetQuestions and CreateBusinessData walk. GetQuestions merges each region's QuestionData,
 * and CombineTextAndImage turns document runs into text with img tags looked up in Images.
 * CreateBusinessData has every region build its data, then pairs answers with questions by
 * position, matching sub-questions of complex questions by ID.
 */
using Novacode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NORNELOR.WordImport.DocParse.Models;

namespace NORNELOR.WordImport.DocParse.Entities
{
    /// <summary>
    /// 题卷实体类
    /// </summary>
    public class Examination
    {
        /// <summary>
        /// 填空题题块
        /// </summary>
        private QuestionFillRegion _questionFillRegion;

        /// <summary>
        /// 选择题题块
        /// </summary>
        private QuestionSelectRegion _questionSelectRegion;

        /// <summary>
        /// 多项选择题题块
        /// </summary>
        private QuestionMultiSelectRegion _questionMultiSelectRegion;

        /// <summary>
        /// 解释题题块
        /// </summary>
        private QuestionExplainRegion _questionExplainRegion;

        /// <summary>
        /// 判断题题块
        /// </summary>
        private QuestionJudgeRegion _questionJudgeRegion;

        /// <summary>
        /// 复合题题块
        /// </summary>
        private QuestionComplexRegion _questionComplexRegion;

        /// <summary>
        /// 泛型题题抽象对象
        /// </summary>
        private IList<QuestionAbstractRegion> _questionRegions;

        /// <summary>
        /// 答案块
        /// </summary>
        private Answer _answer;

        /// <summary>
        /// DocX文档类
        /// </summary>
        private DocX _docx;

        /// <summary>
        /// Images 图片
        /// </summary>
        private List<Image> _images;

        /// <summary>
        /// 上传文件的所在文件夹
        /// </summary>
        private string _saveDir;

        /// <summary>
        /// 上传文件的所在文件压缩包
        /// </summary>
        private string _zipSaveDir;
        /// <summary>
        /// 保存试卷的ID
        /// </summary>
        private string _saveID;

        /// <summary>
        /// 学段
        /// </summary>
        private string _xd;

        /// <summary>
        /// 科目
        /// </summary>
        private string _km="";

        /// <summary>
        /// 填空题块
        /// </summary>
        public QuestionFillRegion QuestionFillRegion
        {
            get {
                // Lazy creation: the first read builds the region and links it to this exam; a
                // region assigned through the setter keeps whatever Parent it already had. The
                // other typed region getters follow the same pattern.
                if (_questionFillRegion == null)
                {
                    _questionFillRegion = new QuestionFillRegion();
                    _questionFillRegion.Parent = this;
                }
                return _questionFillRegion;
            }
            set { _questionFillRegion = value; }
        }

        /// <summary>
        /// 选择题题块
        /// </summary>
        public QuestionSelectRegion QuestionSelectRegion
        {
            get { 
                if (_questionSelectRegion == null)
                {
                    _questionSelectRegion = new QuestionSelectRegion();
                    _questionSelectRegion.Parent = this;
                }
                return _questionSelectRegion;
            }
            set { _questionSelectRegion = value; }
        }

        /// <summary>
        /// 多项选择题题块
        /// </summary>
        public QuestionMultiSelectRegion QuestionMultiSelectRegion
        {
            get { 
                if (_questionMultiSelectRegion == null)
                {
                    _questionMultiSelectRegion = new QuestionMultiSelectRegion();
                    _questionMultiSelectRegion.Parent = this;
                }
                return _questionMultiSelectRegion;
            }
            set { _questionMultiSelectRegion = value; }
        }

        /// <summary>
        /// 解释题题块
        /// </summary>
        public QuestionExplainRegion QuestionExplainRegion
        {
            get { 
                if(_questionExplainRegion == null){
                    _questionExplainRegion = new QuestionExplainRegion();
                    _questionExplainRegion.Parent = this;
                }
                return _questionExplainRegion;
            }
            set { _questionExplainRegion = value; }
        }

        /// <summary>
        /// 判断题题块
        /// </summary>
        public QuestionJudgeRegion QuestionJudgeRegion
        {
            get {
                if (_questionJudgeRegion == null)
                {
                    _questionJudgeRegion = new QuestionJudgeRegion();
                    _questionJudgeRegion.Parent = this;
                }
                return _questionJudgeRegion;
            }
            set { _questionJudgeRegion = value; }
        }

        /// <summary>
        /// 复合题题块
        /// </summary>
        public QuestionComplexRegion QuestionComplexRegion
        {
            get {
                if (_questionComplexRegion == null)
                {
                    _questionComplexRegion = new QuestionComplexRegion();
                    _questionComplexRegion.Parent = this;
                }
                return _questionComplexRegion;
            }
            set { _questionComplexRegion = value; }
        }

        /// <summary>
        /// 试题题块
        /// </summary>
        public IList<QuestionAbstractRegion> QuestionRegions
        {
            get {
                if (_questionRegions == null)
                {
                    // Created empty and with no Parent link; the typed region getters here do not
                    // add to this list, so only regions placed in it take part in GetQuestions and
                    // CreateBusinessData.
                    _questionRegions = new List<QuestionAbstractRegion>();
                }
                return _questionRegions;
            }
            set { _questionRegions = value; }
        }

        /// <summary>
        /// 答案块
        /// </summary>
        public Answer Answer
        {
            get {
                // CreateBusinessData reads Answer.AnswerRegions, so calling it always creates an
                // Answer if none was set.
                if (_answer == null)
                {
                    _answer = new Answer();
                    _answer.Parent = this;
                }
                return _answer;
            }
            set { _answer = value; }
        }

        /// <summary>
        /// word文档类
        /// </summary>
        public DocX DocX
        {
            get { return _docx; }
            set { _docx = value; }
        }

        /// <summary>
        /// 存储的图片
        /// </summary>
        public List<Image> Images
        {
            // Has no lazy default; getImageHTML loops over it, so it must be set before
            // CombineTextAndImage reaches an image while collecting.
            get { return _images; }
            set { _images = value; }
        }

        /// <summary>
        /// 文件保存文件夹
        /// </summary>
        public string SaveDirectory
        {
            get { return _saveDir; }
            set { _saveDir = value; }
        }

        /// <summary>
        /// 文件保存文件压缩包
        /// </summary>
        public string ZipSaveDirectory
        {
            get { return _zipSaveDir; }
            set { _zipSaveDir = value; }
        }

        /// <summary>
        /// 保存试卷的ID
        /// </summary>
        public string SaveID
        {
            get { return _saveID; }
            set { _saveID = value; }
        }

        /// <summary>
        /// 题卷中的科目
        /// </summary>
        public string KM
        {
            // KM starts as an empty string, while XD starts null.
            get { return _km; }
            set { _km = value; }
        }

        /// <summary>
        /// 题卷中的学段
        /// </summary>
        public string XD
        {
            get { return _xd; }
            set { _xd = value; }
        }

        /// <summary>
        /// 获得试题
        /// </summary>
        /// <returns></returns>
        public QuestionData GetQuestions()
        {
            // Regions are merged in list order and regions returning null are skipped; with no
            // regions the result is an empty QuestionData.
            QuestionData questionData = new QuestionData();
            QuestionData datatableQuestion;
            foreach(QuestionAbstractRegion questionAbstractRegion in QuestionRegions)
            {
                datatableQuestion = questionAbstractRegion.GetQuestions();
                if (datatableQuestion != null)
                    questionData.Merge(datatableQuestion);
            }

            return questionData;
        }
        /// <summary>
        /// 合并文本格式和图片
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="result"></param>
        /// <param name="isStart"></param>
        public void CombineTextAndImage(XElement xml, ref string result, ref bool isStart)
        {
            // WordprocessingML (w), VML (v), relationships (r) and DrawingML (a) namespaces; the
            // lookups below need them because an XName includes its namespace.
            string nameSpaceW = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            string nameSpaceV = "urn:schemas-microsoft-com:vml";
            string nameSpaceR = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            string nameSpaceA = "http://schemas.openxmlformats.org/drawingml/2006/main";

            // Each descendant is tested for a direct w:t child, so in practice a run is checked
            // once for its text and, failing that, for a picture.
            foreach (XElement one in xml.Descendants())
            {
                XName name = XName.Get("t", nameSpaceW);
                XElement element = one.Element(name);
                if (element != null)
                {
                    // Any text containing "}" switches collecting on and is itself dropped, text
                    // before the brace included; isStart is passed by ref, so the switch carries
                    // over to later calls.
                    if (!string.IsNullOrEmpty(element.Value) && element.Value.Contains("}"))
                    {
                        isStart = true;
                        continue;
                    }
                    if (isStart)
                    {
                        // While collecting, runs whose w:color val is FF0000 are left out; a run
                        // without rPr or color is always kept.
                        XElement rPr = one.Element(XName.Get("rPr", nameSpaceW));
                        if (rPr != null)
                        {
                            XElement color = rPr.Element(XName.Get("color", nameSpaceW));
                            if (color != null && color.Attribute(XName.Get("val", nameSpaceW)).Value == "FF0000")
                            {
                                continue;
                            }
                        }

                        // For example the runs "1.}", "abc", an FF0000 run and then a picture give
                        // "abc" followed by that picture's img tag.
                        result += element.Value;
                        // A text run skips the image checks, since it has been handled.
                        continue;
                    }
                }
                // Older VML pictures carry their relationship ID in v:imagedata r:id; DrawingML
                // pictures are tried only when no imagedata child exists, through a:blip r:embed.
                XName imageV = XName.Get("imagedata", nameSpaceV);
                element = one.Element(imageV);
                if (element != null)
                {
                    XAttribute id = element.Attribute(XName.Get("id", nameSpaceR));
                    if (id != null)
                    {
                        // Pictures before the marker are ignored just like text.
                        if (isStart)
                        {
                            result += getImageHTML(id.Value);
                        }
                    }
                }
                else
                {
                    XName imageA = XName.Get("blip", nameSpaceA);
                    element = one.Element(imageA);
                    if (element != null)
                    {
                        XAttribute id = element.Attribute(XName.Get("embed", nameSpaceR));
                        if (id != null)
                        {
                            if (isStart)
                            {
                                result += getImageHTML(id.Value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据ID获得图片标签 <img src="//**.jpg" />
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string getImageHTML(string id)
        {
            // Linear search by relationship ID, first match wins; an ID with no matching image
            // adds nothing to the result.
            foreach (Image image in Images)
            {
                if (id.Equals(image.Id))
                {
                    // The src points into a relative img folder and uses FilenameByReplace, not
                    // the image's ID.
                    return string.Format("<img src=\"img/{0}\" />", image.FilenameByReplace);
                }
            }
            return "";
        }

        /// <summary>
        /// 创建上传数据实体类
        /// </summary>

        internal void CreateBusinessData()
        {
            // Every question and answer region builds its data first, because the pairing below
            // reads the Questions and AnswerOptions that this produces.
            foreach (QuestionAbstractRegion questionAbstractRegion in QuestionRegions)
            {
                questionAbstractRegion.CreateBusinessData();
            }
            foreach (AnswerAbstractRegion answerAbstractRegion in Answer.AnswerRegions)
            {
                answerAbstractRegion.CreateBusinessData();
            }

            // Pairing only runs when there are question regions and the number of answer regions
            // is the same; otherwise no question gets an answer here.
            int questionRegionsCount = QuestionRegions.Count;
            if (!questionRegionsCount.Equals(0))
            {
                if (questionRegionsCount.Equals(Answer.AnswerRegions.Count))
                {
                    // Region i is paired with answer region i, so both lists must be in the same
                    // order.
                    for (int i = 0; i < questionRegionsCount; i++)
                    {
                        IList<QuestionAbstract> abstracts = QuestionRegions[i].Questions;
                        for (int j = 0; j < abstracts.Count; j++)
                        {
                            QuestionAbstract abstr = abstracts[j];
                            // An exact type test: a subclass of QuestionComplex takes the
                            // positional branch.
                            if (abstr.GetType().Equals(typeof(QuestionComplex)))
                            {
                                // Sub-questions search every answer region of exact type
                                // AnswerComplexRegion, not only the one at index i.
                                foreach (AnswerAbstractRegion ans in Answer.AnswerRegions)
                                {
                                    if (ans.GetType().Equals(typeof(AnswerComplexRegion)))
                                    {
                                        foreach (AnswerOption option in ans.AnswerOptions)
                                        {
                                            // A sub-question whose ParentID matches a top-level
                                            // option's QuestionID takes the child option with its
                                            // own ID and the same ParentID: with ID "2" and
                                            // ParentID "7", option "7"'s child "2" under parent
                                            // "7" becomes its answer, and the last match wins.
                                            if (abstr.QuestionType != Config.Math.SearchKeyMath.getQuestionType(typeof(QuestionComplexRegion)) &&
                                                abstr.ParentID == option.QuestionID && option.ChildOptions != null)
                                            {
                                                foreach (AnswerOption childOption in option.ChildOptions)
                                                {
                                                    if (childOption.QuestionID == abstr.ID &&
                                                        childOption.ParentID == abstr.ParentID)
                                                    {
                                                        abstr.Answer = childOption;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Other questions take the answer at the same region index i and
                                // question index j; a question past the region's last answer keeps
                                // none, which the checker reports.
                                if (j < Answer.AnswerRegions[i].AnswerOptions.Count)
                                    abstr.Answer = Answer.AnswerRegions[i].AnswerOptions[j];
                            }
                        }
                    }
                }
            }

        }
    }
}

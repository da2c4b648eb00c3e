/*
 * Recognizes questions in the active Word document and shows, checks and uploads the result. Start
 * saves the document, copies it to a unique temporary folder and loads the copy with DocX. It
 * formats the copy, parses it and, if a question region is found, snaps images, runs the
 * ResultChecker and fills the tree. Examination and _checker are shared by Start, the result-label
 * click and Upload. Upload runs off the UI thread and does all window work through _owner.Invoke.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocxParse.common;
using IAddin;
using Microsoft.Office.Interop.Word;
using Novacode;
using NORNELOR.Utils;
using NORNELOR.Utils.Common;
using NORNELOR.WordImport.Config;
using NORNELOR.WordImport.DocParse;
using NORNELOR.WordImport.DocParse.Entities;
using NORNELOR.WordImport.DocParse.Rules;
using NORNELOR.WordImport.Upload;

namespace DocxParse.control
{
    /// <summary>
    /// 识别当前文档中的试题，在试题树和检查结果中显示，并上传识别结果
    /// </summary>
    public class ParserControl
    {
        private readonly Control _owner;
        private readonly TreeView _tvQuestions;
        private readonly Label _lbCheckType;
        private readonly Label _lbCheckResult;
        /// <summary>
        /// Stays null until a parse finds an examination, and the detail click does nothing while
        /// it is null.
        /// </summary>
        private ResultChecker _checker;

        public ParserControl(Control owner, TreeView tvQuestions, Label lbCheckType, Label lbCheckResult)
        {
            _owner = owner;
            _tvQuestions = tvQuestions;
            _lbCheckType = lbCheckType;
            _lbCheckResult = lbCheckResult;
            _lbCheckResult.Click += lbCheckResult_Click;
        }

        /// <summary>
        /// 识别结果，未识别或未找到试题区域、答案区域时为null
        /// </summary>
        public Examination Examination { get; private set; }

        /// <summary>
        /// 保存当前文档，将其副本识别为试题，填充试题树和检查结果，完成后执行onDone
        /// </summary>
        public void Start(Action onDone)
        {
            // Everything is reset first, so a failed or empty parse leaves Examination null and
            // Upload refuses to run.
            Examination = null;
            _checker = null;
            _tvQuestions.Nodes.Clear();
            try
            {
                Document document = OfficeCache.WordApplication.ActiveDocument;
                document.Save();
                // A GUID-named folder per parse keeps copies apart, since File.Copy throws when
                // the target already exists.
                string folder = Path.Combine(AppPath.TempRootPath, "parse", Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                string path = Path.Combine(folder, document.Name);
                // The parser reads a copy taken right after saving, so the open document itself is
                // never loaded by DocX.
                File.Copy(document.FullName, path);

                SearchKey searchKey = ComponentCache.Instance.SearchKey;
                DocX docx = DocX.Load(path);
                // The loaded copy is normalized with the current title mode and the standard rule
                // before parsing.
                DocParser.FormattingDocx(docx, searchKey.TitleTypeConfig.CurrentTitleMode, new FormatRule_Standard());
                ExaminationParser parser = new ExaminationParser(docx, new KeysFinder(searchKey));
                parser.Start();
                if (parser.Examination == null)
                {
                    showCheck(Color.Red, string.Format("未找到试题区域标签“{0}”", searchKey.Markup.QuestionRegion));
                }
                else
                {
                    Examination = parser.Examination;
                    // The save and zip folders live inside the same parse folder, and each parse
                    // gets a new SaveID.
                    Examination.SaveDirectory = Path.Combine(folder, "save");
                    Examination.ZipSaveDirectory = Path.Combine(folder, "zip");
                    Examination.SaveID = Guid.NewGuid().ToString("N");
                    new ImageSnaper(docx) { SaveToFolderPath = Examination.SaveDirectory }.Start();
                    _checker = new ResultChecker(Examination);
                    _checker.Start();
                    fillTree(Examination.GetQuestions().Tables[0]);
                    // Red if there is any error, else yellow if there is any warning, else lime.
                    // For example, 0 errors and 2 warnings give yellow with "检查有警告".
                    bool error = _checker.Error.Content.Count > 0;
                    bool warning = _checker.Warning.Content.Count > 0;
                    showCheck(error ? Color.Red : warning ? Color.Yellow : Color.Lime,
                        error ? "检查未通过（点击查看详情）" : warning ? "检查有警告（点击查看详情）" : "检查通过（点击查看详情）");
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("识别试题出错：" + ex);
                showCheck(Color.Red, "识别失败：" + ex.Message);
            }
            // onDone runs after success, after a missing region and after an exception alike.
            if (onDone != null)
            {
                onDone();
            }
        }

        /// <summary>
        /// 试题节点按题型分组，小题在其所属试题下；Tag为题号和题干，双击时在文档中查找
        /// </summary>
        private void fillTree(DataTable questions)
        {
            // Rows are read in table order. A new type node is started whenever QuestionType
            // differs from the previous group. So the types 单选, 单选, 填空, 单选 produce three group
            // nodes, with 单选 appearing twice.
            _tvQuestions.BeginUpdate();
            TreeNode typeNode = null;
            TreeNode questionNode = null;
            foreach (DataRow row in questions.Rows)
            {
                // A row becomes a sub-question only when its ParentID equals the Name of the most
                // recent top-level question. A row whose parent is any earlier question is placed
                // at top level.
                if (!string.IsNullOrEmpty(row["ParentID"].ToString()) && questionNode != null && questionNode.Name == row["ParentID"].ToString())
                {
                    questionNode.Nodes.Add(createQuestionNode(row));
                    continue;
                }
                if (typeNode == null || typeNode.Text != row["QuestionType"].ToString())
                {
                    // Image index 1 marks type nodes, and index 0 marks question nodes.
                    typeNode = new TreeNode(row["QuestionType"].ToString(), 1, 1);
                    _tvQuestions.Nodes.Add(typeNode);
                }
                questionNode = createQuestionNode(row);
                typeNode.Nodes.Add(questionNode);
            }
            _tvQuestions.ExpandAll();
            _tvQuestions.EndUpdate();
        }

        private static TreeNode createQuestionNode(DataRow row)
        {
            string text = row["TreeTitle"].ToString();
            TreeNode node = new TreeNode(text, 0, 0);
            // Name holds the row's Tag column, which later rows match through ParentID.
            node.Name = row["Tag"].ToString();
            // Tag keeps at most the first 255 characters, so a 300-character title is cut to 255.
            node.Tag = text.Length > 255 ? text.Substring(0, 255) : text;
            return node;
        }

        private void showCheck(Color color, string text)
        {
            _lbCheckType.BackColor = color;
            _lbCheckResult.Text = text;
        }

        private void lbCheckResult_Click(object sender, EventArgs e)
        {
            if (_checker == null)
            {
                return;
            }
            // Errors come first, then warnings, then descriptions, one entry per line.
            string detail = string.Join(Environment.NewLine, _checker.Error.Content.Concat(_checker.Warning.Content).Concat(_checker.Discribe.Content));
            WDMessageBox.ShowInformation(detail);
        }

        /// <summary>
        /// 上传识别结果（在后台线程调用），进度在进度窗口中显示，结果提示给用户
        /// </summary>
        public void Upload()
        {
            // Called on a background thread, so each message box and the progress window go
            // through _owner.Invoke.
            try
            {
                if (Examination == null)
                {
                    _owner.Invoke(new Action(() => WDMessageBox.ShowError("请先识别试题，再上传！")));
                    return;
                }
                NORNELOR.Utils.form.ProgressView progress = null;
                IntPtr handle = IntPtr.Zero;
                // Invoke blocks until the delegate has run, so handle is set before it is passed
                // to SetProgress.
                _owner.Invoke(new Action(() =>
                {
                    progress = new NORNELOR.Utils.form.ProgressView();
                    progress.Show();
                    handle = progress.Handle;
                }));
                UploadManager manager = new UploadManager();
                manager.SetProgress(handle);
                // The upload itself runs on the calling background thread, and the UI stays
                // responsive.
                bool success = manager.Upload(Examination);
                _owner.Invoke(new Action(() =>
                {
                    progress.Close();
                    if (success)
                        WDMessageBox.ShowInformation("试题上传成功！");
                    else
                        WDMessageBox.ShowError(manager.Error);
                }));
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and no message box is shown for them.
                Logger.ErrorWriteLog("上传试题出错：" + ex);
            }
        }
    }
}

/*
 * Builds the exam-question task pane of a Word add-in: it generates sample questions of a chosen
 * type into the active document, inserts markup labels at the cursor, and starts parsing and
 * uploading through ParserControl. A generate click validates the text boxes on the UI thread,
 * picks a question creator, copies the attribute checkboxes into that creator's template, then
 * writes each returned WordText at the Word selection from a pool thread. Progress reaches a
 * separate ProgressView through window messages sent to its handle. The _creating flag is shared
 * by all these handlers and keeps most buttons idle while a run is in progress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORNELOR.Utils.Common;
using Newtonsoft.Json;
using NORNELOR.WordImport.DocCreater;
using NORNELOR.WordImport.DocParse.Entities;
using NORNELOR.WordImport.Config;
using Microsoft.Office.Interop.Word;
using DocxParse.common;
using DocxParse.control;
using NORNELOR.Utils;
using NORNELOR.Utils.form;
using DocxParse.frm;
using IAddin;

namespace DocxParse.controls
{
    /// <summary>
    /// Pane control whose layout rows are resized at run time by row index, so the RowStyles
    /// indices used in the handlers must match the rows built in InitializeComponent.
    /// </summary>
    public class CreateExamination : IAddin.CustomPaneUserControl
    {
        /// <summary>
        /// Creator for the current generate click, replaced by whichever type branch matches the
        /// selected combo value, and then read from the worker thread.
        /// </summary>
        QuestionAbstractCreater _creater;
        /// <summary>
        /// Inserts markup labels and regions at the Word cursor; its Error text is shown whenever
        /// an Insert call returns false.
        /// </summary>
        MarkupManager _markup;
        //保存每类试题允许构造的最少题数
        static int PerQuestionTypeTotalMin = 0;
        //保存每类试题允许构造的最大题数
        static int PerQuestionTypeTotalMax = 50;
        //保存每题单选题允许构造的最少选项数量
        static int PerQuestionSelectOptionsMin = 2;
        //保存每题单选题允许构造的最大选项数
        static int PerQuestionSelectOptionsMax = 6;
        //保存每题多选题允许构造的最少选项数量
        static int PerQuestionMultiSelectOptionsMin = 2;
        //保存每题多选题允许构造的最大选项数
        static int PerQuestionMultiSelectOptionsMax = 8;
        //保存每题解答题允许构造的最小小题数量
        static int PerQuestionExplainOptionsMin = 0;
        //保存每题解答题允许构造的最大小题数
        static int PerQuestionExplainOptionsMax = 5;

        /// <summary>
        /// Runs parsing and upload, filling tvQuestions and the two check labels that are handed to
        /// it in the constructor.
        /// </summary>
        ParserControl _control;
        /// <summary>
        /// Set and cleared only on the UI thread: set by the generate click and cleared by the
        /// final BeginInvoke callback of the worker.
        /// </summary>
        bool _creating = false;
        /// <summary>
        /// Progress window of the running generation; stays null until the worker first asks the UI
        /// thread to create it.
        /// </summary>
        private NORNELOR.Utils.form.ProgressView _frmProgress;
        /// <summary>
        /// 试卷科目ID
        /// </summary>
        string _subjectId;
        /// <summary>
        /// 进度窗口句柄
        /// </summary>
        IntPtr? _progressHandle = null;

        /// <summary>
        /// Supplies the label titles that the insert-knowledge-point and insert-section-directory
        /// handlers look for in the cursor paragraph.
        /// </summary>
        private MarkupTemplate _markupTemplate;
        /// <summary>
        /// 绑定试题类型
        /// </summary>
        private void bindQuestionType()
        {
            // DisplayMember and ValueMember are set before DataSource so the items bind with them;
            // SelectedValue then yields each item's Type, which the handlers compare against
            // typeof(QuestionFill) and the others.
            cbQuestionType.DisplayMember = "Discribe";
            cbQuestionType.ValueMember = "Type";
            cbQuestionType.DataSource = ComponentCache.Instance.SearchKey.GetQuestionTypes();
        }

        /// <summary>
        /// InitializeComponent must run first, because the ParserControl and the combo binding
        /// below use controls it creates.
        /// </summary>
        public CreateExamination()
        {
            InitializeComponent();
            _markupTemplate = ComponentCache.Instance.SearchKey.Markup;
            _markup = new MarkupManager(OfficeCache.WordApplication) { MarkupTemplate = _markupTemplate };
            _control = new ParserControl(this, tvQuestions, lbCheckType, lbCheckResult);
            bindQuestionType();
        }

        private void btnCreateQuestion_Click(object sender, EventArgs e)
        {
            // A click during a run is dropped silently, so settings cannot change under a running
            // worker.
            if (_creating) return;
            var selectedType = cbQuestionType.SelectedValue;
            #region 参数验证
            int total;
            if (!int.TryParse(tbQuestionCount.Text, out total))
            {
                WDMessageBox.ShowError("试题数量应为数字！");
                tbQuestionCount.Focus();
                return;
            }
            // Accepts 1 through 50 only: 0 fails the <= 0 test, 50 passes, and 51 fails the > 50
            // test.
            if (total > PerQuestionTypeTotalMax || total <= PerQuestionTypeTotalMin)
            {
                WDMessageBox.ShowError(string.Format("每次生成试题的数量应在{0}到{1}题以内！", PerQuestionTypeTotalMin, PerQuestionTypeTotalMax));
                tbQuestionCount.Focus();
                return;
            }
            int currentid;
            if (!int.TryParse(tbStartQuestionID.Text, out currentid))
            {
                WDMessageBox.ShowError("开始题号应为数字！");
                tbStartQuestionID.Focus();
                return;
            }
            //填空题
            if (selectedType.Equals(typeof(QuestionFill)))
            {
                _creater = new QuestionFillCreater(ComponentCache.Instance.SearchKey);
            }
            //单选题
            int optionCount;
            if (selectedType.Equals(typeof(QuestionSelect)))
            {
                if (!int.TryParse(tbQuestionOptionCount.Text, out optionCount))
                {
                    WDMessageBox.ShowError("选项个数应为数字！");
                    tbQuestionOptionCount.Focus();
                    return;
                }
                // Single choice accepts 2 to 6 options inclusive; 7 or 1 stops with an error and
                // focuses the box.
                if (optionCount > PerQuestionSelectOptionsMax || optionCount < PerQuestionSelectOptionsMin)
                {
                    WDMessageBox.ShowError(string.Format("选择题的选项数量应在{0}到{1}个以内！", PerQuestionSelectOptionsMin, PerQuestionSelectOptionsMax));
                    tbQuestionOptionCount.Focus();
                    return;
                }
                // The option label style comes from the current select-option configuration, while
                // the count comes from the shared option box.
                _creater = new QuestionSelectCreater(ComponentCache.Instance.SearchKey, ComponentCache.Instance.SearchKey.SelectOptionConfig.Current.Type, optionCount);
            }
            //简答题
            if (selectedType.Equals(typeof(QuestionExplain)))
            {
                //解答题个数
                if (!int.TryParse(tbQuestionOptionCount.Text, out optionCount))
                {
                    WDMessageBox.ShowError("子问题个数应为数字！");
                    tbQuestionOptionCount.Focus();
                    return;
                }
                // Sub-questions are numbered with OptionType.Num1; only a numeric check is applied
                // to this count.
                _creater = new QuestionExplainCreater(ComponentCache.Instance.SearchKey, OptionType.Num1, optionCount);
            }
            //多选题
            if (selectedType.Equals(typeof(QuestionMultiSelect)))
            {
                if (!int.TryParse(tbQuestionOptionCount.Text, out optionCount))
                {
                    WDMessageBox.ShowError("选项个数应为数字！");
                    tbQuestionOptionCount.Focus();
                    return;
                }
                // Multiple choice accepts 2 to 8 options inclusive.
                if (optionCount > PerQuestionMultiSelectOptionsMax || optionCount < PerQuestionMultiSelectOptionsMin)
                {
                    WDMessageBox.ShowError(string.Format("多选题的选项数量应在{0}到{1}个以内！", PerQuestionMultiSelectOptionsMin, PerQuestionMultiSelectOptionsMax));
                    tbQuestionOptionCount.Focus();
                    return;
                }
                _creater = new QuestionMutilSelectCreater(ComponentCache.Instance.SearchKey, ComponentCache.Instance.SearchKey.SelectOptionConfig.Current.Type, optionCount);
            }
            //判断题
            if (selectedType.Equals(typeof(QuestionJudge)))
            {
                _creater = new QuestionJudgeCreater(ComponentCache.Instance.SearchKey);
            }
            //综合题
            if (selectedType.Equals(typeof(QuestionComplex)))
            {
                // Each of the five per-type counts of a complex question has its own box in rows 3
                // to 7 and must parse as an integer.
                int singlechoice;
                if (!int.TryParse(tbSelectCount.Text, out singlechoice))
                {
                    WDMessageBox.ShowError("综合题中单选题个数应为数字！");
                    tbSelectCount.Focus();
                    return;
                }
                int multichoice;
                if (!int.TryParse(tbMultiSelectCount.Text, out multichoice))
                {
                    WDMessageBox.ShowError("综合题中多选题个数应为数字！");
                    tbMultiSelectCount.Focus();
                    return;
                }
                int checkning;
                if (!int.TryParse(tbJudgeCount.Text, out checkning))
                {
                    WDMessageBox.ShowError("综合题中判断题个数应为数字！");
                    tbJudgeCount.Focus();
                    return;
                }
                int blank;
                if (!int.TryParse(tbFillCount.Text, out blank))
                {
                    WDMessageBox.ShowError("综合题中填空题个数应为数字！");
                    tbFillCount.Focus();
                    return;
                }
                int shortanwer;
                if (!int.TryParse(tbExplainCount.Text, out shortanwer))
                {
                    WDMessageBox.ShowError("综合题中解答题个数应为数字！");
                    tbExplainCount.Focus();
                    return;
                }
                // The argument order is single, multiple, fill, judge, explain, which is not the
                // order the boxes are read above.
                _creater = new QuestionComplexCreater(ComponentCache.Instance.SearchKey, singlechoice, multichoice, blank, checkning, shortanwer);
            }
            #endregion
            // The checkbox states are copied into the template here on the UI thread, before the
            // worker calls GetMultiple.
            this._creater.QuestionTemplate.HasAnswer = this.cbAnswer.Checked;
            this._creater.QuestionTemplate.HasAnswerDescribe = this.cbAnswerDiscribe.Checked;
            this._creater.QuestionTemplate.HasDifficulty = this.cbDifficulty.Checked;
            this._creater.QuestionTemplate.HasImportant = this.cbImportant.Checked;
            this._creater.QuestionTemplate.HasKnowLedgePoint = this.cbKnowLedgePoint.Checked;
            this._creater.QuestionTemplate.HasSectionDirectory = this.cbSectionDirectory.Checked;
            // The work runs on a pool thread through the delegate's BeginInvoke. Anything that
            // touches pane controls or creates the progress form is run on the UI thread with
            // this.Invoke or this.BeginInvoke. _creating is set before the work is queued and stays
            // true until the final callback, so every guarded button, a second click on this one
            // included, is ignored for the whole run. A failure is shown to the user.
            _creating = true;
            new Action(() =>
            {
                try
                {
                    // The active document is read when the worker starts, so the questions go to
                    // whatever document is active at that moment.
                    var doc = OfficeCache.WordApplication.ActiveDocument;
                    Range bodyrange = doc.Range();
                    // The whole list is built before anything is written, with numbering starting
                    // at the value in the start-number box.
                    var list = this._creater.GetMultiple(currentid, total);
                    // A blank body, after trimming, gets a question region first so the generated
                    // questions land inside one.
                    if (string.IsNullOrEmpty(bodyrange.Text.Trim()))
                    {
                        this._markup.InsertQuestionRegion();
                    }
               
                    // The progress form is created here on the UI thread, and the worker waits for it,
                    // so its handle is set before the first progress message. The type label is inserted here too because it reads
                    // cbQuestionType.Text, which belongs to the UI thread.
                    this.Invoke(new Action(() =>
                    {
                        _frmProgress = new NORNELOR.Utils.form.ProgressView();
                        this._frmProgress.Show();
                        _progressHandle = this._frmProgress.Handle;
                        //先插入一个题型标签
                        this._markup.InsertQuestionType(this.cbQuestionType.Text);
                        // Moves the start number past this batch: start 1 with 5 questions leaves
                        // 6 in the box for the next click.
                        if (list.Count > 0)
                        {
                            tbStartQuestionID.Text = (currentid + total).ToString();
                        }
                    }));
                    // Each item goes in at the current selection, and AddContent leaves the cursor
                    // after it, so the items follow one another in list order.
                    for (int i = 0; i < list.Count; i++)
                    {
                        AddContent(list[i]);
                        // The percent uses integer division and is sent after each item: with 4
                        // items it sends 0, 25, 50, 75, so 100 is never sent.
                        setProgressMsg(_progressHandle.Value, i * 100 / list.Count, "试题生成中...");
                    }
                }
                catch (Exception ex)
                {
                    // BeginInvoke lets the worker reach its finally block without waiting for the
                    // message box to close.
                    this.BeginInvoke(new Action(() => WDMessageBox.ShowError(ex.Message)));
                }
                finally
                {
                    // Runs after every item has been written, or after a failure, and closes the
                    // progress form and releases the guard together.
                    this.BeginInvoke(new Action(() =>
                    {
                        // The null check covers a failure before the progress form was created in
                        // the Invoke step.
                        if (this._frmProgress != null) this._frmProgress.Close();
                        _creating = false;
                    }));
                }
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// Sends WM_PROGRESS to the progress window: the percent goes in the message parameter and
        /// the text in the COPYDATASTRUCT lpData field.
        /// </summary>
        void setProgressMsg(IntPtr frmHandle, int percent, string discribe)
        {
            TrafficMsg.COPYDATASTRUCT cds = new TrafficMsg.COPYDATASTRUCT();
            cds.cbData = 0;//因为本例中没有用到strData数据块儿，所以设置为0
            cds.lpData = discribe;
            // frmHandle must be a live window handle; the loop passes the handle stored once the
            // form was shown.
            TrafficMsg.SendMessage(frmHandle, TrafficMsg.WM_PROGRESS, percent, ref cds);
        }

        /// <summary>
        /// 向word文档中插入内容
        /// </summary>
        /// <param name="wordText">要插入的文本</param>
        public void AddContent(WordText wordText)
        {
            try
            {
                Selection sel = OfficeCache.WordApplication.Selection;
                Microsoft.Office.Interop.Word.Range range = sel.Range;
                // A WordText marked IsWarp writes a paragraph break instead of its text.
                // InsertBefore widens the range to take in the new text, so the color and bold
                // below apply to it.
                range.InsertBefore(wordText.IsWarp ? "\r\n" : wordText.Text);
                range.Font.Color = wordText.Color;
                range.Font.Bold = wordText.Bold;
                // Collapsing to the end and selecting puts the cursor right after the inserted
                // text, where the next AddContent call writes.
                object direction = WdCollapseDirection.wdCollapseEnd;
                range.Collapse(ref direction);
                range.Select();
            }
            catch (Exception)
            {
                // The exception is passed up to the caller; in a generation run the worker's catch
                // shows its message.
                throw;
            }
        }

        private void btnInsertQuestionTypeMarkup_Click(object sender, EventArgs e)
        {
            if (_creating) return;
            string text = this.cbQuestionType.Text;
            // Inserts a type label with the text shown in the combo, the same text the generator
            // uses for its own type label.
            var re = _markup.InsertQuestionType(text);
            if (!re)
                WDMessageBox.ShowError(_markup.Error);
        }

        private void btnInsertQuestionTitle_Click(object sender, EventArgs e)
        {
            if (_creating) return;
            // The title form is taken from the title mode currently chosen in the configuration.
            var re = _markup.InsertTitle(ComponentCache.Instance.SearchKey.TitleTypeConfig.CurrentTitleMode);
            if (!re)
                WDMessageBox.ShowError(_markup.Error);
        }

        private void btnInsertQuestionAnswer_Click(object sender, EventArgs e)
        {
            if (_creating) return;
            var re = _markup.InsertAnswer();
            if (!re)
                WDMessageBox.ShowError(_markup.Error);
        }

        private void btnInsertAnswerDiscribe_Click(object sender, EventArgs e)
        {
            if (_creating) return;
            var re = _markup.InsertAnswerDiscribe();
            if (!re)
                WDMessageBox.ShowError(_markup.Error);
        }

        private void btnInsertDifficulty_Click(object sender, EventArgs e)
        {
            if (_creating) return;
            var re = _markup.InsertDifficulty("");
            if (!re)
                WDMessageBox.ShowError(_markup.Error);
        }

        private void btnSectionDirectory_Click(object sender, EventArgs e)
        {
            if (_creating) return;
            var re = _markup.InsertSectionDirectory();
            if (!re)
                WDMessageBox.ShowError(_markup.Error);
        }

        private void btnKnowLedgePoint_Click(object sender, EventArgs e)
        {
            if (_creating) return;
            var re = _markup.InsertKnowLedgePoint();
            if (!re)
                WDMessageBox.ShowError(_markup.Error);
        }

        private void btnInsertImportant_Click(object sender, EventArgs e)
        {
            if (_creating) return;
            var re = _markup.InsertImportant("");
            if (!re)
                WDMessageBox.ShowError(_markup.Error);
        }

        private void btnInsertSectionDirectory_Click(object sender, EventArgs e)
        {
            // Only the first paragraph of the selection is searched for the section directory
            // title.
            var paragraphs = OfficeCache.WordApplication.Selection.Paragraphs;
            Range rang = null;
            int sectionDirectoryStart = -1;
            try
            {
                // With no paragraphs nothing happens and no message is shown.
                if (paragraphs != null && paragraphs.Count > 0)
                {
                    rang = paragraphs[1].Range;
                    sectionDirectoryStart = rang.Text.IndexOf(_markupTemplate.SectionDirectoryTitle);
                    if (sectionDirectoryStart != -1)
                    {
                        // The guard is checked only after the title is found, so the not-found
                        // message still appears during a run.
                        if (_creating) return;
                        if (_fmSectionDirectory == null)
                        {
                            _fmSectionDirectory = new  FmSectionDirectory();
                            // Points one character past the end of the title: a paragraph starting
                            // at 100 with the title at index 0 and 4 characters long gives 105.
                            _fmSectionDirectory.SectionDirecotryRangeStart = rang.Start + _markupTemplate.SectionDirectoryTitle.Length + sectionDirectoryStart + 1;
                            _fmSectionDirectory.StartPosition = FormStartPosition.CenterScreen;
                            _fmSectionDirectory.FormClosed += _fmSectionDirectory_FormClosed;
                            // ShowDialog is modal; the FormClosed handler clears the field, so the
                            // next click creates a fresh dialog.
                            _fmSectionDirectory.ShowDialog();
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("未在光标所在行找到【" + _markupTemplate.SectionDirectoryTitle + "】标识,请定位光标到【" + _markupTemplate.SectionDirectoryTitle + "】标识后!", "插入章节目录提示");
                    }
                }
            }
            catch (Exception ex)
            {
                WDMessageBox.ShowError(ex.Message);
            }
        }

        private void btnInsertKnowledgePoint_Click(object sender, EventArgs e)
        {
            // Works like the section directory handler but looks for the knowledge point title.
            var paragraphs = OfficeCache.WordApplication.Selection.Paragraphs;
            Range rang = null;
            int knowladgePointStart = -1;
            try
            {
                if (paragraphs != null && paragraphs.Count > 0)
                {
                    rang = paragraphs[1].Range;
                    knowladgePointStart = rang.Text.IndexOf(_markupTemplate.KnowLedgePointTitle);
                    if (knowladgePointStart != -1)
                    {
                        if (_creating) return;
                        if (_fmKnowledgePoint == null)
                        {
                            _fmKnowledgePoint = new FmKnowledgePoint();
                            // Same offset rule as the section directory start: paragraph start
                            // plus the title's index plus its length plus one.
                            _fmKnowledgePoint.KnowledgePointRangeStart = rang.Start + _markupTemplate.KnowLedgePointTitle.Length + knowladgePointStart + 1;
                            _fmKnowledgePoint.StartPosition = FormStartPosition.CenterScreen;
                            _fmKnowledgePoint.FormClosed += _fmKnowledgePoint_FormClosed;
                            _fmKnowledgePoint.ShowDialog();
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("未在光标所在行找到【" + _markupTemplate.KnowLedgePointTitle + "】标识,请定位光标到【" + _markupTemplate.KnowLedgePointTitle + "】标识后!", "插入知识点提示");
                    }
                }
            }
            catch (Exception ex)
            {
                WDMessageBox.ShowError(ex.Message);
            }
        }

        private FmSectionDirectory _fmSectionDirectory;
        private FmKnowledgePoint _fmKnowledgePoint;

        void _fmSectionDirectory_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the reference lets the next insert click open a new dialog.
            _fmSectionDirectory = null;
        }

        void _fmKnowledgePoint_FormClosed(object sender, FormClosedEventArgs e)
        {
            _fmKnowledgePoint = null;
        }

        /// <summary>
        /// Row 8 holds the option-count label, box and unit label; a height of 0 collapses it for
        /// types that need no count.
        /// </summary>
        private void cbQuestionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedType = cbQuestionType.SelectedValue;
            if (selectedType.Equals(typeof(QuestionFill)))
            {
                SetComplexState(false, 0, true);
                // A fill question needs only the total, so the option row is hidden.
                tlpExamCreater.RowStyles[8].Height = 0;
                tbQuestionOptionCount.Visible = false;
            }
            if (selectedType.Equals(typeof(QuestionSelect)))
            {
                SetComplexState(false, 0, true);
                tlpExamCreater.RowStyles[8].Height = 36;
                lblQuestionType.Text = "单选";
                lbOptions.Text = "个选项";
                tbQuestionOptionCount.Visible = true;
            }
            if (selectedType.Equals(typeof(QuestionExplain)))
            {
                SetComplexState(false, 0, true);
                // The sub-question count is read from the option-count box, so its row is shown.
                tlpExamCreater.RowStyles[8].Height = 36;
                lblQuestionType.Text = "简答";
                lbOptions.Text = "个子问题";
                tbQuestionOptionCount.Visible = true;
            }
            if (selectedType.Equals(typeof(QuestionMultiSelect)))
            {
                SetComplexState(false, 0, true);
                tlpExamCreater.RowStyles[8].Height = 36;
                lbOptions.Text = "个选项";
                lblQuestionType.Text = "多选";
                tbQuestionOptionCount.Visible = true;
            }
            if (selectedType.Equals(typeof(QuestionJudge)))
            {
                SetComplexState(false, 0, true);
                tlpExamCreater.RowStyles[8].Height = 0;
                lbOptions.Text = "判断题";
                tbQuestionOptionCount.Visible = false;
            }
            if (selectedType.Equals(typeof(QuestionComplex)))
            {
                // Shows rows 3 to 7 for the per-type counts and clears all six attribute
                // checkboxes.
                SetComplexState(true, 36, false);
                // Section directory and knowledge point are checked again after SetComplexState
                // cleared them, so a complex question starts with only these two attributes on.
                cbSectionDirectory.Checked = true;
                cbKnowLedgePoint.Checked = true;
                tlpExamCreater.RowStyles[8].Height = 0;
                lbOptions.Text = "综合题";
                tbQuestionOptionCount.Visible = false;
            }
        }


        /// <summary>
        /// Rows 3 to 7 hold the five count boxes of a complex question with their labels; a height
        /// of 0 hides those labels without changing their Visible flag.
        /// </summary>
        private void SetComplexState(bool isShow, float height, bool isCheck)
        {
            tbSelectCount.Visible = isShow;
            tbMultiSelectCount.Visible = isShow;
            tbFillCount.Visible = isShow;
            tbJudgeCount.Visible = isShow;
            tbExplainCount.Visible = isShow;
            tlpExamCreater.RowStyles[3].Height = height;
            tlpExamCreater.RowStyles[4].Height = height;
            tlpExamCreater.RowStyles[5].Height = height;
            tlpExamCreater.RowStyles[6].Height = height;
            tlpExamCreater.RowStyles[7].Height = height;

            //加载试题类型属性
            cbAnswer.Checked = isCheck;
            cbDifficulty.Checked = isCheck;
            cbImportant.Checked = isCheck;
            cbAnswerDiscribe.Checked = isCheck;
            cbSectionDirectory.Checked = isCheck;
            cbKnowLedgePoint.Checked = isCheck;
        }

        private void btnInsertQuestionRegion_Click(object sender, EventArgs e)
        {
            // Inserts a question region at the cursor.
            if (!_markup.InsertQuestionRegion())
            {
                WDMessageBox.ShowError(_markup.Error);
            }
        }

        private void btnInsertAnswerRegion_Click(object sender, EventArgs e)
        {
            // Inserts an answer region at the cursor.
            if (!_markup.InsertAnswerRegion())
            {
                WDMessageBox.ShowError(_markup.Error);
            }
        }

        private void btnParse_Click(object sender, EventArgs e)
        {
            if (_creating) return;
            // Tab index 1 is the question list page that the parser fills.
            tcCreateExamination.SelectTab(1);
            _control.Start(new Action(() =>
            {
                // The callback sets row 1 of the list layout to 30 pixels, the row holding the
                // check type and check result labels.
                tlpQuestionList.RowStyles[1].Height = 30;
            }));
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            if (_creating) return;
            // Upload runs on a pool thread so the pane stays responsive while it works.
            new Action(_control.Upload).BeginInvoke(null, null);
        }

        private void tvQuestions_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A node's Tag holds text to look up in the document; nodes with no tag do nothing.
            object tag = e.Node.Tag;
            if (tag != null)
            {
                var doc = OfficeCache.WordApplication.ActiveDocument;
                Range range = doc.Range();
                var find = range.Find;
                find.Text = tag.ToString();
                // Type.Missing fills every optional Find.Execute argument, so Word uses its
                // defaults apart from the search text.
                object wrap = Type.Missing;
                object findText = find.Text;
                if (find.Execute(ref findText, ref wrap, ref wrap, ref wrap, ref wrap, ref wrap, ref wrap, ref wrap, ref wrap, ref wrap, ref wrap, ref wrap, ref wrap, ref wrap, ref wrap))
                {
                    // A successful Find.Execute moves the range onto the match, so selecting it
                    // moves the cursor to the question.
                    range.Select();
                }
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the pane: buttons for parse and upload at the top, then a tab page for generation
        /// and one for the question list. In tlpExamCreater, row 2 holds the type combo and total,
        /// rows 3 to 7 the complex counts, row 8 the option count, row 9 the start number and
        /// generate button, and rows 12 to 19 the label buttons with their checkboxes in column 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpCreateExamParent = new System.Windows.Forms.TableLayoutPanel();
            this.btnUpload = new NORNELOR.Controls.WinControls.ButtonEx();
            this.btnParse = new NORNELOR.Controls.WinControls.ButtonEx();
            this.tcCreateExamination = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tlpExamCreater = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnInsertQuestionAnswer = new NORNELOR.Controls.WinControls.ButtonEx();
            this.btnInsertAnswerDiscribe = new NORNELOR.Controls.WinControls.ButtonEx();
            this.btnInsertDifficulty = new NORNELOR.Controls.WinControls.ButtonEx();
            this.btnInsertImportant = new NORNELOR.Controls.WinControls.ButtonEx();
            this.cbAnswer = new System.Windows.Forms.CheckBox();
            this.cbAnswerDiscribe = new System.Windows.Forms.CheckBox();
            this.cbDifficulty = new System.Windows.Forms.CheckBox();
            this.cbImportant = new System.Windows.Forms.CheckBox();
            this.lbOptions = new System.Windows.Forms.Label();
            this.btnInsertQuestionTypeMarkup = new NORNELOR.Controls.WinControls.ButtonEx();
            this.btnInsertQuestionTitle = new NORNELOR.Controls.WinControls.ButtonEx();
            this.btnCreateQuestion = new NORNELOR.Controls.WinControls.ButtonEx();
            this.label4 = new System.Windows.Forms.Label();
            this.cbQuestionType = new NORNELOR.Controls.WinControls.ComBoxEx();
            this.tbQuestionCount = new NORNELOR.Controls.WinControls.TextBoxXP();
            this.lblQuestionType = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.tbQuestionOptionCount = new NORNELOR.Controls.WinControls.TextBoxXP();
            this.tbExplainCount = new NORNELOR.Controls.WinControls.TextBoxXP();
            this.tbFillCount = new NORNELOR.Controls.WinControls.TextBoxXP();
            this.tbStartQuestionID = new NORNELOR.Controls.WinControls.TextBoxXP();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbSelectCount = new NORNELOR.Controls.WinControls.TextBoxXP();
            this.tbMultiSelectCount = new NORNELOR.Controls.WinControls.TextBoxXP();
            this.tbJudgeCount = new NORNELOR.Controls.WinControls.TextBoxXP();
            this.btnSectionDirectory = new NORNELOR.Controls.WinControls.ButtonEx();
            this.cbSectionDirectory = new System.Windows.Forms.CheckBox();
            this.cbKnowLedgePoint = new System.Windows.Forms.CheckBox();
            this.btnKnowLedgePoint = new NORNELOR.Controls.WinControls.ButtonEx();
            this.btnInsertKnowledgePoint = new NORNELOR.Controls.WinControls.ButtonEx();
            this.btnInsertSectionDirectory = new NORNELOR.Controls.WinControls.ButtonEx();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tlpQuestionList = new System.Windows.Forms.TableLayoutPanel();
            this.lbCheckType = new System.Windows.Forms.Label();
            this.lbCheckResult = new System.Windows.Forms.Label();
            this.tvQuestions = new System.Windows.Forms.TreeView();
            this.ilQuestionList = new System.Windows.Forms.ImageList(this.components);
            this.tlpCreateExamParent.SuspendLayout();
            this.tcCreateExamination.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tlpExamCreater.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tlpQuestionList.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpCreateExamParent
            // 
            this.tlpCreateExamParent.ColumnCount = 2;
            this.tlpCreateExamParent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.tlpCreateExamParent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCreateExamParent.Controls.Add(this.btnUpload, 1, 0);
            this.tlpCreateExamParent.Controls.Add(this.btnParse, 0, 0);
            this.tlpCreateExamParent.Controls.Add(this.tcCreateExamination, 0, 1);
            this.tlpCreateExamParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCreateExamParent.Location = new System.Drawing.Point(0, 0);
            this.tlpCreateExamParent.Name = "tlpCreateExamParent";
            this.tlpCreateExamParent.RowCount = 2;
            this.tlpCreateExamParent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tlpCreateExamParent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCreateExamParent.Size = new System.Drawing.Size(290, 1084);
            this.tlpCreateExamParent.TabIndex = 1;
            // 
            // btnUpload
            // 
            this.btnUpload.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnUpload.BorderColor = System.Drawing.Color.Empty;
            this.btnUpload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpload.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnUpload.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnUpload.Location = new System.Drawing.Point(111, 8);
            this.btnUpload.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Radius = 4;
            this.btnUpload.Size = new System.Drawing.Size(95, 30);
            this.btnUpload.TabIndex = 1;
            this.btnUpload.Text = "试题上传";
            this.btnUpload.UseVisualStyleBackColor = false;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnParse
            // 
            this.btnParse.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnParse.BorderColor = System.Drawing.Color.Empty;
            this.btnParse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnParse.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnParse.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnParse.Location = new System.Drawing.Point(3, 8);
            this.btnParse.Margin = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.btnParse.Name = "btnParse";
            this.btnParse.Radius = 4;
            this.btnParse.Size = new System.Drawing.Size(95, 30);
            this.btnParse.TabIndex = 0;
            this.btnParse.Text = "智能识别";
            this.btnParse.UseVisualStyleBackColor = true;
            this.btnParse.Click += new System.EventHandler(this.btnParse_Click);
            // 
            // tcCreateExamination
            // 
            this.tlpCreateExamParent.SetColumnSpan(this.tcCreateExamination, 2);
            this.tcCreateExamination.Controls.Add(this.tabPage1);
            this.tcCreateExamination.Controls.Add(this.tabPage2);
            this.tcCreateExamination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcCreateExamination.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.tcCreateExamination.Location = new System.Drawing.Point(3, 50);
            this.tcCreateExamination.Name = "tcCreateExamination";
            this.tcCreateExamination.SelectedIndex = 0;
            this.tcCreateExamination.Size = new System.Drawing.Size(284, 1031);
            this.tcCreateExamination.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Controls.Add(this.tlpExamCreater);
            this.tabPage1.Location = new System.Drawing.Point(4, 28);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(276, 999);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "试题生成";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tlpExamCreater
            // 
            this.tlpExamCreater.ColumnCount = 4;
            this.tlpExamCreater.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlpExamCreater.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tlpExamCreater.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tlpExamCreater.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 139F));
            this.tlpExamCreater.Controls.Add(this.label6, 0, 20);
            this.tlpExamCreater.Controls.Add(this.label10, 1, 0);
            this.tlpExamCreater.Controls.Add(this.label9, 0, 0);
            this.tlpExamCreater.Controls.Add(this.label8, 0, 11);
            this.tlpExamCreater.Controls.Add(this.label3, 0, 1);
            this.tlpExamCreater.Controls.Add(this.label5, 3, 2);
            this.tlpExamCreater.Controls.Add(this.btnInsertQuestionAnswer, 1, 14);
            this.tlpExamCreater.Controls.Add(this.btnInsertAnswerDiscribe, 1, 15);
            this.tlpExamCreater.Controls.Add(this.btnInsertDifficulty, 1, 16);
            this.tlpExamCreater.Controls.Add(this.btnInsertImportant, 1, 17);
            this.tlpExamCreater.Controls.Add(this.cbAnswer, 0, 14);
            this.tlpExamCreater.Controls.Add(this.cbAnswerDiscribe, 0, 15);
            this.tlpExamCreater.Controls.Add(this.cbDifficulty, 0, 16);
            this.tlpExamCreater.Controls.Add(this.cbImportant, 0, 17);
            this.tlpExamCreater.Controls.Add(this.lbOptions, 3, 8);
            this.tlpExamCreater.Controls.Add(this.btnInsertQuestionTypeMarkup, 1, 12);
            this.tlpExamCreater.Controls.Add(this.btnInsertQuestionTitle, 1, 13);
            this.tlpExamCreater.Controls.Add(this.btnCreateQuestion, 3, 9);
            this.tlpExamCreater.Controls.Add(this.label4, 1, 9);
            this.tlpExamCreater.Controls.Add(this.cbQuestionType, 1, 2);
            this.tlpExamCreater.Controls.Add(this.tbQuestionCount, 2, 2);
            this.tlpExamCreater.Controls.Add(this.lblQuestionType, 1, 8);
            this.tlpExamCreater.Controls.Add(this.label7, 1, 4);
            this.tlpExamCreater.Controls.Add(this.label11, 1, 5);
            this.tlpExamCreater.Controls.Add(this.label12, 1, 6);
            this.tlpExamCreater.Controls.Add(this.label13, 1, 7);
            this.tlpExamCreater.Controls.Add(this.label14, 3, 4);
            this.tlpExamCreater.Controls.Add(this.label15, 3, 5);
            this.tlpExamCreater.Controls.Add(this.label16, 3, 6);
            this.tlpExamCreater.Controls.Add(this.label17, 3, 7);
            this.tlpExamCreater.Controls.Add(this.tbQuestionOptionCount, 2, 8);
            this.tlpExamCreater.Controls.Add(this.tbExplainCount, 2, 7);
            this.tlpExamCreater.Controls.Add(this.tbFillCount, 2, 6);
            this.tlpExamCreater.Controls.Add(this.tbStartQuestionID, 2, 9);
            this.tlpExamCreater.Controls.Add(this.label1, 1, 3);
            this.tlpExamCreater.Controls.Add(this.label2, 3, 3);
            this.tlpExamCreater.Controls.Add(this.tbSelectCount, 2, 3);
            this.tlpExamCreater.Controls.Add(this.tbMultiSelectCount, 2, 4);
            this.tlpExamCreater.Controls.Add(this.tbJudgeCount, 2, 5);
            this.tlpExamCreater.Controls.Add(this.btnSectionDirectory, 1, 19);
            this.tlpExamCreater.Controls.Add(this.cbSectionDirectory, 0, 19);
            this.tlpExamCreater.Controls.Add(this.cbKnowLedgePoint, 0, 18);
            this.tlpExamCreater.Controls.Add(this.btnKnowLedgePoint, 1, 18);
            this.tlpExamCreater.Controls.Add(this.btnInsertKnowledgePoint, 1, 21);
            this.tlpExamCreater.Controls.Add(this.btnInsertSectionDirectory, 1, 22);
            this.tlpExamCreater.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpExamCreater.Location = new System.Drawing.Point(3, 3);
            this.tlpExamCreater.Name = "tlpExamCreater";
            this.tlpExamCreater.RowCount = 24;
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpExamCreater.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpExamCreater.Size = new System.Drawing.Size(270, 964);
            this.tlpExamCreater.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.tlpExamCreater.SetColumnSpan(this.label6, 4);
            this.label6.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.label6.Location = new System.Drawing.Point(10, 666);
            this.label6.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(163, 19);
            this.label6.TabIndex = 65;
            this.label6.Text = "属性标签（点击可插入）";
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label10.Location = new System.Drawing.Point(25, 2);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(23, 3);
            this.label10.TabIndex = 48;
            this.label10.Text = "道";
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label9.Location = new System.Drawing.Point(3, 2);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(16, 3);
            this.label9.TabIndex = 47;
            this.label9.Text = "道";
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.tlpExamCreater.SetColumnSpan(this.label8, 4);
            this.label8.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.label8.Location = new System.Drawing.Point(10, 344);
            this.label8.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(163, 19);
            this.label8.TabIndex = 9;
            this.label8.Text = "模版标签（点击可插入）";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.tlpExamCreater.SetColumnSpan(this.label3, 4);
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.label3.Location = new System.Drawing.Point(10, 12);
            this.label3.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 19);
            this.label3.TabIndex = 0;
            this.label3.Text = "试题生成模版";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label5.Location = new System.Drawing.Point(134, 48);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 20);
            this.label5.TabIndex = 4;
            this.label5.Text = "道";
            // 
            // btnInsertQuestionAnswer
            // 
            this.btnInsertQuestionAnswer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnInsertQuestionAnswer.BorderColor = System.Drawing.Color.Empty;
            this.tlpExamCreater.SetColumnSpan(this.btnInsertQuestionAnswer, 3);
            this.btnInsertQuestionAnswer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInsertQuestionAnswer.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnInsertQuestionAnswer.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnInsertQuestionAnswer.Location = new System.Drawing.Point(25, 447);
            this.btnInsertQuestionAnswer.Name = "btnInsertQuestionAnswer";
            this.btnInsertQuestionAnswer.Radius = 4;
            this.btnInsertQuestionAnswer.Size = new System.Drawing.Size(171, 28);
            this.btnInsertQuestionAnswer.TabIndex = 12;
            this.btnInsertQuestionAnswer.Text = "答案";
            this.btnInsertQuestionAnswer.UseVisualStyleBackColor = true;
            this.btnInsertQuestionAnswer.Click += new System.EventHandler(this.btnInsertQuestionAnswer_Click);
            // 
            // btnInsertAnswerDiscribe
            // 
            this.btnInsertAnswerDiscribe.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnInsertAnswerDiscribe.BorderColor = System.Drawing.Color.Empty;
            this.tlpExamCreater.SetColumnSpan(this.btnInsertAnswerDiscribe, 3);
            this.btnInsertAnswerDiscribe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInsertAnswerDiscribe.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnInsertAnswerDiscribe.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnInsertAnswerDiscribe.Location = new System.Drawing.Point(25, 483);
            this.btnInsertAnswerDiscribe.Name = "btnInsertAnswerDiscribe";
            this.btnInsertAnswerDiscribe.Radius = 4;
            this.btnInsertAnswerDiscribe.Size = new System.Drawing.Size(171, 28);
            this.btnInsertAnswerDiscribe.TabIndex = 13;
            this.btnInsertAnswerDiscribe.Text = "解析";
            this.btnInsertAnswerDiscribe.UseVisualStyleBackColor = true;
            this.btnInsertAnswerDiscribe.Click += new System.EventHandler(this.btnInsertAnswerDiscribe_Click);
            // 
            // btnInsertDifficulty
            // 
            this.btnInsertDifficulty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnInsertDifficulty.BorderColor = System.Drawing.Color.Empty;
            this.tlpExamCreater.SetColumnSpan(this.btnInsertDifficulty, 3);
            this.btnInsertDifficulty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInsertDifficulty.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnInsertDifficulty.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnInsertDifficulty.Location = new System.Drawing.Point(25, 519);
            this.btnInsertDifficulty.Name = "btnInsertDifficulty";
            this.btnInsertDifficulty.Radius = 4;
            this.btnInsertDifficulty.Size = new System.Drawing.Size(171, 28);
            this.btnInsertDifficulty.TabIndex = 14;
            this.btnInsertDifficulty.Text = "难易度";
            this.btnInsertDifficulty.UseVisualStyleBackColor = false;
            this.btnInsertDifficulty.Click += new System.EventHandler(this.btnInsertDifficulty_Click);
            // 
            // btnInsertImportant
            // 
            this.btnInsertImportant.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnInsertImportant.BorderColor = System.Drawing.Color.Empty;
            this.tlpExamCreater.SetColumnSpan(this.btnInsertImportant, 3);
            this.btnInsertImportant.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInsertImportant.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnInsertImportant.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnInsertImportant.Location = new System.Drawing.Point(25, 555);
            this.btnInsertImportant.Name = "btnInsertImportant";
            this.btnInsertImportant.Radius = 4;
            this.btnInsertImportant.Size = new System.Drawing.Size(171, 28);
            this.btnInsertImportant.TabIndex = 15;
            this.btnInsertImportant.Text = "重要性";
            this.btnInsertImportant.UseVisualStyleBackColor = true;
            this.btnInsertImportant.Click += new System.EventHandler(this.btnInsertImportant_Click);
            // 
            // cbAnswer
            // 
            this.cbAnswer.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbAnswer.AutoSize = true;
            this.cbAnswer.Checked = true;
            this.cbAnswer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAnswer.Location = new System.Drawing.Point(4, 454);
            this.cbAnswer.Name = "cbAnswer";
            this.cbAnswer.Size = new System.Drawing.Size(15, 14);
            this.cbAnswer.TabIndex = 22;
            this.cbAnswer.UseVisualStyleBackColor = true;
            // 
            // cbAnswerDiscribe
            // 
            this.cbAnswerDiscribe.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbAnswerDiscribe.AutoSize = true;
            this.cbAnswerDiscribe.Checked = true;
            this.cbAnswerDiscribe.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAnswerDiscribe.Location = new System.Drawing.Point(4, 490);
            this.cbAnswerDiscribe.Name = "cbAnswerDiscribe";
            this.cbAnswerDiscribe.Size = new System.Drawing.Size(15, 14);
            this.cbAnswerDiscribe.TabIndex = 23;
            this.cbAnswerDiscribe.UseVisualStyleBackColor = true;
            // 
            // cbDifficulty
            // 
            this.cbDifficulty.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbDifficulty.AutoSize = true;
            this.cbDifficulty.Checked = true;
            this.cbDifficulty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDifficulty.Location = new System.Drawing.Point(4, 526);
            this.cbDifficulty.Name = "cbDifficulty";
            this.cbDifficulty.Size = new System.Drawing.Size(15, 14);
            this.cbDifficulty.TabIndex = 24;
            this.cbDifficulty.UseVisualStyleBackColor = true;
            // 
            // cbImportant
            // 
            this.cbImportant.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbImportant.AutoSize = true;
            this.cbImportant.Checked = true;
            this.cbImportant.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbImportant.Location = new System.Drawing.Point(4, 562);
            this.cbImportant.Name = "cbImportant";
            this.cbImportant.Size = new System.Drawing.Size(15, 14);
            this.cbImportant.TabIndex = 25;
            this.cbImportant.UseVisualStyleBackColor = true;
            // 
            // lbOptions
            // 
            this.lbOptions.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbOptions.AutoSize = true;
            this.lbOptions.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lbOptions.Location = new System.Drawing.Point(134, 264);
            this.lbOptions.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.lbOptions.Name = "lbOptions";
            this.lbOptions.Size = new System.Drawing.Size(51, 20);
            this.lbOptions.TabIndex = 8;
            this.lbOptions.Text = "个选项";
            // 
            // btnInsertQuestionTypeMarkup
            // 
            this.btnInsertQuestionTypeMarkup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnInsertQuestionTypeMarkup.BorderColor = System.Drawing.Color.Empty;
            this.tlpExamCreater.SetColumnSpan(this.btnInsertQuestionTypeMarkup, 3);
            this.btnInsertQuestionTypeMarkup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInsertQuestionTypeMarkup.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnInsertQuestionTypeMarkup.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnInsertQuestionTypeMarkup.Location = new System.Drawing.Point(25, 375);
            this.btnInsertQuestionTypeMarkup.Name = "btnInsertQuestionTypeMarkup";
            this.btnInsertQuestionTypeMarkup.Radius = 4;
            this.btnInsertQuestionTypeMarkup.Size = new System.Drawing.Size(171, 28);
            this.btnInsertQuestionTypeMarkup.TabIndex = 10;
            this.btnInsertQuestionTypeMarkup.Text = "类型";
            this.btnInsertQuestionTypeMarkup.UseVisualStyleBackColor = true;
            this.btnInsertQuestionTypeMarkup.Click += new System.EventHandler(this.btnInsertQuestionTypeMarkup_Click);
            // 
            // btnInsertQuestionTitle
            // 
            this.btnInsertQuestionTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnInsertQuestionTitle.BorderColor = System.Drawing.Color.Empty;
            this.tlpExamCreater.SetColumnSpan(this.btnInsertQuestionTitle, 3);
            this.btnInsertQuestionTitle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInsertQuestionTitle.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnInsertQuestionTitle.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnInsertQuestionTitle.Location = new System.Drawing.Point(25, 411);
            this.btnInsertQuestionTitle.Name = "btnInsertQuestionTitle";
            this.btnInsertQuestionTitle.Radius = 4;
            this.btnInsertQuestionTitle.Size = new System.Drawing.Size(171, 28);
            this.btnInsertQuestionTitle.TabIndex = 11;
            this.btnInsertQuestionTitle.Text = "题干";
            this.btnInsertQuestionTitle.UseVisualStyleBackColor = true;
            this.btnInsertQuestionTitle.Click += new System.EventHandler(this.btnInsertQuestionTitle_Click);
            // 
            // btnCreateQuestion
            // 
            this.btnCreateQuestion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnCreateQuestion.BorderColor = System.Drawing.Color.Empty;
            this.btnCreateQuestion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateQuestion.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnCreateQuestion.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCreateQuestion.Location = new System.Drawing.Point(134, 295);
            this.btnCreateQuestion.Name = "btnCreateQuestion";
            this.btnCreateQuestion.Radius = 4;
            this.btnCreateQuestion.Size = new System.Drawing.Size(60, 28);
            this.btnCreateQuestion.TabIndex = 5;
            this.btnCreateQuestion.Text = "生成";
            this.btnCreateQuestion.UseVisualStyleBackColor = true;
            this.btnCreateQuestion.Click += new System.EventHandler(this.btnCreateQuestion_Click);
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label4.Location = new System.Drawing.Point(26, 300);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 20);
            this.label4.TabIndex = 26;
            this.label4.Text = "开始题号";
            // 
            // cbQuestionType
            // 
            this.cbQuestionType.BorderColor = System.Drawing.Color.Empty;
            this.cbQuestionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbQuestionType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbQuestionType.FormattingEnabled = true;
            this.cbQuestionType.Location = new System.Drawing.Point(26, 44);
            this.cbQuestionType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbQuestionType.Name = "cbQuestionType";
            this.cbQuestionType.Size = new System.Drawing.Size(64, 27);
            this.cbQuestionType.TabIndex = 31;
            this.cbQuestionType.SelectedIndexChanged += new System.EventHandler(this.cbQuestionType_SelectedIndexChanged);
            // 
            // tbQuestionCount
            // 
            this.tbQuestionCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbQuestionCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbQuestionCount.HotColor = System.Drawing.Color.DodgerBlue;
            this.tbQuestionCount.Location = new System.Drawing.Point(97, 44);
            this.tbQuestionCount.Name = "tbQuestionCount";
            this.tbQuestionCount.Size = new System.Drawing.Size(31, 25);
            this.tbQuestionCount.TabIndex = 35;
            this.tbQuestionCount.Text = "1";
            // 
            // lblQuestionType
            // 
            this.lblQuestionType.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblQuestionType.AutoSize = true;
            this.lblQuestionType.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblQuestionType.Location = new System.Drawing.Point(54, 264);
            this.lblQuestionType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.lblQuestionType.Name = "lblQuestionType";
            this.lblQuestionType.Size = new System.Drawing.Size(37, 20);
            this.lblQuestionType.TabIndex = 41;
            this.lblQuestionType.Text = "单选";
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(54, 119);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 20);
            this.label7.TabIndex = 42;
            this.label7.Text = "多选";
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(54, 155);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(37, 20);
            this.label11.TabIndex = 49;
            this.label11.Text = "判断";
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(54, 191);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(37, 20);
            this.label12.TabIndex = 50;
            this.label12.Text = "填空";
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(54, 227);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(37, 20);
            this.label13.TabIndex = 51;
            this.label13.Text = "简答";
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(134, 119);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(23, 20);
            this.label14.TabIndex = 52;
            this.label14.Text = "道";
            // 
            // label15
            // 
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(134, 155);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(23, 20);
            this.label15.TabIndex = 53;
            this.label15.Text = "道";
            // 
            // label16
            // 
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(134, 191);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(23, 20);
            this.label16.TabIndex = 54;
            this.label16.Text = "道";
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(134, 227);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(23, 20);
            this.label17.TabIndex = 55;
            this.label17.Text = "道";
            // 
            // tbQuestionOptionCount
            // 
            this.tbQuestionOptionCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbQuestionOptionCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbQuestionOptionCount.HotColor = System.Drawing.Color.DodgerBlue;
            this.tbQuestionOptionCount.Location = new System.Drawing.Point(97, 260);
            this.tbQuestionOptionCount.Name = "tbQuestionOptionCount";
            this.tbQuestionOptionCount.Size = new System.Drawing.Size(31, 25);
            this.tbQuestionOptionCount.TabIndex = 36;
            this.tbQuestionOptionCount.Text = "4";
            // 
            // tbExplainCount
            // 
            this.tbExplainCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbExplainCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbExplainCount.HotColor = System.Drawing.Color.DodgerBlue;
            this.tbExplainCount.Location = new System.Drawing.Point(97, 224);
            this.tbExplainCount.Name = "tbExplainCount";
            this.tbExplainCount.Size = new System.Drawing.Size(31, 25);
            this.tbExplainCount.TabIndex = 46;
            this.tbExplainCount.Text = "1";
            // 
            // tbFillCount
            // 
            this.tbFillCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFillCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFillCount.HotColor = System.Drawing.Color.DodgerBlue;
            this.tbFillCount.Location = new System.Drawing.Point(97, 188);
            this.tbFillCount.Name = "tbFillCount";
            this.tbFillCount.Size = new System.Drawing.Size(31, 25);
            this.tbFillCount.TabIndex = 45;
            this.tbFillCount.Text = "1";
            // 
            // tbStartQuestionID
            // 
            this.tbStartQuestionID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbStartQuestionID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbStartQuestionID.HotColor = System.Drawing.Color.DodgerBlue;
            this.tbStartQuestionID.Location = new System.Drawing.Point(97, 296);
            this.tbStartQuestionID.Name = "tbStartQuestionID";
            this.tbStartQuestionID.Size = new System.Drawing.Size(31, 25);
            this.tbStartQuestionID.TabIndex = 37;
            this.tbStartQuestionID.Text = "1";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(54, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 20);
            this.label1.TabIndex = 56;
            this.label1.Text = "单选";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(134, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 20);
            this.label2.TabIndex = 57;
            this.label2.Text = "道";
            // 
            // tbSelectCount
            // 
            this.tbSelectCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSelectCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSelectCount.HotColor = System.Drawing.Color.DodgerBlue;
            this.tbSelectCount.Location = new System.Drawing.Point(97, 80);
            this.tbSelectCount.Name = "tbSelectCount";
            this.tbSelectCount.Size = new System.Drawing.Size(31, 25);
            this.tbSelectCount.TabIndex = 58;
            this.tbSelectCount.Text = "1";
            // 
            // tbMultiSelectCount
            // 
            this.tbMultiSelectCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMultiSelectCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbMultiSelectCount.HotColor = System.Drawing.Color.DodgerBlue;
            this.tbMultiSelectCount.Location = new System.Drawing.Point(97, 116);
            this.tbMultiSelectCount.Name = "tbMultiSelectCount";
            this.tbMultiSelectCount.Size = new System.Drawing.Size(31, 25);
            this.tbMultiSelectCount.TabIndex = 43;
            this.tbMultiSelectCount.Text = "1";
            // 
            // tbJudgeCount
            // 
            this.tbJudgeCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbJudgeCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbJudgeCount.HotColor = System.Drawing.Color.DodgerBlue;
            this.tbJudgeCount.Location = new System.Drawing.Point(97, 152);
            this.tbJudgeCount.Name = "tbJudgeCount";
            this.tbJudgeCount.Size = new System.Drawing.Size(31, 25);
            this.tbJudgeCount.TabIndex = 44;
            this.tbJudgeCount.Text = "1";
            // 
            // btnSectionDirectory
            // 
            this.btnSectionDirectory.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSectionDirectory.BorderColor = System.Drawing.Color.Empty;
            this.tlpExamCreater.SetColumnSpan(this.btnSectionDirectory, 3);
            this.btnSectionDirectory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSectionDirectory.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnSectionDirectory.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSectionDirectory.Location = new System.Drawing.Point(25, 627);
            this.btnSectionDirectory.Name = "btnSectionDirectory";
            this.btnSectionDirectory.Radius = 4;
            this.btnSectionDirectory.Size = new System.Drawing.Size(171, 28);
            this.btnSectionDirectory.TabIndex = 60;
            this.btnSectionDirectory.Text = "章节目录";
            this.btnSectionDirectory.UseVisualStyleBackColor = true;
            this.btnSectionDirectory.Click += new System.EventHandler(this.btnSectionDirectory_Click);
            // 
            // cbSectionDirectory
            // 
            this.cbSectionDirectory.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbSectionDirectory.AutoSize = true;
            this.cbSectionDirectory.Checked = true;
            this.cbSectionDirectory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSectionDirectory.Location = new System.Drawing.Point(4, 634);
            this.cbSectionDirectory.Name = "cbSectionDirectory";
            this.cbSectionDirectory.Size = new System.Drawing.Size(15, 14);
            this.cbSectionDirectory.TabIndex = 59;
            this.cbSectionDirectory.UseVisualStyleBackColor = true;
            // 
            // cbKnowLedgePoint
            // 
            this.cbKnowLedgePoint.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbKnowLedgePoint.AutoSize = true;
            this.cbKnowLedgePoint.Checked = true;
            this.cbKnowLedgePoint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbKnowLedgePoint.Location = new System.Drawing.Point(4, 598);
            this.cbKnowLedgePoint.Name = "cbKnowLedgePoint";
            this.cbKnowLedgePoint.Size = new System.Drawing.Size(15, 14);
            this.cbKnowLedgePoint.TabIndex = 61;
            this.cbKnowLedgePoint.UseVisualStyleBackColor = true;
            // 
            // btnKnowLedgePoint
            // 
            this.btnKnowLedgePoint.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnKnowLedgePoint.BorderColor = System.Drawing.Color.Empty;
            this.tlpExamCreater.SetColumnSpan(this.btnKnowLedgePoint, 3);
            this.btnKnowLedgePoint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKnowLedgePoint.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnKnowLedgePoint.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnKnowLedgePoint.Location = new System.Drawing.Point(25, 591);
            this.btnKnowLedgePoint.Name = "btnKnowLedgePoint";
            this.btnKnowLedgePoint.Radius = 4;
            this.btnKnowLedgePoint.Size = new System.Drawing.Size(171, 28);
            this.btnKnowLedgePoint.TabIndex = 62;
            this.btnKnowLedgePoint.Text = "知识点";
            this.btnKnowLedgePoint.UseVisualStyleBackColor = true;
            this.btnKnowLedgePoint.Click += new System.EventHandler(this.btnKnowLedgePoint_Click);
            // 
            // btnInsertKnowledgePoint
            // 
            this.btnInsertKnowledgePoint.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnInsertKnowledgePoint.BorderColor = System.Drawing.Color.Empty;
            this.tlpExamCreater.SetColumnSpan(this.btnInsertKnowledgePoint, 3);
            this.btnInsertKnowledgePoint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInsertKnowledgePoint.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnInsertKnowledgePoint.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnInsertKnowledgePoint.Location = new System.Drawing.Point(25, 697);
            this.btnInsertKnowledgePoint.Name = "btnInsertKnowledgePoint";
            this.btnInsertKnowledgePoint.Radius = 4;
            this.btnInsertKnowledgePoint.Size = new System.Drawing.Size(171, 28);
            this.btnInsertKnowledgePoint.TabIndex = 64;
            this.btnInsertKnowledgePoint.Text = "插入知识点";
            this.btnInsertKnowledgePoint.UseVisualStyleBackColor = true;
            this.btnInsertKnowledgePoint.Click += new System.EventHandler(this.btnInsertKnowledgePoint_Click);
            // 
            // btnInsertSectionDirectory
            // 
            this.btnInsertSectionDirectory.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnInsertSectionDirectory.BorderColor = System.Drawing.Color.Empty;
            this.tlpExamCreater.SetColumnSpan(this.btnInsertSectionDirectory, 3);
            this.btnInsertSectionDirectory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInsertSectionDirectory.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnInsertSectionDirectory.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnInsertSectionDirectory.Location = new System.Drawing.Point(25, 733);
            this.btnInsertSectionDirectory.Name = "btnInsertSectionDirectory";
            this.btnInsertSectionDirectory.Radius = 4;
            this.btnInsertSectionDirectory.Size = new System.Drawing.Size(171, 28);
            this.btnInsertSectionDirectory.TabIndex = 63;
            this.btnInsertSectionDirectory.Text = "插入章节目录";
            this.btnInsertSectionDirectory.UseVisualStyleBackColor = true;
            this.btnInsertSectionDirectory.Click += new System.EventHandler(this.btnInsertSectionDirectory_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Controls.Add(this.tlpQuestionList);
            this.tabPage2.Location = new System.Drawing.Point(4, 28);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(276, 999);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "试题列表";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tlpQuestionList
            // 
            this.tlpQuestionList.ColumnCount = 2;
            this.tlpQuestionList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.81481F));
            this.tlpQuestionList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 85.18519F));
            this.tlpQuestionList.Controls.Add(this.lbCheckType, 0, 1);
            this.tlpQuestionList.Controls.Add(this.lbCheckResult, 1, 1);
            this.tlpQuestionList.Controls.Add(this.tvQuestions, 0, 0);
            this.tlpQuestionList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpQuestionList.Location = new System.Drawing.Point(3, 3);
            this.tlpQuestionList.Name = "tlpQuestionList";
            this.tlpQuestionList.RowCount = 2;
            this.tlpQuestionList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpQuestionList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpQuestionList.Size = new System.Drawing.Size(270, 993);
            this.tlpQuestionList.TabIndex = 2;
            // 
            // lbCheckType
            // 
            this.lbCheckType.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbCheckType.AutoSize = true;
            this.lbCheckType.BackColor = System.Drawing.Color.Lime;
            this.lbCheckType.Font = new System.Drawing.Font("宋体", 4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCheckType.Location = new System.Drawing.Point(12, 975);
            this.lbCheckType.Name = "lbCheckType";
            this.lbCheckType.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbCheckType.Size = new System.Drawing.Size(24, 6);
            this.lbCheckType.TabIndex = 3;
            this.lbCheckType.Text = "       ";
            this.lbCheckType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbCheckResult
            // 
            this.lbCheckResult.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCheckResult.AutoSize = true;
            this.lbCheckResult.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbCheckResult.Location = new System.Drawing.Point(42, 968);
            this.lbCheckResult.Name = "lbCheckResult";
            this.lbCheckResult.Size = new System.Drawing.Size(177, 20);
            this.lbCheckResult.TabIndex = 4;
            this.lbCheckResult.Text = "检查通过（点击查看详情）";
            // 
            // tvQuestions
            // 
            this.tlpQuestionList.SetColumnSpan(this.tvQuestions, 2);
            this.tvQuestions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvQuestions.ImageIndex = 0;
            this.tvQuestions.ImageList = this.ilQuestionList;
            this.tvQuestions.Location = new System.Drawing.Point(3, 3);
            this.tvQuestions.Name = "tvQuestions";
            this.tvQuestions.SelectedImageIndex = 0;
            this.tvQuestions.Size = new System.Drawing.Size(264, 957);
            this.tvQuestions.TabIndex = 5;
            this.tvQuestions.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvQuestions_NodeMouseDoubleClick);
            // 
            // ilQuestionList
            // 
            this.ilQuestionList.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.ilQuestionList.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.ilQuestionList.TransparentColor = System.Drawing.Color.Transparent;
            this.ilQuestionList.Images.SetKeyName(0, "ask.png");
            this.ilQuestionList.Images.SetKeyName(1, "type.png");
            // 
            // CreateExamination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpCreateExamParent);
            this.Name = "CreateExamination";
            this.Size = new System.Drawing.Size(290, 1084);
            this.tlpCreateExamParent.ResumeLayout(false);
            this.tcCreateExamination.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tlpExamCreater.ResumeLayout(false);
            this.tlpExamCreater.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tlpQuestionList.ResumeLayout(false);
            this.tlpQuestionList.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpCreateExamParent;
        private NORNELOR.Controls.WinControls.ButtonEx btnUpload;
        private NORNELOR.Controls.WinControls.ButtonEx btnParse;
        private System.Windows.Forms.TabControl tcCreateExamination;
        private System.Windows.Forms.TabPage tabPage1;
        /// <summary>
        /// Its row indices 3 to 8 are resized by cbQuestionType_SelectedIndexChanged and
        /// SetComplexState.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpExamCreater;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private NORNELOR.Controls.WinControls.ButtonEx btnCreateQuestion;
        private System.Windows.Forms.Label lbOptions;
        private NORNELOR.Controls.WinControls.ButtonEx btnInsertQuestionTypeMarkup;
        private NORNELOR.Controls.WinControls.ButtonEx btnInsertQuestionTitle;
        private NORNELOR.Controls.WinControls.ButtonEx btnInsertQuestionAnswer;
        private NORNELOR.Controls.WinControls.ButtonEx btnInsertAnswerDiscribe;
        private NORNELOR.Controls.WinControls.ButtonEx btnInsertDifficulty;
        private NORNELOR.Controls.WinControls.ButtonEx btnInsertImportant;
        private System.Windows.Forms.TabPage tabPage2;
        /// <summary>
        /// Passed to ParserControl together with lbCheckResult and tvQuestions to show parse check
        /// results.
        /// </summary>
        private System.Windows.Forms.Label lbCheckType;
        private System.Windows.Forms.Label lbCheckResult;
        private System.Windows.Forms.CheckBox cbAnswer;
        private System.Windows.Forms.CheckBox cbAnswerDiscribe;
        private System.Windows.Forms.CheckBox cbDifficulty;
        private System.Windows.Forms.CheckBox cbImportant;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tlpQuestionList;
        private System.Windows.Forms.TreeView tvQuestions;
        private System.Windows.Forms.ImageList ilQuestionList;
        private NORNELOR.Controls.WinControls.ComBoxEx cbQuestionType;
        private NORNELOR.Controls.WinControls.TextBoxXP tbQuestionCount;
        /// <summary>
        /// Shared by single choice, multiple choice and explain questions; it holds options or
        /// sub-questions depending on the type.
        /// </summary>
        private NORNELOR.Controls.WinControls.TextBoxXP tbQuestionOptionCount;
        /// <summary>
        /// Advanced by the generation run to the number after the last generated question.
        /// </summary>
        private NORNELOR.Controls.WinControls.TextBoxXP tbStartQuestionID;
        private System.Windows.Forms.Label lblQuestionType;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private NORNELOR.Controls.WinControls.TextBoxXP tbMultiSelectCount;
        private NORNELOR.Controls.WinControls.TextBoxXP tbJudgeCount;
        private NORNELOR.Controls.WinControls.TextBoxXP tbFillCount;
        private NORNELOR.Controls.WinControls.TextBoxXP tbExplainCount;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private NORNELOR.Controls.WinControls.TextBoxXP tbSelectCount;
        private System.Windows.Forms.CheckBox cbSectionDirectory;
        private NORNELOR.Controls.WinControls.ButtonEx btnSectionDirectory;
        private System.Windows.Forms.CheckBox cbKnowLedgePoint;
        private NORNELOR.Controls.WinControls.ButtonEx btnKnowLedgePoint;
        private NORNELOR.Controls.WinControls.ButtonEx btnInsertKnowledgePoint;
        private NORNELOR.Controls.WinControls.ButtonEx btnInsertSectionDirectory;
        private System.Windows.Forms.Label label6;
    }
}

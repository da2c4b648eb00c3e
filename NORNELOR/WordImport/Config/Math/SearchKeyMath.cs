/*
 * Holds the keyword table for math question banks and registers it in the SearchKey base lists, so
 * each question and answer region kind is recognized by one heading string. The constructor stores
 * the markup template and then runs every Init override. Each override calls its base version and
 * then appends the matching entry of Keys. An index means the same kind in GetQuestionTypes, in
 * the Init methods and in getQuestionType, so changing one entry of Keys changes detection, type
 * listing and naming together.
 */
using System;
using System.Collections.Generic;

using NORNELOR.WordImport.DocParse.Entities;

namespace NORNELOR.WordImport.Config.Math
{
    public class SearchKeyMath : SearchKey
    {
        /// <summary>
        /// The index order is fixed by its users: 0 explain, 1 fill, 2 select, 3 multi-select, 4
        /// judge, 5 complex. The array is public, static and writable, so a change made at run time
        /// affects every instance.
        /// </summary>
        public static string[] Keys = new[] { "简答题", "填空题", "单选题", "多选题", "判断题", "综合题" };

        /// <summary>
        /// Builds a new list on each call, pairing each question entity type with its heading. The
        /// list order (select, multi-select, judge, fill, explain, complex) differs from the order
        /// of Keys.
        /// </summary>
        public override IList<QuestionType> GetQuestionTypes()
        {
            IList<QuestionType> list = new List<QuestionType>();
            list.Add(new QuestionType { Type = typeof(QuestionSelect), Discribe = Keys[2] });
            list.Add(new QuestionType { Type = typeof(QuestionMultiSelect), Discribe = Keys[3] });
            list.Add(new QuestionType { Type = typeof(QuestionJudge), Discribe = Keys[4] });
            list.Add(new QuestionType { Type = typeof(QuestionFill), Discribe = Keys[1] });
            list.Add(new QuestionType { Type = typeof(QuestionExplain), Discribe = Keys[0] });
            list.Add(new QuestionType { Type = typeof(QuestionComplex), Discribe = Keys[5] });
            return list;
        }

        /// <summary>
        /// Maps a region type to its heading by exact type equality, so a subclass of one of these
        /// region types falls through to the unknown-type string on the last line.
        /// </summary>
        public static string getQuestionType(Type type)
        {
            if (type.Equals(typeof(QuestionSelectRegion)))
            {
                return Keys[2];
            }
            if (type.Equals(typeof(QuestionFillRegion)))
            {
                return Keys[1];
            }
            if (type.Equals(typeof(QuestionMultiSelectRegion)))
            {
                return Keys[3];
            }
            if (type.Equals(typeof(QuestionJudgeRegion)))
            {
                return Keys[4];
            }
            if (type.Equals(typeof(QuestionExplainRegion)))
            {
                return Keys[0];
            }
            if (type.Equals(typeof(QuestionComplexRegion)))
            {
                return Keys[5];
            }
            return "未知题型";
        }

        /// <summary>
        /// Markup must be assigned before the Init calls, because the question and answer region
        /// overrides read Markup.QuestionRegion and Markup.AnswerRegion.
        /// </summary>
        public SearchKeyMath(MarkupTemplate template) {
            Markup = template;
            InitQuestionRegionStart();
            InitAnswerRegionStart();

            InitQuestionExplainRegionStart();
            InitQuestionFillRegionStart();
            InitQuestionSelectRegionStart();
            InitQuestionJudgeRegionStart();
            InitQuestionMultiSelectRegionStart();
            InitQuestionComplexRegionStart();

            InitAnswerExplainRegionStart();
            InitAnswerFillRegionStart();
            InitAnswerSelectRegion();
            InitAnswerJudgeRegionStart();
            InitAnswerMultiSelectRegion();
            InitAnswerComplexRegionStart();
        }

        #region 初始化匹配
        public override void InitQuestionRegionStart()
        {
            // The base version runs first, so the template's question region mark is appended
            // after whatever the base leaves in the list.
            base.InitQuestionRegionStart();

            QuestionRegionStart.Add(Markup.QuestionRegion);
        }

        public override void InitAnswerRegionStart()
        {
            base.InitAnswerRegionStart();

            AnswerRegionStart.Add(Markup.AnswerRegion);
      }


        public override void InitQuestionExplainRegionStart()
        {
            base.InitQuestionExplainRegionStart();

            QuestionExplainRegionStart.Add(Keys[0]);
        }

        public override void InitQuestionFillRegionStart()
        {
            base.InitQuestionFillRegionStart();
            QuestionFillRegionStart.Add(Keys[1]);
        }

        public override void InitQuestionSelectRegionStart()
        {
            base.InitQuestionSelectRegionStart();
            QuestionSelectRegionStart.Add(Keys[2]);
        }

        public override void InitQuestionMultiSelectRegionStart()
        {
            base.InitQuestionMultiSelectRegionStart();
            QuestionMultiSelectRegionStart.Add(Keys[3]);
        }

        public override void InitQuestionJudgeRegionStart()
        {
            base.InitQuestionJudgeRegionStart();
            QuestionJudgeRegionStart.Add(Keys[4]);
        }

        public override void InitQuestionComplexRegionStart()
        {
            base.InitQuestionComplexRegionStart();
            QuestionComplexRegionStart.Add(Keys[5]);
        }

        //初始化答案匹配关键字
        public override void InitAnswerExplainRegionStart()
        {
            base.InitAnswerExplainRegionStart();
            AnswerExplainRegionStart.Add(Keys[0]);
        }

        public override void InitAnswerFillRegionStart()
        {
            base.InitAnswerFillRegionStart();
            AnswerFillRegionStart.Add(Keys[1]);
        }

        /// <summary>
        /// The answer-side select and multi-select initializers lack the Start suffix in their
        /// names, yet they still fill the ...RegionStart lists like the others.
        /// </summary>
        public override void InitAnswerSelectRegion()
        {
            base.InitAnswerSelectRegion();
            AnswerSelectRegionStart.Add(Keys[2]);
        }

        public override void InitAnswerMultiSelectRegion()
        {
            base.InitAnswerMultiSelectRegion();
            AnswerMultiSelectRegionStart.Add(Keys[3]);
        }

        public override void InitAnswerJudgeRegionStart()
        {
            base.InitAnswerJudgeRegionStart();
            AnswerJudgeRegionStart.Add(Keys[4]);
        } 

        public override void InitAnswerComplexRegionStart()
        {
            base.InitAnswerComplexRegionStart();
            AnswerComplexRegionStart.Add(Keys[5]);
        }
        #endregion
    }
}

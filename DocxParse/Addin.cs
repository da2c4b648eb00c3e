/*
 * Ribbon button handlers that each open a Word add-in view. Three handlers first call the
 * inherited version check and return silently if it fails: two of them show a task pane control
 * and the third shows a modal upload form. The question library and paper library panes open
 * without that check. Panes go through the inherited ViewActivePane with a width and a title,
 * while the upload form takes the active document's folder and name from the Word application
 * cached in OfficeCache.
 */
using System;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Interop.Word;
using DocxParse.common;
using Newtonsoft.Json;
using System.IO;
using System.Windows.Forms;
using IAddin;
namespace DocxParse
{
    public class Addin : AbstractAddin
    {


   
     
        /// <summary>
        /// Returns before any pane is built when the version check fails.
        /// </summary>
        public void ToParse(object sender, RibbonControlEventArgs e)
        {
            if (!checkVersionEnable())
            {
                return;
            }

            DocxParse.controls.ParserResultView control = new DocxParse.controls.ParserResultView();
            ViewActivePane(control, 280, "导入试题");
        }

        public void CreateExamination(object sender, RibbonControlEventArgs e)
        {

            if (!checkVersionEnable())
            {
                return;
            }
            DocxParse.controls.CreateExamination control = new DocxParse.controls.CreateExamination();
            ViewActivePane(control, 280, "录入试题");
        }

        /// <summary>
        /// The catch rethrows unchanged, so a failure while building the pane still reaches the
        /// ribbon caller.
        /// </summary>
        public void CreateQuestion(object sender, RibbonControlEventArgs e)
        {
            try
            {
                DocxParse.controls.UCQuestions control = new DocxParse.controls.UCQuestions();
                ViewActivePane(control, 330, "试题库");
            }
            catch (Exception)
            {
                throw;
            }
           
        }
        public void CreatePaper(object sender, RibbonControlEventArgs e)
        {

            DocxParse.controls.UCPapers control = new DocxParse.controls.UCPapers();
            ViewActivePane(control, 330, "试卷库");
        }

        public void StartPaperUpLoad(object sender, RibbonControlEventArgs e)
        {
            if (!checkVersionEnable())
            {
                return;
            }
            CloudResource.Forms.FmPaperUpLoad fm = null;
            // With no cached Word application nothing is shown; ShowDialog blocks until the form
            // closes, and the form is disposed after that.
            if (IAddin.OfficeCache.WordApplication != null)
            {
                fm = new CloudResource.Forms.FmPaperUpLoad(IAddin.OfficeCache.WordApplication, OfficeCache.WordApplication.ActiveDocument.Path, OfficeCache.WordApplication.ActiveDocument.Name);
                fm.StartPosition = FormStartPosition.CenterScreen;
                fm.ShowDialog();
                fm.Dispose();

            }
        }
    }

}

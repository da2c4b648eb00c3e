// Stand-in for the host program (Word): it opens the .docx named on its command line in the Office
// stand-in, starts the add-in through DocxParse.ThisAddIn with that Word and its task panes, and shows
// the add-in's five ribbon buttons, the task panes and a plain view of the document.
//   mono WordHost.exe [document.docx]
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DocxParse;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using OfficeStandIn;

namespace WordHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            string path = Path.GetFullPath(args.Length > 0 ? args[0] : "文档1.docx");
            Application.Run(new HostWindow(WordDoc.Open(path)));
        }
    }

    public class HostWindow : Form, CustomTaskPaneCollection
    {
        private readonly WordDoc _document;
        private readonly ThisAddIn _addIn = new ThisAddIn();
        private readonly TextBox _view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, HideSelection = false };
        private readonly Panel _panes = new Panel { Dock = DockStyle.Right, Width = 0 };
        private readonly List<CustomTaskPane> _taskPanes = new List<CustomTaskPane>();
        private string _shown;

        public HostWindow(WordDoc document)
        {
            _document = document;
            Text = document.Name + " - Word";
            Size = new Size(1000, 760);
            ToolStrip ribbon = new ToolStrip { Dock = DockStyle.Top };
            Controls.Add(_view);
            Controls.Add(new Splitter { Dock = DockStyle.Right });
            Controls.Add(_panes);
            Controls.Add(ribbon);
            _addIn.Startup(new WordApp(document), this);
            Addin addin = _addIn.Addin;
            add(ribbon, "导入试题", addin.ToParse);
            add(ribbon, "录入试题", addin.CreateExamination);
            add(ribbon, "试题库", addin.CreateQuestion);
            add(ribbon, "试卷库", addin.CreatePaper);
            add(ribbon, "上传试卷", addin.StartPaperUpLoad);
            ribbon.Items.Add(new ToolStripSeparator());
            ribbon.Items.Add("保存", null, (s, e) => _document.Save());
            // The view follows the document; clicking in it moves Word's selection.
            Timer refresh = new Timer { Interval = 500 };
            refresh.Tick += (s, e) => showDocument();
            refresh.Start();
            _view.MouseUp += (s, e) => select();
            _view.KeyUp += (s, e) => select();
            showDocument();
        }

        private void add(ToolStrip ribbon, string text, Action<object, RibbonControlEventArgs> handler)
        {
            ribbon.Items.Add(text, null, (s, e) =>
            {
                try
                {
                    // The handler gets the ToolStripItem as sender and a null
                    // RibbonControlEventArgs, unlike a VSTO ribbon, which passes the ribbon
                    // control and non-null event args.
                    handler(s, null);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, text);
                }
            });
        }

        private void showDocument()
        {
            string text = _document.Text.Replace('\u0001', '□');
            if (text != _shown)
            {
                _shown = text;
                _view.Text = text.Replace("\r", "\r\n");
            }
        }

        private void select()
        {
            int start = _view.Text.Substring(0, _view.SelectionStart).Replace("\r\n", "\r").Length;
            object from = start;
            object to = start + _view.SelectedText.Replace("\r\n", "\r").Length;
            _document.Range(ref from, ref to).Select();
        }

        public CustomTaskPane Add(UserControl control, string title)
        {
            TaskPane pane = new TaskPane(this, control, title);
            _taskPanes.Add(pane);
            return pane;
        }

        public IEnumerator<CustomTaskPane> GetEnumerator()
        {
            return _taskPanes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private class TaskPane : CustomTaskPane
        {
            private readonly HostWindow _host;
            private readonly GroupBox _frame;

            public TaskPane(HostWindow host, UserControl control, string title)
            {
                _host = host;
                Control = control;
                Title = title;
                _frame = new GroupBox { Text = title, Dock = DockStyle.Fill };
                control.Dock = DockStyle.Fill;
                _frame.Controls.Add(control);
            }

            public UserControl Control { get; private set; }
            public string Title { get; private set; }

            public int Width
            {
                get { return _frame.Width; }
                set { _host._panes.Width = value; }
            }

            /// <summary>
            /// The task-pane area shows one pane at a time.
            /// </summary>
            public bool Visible
            {
                get { return _frame.Parent != null; }
                set
                {
                    // Showing a pane here hides whichever pane was shown, unlike Office, where
                    // several custom task panes can be visible at once.
                    _host._panes.Controls.Clear();
                    if (value)
                    {
                        _host._panes.Controls.Add(_frame);
                    }
                }
            }
        }
    }
}

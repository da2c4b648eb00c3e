namespace DocxParse.controls
{
    partial class UCPapers
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.pnlTab2Main = new System.Windows.Forms.Panel();
            this.ehMyRes = new System.Windows.Forms.Integration.ElementHost();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.cbxYearWD = new NORNELOR.Controls.WinControls.ComBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.cbxWDType = new NORNELOR.Controls.WinControls.ComBoxEx();
            this.label8 = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.tbxMyResSearch = new NORNELOR.Controls.WinControls.TextBoxEx();
            this.btnMySearch = new NORNELOR.Controls.WinControls.ButtonEx();
            this.panel7 = new System.Windows.Forms.Panel();
            this.pageCtrMyRes = new NORNELOR.Controls.WinControls.PagerCtrl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pnlTab1Main = new System.Windows.Forms.Panel();
            this.ehSynchronRes = new System.Windows.Forms.Integration.ElementHost();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlSplit2Tab1 = new System.Windows.Forms.Panel();
            this.pnlSplit1Tab1 = new System.Windows.Forms.Panel();
            this.comboBox6 = new NORNELOR.Controls.WinControls.ComBoxEx();
            this.cbxPX = new NORNELOR.Controls.WinControls.ComBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.cbxYearTB = new NORNELOR.Controls.WinControls.ComBoxEx();
            this.label4 = new System.Windows.Forms.Label();
            this.cbxTBType = new NORNELOR.Controls.WinControls.ComBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tbxSyncResSearch = new NORNELOR.Controls.WinControls.TextBoxEx();
            this.btnTBSearch = new NORNELOR.Controls.WinControls.ButtonEx();
            this.pnlPageCon = new System.Windows.Forms.Panel();
            this.pageCtrSyncRes = new NORNELOR.Controls.WinControls.PagerCtrl();
            this.tabConMain = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tvwDirectory = new System.Windows.Forms.TreeView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxVersion = new NORNELOR.Controls.WinControls.ComBoxEx();
            this.tvwImage = new System.Windows.Forms.ImageList(this.components);
            this.WorkingArea = new NORNELOR.Controls.UserControls.CustomPanel();
            this.tabPage3.SuspendLayout();
            this.pnlTab2Main.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel7.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlTab1Main.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnlPageCon.SuspendLayout();
            this.tabConMain.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.pnlTab2Main);
            this.tabPage3.Controls.Add(this.panel7);
            this.tabPage3.Location = new System.Drawing.Point(4, 28);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPage3.Size = new System.Drawing.Size(324, 821);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "我的试卷";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // pnlTab2Main
            // 
            this.pnlTab2Main.Controls.Add(this.ehMyRes);
            this.pnlTab2Main.Controls.Add(this.panel6);
            this.pnlTab2Main.Controls.Add(this.panel13);
            this.pnlTab2Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTab2Main.Location = new System.Drawing.Point(4, 5);
            this.pnlTab2Main.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pnlTab2Main.Name = "pnlTab2Main";
            this.pnlTab2Main.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.pnlTab2Main.Size = new System.Drawing.Size(316, 771);
            this.pnlTab2Main.TabIndex = 11;
            // 
            // ehMyRes
            // 
            this.ehMyRes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ehMyRes.Location = new System.Drawing.Point(10, 105);
            this.ehMyRes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ehMyRes.Name = "ehMyRes";
            this.ehMyRes.Size = new System.Drawing.Size(296, 666);
            this.ehMyRes.TabIndex = 9;
            this.ehMyRes.Child = null;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.panel8);
            this.panel6.Controls.Add(this.panel11);
            this.panel6.Controls.Add(this.cbxYearWD);
            this.panel6.Controls.Add(this.label7);
            this.panel6.Controls.Add(this.cbxWDType);
            this.panel6.Controls.Add(this.label8);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(10, 50);
            this.panel6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(296, 55);
            this.panel6.TabIndex = 0;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel8.Location = new System.Drawing.Point(0, 54);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(296, 1);
            this.panel8.TabIndex = 9;
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(296, 1);
            this.panel11.TabIndex = 8;
            // 
            // cbxYearWD
            // 
            this.cbxYearWD.BorderColor = System.Drawing.Color.Empty;
            this.cbxYearWD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxYearWD.FormattingEnabled = true;
            this.cbxYearWD.Location = new System.Drawing.Point(179, 13);
            this.cbxYearWD.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbxYearWD.Name = "cbxYearWD";
            this.cbxYearWD.Size = new System.Drawing.Size(85, 27);
            this.cbxYearWD.TabIndex = 3;
            this.cbxYearWD.Text = "全部";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(136, 6);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 42);
            this.label7.TabIndex = 2;
            this.label7.Text = "试卷年份";
            // 
            // cbxWDType
            // 
            this.cbxWDType.BorderColor = System.Drawing.Color.Empty;
            this.cbxWDType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxWDType.FormattingEnabled = true;
            this.cbxWDType.Location = new System.Drawing.Point(43, 13);
            this.cbxWDType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbxWDType.Name = "cbxWDType";
            this.cbxWDType.Size = new System.Drawing.Size(85, 27);
            this.cbxWDType.TabIndex = 1;
            this.cbxWDType.Text = "全部";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(2, 16);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 20);
            this.label8.TabIndex = 0;
            this.label8.Text = "分类";
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.tbxMyResSearch);
            this.panel13.Controls.Add(this.btnMySearch);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Location = new System.Drawing.Point(10, 0);
            this.panel13.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(296, 50);
            this.panel13.TabIndex = 8;
            // 
            // tbxMyResSearch
            // 
            this.tbxMyResSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxMyResSearch.Location = new System.Drawing.Point(2, 13);
            this.tbxMyResSearch.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tbxMyResSearch.Name = "tbxMyResSearch";
            this.tbxMyResSearch.Size = new System.Drawing.Size(200, 25);
            this.tbxMyResSearch.TabIndex = 6;
            this.tbxMyResSearch.WaterMarkText = null;
            // 
            // btnMySearch
            // 
            this.btnMySearch.BackColor = System.Drawing.Color.White;
            this.btnMySearch.BorderColor = System.Drawing.Color.Empty;
            this.btnMySearch.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(251, 180, 59);
            this.btnMySearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMySearch.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnMySearch.Location = new System.Drawing.Point(212, 9);
            this.btnMySearch.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnMySearch.Name = "btnMySearch";
            this.btnMySearch.Radius = 4;
            this.btnMySearch.Size = new System.Drawing.Size(52, 31);
            this.btnMySearch.TabIndex = 5;
            this.btnMySearch.Text = "搜索";
            this.btnMySearch.UseVisualStyleBackColor = false;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.pageCtrMyRes);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(4, 776);
            this.panel7.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(316, 40);
            this.panel7.TabIndex = 8;
            // 
            // pageCtrMyRes
            // 
            this.pageCtrMyRes.BackColor = System.Drawing.SystemColors.Window;
            this.pageCtrMyRes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageCtrMyRes.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.pageCtrMyRes.ForeColor = System.Drawing.Color.FromArgb(40, 78, 151);
            this.pageCtrMyRes.IsShowOther = false;
            this.pageCtrMyRes.JumpText = "跳转";
            this.pageCtrMyRes.Location = new System.Drawing.Point(0, 0);
            this.pageCtrMyRes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pageCtrMyRes.Name = "pageCtrMyRes";
            this.pageCtrMyRes.PageIndex = 1;
            this.pageCtrMyRes.PageSize = 100;
            this.pageCtrMyRes.RecordCount = 0;
            this.pageCtrMyRes.Size = new System.Drawing.Size(316, 40);
            this.pageCtrMyRes.TabIndex = 2;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pnlTab1Main);
            this.tabPage2.Controls.Add(this.pnlPageCon);
            this.tabPage2.Location = new System.Drawing.Point(4, 28);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabPage2.Size = new System.Drawing.Size(324, 821);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "同步试卷";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // pnlTab1Main
            // 
            this.pnlTab1Main.Controls.Add(this.ehSynchronRes);
            this.pnlTab1Main.Controls.Add(this.panel9);
            this.pnlTab1Main.Controls.Add(this.panel4);
            this.pnlTab1Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTab1Main.Location = new System.Drawing.Point(4, 5);
            this.pnlTab1Main.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pnlTab1Main.Name = "pnlTab1Main";
            this.pnlTab1Main.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.pnlTab1Main.Size = new System.Drawing.Size(316, 771);
            this.pnlTab1Main.TabIndex = 9;
            // 
            // ehSynchronRes
            // 
            this.ehSynchronRes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ehSynchronRes.Location = new System.Drawing.Point(10, 150);
            this.ehSynchronRes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ehSynchronRes.Name = "ehSynchronRes";
            this.ehSynchronRes.Size = new System.Drawing.Size(296, 621);
            this.ehSynchronRes.TabIndex = 1;
            this.ehSynchronRes.Child = null;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.label2);
            this.panel9.Controls.Add(this.pnlSplit2Tab1);
            this.panel9.Controls.Add(this.pnlSplit1Tab1);
            this.panel9.Controls.Add(this.comboBox6);
            this.panel9.Controls.Add(this.cbxPX);
            this.panel9.Controls.Add(this.label5);
            this.panel9.Controls.Add(this.cbxYearTB);
            this.panel9.Controls.Add(this.label4);
            this.panel9.Controls.Add(this.cbxTBType);
            this.panel9.Controls.Add(this.label3);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(10, 50);
            this.panel9.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(296, 100);
            this.panel9.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(136, 46);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 42);
            this.label2.TabIndex = 10;
            this.label2.Text = "资源范围";
            this.label2.Visible = false;
            // 
            // pnlSplit2Tab1
            // 
            this.pnlSplit2Tab1.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.pnlSplit2Tab1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSplit2Tab1.Location = new System.Drawing.Point(0, 99);
            this.pnlSplit2Tab1.Name = "pnlSplit2Tab1";
            this.pnlSplit2Tab1.Size = new System.Drawing.Size(296, 1);
            this.pnlSplit2Tab1.TabIndex = 9;
            // 
            // pnlSplit1Tab1
            // 
            this.pnlSplit1Tab1.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.pnlSplit1Tab1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSplit1Tab1.Location = new System.Drawing.Point(0, 0);
            this.pnlSplit1Tab1.Name = "pnlSplit1Tab1";
            this.pnlSplit1Tab1.Size = new System.Drawing.Size(296, 1);
            this.pnlSplit1Tab1.TabIndex = 8;
            // 
            // comboBox6
            // 
            this.comboBox6.BorderColor = System.Drawing.Color.Empty;
            this.comboBox6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox6.FormattingEnabled = true;
            this.comboBox6.Location = new System.Drawing.Point(179, 53);
            this.comboBox6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(85, 27);
            this.comboBox6.TabIndex = 7;
            this.comboBox6.Text = "全部";
            this.comboBox6.Visible = false;
            // 
            // cbxPX
            // 
            this.cbxPX.BorderColor = System.Drawing.Color.Empty;
            this.cbxPX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxPX.FormattingEnabled = true;
            this.cbxPX.Items.AddRange(new object[] {
            "上传时间",
            "综合排序",
            "收藏量",
            "使用量",
            "访问量",
            "评分"});
            this.cbxPX.Location = new System.Drawing.Point(43, 53);
            this.cbxPX.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbxPX.Name = "cbxPX";
            this.cbxPX.Size = new System.Drawing.Size(85, 27);
            this.cbxPX.TabIndex = 5;
            this.cbxPX.Text = "上传时间";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 56);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 20);
            this.label5.TabIndex = 4;
            this.label5.Text = "排序";
            // 
            // cbxYearTB
            // 
            this.cbxYearTB.BorderColor = System.Drawing.Color.Empty;
            this.cbxYearTB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxYearTB.FormattingEnabled = true;
            this.cbxYearTB.Location = new System.Drawing.Point(179, 13);
            this.cbxYearTB.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbxYearTB.Name = "cbxYearTB";
            this.cbxYearTB.Size = new System.Drawing.Size(85, 27);
            this.cbxYearTB.TabIndex = 3;
            this.cbxYearTB.Text = "全部";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(136, 6);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 42);
            this.label4.TabIndex = 2;
            this.label4.Text = "试卷年份";
            // 
            // cbxTBType
            // 
            this.cbxTBType.BorderColor = System.Drawing.Color.Empty;
            this.cbxTBType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxTBType.FormattingEnabled = true;
            this.cbxTBType.Location = new System.Drawing.Point(43, 13);
            this.cbxTBType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbxTBType.Name = "cbxTBType";
            this.cbxTBType.Size = new System.Drawing.Size(85, 27);
            this.cbxTBType.TabIndex = 1;
            this.cbxTBType.Text = "全部";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 16);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "分类";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tbxSyncResSearch);
            this.panel4.Controls.Add(this.btnTBSearch);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(10, 0);
            this.panel4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(296, 50);
            this.panel4.TabIndex = 8;
            // 
            // tbxSyncResSearch
            // 
            this.tbxSyncResSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxSyncResSearch.Location = new System.Drawing.Point(4, 12);
            this.tbxSyncResSearch.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tbxSyncResSearch.Name = "tbxSyncResSearch";
            this.tbxSyncResSearch.Size = new System.Drawing.Size(200, 25);
            this.tbxSyncResSearch.TabIndex = 6;
            this.tbxSyncResSearch.WaterMarkText = null;
            // 
            // btnTBSearch
            // 
            this.btnTBSearch.BackColor = System.Drawing.Color.White;
            this.btnTBSearch.BorderColor = System.Drawing.Color.Empty;
            this.btnTBSearch.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(251, 180, 59);
            this.btnTBSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTBSearch.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnTBSearch.Location = new System.Drawing.Point(212, 9);
            this.btnTBSearch.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnTBSearch.Name = "btnTBSearch";
            this.btnTBSearch.Radius = 4;
            this.btnTBSearch.Size = new System.Drawing.Size(52, 31);
            this.btnTBSearch.TabIndex = 5;
            this.btnTBSearch.Text = "搜索";
            this.btnTBSearch.UseVisualStyleBackColor = false;
            // 
            // pnlPageCon
            // 
            this.pnlPageCon.Controls.Add(this.pageCtrSyncRes);
            this.pnlPageCon.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPageCon.Location = new System.Drawing.Point(4, 776);
            this.pnlPageCon.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pnlPageCon.Name = "pnlPageCon";
            this.pnlPageCon.Size = new System.Drawing.Size(316, 40);
            this.pnlPageCon.TabIndex = 7;
            // 
            // pageCtrSyncRes
            // 
            this.pageCtrSyncRes.BackColor = System.Drawing.SystemColors.Window;
            this.pageCtrSyncRes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageCtrSyncRes.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.pageCtrSyncRes.ForeColor = System.Drawing.Color.FromArgb(40, 78, 151);
            this.pageCtrSyncRes.IsShowOther = false;
            this.pageCtrSyncRes.JumpText = "跳转";
            this.pageCtrSyncRes.Location = new System.Drawing.Point(0, 0);
            this.pageCtrSyncRes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pageCtrSyncRes.Name = "pageCtrSyncRes";
            this.pageCtrSyncRes.PageIndex = 1;
            this.pageCtrSyncRes.PageSize = 100;
            this.pageCtrSyncRes.RecordCount = 0;
            this.pageCtrSyncRes.Size = new System.Drawing.Size(316, 40);
            this.pageCtrSyncRes.TabIndex = 0;
            // 
            // tabConMain
            // 
            this.tabConMain.Controls.Add(this.tabPage1);
            this.tabConMain.Controls.Add(this.tabPage2);
            this.tabConMain.Controls.Add(this.tabPage3);
            this.tabConMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabConMain.Location = new System.Drawing.Point(0, 0);
            this.tabConMain.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabConMain.Name = "tabConMain";
            this.tabConMain.SelectedIndex = 0;
            this.tabConMain.Size = new System.Drawing.Size(332, 853);
            this.tabConMain.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tvwDirectory);
            this.tabPage1.Controls.Add(this.panel3);
            this.tabPage1.Location = new System.Drawing.Point(4, 28);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.tabPage1.Size = new System.Drawing.Size(324, 821);
            this.tabPage1.TabIndex = 3;
            this.tabPage1.Text = "教材版本";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tvwDirectory
            // 
            this.tvwDirectory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvwDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwDirectory.Location = new System.Drawing.Point(10, 45);
            this.tvwDirectory.Name = "tvwDirectory";
            this.tvwDirectory.Size = new System.Drawing.Size(304, 776);
            this.tvwDirectory.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.cbxVersion);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(10, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(304, 45);
            this.panel3.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 44);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(304, 1);
            this.panel1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "教材版本";
            // 
            // cbxVersion
            // 
            this.cbxVersion.BorderColor = System.Drawing.Color.Empty;
            this.cbxVersion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxVersion.FormattingEnabled = true;
            this.cbxVersion.Location = new System.Drawing.Point(73, 12);
            this.cbxVersion.Name = "cbxVersion";
            this.cbxVersion.Size = new System.Drawing.Size(152, 27);
            this.cbxVersion.TabIndex = 0;
            this.cbxVersion.Text = "---请选择---";
            // 
            // tvwImage
            // 
            this.tvwImage.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.tvwImage.Images.Add(new System.Drawing.Bitmap(16, 16));
            this.tvwImage.TransparentColor = System.Drawing.Color.Transparent;
            this.tvwImage.Images.SetKeyName(0, "file.png");
            this.tvwImage.Images.SetKeyName(1, "content.png");
            // 
            // WorkingArea
            // 
            this.WorkingArea.AutoSize = true;
            this.WorkingArea.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.WorkingArea.BorderColor = System.Drawing.Color.FromArgb(181, 181, 181);
            this.WorkingArea.IsRoundBorder = false;
            this.WorkingArea.IsShowCaption = false;
            this.WorkingArea.Location = new System.Drawing.Point(28, 67);
            this.WorkingArea.Margin = new System.Windows.Forms.Padding(7, 13, 7, 13);
            this.WorkingArea.Name = "WorkingArea";
            this.WorkingArea.Padding = new System.Windows.Forms.Padding(23, 0, 23, 0);
            this.WorkingArea.Size = new System.Drawing.Size(256, 1818);
            this.WorkingArea.TabIndex = 1;
            // 
            // UCPapers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.Controls.Add(this.tabConMain);
            this.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "UCPapers";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 8, 8);
            this.Size = new System.Drawing.Size(340, 861);
            this.tabPage3.ResumeLayout(false);
            this.pnlTab2Main.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.pnlTab1Main.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnlPageCon.ResumeLayout(false);
            this.tabConMain.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel pnlPageCon;
        private System.Windows.Forms.TabControl tabConMain;
        private NORNELOR.Controls.WinControls.PagerCtrl pageCtrSyncRes;
        private NORNELOR.Controls.WinControls.PagerCtrl pageCtrMyRes;
        private System.Windows.Forms.ImageList tvwImage;
        private System.Windows.Forms.Panel pnlTab1Main;
        private System.Windows.Forms.Integration.ElementHost ehSynchronRes;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlSplit2Tab1;
        private System.Windows.Forms.Panel pnlSplit1Tab1;
        private NORNELOR.Controls.WinControls.ComBoxEx comboBox6;
        private NORNELOR.Controls.WinControls.ComBoxEx cbxPX;
        private System.Windows.Forms.Label label5;
        private NORNELOR.Controls.WinControls.ComBoxEx cbxYearTB;
        private System.Windows.Forms.Label label4;
        private NORNELOR.Controls.WinControls.ComBoxEx cbxTBType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel4;
        private NORNELOR.Controls.WinControls.TextBoxEx tbxSyncResSearch;
        private NORNELOR.Controls.WinControls.ButtonEx btnTBSearch;
        private System.Windows.Forms.Panel pnlTab2Main;
        private System.Windows.Forms.Integration.ElementHost ehMyRes;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel11;
        private NORNELOR.Controls.WinControls.ComBoxEx cbxYearWD;
        private System.Windows.Forms.Label label7;
        private NORNELOR.Controls.WinControls.ComBoxEx cbxWDType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel13;
        private NORNELOR.Controls.WinControls.TextBoxEx tbxMyResSearch;
        private NORNELOR.Controls.WinControls.ButtonEx btnMySearch;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TreeView tvwDirectory;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private NORNELOR.Controls.WinControls.ComBoxEx cbxVersion;
        private NORNELOR.Controls.UserControls.CustomPanel WorkingArea;
        private System.Windows.Forms.Panel panel1;
    }
}

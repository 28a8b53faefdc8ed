using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
    public partial class FrmUpload : FormBase
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗口初始化代码块

        private IContainer components = null;
        private PictureBox PBClose;
        private PictureBox pictureBox1;
        private PictureBox PBStepBar;
        private PictureBox PBSelectCourse;
        private PictureBox PBCancel;
        public PictureBox PBPre;
        public PictureBox PBNext;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label lblProgress;
        private Panel panelStep1;
        private TextBox tbName;
        private ComboBox cbRootClass;
        private ComboBox cbChildClass;
        private RadioButton rbFree;
        private RadioButton rbFee;
        private TextBox tbPrice;
        private TextBox tbIntro;
        private WebBrowser webBrowser1;
        private ProgressBar progressBar1;

        private void InitializeComponent()
        {
            this.PBClose = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.PBStepBar = new PictureBox();
            this.PBSelectCourse = new PictureBox();
            this.PBCancel = new PictureBox();
            this.PBPre = new PictureBox();
            this.PBNext = new PictureBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.lblProgress = new Label();
            this.panelStep1 = new Panel();
            this.tbName = new TextBox();
            this.cbRootClass = new ComboBox();
            this.cbChildClass = new ComboBox();
            this.rbFree = new RadioButton();
            this.rbFee = new RadioButton();
            this.tbPrice = new TextBox();
            this.tbIntro = new TextBox();
            this.webBrowser1 = new WebBrowser();
            this.progressBar1 = new ProgressBar();
            ((ISupportInitialize)(this.PBClose)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.PBStepBar)).BeginInit();
            ((ISupportInitialize)(this.PBSelectCourse)).BeginInit();
            ((ISupportInitialize)(this.PBCancel)).BeginInit();
            ((ISupportInitialize)(this.PBPre)).BeginInit();
            ((ISupportInitialize)(this.PBNext)).BeginInit();
            this.panelStep1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PBClose
            // 
            this.PBClose.Cursor = Cursors.Hand;
            this.PBClose.Image = Resources.ButtonClose;
            this.PBClose.Location = new Point(694, 12);
            this.PBClose.Name = "PBClose";
            this.PBClose.Size = new Size(14, 14);
            this.PBClose.TabIndex = 1;
            this.PBClose.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.NoticeInfomation;
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(26, 29);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // PBStepBar
            // 
            this.PBStepBar.Image = Resources.Uploadbar1;
            this.PBStepBar.Location = new Point(12, 50);
            this.PBStepBar.Name = "PBStepBar";
            this.PBStepBar.Size = new Size(696, 40);
            this.PBStepBar.TabIndex = 3;
            this.PBStepBar.TabStop = false;
            // 
            // PBSelectCourse
            // 
            this.PBSelectCourse.Cursor = Cursors.Hand;
            this.PBSelectCourse.Image = Resources.ButtonSelectCourse;
            this.PBSelectCourse.Location = new Point(12, 100);
            this.PBSelectCourse.Name = "PBSelectCourse";
            this.PBSelectCourse.Size = new Size(123, 32);
            this.PBSelectCourse.TabIndex = 4;
            this.PBSelectCourse.TabStop = false;
            // 
            // PBCancel
            // 
            this.PBCancel.Cursor = Cursors.Hand;
            this.PBCancel.Image = Resources.ButtonUploadCancel;
            this.PBCancel.Location = new Point(140, 446);
            this.PBCancel.Name = "PBCancel";
            this.PBCancel.Size = new Size(140, 42);
            this.PBCancel.TabIndex = 5;
            this.PBCancel.TabStop = false;
            // 
            // PBPre
            // 
            this.PBPre.Cursor = Cursors.Hand;
            this.PBPre.Image = Resources.ButtonUploadPre;
            this.PBPre.Location = new Point(290, 446);
            this.PBPre.Name = "PBPre";
            this.PBPre.Size = new Size(140, 42);
            this.PBPre.TabIndex = 6;
            this.PBPre.TabStop = false;
            // 
            // PBNext
            // 
            this.PBNext.Cursor = Cursors.Hand;
            this.PBNext.Image = Resources.ButtonUploadNext;
            this.PBNext.Location = new Point(440, 446);
            this.PBNext.Name = "PBNext";
            this.PBNext.Size = new Size(140, 42);
            this.PBNext.TabIndex = 7;
            this.PBNext.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(56, 17);
            this.label1.Name = "label1";
            this.label1.TabIndex = 8;
            this.label1.Text = "发布课程";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 15);
            this.label2.Name = "label2";
            this.label2.TabIndex = 9;
            this.label2.Text = "课程名称：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 55);
            this.label3.Name = "label3";
            this.label3.TabIndex = 10;
            this.label3.Text = "课程分类：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(20, 95);
            this.label4.Name = "label4";
            this.label4.TabIndex = 11;
            this.label4.Text = "课程价格：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(356, 95);
            this.label5.Name = "label5";
            this.label5.TabIndex = 12;
            this.label5.Text = "元";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(20, 135);
            this.label6.Name = "label6";
            this.label6.TabIndex = 13;
            this.label6.Text = "课程简介：";
            // 
            // tbName
            // 
            this.tbName.BorderStyle = BorderStyle.FixedSingle;
            this.tbName.MaxLength = 100;
            this.tbName.Location = new Point(110, 12);
            this.tbName.Name = "tbName";
            this.tbName.Size = new Size(400, 21);
            this.tbName.TabIndex = 14;
            // 
            // cbRootClass
            // 
            this.cbRootClass.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbRootClass.Location = new Point(110, 52);
            this.cbRootClass.Name = "cbRootClass";
            this.cbRootClass.Size = new Size(195, 20);
            this.cbRootClass.TabIndex = 15;
            // 
            // cbChildClass
            // 
            this.cbChildClass.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbChildClass.Location = new Point(315, 52);
            this.cbChildClass.Name = "cbChildClass";
            this.cbChildClass.Size = new Size(195, 20);
            this.cbChildClass.TabIndex = 16;
            // 
            // rbFree
            // 
            this.rbFree.AutoSize = true;
            this.rbFree.Text = "免费";
            this.rbFree.UseVisualStyleBackColor = true;
            this.rbFree.Location = new Point(110, 93);
            this.rbFree.Name = "rbFree";
            this.rbFree.Size = new Size(60, 16);
            this.rbFree.TabIndex = 17;
            // 
            // rbFee
            // 
            this.rbFee.AutoSize = true;
            this.rbFee.Text = "收费";
            this.rbFee.UseVisualStyleBackColor = true;
            this.rbFee.Location = new Point(180, 93);
            this.rbFee.Name = "rbFee";
            this.rbFee.Size = new Size(60, 16);
            this.rbFee.TabIndex = 18;
            // 
            // tbPrice
            // 
            this.tbPrice.BorderStyle = BorderStyle.FixedSingle;
            this.tbPrice.Location = new Point(250, 92);
            this.tbPrice.Name = "tbPrice";
            this.tbPrice.Size = new Size(100, 21);
            this.tbPrice.TabIndex = 19;
            // 
            // tbIntro
            // 
            this.tbIntro.BorderStyle = BorderStyle.FixedSingle;
            this.tbIntro.Multiline = true;
            this.tbIntro.ScrollBars = ScrollBars.Vertical;
            this.tbIntro.Location = new Point(110, 132);
            this.tbIntro.Name = "tbIntro";
            this.tbIntro.Size = new Size(560, 180);
            this.tbIntro.TabIndex = 20;
            // 
            // webBrowser1
            // 
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            this.webBrowser1.Location = new Point(12, 140);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(696, 250);
            this.webBrowser1.TabIndex = 21;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(12, 398);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(696, 16);
            this.progressBar1.TabIndex = 22;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Text = "正在上传...";
            this.lblProgress.Location = new Point(12, 420);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.TabIndex = 23;
            // 
            // panelStep1
            // 
            this.panelStep1.Controls.Add(this.label2);
            this.panelStep1.Controls.Add(this.label3);
            this.panelStep1.Controls.Add(this.label4);
            this.panelStep1.Controls.Add(this.label5);
            this.panelStep1.Controls.Add(this.label6);
            this.panelStep1.Controls.Add(this.tbName);
            this.panelStep1.Controls.Add(this.cbRootClass);
            this.panelStep1.Controls.Add(this.cbChildClass);
            this.panelStep1.Controls.Add(this.rbFree);
            this.panelStep1.Controls.Add(this.rbFee);
            this.panelStep1.Controls.Add(this.tbPrice);
            this.panelStep1.Controls.Add(this.tbIntro);
            this.panelStep1.Location = new Point(12, 100);
            this.panelStep1.Name = "panelStep1";
            this.panelStep1.Size = new Size(696, 330);
            this.panelStep1.TabIndex = 24;
            // 
            // FrmUpload
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(720, 500);
            this.Controls.Add(this.panelStep1);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PBClose);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.PBStepBar);
            this.Controls.Add(this.PBSelectCourse);
            this.Controls.Add(this.PBCancel);
            this.Controls.Add(this.PBPre);
            this.Controls.Add(this.PBNext);
            this.Name = "FrmUpload";
            this.Text = "FrmUpload";
            ((ISupportInitialize)(this.PBClose)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.PBStepBar)).EndInit();
            ((ISupportInitialize)(this.PBSelectCourse)).EndInit();
            ((ISupportInitialize)(this.PBCancel)).EndInit();
            ((ISupportInitialize)(this.PBPre)).EndInit();
            ((ISupportInitialize)(this.PBNext)).EndInit();
            this.panelStep1.ResumeLayout(false);
            this.panelStep1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion 窗口初始化代码块
    }
}

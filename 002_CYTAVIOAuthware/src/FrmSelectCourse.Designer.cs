using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
	public partial class FrmSelectCourse : FormBase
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

        /// Required designer variable.
        private IContainer components = null;

        private PictureBox PBClose;

        private PictureBox pictureBox1;

        private Label label1;

        private WebBrowser webBrowser1;

        private PictureBox PBOK;

        private void InitializeComponent()
        {
            PBClose       = new PictureBox();
            pictureBox1   = new PictureBox();
            label1        = new Label();
            webBrowser1   = new WebBrowser();
            PBOK          = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)PBClose).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PBOK).BeginInit();
            this.SuspendLayout();
            // 
            // PBClose
            // 
            PBClose.Cursor = Cursors.Hand;
            PBClose.Image = CYTAVIO.Authware.Properties.Resources.ButtonClose;
            PBClose.Location = new System.Drawing.Point(848, 14);
            PBClose.Name = "PBClose";
            PBClose.Size = new System.Drawing.Size(14, 14);
            PBClose.TabIndex = 7;
            PBClose.TabStop = false;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = CYTAVIO.Authware.Properties.Resources.NoticeInfomation;
            pictureBox1.Location = new System.Drawing.Point(12, 12);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(26, 29);
            pictureBox1.TabIndex = 14;
            pictureBox1.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(56, 14);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(77, 12);
            label1.TabIndex = 15;
            label1.Text = "选择视频课程";
            // 
            // webBrowser1
            // 
            webBrowser1.IsWebBrowserContextMenuEnabled = false;
            webBrowser1.Location = new System.Drawing.Point(12, 47);
            webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            webBrowser1.Name = "webBrowser1";
            webBrowser1.ScrollBarsEnabled = false;
            webBrowser1.Size = new System.Drawing.Size(850, 225);
            webBrowser1.TabIndex = 16;
            webBrowser1.WebBrowserShortcutsEnabled = false;
            // 
            // PBOK
            // 
            PBOK.Image = CYTAVIO.Authware.Properties.Resources.ButtonChooseOK;
            PBOK.Location = new System.Drawing.Point(565, 278);
            PBOK.Name = "PBOK";
            PBOK.Size = new System.Drawing.Size(123, 32);
            PBOK.TabIndex = 17;
            PBOK.TabStop = false;
            // 
            // FrmSelectCourse
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(875, 322);
            Controls.Add(PBOK);
            Controls.Add(webBrowser1);
            Controls.Add(label1);
            Controls.Add(pictureBox1);
            Controls.Add(PBClose);
            Name = "FrmSelectCourse";
            Text = "FrmSelectCourse";
            ((System.ComponentModel.ISupportInitialize)PBClose).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)PBOK).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion 窗口初始化代码块
    }
}

/*
 * Shows a website page inside an 800x600 window with a picture that closes it. The public
 * constructor appends the remote course ID to Resources.UrlModifyUpload and passes that address to
 * the protected constructor. The protected constructor builds the controls, hooks border painting
 * and the close click, and then points the embedded browser at the address.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 修改课程信息窗体：在网站的修改页面中编辑已发布的课程
    /// </summary>
    public class FrmEditUpload : FormBase
    {
        private IContainer components;
        private PictureBox PBClose;
        private WebBrowser wbPage;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="remoteWareId">网站上的课程ID</param>
        public FrmEditUpload(int remoteWareId)
            : this(Resources.UrlModifyUpload + remoteWareId)
        {
        }

        /// <summary>
        /// 构造：窗体中打开网站的页面
        /// </summary>
        /// <param name="url">页面地址</param>
        protected FrmEditUpload(string url)
        {
            InitializeComponent();

            this.Paint += this.PaintBorder;
            this.PBClose.Click += (o, e) => this.Close();
            // This must come after InitializeComponent, because wbPage is created there.
            this.wbPage.Navigate(url);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.PBClose = new PictureBox();
            this.wbPage = new WebBrowser();
            ((ISupportInitialize)(this.PBClose)).BeginInit();
            this.SuspendLayout();
            // 
            // PBClose
            // 
            this.PBClose.Cursor = Cursors.Hand;
            this.PBClose.Image = Resources.ButtonClose;
            this.PBClose.Location = new Point(774, 12);
            this.PBClose.Name = "PBClose";
            this.PBClose.Size = new Size(14, 14);
            this.PBClose.TabIndex = 1;
            this.PBClose.TabStop = false;
            // 
            // wbPage
            // 
            this.wbPage.Location = new Point(1, 36);
            this.wbPage.MinimumSize = new Size(20, 20);
            this.wbPage.Name = "wbPage";
            this.wbPage.ScriptErrorsSuppressed = true;
            this.wbPage.Size = new Size(798, 563);
            this.wbPage.TabIndex = 2;
            // 
            // FrmEditUpload
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.wbPage);
            this.Controls.Add(this.PBClose);
            this.Name = "FrmEditUpload";
            this.Text = "FrmEditUpload";
            ((ISupportInitialize)(this.PBClose)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows an about dialog with images, a product description, the running product version and a
 * link. The constructor wires up every behaviour. The form's PaintBorder draws the border. The
 * Load handler fills in the version. Escape, Return, Space or the close image close the form. The
 * link opens Resources.UrlIndex through Common.GotoWebUrl, which also receives the form's
 * ViewUrlErrorCallBack.
 */
using CYTAVIO.Authware.NetworkProxy;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 关于窗体
    /// </summary>
    public class FrmAbout : FormBase
    {
        private IContainer components;
        private PictureBox pictureBox1;
        private PictureBox PBClose;
        private Label label1;
        private Label label2;
        private PictureBox pictureBox2;
        private Label lblVersion;
        private Label label3;
        private Label label5;
        private LinkLabel LLUrl;

        /// <summary>
        /// 构造方法
        /// </summary>
        public FrmAbout()
        {
            InitializeComponent();

            this.Paint += PaintBorder;
            this.Load += (o, e) =>
                             {
                                 // Runs at Load so the label shows the executing assembly's
                                 // version instead of the "[Version]" text set in the designer
                                 // code.
                                 this.lblVersion.Text = Application.ProductVersion.ToString();
                             };
            this.KeyUp += (o, e) =>
                              {
                                  // Only these three keys close the form; any other key is
                                  // ignored.
                                  switch (e.KeyCode)
                                  {
                                      case Keys.Escape:
                                      case Keys.Return:
                                      case Keys.Space:
                                          this.Close();
                                          break;
                                  }
                              };

            this.PBClose.Click += (o, e) => this.Close();
            // The address opened comes from Resources.UrlIndex, not from the label's displayed
            // text.
            this.LLUrl.Click +=(o,e)=>Common.GotoWebUrl(Resources.UrlIndex, this.ViewUrlErrorCallBack);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is never assigned here, so it stays null and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.PBClose = new PictureBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.pictureBox2 = new PictureBox();
            this.lblVersion = new Label();
            this.label3 = new Label();
            this.label5 = new Label();
            this.LLUrl = new LinkLabel();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.PBClose)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.AboutLeft;
            this.pictureBox1.Location = new Point(1, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(240, 340);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // PBClose
            // 
            this.PBClose.Cursor = Cursors.Hand;
            this.PBClose.Image = Resources.ButtonClose;
            this.PBClose.Location = new Point(552, 12);
            this.PBClose.Name = "PBClose";
            this.PBClose.Size = new Size(14, 14);
            this.PBClose.TabIndex = 6;
            this.PBClose.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(261, 41);
            this.label1.Name = "label1";
            this.label1.Size = new Size(293, 132);
            this.label1.TabIndex = 7;
            this.label1.Text = "     示例教育开放平台TM 是示例远程教育集团\r\n\r\n（NYSE:XX）基于第四代互联网技术，依托旗下14个行\r\n\r\n业品牌网站的优秀教学资源和专业教学团队，倾力打造\r\n\r\n的共建共享教育开放平台。平台通过开放的教育理念，\r\n\r\n先进的互联网技术，实现跨地域、跨专业、跨人群全国\r\n\r\n乃至全球教学资源的共建共享。";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new Point(337, 206);
            this.label2.Name = "label2";
            this.label2.Size = new Size(97, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "示例录课助手 V";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Resources.AboutIcon;
            this.pictureBox2.Location = new Point(263, 206);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(47, 50);
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblVersion.Location = new Point(433, 206);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(68, 12);
            this.lblVersion.TabIndex = 10;
            this.lblVersion.Text = "[Version]";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(337, 231);
            this.label3.Name = "label3";
            this.label3.Size = new Size(101, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "Copyright © 2013";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(337, 277);
            this.label5.Name = "label5";
            this.label5.Size = new Size(119, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "All Rights Reserved";
            // 
            // LLUrl
            // 
            this.LLUrl.AutoSize = true;
            this.LLUrl.Location = new Point(337, 253);
            this.LLUrl.Name = "LLUrl";
            this.LLUrl.Size = new Size(101, 12);
            this.LLUrl.TabIndex = 14;
            this.LLUrl.TabStop = true;
            this.LLUrl.Text = "www.lessonrecorder.example";
            // 
            // FrmAbout
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(578, 342);
            this.Controls.Add(this.LLUrl);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PBClose);
            this.Controls.Add(this.pictureBox1);
            this.Name = "FrmAbout";
            this.Text = "s";
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.PBClose)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

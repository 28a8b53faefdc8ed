/*
 * Asks, after a recording has been saved, what to do next, and reports the choice as the form's
 * DialogResult. Yes means record another, OK means publish, and Cancel covers both complete and
 * the close picture. Preview passes VideoPath to Utility.ExecuteCommand and does nothing while
 * VideoPath is null or empty, so VideoPath must be set before Preview can act.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 继续录课确认窗体
    /// </summary>
    public class FrmContinueRecordConfirm : FormBase
    {
        private IContainer components;
        private PictureBox PBContinueRecord;
        private PictureBox PBPublish;
        private PictureBox PBComplete;
        private PictureBox PBPreview;
        private PictureBox PBClose;
        private PictureBox pictureBox4;
        private Label lblNotice;

        /// <summary>
        /// 处理后的视频路径
        /// </summary>
        public string VideoPath { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public FrmContinueRecordConfirm()
        {
            InitializeComponent();

            this.Paint += this.PaintBorder;
            // Yes 再录一节，OK 发布课程，Cancel 完成；关闭与完成相同。
            this.PBContinueRecord.Click += (o, e) => this.DialogResult = DialogResult.Yes;
            this.PBPublish.Click += (o, e) => this.DialogResult = DialogResult.OK;
            this.PBComplete.Click += (o, e) => this.DialogResult = DialogResult.Cancel;
            this.PBClose.Click += (o, e) => this.DialogResult = DialogResult.Cancel;
            // 预览不关闭窗体，看完后仍可选择。
            this.PBPreview.Click += (o, e) =>
            {
                if (!string.IsNullOrEmpty(this.VideoPath))
                    Utility.Utility.ExecuteCommand(this.VideoPath);
            };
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

        /// <summary>
        /// The four 142x42 choice buttons sit in one row at y=107, 148 pixels apart, starting at
        /// x=25.
        /// </summary>
        private void InitializeComponent()
        {
            this.PBContinueRecord = new PictureBox();
            this.PBPublish = new PictureBox();
            this.PBComplete = new PictureBox();
            this.PBPreview = new PictureBox();
            this.PBClose = new PictureBox();
            this.pictureBox4 = new PictureBox();
            this.lblNotice = new Label();
            ((ISupportInitialize)(this.PBContinueRecord)).BeginInit();
            ((ISupportInitialize)(this.PBPublish)).BeginInit();
            ((ISupportInitialize)(this.PBComplete)).BeginInit();
            ((ISupportInitialize)(this.PBPreview)).BeginInit();
            ((ISupportInitialize)(this.PBClose)).BeginInit();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // PBContinueRecord
            // 
            this.PBContinueRecord.Cursor = Cursors.Hand;
            this.PBContinueRecord.Image = Resources.ButtonContinueRecord;
            this.PBContinueRecord.Location = new Point(25, 107);
            this.PBContinueRecord.Name = "PBContinueRecord";
            this.PBContinueRecord.Size = new Size(142, 42);
            this.PBContinueRecord.TabIndex = 11;
            this.PBContinueRecord.TabStop = false;
            // 
            // PBPublish
            // 
            this.PBPublish.Cursor = Cursors.Hand;
            this.PBPublish.Image = Resources.ButtonPublish;
            this.PBPublish.Location = new Point(173, 107);
            this.PBPublish.Name = "PBPublish";
            this.PBPublish.Size = new Size(142, 42);
            this.PBPublish.TabIndex = 12;
            this.PBPublish.TabStop = false;
            // 
            // PBComplete
            // 
            this.PBComplete.Cursor = Cursors.Hand;
            this.PBComplete.Image = Resources.ButtonComplete;
            this.PBComplete.Location = new Point(321, 107);
            this.PBComplete.Name = "PBComplete";
            this.PBComplete.Size = new Size(142, 42);
            this.PBComplete.TabIndex = 13;
            this.PBComplete.TabStop = false;
            // 
            // PBPreview
            // 
            this.PBPreview.Cursor = Cursors.Hand;
            this.PBPreview.Image = Resources.ButtonVideoPreview;
            this.PBPreview.Location = new Point(469, 107);
            this.PBPreview.Name = "PBPreview";
            this.PBPreview.Size = new Size(142, 42);
            this.PBPreview.TabIndex = 14;
            this.PBPreview.TabStop = false;
            // 
            // PBClose
            // 
            this.PBClose.Cursor = Cursors.Hand;
            this.PBClose.Image = Resources.ButtonClose;
            this.PBClose.Location = new Point(598, 12);
            this.PBClose.Name = "PBClose";
            this.PBClose.Size = new Size(14, 14);
            this.PBClose.TabIndex = 10;
            this.PBClose.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = Resources.NoticeQuestion;
            this.pictureBox4.Location = new Point(5, 6);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(85, 84);
            this.pictureBox4.TabIndex = 15;
            this.pictureBox4.TabStop = false;
            // 
            // lblNotice
            // 
            this.lblNotice.AutoSize = true;
            this.lblNotice.Location = new Point(96, 60);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new Size(281, 12);
            this.lblNotice.TabIndex = 16;
            this.lblNotice.Text = "视频课程已保存到我的课程，您接下来要：";
            // 
            // FrmContinueRecordConfirm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(624, 166);
            this.Controls.Add(this.lblNotice);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.PBClose);
            this.Controls.Add(this.PBPreview);
            this.Controls.Add(this.PBComplete);
            this.Controls.Add(this.PBPublish);
            this.Controls.Add(this.PBContinueRecord);
            this.Name = "FrmContinueRecordConfirm";
            this.Text = "FrmContinueRecordConfirm";
            ((ISupportInitialize)(this.PBContinueRecord)).EndInit();
            ((ISupportInitialize)(this.PBPublish)).EndInit();
            ((ISupportInitialize)(this.PBComplete)).EndInit();
            ((ISupportInitialize)(this.PBPreview)).EndInit();
            ((ISupportInitialize)(this.PBClose)).EndInit();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

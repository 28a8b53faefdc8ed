/*
 * Asks whether to save a recorded video course. The OK, Cancel and close images only set
 * DialogResult, which ends the dialog when it is shown modally. The preview image passes VideoPath
 * to Utility.ExecuteCommand without closing. The caller must set VideoPath before previewing.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CYTAVIO.Authware.Properties;
using CYTAVIO.Authware.Utility;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 录课确认窗体
    /// </summary>
    public class FrmRecordConfirm : FormBase
    {
        private IContainer components;
        private PictureBox PBCancel;
        private Label lblNotice;
        private PictureBox pictureBox4;
        private PictureBox PBOK;
        private PictureBox PBClose;
        private PictureBox PBPreview;

        /// <summary>
        /// 录制的视频路径
        /// </summary>
        public string VideoPath { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public FrmRecordConfirm()
        {
            InitializeComponent();

            this.Paint += this.PaintBorder;
            // The close image gives the same Cancel result as the cancel image.
            this.PBClose.Click += (o, e) => this.DialogResult = DialogResult.Cancel;
            this.PBOK.Click += (o, e) => this.DialogResult = DialogResult.OK;
            this.PBCancel.Click += (o, e) => this.DialogResult = DialogResult.Cancel;
            this.PBPreview.Click += (o, e) =>
            {
                // A null or empty VideoPath makes the preview click do nothing.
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

        private void InitializeComponent()
        {
            this.PBCancel = new PictureBox();
            this.lblNotice = new Label();
            this.pictureBox4 = new PictureBox();
            this.PBOK = new PictureBox();
            this.PBClose = new PictureBox();
            this.PBPreview = new PictureBox();
            ((ISupportInitialize)(this.PBCancel)).BeginInit();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((ISupportInitialize)(this.PBOK)).BeginInit();
            ((ISupportInitialize)(this.PBClose)).BeginInit();
            ((ISupportInitialize)(this.PBPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // PBCancel
            // 
            this.PBCancel.Cursor = Cursors.Hand;
            this.PBCancel.Image = Resources.ButtonCancle;
            this.PBCancel.Location = new Point(173, 107);
            this.PBCancel.Name = "PBCancel";
            this.PBCancel.Size = new Size(142, 42);
            this.PBCancel.TabIndex = 14;
            this.PBCancel.TabStop = false;
            // 
            // lblNotice
            // 
            this.lblNotice.AutoSize = true;
            this.lblNotice.Location = new Point(96, 60);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new Size(137, 12);
            this.lblNotice.TabIndex = 13;
            this.lblNotice.Text = "是否保存录制的视频课程";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = Resources.NoticeQuestion;
            this.pictureBox4.Location = new Point(5, 6);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(85, 84);
            this.pictureBox4.TabIndex = 12;
            this.pictureBox4.TabStop = false;
            // 
            // PBOK
            // 
            this.PBOK.Cursor = Cursors.Hand;
            this.PBOK.Image = Resources.ButtonOK;
            this.PBOK.Location = new Point(25, 107);
            this.PBOK.Name = "PBOK";
            this.PBOK.Size = new Size(142, 42);
            this.PBOK.TabIndex = 11;
            this.PBOK.TabStop = false;
            // 
            // PBClose
            // 
            this.PBClose.Cursor = Cursors.Hand;
            this.PBClose.Image = Resources.ButtonClose;
            this.PBClose.Location = new Point(450, 12);
            this.PBClose.Name = "PBClose";
            this.PBClose.Size = new Size(14, 14);
            this.PBClose.TabIndex = 10;
            this.PBClose.TabStop = false;
            // 
            // PBPreview
            // 
            this.PBPreview.Cursor = Cursors.Hand;
            this.PBPreview.Image = Resources.ButtonVideoPreview;
            this.PBPreview.Location = new Point(321, 107);
            this.PBPreview.Name = "PBPreview";
            this.PBPreview.Size = new Size(142, 42);
            this.PBPreview.TabIndex = 15;
            this.PBPreview.TabStop = false;
            // 
            // FrmRecordConfirm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(476, 166);
            this.Controls.Add(this.PBPreview);
            this.Controls.Add(this.PBCancel);
            this.Controls.Add(this.lblNotice);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.PBOK);
            this.Controls.Add(this.PBClose);
            this.Name = "FrmRecordConfirm";
            this.Text = "FrmRecordConfirm";
            ((ISupportInitialize)(this.PBCancel)).EndInit();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            ((ISupportInitialize)(this.PBOK)).EndInit();
            ((ISupportInitialize)(this.PBClose)).EndInit();
            ((ISupportInitialize)(this.PBPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

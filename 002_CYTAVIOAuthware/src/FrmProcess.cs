/*
 * Converts a recorded video into the save folder with the watermark, shows its progress, and on
 * success adds the result to the local video list as type R. Conversion starts when the form is
 * shown, so Model must already hold the recorded file, the save path and the class name. Converter
 * events arrive on another thread and are handed to the form thread with Invoke. The dialog result
 * gives the outcome: OK after the record is inserted and Model.RecordVideoFilePath points at the
 * converted file, or Cancel after a failure alert.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using CYTAVIO.Authware.Properties;
using CYTAVIO.Authware.Utility;
using CYTAVIO.Authware.VideoRecord;
using CYTAVIO.Authware.ViewModel;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 录制视频处理窗体：把录制的文件像导入视频一样转换到保存目录，并加入我的课程
    /// </summary>
    public class FrmProcess : FormBase
    {
        private IContainer components;
        private PictureBox pictureBox1;
        private Label label1;
        private Label lblNotice;
        private ProgressBar progressBar1;
        /// <summary>
        /// Kept in a field because ConvertCompleted reads the converted file path and the video
        /// length from it after the conversion ends.
        /// </summary>
        private VideoConvertProvider videoConvert;

        /// <summary>
        /// 构造
        /// </summary>
        public FrmProcess()
        {
            InitializeComponent();

            this.Paint += this.PaintBorder;
            // 窗体显示后开始转换，Model 须在显示前设置。
            this.Shown += (o, e) => this.StartConvert();
        }

        /// <summary>
        /// 录课数据，RecordVideoFilePath 为录制的文件，完成后为转换后的文件
        /// </summary>
        public ViewClassRecordAdd Model { get; set; }

        private delegate void ControlInvoke();

        /// <summary>
        /// 开始转换：目标为保存目录，水印与导入视频相同
        /// </summary>
        private void StartConvert()
        {
            // The watermark resource is written to a file under the program folder because the
            // converter takes a file path, not an image. If that write fails, the exception is
            // ignored and the same path is still passed on.
            string waterMark = Application.StartupPath + @"\tmpFile\tmp.png";
            try
            {
                using (FileStream stream = new FileStream(waterMark, FileMode.Create))
                {
                    Resources.WaterMark.Save(stream, ImageFormat.Png);
                }
            }
            catch
            {
            }
            this.videoConvert = new VideoConvertProvider();
            this.videoConvert.SourceFile = this.Model.RecordVideoFilePath;
            this.videoConvert.TargetPath = this.Model.SavePath;
            this.videoConvert.WaterMarkFilePath = waterMark;
            // 以下事件来自转换线程，在窗体线程上处理。
            this.videoConvert.Converting += (o, e) => this.Invoke(new ControlInvoke(() =>
            {
                this.progressBar1.Maximum = e.TotalProgress;
                // Value is capped at the total because a ProgressBar throws when Value exceeds
                // Maximum; for example, progress 105 of 100 shows as 100.
                this.progressBar1.Value = Math.Min(e.CureentProgress, e.TotalProgress);
            }));
            // Invoke blocks the converter thread until the form has finished handling completion
            // or failure.
            this.videoConvert.ConvertCompleted += (o, e) => this.Invoke(new ControlInvoke(this.ConvertCompleted));
            this.videoConvert.ConvertError += (o, e) => this.Invoke(new ControlInvoke(this.ConvertFailed));
            this.videoConvert.ExecuteConvert();
        }

        /// <summary>
        /// 转换完成：把视频加入我的课程（类型 R 为录制），关闭并返回 OK
        /// </summary>
        private void ConvertCompleted()
        {
            string target = this.videoConvert.TargetFile;
            // A completion that left no output file is handled as a failure, so no record is
            // inserted.
            if (!File.Exists(target))
            {
                this.ConvertFailed();
                return;
            }
            DataModel.LocalVideo item = new DataModel.LocalVideo();
            item.AddTime = DateTime.Now;
            item.CheckSum = MD5.ComputeFile(target);
            item.FileName = Path.GetFileName(target);
            item.FileSize = new FileInfo(target).Length;
            item.TimeLength = Convert.ToInt32(this.videoConvert.VideoTimeLenth);
            item.VideoID = Guid.NewGuid();
            item.VideoName = this.Model.ClassName;
            item.VideoPath = target;
            item.VideoType = "R";
            item.SourceFile = this.Model.RecordVideoFilePath;
            BusinessRule.LocalVideo video = new BusinessRule.LocalVideo();
            video.InsertVideoItem(item);
            // The path is replaced only after the insert, so the caller reads the converted file
            // path when the result is OK.
            this.Model.RecordVideoFilePath = target;
            // Setting DialogResult closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 转换失败：提示后关闭并返回 Cancel
        /// </summary>
        private void ConvertFailed()
        {
            FrmAlert.Show("视频处理失败");
            // Cancel tells the caller that no video was added and that Model still holds the
            // recorded file.
            this.DialogResult = DialogResult.Cancel;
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
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.lblNotice = new Label();
            this.progressBar1 = new ProgressBar();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.NoticeInfomation;
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(26, 29);
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(63, 17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "视频处理";
            // 
            // lblNotice
            // 
            this.lblNotice.AutoSize = true;
            this.lblNotice.Location = new Point(63, 60);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new Size(209, 12);
            this.lblNotice.TabIndex = 15;
            this.lblNotice.Text = "正在处理录制的视频课程，请稍候...";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(65, 86);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(370, 20);
            this.progressBar1.TabIndex = 16;
            // 
            // FrmProcess
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(497, 140);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblNotice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Name = "FrmProcess";
            this.Text = "FrmProcess";
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

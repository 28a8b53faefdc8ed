/*
 * Lets the user choose a microphone and either a camera or a photo, shows a preview of the choice,
 * and on OK saves all three to the ini configuration file. Load fills both lists from the saved
 * settings and then selects a camera entry, which raises SelectedIndexChanged and so runs
 * ShowPreview; every later camera change does the same. ShowPreview first closes any running
 * preview, then tries the chosen camera and falls back to the photo or to a default image. The
 * capture is closed again when the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CYTAVIO.Authware.Properties;
using CYTAVIO.Authware.Utility;
using CYTAVIO.Authware.VideoRecord;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 音视频设置窗体：选择麦克风，选择摄像头（可预览）或以照片代替。
    /// </summary>
    public class FrmVideoAudio : FormBase
    {
        private IContainer components;
        private PictureBox pictureBox1;
        private Label label1;
        private PictureBox PBClose;
        private Label label2;
        private ComboBox cbAudio;
        private Label label3;
        private ComboBox cbCamera;
        private Label label4;
        private TextBox tbPhoto;
        private PictureBox PBSelectPhoto;
        private Panel panelVideo;
        private PictureBox PBPhoto;
        private PictureBox PBOK;
        private PictureBox PBCancel;

        /// <summary>
        /// 摄像头预览。
        /// </summary>
        private Capture capture = new Capture();

        /// <summary>
        /// 构造
        /// </summary>
        public FrmVideoAudio()
        {
            InitializeComponent();

            this.Paint += this.PaintBorder;

            this.Load += (o, e) =>
            {
                // The saved microphone name is compared after trimming both values, so extra
                // spaces in the file or in a device name still match.
                string audioName = IniFile.IniReadValue(Utility.Utility.ConfigFilePath, Utility.Utility.AudioConfigName).Trim();
                foreach (Equipment item in EquipmentManager.GetAudioInputDevice())
                {
                    this.cbAudio.Items.Add(item.Name);
                    if (item.Name.Trim() == audioName)
                    {
                        this.cbAudio.SelectedIndex = this.cbAudio.Items.Count - 1;
                    }
                }
                // When no device matches the saved name, the first device is chosen; with no
                // devices the list stays unselected.
                if (this.cbAudio.SelectedIndex < 0 && this.cbAudio.Items.Count > 0)
                {
                    this.cbAudio.SelectedIndex = 0;
                }

                // The list position is the saved setting: 0 is "无", a camera is its index + 1.
                this.cbCamera.Items.Add("无");
                foreach (Equipment item in this.capture.GetVideoList())
                {
                    this.cbCamera.Items.Add(item.Name);
                }
                this.tbPhoto.Text = IniFile.IniReadValue(Utility.Utility.ConfigFilePath, Utility.Utility.CameraPhotoPath);
                int setting;
                // With no setting the first camera is taken, as ControllerClassRecord counts that
                // as a camera selected.
                if (!int.TryParse(IniFile.IniReadValue(Utility.Utility.ConfigFilePath, Utility.Utility.CameraPhotoSetting), out setting))
                {
                    // Also used when the saved value is not a number.
                    setting = 1;
                }
                // The capture is set up before SelectedIndex is assigned, because that assignment
                // fires ShowPreview, which opens the capture in this panel.
                this.capture.SetupCapture(this.panelVideo.Width, this.panelVideo.Height, this.panelVideo, this.Handle);
                // The saved position is clamped to the list. With setting 3 and one camera (two
                // entries), the second entry is chosen, and a negative value selects 无.
                this.cbCamera.SelectedIndex = Math.Max(0, Math.Min(setting, this.cbCamera.Items.Count - 1));
            };

            this.cbCamera.SelectedIndexChanged += (o, e) => this.ShowPreview();

            this.PBSelectPhoto.Click += (o, e) =>
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "图片文件(*.jpg,*.jpeg,*.png,*.bmp,*.gif)|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.tbPhoto.Text = dialog.FileName;
                    // Choosing a photo switches to 无. ShowPreview is then called directly, because
                    // no change event fires when 无 was already selected.
                    this.cbCamera.SelectedIndex = 0;
                    this.ShowPreview();
                }
            };

            this.PBOK.Click += (o, e) =>
            {
                IniFile.IniWriteValue(Utility.Utility.ConfigFilePath, Utility.Utility.AudioConfigName, this.cbAudio.Text);
                // The list position is stored rather than the device name, which matches how Load
                // reads it back.
                IniFile.IniWriteValue(Utility.Utility.ConfigFilePath, Utility.Utility.CameraPhotoSetting, this.cbCamera.SelectedIndex.ToString());
                IniFile.IniWriteValue(Utility.Utility.ConfigFilePath, Utility.Utility.CameraPhotoPath, this.tbPhoto.Text);
                this.DialogResult = DialogResult.OK;
            };
            this.PBCancel.Click += (o, e) => this.DialogResult = DialogResult.Cancel;
            this.PBClose.Click += (o, e) => this.DialogResult = DialogResult.Cancel;
            this.FormClosed += (o, e) => this.capture.CloseCapture();
        }

        /// <summary>
        /// 预览选中的摄像头；选“无”或摄像头打不开时显示照片。
        /// </summary>
        private void ShowPreview()
        {
            this.capture.CloseCapture();
            this.PBPhoto.Visible = true;
            if (this.cbCamera.SelectedIndex > 0)
            {
                try
                {
                    // Subtracting one turns the list position into the camera index, since
                    // position 0 is 无.
                    this.capture.ShowCapture(this.cbCamera.SelectedIndex - 1, false);
                    this.PBPhoto.Visible = false;
                    return;
                }
                catch
                {
                    // If the camera cannot be opened, the preview is closed and the photo below is
                    // shown instead.
                    this.capture.CloseCapture();
                }
            }
            try
            {
                this.PBPhoto.Image = Image.FromFile(this.tbPhoto.Text);
            }
            catch
            {
                // An empty or unreadable photo path falls back to the built-in default image.
                this.PBPhoto.Image = Resources.DefautVideo;
            }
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
            this.PBClose = new PictureBox();
            this.label2 = new Label();
            this.cbAudio = new ComboBox();
            this.label3 = new Label();
            this.cbCamera = new ComboBox();
            this.label4 = new Label();
            this.tbPhoto = new TextBox();
            this.PBSelectPhoto = new PictureBox();
            this.panelVideo = new Panel();
            this.PBPhoto = new PictureBox();
            this.PBOK = new PictureBox();
            this.PBCancel = new PictureBox();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.PBClose)).BeginInit();
            ((ISupportInitialize)(this.PBSelectPhoto)).BeginInit();
            ((ISupportInitialize)(this.PBPhoto)).BeginInit();
            ((ISupportInitialize)(this.PBOK)).BeginInit();
            ((ISupportInitialize)(this.PBCancel)).BeginInit();
            this.panelVideo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.NoticeInfomation;
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(26, 29);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(63, 17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "音视频设置";
            // 
            // PBClose
            // 
            this.PBClose.Cursor = Cursors.Hand;
            this.PBClose.Image = Resources.ButtonClose;
            this.PBClose.Location = new Point(474, 12);
            this.PBClose.Name = "PBClose";
            this.PBClose.Size = new Size(14, 14);
            this.PBClose.TabIndex = 2;
            this.PBClose.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(65, 62);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "麦克风：";
            // 
            // cbAudio
            // 
            this.cbAudio.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAudio.Location = new Point(125, 58);
            this.cbAudio.Name = "cbAudio";
            this.cbAudio.Size = new Size(257, 20);
            this.cbAudio.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(65, 96);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "摄像头：";
            // 
            // cbCamera
            // 
            this.cbCamera.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCamera.Location = new Point(125, 92);
            this.cbCamera.Name = "cbCamera";
            this.cbCamera.Size = new Size(257, 20);
            this.cbCamera.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(65, 130);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "照　片：";
            // 
            // tbPhoto
            // 
            this.tbPhoto.BackColor = Color.White;
            this.tbPhoto.BorderStyle = BorderStyle.FixedSingle;
            this.tbPhoto.Location = new Point(125, 126);
            this.tbPhoto.Name = "tbPhoto";
            this.tbPhoto.ReadOnly = true;
            this.tbPhoto.Size = new Size(257, 21);
            this.tbPhoto.TabIndex = 8;
            // 
            // PBSelectPhoto
            // 
            this.PBSelectPhoto.Cursor = Cursors.Hand;
            this.PBSelectPhoto.Image = Resources.ButtonSelectFile;
            this.PBSelectPhoto.Location = new Point(388, 125);
            this.PBSelectPhoto.Name = "PBSelectPhoto";
            this.PBSelectPhoto.Size = new Size(68, 22);
            this.PBSelectPhoto.TabIndex = 9;
            this.PBSelectPhoto.TabStop = false;
            // 
            // PBPhoto
            // 
            this.PBPhoto.Dock = DockStyle.Fill;
            this.PBPhoto.Name = "PBPhoto";
            this.PBPhoto.SizeMode = PictureBoxSizeMode.Zoom;
            this.PBPhoto.TabIndex = 0;
            this.PBPhoto.TabStop = false;
            // 
            // panelVideo
            // 
            this.panelVideo.BackColor = Color.Black;
            this.panelVideo.Controls.Add(this.PBPhoto);
            this.panelVideo.Location = new Point(125, 158);
            this.panelVideo.Name = "panelVideo";
            this.panelVideo.Size = new Size(160, 120);
            this.panelVideo.TabIndex = 10;
            // 
            // PBOK
            // 
            this.PBOK.Cursor = Cursors.Hand;
            this.PBOK.Image = Resources.ButtonOK;
            this.PBOK.Location = new Point(105, 292);
            this.PBOK.Name = "PBOK";
            this.PBOK.Size = new Size(140, 42);
            this.PBOK.TabIndex = 11;
            this.PBOK.TabStop = false;
            // 
            // PBCancel
            // 
            this.PBCancel.Cursor = Cursors.Hand;
            this.PBCancel.Image = Resources.ButtonCancle;
            this.PBCancel.Location = new Point(251, 292);
            this.PBCancel.Name = "PBCancel";
            this.PBCancel.Size = new Size(140, 42);
            this.PBCancel.TabIndex = 12;
            this.PBCancel.TabStop = false;
            // 
            // FrmVideoAudio
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(497, 352);
            this.Controls.Add(this.PBCancel);
            this.Controls.Add(this.PBOK);
            this.Controls.Add(this.panelVideo);
            this.Controls.Add(this.PBSelectPhoto);
            this.Controls.Add(this.tbPhoto);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbCamera);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbAudio);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.PBClose);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Name = "FrmVideoAudio";
            this.Text = "FrmVideoAudio";
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.PBClose)).EndInit();
            ((ISupportInitialize)(this.PBSelectPhoto)).EndInit();
            ((ISupportInitialize)(this.PBPhoto)).EndInit();
            ((ISupportInitialize)(this.PBOK)).EndInit();
            ((ISupportInitialize)(this.PBCancel)).EndInit();
            this.panelVideo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Runs the class recording window: a tab control with the whiteboard and converted handouts, a
 * camera preview or photo, and begin, pause and end buttons that forward to Controller.
 * LoadStateImage keeps two button sets in step with the recorder state: the main panel's and those
 * on the small desktop toolbar. SetShowState swaps the full window for a topmost toolbar pinned to
 * the top right of the primary screen, saving the normal bounds on the way out and restoring them
 * on return. Controller must be set before the form loads. Closing asks for confirmation while
 * recording, then ends it, closes the camera and stops video and audio.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using CYTAVIO.Authware.Controller;
using CYTAVIO.Authware.Properties;
using CYTAVIO.Authware.Utility;
using CYTAVIO.Authware.VideoRecord;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 录课窗体：白板与讲义页签、摄像头画面、录制按钮，以及录制时缩到桌面的小工具条。
    /// </summary>
    public class FrmClassRecord : FormBase
    {
        private IContainer components;
        private Panel panelMain;
        private Label lblTitle;
        private PictureBox PBClose;
        private PictureBox PBLoadHandout;
        private PictureBox PBShowDesktop;
        private PictureBox PBOpenVideo;
        private PictureBox PBCloseVideo;
        /// <summary>
        /// Page 0 is the whiteboard page; converted handouts are added to this same control through
        /// Controller.
        /// </summary>
        private ExpTab tabBoard;
        private TabPage tabWhiteBoard;
        private PictureBox PBLoading;
        private PictureBox PBBeginRecord;
        private PictureBox PBPauseRecord;
        private PictureBox PBEndRecord;
        /// <summary>
        /// Added to the form itself rather than to panelMain, so it stays visible when panelMain is
        /// hidden in the desktop states.
        /// </summary>
        private Panel panelVideo;
        private PictureBox PBPhoto;
        /// <summary>
        /// The toolbar is 240 wide, the same as panelVideo, so in VideoDesktop the video fits
        /// directly beneath it.
        /// </summary>
        private Panel panelDesktop;
        private PictureBox PBDesktopRecord;
        private PictureBox PBDesktopPause;
        private PictureBox PBDesktopStop;
        private PictureBox PBDesktopReturn;

        /// <summary>
        /// 摄像头预览；未用摄像头时为 null。
        /// </summary>
        private Capture capture;
        /// <summary>
        /// 当前显示状态。
        /// </summary>
        private WindowShowState ShowState = WindowShowState.Nomal;
        /// <summary>
        /// 正常显示时窗体和视频框的位置，从桌面模式返回时恢复。
        /// </summary>
        private Rectangle NomalBounds;
        /// <summary>
        /// Both are written only when leaving Nomal, so switching between Desktop and VideoDesktop
        /// never overwrites them with toolbar bounds.
        /// </summary>
        private Point NomalVideoLocation;

        /// <summary>
        /// 录课控制器。
        /// </summary>
        public ControllerClassRecord Controller { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public FrmClassRecord()
        {
            InitializeComponent();

            this.Paint += this.PaintBorder;
            // Starts with the Ready set: begin enabled, pause and end disabled.
            this.LoadStateImage(VideoRecordFFMPEG.RecordStates.Ready);

            // Controller and its Model are set before the window is shown.
            this.Load += (o, e) =>
            {
                // Every step here goes through Controller, so a Controller left unset fails on the
                // first access when the form loads.
                this.Controller.LoadWhiteBoard(this.tabBoard);
                this.ShowVideo();
                if (!string.IsNullOrEmpty(this.Controller.Model.HandoutFileName))
                {
                    this.LoadHandout(this.Controller.Model.HandoutFileName);
                }
            };

            this.PBLoadHandout.Click += (o, e) =>
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "文档文件(*.doc,*.docx,*.ppt,*.pptx,*.pdf)|*.doc;*.docx;*.ppt;*.pptx;*.pdf;";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.LoadHandout(dialog.FileName);
                }
            };

            // Both button sets call the same controller methods. One PauseRecordClass call serves
            // both pause and resume, and LoadStateImage shows the resume image while paused.
            this.PBBeginRecord.Click += (o, e) => this.Controller.BeginRecordClass();
            this.PBDesktopRecord.Click += (o, e) => this.Controller.BeginRecordClass();
            this.PBPauseRecord.Click += (o, e) => this.Controller.PauseRecordClass();
            this.PBDesktopPause.Click += (o, e) => this.Controller.PauseRecordClass();
            this.PBEndRecord.Click += this.EndRecord;
            this.PBDesktopStop.Click += this.EndRecord;

            this.PBOpenVideo.Click += (o, e) => this.SetVideoVisible(true);
            this.PBCloseVideo.Click += (o, e) => this.SetVideoVisible(false);
            // With the camera panel shown, VideoDesktop makes the toolbar window tall enough for
            // the video; otherwise the window is the toolbar alone.
            this.PBShowDesktop.Click += (o, e) => this.SetShowState(this.panelVideo.Visible ? WindowShowState.VideoDesktop : WindowShowState.Desktop);
            this.PBDesktopReturn.Click += (o, e) => this.SetShowState(WindowShowState.Nomal);

            // Setting the result starts a close, so FormClosing below still runs and may keep the
            // window open.
            this.PBClose.Click += (o, e) => this.DialogResult = DialogResult.Cancel;
            this.FormClosing += (o, e) =>
            {
                VideoRecordFFMPEG recorder = this.Controller.VideoRecorder;
                // Only Record and Pause count as in progress; a missing recorder or any other
                // state closes with no prompt.
                bool recording = recorder != null && (recorder.RecordState == VideoRecordFFMPEG.RecordStates.Record || recorder.RecordState == VideoRecordFFMPEG.RecordStates.Pause);
                if (recording)
                {
                    if (FrmConfirm.Show("正在录制课程，确定要放弃本次录制吗？") != DialogResult.OK)
                    {
                        // Cancelling the close leaves the recorder, camera and streams untouched.
                        e.Cancel = true;
                        return;
                    }
                    // The running capture is ended before the recorder is let go.
                    recorder.EndRecord();
                }
                // capture stays null when no camera was selected or when opening it failed.
                if (this.capture != null)
                {
                    this.capture.CloseCapture();
                }
                // Runs on every close that is not cancelled, including after EndRecord has set OK.
                this.Controller.StopVideoAndAudio();
            };
        }

        /// <summary>
        /// 按录制状态设置开始、暂停、结束按钮（及桌面工具条按钮）的图片和可用状态。
        /// </summary>
        /// <param name="state">录制状态。</param>
        public void LoadStateImage(VideoRecordFFMPEG.RecordStates state)
        {
            // Example: for Pause, begin shows its disabled image, pause shows the pausing image,
            // and end stays enabled, so the user can resume or stop; the toolbar gets the matching
            // continue and stop images.
            bool ready = state == VideoRecordFFMPEG.RecordStates.Ready;
            bool record = state == VideoRecordFFMPEG.RecordStates.Record;
            bool pause = state == VideoRecordFFMPEG.RecordStates.Pause;

            this.PBBeginRecord.Image = ready ? Resources.ButtonBeginRecord : record ? Resources.ButtonOnRecording : Resources.ButtonBeginRecordDisabled;
            this.PBPauseRecord.Image = record ? Resources.ButtonPauseRecord : pause ? Resources.ButtonOnPausing : Resources.ButtonPauseRecordDisabled;
            this.PBEndRecord.Image = record || pause ? Resources.ButtonEndRecord : Resources.ButtonEndRecordDistabled;
            this.PBDesktopRecord.Image = ready ? Resources.ButtonDesktopRecord : record ? Resources.ButtonDesktopRecording : Resources.ButtonDisDesktopRecord;
            this.PBDesktopPause.Image = record ? Resources.ButtonDesktopPause : pause ? Resources.ButtonDesktopContinue : Resources.ButtonDisDesktopPause;
            this.PBDesktopStop.Image = record || pause ? Resources.ButtonDesktopStop : Resources.ButtonDisDesktopStop;

            // A disabled picture box raises no Click.
            this.PBBeginRecord.Enabled = this.PBDesktopRecord.Enabled = ready;
            this.PBPauseRecord.Enabled = this.PBDesktopPause.Enabled = record || pause;
            this.PBEndRecord.Enabled = this.PBDesktopStop.Enabled = record || pause;
        }

        /// <summary>
        /// 结束录制，窗体以 OK 关闭。
        /// </summary>
        private void EndRecord(object sender, EventArgs e)
        {
            // The caller can tell a finished recording (OK) from the close picture's Cancel by the
            // result.
            this.Controller.EndRecordClass();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 转换讲义并在新页签中打开；转换期间显示加载图片。
        /// </summary>
        /// <param name="file">讲义文件。</param>
        private void LoadHandout(string file)
        {
            this.PBLoading.Visible = true;
            // The conversion blocks this thread, so the loader is painted first.
            this.Refresh();
            // A null or empty result means conversion failed; the loader is hidden before the
            // alert either way.
            string swf = this.Controller.LoadHandout(file);
            this.PBLoading.Visible = false;
            if (string.IsNullOrEmpty(swf))
            {
                FrmAlert.Show("讲义转换失败，请将讲义转换为PDF文档后再试！");
                return;
            }
            // The tab title drops folder and extension, e.g. C:\docs\Lesson1.pptx becomes Lesson1.
            this.Controller.LoadHandout(this.tabBoard, swf, Path.GetFileNameWithoutExtension(file));
        }

        /// <summary>
        /// 显示摄像头画面；未选摄像头或摄像头打不开时显示用户照片或默认图片。
        /// </summary>
        private void ShowVideo()
        {
            if (this.Controller.IsCameraSelectedFromSettings)
            {
                try
                {
                    // The setting is the camera's index + 1 (FrmVideoAudio); none saved means the
                    // first camera.
                    int setting;
                    // A saved 3 opens camera index 2; an empty or non-numeric value parses as 0
                    // and, like 1, gives index 0.
                    int.TryParse(IniFile.IniReadValue(Utility.Utility.ConfigFilePath, Utility.Utility.CameraPhotoSetting), out setting);
                    this.capture = new Capture();
                    // The preview is sized to panelVideo and drawn into it.
                    this.capture.SetupCapture(this.panelVideo.Width, this.panelVideo.Height, this.panelVideo, this.Handle);
                    this.capture.ShowCapture(Math.Max(setting - 1, 0), false);
                    // Hiding the photo uncovers the live preview in the same panel.
                    this.PBPhoto.Visible = false;
                    return;
                }
                catch
                {
                    // Any failure during setup drops to the photo fallback below.
                    this.capture.CloseCapture();
                    this.capture = null;
                }
            }
            // The user's photo file is used when its path is set; otherwise the built-in default
            // image.
            this.PBPhoto.Image = string.IsNullOrEmpty(this.Controller.UserPhotoSettingsPath) ? Resources.DefautVideo : Image.FromFile(this.Controller.UserPhotoSettingsPath);
        }

        /// <summary>
        /// 显示或隐藏摄像头画面。
        /// </summary>
        private void SetVideoVisible(bool visible)
        {
            // Only the panel and the toggle pictures change; this method does not touch the
            // capture.
            this.panelVideo.Visible = visible;
            this.PBCloseVideo.Visible = visible;
            this.PBOpenVideo.Visible = !visible;
        }

        /// <summary>
        /// 切换显示状态：桌面模式下窗体缩成置顶的小工具条（VideoDesktop 时连同摄像头画面），录制继续。
        /// </summary>
        private void SetShowState(WindowShowState state)
        {
            if (this.ShowState == WindowShowState.Nomal && state != WindowShowState.Nomal)
            {
                this.NomalBounds = this.Bounds;
                this.NomalVideoLocation = this.panelVideo.Location;
            }
            this.ShowState = state;
            bool nomal = state == WindowShowState.Nomal;
            this.panelMain.Visible = nomal;
            this.panelDesktop.Visible = !nomal;
            // TopMost is on only in the two desktop states.
            this.TopMost = !nomal;
            if (nomal)
            {
                this.panelVideo.Location = this.NomalVideoLocation;
                // Restores the saved position and size in one step after the video panel is moved
                // back.
                this.Bounds = this.NomalBounds;
            }
            else
            {
                // Moves the video from (750,50) to just under the 40-pixel toolbar, at (0,40).
                this.panelVideo.Location = new Point(0, this.panelDesktop.Height);
                // Example: VideoDesktop gives a 240x220 client area (40 toolbar + 180 video);
                // Desktop gives 240x40, which leaves panelVideo outside the visible area without
                // hiding it.
                this.ClientSize = new Size(this.panelDesktop.Width, this.panelDesktop.Height + (state == WindowShowState.VideoDesktop ? this.panelVideo.Height : 0));
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                // Uses the full window width, frame included, so the window's right edge meets the
                // working area's right edge at its top.
                this.Location = new Point(area.Right - this.Width, area.Top);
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

        /// <summary>
        /// panelVideo is added to the form first, which puts it in front of panelMain, whose area
        /// it overlaps at (750,50).
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new Panel();
            this.lblTitle = new Label();
            this.PBClose = new PictureBox();
            this.PBLoadHandout = new PictureBox();
            this.PBShowDesktop = new PictureBox();
            this.PBOpenVideo = new PictureBox();
            this.PBCloseVideo = new PictureBox();
            this.tabBoard = new ExpTab();
            this.tabWhiteBoard = new TabPage();
            this.PBLoading = new PictureBox();
            this.PBBeginRecord = new PictureBox();
            this.PBPauseRecord = new PictureBox();
            this.PBEndRecord = new PictureBox();
            this.panelVideo = new Panel();
            this.PBPhoto = new PictureBox();
            this.panelDesktop = new Panel();
            this.PBDesktopRecord = new PictureBox();
            this.PBDesktopPause = new PictureBox();
            this.PBDesktopStop = new PictureBox();
            this.PBDesktopReturn = new PictureBox();
            this.panelMain.SuspendLayout();
            this.tabBoard.SuspendLayout();
            this.panelVideo.SuspendLayout();
            this.panelDesktop.SuspendLayout();
            this.SuspendLayout();
            // 
            // PBClose
            // 
            this.PBClose.Cursor = Cursors.Hand;
            this.PBClose.Image = Resources.ButtonClose;
            this.PBClose.Location = new Point(975, 11);
            this.PBClose.Name = "PBClose";
            this.PBClose.Size = new Size(14, 14);
            this.PBClose.TabStop = false;
            // 
            // PBLoadHandout
            // 
            this.PBLoadHandout.Cursor = Cursors.Hand;
            this.PBLoadHandout.Image = Resources.ButtonLoadHandout;
            this.PBLoadHandout.Location = new Point(120, 8);
            this.PBLoadHandout.Name = "PBLoadHandout";
            this.PBLoadHandout.Size = new Size(100, 32);
            this.PBLoadHandout.TabStop = false;
            // 
            // PBShowDesktop
            // 
            this.PBShowDesktop.Cursor = Cursors.Hand;
            this.PBShowDesktop.Image = Resources.ButtonShowDesktop;
            this.PBShowDesktop.Location = new Point(230, 8);
            this.PBShowDesktop.Name = "PBShowDesktop";
            this.PBShowDesktop.Size = new Size(100, 32);
            this.PBShowDesktop.TabStop = false;
            // 
            // PBOpenVideo
            // 
            this.PBOpenVideo.Cursor = Cursors.Hand;
            this.PBOpenVideo.Image = Resources.ButtonOpenDesktopVideo;
            this.PBOpenVideo.Location = new Point(340, 8);
            this.PBOpenVideo.Name = "PBOpenVideo";
            this.PBOpenVideo.Size = new Size(100, 32);
            this.PBOpenVideo.TabStop = false;
            this.PBOpenVideo.Visible = false;
            // 
            // PBCloseVideo
            // 
            this.PBCloseVideo.Cursor = Cursors.Hand;
            this.PBCloseVideo.Image = Resources.ButtonCloseDesktopVideo;
            this.PBCloseVideo.Location = new Point(340, 8);
            this.PBCloseVideo.Name = "PBCloseVideo";
            this.PBCloseVideo.Size = new Size(100, 32);
            this.PBCloseVideo.TabStop = false;
            // 
            // PBBeginRecord
            // 
            this.PBBeginRecord.Cursor = Cursors.Hand;
            this.PBBeginRecord.Image = Resources.ButtonBeginRecord;
            this.PBBeginRecord.Location = new Point(749, 250);
            this.PBBeginRecord.Name = "PBBeginRecord";
            this.PBBeginRecord.Size = new Size(240, 50);
            this.PBBeginRecord.TabStop = false;
            // 
            // PBPauseRecord
            // 
            this.PBPauseRecord.Cursor = Cursors.Hand;
            this.PBPauseRecord.Image = Resources.ButtonPauseRecordDisabled;
            this.PBPauseRecord.Location = new Point(749, 310);
            this.PBPauseRecord.Name = "PBPauseRecord";
            this.PBPauseRecord.Size = new Size(240, 50);
            this.PBPauseRecord.TabStop = false;
            // 
            // PBEndRecord
            // 
            this.PBEndRecord.Cursor = Cursors.Hand;
            this.PBEndRecord.Image = Resources.ButtonEndRecordDistabled;
            this.PBEndRecord.Location = new Point(749, 370);
            this.PBEndRecord.Name = "PBEndRecord";
            this.PBEndRecord.Size = new Size(240, 50);
            this.PBEndRecord.TabStop = false;
            // 
            // PBDesktopRecord
            // 
            this.PBDesktopRecord.Cursor = Cursors.Hand;
            this.PBDesktopRecord.Image = Resources.ButtonDesktopRecord;
            this.PBDesktopRecord.Location = new Point(5, 5);
            this.PBDesktopRecord.Name = "PBDesktopRecord";
            this.PBDesktopRecord.Size = new Size(50, 30);
            this.PBDesktopRecord.TabStop = false;
            // 
            // PBDesktopPause
            // 
            this.PBDesktopPause.Cursor = Cursors.Hand;
            this.PBDesktopPause.Image = Resources.ButtonDisDesktopPause;
            this.PBDesktopPause.Location = new Point(60, 5);
            this.PBDesktopPause.Name = "PBDesktopPause";
            this.PBDesktopPause.Size = new Size(50, 30);
            this.PBDesktopPause.TabStop = false;
            // 
            // PBDesktopStop
            // 
            this.PBDesktopStop.Cursor = Cursors.Hand;
            this.PBDesktopStop.Image = Resources.ButtonDisDesktopStop;
            this.PBDesktopStop.Location = new Point(115, 5);
            this.PBDesktopStop.Name = "PBDesktopStop";
            this.PBDesktopStop.Size = new Size(50, 30);
            this.PBDesktopStop.TabStop = false;
            // 
            // PBDesktopReturn
            // 
            this.PBDesktopReturn.Cursor = Cursors.Hand;
            this.PBDesktopReturn.Image = Resources.ButtonDesktopReturn;
            this.PBDesktopReturn.Location = new Point(185, 5);
            this.PBDesktopReturn.Name = "PBDesktopReturn";
            this.PBDesktopReturn.Size = new Size(50, 30);
            this.PBDesktopReturn.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new Point(20, 18);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(53, 12);
            this.lblTitle.Text = "课程录制";
            // 
            // tabWhiteBoard
            // 
            this.tabWhiteBoard.BackColor = Color.White;
            this.tabWhiteBoard.Name = "tabWhiteBoard";
            this.tabWhiteBoard.Text = "  白板  ";
            // 
            // tabBoard
            // 
            this.tabBoard.Controls.Add(this.tabWhiteBoard);
            this.tabBoard.Location = new Point(9, 49);
            this.tabBoard.Name = "tabBoard";
            this.tabBoard.SelectedIndex = 0;
            this.tabBoard.Size = new Size(730, 620);
            // 
            // PBLoading
            // 
            this.PBLoading.Image = Resources.FileLoader;
            this.PBLoading.Location = new Point(324, 309);
            this.PBLoading.Name = "PBLoading";
            this.PBLoading.Size = new Size(100, 100);
            this.PBLoading.SizeMode = PictureBoxSizeMode.CenterImage;
            this.PBLoading.Visible = false;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.PBLoading);
            this.panelMain.Controls.Add(this.tabBoard);
            this.panelMain.Controls.Add(this.lblTitle);
            this.panelMain.Controls.Add(this.PBClose);
            this.panelMain.Controls.Add(this.PBLoadHandout);
            this.panelMain.Controls.Add(this.PBShowDesktop);
            this.panelMain.Controls.Add(this.PBOpenVideo);
            this.panelMain.Controls.Add(this.PBCloseVideo);
            this.panelMain.Controls.Add(this.PBBeginRecord);
            this.panelMain.Controls.Add(this.PBPauseRecord);
            this.panelMain.Controls.Add(this.PBEndRecord);
            this.panelMain.Location = new Point(1, 1);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(998, 678);
            // 
            // PBPhoto
            // 
            this.PBPhoto.Dock = DockStyle.Fill;
            this.PBPhoto.Name = "PBPhoto";
            this.PBPhoto.SizeMode = PictureBoxSizeMode.Zoom;
            this.PBPhoto.TabStop = false;
            // 
            // panelVideo
            // 
            this.panelVideo.BackColor = Color.Black;
            this.panelVideo.Controls.Add(this.PBPhoto);
            this.panelVideo.Location = new Point(750, 50);
            this.panelVideo.Name = "panelVideo";
            this.panelVideo.Size = new Size(240, 180);
            // 
            // panelDesktop
            // 
            this.panelDesktop.Controls.Add(this.PBDesktopRecord);
            this.panelDesktop.Controls.Add(this.PBDesktopPause);
            this.panelDesktop.Controls.Add(this.PBDesktopStop);
            this.panelDesktop.Controls.Add(this.PBDesktopReturn);
            this.panelDesktop.Location = new Point(0, 0);
            this.panelDesktop.Name = "panelDesktop";
            this.panelDesktop.Size = new Size(240, 40);
            this.panelDesktop.Visible = false;
            // 
            // FrmClassRecord
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 680);
            this.Controls.Add(this.panelVideo);
            this.Controls.Add(this.panelDesktop);
            this.Controls.Add(this.panelMain);
            this.Name = "FrmClassRecord";
            this.ShowInTaskbar = true;
            this.Text = "课程录制";
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.tabBoard.ResumeLayout(false);
            this.panelVideo.ResumeLayout(false);
            this.panelDesktop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

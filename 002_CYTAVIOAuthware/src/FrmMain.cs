/*
 * The main window holds five pages stacked in the same spot: index, my videos, video conversion,
 * unfinished uploads and published courses. ShowPage switches between them by toggling Visible.
 * Most clicks go to the ControllerMain in Controller, and Load and Shown use it, so it must be
 * assigned before the form is shown. Each list row keeps its data object in Tag, and WithSelected
 * casts it back for the toolbar actions. Only one conversion runs at a time, tracked by
 * runningBar: StartConvert sets it, and ConvertEnded, StopConvert and closing clear it. Publishing
 * and uploading first make sure the user is logged in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYTAVIO.Authware.Controller;
using CYTAVIO.Authware.Controls;
using CYTAVIO.Authware.NetworkProxy;
using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 主窗体：首页、我的课程、视频转换、未完成发布、已发布课程五个页面
    /// </summary>
    public class FrmMain : FormBase
    {
        private IContainer components;
        private PictureBox PBLogo, PBIndex, PBMyClass, PBVideoConvert, PBUnFinishedUpload, PBPublishedClass;
        private PictureBox PBLogin, PBUpdate, PBHelp, PBSuggestion, PBAbout, PBMin, PBClose;
        private PictureBox PBIndexTop, PBRecord, PBImport, PBPublish;
        private PictureBox PBPreview, PBOpenFolder, PBDeleteVideo;
        private PictureBox PBAddTask, PBStartConvert, PBStopConvert, PBDeleteTask;
        private PictureBox PBContinueUpload, PBAddUploadVideo, PBModify, PBDeleteUpload;
        private Panel pnlLogin, pnlIndex, pnlMyClass, pnlVideoConvert, pnlUnFinishedUpload, pnlPublishedClass;
        private Label lblUserName;
        private ListView lvVideo, lvUpload;
        private ListViewWithControls lvTask;
        private WebBrowser wbPublished;

        /// <summary>
        /// 正在转换的任务的进度条（Tag为任务ID），没有转换时为null
        /// </summary>
        private InlistProgressBar runningBar;

        /// <summary>
        /// 主控制器
        /// </summary>
        public ControllerMain Controller { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();

            this.Paint += this.PaintBorder;
            // The convert task list is loaded here at startup. ShowPage has no refresh case for
            // the VideoConvert page, so opening that page does not reload lvTask.
            this.Load += (o, e) =>
            {
                this.ShowPage(FormState.Index);
                this.Controller.ShowVideoConvertTaskList();
            };
            // Shown fires once the window is visible, so this call with false runs after the main
            // window appears. The update button passes true.
            this.Shown += (o, e) => this.Controller.ShowUpdate(false);

            this.PBIndex.Click += (o, e) => this.ShowPage(FormState.Index);
            this.PBMyClass.Click += (o, e) => this.ShowPage(FormState.MyClass);
            this.PBVideoConvert.Click += (o, e) => this.ShowPage(FormState.VideoConvert);
            this.PBUnFinishedUpload.Click += (o, e) => this.ShowPage(FormState.UnFinishedUpload);
            this.PBPublishedClass.Click += (o, e) => this.ShowPage(FormState.PublishedClass);

            this.PBLogin.Click += (o, e) => this.Login();
            this.PBUpdate.Click += (o, e) => this.Controller.ShowUpdate(true);
            this.PBHelp.Click += (o, e) => Common.GotoWebUrl(Resources.UrlHelp, this.ViewUrlErrorCallBack);
            this.PBSuggestion.Click += (o, e) => Common.GotoWebUrl(Resources.UrlSuggestion, this.ViewUrlErrorCallBack);
            this.PBAbout.Click += (o, e) => { using (FrmAbout about = new FrmAbout()) about.ShowDialog(); };
            this.PBMin.Click += (o, e) => this.WindowState = FormWindowState.Minimized;
            this.PBClose.Click += (o, e) => this.Close();

            // 首页：录课返回2时再录一节，返回1时发布
            this.PBRecord.Click += (o, e) =>
            {
                int result;
                // Any result other than 1 or 2 ends here without publishing.
                while ((result = this.Controller.ShowClassRecord()) == 2) { }
                if (result == 1) this.Publish();
            };
            this.PBImport.Click += (o, e) =>
            {
                // This switch only shows the page. ShowPage does not reload the task list for
                // VideoConvert.
                this.Controller.ShowImportVideo();
                this.ShowPage(FormState.VideoConvert);
            };
            this.PBPublish.Click += (o, e) => this.Publish();

            // 我的课程
            this.PBPreview.Click += (o, e) => this.WithSelected<DataModel.LocalVideo>(this.lvVideo, v => Utility.Utility.ExecuteCommand(v.VideoPath));
            // ExecuteCommand is given the folder that contains the video, not the video file
            // itself.
            this.PBOpenFolder.Click += (o, e) => this.WithSelected<DataModel.LocalVideo>(this.lvVideo, v => Utility.Utility.ExecuteCommand(Path.GetDirectoryName(v.VideoPath)));
            this.PBDeleteVideo.Click += (o, e) => this.WithSelected<DataModel.LocalVideo>(this.lvVideo, v =>
            {
                // deleteFiles is set by the checkbox callback passed to FrmConfirm. It stays false
                // if that callback is never called.
                bool deleteFiles = false;
                if (FrmConfirm.Show("确定要删除这个视频吗？", "同时删除视频文件", value => deleteFiles = value) == DialogResult.OK)
                {
                    this.Controller.DeleteLocalVideo(v, deleteFiles);
                    this.Controller.ShowLocalVideoList();
                }
            });

            // 视频转换
            this.PBAddTask.Click += (o, e) => this.Controller.ShowImportVideo();
            this.PBStartConvert.Click += (o, e) => this.WithSelected<InlistProgressBar>(this.lvTask, this.StartConvert);
            this.PBStopConvert.Click += (o, e) => this.StopConvert();
            this.PBDeleteTask.Click += (o, e) => this.WithSelected<InlistProgressBar>(this.lvTask, bar =>
            {
                // Deleting the running task stops it first, so runningBar is not left pointing at
                // a task that no longer exists.
                if (bar == this.runningBar) this.StopConvert();
                this.Controller.DeleteConvertTask((Guid)bar.Tag);
                this.Controller.ShowVideoConvertTaskList();
            });

            // 未完成发布：继续发布和添加视频需要登录
            this.PBContinueUpload.Click += (o, e) => this.WithSelected<DataModel.UploadWare>(this.lvUpload, w =>
            {
                // 已发布的课程没有待上传的视频
                if (w.UploadStatus == 1) { FrmAlert.Show("课程已经发布"); return; }
                // Login returns true at once when a user is already logged in. It opens the login
                // dialog only otherwise.
                if (!this.Login()) return;
                this.Controller.ShowUpload(w);
                this.Controller.ShowUploadList();
            });
            this.PBAddUploadVideo.Click += (o, e) => this.WithSelected<DataModel.UploadWare>(this.lvUpload, w =>
            {
                if (!this.Login()) return;
                this.Controller.AddVideoToUpload(w);
                this.Controller.ShowUploadList();
            });
            this.PBModify.Click += (o, e) => this.WithSelected<DataModel.UploadWare>(this.lvUpload, w =>
            {
                // A RemoteWareID above zero marks a course that already exists on the website.
                // Zero or below means it has not been sent yet.
                if (w.RemoteWareID > 0) this.Controller.ShowModifyInfo(w);
                else FrmAlert.Show("课程还没有发布到网站，不能修改");
            });
            this.PBDeleteUpload.Click += (o, e) => this.WithSelected<DataModel.UploadWare>(this.lvUpload, w =>
            {
                if (FrmConfirm.Show("确定要删除这个课程吗？") == DialogResult.OK)
                {
                    this.Controller.DeleteUpload(w.WareID);
                    this.Controller.ShowUploadList();
                }
            });
        }

        /// <summary>
        /// 正在转换时先询问，确定后停止转换再关闭
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.runningBar != null)
            {
                if (FrmConfirm.Show("视频正在转换，确定要退出吗？") != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
                // StopConvert clears runningBar first, so an end callback that arrives after
                // closing finds null and does nothing.
                this.StopConvert();
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// 显示本地视频列表
        /// </summary>
        public void ShowLocalVideoList(List<DataModel.LocalVideo> list)
        {
            // Rows are rebuilt from scratch each time, and every row's Tag holds its LocalVideo
            // for WithSelected.
            this.lvVideo.Items.Clear();
            foreach (DataModel.LocalVideo video in list)
            {
                ListViewItem item = this.lvVideo.Items.Add(video.VideoName);
                item.SubItems.Add(video.AddTime.ToString("yyyy-MM-dd HH:mm"));
                item.SubItems.Add(Utility.Utility.GetFileSizeString(video.FileSize));
                item.SubItems.Add(Utility.Utility.GetTimeLengthString(video.TimeLength));
                item.Tag = video;
            }
        }

        /// <summary>
        /// 显示转换任务列表
        /// </summary>
        public void ShowTaskList(List<DataModel.VideoConvertTask> list)
        {
            // The bars are copied with ToList before removal, because removing controls while
            // enumerating Controls would change the collection under the loop.
            foreach (InlistProgressBar bar in this.lvTask.Controls.OfType<InlistProgressBar>().ToList())
            {
                this.lvTask.Controls.Remove(bar);
            }
            this.lvTask.Items.Clear();
            foreach (DataModel.VideoConvertTask task in list)
            {
                this.AddIntoTaskList(task.TaskID, task.SourceFile);
            }
        }

        /// <summary>
        /// 在任务列表中加入一行，带一个进度条
        /// </summary>
        public void AddIntoTaskList(Guid taskId, string sourceFile)
        {
            ListViewItem item = this.lvTask.Items.Add(Path.GetFileName(sourceFile));
            // This empty cell is the progress column (sub-item 1), where the row's
            // InlistProgressBar is placed.
            item.SubItems.Add(string.Empty);
            item.SubItems.Add(sourceFile);
            // The running task keeps its bar, since the converter reports to that bar.
            InlistProgressBar bar = this.runningBar != null && (Guid)this.runningBar.Tag == taskId ? this.runningBar : new InlistProgressBar();
            bar.Tag = taskId;
            // ItemIndex comes from the row just added, so the bar follows the row's current
            // position in lvTask.
            bar.ItemIndex = item.Index;
            bar.SubItemIndex = 1;
            bar.ListView = this.lvTask;
            item.Tag = bar;
        }

        /// <summary>
        /// 显示发布列表
        /// </summary>
        public void ShowUploadList(List<DataModel.UploadWare> list)
        {
            this.lvUpload.Items.Clear();
            foreach (DataModel.UploadWare ware in list)
            {
                ListViewItem item = this.lvUpload.Items.Add(ware.WareName);
                item.SubItems.Add(ware.WareSortName);
                item.SubItems.Add(ware.VideoCount.ToString());
                item.SubItems.Add(ware.UploadStatus == 1 ? "已发布" : "未完成");
                item.Tag = ware;
            }
        }

        /// <summary>
        /// 切换页面：按钮换成选中图片，进入页面时刷新它的内容
        /// </summary>
        private void ShowPage(FormState state)
        {
            // The three arrays share one index order, which must match FormState's numeric values
            // 0 to 4, because (int)state picks the entry. For example, state 2 shows
            // pnlVideoConvert and the selected image of PBVideoConvert.
            Panel[] pages = { this.pnlIndex, this.pnlMyClass, this.pnlVideoConvert, this.pnlUnFinishedUpload, this.pnlPublishedClass };
            PictureBox[] tabs = { this.PBIndex, this.PBMyClass, this.PBVideoConvert, this.PBUnFinishedUpload, this.PBPublishedClass };
            Image[,] images =
            {
                { Resources.ButtonIndexSelected, Resources.ButtonIndexUnSelected },
                { Resources.ButtonMyRecordClassSelected, Resources.ButtonMyRecordClassUnSelected },
                { Resources.ButtonVideoConvertSelected, Resources.ButtonVideoConvertUnSelected },
                { Resources.ButtonUnFinishedUpload, Resources.ButtonUnFinishedUploadDisabled },
                { Resources.ButtonPublishedClassSelected, Resources.ButtonPublishedClassUnSelected }
            };
            for (int i = 0; i < pages.Length; i++)
            {
                pages[i].Visible = i == (int)state;
                // Column 0 of images is the selected image and column 1 the unselected one. The
                // unfinished-upload tab uses its normal and disabled images for these two roles.
                tabs[i].Image = images[i, i == (int)state ? 0 : 1];
            }
            // Index and VideoConvert have no case here, so switching to them only changes
            // visibility and images.
            switch (state)
            {
                case FormState.MyClass:
                    this.Controller.ShowLocalVideoList();
                    break;
                case FormState.UnFinishedUpload:
                    this.Controller.ShowUploadList();
                    break;
                case FormState.PublishedClass:
                    // The published page address depends on whether a user is logged in (UserID
                    // above zero) when the tab is opened.
                    this.wbPublished.Navigate(Utility.Utility.UserID > 0 ? Resources.UrlPublishedClassLogined : Resources.UrlPublishedClass);
                    break;
            }
        }

        /// <summary>
        /// 未登录时打开登录窗体；登录后顶部显示用户名
        /// </summary>
        /// <returns>是否已登录</returns>
        private bool Login()
        {
            // UserID is set by a successful login in FrmLogin, so above zero means a user is
            // already logged in.
            if (Utility.Utility.UserID > 0) return true;
            using (FrmLogin login = new FrmLogin())
            {
                if (login.ShowDialog() != DialogResult.OK) return false;
            }
            // After a successful dialog, the header switches to the logged-in background, hides
            // the login button and shows the user name.
            this.pnlLogin.BackgroundImage = Resources.BaseLogined;
            this.PBLogin.Visible = false;
            this.lblUserName.Text = Utility.Utility.UserName;
            return true;
        }

        /// <summary>
        /// 发布新课程，发布前需要登录
        /// </summary>
        private void Publish()
        {
            if (this.Login()) this.Controller.ShowUpload();
        }

        /// <summary>
        /// 开始转换选中的任务；同一时间只转换一个
        /// </summary>
        private void StartConvert(InlistProgressBar bar)
        {
            // A second start is refused while any task is running, including the same task.
            if (this.runningBar != null)
            {
                FrmAlert.Show("请等待正在转换的视频完成");
                return;
            }
            // runningBar is set before the controller starts, so the end callbacks can match their
            // taskId against it.
            this.runningBar = bar;
            Guid taskId = (Guid)bar.Tag;
            // Both callbacks ignore their argument. Success passes a null error, and failure
            // passes the message shown to the user.
            this.Controller.StartVideoConvert(taskId, bar, i => this.ConvertEnded(taskId, null), i => this.ConvertEnded(taskId, "视频转换失败"));
        }

        /// <summary>
        /// 转换线程结束时调用：回到窗体线程刷新转换和我的课程页面；已停止或删除的任务不再处理
        /// </summary>
        private void ConvertEnded(Guid taskId, string error)
        {
            // BeginInvoke posts the work to the form's thread, because these callbacks come from
            // the conversion thread and controls must not be touched from it.
            this.BeginInvoke((MethodInvoker)(() =>
            {
                // An end report for a task that was stopped, deleted or replaced does not match
                // runningBar, so it is dropped.
                if (this.runningBar == null || (Guid)this.runningBar.Tag != taskId) return;
                this.runningBar = null;
                this.Controller.ShowVideoConvertTaskList();
                this.Controller.ShowLocalVideoList();
                if (error != null) FrmAlert.Show(error);
            }));
        }

        /// <summary>
        /// 停止正在进行的转换
        /// </summary>
        private void StopConvert()
        {
            if (this.runningBar == null) return;
            // runningBar is cleared before the controller stops, so an end callback raised by
            // stopping is ignored by ConvertEnded.
            this.runningBar = null;
            this.Controller.StopConvert();
            this.Controller.ShowVideoConvertTaskList();
        }

        /// <summary>
        /// 列表有选中行时，对该行的Tag执行操作
        /// </summary>
        private void WithSelected<T>(ListView list, Action<T> action)
        {
            // Only the first selected row is used, and the lists are single-select. The cast
            // throws if the row's Tag is not a T.
            if (list.SelectedItems.Count > 0) action((T)list.SelectedItems[0].Tag);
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
        /// With no hover image, the button is a plain PictureBox. Otherwise it is a PictureBoxBar
        /// holding normal, hover and pressed images. The button is added to parent before it is
        /// returned.
        /// </summary>
        private static PictureBox NewButton(Control parent, string name, Image image, int x, int y, int width, int height, Image mouseOver = null, Image mouseDown = null)
        {
            PictureBox button = mouseOver == null ? new PictureBox() : new PictureBoxBar { ImageNormal = image, ImageMouseOver = mouseOver, ImageMouseDown = mouseDown };
            button.Cursor = Cursors.Hand;
            button.Image = image;
            button.Location = new Point(x, y);
            button.Name = name;
            button.Size = new Size(width, height);
            button.TabStop = false;
            parent.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The method is generic so callers get back their own control type, such as a Label or
        /// WebBrowser, without casting.
        /// </summary>
        private static T NewPage<T>(Control parent, T page, string name, int x, int y, int width, int height) where T : Control
        {
            page.Location = new Point(x, y);
            page.Name = name;
            page.Size = new Size(width, height);
            parent.Controls.Add(page);
            return page;
        }

        /// <summary>
        /// The first column is 360 wide and every other column 150. For example, lvVideo totals 360
        /// + 3 × 150 = 810, inside the 858-wide list.
        /// </summary>
        private static ListView NewList(Panel page, ListView list, string name, params string[] columns)
        {
            list.FullRowSelect = true;
            list.HideSelection = false;
            list.MultiSelect = false;
            list.View = View.Details;
            foreach (string column in columns)
            {
                list.Columns.Add(column, column == columns[0] ? 360 : 150);
            }
            // Lists sit at (20, 60) on their page, below the toolbar buttons placed at y = 14.
            return NewPage(page, list, name, 20, 60, 858, 420);
        }

        /// <summary>
        /// All five pages share the spot (1, 100) at 898x499 and start out visible. The Load
        /// handler's ShowPage(Index) hides all but one. The starting tab images already match the
        /// index page being selected.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // 顶部：标志、页面按钮、登录和工具按钮
            // 
            PBLogo = NewButton(this, "PBLogo", Resources.BaseLogo, 1, 1, 300, 50);
            PBLogo.Cursor = Cursors.Default;
            PBIndex = NewButton(this, "PBIndex", Resources.ButtonIndexSelected, 20, 56, 110, 40);
            PBMyClass = NewButton(this, "PBMyClass", Resources.ButtonMyRecordClassUnSelected, 135, 56, 110, 40);
            PBVideoConvert = NewButton(this, "PBVideoConvert", Resources.ButtonVideoConvertUnSelected, 250, 56, 110, 40);
            PBUnFinishedUpload = NewButton(this, "PBUnFinishedUpload", Resources.ButtonUnFinishedUploadDisabled, 365, 56, 110, 40);
            PBPublishedClass = NewButton(this, "PBPublishedClass", Resources.ButtonPublishedClassUnSelected, 480, 56, 110, 40);
            pnlLogin = NewPage(this, new Panel(), "pnlLogin", 470, 8, 200, 40);
            pnlLogin.BackgroundImage = Resources.BaseUnLogined;
            PBLogin = NewButton(pnlLogin, "PBLogin", Resources.ButtonLogin, 130, 8, 60, 24);
            lblUserName = NewPage(pnlLogin, new Label(), "lblUserName", 10, 14, 120, 14);
            lblUserName.BackColor = Color.Transparent;
            PBUpdate = NewButton(this, "PBUpdate", Resources.ButtonUpdate, 690, 12, 30, 20);
            PBHelp = NewButton(this, "PBHelp", Resources.ButtonHelp, 725, 12, 30, 20);
            PBSuggestion = NewButton(this, "PBSuggestion", Resources.ButtonSuggestion, 760, 12, 30, 20);
            PBAbout = NewButton(this, "PBAbout", Resources.ButtonAbout, 795, 12, 30, 20);
            PBMin = NewButton(this, "PBMin", Resources.ButtonMin, 845, 12, 14, 14);
            PBClose = NewButton(this, "PBClose", Resources.ButtonClose, 872, 12, 14, 14);
            // 
            // 页面
            // 
            pnlIndex = NewPage(this, new Panel(), "pnlIndex", 1, 100, 898, 499);
            PBIndexTop = NewButton(pnlIndex, "PBIndexTop", Resources.IndexTop, 0, 0, 898, 160);
            PBIndexTop.Cursor = Cursors.Default;
            PBRecord = NewButton(pnlIndex, "PBRecord", Resources.IndexVideoRecord, 59, 220, 240, 200);
            PBImport = NewButton(pnlIndex, "PBImport", Resources.IndexImportVideo, 329, 220, 240, 200);
            PBPublish = NewButton(pnlIndex, "PBPublish", Resources.IndexPublishClass, 599, 220, 240, 200);

            pnlMyClass = NewPage(this, new Panel(), "pnlMyClass", 1, 100, 898, 499);
            PBPreview = NewButton(pnlMyClass, "PBPreview", Resources.ButtonOverView, 20, 14, 100, 32, Resources.ButtonOverViewMouseOver, Resources.ButtonOverViewMouseDown);
            PBOpenFolder = NewButton(pnlMyClass, "PBOpenFolder", Resources.ButtonOpenFolder, 130, 14, 100, 32, Resources.ButtonOpenFolderMouseOver, Resources.ButtonOpenFolderMouseDown);
            PBDeleteVideo = NewButton(pnlMyClass, "PBDeleteVideo", Resources.ButtonDeleteVideo, 240, 14, 100, 32, Resources.ButtonDeleteVideoMouseOver, Resources.ButtonDeleteVideoMouseDown);
            lvVideo = NewList(pnlMyClass, new ListView(), "lvVideo", "视频名称", "添加时间", "大小", "时长");

            pnlVideoConvert = NewPage(this, new Panel(), "pnlVideoConvert", 1, 100, 898, 499);
            PBAddTask = NewButton(pnlVideoConvert, "PBAddTask", Resources.ButtonAddVideo, 20, 14, 100, 32, Resources.ButtonAddVideoMouseOver, Resources.ButtonAddVideoMouseDown);
            PBStartConvert = NewButton(pnlVideoConvert, "PBStartConvert", Resources.ButtonContinueConvert, 130, 14, 100, 32, Resources.ButtonContinueConvertMouseOver, Resources.ButtonContinueConvertMouseDown);
            PBStopConvert = NewButton(pnlVideoConvert, "PBStopConvert", Resources.ButtonStopConvert, 240, 14, 100, 32, Resources.ButtonStopConvertMouseOver, Resources.ButtonStopConvertMouseDown);
            PBDeleteTask = NewButton(pnlVideoConvert, "PBDeleteTask", Resources.ButtonDeleteFile, 350, 14, 100, 32, Resources.ButtonDeleteFileMouseOver, Resources.ButtonDeleteFileMouseDown);
            lvTask = (ListViewWithControls)NewList(pnlVideoConvert, new ListViewWithControls(), "lvTask", "视频名称", "转换进度", "源文件");

            pnlUnFinishedUpload = NewPage(this, new Panel(), "pnlUnFinishedUpload", 1, 100, 898, 499);
            PBContinueUpload = NewButton(pnlUnFinishedUpload, "PBContinueUpload", Resources.ButtonContinueUpload, 20, 14, 100, 32, Resources.ButtonContinueUploadMouseOver, Resources.ButtonContinueUploadMouseDown);
            PBAddUploadVideo = NewButton(pnlUnFinishedUpload, "PBAddUploadVideo", Resources.ButtonPublishAdd, 130, 14, 100, 32, Resources.ButtonPublishAddMouseOver, Resources.ButtonPublishAddMouseDown);
            PBModify = NewButton(pnlUnFinishedUpload, "PBModify", Resources.ButtonModify, 240, 14, 100, 32, Resources.ButtonModifyMouseOver, Resources.ButtonModifyMouseDown);
            PBDeleteUpload = NewButton(pnlUnFinishedUpload, "PBDeleteUpload", Resources.ButtonDeletePublish, 350, 14, 100, 32, Resources.ButtonDeletePublishMouseOver, Resources.ButtonDeletePublishMouseDown);
            lvUpload = NewList(pnlUnFinishedUpload, new ListView(), "lvUpload", "课程名称", "分类", "视频数", "状态");

            pnlPublishedClass = NewPage(this, new Panel(), "pnlPublishedClass", 1, 100, 898, 499);
            wbPublished = NewPage(pnlPublishedClass, new WebBrowser(), "wbPublished", 0, 0, 898, 499);
            wbPublished.ScriptErrorsSuppressed = true;
            // 
            // FrmMain
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 600);
            Icon = Resources.Icon;
            Name = "FrmMain";
            ShowInTaskbar = true;
            Text = "录课助手";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

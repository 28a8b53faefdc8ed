/*
 * Runs a three-step wizard that publishes a course through a ControllerUpload. Step 1 edits the
 * name, category, price and introduction, step 2 lists the chosen videos in an embedded browser,
 * and step 3 uploads them and shows progress. The UploadStep property drives the wizard: setting
 * it on a visible form calls ShowStep, which swaps panels and button images and, in step 3, starts
 * the upload. Controller and UploadStep must be set before showing, because Load binds the model
 * and Shown draws the step. Uploading, UploadOneComplate and UploadComplate are called from the
 * upload thread and pass their UI work to the form thread with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using CYTAVIO.Authware.Controller;
using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 发布课程窗体：步骤1 课程信息，步骤2 选择视频，步骤3 上传并发布
    /// </summary>
    public partial class FrmUpload : FormBase
    {
        /// <summary>
        /// Backing field of UploadStep. ShowStep and NextStep read it directly, so reading the step
        /// never redraws the page.
        /// </summary>
        private UploadStep uploadStep;
        /// <summary>
        /// Number of videos fully uploaded, changed only on the form thread; the progress label
        /// shows this value plus one as the video in progress.
        /// </summary>
        private int completedCount;
        /// <summary>
        /// Set from Controller.UploadInfo after all uploads end; the Next button in step 3 closes
        /// the form only when this is true.
        /// </summary>
        private bool isPublished;

        /// <summary>
        /// 构造
        /// </summary>
        public FrmUpload()
        {
            InitializeComponent();
            this.Paint += this.PaintBorder;
            // Controller 与 UploadStep 须在显示前设置。
            this.Load += (o, e) => this.ShowModel();
            // Shown comes after Load, so the model is bound before the first step is drawn.
            this.Shown += (o, e) => this.ShowStep();
            this.PBClose.Click += (o, e) => this.Close();
            this.PBCancel.Click += (o, e) => this.Close();
            this.PBNext.Click += (o, e) => this.NextStep();
            this.PBPre.Click += (o, e) =>
            {
                // Going back works only from step 2: step 1 has nothing before it, and step 3 is
                // already uploading.
                if (this.uploadStep == UploadStep.Step2)
                    this.UploadStep = UploadStep.Step1;
            };
            this.PBSelectCourse.Click += (o, e) =>
            {
                FrmSelectCourse select = new FrmSelectCourse();
                select.WareID = this.Controller.Model.WareID;
                if (select.ShowDialog() == DialogResult.OK)
                {
                    // A cancelled selection leaves the page unchanged.
                    this.webBrowser1.DocumentText = this.Controller.ShowSelectedList(select.SelectedList);
                }
                select.Dispose();
            };
            this.cbRootClass.SelectedIndexChanged += (o, e) =>
            {
                // Child categories are cleared on every root change, so a child chosen under
                // another root is never kept.
                this.cbChildClass.Items.Clear();
                ComboBoxItem<int, string> root = this.cbRootClass.SelectedItem as ComboBoxItem<int, string>;
                if (root != null)
                {
                    foreach (DataModel.VideoSort sort in this.Controller.GetChildrenClasses(root.Key))
                        this.cbChildClass.Items.Add(new ComboBoxItem<int, string>(sort.SortID, sort.SortName));
                }
            };
            // The price box can be edited only for a paid course.
            this.rbFee.CheckedChanged += (o, e) => this.tbPrice.Enabled = this.rbFee.Checked;
        }

        /// <summary>
        /// 上传控制器
        /// </summary>
        public ControllerUpload Controller { get; set; }

        /// <summary>
        /// 当前步骤；窗体显示后设置即切换到该步骤
        /// </summary>
        public UploadStep UploadStep
        {
            get { return this.uploadStep; }
            set
            {
                this.uploadStep = value;
                // Before the form is shown the value is only stored, and Shown draws it later.
                if (this.Visible)
                    this.ShowStep();
            }
        }

        /// <summary>
        /// 是否正在上传
        /// </summary>
        public bool IsUploading { get; set; }

        /// <summary>
        /// 把课程名称、分类、价格和简介显示到步骤1
        /// </summary>
        private void ShowModel()
        {
            // OnPropertyChanged writes each keystroke into the model, not only when the box loses
            // focus.
            this.tbName.DataBindings.Add("Text", this.Controller.Model, "Name", false, DataSourceUpdateMode.OnPropertyChanged);
            this.tbIntro.DataBindings.Add("Text", this.Controller.Model, "ClassIntro", false, DataSourceUpdateMode.OnPropertyChanged);
            int classId = this.Controller.Model.ClassID;
            foreach (DataModel.VideoSort root in this.Controller.Model.RootList)
            {
                this.cbRootClass.Items.Add(new ComboBoxItem<int, string>(root.SortID, root.SortName));
                // 课程分类为二级分类时，先选中其上级分类，再选中它。
                List<DataModel.VideoSort> children = classId > 0 ? this.Controller.GetChildrenClasses(root.SortID) : new List<DataModel.VideoSort>();
                // childIndex is -1 when classId is not a child of this root, and also when classId
                // is 0 or less, because the list is then empty.
                int childIndex = children.FindIndex(s => s.SortID == classId);
                if (root.SortID == classId || childIndex >= 0)
                {
                    // Selecting the root fires SelectedIndexChanged, which refills cbChildClass
                    // with this root's children, so childIndex then points into that list. When
                    // the class is the root itself, index -1 leaves no child selected.
                    this.cbRootClass.SelectedIndex = this.cbRootClass.Items.Count - 1;
                    this.cbChildClass.SelectedIndex = childIndex;
                }
            }
            // A price of zero means a free course, which leaves the price box disabled and empty.
            this.rbFree.Checked = this.Controller.Model.Price == 0;
            this.rbFee.Checked = !this.rbFree.Checked;
            this.tbPrice.Enabled = this.rbFee.Checked;
            this.tbPrice.Text = this.rbFee.Checked ? this.Controller.Model.Price.ToString() : string.Empty;
        }

        /// <summary>
        /// 显示当前步骤的页面和按钮；进入步骤3即开始上传
        /// </summary>
        private void ShowStep()
        {
            // Step 1 shows the input fields, steps 2 and 3 share the browser, and the progress bar
            // and label appear only in step 3.
            this.panelStep1.Visible = this.uploadStep == UploadStep.Step1;
            this.webBrowser1.Visible = this.uploadStep != UploadStep.Step1;
            this.PBSelectCourse.Visible = this.uploadStep == UploadStep.Step2;
            this.progressBar1.Visible = this.lblProgress.Visible = this.uploadStep == UploadStep.Step3;
            switch (this.uploadStep)
            {
                case UploadStep.Step1:
                    this.PBStepBar.Image = Resources.Uploadbar1;
                    this.PBPre.Image = Resources.ButtonUploadPreDisabled;
                    this.PBNext.Image = Resources.ButtonUploadNext;
                    break;
                case UploadStep.Step2:
                    this.PBStepBar.Image = Resources.Uploadbar2;
                    this.PBPre.Image = Resources.ButtonUploadPre;
                    this.PBNext.Image = Resources.ButtonUploadSubmit;
                    // 勾选框由页面脚本通过 ObjectForScript 写回 Model。
                    this.webBrowser1.ObjectForScripting = new ObjectForScript(this.Controller.Model);
                    this.webBrowser1.DocumentText = this.Controller.ShowSelectedList(this.Controller.Model.SelectedVideoList);
                    break;
                case UploadStep.Step3:
                    this.PBStepBar.Image = Resources.Uploadbar3;
                    this.PBPre.Image = Resources.ButtonUploadPreDisabled;
                    this.PBNext.Image = Resources.ButtonUploadSubmitDisabled;
                    this.webBrowser1.DocumentText = this.Controller.ShowUploadList();
                    // IsUploading is set before DoUpload, so from here on closing the form asks
                    // for confirmation and cancels the upload.
                    this.IsUploading = true;
                    this.Controller.DoUpload();
                    break;
            }
        }

        /// <summary>
        /// 下一步：步骤1检查课程信息，步骤2保存视频列表，步骤3发布完成后关闭
        /// </summary>
        private void NextStep()
        {
            switch (this.uploadStep)
            {
                case UploadStep.Step1:
                    if (this.CheckStep1())
                        this.UploadStep = UploadStep.Step2;
                    break;
                case UploadStep.Step2:
                    // A missing or empty video list keeps the wizard on step 2.
                    if (this.Controller.Model.SelectedVideoList == null || this.Controller.Model.SelectedVideoList.Count == 0)
                    {
                        FrmAlert.Show("请选择视频课程");
                    }
                    else if (this.Controller.SaveUploadList())
                    {
                        // Step 3 is entered only when the list was saved; a false result leaves
                        // the wizard on step 2.
                        this.UploadStep = UploadStep.Step3;
                    }
                    break;
                case UploadStep.Step3:
                    // Until publishing succeeds, Next does nothing in step 3.
                    if (this.isPublished)
                        this.DialogResult = DialogResult.OK;
                    break;
            }
        }

        /// <summary>
        /// 检查步骤1并写入 Model：名称、分类必填，收费课程须填价格
        /// </summary>
        private bool CheckStep1()
        {
            // Stays 0 for a free course; TryParse also leaves 0 when the input is bad.
            decimal price = 0;
            // 有二级分类时须选二级分类，没有时取一级分类。
            ComboBoxItem<int, string> sort = (this.cbChildClass.SelectedItem
                ?? (this.cbChildClass.Items.Count == 0 ? this.cbRootClass.SelectedItem : null)) as ComboBoxItem<int, string>;
            if (this.tbName.Text.Trim().Length == 0)
            {
                FrmAlert.Show("请输入课程名称");
                return false;
            }
            // sort is null when a root that has children has no child chosen, or when nothing is
            // selected.
            if (sort == null)
            {
                FrmAlert.Show("请选择课程分类");
                return false;
            }
            // A paid course needs a price that parses and is above zero, so input such as "0" or
            // "abc" is refused.
            if (this.rbFee.Checked && (!decimal.TryParse(this.tbPrice.Text.Trim(), out price) || price <= 0))
            {
                FrmAlert.Show("请输入课程价格");
                return false;
            }
            // ClassID, ClassName and Price are written only after every check has passed.
            this.Controller.Model.Name = this.tbName.Text.Trim();
            this.Controller.Model.ClassID = sort.Key;
            this.Controller.Model.ClassName = sort.Value;
            this.Controller.Model.IsFee = this.rbFree.Checked;
            this.Controller.Model.Price = price;
            return true;
        }

        /// <summary>
        /// 上传进度（FTP 线程调用）：uploadStep 为视频的第几个文件（共10个）
        /// </summary>
        public void Uploading(Guid videoId, int uploadStep, long total, long current)
        {
            // Each file step is worth 10%. For example, file step 3 with 50 of 200 bytes sent
            // gives (300 + 25) / 10 = 32, and a zero total counts that file as complete, giving
            // 40.
            int percent = (int)((uploadStep * 100 + (total > 0 ? current * 100 / total : 100)) / 10);
            this.OnWindowThread(() =>
            {
                // Capped at 100 because the bar keeps its default Maximum of 100, and a larger
                // Value would throw.
                this.progressBar1.Value = Math.Min(percent, 100);
                this.lblProgress.Text = string.Format("正在上传第{0}/{1}个视频：{2}%",
                    this.completedCount + 1, this.Controller.Model.SelectedVideoList.Count, percent);
                this.SetItemText(videoId, percent + "%");
            });
        }

        /// <summary>
        /// 一个视频的文件全部上传完成（FTP 线程调用）
        /// </summary>
        public void UploadOneComplate(Guid videoId)
        {
            this.OnWindowThread(() =>
            {
                // Counted on the form thread. BeginInvoke runs queued calls in order, so progress
                // messages queued before this one still see the old count.
                this.completedCount++;
                this.SetItemText(videoId, "上传完成");
            });
        }

        /// <summary>
        /// 全部上传完成（FTP 线程调用）：向网站登记课程并提示结果
        /// </summary>
        public void UploadComplate()
        {
            this.OnWindowThread(() =>
            {
                this.IsUploading = false;
                // UploadInfo runs on the form thread, and its result decides whether Next in step
                // 3 can close the form.
                this.isPublished = this.Controller.UploadInfo();
                if (this.isPublished)
                {
                    this.progressBar1.Value = 100;
                    this.lblProgress.Text = "发布成功";
                    this.PBNext.Image = Resources.ButtonUploadFinished;
                    FrmAlert.Show("发布成功");
                }
                else
                {
                    FrmAlert.Show("发布课程失败，请稍后继续上传");
                }
            });
        }

        /// <summary>
        /// 在窗体线程上执行；窗体已释放时不再更新
        /// </summary>
        private void OnWindowThread(MethodInvoker method)
        {
            // Calls made after the form is disposed, or before its handle exists, are dropped
            // because BeginInvoke needs a live handle.
            if (!this.IsDisposed && this.IsHandleCreated)
                this.BeginInvoke(method);
        }

        /// <summary>
        /// 更新上传页面中该视频的状态（页面元素 id 为 "progress_" + 视频ID）
        /// </summary>
        private void SetItemText(Guid videoId, string text)
        {
            // Document is null until the browser has loaded a page, and a missing element is also
            // skipped.
            if (this.webBrowser1.Document == null)
                return;
            HtmlElement element = this.webBrowser1.Document.GetElementById("progress_" + videoId);
            if (element != null)
                element.InnerText = text;
        }

        /// <summary>
        /// 上传中关闭时先确认，确认后取消上传
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Both close buttons and setting DialogResult pass through here, but only an active
            // upload asks for confirmation.
            if (this.IsUploading)
            {
                if (FrmConfirm.Show("正在上传视频，确定要取消上传吗？") != DialogResult.OK)
                {
                    // Declining keeps the form open and lets the upload continue.
                    e.Cancel = true;
                    return;
                }
                // Cleared before cancelling so that a second close does not ask again.
                this.IsUploading = false;
                this.Controller.CancelUpload();
            }
            base.OnClosing(e);
        }
    }
}

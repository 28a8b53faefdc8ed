/*
 * Lets the user pick a source video file and an output folder, keeping both in a
 * ViewVideoConvertAdd model that the caller must assign before the form loads. On Load, the two
 * read-only text boxes are bound to the model's SourceFile and TargetPath, and the file and folder
 * dialogs write to the model rather than to the boxes. Close and Cancel set DialogResult to
 * Cancel. OK checks that the source file exists, makes the folder end in exactly one backslash,
 * and then sets DialogResult to OK.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using CYTAVIO.Authware.ViewModel;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 导入视频窗体：选择源视频文件和转换后的保存目录
    /// </summary>
    public class FrmVideoConvertAdd : FormBase
    {
        private IContainer components;
        private Label label1;
        private PictureBox pictureBox1;
        private PictureBox PBClose;
        private Label label2;
        private TextBox tbSourceFile;
        private PictureBox PBSelectFile;
        private Label label3;
        private TextBox tbTargetPath;
        private PictureBox PBSelectPath;
        private PictureBox PBCancel;
        private PictureBox PBOK;

        /// <summary>
        /// 构造
        /// </summary>
        public FrmVideoConvertAdd()
        {
            this.InitializeComponent();

            this.Paint += this.PaintBorder;

            // Model 须在窗体加载前设置，绑定在加载时建立。
            this.Load += (o, e) =>
            {
                // OnPropertyChanged writes to the model whenever the box's Text changes, not only
                // when the box is validated.
                this.tbSourceFile.DataBindings.Add("Text", this.Model, "SourceFile", false, DataSourceUpdateMode.OnPropertyChanged);
                this.tbTargetPath.DataBindings.Add("Text", this.Model, "TargetPath", false, DataSourceUpdateMode.OnPropertyChanged);
            };

            this.PBSelectFile.Click += (o, e) =>
            {
                OpenFileDialog dialog = new OpenFileDialog();
                // The first filter's pattern list also accepts .mpeg, .rm and .3gp, which its
                // caption does not name.
                dialog.Filter = "视频文件(*.avi,*.mp4,*.wmv,*.mov,*.flv,*.mpg,*.rmvb,*.mkv)|*.avi;*.mp4;*.wmv;*.mov;*.flv;*.mpg;*.mpeg;*.rm;*.rmvb;*.mkv;*.3gp|所有文件(*.*)|*.*";
                // FilterIndex is one-based, so 1 selects the video filter rather than "all files".
                dialog.FilterIndex = 1;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // A cancelled dialog leaves the model unchanged.
                    this.Model.SourceFile = dialog.FileName;
                }
            };

            this.PBSelectPath.Click += (o, e) =>
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                // 从当前保存目录开始选择。
                dialog.SelectedPath = this.Model.TargetPath;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.Model.TargetPath = dialog.SelectedPath;
                }
            };

            // Setting DialogResult on a form shown with ShowDialog closes it, so no handler calls
            // Close.
            this.PBClose.Click += (o, e) => this.DialogResult = DialogResult.Cancel;
            this.PBCancel.Click += (o, e) => this.DialogResult = DialogResult.Cancel;
            this.PBOK.Click += this.FormOK;
        }

        /// <summary>
        /// 导入视频的数据
        /// </summary>
        public ViewVideoConvertAdd Model { get; set; }

        /// <summary>
        /// 点击确定：源文件必须存在
        /// </summary>
        private void FormOK(object sender, EventArgs e)
        {
            // The file is checked again here because the path chosen earlier may no longer exist
            // by the time OK is clicked.
            if (string.IsNullOrEmpty(this.Model.SourceFile) || !File.Exists(this.Model.SourceFile))
            {
                FrmAlert.Show("请选择要导入的视频文件");
                // Returning without setting DialogResult keeps the form open so the user can
                // choose again.
                return;
            }

            // 调用方在目录后直接接上任务文件夹名，所以目录以一个反斜杠结尾。
            this.Model.TargetPath = this.Model.TargetPath.TrimEnd(new char[] { '\\' }) + "\\";
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls. The picture boxes act as buttons and get their click
        /// handlers in the constructor, so this must run before the constructor wires them.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.PBClose = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbSourceFile = new System.Windows.Forms.TextBox();
            this.PBSelectFile = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbTargetPath = new System.Windows.Forms.TextBox();
            this.PBSelectPath = new System.Windows.Forms.PictureBox();
            this.PBCancel = new System.Windows.Forms.PictureBox();
            this.PBOK = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBSelectFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBSelectPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBOK)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(63, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "导入视频";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::CYTAVIO.Authware.Properties.Resources.NoticeInfomation;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(26, 29);
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // PBClose
            // 
            this.PBClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBClose.Image = global::CYTAVIO.Authware.Properties.Resources.ButtonClose;
            this.PBClose.Location = new System.Drawing.Point(474, 12);
            this.PBClose.Name = "PBClose";
            this.PBClose.Size = new System.Drawing.Size(14, 14);
            this.PBClose.TabIndex = 21;
            this.PBClose.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(65, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(149, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "请选择要导入的视频文件：";
            // 
            // tbSourceFile
            // 
            this.tbSourceFile.BackColor = System.Drawing.Color.White;
            this.tbSourceFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSourceFile.Location = new System.Drawing.Point(65, 77);
            this.tbSourceFile.Name = "tbSourceFile";
            this.tbSourceFile.ReadOnly = true;
            this.tbSourceFile.Size = new System.Drawing.Size(317, 21);
            this.tbSourceFile.TabIndex = 0;
            // 
            // PBSelectFile
            // 
            this.PBSelectFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBSelectFile.Image = global::CYTAVIO.Authware.Properties.Resources.ButtonSelectFile;
            this.PBSelectFile.Location = new System.Drawing.Point(388, 76);
            this.PBSelectFile.Name = "PBSelectFile";
            this.PBSelectFile.Size = new System.Drawing.Size(68, 22);
            this.PBSelectFile.TabIndex = 23;
            this.PBSelectFile.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(65, 119);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(161, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "请设置转换后视频的保存路径：";
            // 
            // tbTargetPath
            // 
            this.tbTargetPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTargetPath.Location = new System.Drawing.Point(65, 136);
            this.tbTargetPath.Name = "tbTargetPath";
            this.tbTargetPath.ReadOnly = true;
            this.tbTargetPath.Size = new System.Drawing.Size(317, 21);
            this.tbTargetPath.TabIndex = 1;
            // 
            // PBSelectPath
            // 
            this.PBSelectPath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBSelectPath.Image = global::CYTAVIO.Authware.Properties.Resources.ButtonSelectPath;
            this.PBSelectPath.Location = new System.Drawing.Point(388, 135);
            this.PBSelectPath.Name = "PBSelectPath";
            this.PBSelectPath.Size = new System.Drawing.Size(68, 22);
            this.PBSelectPath.TabIndex = 25;
            this.PBSelectPath.TabStop = false;
            // 
            // PBCancel
            // 
            this.PBCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBCancel.Image = global::CYTAVIO.Authware.Properties.Resources.ButtonCancle;
            this.PBCancel.Location = new System.Drawing.Point(105, 190);
            this.PBCancel.Name = "PBCancel";
            this.PBCancel.Size = new System.Drawing.Size(140, 42);
            this.PBCancel.TabIndex = 19;
            this.PBCancel.TabStop = false;
            // 
            // PBOK
            // 
            this.PBOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBOK.Image = global::CYTAVIO.Authware.Properties.Resources.ButtonOK;
            this.PBOK.Location = new System.Drawing.Point(251, 190);
            this.PBOK.Name = "PBOK";
            this.PBOK.Size = new System.Drawing.Size(140, 42);
            this.PBOK.TabIndex = 18;
            this.PBOK.TabStop = false;
            // 
            // FrmVideoConvertAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 252);
            this.Controls.Add(this.PBOK);
            this.Controls.Add(this.PBCancel);
            this.Controls.Add(this.PBSelectPath);
            this.Controls.Add(this.tbTargetPath);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.PBSelectFile);
            this.Controls.Add(this.tbSourceFile);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.PBClose);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Name = "FrmVideoConvertAdd";
            this.Text = "FrmVideoConvertAdd";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBSelectFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBSelectPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBOK)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

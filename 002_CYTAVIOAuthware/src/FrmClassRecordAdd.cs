/*
 * A modal dialog that gathers a video name, a handout document and a folder to save into, all held
 * on the Model view object. On Load, three text boxes are bound to Model properties and a default
 * save path is filled in. The picker buttons write their choices to Model rather than to the
 * boxes. FormOK checks the name, makes sure the folder exists, normalises and stores the path in
 * the ini file, and closes with OK. Escape and Enter in two of the boxes reach the same close and
 * submit paths. Model must be assigned before the form loads, because the bindings read it then.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CYTAVIO.Authware.Utility;
using CYTAVIO.Authware.NetworkProxy;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// FrmClassRecordAdd (create videos)
    /// </summary>
    public class FrmClassRecordAdd : FormBase
    {
        private IContainer components;
        private TextBox tbClassName;
        private PictureBox PBClose;
        private PictureBox PBCancel;
        private PictureBox PBOK;
        private TextBox tbHandoutFileName;
        private Label label1;
        private PictureBox pictureBox1;
        private PictureBox PBSelectHandout;
        private Label label3;
        private Label label2;
        private TextBox tbSavePath;
        private PictureBox PBSelectPath;
        private Label label5;
        private TextBox tbNoUse;
        private PictureBox PBAVSetting;
        private LinkLabel lblConvertPDF;

        /// <summary>
        /// Initializes a new instance of the FrmClassRecordAdd class.
        /// </summary>
        public FrmClassRecordAdd()
        {
            // Every control is created here, so this call must come before any handler is attached
            // below.
            this.InitializeComponent();

            // 主窗体边框
            this.Paint += this.PaintBorder;

            // Binding is deferred to Load so a caller can set Model after construction but before
            // showing the form; OnPropertyChanged copies each edit into Model immediately.
            this.Load += (o, e) =>
                {
                    this.tbClassName.DataBindings.Add("Text", this.Model, "ClassName", false, DataSourceUpdateMode.OnPropertyChanged);
                    this.tbHandoutFileName.DataBindings.Add("Text", this.Model, "HandoutFileName", false, DataSourceUpdateMode.OnPropertyChanged);
                    this.tbSavePath.DataBindings.Add("Text", this.Model, "SavePath", false, DataSourceUpdateMode.OnPropertyChanged);

                    // 设置默认安装路径
                    this.Model.SavePath = Utility.Utility.GetDefaultFilePath();
                };

            // The handout box is read-only, so this picker is the only way to fill it.
            this.PBSelectHandout.Click += (o, e) =>
            {
                this.tbHandoutFileName.Focus();
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "文档文件(*.doc,*.docx,*.ppt,*.pptx,*.pdf)|*.doc;*.docx;*.ppt;*.pptx;*.pdf;";
                dialog.FilterIndex = 1;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Writes the chosen file to Model rather than to the box itself.
                    this.Model.HandoutFileName = dialog.FileName;
                }
            };

            this.PBSelectPath.Click += (o, e) =>
            {
                this.tbSavePath.Focus();

                FolderBrowserDialog dialog = new FolderBrowserDialog();
                // Opens the browser at the folder currently held on Model.
                dialog.SelectedPath = this.Model.SavePath;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.Model.SavePath = dialog.SelectedPath;
                }
            };

            this.PBClose.Click += (o, e) =>
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            };
            this.PBCancel.Click += (o, e) =>
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                };

            this.PBOK.Click += this.FormOK;

            this.tbClassName.KeyUp += this.KeyUpOperation;
            this.tbHandoutFileName.KeyUp += this.KeyUpOperation;

            this.PBAVSetting.Click += (o, e) =>
                {
                    FrmVideoAudio frmVideoAudio = new FrmVideoAudio();
                    DialogResult dialogResult = frmVideoAudio.ShowDialog();
                    if (dialogResult == DialogResult.OK || dialogResult == DialogResult.Cancel)
                    {
                        frmVideoAudio.Dispose();
                    }

                };

            this.lblConvertPDF.Click += (o, e) =>
                {
                    // The converter window opens only when WebProxy.Ping returns true; otherwise
                    // the click does nothing.
                    if (WebProxy.Ping())
                    {
                        FrmConvertPDF frmConvertPDF = new FrmConvertPDF();
                        frmConvertPDF.ShowDialog();
                        frmConvertPDF.Dispose();
                    }
                };
        }

        /// <summary>
        /// Gets or sets Model
        /// </summary>
        public ViewModel.ViewClassRecordAdd Model { get; set; }

        /// <summary>
        /// 点击提交事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void FormOK(object sender, EventArgs e)
        {
            // A name made only of spaces counts as empty; the alert is shown and the dialog stays
            // open.
            if (this.tbClassName.Text.Trim().Length == 0)
            {
                FrmAlert.Show("请输入录制的视频名称");
                return;
            }

            // CreateDirectory also creates any missing parent folders.
            if (!System.IO.Directory.Exists(this.Model.SavePath))
            {
                System.IO.Directory.CreateDirectory(this.Model.SavePath);
            }

            // Ensures exactly one trailing backslash: "D:\Videos" and "D:\Videos\\" both become
            // "D:\Videos\".
            this.Model.SavePath = this.Model.SavePath.TrimEnd(new char[] { '\\' }) + "\\";

            // 记录录制目录
            IniFile.IniWriteValue(Utility.Utility.ConfigFilePath, Utility.Utility.SaveFilePathConfigName, this.Model.SavePath);

            // 使 TextBox 失去选中状态
            this.tbNoUse.Focus();

            // The caller tells submit from cancel by this result.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Handles KeyUp for the name and handout boxes: Escape cancels the dialog, Enter submits
        /// it.
        /// </summary>
        private void KeyUpOperation(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    break;
                case Keys.Enter:
                    // Enter goes through the same validation as the OK button, so an empty name
                    // still only raises the alert.
                    this.FormOK(sender, new EventArgs());
                    break;
                default:
                    break;
            }
        }

        #region windowform designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components may be null when the designer added no components to the container.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbNoUse = new System.Windows.Forms.TextBox();
            this.PBSelectPath = new System.Windows.Forms.PictureBox();
            this.tbSavePath = new System.Windows.Forms.TextBox();
            this.PBSelectHandout = new System.Windows.Forms.PictureBox();
            this.tbClassName = new System.Windows.Forms.TextBox();
            this.PBClose = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.PBCancel = new System.Windows.Forms.PictureBox();
            this.PBOK = new System.Windows.Forms.PictureBox();
            this.tbHandoutFileName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.PBAVSetting = new System.Windows.Forms.PictureBox();
            this.lblConvertPDF = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.PBSelectPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBSelectHandout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBAVSetting)).BeginInit();
            this.SuspendLayout();
            // 
            // tbNoUse
            // 
            this.tbNoUse.Location = new System.Drawing.Point(-1000, -1000);
            this.tbNoUse.Name = "tbNoUse";
            this.tbNoUse.Size = new System.Drawing.Size(100, 21);
            this.tbNoUse.TabIndex = 27;
            // 
            // PBSelectPath
            // 
            this.PBSelectPath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBSelectPath.Image = global::CYTAVIO.Authware.Properties.Resources.ButtonSelectPath;
            this.PBSelectPath.Location = new System.Drawing.Point(388, 199);
            this.PBSelectPath.Name = "PBSelectPath";
            this.PBSelectPath.Size = new System.Drawing.Size(68, 22);
            this.PBSelectPath.TabIndex = 25;
            this.PBSelectPath.TabStop = false;
            // 
            // tbSavePath
            // 
            this.tbSavePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSavePath.Location = new System.Drawing.Point(65, 199);
            this.tbSavePath.Name = "tbSavePath";
            this.tbSavePath.ReadOnly = true;
            this.tbSavePath.Size = new System.Drawing.Size(317, 21);
            this.tbSavePath.TabIndex = 24;
            // 
            // PBSelectHandout
            // 
            this.PBSelectHandout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBSelectHandout.Image = global::CYTAVIO.Authware.Properties.Resources.ButtonSelectFile;
            this.PBSelectHandout.Location = new System.Drawing.Point(388, 135);
            this.PBSelectHandout.Name = "PBSelectHandout";
            this.PBSelectHandout.Size = new System.Drawing.Size(68, 22);
            this.PBSelectHandout.TabIndex = 23;
            this.PBSelectHandout.TabStop = false;
            // 
            // tbClassName
            // 
            this.tbClassName.BackColor = System.Drawing.Color.White;
            this.tbClassName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbClassName.Location = new System.Drawing.Point(65, 77);
            this.tbClassName.MaxLength = 100;
            this.tbClassName.Name = "tbClassName";
            this.tbClassName.Size = new System.Drawing.Size(317, 21);
            this.tbClassName.TabIndex = 0;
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
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(67, 182);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(161, 12);
            this.label5.TabIndex = 20;
            this.label5.Text = "请设置视频文件的保存路径：";
            // 
            // PBCancel
            // 
            this.PBCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBCancel.Image = global::CYTAVIO.Authware.Properties.Resources.ButtonCancle;
            this.PBCancel.Location = new System.Drawing.Point(105, 288);
            this.PBCancel.Name = "PBCancel";
            this.PBCancel.Size = new System.Drawing.Size(140, 42);
            this.PBCancel.TabIndex = 19;
            this.PBCancel.TabStop = false;
            // 
            // PBOK
            // 
            this.PBOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBOK.Image = global::CYTAVIO.Authware.Properties.Resources.ButtonNext;
            this.PBOK.Location = new System.Drawing.Point(251, 288);
            this.PBOK.Name = "PBOK";
            this.PBOK.Size = new System.Drawing.Size(140, 42);
            this.PBOK.TabIndex = 18;
            this.PBOK.TabStop = false;
            // 
            // tbHandoutFileName
            // 
            this.tbHandoutFileName.BackColor = System.Drawing.Color.White;
            this.tbHandoutFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbHandoutFileName.Location = new System.Drawing.Point(65, 136);
            this.tbHandoutFileName.Name = "tbHandoutFileName";
            this.tbHandoutFileName.ReadOnly = true;
            this.tbHandoutFileName.Size = new System.Drawing.Size(317, 21);
            this.tbHandoutFileName.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(65, 119);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(263, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "请选择您的课程讲义（建议使用PPT或PDF文档)：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(65, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "请输入将要录制的视频名称：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(63, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "录课设置";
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
            // PBAVSetting
            // 
            this.PBAVSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PBAVSetting.Image = global::CYTAVIO.Authware.Properties.Resources.ButtonAVSetting;
            this.PBAVSetting.Location = new System.Drawing.Point(259, 233);
            this.PBAVSetting.Name = "PBAVSetting";
            this.PBAVSetting.Size = new System.Drawing.Size(123, 32);
            this.PBAVSetting.TabIndex = 28;
            this.PBAVSetting.TabStop = false;
            // 
            // lblConvertPDF
            // 
            this.lblConvertPDF.AutoSize = true;
            this.lblConvertPDF.Location = new System.Drawing.Point(334, 119);
            this.lblConvertPDF.Name = "lblConvertPDF";
            this.lblConvertPDF.Size = new System.Drawing.Size(77, 12);
            this.lblConvertPDF.TabIndex = 29;
            this.lblConvertPDF.TabStop = true;
            this.lblConvertPDF.Text = "PDF转换器 >>";
            // 
            // FrmClassRecordAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 352);
            this.Controls.Add(this.lblConvertPDF);
            this.Controls.Add(this.PBAVSetting);
            this.Controls.Add(this.tbNoUse);
            this.Controls.Add(this.PBSelectPath);
            this.Controls.Add(this.tbSavePath);
            this.Controls.Add(this.PBSelectHandout);
            this.Controls.Add(this.tbClassName);
            this.Controls.Add(this.PBClose);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.PBCancel);
            this.Controls.Add(this.PBOK);
            this.Controls.Add(this.tbHandoutFileName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Name = "FrmClassRecordAdd";
            this.Text = "FrmClassRecordAdd";
            ((System.ComponentModel.ISupportInitialize)(this.PBSelectPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBSelectHandout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PBAVSetting)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

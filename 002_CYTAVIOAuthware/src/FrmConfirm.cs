/*
 * Shows a modal question box with a message, an optional checkbox and OK and Cancel images.
 * Callers never construct it directly: static Show builds it, fills in the message, hides the
 * checkbox or sets its text, and attaches the optional callback. It then shows the form topmost
 * and disposes it after the dialog ends. Only clicking the OK image passes the checkbox state to
 * the callback before the dialog result is returned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 确定窗体
    /// </summary>
    public class FrmConfirm : FormBase
    {
        private IContainer components;
        private PictureBox PBClose;
        private PictureBox PBOK;
        private PictureBox pictureBox4;
        private Label lblNotice;
        private CheckBox cbInfo;
        private PictureBox PBCancel;

        /// <summary>
        /// Backing field for the GetCheckBoxValue event; FormOK invokes this field directly, and it
        /// stays null when no callback was attached.
        /// </summary>
        private GetCheckValue _GetCheckBoxValue;

        private event GetCheckValue GetCheckBoxValue
        {
            add { this._GetCheckBoxValue += value; }
            remove { this._GetCheckBoxValue -= value; }
        }

        /// <summary>
        /// Private, so instances come only from the static Show overloads.
        /// </summary>
        private FrmConfirm()
        {
            InitializeComponent();

            this.Paint += this.PaintBorder;
            this.PBClose.Click += this.FormCancel;
            this.PBCancel.Click += this.FormCancel;
            this.PBOK.Click += this.FormOK;
            // Keyboard answers set the result and close, but Return or Space does not invoke the
            // checkbox callback the way the OK image does.
            this.KeyUp += (o, e) =>
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                        break;
                    case Keys.Return:
                    case Keys.Space:
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        break;
                }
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
            this.PBClose = new PictureBox();
            this.PBOK = new PictureBox();
            this.pictureBox4 = new PictureBox();
            this.lblNotice = new Label();
            this.cbInfo = new CheckBox();
            this.PBCancel = new PictureBox();
            ((ISupportInitialize)(this.PBClose)).BeginInit();
            ((ISupportInitialize)(this.PBOK)).BeginInit();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((ISupportInitialize)(this.PBCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // PBClose
            // 
            this.PBClose.Cursor = Cursors.Hand;
            this.PBClose.Image = Resources.ButtonClose;
            this.PBClose.Location = new Point(374, 12);
            this.PBClose.Name = "PBClose";
            this.PBClose.Size = new Size(14, 14);
            this.PBClose.TabIndex = 1;
            this.PBClose.TabStop = false;
            // 
            // PBOK
            // 
            this.PBOK.Cursor = Cursors.Hand;
            this.PBOK.Image = Resources.ButtonOK;
            this.PBOK.Location = new Point(51, 146);
            this.PBOK.Name = "PBOK";
            this.PBOK.Size = new Size(142, 42);
            this.PBOK.TabIndex = 4;
            this.PBOK.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = Resources.NoticeQuestion;
            this.pictureBox4.Location = new Point(12, 12);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(85, 84);
            this.pictureBox4.TabIndex = 6;
            this.pictureBox4.TabStop = false;
            // 
            // lblNotice
            // 
            this.lblNotice.AutoSize = true;
            this.lblNotice.Location = new Point(103, 66);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new Size(71, 12);
            this.lblNotice.TabIndex = 7;
            this.lblNotice.Text = "[lblNotice]";
            // 
            // cbInfo
            // 
            this.cbInfo.Location = new Point(105, 121);
            this.cbInfo.Name = "cbInfo";
            this.cbInfo.Size = new Size(250, 17);
            this.cbInfo.TabIndex = 8;
            this.cbInfo.Text = "[cbInfo]";
            this.cbInfo.UseVisualStyleBackColor = true;
            // 
            // PBCancel
            // 
            this.PBCancel.Image = Resources.ButtonCancle;
            this.PBCancel.Location = new Point(213, 146);
            this.PBCancel.Name = "PBCancel";
            this.PBCancel.Size = new Size(142, 42);
            this.PBCancel.TabIndex = 9;
            this.PBCancel.TabStop = false;
            // 
            // FrmConfirm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(228)))), ((int)(((byte)(253)))));
            this.ClientSize = new Size(400, 200);
            this.Controls.Add(this.PBCancel);
            this.Controls.Add(this.cbInfo);
            this.Controls.Add(this.lblNotice);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.PBOK);
            this.Controls.Add(this.PBClose);
            this.Name = "FrmConfirm";
            this.ShowInTaskbar = true;
            this.Text = "FrmConfirm";
            ((ISupportInitialize)(this.PBClose)).EndInit();
            ((ISupportInitialize)(this.PBOK)).EndInit();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            ((ISupportInitialize)(this.PBCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog ends the modal loop, so no explicit
        /// Close is needed here.
        /// </summary>
        private void FormOK(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            // The field is null when Show received a null func, for example through the
            // single-argument overload.
            if (this._GetCheckBoxValue != null)
            {
                this._GetCheckBoxValue(cbInfo.Checked);
            }
        }

        private void FormCancel(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 显示消息窗体
        /// </summary>
        /// <param name="message">消息内容</param>
        /// <returns></returns>
        public new static DialogResult Show(string message)
        {
            // An empty checkMessage hides the checkbox and a null func attaches no callback.
            return FrmConfirm.Show(message, string.Empty, null);
        }

        /// <summary>
        /// 显示提示窗体
        /// </summary>
        /// <param name="message">提示内容</param>
        /// <param name="checkMessage">选择框提示内容</param>
        /// <param name="func">获取是否选中状态</param>
        /// <returns>选中状态</returns>
        public static DialogResult Show(string message, string checkMessage, GetCheckValue func)
        {
            var frm = new FrmConfirm();

            //当选择框提示信息空时，隐藏选择框
            if (checkMessage.Length == 0)
            {
                // checkMessage must not be null, because its Length is read first; an empty string
                // hides the checkbox.
                frm.cbInfo.Visible = false;
            }
            else
            {
                frm.cbInfo.Text = checkMessage;
            }

            frm.lblNotice.Text = message;
            // Adding a null delegate leaves the backing field null, which FormOK's null check
            // handles.
            frm.GetCheckBoxValue += func;
            frm.TopMost = true;
            // Blocks until the user answers; the result is OK or Cancel depending on which control
            // or key was used.
            DialogResult result = frm.ShowDialog();
            // ShowDialog does not dispose the form on close, so it is released here after the
            // result has been read.
            frm.Dispose();
            return result;
        }

        /// <summary>
        /// 获取选中状态的委托
        /// </summary>
        public delegate void GetCheckValue(bool value);
    }
}

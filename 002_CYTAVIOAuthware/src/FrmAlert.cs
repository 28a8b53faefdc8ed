/*
 * Shows a modal notice window with an information icon and one message line; the private
 * constructor means it can only be created through the static Show method. The constructor wires
 * the close picture, the OK picture and three keys to set DialogResult to OK, and setting it ends
 * the modal loop. Show fills the label, makes the window topmost, waits in ShowDialog and disposes
 * the form once it returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 提示窗体
    /// </summary>
    public class FrmAlert : FormBase
    {
        private IContainer components;
        private PictureBox PBClose;
        private PictureBox PBOK;
        private PictureBox pictureBox4;
        private Label lblNotice;

        /// <summary>
        /// 只通过静态方法Show创建
        /// </summary>
        private FrmAlert()
        {
            InitializeComponent();

            // Runs FormBase's PaintBorder on every repaint of this form.
            this.Paint += this.PaintBorder;
            // Setting DialogResult on a modal form closes it, and the close picture and OK report
            // the same result, so callers cannot tell them apart.
            this.PBClose.Click += (o, e) => this.DialogResult = DialogResult.OK;
            this.PBOK.Click += (o, e) => this.DialogResult = DialogResult.OK;
            // Escape, Return and Space all close the notice.
            this.KeyUp += (o, e) =>
            {
                if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
                {
                    this.DialogResult = DialogResult.OK;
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
            ((ISupportInitialize)(this.PBClose)).BeginInit();
            ((ISupportInitialize)(this.PBOK)).BeginInit();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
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
            this.PBOK.Location = new Point(129, 146);
            this.PBOK.Name = "PBOK";
            this.PBOK.Size = new Size(142, 42);
            this.PBOK.TabIndex = 4;
            this.PBOK.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = Resources.NoticeInfomation;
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
            // FrmAlert
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 200);
            this.Controls.Add(this.lblNotice);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.PBOK);
            this.Controls.Add(this.PBClose);
            this.Name = "FrmAlert";
            this.ShowInTaskbar = true;
            this.Text = "FrmAlert";
            ((ISupportInitialize)(this.PBClose)).EndInit();
            ((ISupportInitialize)(this.PBOK)).EndInit();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 显示提示窗体
        /// </summary>
        /// <param name="message">提示内容</param>
        /// <returns>总是OK</returns>
        public new static DialogResult Show(string message)
        {
            using (FrmAlert frm = new FrmAlert())
            {
                // The label is AutoSize, so it takes the message's width while the form keeps its
                // fixed 400x200 client size.
                frm.lblNotice.Text = message;
                // Keeps the notice above other windows while it waits.
                frm.TopMost = true;
                // The using block disposes the form only after ShowDialog has returned the result
                // set by the handlers.
                return frm.ShowDialog();
            }
        }
    }
}

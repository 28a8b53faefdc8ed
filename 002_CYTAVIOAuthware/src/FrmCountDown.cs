/*
 * A modal countdown window shows 3, 2, 1 in a large label and then closes itself with OK. A
 * one-second timer is started on Load, and each tick lowers Second. While Second is above zero the
 * label shows the new value; when it reaches zero the timer stops and DialogResult is set. The
 * label's designer text "3" and the field's starting value 3 must stay equal, or the first second
 * shows a different number.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 录制前的倒计时窗体：显示 3、2、1，结束后以 OK 自行关闭。
    /// </summary>
    public class FrmCountDown : FormBase
    {
        private IContainer components;
        private Label lblNotice;
        private Label lblSecond;
        private Timer timer;

        /// <summary>
        /// 剩余秒数。
        /// </summary>
        private int Second = 3;

        /// <summary>
        /// 构造
        /// </summary>
        public FrmCountDown()
        {
            InitializeComponent();

            this.Paint += this.PaintBorder;
            // The count starts when the window opens, so the first second is shown in full.
            this.Load += (o, e) => this.timer.Start();
            this.timer.Tick += (o, e) =>
            {
                // Trace from 3: the first tick shows 2, the second shows 1, and the third reaches
                // 0 and closes, so the window is open for about three seconds.
                this.Second--;
                if (this.Second > 0)
                {
                    this.lblSecond.Text = this.Second.ToString();
                }
                else
                {
                    // Setting DialogResult on the modal form closes it.
                    this.timer.Stop();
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
            // The timer is created with components as its container, so disposing components also
            // disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblNotice = new Label();
            this.lblSecond = new Label();
            this.timer = new Timer(this.components);
            this.SuspendLayout();
            // 
            // lblNotice
            // 
            this.lblNotice.AutoSize = true;
            this.lblNotice.Location = new Point(64, 20);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new Size(113, 12);
            this.lblNotice.TabIndex = 0;
            this.lblNotice.Text = "录制即将开始，请准备";
            // 
            // lblSecond
            // 
            this.lblSecond.Font = new Font("宋体", 72F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblSecond.ForeColor = Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(173)))), ((int)(((byte)(220)))));
            this.lblSecond.Location = new Point(20, 45);
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new Size(200, 120);
            this.lblSecond.TabIndex = 1;
            this.lblSecond.Text = "3";
            this.lblSecond.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            // 
            // FrmCountDown
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(240, 180);
            this.Controls.Add(this.lblSecond);
            this.Controls.Add(this.lblNotice);
            this.Name = "FrmCountDown";
            this.Text = "FrmCountDown";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

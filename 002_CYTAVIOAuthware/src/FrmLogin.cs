/*
 * A modal login dialog checks a user name and password against the website through WebProxy.Login.
 * Clicking the OK picture and pressing Enter in the password box both call Login. A positive
 * result closes the dialog with OK; any other result shows an alert and keeps the dialog open for
 * another try. The close picture ends the dialog with Cancel, so callers read ShowDialog's result
 * to learn whether the login succeeded.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYTAVIO.Authware.NetworkProxy;
using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
    /// <summary>
    /// 登录窗体
    /// </summary>
    public class FrmLogin : FormBase
    {
        private IContainer components;
        private PictureBox pictureBox1;
        private PictureBox PBClose;
        private PictureBox PBOK;
        private Label label1;
        private Label label2;
        private TextBox tbUserName;
        private TextBox tbPassword;

        /// <summary>
        /// 构造
        /// </summary>
        public FrmLogin()
        {
            InitializeComponent();

            this.Paint += this.PaintBorder;
            this.PBClose.Click += (o, e) => this.DialogResult = DialogResult.Cancel;
            this.PBOK.Click += (o, e) => this.Login();
            // Enter is handled only in the password box, on KeyUp. Pressing Enter in the user name
            // box does not submit.
            this.tbPassword.KeyUp += (o, e) =>
            {
                if (e.KeyCode == Keys.Return)
                {
                    this.Login();
                }
            };
        }

        /// <summary>
        /// 通过网站登录，成功时以OK关闭，失败时提示并留在窗体上
        /// </summary>
        private void Login()
        {
            // WebProxy.Login sets Utility.UserName and Utility.UserID when it succeeds.
            if (WebProxy.Login(this.tbUserName.Text.Trim(), this.tbPassword.Text) > 0)
            {
                // Only the user name is trimmed. The password is sent exactly as typed, so leading
                // or trailing spaces count.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // Every result of zero or below is reported with this same wrong-credentials
                // message.
                FrmAlert.Show("用户名或密码错误");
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
            this.PBClose = new PictureBox();
            this.PBOK = new PictureBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.tbUserName = new TextBox();
            this.tbPassword = new TextBox();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.PBClose)).BeginInit();
            ((ISupportInitialize)(this.PBOK)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.LoginTile;
            this.pictureBox1.Location = new Point(1, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(280, 40);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // PBClose
            // 
            this.PBClose.Cursor = Cursors.Hand;
            this.PBClose.Image = Resources.ButtonClose;
            this.PBClose.Location = new Point(294, 12);
            this.PBClose.Name = "PBClose";
            this.PBClose.Size = new Size(14, 14);
            this.PBClose.TabIndex = 1;
            this.PBClose.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(30, 64);
            this.label1.Name = "label1";
            this.label1.Text = "用户名：";
            // 
            // tbUserName
            // 
            this.tbUserName.Location = new Point(90, 60);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new Size(190, 21);
            this.tbUserName.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(30, 99);
            this.label2.Name = "label2";
            this.label2.Text = "密  码：";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new Point(90, 95);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new Size(190, 21);
            this.tbPassword.TabIndex = 3;
            // 
            // PBOK
            // 
            this.PBOK.Cursor = Cursors.Hand;
            this.PBOK.Image = Resources.ButtonOK;
            this.PBOK.Location = new Point(89, 140);
            this.PBOK.Name = "PBOK";
            this.PBOK.Size = new Size(142, 42);
            this.PBOK.TabIndex = 4;
            this.PBOK.TabStop = false;
            // 
            // FrmLogin
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(320, 200);
            this.Controls.Add(this.PBOK);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbUserName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PBClose);
            this.Controls.Add(this.pictureBox1);
            this.Name = "FrmLogin";
            this.Text = "FrmLogin";
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.PBClose)).EndInit();
            ((ISupportInitialize)(this.PBOK)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

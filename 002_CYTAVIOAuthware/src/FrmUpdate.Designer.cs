using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware
{
	public partial class FrmUpdate : FormBase
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            PBClose = new PictureBox();
            pictureBox1 = new PictureBox();
            PBUpdate = new PictureBox();
            lblNotifyInfo = new Label();
            progressBar1 = new ProgressBar();
            ((System.ComponentModel.ISupportInitialize)PBClose).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PBUpdate).BeginInit();
            SuspendLayout();
            // 
            // PBClose
            // 
            PBClose.Cursor = Cursors.Hand;
            PBClose.Image = Resources.ButtonClose;
            PBClose.Location = new Point(571, 12);
            PBClose.Name = "PBClose";
            PBClose.Size = new Size(14, 14);
            PBClose.TabIndex = 7;
            PBClose.TabStop = false;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Resources.UpdateLeft;
            pictureBox1.Location = new Point(1, 1);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(239, 338);
            pictureBox1.TabIndex = 8;
            pictureBox1.TabStop = false;
            // 
            // PBUpdate
            // 
            PBUpdate.Image = Resources.ButtonUpdateIm;
            PBUpdate.Location = new Point(348, 257);
            PBUpdate.Name = "PBUpdate";
            PBUpdate.Size = new Size(140, 42);
            PBUpdate.TabIndex = 9;
            PBUpdate.TabStop = false;
            // 
            // lblNotifyInfo
            // 
            lblNotifyInfo.AutoSize = true;
            lblNotifyInfo.Location = new Point(272, 68);
            lblNotifyInfo.Name = "label1";
            lblNotifyInfo.Size = new Size(107, 12);
            lblNotifyInfo.TabIndex = 10;
            lblNotifyInfo.Text = "正在检查新版本...";
            // 
            // progressBar1
            // 
            progressBar1.Location = new Point(274, 94);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(289, 20);
            progressBar1.TabIndex = 11;
            progressBar1.Visible = false;
            // 
            // FrmUpdate
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(600, 340);
            Controls.Add(progressBar1);
            Controls.Add(lblNotifyInfo);
            Controls.Add(PBUpdate);
            Controls.Add(pictureBox1);
            Controls.Add(PBClose);
            Name = "FrmUpdate";
            Text = "FrmUpdate";
            ((System.ComponentModel.ISupportInitialize)PBClose).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)PBUpdate).EndInit();
            ResumeLayout(false);
            PerformLayout();

		}

		private IContainer components = null;

		private PictureBox PBClose;

        private PictureBox pictureBox1;

        private PictureBox PBUpdate;

		private Label lblNotifyInfo;

        private ProgressBar progressBar1;
	}
}

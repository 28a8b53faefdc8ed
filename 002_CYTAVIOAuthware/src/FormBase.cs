/*
 * Gives borderless forms a shared look, drag-to-move and a painted frame. The designer setup hides
 * the form from the taskbar, removes the border, sets a light blue background and centres it on
 * screen. A mouse press anywhere on the form starts a move through SetMove. On Windows the press
 * hands the drag to the system through user32. On Unix the press point is stored in movePoint, and
 * OnMouseMove shifts the form by how far the mouse has moved. Subclasses attach PaintBorder to
 * Paint to draw a one-pixel frame.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CYTAVIO.Authware
{
    public class FormBase : Form
    {
        protected const int HWND_BOTTOM = 0;
        protected const int HWND_TOPMOST = -1;
        protected const int HWND_NOTOPMOST = -2;

        protected const int SWP_NOSIZE = 0x0001;
        protected const int SWP_NOMOVE = 0x0002;
        protected const int SWP_SHOWWINDOW = 0x0040;
        protected const int SWP_HIDEWINDOW = 0x0080;

        protected const int WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// Sent as the command value SC_MOVE + HTCAPTION, which is 0xF012, so the system moves the
        /// window with the mouse as if its caption were dragged.
        /// </summary>
        protected const int SC_MOVE = 0xF010;
        protected const int HTCAPTION = 0x0002;  
    
        [DllImport("user32.dll")]
        protected static extern bool ReleaseCapture();    
    
        [DllImport("user32.dll")]
        protected static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        [DllImport("user32.dll")]
        protected static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        protected static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        /// <summary>
        /// The screen point of the last press or move of a drag, for moving the form on Unix.
        /// </summary>
        private Point? movePoint;

        public FormBase()
        {
            InitializeComponent();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Pressing the mouse on a FrmClassRecord does not start a move; every other subclass
            // can be dragged from any point on its surface.
            if (this.GetType() != typeof(FrmClassRecord))
            {
                this.SetMove(this.Handle);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // On Unix the form follows the mouse by the distance moved while the left button stays down.
            if (this.movePoint.HasValue && e.Button == MouseButtons.Left)
            {
                Point point = Control.MousePosition;
                // The form moves by the change since the last recorded point. For example, a press
                // at (100,100) followed by the mouse at (105,98) moves the form by (5,-2). Storing
                // the new point makes the next move count only from there.
                this.Location += new Size(point.X - this.movePoint.Value.X, point.Y - this.movePoint.Value.Y);
                this.movePoint = point;
            }
        }

        /// <summary>
        /// Draws the left, top, right and bottom edges of the sender. It uses Width-1 and Height-1
        /// because those are the last pixel columns and rows inside the control.
        /// </summary>
        protected void PaintBorder(object sender, PaintEventArgs e)
        {
            Control c = (Control)sender;
            Color color = Color.FromArgb(112, 173, 220);
            Pen pen = new Pen(color);
            e.Graphics.DrawLine(pen, 0, 0, 0, c.Height - 1);
            e.Graphics.DrawLine(pen, 0, 0, c.Width - 1, 0);
            e.Graphics.DrawLine(pen, c.Width - 1, 0, c.Width - 1, c.Height - 1);
            e.Graphics.DrawLine(pen, 0, c.Height - 1, c.Width - 1, c.Height - 1);
            pen.Dispose();
        }

         ///<summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改 
        /// 此方法的内容。 
        ///</summary> 
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ShowInTaskbar = false;
            this.BackColor = Color.FromArgb(197, 228, 253);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// On Windows the system runs the whole drag, so OnMouseMove never sees movePoint set
        /// there.
        /// </summary>
        protected void SetMove(IntPtr handler)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // Mono has no user32: the press is remembered and OnMouseMove moves the form.
                this.movePoint = Control.MousePosition;
                return;
            }
            // The press leaves the mouse captured by the form, so capture is released first to let
            // the system move loop track the mouse.
            ReleaseCapture();    
            SendMessage(handler, FormBase.WM_SYSCOMMAND, FormBase.SC_MOVE + FormBase.HTCAPTION, 0);   
        }

        /// <summary>
        /// Shows an alert that gives the address from Resources.UrlIndex, for when that page cannot
        /// be opened in a browser.
        /// </summary>
        protected void ViewUrlErrorCallBack()
        {
            FrmAlert.Show(
                    "您的浏览器设置有问题。请直接访问以下网址\r\n\r\n" +
                    global::CYTAVIO.Authware.Properties.Resources.UrlIndex);
        }
    }
}

/*
 * Exercises mouse handling and layout of the app's window controls by calling their protected
 * Control event methods through reflection, not by generating real input. The drag test moves
 * Cursor.Position before each raised event, so the expected window shift follows from the cursor
 * moves alone. Each test creates and disposes its own form, so no state is shared between them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYTAVIO.Authware.Controls;
using Xunit;

namespace CYTAVIO.Authware.Tests
{
    /// <summary>
    /// 窗体的鼠标操作：拖动 FormBase 窗体的空白处移动窗体，主窗体页面按钮随鼠标换图（Xvfb 下，鼠标由 Cursor.Position 移动）。
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// Raise looks up a non-public instance method on Control by name, such as "OnMouseDown",
        /// and invokes it with the single event-args argument. Invoking a virtual method this way
        /// dispatches to any override on the control. A misspelled name makes GetMethod return
        /// null, and the Invoke call then throws.
        /// </summary>
        static void Raise(Control control, string name, EventArgs e)
        {
            typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Each access builds new left-button args for one click at client point (10,10).
        /// </summary>
        static MouseEventArgs Left => new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0);

        [Fact]
        public void FormBase_DragOnTheEmptyPartMovesTheWindow()
        {
            using (FrmLogin form = new FrmLogin())
            {
                form.Show();
                Point start = form.Location;
                Cursor.Position = new Point(start.X + 10, start.Y + 10);
                Raise(form, "OnMouseDown", Left);
                Cursor.Position = new Point(start.X + 40, start.Y + 30);
                Raise(form, "OnMouseMove", Left);
                // The cursor went from (start+10, start+10) to (start+40, start+30), a delta of
                // (30, 20), so the form must have moved by exactly that amount.
                Assert.Equal(new Point(start.X + 30, start.Y + 20), form.Location);
            }
        }

        [Fact]
        public void FormBase_LaysOutTheForm()
        {
            using (FrmLogin form = new FrmLogin())
            {
                bool laidOut = false;
                form.Layout += (o, e) => laidOut = true;
                // PerformLayout raises Layout synchronously, so the flag is set before the
                // assertion even though the form is never shown.
                form.PerformLayout();
                Assert.True(laidOut);
            }
        }

        [Fact]
        public void ExpTab_CloseAllOthers_KeepsTheWhiteBoardAndTheAddPageTab()
        {
            using (Form form = new Form())
            {
                ExpTab tab = new ExpTab();
                form.Controls.Add(tab);
                // Tags hold TabPageType values cast to int. SetPageAddBtn then appends the
                // trailing page whose empty text appears last in the expected list.
                tab.TabPages.Add(new TabPage("白板") { Tag = (int)TabPageType.WhiteBoard });
                tab.TabPages.Add(new TabPage("讲义1") { Tag = (int)TabPageType.Board });
                tab.TabPages.Add(new TabPage("讲义2") { Tag = (int)TabPageType.Board });
                tab.SetPageAddBtn();
                tab.SelectedIndex = 2;
                // The menu is read from the private ContextMenuButton field. Its item at index 1
                // is clicked while page 2 is selected, and only "讲义1" must disappear.
                ContextMenuStrip menu = (ContextMenuStrip)typeof(ExpTab).GetField("ContextMenuButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tab);
                tab.OnContextMenu_Click(menu, new ToolStripItemClickedEventArgs(menu.Items[1]));
                Assert.Equal(new[] { "白板", "讲义2", "" }, tab.TabPages.Cast<TabPage>().Select(p => p.Text));
            }
        }

        [Fact]
        public void MainPageButton_ShowsMouseOverThenMouseDownImage()
        {
            using (FrmMain form = new FrmMain())
            {
                PictureBoxBar button = (PictureBoxBar)form.Controls.Find("PBPreview", true).Single();
                // Assert.Same checks reference identity, so the control must assign the very image
                // objects exposed by ImageNormal, ImageMouseOver and ImageMouseDown.
                Assert.Same(button.ImageNormal, button.Image);
                Raise(button, "OnMouseEnter", EventArgs.Empty);
                Assert.Same(button.ImageMouseOver, button.Image);
                Raise(button, "OnMouseDown", Left);
                Assert.Same(button.ImageMouseDown, button.Image);
            }
        }
    }
}

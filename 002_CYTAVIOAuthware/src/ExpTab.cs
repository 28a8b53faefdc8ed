/*
 * Turns a TabControl into a browser-style tab strip that draws its own headers, with a close icon
 * on each titled tab. A tab with empty text is drawn with an add icon and acts as the new-page
 * button. SetPageAddBtn inserts that empty tab, named "tabFirst", once. PageAdd then inserts each
 * new page just before it and selects the new page. A left click inside the selected tab's close
 * square removes that tab, and a right click opens a menu that closes the current tab or all the
 * others. Drawing and hit testing must compute the same close square, or clicks and icons will not
 * line up.
 */
using System.Windows.Forms;
using System;
using System.Diagnostics;
using System.Drawing;
using CYTAVIO.Authware.Properties;

namespace CYTAVIO.Authware {
    public class ExpTab : TabControl {
        /// <summary>
        /// Side length in pixels of the close square, also reused as the horizontal header padding.
        /// </summary>
        private int pgSize1 = 10;
        private int pgSize2 = 5;
        public ExpTab() {
            DrawMode=TabDrawMode.OwnerDrawFixed;//设置TabControl为OwnerDraw模式
            // Widens each header so there is room past the text for the icon drawn at its right
            // end.
            Padding = new Point(pgSize1, pgSize2);
            DrawItem += new DrawItemEventHandler(ExpTab_DrawItem);
            MouseDown += new MouseEventHandler(ExpTab_MouseDown);
            InitContextMenu();
        }
        /// <summary>
        /// Counter used to name new pages: it starts at 1 and becomes 2 after SetPageAddBtn, so the
        /// first PageAdd names its page "pg1" and moves the counter to 3.
        /// </summary>
        public int PgIndex {
            get { return pgIndex; }
            set { pgIndex = value; }
        }
        private int pgIndex = 1;
        public string NewPageCaptain {
            get { return newPageCaptain; }
            set { newPageCaptain = value; }
        }
        private string newPageCaptain = "新标签页";

        private ContextMenuStrip ContextMenuButton;
        public  void SetPageAddBtn() {
            if (TabPages["tabFirst"] == null) //只插入一次
            {
                // The empty text here is what makes the draw handler paint the add icon instead of
                // a close icon.
                TabPages.Add("tabFirst", "");
                PgIndex++;
            }
        }
        /// <summary>
        /// Page_Add操作
        /// </summary>
        public  void PageAdd() {
            TabPage pageNew = new TabPage(NewPageCaptain);
            pageNew.BorderStyle = BorderStyle.None;
            pageNew.Name = string.Format("pg{0}", PgIndex - 1);
            // The add tab is taken out and put back after the new page so it stays last; this
            // lookup assumes SetPageAddBtn has already run.
            TabPage tabNext = TabPages["tabFirst"];
            TabPages.Remove(TabPages["tabFirst"]);
            TabPages.Add(pageNew);
            TabPages.Add(tabNext);
            // Count - 2 is the new page, just before the add tab.
            SelectedIndex = TabPages.Count - 2;
            PgIndex++;
        }
        /// <summary>
        /// ExpTab_DrawItem 事件
        /// 重绘制TabControl控件样式.
        /// </summary>
        [DebuggerStepThrough]
        private void ExpTab_DrawItem(object sender, DrawItemEventArgs e) {
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Center;

            // The selected header is filled Bisque and every other header White, before text and
            // icons are painted on top.
            if (e.Index == SelectedIndex) {
                e.Graphics.FillRectangle(Brushes.Bisque, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            }
            else {
                e.Graphics.FillRectangle(Brushes.White, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            }

            try {
                Rectangle tabRect = GetTabRect(e.Index);
                if (!String.IsNullOrEmpty(TabPages[e.Index].Text))
                {

                    e.Graphics.DrawString(this.TabPages[e.Index].Text, this.Font, SystemBrushes.ControlText,
                        tabRect.X + 2, tabRect.Y + 2);
                    using (Pen pen = new Pen(Color.Transparent))
                    {
                        // Moves the rectangle to a pgSize1 square 3 pixels in from the right edge
                        // and 2 down. For a tab at X=0 with Width=80, the square spans x 67 to 77
                        // and y+2 to y+12. The same arithmetic appears in ExpTab_MouseDown.
                        tabRect.Offset(tabRect.Width - (pgSize1 + 3), 2);
                        tabRect.Width = pgSize1;
                        tabRect.Height = pgSize1;
                        e.Graphics.DrawRectangle(pen, tabRect);
                    }
                    //绘制关闭按钮
                    using (Pen p = new Pen(Color.Black))
                    {
                        Point p01 = new Point(tabRect.X, tabRect.Y);
                        using (Bitmap bmppoint = Resources.ButtonTabClose)
                            e.Graphics.DrawImage(bmppoint, p01);

                    }
                }
                else
                {

                    e.Graphics.DrawString(this.TabPages[e.Index].Text, this.Font, SystemBrushes.ControlText,
                        tabRect.X + 2, tabRect.Y + 2);
                    using (Pen pen = new Pen(Color.Transparent))
                    {
                        tabRect.Offset(tabRect.Width - (pgSize1 + 3), 2);
                        tabRect.Width = pgSize1;
                        tabRect.Height = pgSize1;
                        e.Graphics.DrawRectangle(pen, tabRect);
                    }
                    using (Pen p = new Pen(Color.Black))
                    {
                        // The add icon is placed 25 pixels left of where a close square would be.
                        Point p01 = new Point(tabRect.X - 25, tabRect.Y);
                        using (Bitmap bmppoint = Resources.ButtonTabPageAdd)
                            e.Graphics.DrawImage(bmppoint, p01);

                    }

                }
            }
            catch (Exception ex) {
                // Any drawing exception is reported in a message box instead of being thrown out
                // of the paint handler.
                MessageBox.Show(ex.Message, "ExpTab控件已崩溃", MessageBoxButtons.OK);
            }
        }
        private void ExpTab_MouseDown(object sender, MouseEventArgs e) {
            // Ignores the add tab (empty text), the tab at index 0 and non-left buttons, and tests
            // only the currently selected tab's square.
            if (!String.IsNullOrEmpty(SelectedTab.Text) && SelectedIndex!=0 && e.Button == MouseButtons.Left)
            {

                int x = e.X;
                int y = e.Y;
                Rectangle tabRect = GetTabRect(SelectedIndex); //获取页头的大小
                tabRect.Offset(tabRect.Width - (pgSize1 + 3), 2);
                tabRect.Width = pgSize1;
                tabRect.Height = pgSize1;

                // Strict comparisons, so a click exactly on the square's border does not close the
                // tab.
                bool isClose = x > tabRect.X && x < tabRect.Right && y > tabRect.Y && y < tabRect.Bottom;//判断鼠标是否在关闭按钮上
                if (isClose == true)
                {
                    this.TabPages.Remove(SelectedTab);//关闭按钮的操作
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right) {
                for (int i = 0; i < TabPages.Count; i++) {
                    TabPage tp = TabPages[i];

                   
                        int tagId = 0;
                        // Finds the header under the cursor and selects it, even when no menu is
                        // then shown.
                        if (GetTabRect(i).Contains(new Point(e.X, e.Y)))
                        {
                            SelectedTab = tp;
                            // The menu appears only when the tab's Tag converts to an int, so
                            // pages with no Tag or a non-numeric Tag get no menu.
                            if (tp.Tag == null || !int.TryParse(tp.Tag.ToString(), out tagId))
                                break;
                            ContextMenuButton.Show(this, new Point(e.X, e.Y));
                            break;
                        }
                 
                }
            }

        }
        private void InitContextMenu() {
            ContextMenuButton = new ContextMenuStrip();
            ToolStripMenuItem menu = new ToolStripMenuItem();
            {
                menu.Text = "关闭";
                // Tags are stored as boxed ints, because OnContextMenu_Click unboxes them with an
                // (int) cast.
                menu.Tag = 0;
                ContextMenuButton.Items.Add(menu);
                ToolStripMenuItem menuRefresh = new ToolStripMenuItem();
                menuRefresh.Text = "关闭其他所有页签";
                menuRefresh.Tag = 1;
                menuRefresh.ImageAlign = ContentAlignment.MiddleCenter;
                ContextMenuButton.Items.Add(menuRefresh);
                // One ItemClicked handler serves both items, which are told apart by Tag.
                ContextMenuButton.ItemClicked += new ToolStripItemClickedEventHandler(OnContextMenu_Click);
    }
}
    /// <summary>
    /// 右键菜单: "关闭" 当前页签 / "关闭其他所有页签"
    /// </summary>
        public  void OnContextMenu_Click(Object sender, ToolStripItemClickedEventArgs e) {
            // Tag 0 is "关闭". Any other tag runs the close-others branch.
            if ((int)e.ClickedItem.Tag == 0) {

                // A selected page whose Tag is 0 is never closed from this menu.
                if ((int)SelectedTab.Tag != 0)
                    this.TabPages.Remove(SelectedTab);
            }
            else{
                ContextMenuStrip menu = (ContextMenuStrip)sender;
                foreach (TabPage tp in TabPages) {
                    // Pages with a null or zero Tag are kept, along with the selected page.
                    if (tp.Tag != null && (int)tp.Tag != 0 && tp != SelectedTab)
                        TabPages.Remove(tp);
                }
            }
        }
    }
}

/*
 * Embeds a progress bar in one cell of a ListViewWithControls and keeps it sized to that cell.
 * ItemIndex and SubItemIndex must be set before ListView, because the ListView setter reads them
 * at once.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace CYTAVIO.Authware.Controls {
    /// <summary>
    /// 列表嵌入进度条
    /// </summary>
    public class InlistProgressBar : System.Windows.Forms.ProgressBar {
        /// <summary>
        /// Assigned only by the ListView setter, so a click before that setter runs has no list to
        /// select in.
        /// </summary>
        private ListViewWithControls _thisListview;

        /// <summary>
        /// 列表行的索引
        /// </summary>
        public int ItemIndex {
            get;
            set;
        }

        /// <summary>
        /// 列的索引
        /// </summary>
        public int SubItemIndex {
            get;
            set;
        }        

        public ListViewWithControls ListView {
            set {
                _thisListview = value;
                value.Controls.Add(this);
                this.Bounds = _thisListview.Items[ItemIndex].SubItems[SubItemIndex].Bounds;
                // Errors from a missing row or column are swallowed, leaving the old bounds.
                value.ColumnWidthChanged += ( o, e ) => { try { this.Bounds = _thisListview.Items[ItemIndex].SubItems[SubItemIndex].Bounds; } catch { } };
                value.Scrolling += ( o, e ) => {
                    // Only rows above TopItem are hidden; the Scrolling handler shows the bar
                    // again once its row returns.
                    if ( ItemIndex < _thisListview.TopItem.Index ) { 
                        this.Visible = false; 
                        return;
                    }
                    this.Visible = true;
                    try { 
                    this.Bounds = _thisListview.Items[ItemIndex].SubItems[SubItemIndex].Bounds;
                    }catch { }
                };
            }
        }

        new public int Value {
            get { return base.Value; }
            set {
                base.Value = value;
                // With range 0 to 100, a value of 0 or 100 hides the bar until the next scroll
                // shows it again.
                if ( base.Value == Maximum || base.Value == Minimum ) {
                    this.Visible = false;
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e) {
            base.OnMouseClick(e);
            // Selects the bar's row, as a click on the cell would.
            _thisListview.Items[ItemIndex].Selected = true;
        }
    }
}

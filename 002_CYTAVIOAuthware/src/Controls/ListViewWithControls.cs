/*
 * A ListView that raises a Scrolling event after two specific window messages and re-exposes
 * column width changes through its own event, whose subscribers can all be removed in one call.
 */
namespace CYTAVIO.Authware.Controls
{
    using System;
    using System.Windows.Forms;

    public class ListViewWithControls : ListView
    {
        public event EventHandler Scrolling;

        /// <summary>
        /// Declared on this class, so it hides the base event; the override below raises both
        /// events.
        /// </summary>
        public event ColumnWidthChangedEventHandler ColumnWidthChanged;

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (this.ColumnWidthChanged != null)
            {
                this.ColumnWidthChanged(this, e);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        public void RemoveColumnWidthChange()
        {
            foreach (ColumnWidthChangedEventHandler handler in this.ColumnWidthChanged.GetInvocationList())
            {
                this.ColumnWidthChanged -= handler;
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Scrolling is raised only after the base handler has processed the message, and only
            // when events are enabled and a subscriber exists.
            if ((m.Msg == 0x115) || (m.Msg == 0x20a))
            {
                if (this.CanRaiseEvents && (this.Scrolling != null))
                {
                    this.Scrolling(this, new EventArgs());
                }
            }
        }
    }
}

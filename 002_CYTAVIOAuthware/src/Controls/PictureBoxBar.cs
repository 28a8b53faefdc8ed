/*
 * A picture box that shows a different image for its normal, hover, pressed and disabled states.
 * The mouse overrides move ImageState only among Normal, MouseOver and MouseDown, each from one
 * expected source state. The ImageState setter then swaps the displayed Image for the matching
 * image.
 */
namespace CYTAVIO.Authware.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class PictureBoxBar : PictureBox
    {
        private Image _NormalImage;

        public PictureBoxBar()
        {
            this.ImageState = PBState.Normal;
            this.Cursor = Cursors.Hand;
        }

        protected override void OnClick(EventArgs e)
        {
            // While click handlers run, the control shows the pressed image if it was hovered.
            // Afterwards a MouseDown state drops to Normal, even if the pointer is still over the
            // control.
            if (this.ImageState == PBState.MouseOver)
            {
                this.ImageState = PBState.MouseDown;
            }
            base.OnClick(e);
            if (this.ImageState == PBState.MouseDown)
            {
                this.ImageState = PBState.Normal;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.ImageState == PBState.MouseOver)
            {
                this.ImageState = PBState.MouseDown;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Every transition checks for one source state, so a control set to Disable ignores
            // enter, leave, down, up and click and keeps its disabled image.
            if (this.ImageState == PBState.Normal)
            {
                this.ImageState = PBState.MouseOver;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.ImageState == PBState.MouseOver)
            {
                this.ImageState = PBState.Normal;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this.ImageState == PBState.MouseDown)
            {
                this.ImageState = PBState.MouseOver;
            }
        }

        private PBState _ImageState { get; set; }

        public Image ImageDisabled { get; set; }

        public Image ImageMouseDown { get; set; }

        public Image ImageMouseOver { get; set; }

        public Image ImageNormal
        {
            get
            {
                return this._NormalImage;
            }
            set
            {
                this._NormalImage = value;
                // The normal image is applied at once only when nothing is shown yet and the state
                // is Normal, so the first assignment after construction makes the image appear.
                if ((this.Image == null) && (this.ImageState == PBState.Normal))
                {
                    this.Image = value;
                }
            }
        }

        public PBState ImageState
        {
            get
            {
                return this._ImageState;
            }
            set
            {
                this._ImageState = value;
                // When the image for a state is unset, the previous Image stays on screen; for
                // example, without ImageMouseDown, pressing keeps the hover image.
                if ((value == PBState.Normal) && (this.ImageNormal != null))
                {
                    this.Image = this.ImageNormal;
                }
                if ((value == PBState.MouseOver) && (this.ImageMouseOver != null))
                {
                    this.Image = this.ImageMouseOver;
                }
                if ((value == PBState.Disable) && (this.ImageDisabled != null))
                {
                    this.Image = this.ImageDisabled;
                }
                if ((value == PBState.MouseDown) && (this.ImageMouseDown != null))
                {
                    this.Image = this.ImageMouseDown;
                }
            }
        }

        public enum PBState
        {
            Normal,
            Disable,
            MouseOver,
            MouseDown
        }
    }
}

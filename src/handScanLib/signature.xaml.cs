/*
 * Keeps the position in the control's left and top margins, so it expects a parent that places
 * children by margin from its top-left corner. The size lives in img's Width and Height, and
 * _selected drives whether the resize handle is shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace handScan
{
    // a signature placed on a page: moved by dragging, scaled by its corner, selected by a tap
    public partial class signature : UserControl
    {
        bool _selected = false;

        public signature()
        {
            InitializeComponent();
        }

        // the width of the signature's picture
        public double pictureWidth;

        public WriteableBitmap setSignature
        {
            set
            {
                this.img.Source = value;
                // Pixel width of the bitmap as set; later resizing changes img.Width but not this
                // value.
                this.pictureWidth = value.PixelWidth;
            }
        }

        public bool selected
        {
            set
            {
                this.resize.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                this._selected = value;
            }
            get
            {
                return this._selected;
            }
        }

        private void UserControl_Tap(object sender, GestureEventArgs e)
        {
            this.selected = !this.selected;
        }

        private void UserControl_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            // Right and bottom margins are reset to zero, so only the left and top offsets
            // position the control.
            this.Margin = new Thickness(this.Margin.Left + e.DeltaManipulation.Translation.X, this.Margin.Top + e.DeltaManipulation.Translation.Y, 0, 0);
        }

        private void resize_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            // Marks the event handled so the drag on the handle does not bubble up to
            // UserControl_ManipulationDelta and move the whole signature as well.
            e.Handled = true;
            // The width never drops below 20, and the height follows the old ratio. For example, a
            // 200 x 100 picture dragged by +50 becomes 250 wide and 100 * 250 / 200 = 125 high.
            double width = Math.Max(20, this.img.Width + e.DeltaManipulation.Translation.X);
            this.img.Height = this.img.Height * width / this.img.Width;
            this.img.Width = width;
        }
    }
}

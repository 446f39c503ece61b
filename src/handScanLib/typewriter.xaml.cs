/*
 * A draggable text box placed on a Canvas. Pressing starts a drag, and moving sets the Margin so
 * the pointer sits 30 px in from the right edge and 30 px below the top. A release within 10 px of
 * the press in both axes toggles selection, which shows the resize handle. Losing focus while
 * empty or still showing the placeholder removes the control from its parent. The parent must be a
 * Canvas.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;

namespace handScan
{
    public partial class typewriter : UserControl
    {
        bool _selected = false;
        bool inMotion;
        Point diffy_x;
        Point start;
        Canvas RootVisual;
        public typewriter()
        {
            InitializeComponent();
            this.text.Text = "type something";
            this.text.SelectAll();
        }

        double offsetX;
        double offsetY;

        private void UserControl_LostFocus(object sender, RoutedEventArgs e)
        {

            //if its empty DELETE
            if (this.text.Text == "" || this.text.Text == "type something")
            {
                ((Canvas)this.Parent).Children.Remove(this);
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

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
                inMotion = true;
                // Example: ActualWidth 200 and pointer at (150,100) give a Margin of (150-170,
                // 100-30) = (-20, 70).
                offsetX = this.ActualWidth - 30;
                offsetY = 30;
                RootVisual = (Canvas)this.Parent;
                start=diffy_x = e.GetPosition(RootVisual);
                this.InvalidateArrange();

        }

        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            inMotion = false;
            // Uses the last move position, so a press and release with no move counts as a tap.
            if (Math.Abs(start.X - diffy_x.X) < 10 && Math.Abs(start.Y - diffy_x.Y) < 10)
            {
                this.selected = !this.selected;
            }
        }

        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            if (inMotion)
            {
                diffy_x = e.GetPosition(RootVisual);
                double x = diffy_x.X ;
                double y = diffy_x.Y ;
                this.Margin = new Thickness(x - offsetX , y - offsetY, 0, 0);
            }
        }


    }
}

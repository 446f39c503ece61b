/*
 * A round image button. It re-raises its inner button's clicks as its own Click event, shows the
 * assigned Image in its inner image, and draws its border in the phone accent colour when selected
 * and white otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace handScan
{
    public partial class roundButton : UserControl
    {
        public roundButton()
        {
            InitializeComponent();    
        }

        public event RoutedEventHandler Click;

        public ImageSource Image {
            get
            {
                return _img;
            }
            set
            {
                this._img = value;
                this.img.Source = this._img;
            }
        }
            
        private bool _selected=false;
        private ImageSource _img;

        public bool selected { 
            set
            {
                // The accent colour is read from this control's Resources, so that dictionary must
                // resolve PhoneAccentColor.
                this.button.BorderBrush = new SolidColorBrush(value?(Color)this.Resources["PhoneAccentColor"]:Colors.White);
                this._selected = value;
            }
            get
            {
                return this._selected;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Raised with this control as sender; a Click handler must be attached, because the
            // event is invoked directly.
            Click(this, e);
        }
    }
}

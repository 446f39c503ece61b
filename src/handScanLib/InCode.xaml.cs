using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace handScan
{
    public partial class typewriter
    {
        internal StackPanel grid;
        internal TextBox text;
        internal Rectangle resize;

        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/handScan;component/handScanLib/TextBox.xaml", global::System.UriKind.Relative));
            this.resize = ((global::System.Windows.Shapes.Rectangle)(this.FindName("resize")));
            this.grid = ((global::System.Windows.Controls.StackPanel)(this.FindName("grid")));
            this.text = ((global::System.Windows.Controls.TextBox)(this.FindName("text")));
        }
    }
    public partial class roundButton
    {
        internal UserControl userControl;
        internal Grid grid;
        internal Button button;
        internal Image img;

        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/gscan;component/RoundButton.xaml", global::System.UriKind.Relative));
            this.userControl = ((global::System.Windows.Controls.UserControl)(this.FindName("userControl")));
            this.grid = ((global::System.Windows.Controls.Grid)(this.FindName("grid")));
            this.button = ((global::System.Windows.Controls.Button)(this.FindName("button")));
            this.img = ((global::System.Windows.Controls.Image)(this.FindName("img")));
        }
    }
}

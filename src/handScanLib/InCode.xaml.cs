using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Telerik.Windows.Controls;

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
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/handScan;component/handscansilverlight/handScanLib/RoundButton.xaml", global::System.UriKind.Relative));
            this.userControl = ((global::System.Windows.Controls.UserControl)(this.FindName("userControl")));
            this.grid = ((global::System.Windows.Controls.Grid)(this.FindName("grid")));
            this.button = ((global::System.Windows.Controls.Button)(this.FindName("button")));
            this.img = ((global::System.Windows.Controls.Image)(this.FindName("img")));
        }
    }
    public partial class App
    {
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/handScan;component/App.xaml", global::System.UriKind.Relative));
        }
    }
    public partial class MainPage
    {
        internal Storyboard rotator;
        internal Storyboard srchBarbtnCome;
        internal Grid layoutRoot;
        internal TextBlock trial;
        internal TextBox searchTbox;
        internal RadJumpList listScanned;
        internal Image handImages;
        internal Button startScan;
        internal Grid helpgrid;
        internal CheckBox showHelp;

        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/handScan;component/MainPage.xaml", global::System.UriKind.Relative));
            this.rotator = ((global::System.Windows.Media.Animation.Storyboard)(this.FindName("rotator")));
            this.srchBarbtnCome = ((global::System.Windows.Media.Animation.Storyboard)(this.FindName("srchBarbtnCome")));
            this.layoutRoot = ((global::System.Windows.Controls.Grid)(this.FindName("layoutRoot")));
            this.trial = ((global::System.Windows.Controls.TextBlock)(this.FindName("trial")));
            this.searchTbox = ((global::System.Windows.Controls.TextBox)(this.FindName("searchTbox")));
            this.listScanned = ((global::Telerik.Windows.Controls.RadJumpList)(this.FindName("listScanned")));
            this.handImages = ((global::System.Windows.Controls.Image)(this.FindName("handImages")));
            this.startScan = ((global::System.Windows.Controls.Button)(this.FindName("startScan")));
            this.helpgrid = ((global::System.Windows.Controls.Grid)(this.FindName("helpgrid")));
            this.showHelp = ((global::System.Windows.Controls.CheckBox)(this.FindName("showHelp")));
        }
    }
    public sealed partial class ComboBox
    {
        internal Grid LayoutRoot;
        internal Button btn;
        internal Image img;
        internal TextBlock inputText;
        internal Popup popup1;
        internal Grid grid1;
        internal ListBox list;

        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/handScan;component/Controls/ComboBox.xaml", global::System.UriKind.Relative));
            this.LayoutRoot = ((global::System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.btn = ((global::System.Windows.Controls.Button)(this.FindName("btn")));
            this.img = ((global::System.Windows.Controls.Image)(this.FindName("img")));
            this.inputText = ((global::System.Windows.Controls.TextBlock)(this.FindName("inputText")));
            this.popup1 = ((global::System.Windows.Controls.Primitives.Popup)(this.FindName("popup1")));
            this.grid1 = ((global::System.Windows.Controls.Grid)(this.FindName("grid1")));
            this.list = ((global::System.Windows.Controls.ListBox)(this.FindName("list")));
        }
    }
    public sealed partial class cropper
    {
        internal Grid LayoutRoot;
        internal Polygon p3;
        internal Polygon p4;
        internal Polygon p1;
        internal Polygon p2;
        internal Rectangle c1;
        internal Rectangle c2;
        internal Rectangle c4;
        internal Rectangle c3;

        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/handScan;component/Miroro.Photoscan/miroro/cropper.xaml", global::System.UriKind.Relative));
            this.LayoutRoot = ((global::System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.p3 = ((global::System.Windows.Shapes.Polygon)(this.FindName("p3")));
            this.p4 = ((global::System.Windows.Shapes.Polygon)(this.FindName("p4")));
            this.p1 = ((global::System.Windows.Shapes.Polygon)(this.FindName("p1")));
            this.p2 = ((global::System.Windows.Shapes.Polygon)(this.FindName("p2")));
            this.c1 = ((global::System.Windows.Shapes.Rectangle)(this.FindName("c1")));
            this.c2 = ((global::System.Windows.Shapes.Rectangle)(this.FindName("c2")));
            this.c4 = ((global::System.Windows.Shapes.Rectangle)(this.FindName("c4")));
            this.c3 = ((global::System.Windows.Shapes.Rectangle)(this.FindName("c3")));
        }
    }
    public partial class about
    {
        internal Storyboard A;
        internal TextBlock F;
        internal TextBlock E;
        internal TextBlock G;
        internal Border H;
        internal TextBlock I;
        internal ListBox M;
        internal ProgressBar N;
        internal WebBrowser T;
        internal Grid U;

        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/handScan;component/about.xaml", global::System.UriKind.Relative));
            this.A = ((global::System.Windows.Media.Animation.Storyboard)(this.FindName("A")));
            this.F = ((global::System.Windows.Controls.TextBlock)(this.FindName("F")));
            this.E = ((global::System.Windows.Controls.TextBlock)(this.FindName("E")));
            this.G = ((global::System.Windows.Controls.TextBlock)(this.FindName("G")));
            this.H = ((global::System.Windows.Controls.Border)(this.FindName("H")));
            this.I = ((global::System.Windows.Controls.TextBlock)(this.FindName("I")));
            this.M = ((global::System.Windows.Controls.ListBox)(this.FindName("M")));
            this.N = ((global::System.Windows.Controls.ProgressBar)(this.FindName("N")));
            this.T = ((global::Microsoft.Phone.Controls.WebBrowser)(this.FindName("T")));
            this.U = ((global::System.Windows.Controls.Grid)(this.FindName("U")));
        }
    }
}

/*
 * Supplies the loading half of several views and controls. Each InitializeComponent loads its XAML
 * once, guarded by a _contentLoaded flag. It then binds the named elements to internal fields with
 * FindName and a cast, which the code-behind in the same assembly then uses. An element missing
 * from the markup leaves its field null. An element of a different type makes the cast throw.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using Microsoft.Phone.Controls;
using Telerik.Windows.Controls;

namespace handScan
{
    public partial class typewriter
    {
        /// <summary>
        /// The typewriter code-behind uses text for the typed words and shows or hides resize as
        /// the control is selected or deselected.
        /// </summary>
        internal StackPanel grid;
        internal TextBox text;
        internal Rectangle resize;

        /// <summary>
        /// Set before loading, so a second call returns at once instead of loading the markup
        /// again.
        /// </summary>
        private bool _contentLoaded;

        /// <summary>
        /// Keeps the debugger from stepping into this loading code.
        /// </summary>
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
        /// <summary>
        /// roundButton paints the border of button with the selection colour and shows its Image
        /// through img.
        /// </summary>
        internal UserControl userControl;
        internal Grid grid;
        internal Button button;
        internal Image img;

        /// <summary>
        /// Per-instance guard: each control instance loads its own markup exactly once.
        /// </summary>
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
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/handScan;component/handScanLib/RoundButton.xaml", global::System.UriKind.Relative));
            this.userControl = ((global::System.Windows.Controls.UserControl)(this.FindName("userControl")));
            this.grid = ((global::System.Windows.Controls.Grid)(this.FindName("grid")));
            this.button = ((global::System.Windows.Controls.Button)(this.FindName("button")));
            this.img = ((global::System.Windows.Controls.Image)(this.FindName("img")));
        }
    }
    public partial class App
    {
        /// <summary>
        /// The application object has no named elements, so loading App.xaml is all this step does;
        /// the App constructor calls it before it sets up the frame.
        /// </summary>
        private bool _contentLoaded;

        /// <summary>
        /// Same one-time guard and debugger attribute as the other views.
        /// </summary>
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
        /// <summary>
        /// The storyboards come from the page resources and are bound the same way as the visual
        /// elements.
        /// </summary>
        internal Storyboard rotator;
        internal Storyboard srchBarbtnCome;
        internal Grid layoutRoot;
        internal TextBlock trial;
        internal TextBox searchTbox;
        /// <summary>
        /// listScanned is a Telerik RadJumpList, so Telerik.Windows.Controls must be available at
        /// load time.
        /// </summary>
        internal RadJumpList listScanned;
        internal Image handImages;
        internal Button startScan;
        internal Grid helpgrid;
        internal CheckBox showHelp;

        /// <summary>
        /// A new page instance loads its markup again, because this flag belongs to the instance.
        /// </summary>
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
        /// <summary>
        /// Fields for the drop-down control. The popup and its list are part of the control's own
        /// markup.
        /// </summary>
        internal Grid LayoutRoot;
        internal Button btn;
        internal Image img;
        internal TextBlock inputText;
        internal Popup popup1;
        internal Grid grid1;
        internal ListBox list;

        /// <summary>
        /// Guards against loading the control's markup twice.
        /// </summary>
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
        /// <summary>
        /// The four polygons and four rectangles are bound in the order shown; the order has no
        /// effect, since each lookup is by name.
        /// </summary>
        internal Grid LayoutRoot;
        internal Polygon p3;
        internal Polygon p4;
        internal Polygon p1;
        internal Polygon p2;
        internal Rectangle c1;
        internal Rectangle c2;
        internal Rectangle c4;
        internal Rectangle c3;

        /// <summary>
        /// Same one-time load guard.
        /// </summary>
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/handScan;component/cropper.xaml", global::System.UriKind.Relative));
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
        /// <summary>
        /// Besides the text fields, the page binds a storyboard, a ListBox with a progress bar and
        /// a WebBrowser.
        /// </summary>
        internal Storyboard trialAnimation;
        internal TextBlock txtTitle;
        internal TextBlock txtVersion;
        internal TextBlock txtLicence;
        internal Border getFull;
        internal TextBlock txtGetFull;
        internal ListBox appList;
        internal ProgressBar appListProgress;
        internal WebBrowser brUpdates;
        internal Grid sharedPanel;

        /// <summary>
        /// Same one-time load guard.
        /// </summary>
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
            this.trialAnimation = ((global::System.Windows.Media.Animation.Storyboard)(this.FindName("trialAnimation")));
            this.txtTitle = ((global::System.Windows.Controls.TextBlock)(this.FindName("txtTitle")));
            this.txtVersion = ((global::System.Windows.Controls.TextBlock)(this.FindName("txtVersion")));
            this.txtLicence = ((global::System.Windows.Controls.TextBlock)(this.FindName("txtLicence")));
            this.getFull = ((global::System.Windows.Controls.Border)(this.FindName("getFull")));
            this.txtGetFull = ((global::System.Windows.Controls.TextBlock)(this.FindName("txtGetFull")));
            this.appList = ((global::System.Windows.Controls.ListBox)(this.FindName("appList")));
            this.appListProgress = ((global::System.Windows.Controls.ProgressBar)(this.FindName("appListProgress")));
            this.brUpdates = ((global::Microsoft.Phone.Controls.WebBrowser)(this.FindName("brUpdates")));
            this.sharedPanel = ((global::System.Windows.Controls.Grid)(this.FindName("sharedPanel")));
        }
    }
    public sealed partial class image
    {
        /// <summary>
        /// The largest view: every panel it uses (adjust, pages, collage, optimize, send, email,
        /// wait, name) is bound here.
        /// </summary>
        internal Storyboard nameIn;
        internal Storyboard statusFade;
        internal Storyboard changePage;
        internal Grid LayoutRoot;
        /// <summary>
        /// viewer is a Telerik PanAndZoomImage; canvas is a separate Canvas element in the same
        /// markup.
        /// </summary>
        internal PanAndZoomImage viewer;
        internal Canvas canvas;
        internal TextBlock txtTitle;
        internal TextBlock txtStatus;
        internal StackPanel adjustPanel;
        /// <summary>
        /// These fields use roundButton and ComboBox from this assembly, so those controls must
        /// load as well.
        /// </summary>
        internal roundButton btnColor;
        internal roundButton btnGray;
        internal roundButton btnBW;
        internal roundButton btnBW2;
        internal roundButton btnRotateL;
        internal roundButton btnRotate;
        internal roundButton btnRotateR;
        internal roundButton btnCrop;
        internal roundButton btnCropR;
        internal roundButton btnCropP;
        internal roundButton btnText;
        internal roundButton btnSign;
        internal ComboBox cboSize;
        internal ComboBox cboColor;
        internal roundButton btnTrash;
        internal roundButton btnCancelCrop;
        internal roundButton btnApply;
        internal StackPanel pagesPanel;
        internal ListBox thumbs;
        internal Button addPage;
        internal StackPanel collagePanel;
        internal ComboBox cboColumns;
        internal StackPanel optimizePanel;
        internal Image img1;
        internal Image img2;
        internal Image img3;
        internal Grid sendPanel;
        internal TextBlock txtSendTitle;
        internal roundButton btnSettings;
        internal TextBlock txtSelectAll;
        internal RadDataBoundListBox listpages;
        internal ComboBox listsize;
        internal ComboBox cboQuality;
        internal TextBlock txtFormat;
        internal RadioButton formatJPG;
        internal RadioButton formatPDF;
        internal Button btnNext;
        internal Button btnCancel;
        internal Grid emailPanel;
        internal TextBox txtTo;
        internal TextBox txtSubject;
        internal TextBox txtBody;
        internal CheckBox chkCopy;
        internal TextBlock txtAttached;
        internal Button btnSend;
        internal StackPanel waitPanel;
        internal Grid namePanel;
        internal TextBlock txtNameLabel;
        internal TextBox txtName;
        internal Button btnSavename;
        internal Button btnNoSave;

        /// <summary>
        /// Same one-time load guard.
        /// </summary>
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/handScan;component/viewpage.xaml", global::System.UriKind.Relative));
            this.nameIn = ((global::System.Windows.Media.Animation.Storyboard)(this.FindName("nameIn")));
            this.statusFade = ((global::System.Windows.Media.Animation.Storyboard)(this.FindName("statusFade")));
            this.changePage = ((global::System.Windows.Media.Animation.Storyboard)(this.FindName("changePage")));
            this.LayoutRoot = ((global::System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.viewer = ((global::Telerik.Windows.Controls.PanAndZoomImage)(this.FindName("viewer")));
            this.canvas = ((global::System.Windows.Controls.Canvas)(this.FindName("canvas")));
            this.txtTitle = ((global::System.Windows.Controls.TextBlock)(this.FindName("txtTitle")));
            this.txtStatus = ((global::System.Windows.Controls.TextBlock)(this.FindName("txtStatus")));
            this.adjustPanel = ((global::System.Windows.Controls.StackPanel)(this.FindName("adjustPanel")));
            this.btnColor = ((global::handScan.roundButton)(this.FindName("btnColor")));
            this.btnGray = ((global::handScan.roundButton)(this.FindName("btnGray")));
            this.btnBW = ((global::handScan.roundButton)(this.FindName("btnBW")));
            this.btnBW2 = ((global::handScan.roundButton)(this.FindName("btnBW2")));
            this.btnRotateL = ((global::handScan.roundButton)(this.FindName("btnRotateL")));
            this.btnRotate = ((global::handScan.roundButton)(this.FindName("btnRotate")));
            this.btnRotateR = ((global::handScan.roundButton)(this.FindName("btnRotateR")));
            this.btnCrop = ((global::handScan.roundButton)(this.FindName("btnCrop")));
            this.btnCropR = ((global::handScan.roundButton)(this.FindName("btnCropR")));
            this.btnCropP = ((global::handScan.roundButton)(this.FindName("btnCropP")));
            this.btnText = ((global::handScan.roundButton)(this.FindName("btnText")));
            this.btnSign = ((global::handScan.roundButton)(this.FindName("btnSign")));
            this.cboSize = ((global::handScan.ComboBox)(this.FindName("cboSize")));
            this.cboColor = ((global::handScan.ComboBox)(this.FindName("cboColor")));
            this.btnTrash = ((global::handScan.roundButton)(this.FindName("btnTrash")));
            this.btnCancelCrop = ((global::handScan.roundButton)(this.FindName("btnCancelCrop")));
            this.btnApply = ((global::handScan.roundButton)(this.FindName("btnApply")));
            this.pagesPanel = ((global::System.Windows.Controls.StackPanel)(this.FindName("pagesPanel")));
            this.thumbs = ((global::System.Windows.Controls.ListBox)(this.FindName("thumbs")));
            this.addPage = ((global::System.Windows.Controls.Button)(this.FindName("addPage")));
            this.collagePanel = ((global::System.Windows.Controls.StackPanel)(this.FindName("collagePanel")));
            this.cboColumns = ((global::handScan.ComboBox)(this.FindName("cboColumns")));
            this.optimizePanel = ((global::System.Windows.Controls.StackPanel)(this.FindName("optimizePanel")));
            this.img1 = ((global::System.Windows.Controls.Image)(this.FindName("img1")));
            this.img2 = ((global::System.Windows.Controls.Image)(this.FindName("img2")));
            this.img3 = ((global::System.Windows.Controls.Image)(this.FindName("img3")));
            this.sendPanel = ((global::System.Windows.Controls.Grid)(this.FindName("sendPanel")));
            this.txtSendTitle = ((global::System.Windows.Controls.TextBlock)(this.FindName("txtSendTitle")));
            this.btnSettings = ((global::handScan.roundButton)(this.FindName("btnSettings")));
            this.txtSelectAll = ((global::System.Windows.Controls.TextBlock)(this.FindName("txtSelectAll")));
            this.listpages = ((global::Telerik.Windows.Controls.RadDataBoundListBox)(this.FindName("listpages")));
            this.listsize = ((global::handScan.ComboBox)(this.FindName("listsize")));
            this.cboQuality = ((global::handScan.ComboBox)(this.FindName("cboQuality")));
            this.txtFormat = ((global::System.Windows.Controls.TextBlock)(this.FindName("txtFormat")));
            this.formatJPG = ((global::System.Windows.Controls.RadioButton)(this.FindName("formatJPG")));
            this.formatPDF = ((global::System.Windows.Controls.RadioButton)(this.FindName("formatPDF")));
            this.btnNext = ((global::System.Windows.Controls.Button)(this.FindName("btnNext")));
            this.btnCancel = ((global::System.Windows.Controls.Button)(this.FindName("btnCancel")));
            this.emailPanel = ((global::System.Windows.Controls.Grid)(this.FindName("emailPanel")));
            this.txtTo = ((global::System.Windows.Controls.TextBox)(this.FindName("txtTo")));
            this.txtSubject = ((global::System.Windows.Controls.TextBox)(this.FindName("txtSubject")));
            this.txtBody = ((global::System.Windows.Controls.TextBox)(this.FindName("txtBody")));
            this.chkCopy = ((global::System.Windows.Controls.CheckBox)(this.FindName("chkCopy")));
            this.txtAttached = ((global::System.Windows.Controls.TextBlock)(this.FindName("txtAttached")));
            this.btnSend = ((global::System.Windows.Controls.Button)(this.FindName("btnSend")));
            this.waitPanel = ((global::System.Windows.Controls.StackPanel)(this.FindName("waitPanel")));
            this.namePanel = ((global::System.Windows.Controls.Grid)(this.FindName("namePanel")));
            this.txtNameLabel = ((global::System.Windows.Controls.TextBlock)(this.FindName("txtNameLabel")));
            this.txtName = ((global::System.Windows.Controls.TextBox)(this.FindName("txtName")));
            this.btnSavename = ((global::System.Windows.Controls.Button)(this.FindName("btnSavename")));
            this.btnNoSave = ((global::System.Windows.Controls.Button)(this.FindName("btnNoSave")));
        }
    }
    public sealed partial class scan
    {
        /// <summary>
        /// viewfinderBrush is a VideoBrush found by name in the same way as the visual elements.
        /// </summary>
        internal Storyboard scanAnimation;
        internal Canvas cp1;
        internal System.Windows.Media.VideoBrush viewfinderBrush;
        internal Image imgBw;
        internal TextBlock txt1;
        internal TextBlock txt2;
        internal ProgressBar pb_1;
        internal TextBlock setts;
        internal Grid pn_setts;
        internal TextBlock fl_auto;
        internal TextBlock fl_on;
        internal TextBlock fl_off;
        internal TextBlock trg_off;
        internal TextBlock trg_on;
        internal TextBlock bw_auto;
        internal TextBlock bw_off;
        internal StackPanel sp_resolutions;

        /// <summary>
        /// Same one-time load guard.
        /// </summary>
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/handScan;component/scan.xaml", global::System.UriKind.Relative));
            this.scanAnimation = ((global::System.Windows.Media.Animation.Storyboard)(this.FindName("scanAnimation")));
            this.cp1 = ((global::System.Windows.Controls.Canvas)(this.FindName("cp1")));
            this.viewfinderBrush = ((global::System.Windows.Media.VideoBrush)(this.FindName("viewfinderBrush")));
            this.imgBw = ((global::System.Windows.Controls.Image)(this.FindName("imgBw")));
            this.txt1 = ((global::System.Windows.Controls.TextBlock)(this.FindName("txt1")));
            this.txt2 = ((global::System.Windows.Controls.TextBlock)(this.FindName("txt2")));
            this.pb_1 = ((global::System.Windows.Controls.ProgressBar)(this.FindName("pb_1")));
            this.setts = ((global::System.Windows.Controls.TextBlock)(this.FindName("setts")));
            this.pn_setts = ((global::System.Windows.Controls.Grid)(this.FindName("pn_setts")));
            this.fl_auto = ((global::System.Windows.Controls.TextBlock)(this.FindName("fl_auto")));
            this.fl_on = ((global::System.Windows.Controls.TextBlock)(this.FindName("fl_on")));
            this.fl_off = ((global::System.Windows.Controls.TextBlock)(this.FindName("fl_off")));
            this.trg_off = ((global::System.Windows.Controls.TextBlock)(this.FindName("trg_off")));
            this.trg_on = ((global::System.Windows.Controls.TextBlock)(this.FindName("trg_on")));
            this.bw_auto = ((global::System.Windows.Controls.TextBlock)(this.FindName("bw_auto")));
            this.bw_off = ((global::System.Windows.Controls.TextBlock)(this.FindName("bw_off")));
            this.sp_resolutions = ((global::System.Windows.Controls.StackPanel)(this.FindName("sp_resolutions")));
        }
    }
    public partial class signature
    {
        /// <summary>
        /// The same three roles as in typewriter, but with an Image in a Grid instead of a TextBox.
        /// </summary>
        internal Grid grid;
        internal Image img;
        internal Rectangle resize;

        /// <summary>
        /// Same one-time load guard.
        /// </summary>
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/handScan;component/handScanLib/signature.xaml", global::System.UriKind.Relative));
            this.grid = ((global::System.Windows.Controls.Grid)(this.FindName("grid")));
            this.img = ((global::System.Windows.Controls.Image)(this.FindName("img")));
            this.resize = ((global::System.Windows.Shapes.Rectangle)(this.FindName("resize")));
        }
    }
    public sealed partial class settingsui
    {
        /// <summary>
        /// canvas here is a Pivot, not a Canvas.
        /// </summary>
        internal Pivot canvas;
        internal CheckBox logging;
        internal CheckBox update_qs_ckb;
        internal CheckBox optimize;
        internal TextBox zoom;
        internal TextBox timer;
        internal CheckBox bigThumbs;
        internal Button btnsign;
        internal RadioButton none_ckb;
        internal RadioButton dropbox_ckb;
        internal RadioButton skydrive_ckb;
        internal StackPanel grDropPasswd;
        internal TextBox dbxUser;
        internal PasswordBox dbxPass;
        internal Button btntest;
        internal StackPanel grTestSave;
        internal TextBlock txtRutaOndrive;
        internal TextBlock txtBkpSO;
        internal Button btnBackup;
        internal Button btnRestore;
        internal StackPanel sync_buttons;
        internal Grid grSave;
        internal TextBlock cloudPath;
        internal ListBox dir;
        internal TextBox newDir;
        internal roundButton opNewDir;
        internal Grid splash;
        internal TextBlock txtUploadActual;

        /// <summary>
        /// Same one-time load guard.
        /// </summary>
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/handScan;component/settingsui.xaml", global::System.UriKind.Relative));
            this.canvas = ((global::Microsoft.Phone.Controls.Pivot)(this.FindName("canvas")));
            this.logging = ((global::System.Windows.Controls.CheckBox)(this.FindName("logging")));
            this.update_qs_ckb = ((global::System.Windows.Controls.CheckBox)(this.FindName("update_qs_ckb")));
            this.optimize = ((global::System.Windows.Controls.CheckBox)(this.FindName("optimize")));
            this.zoom = ((global::System.Windows.Controls.TextBox)(this.FindName("zoom")));
            this.timer = ((global::System.Windows.Controls.TextBox)(this.FindName("timer")));
            this.bigThumbs = ((global::System.Windows.Controls.CheckBox)(this.FindName("bigThumbs")));
            this.btnsign = ((global::System.Windows.Controls.Button)(this.FindName("btnsign")));
            this.none_ckb = ((global::System.Windows.Controls.RadioButton)(this.FindName("none_ckb")));
            this.dropbox_ckb = ((global::System.Windows.Controls.RadioButton)(this.FindName("dropbox_ckb")));
            this.skydrive_ckb = ((global::System.Windows.Controls.RadioButton)(this.FindName("skydrive_ckb")));
            this.grDropPasswd = ((global::System.Windows.Controls.StackPanel)(this.FindName("grDropPasswd")));
            this.dbxUser = ((global::System.Windows.Controls.TextBox)(this.FindName("dbxUser")));
            this.dbxPass = ((global::System.Windows.Controls.PasswordBox)(this.FindName("dbxPass")));
            this.btntest = ((global::System.Windows.Controls.Button)(this.FindName("btntest")));
            this.grTestSave = ((global::System.Windows.Controls.StackPanel)(this.FindName("grTestSave")));
            this.txtRutaOndrive = ((global::System.Windows.Controls.TextBlock)(this.FindName("txtRutaOndrive")));
            this.txtBkpSO = ((global::System.Windows.Controls.TextBlock)(this.FindName("txtBkpSO")));
            this.btnBackup = ((global::System.Windows.Controls.Button)(this.FindName("btnBackup")));
            this.btnRestore = ((global::System.Windows.Controls.Button)(this.FindName("btnRestore")));
            this.sync_buttons = ((global::System.Windows.Controls.StackPanel)(this.FindName("sync_buttons")));
            this.grSave = ((global::System.Windows.Controls.Grid)(this.FindName("grSave")));
            this.cloudPath = ((global::System.Windows.Controls.TextBlock)(this.FindName("cloudPath")));
            this.dir = ((global::System.Windows.Controls.ListBox)(this.FindName("dir")));
            this.newDir = ((global::System.Windows.Controls.TextBox)(this.FindName("newDir")));
            this.opNewDir = ((global::handScan.roundButton)(this.FindName("opNewDir")));
            this.splash = ((global::System.Windows.Controls.Grid)(this.FindName("splash")));
            this.txtUploadActual = ((global::System.Windows.Controls.TextBlock)(this.FindName("txtUploadActual")));
        }
    }
}

/*
 * Lists the documents saved in isolated storage, grouped by month, and lets the user open, delete,
 * search or start new scans. On load, each storage folder holding a pages.xml becomes a docslist
 * item whose PropertyChanged the page subscribes to, so setting delFlag to 1 reaches
 * doc_PropertyChanged as a "delete" request. Search swaps ItemsSource for a filtered query over a
 * snapshot in tempdocs and restores it when the box loses focus. Other pages are reached with
 * state passed through App static fields such as App.document and App.signatureMode.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using handScan.locals;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.IO;
using System.Linq;
using Telerik.Windows.Data;
using System.Windows.Media;
using System.Xml.Linq;
using System.Windows.Threading;
using Microsoft.Live;
using System.Windows.Input;
using Microsoft.Phone.Tasks;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Resources;

namespace handScan
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Row model for the document list; the page handler acts only on the "delete"
        /// notification, while "edit" is raised on every assignment of edit.
        /// </summary>
        public class docslist : INotifyPropertyChanged
        {
            /// <summary>
            /// Public so the load code can set it in an object initializer; date, month and the
            /// newest-first sort all derive from it.
            /// </summary>
            public DateTime _date;
            public string docname { get; set; }
            public string date { get { return _date.ToString("d"); } }
            /// <summary>
            /// Used as the grouping key for the list, with the two-digit month number leading the
            /// text.
            /// </summary>
            public string month { get { return _date.ToString("MM   MMM yyyy"); } }
            public string numpages { get; set; }
            public ImageSource thumb { get; set; }

            public int delFlag
            {
                get { return flag; }
                // Only the value 1 raises "delete"; any other value is stored silently.
                set { flag = value; if (value == 1) { NotifyPropertyChanged(this, "delete", docname); } }

            }

            public event PropertyChangedEventHandler PropertyChanged;

            private int flag = 0;

            private string edit_SLock;

            public string edit
            {
                get { return edit_SLock; }
                // Raises "edit" on every assignment, even when the value is unchanged.
                set { edit_SLock = value; NotifyPropertyChanged(this, "edit", docname); }
            }
            private void NotifyPropertyChanged(object sender, string psPropertyName, string _docname)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(sender, new PropertyChangedEventArgs(psPropertyName));
                }

            }

        }
        /// <summary>
        /// Set by a hold gesture and cleared by the Back key.
        /// </summary>
        bool inEditMode = false;
        public MainPage()
        {
            InitializeComponent();
            // Without a license the fourth menu item is relabelled; with one it is removed, which
            // is why only indices 0 to 2 are relabelled afterwards.
            if (!lic.hasLicense())
            {
                trial.Visibility = Visibility.Visible;
                trial.Text = AppResources.trial;
                (ApplicationBar.MenuItems[3] as ApplicationBarMenuItem).Text = AppResources.getFull;
            }
            else
                ApplicationBar.MenuItems.RemoveAt(3);

            (ApplicationBar.MenuItems[0] as ApplicationBarMenuItem).Text = AppResources.import + "...";
            (ApplicationBar.MenuItems[1] as ApplicationBarMenuItem).Text = AppResources.settings + "...";
            (ApplicationBar.MenuItems[2] as ApplicationBarMenuItem).Text = AppResources.about;
            (ApplicationBar.Buttons[0] as ApplicationBarIconButton).Text = AppResources.newScan;
            (ApplicationBar.Buttons[1] as ApplicationBarIconButton).Text = AppResources.search;

        }
        /// <summary>
        /// Only files directly in the folder are deleted; DeleteDirectory on isolated storage needs
        /// an empty folder, so a subfolder would make it throw.
        /// </summary>
        private void deleteDirectory(string directory)
        {
            IsolatedStorageFile fs = IsolatedStorageFile.GetUserStoreForApplication();
            if (fs.DirectoryExists(directory))
            {

                string[] filenames = fs.GetFileNames(directory + "/*");
                if (filenames.Length > 0)
                {
                    for (int i = 0; i < filenames.Length; i++)
                    {
                        fs.DeleteFile(directory + "/" + filenames[i]);
                    }
                }
                fs.DeleteDirectory(directory);
            }
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Stops the transition animation that the navigation handlers start before leaving the
            // page.
            rotator.Stop();

            IsolatedStorageFile fs = IsolatedStorageFile.GetUserStoreForApplication();
            List<docslist> _list = new List<docslist>();
            string[] directories = fs.GetDirectoryNames();
            XDocument document = null;
            IsolatedStorageFileStream isStream = null;
            foreach (string directory in directories)
            {
                // A folder counts as a document only if it holds pages.xml and is not a thumbnail
                // folder or one of the named app folders.
                if (!directory.EndsWith("_thumbnail") && directory != "trial" && directory != "designs" && directory != "bkg" && fs.FileExists(directory + "/pages.xml"))
                {
                    isStream = new IsolatedStorageFileStream(directory + "/pages.xml", FileMode.Open, fs);

                    document = XDocument.Load(isStream);
                    isStream.Close();

                    var element = document.Element("pages");
                    BitmapImage imgSource = new BitmapImage();

                    // A missing or unreadable thumb.jpg is swallowed, leaving the blank
                    // BitmapImage as the thumbnail.
                    try
                    {
                        isStream = new IsolatedStorageFileStream(directory + "/thumb.jpg", FileMode.Open, fs);
                        imgSource = new BitmapImage();
                        imgSource.SetSource(isStream);
                        isStream.Close();
                    }
                    catch { }

                    // With 1 page the single-page text is used; with 3 pages the numpages format
                    // gets "3".
                    string numpages =  element.Descendants("page").Count() == 1 ? AppResources.onepage : string.Format(AppResources.numpages,element.Descendants("page").Count().ToString());
                    docslist dcs = new docslist() { docname = element.Attribute("name").Value, _date = (DateTime)element.Attribute("updated"), numpages = numpages, thumb = imgSource, edit="edit" };
                    _list.Add(dcs);
                    // Subscribing here routes each item's delete and edit notifications to
                    // doc_PropertyChanged.
                    dcs.PropertyChanged += new PropertyChangedEventHandler(doc_PropertyChanged);                    
                }
            }

            // An empty store shows the placeholder image and the start-scan button instead of the
            // list.
            if (_list.Count == 0)
            {
                handImages.Source = new BitmapImage(new Uri("/handScan;component/locals/empty.jpg", UriKind.Relative));
                handImages.Visibility = Visibility.Visible;
                startScan.Visibility = System.Windows.Visibility.Visible;

            }
            else
            {
                startScan.Visibility = System.Windows.Visibility.Collapsed;
                handImages.Visibility = System.Windows.Visibility.Collapsed;
            }
             
            ObservableCollection<docslist> docs = new ObservableCollection<docslist>(from dcslist in _list
                                                                                     orderby dcslist._date descending select dcslist);
            // An unset "docs" setting defaults to "grid"; any other value keeps the template set
            // in XAML.
            if (App.settings.getSetting("docs", "grid") == "grid")            
                listScanned.ItemTemplate = Resources["gridTemplate"] as DataTemplate;
            

            // Groups are keyed by the month text and shown in descending key order.
            GenericGroupDescriptor<docslist, string> groupByMonth = new GenericGroupDescriptor<docslist, string>(t => t.month);
            groupByMonth.SortMode = ListSortMode.Descending;
            listScanned.GroupDescriptors.Clear();
            listScanned.GroupDescriptors.Add(groupByMonth);
            listScanned.ItemsSource = docs;

            ApplicationBar.IsVisible = true;

            // Resets shared App state so the next navigation to viewpage starts without a document
            // unless a handler sets one.
            App.signatureMode = false;
            App.document = "";
            App.capturedImage = null;
            App.FLAG = false;
            //The (re)generated list is cleared to be regenerated each time a save/new/delete operation is done
            tempdocs = null;
        }

        private void doc_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {


            Focus();
            if (e.PropertyName == "delete")
                if (MessageBox.Show(AppResources.confirmDelete, AppResources.delete, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    // The item leaves the list before storage is touched, so it stays removed even
                    // if the deletion below fails.
                    var docs = listScanned.ItemsSource as ObservableCollection<docslist>;
                    var d = sender as docslist;

                    docs.Remove(d);
                    try
                    {
                        IsolatedStorageFile fs = IsolatedStorageFile.GetUserStoreForApplication();
                        // Same file-then-folder deletion as deleteDirectory; any storage error is
                        // shown in a message box.
                        if (fs.DirectoryExists(d.docname))
                        {
                            string[] filenames = fs.GetFileNames(d.docname + "/*");
                            if (filenames.Length > 0)
                            {
                                for (int i = 0; i < filenames.Length; i++)
                                {
                                    fs.DeleteFile(d.docname + "/" + filenames[i]);
                                }
                            }
                            fs.DeleteDirectory(d.docname);
                        }
                        fs.Dispose();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, AppResources.pageError, MessageBoxButton.OK);
                    }

                }
        }



        private void listScanned_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection is used as a tap: the chosen name goes into App.document for viewpage to
            // read.
            docslist docs = listScanned.SelectedItem as docslist;

            if (docs != null)
            {
                string sFileName = docs.docname;

                if (sFileName.Length > 0)
                {

                    App.document = sFileName;

                    NavigateToView();

                    // Clearing the selection lets the same item be tapped again; the resulting
                    // SelectionChanged with a null item is ignored by the null check.
                    listScanned.SelectedItem = null;
                }

            }

        }

        private void NavigateToView()
        {
            App.signatureMode = false;
            rotator.Begin();
            NavigationService.Navigate(new Uri("/viewpage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// A new scan clears App.document; until SHOW_HELP_STR is stored, the help overlay is shown
        /// instead of navigating.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            App.document = "";
            if (App.settings.getSetting("SHOW_HELP_STR") == null)
            {
                layoutRoot.Margin = new Thickness(0);
                helpgrid.Visibility = System.Windows.Visibility.Visible;
                ApplicationBar.IsVisible = false;
            }
            else
            {
                rotator.Begin();
                NavigationService.Navigate(new Uri("/viewpage.xaml", UriKind.Relative));
            }
        }

        private void ApplicationBarMenuItem_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/about.xaml", UriKind.Relative));
        }

        private void contact_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/reportbug.xaml", UriKind.Relative));
        }

        private void ok_Click(object sender, RoutedEventArgs e)
        {
            // Any non-null value marks help as seen, since Button_Click checks only for null.
            if (showHelp.IsChecked.Value)
            {
                App.settings.setSetting("SHOW_HELP_STR", "grid");
            }
            helpgrid.Visibility = System.Windows.Visibility.Collapsed;
            rotator.Begin();
            NavigationService.Navigate(new Uri("/viewpage.xaml", UriKind.Relative));

        }

        /// <summary>
        /// Back first leaves edit mode, restoring every item's edit label, then closes the help
        /// overlay; either case cancels the navigation.
        /// </summary>
        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (inEditMode)
            {
                inEditMode = false;
                foreach (docslist lst in listScanned.ItemsSource.Cast<docslist>())
                {
                    lst.edit = "edit";
                }
                e.Cancel = true;
            }
            if (helpgrid.Visibility == System.Windows.Visibility.Visible)
            {
                helpgrid.Visibility = System.Windows.Visibility.Collapsed;
                ApplicationBar.IsVisible = true;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Sets the round button's Tag to 1, the same value that delFlag turns into a delete
        /// request.
        /// </summary>
        private void btndel_Click(object sender, RoutedEventArgs e)
        {

            ((roundButton)sender).Tag = 1;
        }

        private void settings_Click(object sender, EventArgs e)
        {
            rotator.Begin();
            NavigationService.Navigate(new Uri("/settingsui.xaml", UriKind.Relative));
        }

        private void import_Click(object sender, EventArgs e)
        {
            App.document = "";
            rotator.Begin();
            NavigationService.Navigate(new Uri("/viewpage.xaml?import=yes", UriKind.Relative));
        }

        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            // Button_Click reads neither argument, so passing null for the event args is harmless.
            Button_Click(sender, null);
        }
        /// <summary>
        /// Text length at the last filter; search_TextChanged refilters only when the length
        /// differs.
        /// </summary>
        int currentLength = 0;
        ObservableCollection<docslist> tempdocs;
        /// <summary>
        /// Shrinks the list to 300 high and moves its top down to 324 (24 × 13.5) to make room for
        /// the search box.
        /// </summary>
        private void barSearch_Click(object sender, EventArgs e)
        {
            listScanned.Height = 300;
            listScanned.Margin = new Thickness(0, 24 * 13.5, 0, 0);
            searchTbox.Focus();
            srchBarbtnCome.Begin();
            // Removing before adding keeps repeated searches from attaching the Completed handler
            // more than once.
            srchBarbtnCome.Completed -= new EventHandler(srchBar_Completed);
            srchBarbtnCome.Completed += new EventHandler(srchBar_Completed);
        }
        void srchBar_Completed(object sender, EventArgs e)
        {
            searchTbox.Background = new SolidColorBrush(Colors.White);

        }
        private void search_TextChanged(object sender, TextChangedEventArgs e)
        {

            // Typing "a" into an empty box moves the length from 0 to 1 and filters; replacing one
            // character with another of the same length does not refilter.
            if (currentLength != searchTbox.Text.Length)
            {
                // Snapshots the full collection on the first keystroke; it is reused until the
                // page loads again and resets it to null.
                if (tempdocs == null)
                    tempdocs = listScanned.ItemsSource as ObservableCollection<docslist>;
                // Case-insensitive substring match on the document name; ItemsSource becomes a
                // lazy query over the snapshot, not a collection.
                listScanned.ItemsSource = tempdocs.Where(t => t.docname.ToLower().Contains(searchTbox.Text.ToLower()));
                currentLength = searchTbox.Text.Length;
            }
        }
        /// <summary>
        /// Restores the list size and full collection and resets the counter before clearing the
        /// text, so the TextChanged raised by clearing sees length 0 and does not refilter.
        /// </summary>
        private void search_LostFocus(object sender, RoutedEventArgs e)
        {

            listScanned.Height = 696;
            listScanned.Margin = new Thickness(0, 8, 0, 0);
            if (tempdocs != null)
                listScanned.ItemsSource = tempdocs;
            srchBarbtnCome.Stop();
            currentLength = 0;
            searchTbox.Text = "";
        }


        private void hideSearch_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// A hold puts every named item into edit mode by setting edit to a fixed label other than
        /// "edit"; the Back key sets them back to "edit".
        /// </summary>
        private void listScanned_Hold(object sender, GestureEventArgs e)
        {
            foreach (docslist lst in listScanned.ItemsSource.Cast<docslist>())
            {
                if (lst.docname.Length > 0)
                {
                    lst.edit = "لغو";
                }
            }
            inEditMode = true;
        }
    }
}

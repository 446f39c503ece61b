/*
 * Shows the app title, version and license state, and fills a list of other apps from a web
 * service reply. It also loads an updates page in an embedded browser, unless the page was opened
 * with a "from" query value, in which case the share dialog opens at once. Taps and clicks launch
 * phone tasks: marketplace detail or review, browser, email and share. After sharing, a pool
 * thread waits a second and then returns to the UI thread to show a panel, which the back key
 * hides instead of leaving the page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Documents;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;
using handScan.locals;
using System.Windows.Resources;
using System.Threading;
using System.IO.IsolatedStorage;
using handScan.ws;
using System.Windows.Input;
  
namespace handScan
{
    public partial class about : PhoneApplicationPage
    {
        public List<app> apps = new List<app>();
        public about()
        {
            InitializeComponent();
            txtTitle.Text = "APP_TITLE";
            txtVersion.Text = "v"+lic.getVersion();
            Loaded += new RoutedEventHandler(about_Loaded);

            appSoapClient ws = new appSoapClient();

            ws.getotherAsync(lic.appID,false);
            // Each result string is split on commas into name, id and path; entries with fewer
            // than three fields are skipped and extra fields are ignored. For example "Foo,123,7"
            // gives name Foo, id 123 and a logo Uri under phone_apps/7/s-logo.png.
            ws.getotherCompleted += ((ss, bb) =>
            {
                // Any exception thrown while reading or parsing the result only hides the progress
                // indicator, so the list is left without items.
                try
                {
                    foreach (String x in bb.Result)
                    {
                        String[] ap2 = x.Split(',');
                        if (ap2.Length < 3)
                            continue;
                        apps.Add(new app() { name = ap2[0], id = ap2[1], path = ap2[2], img = new Uri("http://apps.example/phone_apps/" + ap2[2] + "/s-logo.png", UriKind.Absolute) });
                    }
                    // The source is assigned only after every entry has been added.
                    appList.ItemsSource = apps;
                    appListProgress.Visibility= System.Windows.Visibility.Collapsed;
                    appListProgress.IsIndeterminate = false;
                }
                catch
                {
                    appListProgress.Visibility = System.Windows.Visibility.Collapsed;
                    appListProgress.IsIndeterminate = false;
                }
        });

        }

        private void about_Loaded(object sender, RoutedEventArgs e)
        {
            // Without a license the page shows the buy prompt and loops the trial animation with
            // no end.
            if (!lic.hasLicense())
            {
                this.txtGetFull.Text = global::handScan.locals.AppResources.getFull;
                this.getFull.Visibility = System.Windows.Visibility.Visible;
                this.txtLicence.Text = global::handScan.locals.AppResources.trial;
                this.trialAnimation.RepeatBehavior = System.Windows.Media.Animation.RepeatBehavior.Forever;
                this.trialAnimation.Begin();
            }
            else
            {
                this.txtLicence.Text = global::handScan.locals.AppResources.fullversion;
            }

            string isFromShare;
            // TryGetValue leaves isFromShare null when the key is absent. Any present value, even
            // an empty one, takes the share path, and then the updates browser is not navigated.
            this.NavigationContext.QueryString.TryGetValue("from", out isFromShare);
            if (isFromShare != null)
            {
                share_Click(null, null);
            }
            else {
                brUpdates.Navigate(new Uri("http://apps.example/phone_apps/" + lic.appID + "/apps.php?v=1"));
            }
        }



        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // While the shared panel is visible, the back key only collapses it and cancels
            // navigation; otherwise the default back behavior applies.
            if (sharedPanel.Visibility == System.Windows.Visibility.Visible)
            {
                sharedPanel.Visibility = System.Windows.Visibility.Collapsed;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Item type for the other-apps list. name and img are properties; id and path are plain
        /// fields read in code.
        /// </summary>
        public sealed class app
        {
            private String _name, _id;
            private Uri _img;
            public string name { get { return _name; } set { _name = value; } }
            public string id;
            public string path;
            public Uri img { get { return _img; } set { _img = value; } }
        }

        private void applist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An index of -1 means the selection was cleared, so nothing is opened.
            if (appList.SelectedIndex > -1)
            {
                app x = appList.SelectedItem as app;
                MarketplaceDetailTask b = new MarketplaceDetailTask();
                b.ContentIdentifier = x.id;
                b.ContentType = MarketplaceContentType.Applications;
                b.Show();
            }
        }


        private  void reach_Tap(object sender, GestureEventArgs e)
        {
            WebBrowserTask bt = new WebBrowserTask();
            // 1.ToString() yields "1", so the query is v=1.
            bt.Uri = new Uri("http://apps.example/r.php?v=" + 1.ToString(), UriKind.Absolute);
            bt.Show();
        }

        private  void contact_Tap(object sender, GestureEventArgs e)
        {
            EmailComposeTask ect = new EmailComposeTask();
            // The subject carries the version text, such as "v" followed by lic.getVersion().
            ect.Subject = "Support/Suggestions: " + txtVersion.Text;
            ect.To = "support@apps.example";
            ect.Show();

        }

        private void brUpdates_LoadCompleted(object sender, NavigationEventArgs e)
        {
            // The browser stays hidden until its first page load completes.
            brUpdates.Visibility = System.Windows.Visibility.Visible;
        }

        private  void stars_Tap(object sender, GestureEventArgs e)
        {
            MarketplaceReviewTask mr = new MarketplaceReviewTask();
            mr.Show();
        }

        private void getfull_Tap(object sender, GestureEventArgs e)
        {
            // A dlStat above zero goes to the full page; zero or below opens the marketplace
            // purchase instead.
            if ((App.dlStat)>0)
            {
                this.NavigationService.Navigate(new Uri("/full.xaml", UriKind.Relative));
            }
            else
            {
                lic.buyMarketplace();
            }
        }

        

        private void lnkRate_Click(object sender, RoutedEventArgs e)
        {
            MarketplaceReviewTask mr = new MarketplaceReviewTask();
            mr.Show();
        }

        private  void like_Click(object sender, RoutedEventArgs e)
        {
            WebBrowserTask bt = new WebBrowserTask();
            bt.Uri = new Uri("https://www.facebook.com/SampleDeveloper", UriKind.Absolute);
            bt.Show();
        }

        private void share_Click(object sender, RoutedEventArgs e)
        {
            ShareLinkTask s = new ShareLinkTask();
            s.Title = "handScan DL, QR, PDF417";
            s.LinkUri = new Uri("http://apps.example/phone_apps/1/share.php", UriKind.Absolute);
            s.Message = "handScan free DL,PDF417,QR,EAN and many other barcode encryption and decryption formats decoding and encoding. To download from Windows Phone marketplace simply search for \"handScan DL PDF417\" from your phone or http://apps.example/phone_apps/1/share.php on your computer.";
            s.Show();
            // The panel is shown later from a pool thread, so this handler returns right away.
            ThreadPool.QueueUserWorkItem(showSharedLater);


        }

        private void showSharedLater(object b)
        {

            // The sleep runs on the pool thread. BeginInvoke is needed because sharedPanel may
            // only be changed on the UI thread.
            Thread.Sleep(1000);
            Dispatcher.BeginInvoke(showShared);
        }
        private void showShared()
        {
            sharedPanel.Visibility = System.Windows.Visibility.Visible;
        }
    

        private void fblike_Tap(object sender, GestureEventArgs e)
        {
            // Reuses like_Click; its null arguments are not read.
            like_Click(null, null);
        }

    }

}

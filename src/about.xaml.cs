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
using A;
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
            F.Text = "APP_TITLE";
            E.Text = "v"+lic.getVersion();
            Loaded += new RoutedEventHandler(about_Loaded);

            appSoapClient ws = new appSoapClient();

            ws.getotherAsync(1,false);
            ws.getotherCompleted += ((ss, bb) =>
            {
                try
                {
                    foreach (String x in bb.Result)
                    {
                        String[] ap2 = x.Split(',');
                        if (ap2.Length < 3)
                            continue;
                        apps.Add(new app() { name = ap2[0], id = ap2[1], path = ap2[2], img = new Uri("http://apps.example/phone_apps/" + ap2[2] + "/s-logo.png", UriKind.Absolute) });
                    }
                    M.ItemsSource = apps;
                    N.Visibility= System.Windows.Visibility.Collapsed;
                    N.IsIndeterminate = false;
                }
                catch
                {
                    N.Visibility = System.Windows.Visibility.Collapsed;
                    N.IsIndeterminate = false;
                }
        });

        }

        private void about_Loaded(object sender, RoutedEventArgs e)
        {
            if (!lic.hasLicense())
            {
                this.I.Text = global::handScan.locals.AppResources.getFull;
                this.H.Visibility = System.Windows.Visibility.Visible;
                this.G.Text = global::handScan.locals.AppResources.trial;
                this.A.RepeatBehavior = System.Windows.Media.Animation.RepeatBehavior.Forever;
                this.A.Begin();
            }
            else
            {
                this.G.Text = global::handScan.locals.AppResources.fullversion;
            }

            string isFromShare;
            this.NavigationContext.QueryString.TryGetValue("from", out isFromShare);
            if (isFromShare != null)
            {
                share_Click(null, null);
            }
            else {
                brUpdates.Navigate(new Uri("http://apps.example/phone_apps/" + 1 + "/apps.php?v=1"));
            }
        }



        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (U.Visibility == System.Windows.Visibility.Visible)
            {
                U.Visibility = System.Windows.Visibility.Collapsed;
                e.Cancel = true;
            }
        }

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
            if (M.SelectedIndex > -1)
            {
                app x = M.SelectedItem as app;
                MarketplaceDetailTask b = new MarketplaceDetailTask();
                b.ContentIdentifier = x.id;
                b.ContentType = MarketplaceContentType.Applications;
                b.Show();
            }
        }


        private  void reach_Tap(object sender, GestureEventArgs e)
        {
            WebBrowserTask bt = new WebBrowserTask();
            bt.Uri = new Uri("http://apps.example/r.php?v=" + 1.ToString(), UriKind.Absolute);
            bt.Show();
        }

        private  void contact_Tap(object sender, GestureEventArgs e)
        {
            EmailComposeTask ect = new EmailComposeTask();
            ect.Subject = "Support/Suggestions: " + E.Text;
            ect.To = "support@apps.example";
            ect.Show();

        }

        private void brUpdates_LoadCompleted(object sender, NavigationEventArgs e)
        {
            brUpdates.Visibility = System.Windows.Visibility.Visible;
        }

        private  void stars_Tap(object sender, GestureEventArgs e)
        {
            MarketplaceReviewTask mr = new MarketplaceReviewTask();
            mr.Show();
        }

        private void getfull_Tap(object sender, GestureEventArgs e)
        {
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
            ThreadPool.QueueUserWorkItem(ne);


        }

        private void ne(object b)
        {

            Thread.Sleep(1000);
            Dispatcher.BeginInvoke(nes);
        }
        private void nes()
        {
            U.Visibility = System.Windows.Visibility.Visible;
        }
    

        private void fblike_Tap(object sender, GestureEventArgs e)
        {
            like_Click(null, null);
        }

    }

}

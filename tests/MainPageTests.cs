/*
 * Checks the app's start page through the PhoneHost device. Each test calls Device.Empty, may add
 * saved documents with Device.Document (name, page count, date), and starts the app with
 * Device.Start. It then reads the text that Screen returns, or drives the app with Run commands.
 * Expected strings are built from AppResources, so they follow whatever texts the resources hold.
 * The tests cover the trial banner, grouping by month, tile size, the empty-list prompt, search
 * and deletion.
 */
using System;
using System.Windows;
using handScan.locals;
using PhoneHost;
using Xunit;

namespace handScan.Tests
{
    public class MainPageTests
    {
        [Fact]
        public void StartShowsTheDocumentListAsATrial()
        {
            Device.Empty();
            Phone phone = Device.Start();
            string screen = phone.Screen();
            Assert.IsType<MainPage>(phone.Page);
            // Screen lists elements as name, type and quoted text, so the trial banner is matched
            // by its element name and resource text.
            Assert.Contains("trial: TextBlock \"" + AppResources.trial + "\"", screen);
            Assert.Contains("(3) " + AppResources.getFull, screen);
            Assert.Contains("[0] " + AppResources.newScan, screen);
        }

        [Fact]
        public void ListGroupsDocumentsByMonthWithPageCountAndTile()
        {
            Device.Empty();
            Device.Document("Invoice", 3, new DateTime(2026, 11, 3));
            Device.Document("Letter", 1, new DateTime(2026, 12, 1));
            Phone phone = Device.Start();
            string screen = phone.Screen();
            // Groups are ordered newest first: the December header must come before the November
            // one, even though Invoice was added first.
            Assert.True(screen.IndexOf("[12   Dec 2026]") < screen.IndexOf("[11   Nov 2026]"));
            // Items follow the same newest-first order, so Letter is item 0 and Invoice item 1.
            // One page uses the onepage text; more pages use numpages formatted with the count.
            Assert.Contains("0: picture 160x105 | Letter | " + AppResources.onepage, screen);
            Assert.Contains("1: picture 160x105 | Invoice | " + string.Format(AppResources.numpages, 3), screen);
            // When documents exist, startScan is collapsed, the counterpart of
            // EmptyListInvitesTheFirstScan.
            Assert.Equal(Visibility.Collapsed, ((FrameworkElement)phone.Find("startScan")).Visibility);
        }

        [Fact]
        public void EmptyListInvitesTheFirstScan()
        {
            Device.Empty();
            Phone phone = Device.Start();
            Assert.Contains("startScan: Button", phone.Screen());
            // Item lines start with their index, so no "0: " means the list is empty.
            Assert.DoesNotContain("0: ", phone.Screen());
        }

        [Fact]
        public void SearchFiltersByNameAndLeavingItRestoresTheList()
        {
            Device.Empty();
            Device.Document("Invoice", 1, new DateTime(2026, 11, 3));
            Device.Document("Letter", 1, new DateTime(2026, 12, 1));
            Phone phone = Device.Start();
            phone.Run("bar 1");
            // Lowercase inv finds Invoice, so the filter ignores case.
            phone.Run("type searchTbox inv");
            Assert.Contains("Invoice", phone.Screen());
            Assert.DoesNotContain("Letter", phone.Screen());
            // Tapping the list leaves the search, and the full list comes back.
            phone.Run("tap listScanned");
            Assert.Contains("Letter", phone.Screen());
        }

        [Fact]
        public void DeleteAfterConfirmationRemovesTheFolder()
        {
            Device.Empty();
            Device.Document("Invoice", 1, new DateTime(2026, 11, 3));
            Device.Document("Letter", 1, new DateTime(2026, 12, 1));
            Phone phone = Device.Start();
            // The prompt raised by holding is answered with cancel, yet item 1 (Invoice, the older
            // document) still offers its btndel button.
            phone.Run("hold listScanned");
            phone.Run("answer cancel");
            // The first btndel tap does not delete: the folder is still in App.store.
            phone.Run("tap listScanned/1/btndel");
            Assert.True(App.store.DirectoryExists("Invoice"));
            // The second tap removes both the folder and the list entry, and Letter stays.
            phone.Run("tap listScanned/1/btndel");
            Assert.False(App.store.DirectoryExists("Invoice"));
            Assert.DoesNotContain("Invoice", phone.Screen());
            Assert.Contains("Letter", phone.Screen());
        }
    }
}

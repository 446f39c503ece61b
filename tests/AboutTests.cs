/*
 * Opens the about page with menu 2, lets the local server answer, and waits until the app list's
 * progress bar is gone. It then checks the version, trial and get-full texts. Last, it checks that
 * get-full prints a marketplace launch and that share prints a share launch, after which
 * sharedPanel shows.
 */
using handScan.locals;
using PhoneHost;
using Xunit;

namespace handScan.Tests
{
    public class AboutTests
    {
        [Fact]
        public void AboutShowsVersionTrialAndOtherAppsAndGetFullEndsAtTheMarketplace()
        {
            Device.Empty();
            Phone phone = Device.Start();
            phone.Run("menu 2");
            Device.Until(phone, () => !phone.Screen().Contains("appListProgress: ProgressBar"));
            string screen = phone.Screen();
            Assert.IsType<about>(phone.Page);
            Assert.Contains("txtVersion: TextBlock \"v" + lic.getVersion() + "\"", screen);
            // The licence shows as trial because the local server answers each licence call with
            // false.
            Assert.Contains("txtLicence: TextBlock \"" + AppResources.trial + "\"", screen);
            Assert.Contains("txtGetFull: TextBlock \"" + AppResources.getFull + "\"", screen);
            Assert.DoesNotContain("appListProgress: ProgressBar", screen);
            Assert.Contains("[marketplace] details of", Device.Printed(() => phone.Run("tap getFull")));
            Assert.Contains("[share]", Device.Printed(() => phone.Run("tap share")));
            phone.Run("wait 1500");
            Assert.Contains("sharedPanel: Grid", phone.Screen());
        }
    }
}

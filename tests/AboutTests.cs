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
            Device.Until(phone, () => !phone.Screen().Contains("N: ProgressBar"));
            string screen = phone.Screen();
            Assert.IsType<about>(phone.Page);
            Assert.Contains("E: TextBlock \"v" + lic.getVersion() + "\"", screen);
            Assert.Contains("G: TextBlock \"" + AppResources.trial + "\"", screen);
            Assert.Contains("I: TextBlock \"" + AppResources.getFull + "\"", screen);
            Assert.DoesNotContain("N: ProgressBar", screen);
            Assert.Contains("[marketplace] details of", Device.Printed(() => phone.Run("tap H")));
            Assert.Contains("[share]", Device.Printed(() => phone.Run("tap share")));
            phone.Run("wait 1500");
            Assert.Contains("U: Grid", phone.Screen());
        }
    }
}

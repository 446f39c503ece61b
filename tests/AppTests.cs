/*
 * Checks start-up and crash handling against the local server. The launch test waits up to five
 * seconds (100 tries of 50 ms) for the scheduled action 301022, then finds an empty register
 * setting, no bmp resource and no licence. The crash test gives answer cancel and then posts an
 * exception to the dispatcher twice. It expects the support e-mail, with the version, only the
 * second time, and expects the app still open.
 */
using System;
using System.Threading;
using System.Windows;
using Microsoft.Phone.Scheduler;
using PhoneHost;
using Xunit;

namespace handScan.Tests
{
    public class AppTests
    {
        [Fact]
        public void LaunchAsksForTheLicenceWhichIsRefusedAndGetsNoAd()
        {
            Device.Empty();
            Phone phone = Device.Start();
            for (int i = 0; i < 100 && ScheduledActionService.Find("301022") == null; i++) Thread.Sleep(50);
            Assert.Equal("", App.settings.getSetting("register"));
            Assert.NotNull(ScheduledActionService.Find("301022"));
            phone.Pump();
            Assert.Null(Application.Current.Resources["bmp"]);
            Assert.False(lic.hasLicense());
        }

        [Fact]
        public void UnhandledExceptionOffersTheCrashReportByEmail()
        {
            Device.Empty();
            Phone phone = Device.Start();
            Action crash = () => Deployment.Current.Dispatcher.BeginInvoke(() => { throw new InvalidOperationException("boom"); });
            phone.Run("answer cancel");
            Assert.DoesNotContain("[e-mail]", Device.Printed(() => { crash(); phone.Pump(); }));
            string printed = Device.Printed(() => { crash(); phone.Pump(); });
            Assert.Contains("[e-mail] to: support@app-maker.example subject: Exception: boom", printed);
            Assert.Contains("version:" + lic.getVersion(), printed);
            Assert.False(phone.Closed);
        }
    }
}

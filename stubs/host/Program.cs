// The phone host (stand-in): starts the server replacement on this machine, creates handScan.App,
// raises Launching, shows /MainPage.xaml, then plays the phone's part from the commands typed on standard input.
using System;
using PhoneHost;

static class Program
{
    static void Main()
    {
        using var server = handScan.Server.Server.Start("http://127.0.0.1:8731/", "server-data");
        Phone phone = new Phone(new handScan.App());
        Console.WriteLine(Phone.Help);
        Console.Write(phone.Screen());
        string line;
        while (!phone.Closed && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            phone.Run(line);
        }
        // the phone ends the app's process, whatever threads it left running
        phone.Quit();
        Environment.Exit(0);
    }
}

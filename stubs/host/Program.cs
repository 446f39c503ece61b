// The phone host (stand-in): creates handScan.App, raises Launching, shows /MainPage.xaml,
// then plays the phone's part from the commands typed on standard input.
using System;
using PhoneHost;

static class Program
{
    static void Main()
    {
        Phone phone = new Phone(new handScan.App());
        Console.WriteLine(Phone.Help);
        Console.Write(phone.Screen());
        string line;
        while (!phone.Closed && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            phone.Run(line);
        }
    }
}

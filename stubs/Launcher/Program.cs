// The launcher: plays the phone on a console. It starts the app's MainLauncher activity on the
// device stand-in (Phone.Device), then takes one command a line from standard input and prints
// the screen after each. Argument: the app's files folder (created if missing).
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Phone;

var files = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "facts", "files"));
Directory.CreateDirectory(files);
// What Environment.SpecialFolder.Personal gives: the app's files folder on a phone.
Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", files);
Device.Boot(Assembly.Load("Facts"));
Console.WriteLine(Device.Screen());

string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    Console.WriteLine("> " + line.Trim());
    try
    {
        switch (words[0])
        {
            case "show":
                break;
            case "tap":
                Device.Tap(words[1]);
                break;
            case "item":
                Device.Item(words[1], int.Parse(words[2]));
                break;
            case "tab":
                Device.Tab(int.Parse(words[1]));
                break;
            case "page":
                Device.Page(int.Parse(words[1]));
                break;
            case "back":
                Device.Back();
                break;
            case "home":
                Device.Home();
                break;
            case "wait":
                Thread.Sleep(TimeSpan.FromSeconds(double.Parse(words[1])));
                break;
            case "notifications":
                Console.WriteLine(Device.ListNotifications());
                break;
            case "open":
                Device.Open(int.Parse(words[1]));
                break;
            default:
                Console.WriteLine("commands: show, tap ID, item ID N, tab N, page N, back, home, wait SECONDS, notifications, open ID, quit");
                continue;
        }
        Device.Run();
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + (e.InnerException ?? e).Message);
    }
    Console.WriteLine(Device.Screen());
}

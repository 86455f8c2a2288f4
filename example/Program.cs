// The host's part: what Android does for the app on a phone, and no more. It starts the content
// stand-in and points the app's client at it, sets the device's data folder and system locales,
// creates AppDroid and starts MainActivity, then prints the screen as text after each step and takes
// typed taps. What the app writes to the console goes to logcat.txt in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DorlaTor;
using DorlaTor.Droid;
using DorlaTor.Droid.Gcm;
using DorlaTor.Droid.Gcm.FCMClient;
using DorlaTor.Net.Wordpress;
using Firebase.Messaging;
using Stubs;

static class Program
{
    const string Usage = "dotnet run --project example -- [--data FOLDER] [--locales de,en] [--offline]";

    /// <summary>
    /// The terminal writer is captured before the console is redirected, so the host's own output
    /// reaches the terminal while everything the app writes goes to the log.
    /// </summary>
    static readonly TextWriter screen = Console.Out;
    /// <summary>
    /// The buffer only grows; SaveLog keeps a character offset into it and takes only the new tail.
    /// </summary>
    static readonly StringWriter logcat = new StringWriter();
    static TextWriter log;
    /// <summary>
    /// These count how much of each device list has been printed already, so Print shows only the
    /// entries added since the last step.
    /// </summary>
    static int logShown, toastsShown, intentsShown, notificationsShown, analyticsShown, reportsShown;
    /// <summary>
    /// The number shown beside a line is its place here plus one, and the list is rebuilt on every
    /// Print, so a typed number always means the screen printed last.
    /// </summary>
    static List<View> tappable = new List<View>();
    static ContentServer server;

    static int Main(string[] args)
    {
        string data = Path.Combine(AppContext.BaseDirectory, "data");
        string locales = "en";
        bool offline = false;
        for (int i = 0; i < args.Length; i++)
        {
            // A flag that takes a value needs one after it; "--data" as the last argument falls
            // through to the usage line and exit code 2.
            if (args[i] == "--data" && i + 1 < args.Length)
                data = args[++i];
            else if (args[i] == "--locales" && i + 1 < args.Length)
                locales = args[++i];
            else if (args[i] == "--offline")
                offline = true;
            else
            {
                screen.WriteLine(Usage);
                return 2;
            }
        }

        Device.DataFolder = data;
        Device.SystemLocales = locales.Split(',');
        // The site folder sits beside the data folder, for example data "/tmp/d" gives
        // "/tmp/d-site".
        server = new ContentServer(ContentServer.SampleContent, Path.GetFullPath(data) + "-site");
        server.Start();
        // Reports already in the server's log from earlier runs are counted before the app starts,
        // so only reports sent during this run are printed.
        reportsShown = Reports().Length;
        // The server is stopped only after it has started, so its address is still known and the
        // client can be pointed at it.
        if (offline)
            server.Stop();
        WebClientWP.domain = server.Address;
        WebClientWP.domain2 = server.Address;
        WebClientWP.url = server.Address + "wp-json/wp/v2/";
        DorlaTor.Net.Podcasts.WebClient.domain = server.Address;
        screen.WriteLine("Content stand-in: " + server.Address + (offline ? " (stopped: the phone is offline)" : ""));
        screen.WriteLine("Data folder: " + Device.DataFolder + "; system locales: " + locales);
        screen.WriteLine("Type a number to tap, back, rotate, push TEXT, token or quit.");

        log = TextWriter.Synchronized(logcat);
        Console.SetOut(log);
        try
        {
            // The application object is created and its OnCreate runs before the launcher activity
            // starts, in the same order as on a phone.
            new AppDroid(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
            Device.Start<MainActivity>();
            // The first screen is printed after the app's start-up work.
            Step(() => { });
            string line;
            // The loop ends when input runs out or the line "quit" is read.
            while ((line = Console.In.ReadLine()) != null && line.Trim() != "quit")
            {
                line = line.Trim();
                int number;
                screen.WriteLine("> " + line);
                if (line == "back")
                    Step(Device.Back);
                else if (line == "rotate")
                    Step(Device.Recreate);
                else if (line == "token")
                    Step(() => new MyFirebaseIIDService().OnTokenRefresh());
                else if (line.StartsWith("push "))
                    Step(() => new MyFirebaseMessagingService().OnMessageReceived(new RemoteMessage("example", line.Substring(5))));
                else if (int.TryParse(line, out number) && number >= 1 && number <= tappable.Count)
                    Step(() => tappable[number - 1].PerformClick());
                else
                    screen.WriteLine("Type a number from the screen, back, rotate, push TEXT, token or quit.");

                // Back with nothing on the fragment back stack finishes the activity, which ends
                // the session here.
                if (Device.CurrentActivity.IsFinishing)
                {
                    screen.WriteLine("The app has closed.");
                    break;
                }
            }
            return 0;
        }
        catch (Exception e)
        {
            screen.WriteLine("The app has crashed: " + e.GetType().Name + ": " + e.Message);
            screen.WriteLine("Its trace is kept in the data folder; start again with the same folder to send it.");
            return 1;
        }
        finally
        {
            // The finally block runs on a normal end, on quit and after a crash, so the app's last
            // log lines always reach logcat.txt.
            SaveLog();
        }
    }

    /// <summary>
    /// Print runs only after Device.WaitIdle returns, so the screen shows what the action's
    /// background work and posted UI callbacks left behind.
    /// </summary>
    static void Step(Action action)
    {
        action();
        Device.WaitIdle();
        Print();
    }

    static void Print()
    {
        var activity = Device.CurrentActivity;
        var dialog = Device.OpenDialog;
        tappable = new List<View>();
        screen.WriteLine();
        screen.WriteLine("==== " + (activity.ActionBar.HomeAsUp ? "<- " : "") + activity.Title);
        // While a dialog is open, the activity's views are printed but get no numbers, so only the
        // dialog's views can be tapped.
        PrintView(activity.ContentView, dialog == null);
        if (dialog != null)
        {
            screen.WriteLine("---- dialog" + (Device.OpenDialog is Android.App.ProgressDialog ? " (still loading)" : ""));
            PrintView(dialog.Content, true);
        }

        foreach (var toast in Device.Toasts.Skip(toastsShown))
            screen.WriteLine("toast: " + toast);
        // Notifications are kept by id, so posting again with an id already used does not raise
        // the count, and that notification is not printed a second time.
        foreach (var notification in Device.Notifications.Values.Skip(notificationsShown))
            screen.WriteLine("notification: " + notification.Title + ": " + notification.Text);
        foreach (var intent in Device.StartedIntents.Skip(intentsShown))
            screen.WriteLine("opens in the browser or viewer: " + intent.Data);
        foreach (var entry in Device.Analytics.Skip(analyticsShown))
            screen.WriteLine("analytics: " + entry);
        // Only the debug lines of the app's new log output are echoed; everything else goes only
        // to logcat.txt.
        foreach (var entry in SaveLog().Where(l => l.StartsWith("D/")))
            screen.WriteLine("log: " + entry);
        string[] reports = Reports();
        foreach (var report in reports.Skip(reportsShown))
            screen.WriteLine("crash report reached the site: " + (report.Length > 160 ? report.Substring(0, 160) + "..." : report));
        toastsShown = Device.Toasts.Count;
        notificationsShown = Device.Notifications.Count;
        intentsShown = Device.StartedIntents.Count;
        analyticsShown = Device.Analytics.Count;
        reportsShown = reports.Length;
    }

    /// <summary>
    /// A view that takes a tap is one numbered line of all its text; behind a dialog none takes one.
    /// </summary>
    static void PrintView(View view, bool canTap)
    {
        // A clickable view becomes one numbered line made from the text of all its descendants
        // joined with " | ", and the recursion stops there.
        if (view.HasOnClickListeners && canTap)
        {
            tappable.Add(view);
            screen.WriteLine("[" + tappable.Count + "] " + string.Join(" | ", Device.Views(view).Select(Describe).Where(t => !string.IsNullOrEmpty(t))));
        }
        else if (view is ViewGroup)
        {
            var group = (ViewGroup)view;
            for (int i = 0; i < group.ChildCount; i++)
                PrintView(group.GetChildAt(i), canTap);
        }
        else if (!string.IsNullOrEmpty(Describe(view)))
            screen.WriteLine("    " + Describe(view).Replace("\n", "\n    "));
    }

    static string Describe(View view)
    {
        // CheckedTextView is tested before TextView because it is also a TextView and would
        // otherwise lose its check mark.
        if (view is CheckedTextView)
            return (((CheckedTextView)view).Checked ? "(x) " : "( ) ") + ((TextView)view).Text;
        if (view is TextView)
            return ((TextView)view).Text;
        if (view is ImageView && ((ImageView)view).Source != null)
            return "<image " + ((ImageView)view).Source + ">";
        return null;
    }

    static string[] Reports()
    {
        // Until the server has written its log file, there are no reports.
        return File.Exists(server.LogFile) ? File.ReadAllLines(server.LogFile) : new string[0];
    }

    /// <summary>
    /// Appends what the app has logged since the last time to logcat.txt, and returns those lines.
    /// </summary>
    static string[] SaveLog()
    {
        string text;
        lock (log)
        {
            // logShown is a character offset: with 120 characters logged and logShown at 100, the
            // 20 new characters are taken and logShown becomes 120.
            text = logcat.ToString().Substring(logShown);
            logShown += text.Length;
        }
        File.AppendAllText(Path.Combine(Device.DataFolder, "logcat.txt"), text);
        // Text ending in a newline gives an empty last element; Print filters by prefix, so that
        // element is never shown.
        return text.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
    }
}

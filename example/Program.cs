using System;
using System.IO;
using System.Threading;

// The start: does the Unity engine's part for the panel's scripts, and prints the needles after each frame that moved one.
public static class Program
{
    public static void Main()
    {
        // a Unity player reads settings.ini from its own folder
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);

        var quit = new ManualResetEventSlim();
        Console.CancelKeyPress += (sender, e) =>
        {
            // Keeps the process alive, so the loop ends and OnApplicationQuit still runs.
            e.Cancel = true;
            quit.Set();
        };

        var panel = new Panel();
        panel.Call("Awake");
        panel.Call("Start");

        string shown = null;
        // One frame every 20 ms, about 50 a second, until Ctrl+C.
        while (!quit.Wait(20))
        {
            panel.Call("Update");
            var needles = panel.Show();
            if (needles != shown)
            {
                Console.WriteLine(needles);
                shown = needles;
            }
        }
        panel.Call("OnApplicationQuit");
    }
}

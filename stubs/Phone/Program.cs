// The phone: runs the app on the Android stand-in with the text screen on this terminal. It prints
// the screen, then reads one command a line and prints the screen after each, until `quit`, the end
// of the input or the end of the app.
using System;
using Android;

static class Program
{
    static void Main()
    {
        var screen = TextScreen.Start(typeof(AppShared1.Droid.MainActivity).Assembly);
        Console.WriteLine(screen.Screen);
        string line;
        while (!screen.Ended && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine();
            Console.WriteLine(screen.Run(line));
        }
        screen.Stop();
    }
}

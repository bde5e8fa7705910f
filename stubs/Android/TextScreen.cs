// Stand-in for the phone's display and touch screen: the text screen of README.md, for the Phone exe
// and for in-process tests. One app runs at a time; Start again after the last one ended or stopped.
//
//   TextScreen.Start(Assembly app)  starts the app: its activity marked [Activity(MainLauncher = true)]
//                                   on a new main thread. Returns once the app has loaded its Forms
//                                   pages (or ended) and the main thread is idle.
//   string Run(string command)      runs one command (type, tap, pick, date, back, menu, scan,
//                                   offline, online, wait, quit), waits until the main thread is idle
//                                   and returns the screen, after a first line "not found: <command>"
//                                   or "timeout: <text>" when the command could not be done.
//   string Screen                   the screen as last drawn; "(ended)", or the crash, once the app ended.
//   bool Ended                      the app has ended (back at the root, KillProcess, quit, a crash).
//   void Stop()                     ends the app.
//
// Idle: nothing queued on the main thread, nothing run for 100 ms and no async void method of the app
// still at work, unless a dialog or the camera waits for the person. Nothing waits longer than 30 s.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Android
{
    public sealed class TextScreen
    {
        static readonly TimeSpan Patience = TimeSpan.FromSeconds(30);
        readonly Launcher launcher;
        string screen = "";

        TextScreen(Launcher launcher)
        {
            this.launcher = launcher;
        }

        public string Screen => launcher.Ended ? launcher.Crash ?? "(ended)" : screen;

        public bool Ended => launcher.Ended;

        public static TextScreen Start(Assembly app)
        {
            Launcher.Current?.End();
            Xamarin.Forms.Application.Current = null;
            Dialogs.Clear();
            var text = new TextScreen(Launcher.Launch(app));
            var deadline = DateTime.UtcNow + Patience;
            while (!text.Ended && !(text.launcher.Top is FormsAppCompatActivity { Pages: not null }) && DateTime.UtcNow < deadline)
                Thread.Sleep(10);
            text.Settle(deadline);
            return text;
        }

        public void Stop() => launcher.End();

        public string Run(string command)
        {
            command = command.Trim();
            string note = null;
            if (command == "quit")
                Stop();
            else if (command.StartsWith("wait "))
                note = Wait(command.Substring(5).Trim());
            else if (command.Length > 0 && !Ended)
            {
                var action = launcher.Main.Invoke(() => Find(command));
                if (action == null) note = "not found: " + command;
                else launcher.Main.Post(action);
            }
            Settle(DateTime.UtcNow + Patience);
            return note == null ? Screen : note + "\n" + Screen;
        }

        string Wait(string text)
        {
            var deadline = DateTime.UtcNow + Patience;
            while (true)
            {
                Settle(deadline);
                if (Ended || Screen.Contains(text, StringComparison.OrdinalIgnoreCase)) return null;
                if (DateTime.UtcNow >= deadline) return "timeout: " + text;
                Thread.Sleep(100);
            }
        }

        // Waits until the main thread is idle (or the deadline), then draws the screen.
        void Settle(DateTime deadline)
        {
            while (!Ended && DateTime.UtcNow < deadline && !launcher.Main.IsIdle(Dialogs.Open.Length > 0 || Phone.CameraWaiting))
                Thread.Sleep(10);
            var drawn = launcher.Main.Invoke(() => Draw().ToString());
            if (drawn != null) screen = drawn;
        }

        /// <summary>The command's action, to run on the main thread; null when it finds nothing to act on.</summary>
        Action Find(string command)
        {
            var space = command.IndexOf(' ');
            var verb = space < 0 ? command : command.Substring(0, space);
            var rest = space < 0 ? "" : command.Substring(space + 1).Trim();
            var drawing = Draw();
            switch (verb)
            {
                case "tap":
                    return Match(drawing.Spots.Where(s => s.Tap != null), rest)?.Tap;
                case "type":
                    return Set<InputView>(drawing, rest, (input, text) => () => input.Text = text.Length > input.MaxLength ? text.Substring(0, input.MaxLength) : text);
                case "pick":
                    return Set<Picker>(drawing, rest, (picker, item) =>
                    {
                        var found = Match(picker.Items.Select((name, index) => new Spot(index, null, name)), item);
                        return found == null ? null : () => picker.SelectedIndex = (int)found.Thing;
                    });
                case "date":
                    return Set<DatePicker>(drawing, rest, (picker, text) =>
                        DateTime.TryParseExact(text, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                            ? () => picker.Date = date : (Action)null);
                case "back":
                    return Back();
                case "menu":
                    var drawer = launcher.Top is FormsAppCompatActivity { Pages: { } pages }
                        ? PageHost.Path(pages.Top).OfType<FlyoutPage>().FirstOrDefault() : null;
                    return drawer == null ? null : () => drawer.IsPresented = true;
                case "scan":
                    return rest.Length == 0 ? null : () => Phone.NextPicture = Path.GetFullPath(rest);
                case "offline":
                    return () => Phone.NetworkOn = false;
                case "online":
                    return () => Phone.NetworkOn = true;
                default:
                    return null;
            }
        }

        // `<verb> <name> = <value>`: the action that make gives for the T on the screen named name; an
        // empty name is the first T without a name (an editor without a placeholder: `type  = <text>`).
        static Action Set<T>(Drawing drawing, string rest, Func<T, string, Action> make) where T : class
        {
            var equals = rest.IndexOf('=');
            if (equals < 0) return null;
            var name = rest.Substring(0, equals).Trim();
            var spots = drawing.Spots.Where(s => s.Thing is T);
            var thing = (name.Length == 0 ? spots.FirstOrDefault(s => string.IsNullOrEmpty(s.Names[0])) : Match(spots, name))?.Thing as T;
            return thing == null ? null : make(thing, rest.Substring(equals + 1).Trim());
        }

        // The phone's back button: closes a dialog (cancel), else the dialer, else goes to the activity.
        Action Back()
        {
            var dialog = Dialogs.Open.LastOrDefault();
            if (dialog != null) return () => Dialogs.Answer(dialog, dialog.Cancel);
            if (launcher.Dialed != null) return () => launcher.Dialed = null;
            return launcher.Top == null ? null : (Action)launcher.Top.OnBackPressed;
        }

        // What matches text: a spot with a name equal to it (case aside), else one whose name contains it.
        static Spot Match(IEnumerable<Spot> spots, string text)
        {
            if (text.Length == 0) return null;
            var list = spots.ToList();
            return list.FirstOrDefault(s => s.Names.Any(n => string.Equals(n, text, StringComparison.OrdinalIgnoreCase)))
                ?? list.FirstOrDefault(s => s.Names.Any(n => n != null && n.Contains(text, StringComparison.OrdinalIgnoreCase)));
        }

        Drawing Draw()
        {
            var drawing = new Drawing();
            var activity = launcher.Top;
            if (launcher.Dialed != null)
            {
                drawing.Add("== Dialer ==");
                drawing.Add(launcher.Dialed);
            }
            else if (activity is FormsAppCompatActivity { Pages: { } pages })
                DrawPages(drawing, pages.Top);
            else
                drawing.Add("== " + (activity?.Label ?? launcher.Label) + " ==");
            if (Dialogs.Loading) drawing.Add("(loading)");
            var dialogs = Dialogs.Open;
            if (dialogs.Length == 0) return drawing;
            foreach (var dialog in dialogs)
            {
                var head = string.IsNullOrEmpty(dialog.Title) ? "" : dialog.Title + ": ";
                var buttons = string.Join("/", dialog.Buttons);
                drawing.Add(dialog.Sheet ? "?? " + head + buttons : "!! " + head + dialog.Message + " [" + buttons + "]");
            }
            // The dialog on top takes every touch.
            var top = dialogs[dialogs.Length - 1];
            drawing.Spots.Clear();
            foreach (var button in top.Buttons)
                drawing.Spots.Add(new Spot(top, () => Dialogs.Answer(top, button), button));
            return drawing;
        }

        static void DrawPages(Drawing drawing, Page top)
        {
            var path = PageHost.Path(top).ToList();
            var page = path[path.Count - 1];
            drawing.Add("== " + page.Title + " ==");
            foreach (var item in path.SelectMany(p => p.ToolbarItems))
                drawing.Add("{" + item.Text + "}", new Spot(item, ((IMenuItemController)item).Activate, item.Text));
            Walk(drawing, page);
        }

        static void Walk(Drawing drawing, Element element)
        {
            if (element is VisualElement { IsVisible: false }) return;
            var tap = Tapper(element);
            switch (element)
            {
                case Label label:
                    var text = Text(label);
                    if (text != "") drawing.Add(text, new Spot(label, tap, text));
                    break;
                case InputView input:
                    var typed = input is Entry { IsPassword: true } ? new string('*', input.Text?.Length ?? 0) : input.Text;
                    drawing.Add("[" + input.Placeholder + "] " + typed, new Spot(input, tap, input.Placeholder));
                    break;
                case Button button:
                    drawing.Add("(" + button.Text + ")", new Spot(button, () => { if (button.IsEnabled) button.SendClicked(); }, button.Text));
                    break;
                case Picker picker:
                    var index = picker.SelectedIndex;
                    var selected = index >= 0 && index < picker.Items.Count ? picker.Items[index] : "";
                    drawing.Add("<" + picker.Title + "> " + selected, new Spot(picker, tap, picker.Title));
                    break;
                case DatePicker date:
                    var n = (++drawing.Dates).ToString(CultureInfo.InvariantCulture);
                    drawing.Add("date " + n + ": " + date.Date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), new Spot(date, tap, n));
                    break;
                case Image image when tap != null:
                    var file = (image.Source as FileImageSource)?.File;
                    drawing.Add("<img " + file + ">", new Spot(image, tap, file));
                    break;
                case ListView list:
                    DrawRows(drawing, list);
                    return;
            }
            foreach (var child in element.LogicalChildren)
                Walk(drawing, child);
        }

        // Each row: the cell that the list makes for the item, shown as its labels.
        static void DrawRows(Drawing drawing, ListView list)
        {
            var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            for (var i = 0; i < cells.Count; i++)
            {
                var index = i;
                var cell = cells[i];
                var labels = new List<string>();
                if (cell is TextCell textCell)
                    labels.AddRange(new[] { textCell.Text, textCell.Detail }.Where(t => !string.IsNullOrEmpty(t)));
                else if (cell is ViewCell viewCell)
                    Labels(viewCell.View, labels);
                var row = string.Join(" | ", labels);
                drawing.Add("- " + row, new Spot(cell, () => list.NotifyRowTapped(index, cell), labels.Prepend(row).ToArray()));
            }
        }

        static void Labels(Element element, List<string> labels)
        {
            if (element == null || element is VisualElement { IsVisible: false }) return;
            if (element is Label label && Text(label) != "") labels.Add(Text(label));
            foreach (var child in element.LogicalChildren)
                Labels(child, labels);
        }

        static string Text(Label label) => label.Text ?? label.FormattedText?.ToString() ?? "";

        // The nearest tap handler up the tree, as a touch on the element would run it.
        static Action Tapper(Element element)
        {
            for (var e = element; e is View; e = e.Parent)
            {
                var view = (View)e;
                var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (tap != null) return () => tap.SendTapped(view);
            }
            return null;
        }

        sealed class Drawing
        {
            public readonly List<string> Lines = new List<string>();
            public readonly List<Spot> Spots = new List<Spot>();
            public int Dates;

            public void Add(string line, Spot spot = null)
            {
                Lines.Add(line.TrimEnd());
                if (spot != null) Spots.Add(spot);
            }

            public override string ToString() => string.Join("\n", Lines);
        }

        // Something on the screen that a command can reach by one of its names.
        sealed class Spot
        {
            public Spot(object thing, Action tap, params string[] names)
            {
                Thing = thing;
                Tap = tap;
                Names = names;
            }

            public object Thing { get; }

            public Action Tap { get; }

            public string[] Names { get; }
        }
    }
}

// Stand-in for the MAUI platform host (Android, iOS, Mac Catalyst, Windows), which can't be had here.
// It starts the app as a host does, shows its page as text, and passes the lines it reads on to the
// page as a user's typing (type NAME TEXT) and taps (click NAME).
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Nafnord;

var app = (IApplication)MauiProgram.CreateMauiApp().Services.GetService(typeof(IApplication))!;
var window = (Window)app.CreateWindow(null);
var page = (ContentPage)((NavigationPage)window.Page!).CurrentPage;
var grid = (Grid)((Layout)page.Content).Children[0];

void Show()
{
    Console.WriteLine($"== {page.Title} ==");
    foreach (var row in grid.Children.Cast<View>().GroupBy(grid.GetRow).OrderBy(r => r.Key))
        Console.WriteLine(string.Join("  ", row.OrderBy(grid.GetColumn).Select(Describe)));
}

string Describe(View view)
{
    var text = view switch { Label l => l.Text, Entry e => $"[{e.Text}]", Button b => $"<{b.Text}>", _ => "" };
    return (view.StyleId is null ? "" : view.StyleId + " ") + text + (view.IsEnabled ? "" : " (disabled)");
}

Show();
while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', 3);
    var target = words.Length > 1 ? page.FindByName(words[1]) : null;
    if (words[0] == "type" && target is Entry entry)
    {
        // Like a real platform, a disabled entry takes no typing, as a disabled button takes no tap.
        if (entry.IsEnabled)
            entry.Text = words.Length > 2 ? words[2] : "";
    }
    else if (words[0] == "click" && target is Button button)
        button.SendClicked();
    else
        Console.WriteLine($"No such control: {line}");
    Show();
}

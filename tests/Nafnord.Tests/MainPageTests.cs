/*
 * Drives MainPage through its named controls as a user would, after reaching it by the same app,
 * window and page path a platform host takes. The private currentNoun tuple is read by reflection
 * to serve as the answer key, and Shown finds the one case that a pick fills in. Tests follow the
 * page's order of steps: set the round count, pick, answer, check, then go on to the next round or
 * reset.
 */
using System.Reflection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Nafnord.Tests;

public class MainPageTests
{
    /// <summary>
    /// The order must match the items of the currentNoun tuple, since Key()[i] is the answer for
    /// the controls named Cases[i] plus Entry or Feedback.
    /// </summary>
    static readonly string[] Cases = ["Base", "Past", "Part", "Atomm"];

    readonly MainPage page;

    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts on a fresh app and page.
    /// </summary>
    public MainPageTests()
    {
        // Reached as a platform host reaches it: the app from the built MauiApp, its window, the page.
        var app = (IApplication)MauiProgram.CreateMauiApp().Services.GetService(typeof(IApplication))!;
        var window = (Window)app.CreateWindow(null);
        page = (MainPage)((NavigationPage)window.Page!).CurrentPage;
    }

    T Get<T>(string name) where T : Element => page.FindByName<T>(name);

    void Click(string name) => Get<Button>(name).SendClicked();

    Entry Answer(int index) => Get<Entry>(Cases[index] + "Entry");

    string Feedback(int index) => Get<Label>(Cases[index] + "Feedback").Text;

    string[] Key()
    {
        // The cast throws unless the private field holds exactly four strings.
        var verb = ((string, string, string, string))typeof(MainPage)
            .GetField("currentNoun", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(page)!;
        return [verb.Item1, verb.Item2, verb.Item3, verb.Item4];
    }

    /// <summary>
    /// Single throws unless exactly one entry has text, so this holds only after a pick and before
    /// any hidden entry is filled.
    /// </summary>
    int Shown() => Enumerable.Range(0, 4).Single(i => Answer(i).Text != "");

    int[] Hidden()
    {
        var shown = Shown();
        return Enumerable.Range(0, 4).Where(i => i != shown).ToArray();
    }

    void AnswerAllRight()
    {
        var key = Key();
        foreach (var i in Hidden())
            Answer(i).Text = key[i];
    }

    [Fact]
    public void StartShowsThePageReadyForAFirstRound()
    {
        Assert.Equal("Fallbeyging nafnorða", page.Title);
        Assert.Equal("1", Get<Entry>("Fjd").Text);
        Assert.False(Get<Button>("OnCheck").IsEnabled);
        Assert.False(Get<Button>("Hreinn").IsEnabled);
        Assert.True(Get<Button>("OnPickVerb").IsEnabled);
    }

    [Fact]
    public void PickShowsOneCaseOfTheNounAndLocksTheRoundCount()
    {
        Click("OnPickVerb");

        var shown = Shown();
        Assert.Equal(Key()[shown], Answer(shown).Text);
        Assert.False(Get<Entry>("Fjd").IsEnabled);
        Assert.False(Get<Button>("OnPickVerb").IsEnabled);
        Assert.True(Get<Button>("OnCheck").IsEnabled);
    }

    [Fact]
    public void CheckMarksEachCaseAndGradesOverThePlannedRounds()
    {
        Get<Entry>("Fjd").Text = "2";
        Click("OnPickVerb");
        var key = Key();
        var shown = Shown();
        var hidden = Hidden();
        // The padding and upper case check that grading ignores surrounding spaces and letter
        // case.
        Answer(hidden[0]).Text = $"  {key[hidden[0]].ToUpperInvariant()} ";
        Answer(hidden[1]).Text = "x";
        Click("OnCheck");

        Assert.Equal("Gefin", Feedback(shown));
        Assert.Equal("✔️ Rétt", Feedback(hidden[0]));
        Assert.Equal($"❌ Rangt (Rétt er: {key[hidden[1]]})", Feedback(hidden[1]));
        Assert.Equal($"❌ Rangt (Rétt er: {key[hidden[2]]})", Feedback(hidden[2]));
        // The grade is right answers over three hidden cases per planned round, times ten: 1 of 6
        // gives 1.7. ToString uses the current culture's decimal separator.
        Assert.Equal(1.7.ToString(), Get<Label>("labeink").Text);
        Assert.Equal("Næsta", Get<Button>("OnPickVerb").Text);
        Assert.True(Get<Button>("OnPickVerb").IsEnabled);
        Assert.False(Get<Button>("Hreinn").IsEnabled);

        Click("OnPickVerb");
        AnswerAllRight();
        Click("OnCheck");

        // After round two, 4 of 6 right gives 6.7, and since this was the last planned round the
        // pick button locks and reset unlocks.
        Assert.Equal(6.7.ToString(), Get<Label>("labeink").Text);
        Assert.False(Get<Button>("OnPickVerb").IsEnabled);
        Assert.True(Get<Button>("Hreinn").IsEnabled);
    }

    [Fact]
    public void ResetAfterTheLastRoundStartsANewSetFromNothing()
    {
        Click("OnPickVerb");
        AnswerAllRight();
        Click("OnCheck");
        Click("Hreinn");

        Assert.All(Enumerable.Range(0, 4), i => Assert.Equal("", Answer(i).Text));
        Assert.All(Enumerable.Range(0, 4), i => Assert.Equal("", Feedback(i)));
        Assert.Equal("", Get<Label>("labeink").Text);
        Assert.Equal("1", Get<Entry>("Fjd").Text);
        Assert.True(Get<Entry>("Fjd").IsEnabled);
        Assert.Equal("Byrja", Get<Button>("OnPickVerb").Text);
        Assert.True(Get<Button>("OnPickVerb").IsEnabled);
        Assert.False(Get<Button>("Hreinn").IsEnabled);
        Assert.Equal("Nafn/nöfn:", Get<Entry>("nafn").Text);

        // The score and round counter start again: an unanswered single round grades 0 and ends the set.
        Click("OnPickVerb");
        Click("OnCheck");
        Assert.Equal(0.0.ToString(), Get<Label>("labeink").Text);
        Assert.True(Get<Button>("Hreinn").IsEnabled);
    }

    [Fact]
    public void ARoundCountThatIsNoNumberBecomesOneRound()
    {
        // An empty count is no number: the pick writes 1 back, and three of three right then
        // grades 10.0.
        Get<Entry>("Fjd").Text = "";
        Click("OnPickVerb");
        Assert.Equal("1", Get<Entry>("Fjd").Text);

        AnswerAllRight();
        Click("OnCheck");
        Assert.Equal(10.0.ToString(), Get<Label>("labeink").Text);
        Assert.True(Get<Button>("Hreinn").IsEnabled);
    }
}

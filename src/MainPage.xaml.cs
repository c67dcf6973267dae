/*
 * Runs a quiz page for the four cases of Icelandic nouns. Each round the pick handler draws a
 * random noun from the nouns table, fills in one of its four forms and clears the other three
 * boxes. The check handler then grades the three hidden boxes through CheckField and updates a
 * running score out of 10. The rounds started (hitt) and the round count read from Fjd (fjdm)
 * decide when play ends. At that point the reset button clears the state for a new game.
 */
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;


namespace Nafnord;

public partial class MainPage : ContentPage
{
/// <summary>
/// Grade out of 10 shown in labeink, recomputed after every check from rettsv and fjdm.
/// </summary>
public double eink;
/// <summary>
/// Running score: each correct hidden field adds a third, so a fully correct round adds 1 and the
/// total is at most fjdm.
/// </summary>
public double rettsv;
public int rangtsv;
/// <summary>
/// Round count parsed from Fjd, set during each check before the grade divides by it.
/// </summary>
public int fjdm;
/// <summary>
/// Rounds started, incremented on each pick and zeroed by the constructor and the reset.
/// </summary>
public int hitt;
public int pitt;
    /// <summary>
    /// The four names here follow the same case order as the tuples in nouns.
    /// </summary>
    private (string Nominative, string Accusative, string Dative, string Genitive) currentNoun;
    /// <summary>
    /// Which case (0 to 3) was filled in for the player, in the same order as the tuple fields and
    /// the entry boxes.
    /// </summary>
    private int revealedIndex;

  /// <summary>
  /// Entries are drawn by uniform random index, so a noun listed twice, such as Gunnar or Hrefna,
  /// comes up twice as often.
  /// </summary>
  private readonly (string Nominative, string Accusative, string Dative, string Genitive)[] nouns = new[]
    {
("dalur", "dal", "dal", "dals"),
("strákur", "strák", "strák", "stráks"),
("þröstur", "þröst", "þresti", "þrastar"),
("heilsa", "heilsu", "heilsu", "heilsu"),
("lækur", "læk", "læk", "lækjar"),
("biskup", "biskup", "biskupi", "biskups"),
("Hrefna", "Hrefnu", "Hrefnu", "Hrefnu"),
("Guðrún", "Guðrúnu", "Guðrúnu", "Guðrúnar"),
("Ásta", "Ástu", "Ástu", "Ástu"),
("Auður", "Auði", "Auði", "Auðar"),
("Helga", "Helgu", "Helgu", "Helgu"),
("Bryndís", "Bryndísi", "Bryndísi", "Bryndísar"),
("Ingibjörg", "Ingibjörgu", "Ingibjörgu", "Ingibjargar"),
("Björk", "Björk", "Björk", "Bjarkar"),
("Steinunn", "Steinunni", "Steinunni", "Steinunnar"),
("Halla", "Höllu", "Höllu", "Höllu"),
("Lilja", "Lilju", "Lilju", "Lilju"),
("Ragnheiður", "Ragnheiði", "Ragnheiði", "Ragnheiðar"),
("Tinna", "Tinnu", "Tinnu", "Tinnu"),
("Sigríður", "Sigríði", "Sigríði", "Sigríðar"),
("Elín", "Elínu", "Elínu", "Elínar"),
("Margrét", "Margréti", "Margréti", "Margrétar"),
("Jóna", "Jónu", "Jónu", "Jónu"),
("Svala", "Svölu", "Svölu", "Svölu"),
("Ólöf", "Ólöfu", "Ólöfu", "Ólafar"),
("Embla", "Emblu", "Emblu", "Emblu"),
("Rakel", "Rakel", "Rakel", "Rakelar"),
("Þórhildur", "Þórhildi", "Þórhildi", "Þórhildar"),
("Sara", "Söru", "Söru", "Söru"),
("Anna", "Önnu", "Önnu", "Önnu"),
("Eva", "Evu", "Evu", "Evu"),
("Dísa", "Dísu", "Dísu", "Dísu"),
("Kristín", "Kristínu", "Kristínu", "Kristínar"),
("Elísabet", "Elísabetu", "Elísabetu", "Elísabetar"),
("Herdís", "Herdísi", "Herdísi", "Herdísar"),
("Rósa", "Rósu", "Rósu", "Rósu"),
("Álfrún", "Álfrúnu", "Álfrúnu", "Álfrúnar"),
("Þóra", "Þóru", "Þóru", "Þóru"),
("Salvör", "Salvöru", "Salvöru", "Salvarar"),
("Íris", "Írisi", "Írisi", "Írisar"),
("Magnea", "Magneu", "Magneu", "Magneu"),
("Henný", "Henný", "Hennýju", "Hennýar"),
("Kolbrún", "Kolbrúnu", "Kolbrúnu", "Kolbrúnar"),
("Svanhildur", "Svanhildi", "Svanhildi", "Svanhildar"),
("Berglind", "Berglindi", "Berglindi", "Berglindar"),
("Álfheiður", "Álfheiði", "Álfheiði", "Álfheiðar"),
("Vigdís", "Vigdísi", "Vigdísi", "Vigdísar"),
("Una", "Unu", "Unu", "Unu"),
("Katla", "Kötlu", "Kötlu", "Kötlu"),
("Nína", "Nínu", "Nínu", "Nínu"),
("Katrín", "Katrínu", "Katrínu", "Katrínar"),
("Brynja", "Brynju", "Brynju", "Brynju"),
("Hekla", "Heklu", "Heklu", "Heklu"),
("Egill", "Egil", "Agli", "Egils"),
("Snorri", "Snorra", "Snorra", "Snorra"),
("Þórður", "Þórð", "Þórði", "Þórðar"),
("Gunnar", "Gunnar", "Gunnari", "Gunnars"),
("Björn", "Björn", "Birni", "Björns"),
("Ólafur", "Ólaf", "Ólafi", "Ólafs"),
("Árni", "Árna", "Árna", "Árna"),
("Eiríkur", "Eirík", "Eiríki", "Eiríks"),
("Sigurður", "Sigurð", "Sigurði", "Sigurðar"),
("Haraldur", "Harald", "Haraldi", "Haralds"),
("Geir", "Geir", "Geir", "Geirs"),
("Finnur", "Finn", "Finni", "Finns"),
("Ingólfur", "Ingólf", "Ingólfi", "Ingólfs"),
("Jónas", "Jónas", "Jónasi", "Jónasar"),
("Þorgeir", "Þorgeir", "Þorgeiri", "Þorgeirs"),
("Hrólfur", "Hrólf", "Hrólfi", "Hrólfs"),
("Skúli", "Skúla", "Skúla", "Skúla"),
("Benedikt", "Benedikt", "Benedikt", "Benedikts"),
("Andrés", "Andrés", "Andrési", "Andrésar"),
("Hallgrímur", "Hallgrím", "Hallgrími", "Hallgríms"),
("Stefán", "Stefán", "Stefáni", "Stefáns"),
("Gísli", "Gísla", "Gísla", "Gísla"),
("Helgi", "Helga", "Helga", "Helga"),
("Jóhannes", "Jóhannes", "Jóhannesi", "Jóhannesar"),
("Arnar", "Arnar", "Arnari", "Arnars"),
("Friðrik", "Friðrik", "Friðriki", "Friðriks"),
("Guðmundur", "Guðmund", "Guðmundi", "Guðmundar"),
("Ómar", "Ómar", "Ómari", "Ómars"),
("Þráinn", "Þráinn", "Þráni", "Þráins"),
("Kristján", "Kristján", "Kristjáni", "Kristjáns"),
("Hjálmar", "Hjálmar", "Hjálmari", "Hjálmars"),
("Birkir", "Birkir", "Birki", "Birkis"),
("Hlynur", "Hlyn", "Hlyni", "Hlyns"),
("Tómas", "Tómas", "Tómasi", "Tómasar"),
("Kjartan", "Kjartan", "Kjartani", "Kjartans"),
("Elvar", "Elvar", "Elvari", "Elvars"),
("Ragnar", "Ragnar", "Ragnari", "Ragnars"),
("Sigfús", "Sigfús", "Sigfúsi", "Sigfúsar"),
("Gunnar", "Gunnar", "Gunnari", "Gunnars"),
("Steinar", "Steinar", "Steinari", "Steinars"),
("Bogi", "Boga", "Boga", "Boga"),
("Sævar", "Sævar", "Sævari", "Sævars"),
("Þorsteinn", "Þorstein", "Þorsteini", "Þorsteins"),
("Hreinn", "Hreinn", "Hreini", "Hreins"),
("Örn", "Örn", "Erni", "Arnar"),
("Vésteinn", "Véstein", "Vésteini", "Vésteins"),
("Dagur", "Dag", "Degi", "Dags"),
("Magnús", "Magnús", "Magnúsi", "Magnúsar"),
("Ásmundur", "Ásmund", "Ásmundi", "Ásmundar"),

("Hrefna", "Hrefnu", "Hrefnu", "Hrefnu"), 
    };
public MainPage()
    {
        InitializeComponent();
        
        // A starting count of 1 keeps the grade divisor above zero.
        Fjd.Text="1";
        hitt=0;
        // Before the first pick, only the pick button works: check and reset stay off until a
        // round is started or finished.
        OnCheck.IsEnabled = false;
        OnPickVerb.Text = "Byrja";
          Hreinn.IsEnabled = false;
       
    }

    /// <summary>
    /// Starts a round. Every earlier answer and feedback is wiped, so nothing from the last noun
    /// carries over.
    /// </summary>
    private void OnPickVerbClicked(object sender, EventArgs e)
    {
        // The round count is locked once play starts, so fjdm cannot change partway through
        // against hitt. A count that is no whole number above 0 becomes 1 first.
        if (!int.TryParse(Fjd.Text, out var skipti) || skipti < 1)
            Fjd.Text = "1";
        Fjd.IsEnabled=false;
        hitt++;
        var random = new Random();
        currentNoun = nouns[random.Next(nouns.Length)];
        // Random.Next(4) yields 0 to 3, one value per case, matching the switch below and the four
        // CheckField calls.
        revealedIndex = random.Next(4);

        // Clear all entries and feedback
        BaseEntry.Text = "";
         PastEntry.Text = "";
          PartEntry.Text = "";
           AtommEntry.Text = "";
        BaseFeedback.Text = PastFeedback.Text = PartFeedback.Text = AtommFeedback.Text = "";

        // Reveal one input
        switch (revealedIndex)
        {
            case 0: BaseEntry.Text = currentNoun.Nominative; break;
            case 1: PastEntry.Text = currentNoun.Accusative; break;
            case 2: PartEntry.Text = currentNoun.Dative; break;
            case 3: AtommEntry.Text = currentNoun.Genitive; break;
        }

        // Reset UI state
        OnPickVerb.IsEnabled = false;
        OnCheck.IsEnabled = true;
    }

    /// <summary>
    /// Grades all four fields, then either reopens picking or ends the game. The given field is
    /// only labelled and never scored.
    /// </summary>
    private void OnCheckClicked(object sender, EventArgs e)
    {
        pitt++;
        CheckField(BaseEntry, BaseFeedback, currentNoun.Nominative, revealedIndex == 0);
        CheckField(PastEntry, PastFeedback, currentNoun.Accusative, revealedIndex == 1);
        CheckField(PartEntry, PartFeedback, currentNoun.Dative, revealedIndex == 2);
        CheckField(AtommEntry, AtommFeedback, currentNoun.Genitive, revealedIndex == 3);
OnPickVerb.IsEnabled = true;
        // Fjd is locked from the first pick, so the count stays fixed. With Fjd at 3, the third
        // pick makes hitt 3, and its check disables picking and enables reset.
        if(fjdm==hitt)
            {
OnPickVerb.IsEnabled = false;
Hreinn.IsEnabled = true;  


            }
// Worked example: 5 rounds with 11 correct fields gives rettsv 11/3 ≈ 3.667, then 3.667 / 5 × 10 ≈
// 7.33, rounded to 7.3.
eink=Math.Round(rettsv/fjdm*10,1);
labeink.Text=eink.ToString();
OnPickVerb.Text = "Næsta";
        OnCheck.IsEnabled = false;

    }

    

/// <summary>
/// Sets one field's feedback label and adds to rettsv when the typed form matches. isFilled marks
/// the form that was given, which earns nothing.
/// </summary>
private void CheckField(Entry entry, Label label, string correctValue, bool isFilled)
    {
    // The round count is read again on every field check, so it reflects whatever Fjd holds at
    // check time. The pick has already made it a whole number above 0.
    fjdm = int.Parse(Fjd.Text);
        if (isFilled)
        {
            label.Text = "Gefin";
            label.TextColor = Colors.Green;
        }
        else if (entry.Text?.Trim().Equals(correctValue, StringComparison.OrdinalIgnoreCase) == true)
        {
            label.Text = "✔️ Rétt";
            label.TextColor = Colors.Green;
            rettsv+=1.0/3;
        }
        else
        {
            // Shows the right form so the player can learn from the miss.
            label.Text = $"❌ Rangt (Rétt er: {correctValue})";
            label.TextColor = Colors.Red;
        }
    }
   


    /// <summary>
    /// Ends a game and returns the page to its starting state: count 1, score and grade zero, boxes
    /// and labels empty, Fjd editable again. Picking is enabled and reset disabled until the next
    /// game ends.
    /// </summary>
    private void OnHreinnClicked(object sender, EventArgs e)
    {
        Fjd.Text="1";
        hitt=0;
         eink=0;
        rettsv=0;
        OnCheck.IsEnabled = false;
    BaseEntry.Text = "";
         PastEntry.Text = "";
          PartEntry.Text = "";
           AtommEntry.Text = "";
           labeink.Text = "";
        BaseFeedback.Text = PastFeedback.Text = PartFeedback.Text = AtommFeedback.Text = "";
        OnPickVerb.IsEnabled = true;
        OnPickVerb.Text = "Byrja";
          Hreinn.IsEnabled = false;
        Fjd.IsEnabled = true;
        nafn.Text = "Nafn/nöfn:";
    }

}

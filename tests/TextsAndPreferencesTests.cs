using System.IO;
using Xunit;

/// <summary>
/// Shares the game with the other "game" classes.
/// </summary>
[Collection("game")]
public class TextsAndPreferencesTests
{
    readonly Game game;
    public TextsAndPreferencesTests(Game game) { this.game = game; }

    // MSG answers in English for known keys of the three tables, and with the game's own
    // fallback text for a key that none holds.
    [Fact]
    public void TheTextsAreEnglishAndAnUnknownKeySaysNotFound()
    {
        Assert.Equal("en", VarG.langage);
        Assert.Equal("Unknown command", MSG.getWord("commandFalse"));
        Assert.Equal("Superscan", MSG.getWName("superscan"));
        // A sentence's "$" is a line break.
        Assert.StartsWith("Type a command and press Enter.\nExamples:", MSG.getSentence("commandesintro"));

        // getWord and getSentence fall back with " : ", getWName without it.
        Assert.Equal("NOTFOUND : nokey", MSG.getWord("nokey"));
        Assert.Equal("NOTFOUND : nokey", MSG.getSentence("nokey"));
        Assert.Equal("NOTFOUNDnokey", MSG.getWName("nokey"));
    }

    // Preferences saved by XMLHandler are read back: a level and an F-key command changed,
    // saved, changed back, then loaded, come back as saved; the others keep their values.
    [Fact]
    public void SavedPreferencesAreLoadedBack()
    {
        // A fresh folder for each run, so that saving does not write over the game's own
        // preferences; it is deleted in finally.
        string dir = Path.Combine(Path.GetTempPath(), "ifscl-prefs-" + System.Guid.NewGuid());
        VarG.xmlPath = Path.Combine(dir, "XML");
        VarG.screenshotPath = Path.Combine(dir, "SCREENSHOTS");
        LevelPreference blur = SavedPreferences.motionBlur;
        LevelPreference initiative = SavedPreferences.xanaInitiativeLevel;
        int blurBefore = blur.currentValue, initiativeBefore = initiative.currentValue;
        string f3Before = FKeyCommandes.F3command.nom;
        try
        {
            blur.Increase();
            int blurSaved = blur.currentValue;
            FKeyCommandes.F3command.nom = "vmap";
            XMLHandler.sauvegarderPreferences();
            Assert.True(File.Exists(Path.Combine(VarG.xmlPath, "preferences.xml")));

            blur.currentValue = blurBefore;
            // (x + 1) % 4 differs from any level from 0 to 3, e.g. 3 gives 0, so only the load can
            // bring the saved level back.
            initiative.currentValue = (initiativeBefore + 1) % 4;
            FKeyCommandes.F3command.nom = "scanners";
            XMLHandler.chargerPreferences();

            Assert.Equal(blurSaved, blur.currentValue);
            // Increase changed the value, so the load does not just find the value already there.
            Assert.NotEqual(blurBefore, blur.currentValue);
            Assert.Equal(initiativeBefore, initiative.currentValue);
            Assert.Equal("vmap", FKeyCommandes.F3command.nom);
            // F4 was never set and comes back empty.
            Assert.Equal(string.Empty, FKeyCommandes.F4command.nom);
        }
        finally
        {
            blur.currentValue = blurBefore;
            FKeyCommandes.F3command.nom = f3Before;
            Directory.Delete(dir, true);
        }
    }
}

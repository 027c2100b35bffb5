/*
 * Drives the score screen through Host and compares the printed state after each command with the
 * expected text. PlayerPrefs is emptied before every test, and each Host brings a new Asset, so
 * across a reload only what a test stores carries over. Expected strings list the active object
 * names, then the high score text when hsText is shown.
 */
using UnityEngine;
using Xunit;

// PlayerPrefs and the final score are static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScoreControllerTests
{
    const string Menu = "start exit TrophyButton PlayerPref CreditsBtn InstructionBtn GameTitleText";
    /// <summary>
    /// High score text expected when nothing is stored: five entries, best first.
    /// </summary>
    const string Defaults = "1. Jan - 2137\n2. Doge - 997\n3. BONZO - 666\n4. John - 456\n5. Bob - 234\n";

    public ScoreControllerTests()
    {
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void StartShowsTheMenu()
    {
        Assert.Equal(Menu, new Host().Shown());
    }

    [Fact]
    public void CreditsOpenAndCloseAgain()
    {
        var host = new Host();
        Assert.Equal("back credits PlayerPref CreditsBtn InstructionBtn", host.Press("credits"));
        // A second press of credits returns to the menu.
        Assert.Equal(Menu, host.Press("credits"));
    }

    [Fact]
    public void InstructionsOpen()
    {
        Assert.Equal("back Instructions", new Host().Press("instructions"));
    }

    [Fact]
    public void TrophyShowsTheSeededDefaults()
    {
        Assert.Equal("back TrophyButton PlayerPref CreditsBtn InstructionBtn hsText\nHighScore: \n" + Defaults, new Host().Press("trophy"));
    }

    [Fact]
    public void BackReturnsToTheMenu()
    {
        var host = new Host();
        host.Press("trophy");
        Assert.Equal(Menu, host.Press("back"));
        host.Press("instructions");
        Assert.Equal(Menu, host.Press("back"));
    }

    [Fact]
    public void GameOverOpensTheNickPanel()
    {
        Assert.StartsWith("newScore ", new Host().Press("gameover 1500"));
    }

    [Fact]
    public void ConfirmedNickIsCutAndTakesItsPlaceAfterTheReload()
    {
        var host = new Host();
        host.Press("gameover 1500");
        // Confirming a nick reloads to the menu; "Dragonfly" shows cut to "Drago", and 1500 ranks
        // second, pushing the old fifth entry off the list.
        Assert.Equal(Menu, host.Press("nick Dragonfly"));
        Assert.EndsWith("1. Jan - 2137\n2. Drago - 1500\n3. Doge - 997\n4. BONZO - 666\n5. John - 456\n", host.Press("trophy"));
        host.Press("gameover 500");
        // An empty nick is expected to show as "Name", with 500 placed fifth.
        host.Press("nick ");
        Assert.Contains("5. Name - 500\n", host.Press("trophy"));
    }

    [Fact]
    public void StoredScoresLoadAtStartAndALowerScoreIsAppended()
    {
        PlayerPrefs.SetString("Name1", "Ann");
        PlayerPrefs.SetFloat("Score1", 50);
        var host = new Host();
        host.Press("gameover 10");
        host.Press("nick Bo");
        // Only the stored first entry and the new lower score are listed; the other places show
        // blank.
        Assert.EndsWith("1. Ann - 50\n2. Bo - 10\n3.  - \n4.  - \n5.  - \n", host.Press("trophy"));
    }

    [Fact]
    public void AScoreFillsAnEmptyList()
    {
        var host = new Host();
        // Emptied after Start, so the new score becomes the only real entry.
        host.Asset._highScoresList.Clear();
        host.Press("gameover 5");
        host.Press("nick Al");
        Assert.Contains("1. Al - 5\n2.  - \n", host.Press("trophy"));
    }
}

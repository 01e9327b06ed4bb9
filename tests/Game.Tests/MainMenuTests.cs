/*
 * Checks the main menu through Session commands: the first-launch event and the coin label across
 * a restart, Play switching to the mode screen, and the social buttons.
 */
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void ShowsCoinsAndLogsTheFirstLaunchOnlyOnce()
    {
        var game = new Session();
        Assert.Contains("GameLaunch:Splash", game.Output);
        UserPrefs.totalCoins = 750;
        string screen = game.Run("frames 1", "show");
        Assert.Contains("state: MAINMENU", screen);
        Assert.Contains("MainMenu/coinsLabel: 750", screen);

        game.Run("quit");
        // Restart after quit keeps the saved 750 coins but must not log the first launch again.
        game.Restart();
        Assert.DoesNotContain("GameLaunch:Splash", game.Output);
        Assert.Contains("MainMenu/coinsLabel: 750", game.Run("show"));
    }

    [Fact]
    public void PlayHidesTheMainMenuAndShowsTheModes()
    {
        var game = new Session();
        string printed = game.Run("send MainMenu Play", "show");
        Assert.Contains("MainMenu:Play", printed);
        Assert.DoesNotContain("MainMenu/", printed);
        Assert.Contains("ModeSelection/title", printed);
    }

    [Fact]
    public void FacebookOpensItsPageAndTheSharePanelSlidesOutAndBack()
    {
        var game = new Session();
        Assert.Contains("Application.OpenURL: https://www.facebook.com/", game.Run("send MainMenu Fb"));

        Assert.Contains("MainMenu/FbBtn: Facebook  at (0.0, 120.0, 0.0)", game.Run("send MainMenu ShowSharePanel", "show"));
        // A second ShowSharePanel slides the panel back, so the button is still listed but without
        // its moved position.
        string back = game.Run("send MainMenu ShowSharePanel", "show");
        Assert.Contains("MainMenu/FbBtn: Facebook", back);
        Assert.DoesNotContain("FbBtn: Facebook  at", back);
    }
}

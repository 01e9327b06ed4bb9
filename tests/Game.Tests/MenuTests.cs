/*
 * Tests the menus below the main menu through Session commands, checking GameManager's state,
 * UserPrefs values and the widgets shown. It covers locked modes and levels, level pages, the
 * store, settings, free coins, unlock-all and the outside links. Rewarded videos and in-app
 * payment fail unless a test turns them on. Each test that does so turns them off again in a
 * finally block, so later tests still see no video and no payment.
 */
using Tapdaq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    static GameManager.GameState State() { return SingeltonBase<GameManager>.Instance.GetCurrentGameState(); }

    static Session AtLevels()
    {
        var game = new Session();
        game.Run("send MainMenu Play", "send ModeSelection NormalModeClicked", "frames 1");
        return game;
    }

    /// <summary>
    /// GetComponentInChildren also checks the object itself, so this reads the state image of a
    /// switch whose sprite sits on it or below it.
    /// </summary>
    static string Sprite(string path) { return GameObject.Find(path).GetComponentInChildren<UISprite>().spriteName; }

    [Fact]
    public void NormalGoesToTheLevelsAndLockedModesOfferTheirUnlock()
    {
        var game = new Session();
        game.Run("send MainMenu Play");
        // Each locked mode opens the unlock popup and records that mode, upper-cased to match the
        // enum. The popup is not closed between clicks, and every click still records the new
        // mode.
        foreach (var mode in new[] { "Fun", "Kids", "Invincible" })
        {
            string screen = game.Run("send ModeSelection " + mode + "ModeClicked", "frames 1", "show");
            Assert.Equal(GameManager.GameState.UNLOCKMODES, State());
            Assert.Contains("UnlockModes(Clone)", screen);
            Assert.Equal(mode.ToUpper(), UnlockModesEventListner.mode.ToString());
        }
        // Starting from FUN shows that choosing Normal writes the mode rather than leaving an
        // earlier one in place.
        Constants.GameMode = Constants.GAME_MODE.FUN;
        Assert.Contains("LevelSelection/title", game.Run("send ModeSelection NormalModeClicked", "show"));
        Assert.Equal(Constants.GAME_MODE.NORMAL, Constants.GameMode);
    }

    [Fact]
    public void AVideoUnlocksTheOfferedModeAndItsButtonThenGoesOn()
    {
        var game = new Session();
        game.Run("send MainMenu Play", "send ModeSelection KidsModeClicked", "frames 1");
        // Rewarded videos are made available only around WatchVideo. Entry 1 of modesUnlockArray
        // belongs to Kids, as the later click shows by going straight to the levels.
        TapdaqManager.Instance.SetAvailable(AdTypes.Rewarded, true);
        try { game.Run("send UnlockModes(Clone) WatchVideo", "frames 1"); }
        finally { TapdaqManager.Instance.SetAvailable(AdTypes.Rewarded, false); }
        Assert.True(UserPrefs.modesUnlockArray[1]);
        Assert.False(Session.Find<MainMenuEventListner>("ModeSelection").FreelockSprite.activeSelf);
        string screen = game.Run("send ModeSelection KidsModeClicked", "show");
        Assert.Equal(Constants.GAME_MODE.KIDS, Constants.GameMode);
        Assert.DoesNotContain("UnlockModes(Clone)", screen);
        Assert.Contains("LevelSelection/title", screen);
    }

    [Fact]
    public void LevelButtonsShowLocksAndStarsAndPlayOrOfferTheUnlock()
    {
        var game = new Session();
        // The single star for level 1 is saved before Play, so the level buttons show it when they
        // open.
        UserPrefs.starsAgainstLevel[0] = 1;
        game.Run("send MainMenu Play", "send ModeSelection NormalModeClicked", "frames 1");
        var one = Session.Find<LevelSelectionMenuListnerNew>("LevelSelection/LevelPanel1/1");
        var two = Session.Find<LevelSelectionMenuListnerNew>("LevelSelection/LevelPanel1/2");
        Assert.False(one.lockedSprite.activeSelf);
        Assert.All(one.Stars, star => Assert.True(star.activeSelf));
        Assert.True(two.lockedSprite.activeSelf);
        Assert.All(two.Stars, star => Assert.False(star.activeSelf));

        Assert.Contains("UnlockLevelMenuNew(Clone)", game.Run("send LevelSelection/LevelPanel1/2 OnClick", "show"));
        Assert.Equal(GameManager.GameState.LOCKEDLEVELUNLOCK, State());
        // With no rewarded video, the unlock attempt opens the no-video popup and the first unlock
        // count stays at 1.
        Assert.Contains("NoVideoAvailable(Clone)", game.Run("send UnlockLevelMenuNew(Clone) WatchVideo", "frames 1", "show"));
        Assert.Equal(1, UserPrefs.unlockLevelsArrays[0]);
        // Dismissing the no-video popup, then closing a reopened unlock popup, must leave the
        // level selection with no popup clones on screen.
        string closed = game.Run("send NoVideoAvailable(Clone) No", "send LevelSelection/LevelPanel1/2 OnClick", "frames 1",
            "send UnlockLevelMenuNew(Clone) Close", "frames 1", "show");
        Assert.Contains("LevelSelection/title", closed);
        Assert.DoesNotContain("(Clone)", closed);

        // A stale currentLevel of 5 shows that starting level 1 resets it to 1.
        UserPrefs.currentLevel = 5;
        Assert.Contains("Loading/title", game.Run("send LevelSelection/LevelPanel1/1 OnClick", "show"));
        Assert.Equal(1, UserPrefs.currentLevel);
    }

    [Fact]
    public void LevelSelectionPagesGoesBackAndOpensTheStore()
    {
        var game = AtLevels();
        // The second panel starts at level 13, and going back removes it.
        Assert.Contains("LevelPanel2/13: 13", game.Run("send LevelSelection NextPanel", "show"));
        string back = game.Run("send LevelSelection PreviousPanel", "show");
        Assert.Contains("LevelPanel1/1: 1", back);
        Assert.DoesNotContain("LevelPanel2/", back);

        game.Run("send LevelSelection Shop");
        Assert.Equal(GameManager.GameState.STORE, State());
        // Two rounds of Back and Normal check that leaving the level selection and returning works
        // more than once. The first Back is sent while the state is still STORE.
        for (int visit = 2; visit <= 3; visit++)
        {
            string modes = game.Run("send LevelSelection Back", "frames 1", "show");
            Assert.Contains("ModeSelection/title", modes);
            Assert.DoesNotContain("LevelSelection", modes);
            Assert.Contains("LevelSelection/LevelPanel1/1: 1", game.Run("send ModeSelection NormalModeClicked", "frames 1", "show"));
        }
    }

    [Fact]
    public void SettingsChangeSoundControlsAndGraphicsAndKeepThem()
    {
        var game = new Session();
        game.Run("send MainMenu ShowSettings", "frames 1");
        Assert.Equal("switch-on", Sprite("LevelSettings(Clone)/Sound"));
        game.Run("send LevelSettings(Clone) ToggleSound");
        Assert.False(UserPrefs.isSound);
        Assert.Equal("switch-off", Sprite("LevelSettings(Clone)/Sound"));
        // Turning sound off leaves the switch's own click-sound component enabled.
        Assert.True(GameObject.Find("LevelSettings(Clone)/Sound").GetComponent<UIPlaySound>().enabled);

        // The three lists line up by index: the i-th control and the i-th resolution both store i.
        // Steer and High are 0, Tilt and Med are 1, and Touch and Low are 2. The resolution
        // commands say Med while its sprite object is named Medium.
        string[] controls = { "Steer", "Tilt", "Touch" }, res = { "High", "Med", "Low" }, sprites = { "High", "Medium", "Low" };
        for (int i = 0; i < 3; i++)
        {
            game.Run("send LevelSettings(Clone) ChangeControlTo" + controls[i], "send LevelSettings(Clone) ChangeResto" + res[i]);
            Assert.Equal(i, UserPrefs.accelerometerFactor);
            Assert.Equal(i, UserPrefs.resolution);
            // The chosen control's sprite ends in -p, and the chosen resolution's sprite is its
            // lower-cased name plus -on.
            Assert.EndsWith("-p", Sprite("LevelSettings(Clone)/" + controls[i]));
            Assert.Equal(sprites[i].ToLower() + "-on", Sprite("LevelSettings(Clone)/" + sprites[i]));
        }
        game.Run("send LevelSettings(Clone) ChangeControlToTilt", "send LevelSettings(Clone) ChangeRestoMed", "send LevelSettings(Clone) HideMenu", "frames 1");
        Assert.Equal(GameManager.GameState.MAINMENU, State());
        Assert.Null(GameObject.Find("LevelSettings(Clone)"));

        game.Run("quit");
        // After a restart, sound off and the Tilt and Med choices (1 and 1) come back from saved
        // prefs and show on the settings screen.
        game.Restart().Run("send MainMenu ShowSettings", "frames 1");
        Assert.Equal((false, 1, 1), (UserPrefs.isSound, UserPrefs.accelerometerFactor, UserPrefs.resolution));
        Assert.Equal("switch-off", Sprite("LevelSettings(Clone)/Sound"));
        Assert.Equal("tilt-p", Sprite("LevelSettings(Clone)/Tilt"));
    }

    [Fact]
    public void StorePacksAreUnpaidUnlessATestPaysAndBackReturnsToTheOpener()
    {
        var game = new Session();
        UserPrefs.totalCoins = 100;
        string store = game.Run("send MainMenu ShowSettings", "send LevelSettings(Clone) ShowShopMenu", "frames 1", "show");
        Assert.Contains("StoreMenu(Clone)/coinslbl: 100", store);
        Assert.Contains("StoreMenu(Clone)/Pack1/coins: 5,000", store);
        Assert.Contains("StoreMenu(Clone)/Pack5/price: $19.99", store);

        string[] presses = { "coinsPackage1Pressed", "coinsPackage2Pressed", "coinsPackage3Pressed", "bcoinsPackage4Pressed", "coinsPackage5Pressed" };
        string[] coins = { "5000", "20000", "50000", "125000", "300000" };
        for (int i = 0; i < 5; i++)
            Assert.Contains("msg: Unable to buy " + coins[i] + " coins.", game.Run("send StoreMenu(Clone) " + presses[i], "show"));
        Assert.Equal(100, UserPrefs.totalCoins);

        InAppBilling.SetPaid(true);
        // With payment on, pack 2 adds its 20000 coins to the 100 already held, giving 20100.
        try { Assert.Contains("msg: Successfully added 20000 coins.", game.Run("send StoreMenu(Clone) coinsPackage2Pressed", "show")); }
        finally { InAppBilling.SetPaid(false); }
        Assert.Equal(20100, UserPrefs.totalCoins);
        Assert.True(UserPrefs.isCoinsPurchsed);

        string back = game.Run("send StoreMenu(Clone) BackBtn", "frames 1", "show");
        // Back returns to the settings screen the store was opened from, and its label shows the
        // new total.
        Assert.Equal(GameManager.GameState.LEVELSETTINGS, State());
        Assert.Contains("LevelSettings(Clone)/coinsLabel: 20100", back);
        Assert.DoesNotContain("StoreMenu(Clone)", back);
    }

    [Fact]
    public void FreeCoinsHasNoVideoAndUnlockAllOpensOnlyWhileSomethingIsLocked()
    {
        var game = new Session();
        string screen = game.Run("send MainMenu FreeCoins", "show");
        Assert.Contains("RewardedVideos:Failed", screen);
        Assert.Contains("NoVideoAvailable(Clone)", screen);
        // Dismissing the no-video popup returns to the main menu with no coins added.
        Assert.Contains("state: MAINMENU  coins: 0", game.Run("send NoVideoAvailable(Clone) No", "frames 1", "show"));

        UserPrefs.isAllUnlocked = true;
        // Unlock-all opens its popup only while isAllUnlocked is false.
        Assert.DoesNotContain("UnlockAllPopup(Clone)", game.Run("send MainMenu onClickUnlockAll", "frames 1", "show"));
        UserPrefs.isAllUnlocked = false;
        Assert.Contains("UnlockAllPopup(Clone)", game.Run("send MainMenu onClickUnlockAll", "frames 1", "show"));
        Assert.Equal(GameManager.GameState.UNLOCKALL, State());
    }

    [Fact]
    public void AFinishedVideoOnALockedLevelUnlocksIt()
    {
        var game = AtLevels();
        game.Run("send LevelSelection/LevelPanel1/2 OnClick");
        TapdaqManager.Instance.SetAvailable(AdTypes.Rewarded, true);
        try { game.Run("send UnlockLevelMenuNew(Clone) WatchVideo", "frames 1"); }
        finally { TapdaqManager.Instance.SetAvailable(AdTypes.Rewarded, false); }
        // A finished video raises the first unlock count from 1 to 2, which unlocks level 2 only;
        // level 3 stays locked.
        Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
        Assert.False(Session.Find<LevelSelectionMenuListnerNew>("LevelSelection/LevelPanel1/2").lockedSprite.activeSelf);
        Assert.True(Session.Find<LevelSelectionMenuListnerNew>("LevelSelection/LevelPanel1/3").lockedSprite.activeSelf);
    }

    [Fact]
    public void TheLinksOpenTheirAddresses()
    {
        // Each link button writes its OpenURL call to the output, and the asserts match those
        // calls by address prefix.
        string printed = new Session().Run("send MainMenu MoreGames", "send MainMenu Fb", "send MainMenu Tweet");
        Assert.Contains("Application.OpenURL: market://search?q=", printed);
        Assert.Contains("Application.OpenURL: https://www.facebook.com/", printed);
        Assert.Contains("Application.OpenURL: https://twitter.com/", printed);
    }
}

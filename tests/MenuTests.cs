/*
 * Plays the main menu and level selection through Program's commands. It checks the saved prefs,
 * the weather swap, scene changes, opened addresses, level unlocking and when ads appear. Each
 * test starts from Play.Start or Play.Selection with nothing saved and no ad loaded, and later
 * loads within a test keep what was written before.
 */
using AppodealAds.Unity.Api;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuSeedsPrefsOverStartsAndTurnsRainIntoSnow()
    {
        Play.Start("MainMenu");
        Play.Do("wait 0.1");
        // With prefs cleared, the first frames leave LevelsPrefs, SplashAd and AlterAd at 1.
        Assert.Equal(1, PlayerPrefs.GetInt(StaticVariables.LevelsPrefs));
        Assert.Equal(1, PlayerPrefs.GetInt("SplashAd"));
        Assert.Equal(1, PlayerPrefs.GetInt("AlterAd"));
        Assert.True(Play.On("Rain") && Play.On("AnimationNo1") && !Play.On("Snow"));
        Play.Do("wait 12");
        Assert.True(Play.On("Snow") && Play.On("AnimationNo2") && !Play.On("Rain") && !Play.On("AnimationNo1"));

        PlayerPrefs.SetInt(StaticVariables.LevelsPrefs, 4);
        // Two more loads in the same run keep the prefs: AlterAd reads 2 both times, and the
        // stored count of 4 is not reset to 1.
        for (int start = 2; start <= 3; start++)
        {
            Program.Load("MainMenu");
            Play.Do("wait 0.02");
            Assert.Equal(2, PlayerPrefs.GetInt("AlterAd"));
        }
        Assert.Equal(4, PlayerPrefs.GetInt(StaticVariables.LevelsPrefs));
    }

    [Fact]
    public void PlayOpensLevelSelectionAfterOneSecond()
    {
        Play.Start("MainMenu");
        // The click's sound prints as "sound ButtonClick", the AudioSource object Wire made for
        // audioMainmenu.
        Assert.Contains("sound ButtonClick", Play.Do("wait 0.02", "PlayGame"));
        Assert.True(Play.On("loadingIMg"));
        Play.Do("wait 0.9");
        // LoadScene takes effect at the end of a frame, so the swap comes between 0.92 s and 1.12
        // s after the click.
        Assert.Equal("MainMenu", Engine.scene);
        Play.Do("wait 0.2");
        Assert.Equal("LevelSelection", Engine.scene);
    }

    [Fact]
    public void RateUsAndMoreAppsOpenTheirAddresses()
    {
        Play.Start("MainMenu");
        // OpenURL prints "open" and the address, so the test looks for that line in what the click
        // printed.
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.railgame", Play.Do("RateUS"));
        Assert.Contains("open http://www.railstudio.example/privacy-policy/", Play.Do("MoreApps"));
    }

    [Fact]
    public void LevelSelectionOpensOnTheHighestUnlockedLevel()
    {
        // The first visit after install writes 1 as the unlocked count; later visits, in this run
        // or a new one, keep what is stored.
        Play.Selection(4);
        // Still level 1, because the first frame ran before Selection stored 4; the label has two
        // spaces.
        Assert.Equal("Level  1", Play.Text("LevelNo"));
        Program.Load("LevelSelection");
        Play.Do("wait 0.02");
        Assert.Equal("Level  4", Play.Text("LevelNo"));
        Assert.True(Play.On("BackBtn"));
        // Zeroes the int statics but keeps prefs, as a new run would.
        Play.Restart();
        Program.Load("MainMenu");
        Play.Do("PlayGame", "wait 1.1");
        Assert.Equal("Level  4", Play.Text("LevelNo"));
    }

    [Fact]
    public void LevelButtonShowsSelectOnlyForAnUnlockedLevel()
    {
        Play.Selection(3);
        Play.Do("Level3");
        Assert.True(Play.On("SelectBtn"));
        Play.Do("Level4", "wait 0.02");
        // Level 4 is past the 3 unlocked, so SelectBtn goes off while LevelNo still changes to it.
        Assert.False(Play.On("SelectBtn"));
        Assert.Equal("Level  4", Play.Text("LevelNo"));
    }

    [Fact]
    public void WatchvideoUnlocksTheNextLevelOnlyFromAnUnlockedLevelUpToTen()
    {
        Play.Selection(3);
        Play.Do("Level3", "Watchvideo");
        Assert.Equal(4, PlayerPrefs.GetInt(StaticVariables.LevelsPrefs));
        // Level 6 is locked, so its video unlocks nothing; at 10 the count stays at 10.
        Play.Do("Level6", "Watchvideo");
        Assert.Equal(4, PlayerPrefs.GetInt(StaticVariables.LevelsPrefs));
        PlayerPrefs.SetInt(StaticVariables.LevelsPrefs, 10);
        Play.Do("Level10", "Watchvideo", "Level9", "Watchvideo");
        Assert.Equal(10, PlayerPrefs.GetInt(StaticVariables.LevelsPrefs));
    }

    [Fact]
    public void BackReturnsToTheMainMenu()
    {
        Play.Selection(1);
        Play.Do("BackSlect", "wait 0.02");
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void AdsAreShownOnlyWhenLoaded()
    {
        // Start clears loaded ads, so neither scene prints an ad line.
        Assert.DoesNotContain("ad ", Play.Start("MainMenu") + Play.Start("LevelSelection"));
        Appodeal.loaded.UnionWith(new[] { 1, 2 });
        // The ads print during the load itself, so Printed wraps Program.Load and no frame is
        // needed.
        Assert.Contains("ad 2", Play.Printed(() => Program.Load("MainMenu")));
        Assert.Contains("ad 1", Play.Printed(() => Program.Load("LevelSelection")));
    }
}

/*
 * Drives the menu scenes through Play and Host, then checks which level each timer, button or
 * Escape press leaves loaded. It also checks how the saved "ism" pref sets the first hive's lock
 * and button. Each case first opens its scene by build index, which also clears PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SceneObjects;

public class MenuTests
{
    [Fact]
    public void SplashLoadsTheNextSceneAfterEightSeconds()
    {
        Play.Open(1);
        Add<BeeFlying>("bee");
        // At 7.9 seconds the splash is still up; 0.2 more, 8.1 in all, passes the switch to the
        // main menu.
        Host.Run(7.9f);
        Assert.Equal("bee flying", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("main menu", Application.loadedLevelName);
        Play.AssertLoads(1, () => Add<BeeFlying>("bee"), (Play.Escape, "Title screen"));
    }

    static mainMenu MainMenu()
    {
        mainMenu menu = Add<mainMenu>("main menu");
        menu.HiveLock = new[] { new GameObject("hive lock") };
        menu.btnIsm = Add<Button>("ism");
        return menu;
    }

    [Fact]
    public void FirstHiveOpensOnlyOnceActivityOneIsWon()
    {
        // 0 means activity one is not won, so the lock shows and the button is off; 1 reverses
        // both.
        foreach (int ism in new[] { 0, 1 })
        {
            Play.Open(2);
            // Set after Open, since Open clears all prefs.
            PlayerPrefs.SetInt("ism", ism);
            mainMenu menu = MainMenu();
            Host.Frame();
            Assert.Equal(ism == 0, menu.HiveLock[0].activeSelf);
            Assert.Equal(ism == 1, menu.btnIsm.enabled);
        }
    }

    [Fact]
    public void MainMenuButtons()
    {
        Play.AssertLoads(2, MainMenu,
            (m => m.LoadKalmaKiIqsam(), "kalmakiiqsam"),
            (m => m.Home(), "Title screen"),
            (m => m.Ism(), "Ism main"),
            (Play.Escape, "Title screen"));
    }

    [Fact]
    public void NounMenuRemembersEachLessonItOpens()
    {
        Play.AssertLoads(7, () => Add<IsmMain>("menu"),
            (m => { m.Nakra(); Assert.Equal(1, PlayerPrefs.GetInt("nakra")); }, "nakra"),
            (m => { m.Marfa(); Assert.Equal(1, PlayerPrefs.GetInt("marfa")); }, "marfa"),
            (m => m.repeat(), "Ism main"),
            (m => m.btnhome(), "main menu"),
            (Play.Escape, "main menu"));
    }
}

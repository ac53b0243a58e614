/*
 * Checks scene buttons, panel swaps, the menu button, exit and Escape. Return targets are kept in
 * PlayerPrefs keys such as NumberGame and NumberSettings. Because of this, the order of clicks
 * within a test decides where each button leads.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class NavigationTests : EngineTest
{
    static int Scene => SceneManager.GetActiveScene().buildIndex;

    /// <summary>
    /// Opens a scene, presses one button on its Buttons, lets a frame pass so that the load takes
    /// effect, and returns the scene now active.
    /// </summary>
    static int Click(int scene, Action<Buttons> click)
    {
        click(Open<Buttons>(scene));
        Host.Frame();
        return Scene;
    }

    /// <summary>
    /// The open action must show the panel and hide the one it came from, and the close action must
    /// reverse both.
    /// </summary>
    static void Swaps(Action open, Action close, GameObject panel, GameObject from)
    {
        open();
        Assert.Equal((true, false), (panel.activeSelf, from.activeSelf));
        close();
        Assert.Equal((false, true), (panel.activeSelf, from.activeSelf));
    }

    [Fact]
    public void SceneButtonsGoWhereTheyAreKeptToReturn()
    {
        // From settings (3), Game returns to whichever scene last opened settings, which is stored
        // under NumberGame. It returns 2 first, then 1 after settings was entered from 1, then 2
        // again.
        Assert.Equal(2, Click(3, b => b.ButtonGame()));
        Assert.Equal(3, Click(1, b => b.ButtonSettings()));
        Assert.Equal(1, Click(3, b => b.ButtonGame()));
        Assert.Equal(3, Click(2, b => b.ButtonSettings()));
        Assert.Equal(2, PlayerPrefs.GetInt("NumberGame"));
        Assert.Equal(2, Click(3, b => b.ButtonGame()));

        // The sounds scene (4) likewise returns to whichever of 1 or 3 opened it.
        Assert.Equal(4, Click(1, b => b.ButtonSounds()));
        Assert.Equal(1, Click(4, b => b.ButtonSettingsUniversalInSound()));
        Assert.Equal(4, Click(3, b => b.ButtonSounds()));
        Assert.Equal(3, Click(4, b => b.ButtonSettingsUniversalInSound()));
    }

    [Fact]
    public void PanelButtonsSwapTheirPanels()
    {
        var buttons = Open<Buttons>(0);
        GameObject Panel(object script, string name) => Field<GameObject>(script, name);
        var menu = Panel(buttons, "FirstMenu");
        Swaps(buttons.ButtonShopInMenu, buttons.ButtonMenuInShop, Panel(buttons, "Shop"), menu);
        Swaps(buttons.ButtonStatisticsInMenu, buttons.ButtonMenuInStatistics, Panel(buttons, "Statistics"), menu);
        Swaps(buttons.ButtonGameSettings, buttons.ButtonFirstMenu, Panel(buttons, "GameSettings"), menu);
        Swaps(buttons.ButtonYouReadyOut, buttons.ButtonDontYouReadyOut, Panel(buttons, "ReadyMenu"), Panel(buttons, "GameSettingsOffs"));

        var play = Open<ButtonPlay>(1);
        Swaps(play.TapToGame, play.TapToMenu, Panel(play, "Game"), Panel(play, "Menu"));
        Swaps(play.TapToSound, play.TapToMenuIzSound, Panel(play, "Sound"), Panel(play, "Menu"));
    }

    [Fact]
    public void TheMenuButtonLoadsTheMenuWithTheMatchScoreClearedInTheSave()
    {
        var buttons = Open<Buttons>(2);
        Save.PlayMyPoints = 4;
        Save.PlayEnemyPoints = 3;
        LoadSaveManager.SaveMg.Save();

        // The menu button loads scene 0 and the stored score becomes 0 to 0, even though 4 to 3
        // had been saved.
        buttons.ButtonMenu();
        Host.Frame();

        Assert.Equal(0, Scene);
        Assert.Equal((0, 0), (Saved().PlayMyPoints, Saved().PlayEnemyPoints));
    }

    [Fact]
    public void ExitEndsTheRun()
    {
        // Exit quits the run and resets the static MusNumber from 3 to 0.
        Buttons.MusNumber = 3;
        Open<Exit>(0).Exits();
        Assert.True(Host.Quitted);
        Assert.Equal(0, Buttons.MusNumber);
    }

    /// <summary>
    /// The EscapeSettings panel fields; Escape switches on only the ones named and reports which
    /// are on afterwards.
    /// </summary>
    static readonly string[] Panels = { "menu", "shop", "statistic", "makeGame", "firstSettings", "secondSettings", "readyResetStatistic", "readyRestart", "readyGoMenu" };

    /// <summary>Escape in the scene with only the given panels open; gives the panels open after it.</summary>
    static string[] Escape(int scene, params string[] open)
    {
        var escape = Open<EscapeSettings>(scene);
        foreach (var panel in Panels) Field<GameObject>(escape, panel).SetActive(open.Contains(panel));
        Host.Frame();
        Host.Frame(KeyCode.Escape);
        return Panels.Where(panel => Field<GameObject>(escape, panel).activeSelf).ToArray();
    }

    [Fact]
    public void EscapeBacksOutOfAnOpenPanelElseLeavesForTheScenesParent()
    {
        // In scene 0, Escape with only the menu open goes to scene 1. From the shop, statistics or
        // game setup it goes back to the menu and stays in scene 0.
        Escape(0, "menu");
        Assert.Equal(1, Scene);
        Assert.Equal(new[] { "menu" }, Escape(0, "shop"));
        Assert.Equal(new[] { "menu" }, Escape(0, "statistic"));
        Assert.Equal(new[] { "menu" }, Escape(0, "makeGame"));
        Assert.Equal(0, Scene);

        // Scene 1 backs out of the reset confirmation to firstSettings, and from firstSettings
        // alone it leaves for scene 0.
        Assert.Equal(new[] { "firstSettings" }, Escape(1, "readyResetStatistic"));
        Assert.Equal(1, Scene);
        Escape(1, "firstSettings");
        Assert.Equal(0, Scene);

        // The game scene with nothing open leaves for scene 3.
        Escape(2);
        Assert.Equal(3, Scene);

        // In scene 3 both confirmations back out to secondSettings, and secondSettings alone
        // leaves for scene 2.
        Assert.Equal(new[] { "secondSettings" }, Escape(3, "readyRestart"));
        Assert.Equal(new[] { "secondSettings" }, Escape(3, "readyGoMenu"));
        Assert.Equal(3, Scene);
        Escape(3, "secondSettings");
        Assert.Equal(2, Scene);

        // Scene 4 returns to the scene stored under NumberSettings: 3 at first, then 1 once that
        // key is set to 1.
        Escape(4);
        Assert.Equal(3, Scene);
        PlayerPrefs.SetInt("NumberSettings", 1);
        Escape(4);
        Assert.Equal(1, Scene);
    }
}

/*
 * Drives the shop, colour-picker, wall, statistics and reset scripts through their public handlers
 * and frames, then reads their private fields and the saved state to check the game's rules.
 * Purchases spend base or top rackets and set one side's unlock flag. Picking a colour needs that
 * flag, except for the first colour. Walls, labels and tabs refresh on a frame, and statistics are
 * formatted per difficulty and language. Setup writes to Save while most checks read Saved(), so
 * each action's effect has to show up in Saved().
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : EngineTest
{
    [Fact]
    public void AColourBoughtTakesItsPriceMarksItsOwnSidesFlagAndStaysLocked()
    {
        var shop = Open<ShopMyColour>(0);
        // Six base rackets and a green price of five leave exactly one, so any other price breaks
        // the first tuple.
        Save.baseRacket = 6;
        shop.ClickGreenButton();
        // Buying from the own-colour shop sets blockMyMassive[0] and leaves the enemy flag at the
        // same index untouched.
        Assert.Equal((1, 1, 0), (Saved().baseRacket, Saved().blockMyMassive[0], Saved().blockEnemyMassive[0]));
        Assert.Single(Field<AudioSource>(shop, "Succsess").played);

        var enemyShop = Open<ShopEnemyColour>(0);
        // Black costs one top racket: the balance goes from 1 to 0 and only the enemy flag at
        // index 14 is set.
        Save.topRacket = 1;
        enemyShop.ClickBlackButton();
        Assert.Equal((0, 1, 0), (Saved().topRacket, Saved().blockEnemyMassive[14], Saved().blockMyMassive[14]));

        // A new shop instance must read the bought flag back on its first frame: button 0 becomes
        // non-interactable, shows the dark sprite and hides its price text, while button 1 stays
        // buyable.
        shop = Open<ShopMyColour>(0);
        Host.Frame();
        var buttons = Field<Button[]>(shop, "ColorButtons");
        Assert.Equal((false, true), (buttons[0].interactable, buttons[1].interactable));
        Assert.Same(Field<Sprite>(shop, "BuyDark"), buttons[0].GetComponent<Image>().sprite);
        Assert.False(Field<TMP_Text[]>(shop, "TextBuy")[0].enabled);
    }

    [Fact]
    public void WithTooLittleNothingIsBoughtAndTheWarningFadesIn()
    {
        var shop = Open<ShopEnemyColour>(0);
        var warning = Field<Image>(shop, "DontHaveMoney");
        // The warning starts fully transparent, so the alpha checks below pass only if the failed
        // click fades it in.
        warning.color = new Color(1f, 1f, 1f, 0f);
        Save.baseRacket = 4;
        shop.ClickGreenButton();
        Frames(45);

        // Four base rackets are one short of the price of five, so both the balance and the flag
        // stay unchanged on the live Save.
        Assert.Equal((4, 0), (Save.baseRacket, Save.blockEnemyMassive[0]));
        Assert.True(Field<Button[]>(shop, "ColorButtons")[0].interactable);
        Assert.InRange(warning.color.a, 0.9f, 1f);
        Assert.InRange(Field<TMP_Text>(shop, "TextMoneyDontHave").color.a, 0.9f, 1f);
    }

    /// <summary>
    /// Shared by both shop types, so the exchange handler is looked up by name on the generic type.
    /// </summary>
    static void Exchanges<T>() where T : MonoBehaviour
    {
        var shop = Open<T>(0);
        (Save.baseRacket, Save.topRacket, Save.absoluteTopRacket) = (100, 0, 0);
        // Nine exchanges are asked for but only eight succeed. Each takes ten base rackets for one
        // top racket, so 100 - 8*10 = 20. The ninth is refused once absoluteTopRacket reaches 8,
        // and locking the exchange leaves colour button 22 interactable.
        for (int i = 0; i < 9; i++) typeof(T).GetMethod("ClickTopRackets").Invoke(shop, null);

        Assert.Equal((20, 8, 8), (Saved().baseRacket, Saved().topRacket, Saved().absoluteTopRacket));
        Assert.False(Field<Button>(shop, "TopRacketsButton").interactable);
        Assert.True(Field<Button[]>(shop, "ColorButtons")[22].interactable);
    }

    [Fact]
    public void TenOfTheBaseBalanceBuyOneTopUpToEightInAllThenTheExchangeLocksAndTheLastColourStays()
    {
        Exchanges<ShopMyColour>();
        Exchanges<ShopEnemyColour>();
    }

    [Fact]
    public void EveryLabelShowsTheBalancesAndTheTabsFollowWhoIsShop()
    {
        var money = Open<TextMoney>(0);
        // Each balance gets two new labels that replace the component's arrays, so every label in
        // an array has to be written, not just the first.
        TMP_Text[] Labels() => new TMP_Text[] { new GameObject("a").AddComponent<TextMeshProUGUI>(), new GameObject("b").AddComponent<TextMeshProUGUI>() };
        var (bases, tops) = (Labels(), Labels());
        Host.Set(money, "baseRacket", bases);
        Host.Set(money, "topRacket", tops);
        Save.baseRacket = 12;
        Save.topRacket = 3;
        Host.Frame();
        Assert.Equal(new[] { "12", "12", "3", "3" }, bases.Concat(tops).Select(label => label.text));

        var tabs = Open<GoMyEnemyShopButton>(0);
        // Checks that one shop panel is active and the other hidden, and that both buttons of each
        // tab carry that tab's active or inactive sprite.
        void Shows(string shown, string hidden, string myTab, string enemyTab)
        {
            Host.Frame();
            Assert.Equal((true, false), (Field<GameObject>(tabs, shown).activeSelf, Field<GameObject>(tabs, hidden).activeSelf));
            foreach (var (button, sprite) in new[] { ("myButton1", myTab), ("myButton2", myTab), ("enemyButton1", enemyTab), ("enemyButton2", enemyTab) })
                Assert.Same(Field<Sprite>(tabs, sprite), Field<Button>(tabs, button).GetComponent<Image>().sprite);
        }
        Shows("myShop", "enemyShop", "activeMyShop", "deactiveEnemyShop");
        tabs.InputEnemyButton();
        // The enemy tab stores 2 in WhoIsShop and the own tab stores 1; the panels follow on the
        // next frame.
        Assert.Equal(2, Saved().WhoIsShop);
        Shows("enemyShop", "myShop", "deactiveMyShop", "activeEnemyShop");
        tabs.InputMyButton();
        Assert.Equal(1, Saved().WhoIsShop);
        Shows("myShop", "enemyShop", "activeMyShop", "deactiveEnemyShop");
    }

    /// <summary>
    /// flags and chosen select a side's unlock array and chosen number, so one routine covers both
    /// pickers. Colour number n maps to button n-1 and flag n-2, because the first colour has no
    /// flag.
    /// </summary>
    static void Picks<T>(string buttonsName, Func<XMLFile, int[]> flags, Func<XMLFile, int> chosen) where T : MonoBehaviour
    {
        var picker = Open<T>(0);
        void Click(string name) => typeof(T).GetMethod(name).Invoke(picker, null);
        var (play, fail) = (Field<AudioSource>(picker, "MusicPlay"), Field<AudioSource>(picker, "MusicFail"));

        // Dark green is number 1 and needs no flag, so it is chosen with every flag still zero and
        // plays the success sound.
        Click("ClickDarkGreenButton");
        Assert.Equal((1, 1), (chosen(Saved()), play.played.Count));
        // Red's flag at index 6 is still zero, so the click plays the fail sound and the choice
        // stays 1.
        Click("ClickRedButton");
        Assert.Equal((1, 1, 1), (chosen(Saved()), play.played.Count, fail.played.Count));

        // Setting the flag lets the same click save red as number 8.
        flags(Save)[6] = 1;
        Click("ClickRedButton");
        Assert.Equal((8, 2), (chosen(Saved()), play.played.Count));
        Host.Frame();
        var buttons = Field<Button[]>(picker, buttonsName);
        // After a frame only button 7, the chosen one, uses its white outline. The other 23 use
        // the dark outline at their own index, and the 23 lock overlays are hidden only where the
        // flag is set.
        Assert.Equal(Enumerable.Range(0, 24).Select(i => Field<Sprite[]>(picker, i == 7 ? "WhiteOutline" : "DarkOutline")[i]), buttons.Select(b => b.GetComponent<Image>().sprite));
        Assert.Equal(Enumerable.Range(0, 23).Select(i => i != 6), Field<GameObject[]>(picker, "BlockButtons").Select(lock_ => lock_.activeSelf));
    }

    [Fact]
    public void TheFirstColourIsAlwaysChosenALockedOneFailsAndAnUnlockedOneIsSavedAndOutlined()
    {
        Picks<MyColors>("MyButton", save => save.blockMyMassive, save => save.numberMyColor);
        Picks<EnemyColors>("EnemyButton", save => save.blockEnemyMassive, save => save.numberEnemyColor);
    }

    [Fact]
    public void EachWallShowsTheSpriteOfItsSavedNumberAndZeroLeavesIt()
    {
        var walls = Open<ColorWalls>(2);
        Sprite Shown(string wall) => Field<GameObject>(walls, wall).GetComponent<Image>().sprite;
        // For my wall, number 1 gives dark green and 24 gives light orange; for the enemy wall, 24
        // gives light orange and 16 gives black.
        Save.numberMyColor = 1;
        Save.numberEnemyColor = 24;
        Host.Frame();
        Assert.Equal((Field<Sprite>(walls, "MyDarkGreenWall"), Field<Sprite>(walls, "EnemyLightOrangeWall")), (Shown("MyWall"), Shown("EnemyWall")));
        Save.numberMyColor = 24;
        Save.numberEnemyColor = 16;
        Host.Frame();
        Assert.Equal((Field<Sprite>(walls, "MyLightOrangeWall"), Field<Sprite>(walls, "EnemyBlackWall")), (Shown("MyWall"), Shown("EnemyWall")));
        // Zero matches no colour, so the wall keeps the sprite from the previous frame.
        Save.numberMyColor = 0;
        Host.Frame();
        Assert.Same(Field<Sprite>(walls, "MyLightOrangeWall"), Shown("MyWall"));
    }

    [Fact]
    public void StatisticsShowTheChosenDifficultyInTheChosenLanguageWithRatiosCutToThreeDecimals()
    {
        var statistics = Open<Statistics>(1);
        string[] Shown() => new[] { "KD", "WL", "Goals", "LooseGoals", "Wins", "Looses" }.Select(label => Field<TMP_Text>(statistics, label).text).ToArray();
        Sprite Highlight(string button) => Field<Button>(statistics, button).GetComponent<Image>().sprite;
        (Save.EasyMyWins, Save.EasyEnemyWins, Save.EasyMyPoints, Save.EasyEnemyPoints) = (2, 3, 5, 0);
        (Save.HardMyWins, Save.HardEnemyWins, Save.HardMyPoints, Save.HardEnemyPoints) = (4, 0, 1, 3);
        // Language 1 gives English labels and 0 gives Russian; the easy figures show until another
        // difficulty is picked.
        Save.language = 1;
        Host.Frame();
        // On easy, 5 goals against 0 shows 0 rather than dividing by zero, and 2 wins over 3
        // losses, 0.6666…, is cut to 0.666 rather than rounded.
        Assert.Equal(new[] { "MyGoals/EnemyGoals: 0", "Wins/Looses: 0.666", "MyGoals: 5", "EnemyGoals: 0", "Wins: 2", "Looses: 3" }, Shown());
        Assert.Same(Field<Sprite>(statistics, "activeImage"), Highlight("easyButton"));

        statistics.Hard();
        Save.language = 0;
        Host.Frame();
        // On hard, 1 goal against 3 gives 0.333, and 4 wins over 0 losses shows 0.
        Assert.Equal(new[] { "Мои голы/Голы врага: 0.333", "Победы/поражения: 0", "Мои голы: 1", "Голы врага: 3", "Победы: 4", "Проигрыши: 0" }, Shown());
        Assert.Equal(new[] { "deactiveImage", "deactiveImage", "activeImage" }.Select(name => Field<Sprite>(statistics, name)), new[] { "easyButton", "mediumButton", "hardButton" }.Select(Highlight));
        statistics.Medium();
        Host.Frame();
        // Medium was never set, so its goal count reads 0 and the medium button takes the active
        // sprite.
        Assert.Equal("Мои голы: 0", Shown()[2]);
        Assert.Same(Field<Sprite>(statistics, "activeImage"), Highlight("mediumButton"));
    }

    [Fact]
    public void TheResetClearsEveryStatisticButTheLiveScoreAndCancelOnlySwapsBack()
    {
        var reset = Open<ResetStatistic>(1);
        var (panel, settings) = (Field<GameObject>(reset, "PanelReset"), Field<GameObject>(reset, "Settings"));
        (Save.EasyMyWins, Save.MediumEnemyWins, Save.HardMyPoints, Save.EasyEnemyPoints, Save.PlayMyPoints) = (1, 2, 3, 4, 5);
        // Saving first means the cancel check reads stored values that a reset would have cleared.
        LoadSaveManager.SaveMg.Save();

        reset.InputButtoninMenu();
        Assert.Equal((true, false), (panel.activeSelf, settings.activeSelf));
        // Cancelling only swaps the panel back to settings, and the stored statistic stays 2.
        reset.ResetFalse();
        Assert.Equal((false, true, 2), (panel.activeSelf, settings.activeSelf, Saved().MediumEnemyWins));

        reset.InputButtoninMenu();
        reset.StatisticReset();
        var saved = Saved();
        Assert.Equal((false, true), (panel.activeSelf, settings.activeSelf));
        Assert.Equal(new int[12], new[] { saved.EasyMyWins, saved.EasyEnemyWins, saved.MediumMyWins, saved.MediumEnemyWins, saved.HardMyWins, saved.HardEnemyWins,
            saved.EasyMyPoints, saved.EasyEnemyPoints, saved.MediumMyPoints, saved.MediumEnemyPoints, saved.HardMyPoints, saved.HardEnemyPoints });
        // PlayMyPoints survives the reset, while all twelve per-difficulty counters above are
        // zeroed.
        Assert.Equal(5, saved.PlayMyPoints);
    }
}

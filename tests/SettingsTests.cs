/*
 * Checks the settings scripts: the mode and difficulty lists, the sprites and localised labels on
 * their buttons, the language panel, the sound switches and slider, and the click sound.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : EngineTest
{
    [Fact]
    public void OneListOpensAtATimeAndEachChoiceSavesItsCodeAndClosesItsList()
    {
        var picker = Open<ButtonOnOffSett>(1);
        var mods = Field<GameObject>(picker, "mods");
        var complexitys = Field<GameObject>(picker, "complexitys");
        mods.SetActive(false);
        complexitys.SetActive(false);

        foreach (var (choose, code) in new (Action, int)[] { (picker.PVE, 1), (picker.PVP, 2), (picker.TRIAS, 3) })
        {
            // Calling Mode and then Complexity leaves only the mode list open. An open list blocks
            // the other one rather than being replaced by it.
            picker.Mode();
            picker.Complexity();
            Assert.Equal((true, false), (mods.activeSelf, complexitys.activeSelf));
            // PVE, PVP and TRIAS store 1, 2 and 3 and close the list.
            choose();
            Assert.False(mods.activeSelf);
            Assert.Equal(code, Saved().Mods);
        }
        // Easy, Medium and Hard store 1, 2 and 3 as the difficulty and close the list, and the
        // mode call made while that list is open is ignored.
        foreach (var (choose, code) in new (Action, int)[] { (picker.Easy, 1), (picker.Medium, 2), (picker.Hard, 3) })
        {
            picker.Complexity();
            picker.Mode();
            Assert.Equal((false, true), (mods.activeSelf, complexitys.activeSelf));
            choose();
            Assert.False(complexitys.activeSelf);
            Assert.Equal(code, Saved().Complexity);
        }
    }

    [Fact]
    public void TheButtonsShowTheChosenSpriteAndLabelInTheChosenLanguage()
    {
        var picker = Open<ButtonOnOffSett>(1);
        (string, string) Shown(int mods, int complexity, int language)
        {
            // Sets mode, difficulty and language and runs a frame. It then checks both button
            // sprites by 1-based index into the sprite names and returns the two labels.
            Save.Mods = mods;
            Save.Complexity = complexity;
            Save.language = language;
            Host.Frame();
            Assert.Same(Field<Sprite>(picker, new[] { "modePVE", "modePVP", "modeTRIAS" }[mods - 1]), Field<GameObject>(picker, "modeButton").GetComponent<Image>().sprite);
            Assert.Same(Field<Sprite>(picker, new[] { "complexityEASY", "complexityMEDIUM", "complexityHARD" }[complexity - 1]), Field<GameObject>(picker, "complexityButton").GetComponent<Image>().sprite);
            return (Field<TMP_Text>(picker, "modsText").text, Field<TMP_Text>(picker, "complexitysText").text);
        }

        // Language 0 gives Russian labels, and languages 1 and 2 give English ones. Mode 3 reads
        // Trials in both languages.
        Assert.Equal(("ПВЕ", "Легко"), Shown(1, 1, 0));
        Assert.Equal(("PVP", "Medium"), Shown(2, 2, 1));
        Assert.Equal(("Trials", "Сложно"), Shown(3, 3, 0));
        Assert.Equal(("Trials", "Hard"), Shown(3, 3, 2));
        // The frames also store the language, so the last value used, 2, is in the save.
        Assert.Equal(2, Saved().language);
    }

    [Fact]
    public void TheLanguagePanelSavesTheChoiceAndEveryTextTakesItsEntry()
    {
        var localization = Open<Localization>(1);
        var texts = new TMP_Text[] { new GameObject("a").AddComponent<TextMeshProUGUI>(), new GameObject("b").AddComponent<TextMeshProUGUI>() };
        // Host.Set fills the private arrays: the text list plus, for each language, one entry per
        // text matched by index.
        Host.Set(localization, "Text", texts);
        Host.Set(localization, "Russia", new[] { "Играть", "Выход" });
        Host.Set(localization, "English", new[] { "Play", "Exit" });
        var panel = Field<GameObject>(localization, "panelLanguages");
        panel.SetActive(false);

        localization.InputActiveLanguageMenu();
        Assert.True(panel.activeSelf);
        // InputEnglish stores 1 and closes the panel. The texts take the English entries only on
        // the next frame.
        localization.InputEnglish();
        Assert.Equal((false, 1), (panel.activeSelf, Saved().language));
        Host.Frame();
        Assert.Equal(new[] { "Play", "Exit" }, Array.ConvertAll(texts, t => t.text));

        localization.InputActiveLanguageMenu();
        localization.InputRussia();
        Assert.Equal((false, 0), (panel.activeSelf, Saved().language));
        Host.Frame();
        Assert.Equal(new[] { "Играть", "Выход" }, Array.ConvertAll(texts, t => t.text));
    }

    [Fact]
    public void TheSoundSettingsSaveTheSliderOnceAndTheSwitchesDriveFlagsIconsAndTheListener()
    {
        var settings = Open<MusicSettings>(4);
        Sprite Icon(string button) => Field<GameObject>(settings, button).GetComponent<Image>().sprite;
        Sprite Art(string name) => Field<Sprite>(settings, name);
        Host.Frame();

        // A slider change is saved on the next frame. With the file deleted, a frame with no
        // change does not write it again.
        Field<Slider>(settings, "slider").value = 0.4f;
        Host.Frame();
        Assert.Equal(0.4f, Saved().MusicSlider);
        File.Delete(Path.Combine(folder, "BlockShop.save"));
        Host.Frame();
        Assert.False(File.Exists(Path.Combine(folder, "BlockShop.save")));

        // The listener starts at 0. OnOffFullSounds turns both flags on and the volume to 1, and a
        // second call turns everything off.
        Assert.Equal(0f, AudioListener.volume);
        settings.OnOffFullSounds();
        Assert.Equal((1f, true, true), (AudioListener.volume, Saved().SoundsOn, Saved().MusicOn));
        Host.Frame();
        Assert.Equal((Art("dontMute"), Art("dontMuteMusic"), Art("dontMuteSounds")), (Icon("buttonAudio"), Icon("buttonOnMusic"), Icon("buttonOnSounds")));
        settings.OnOffFullSounds();
        Assert.Equal((0f, false, false), (AudioListener.volume, Saved().SoundsOn, Saved().MusicOn));

        // OnOffSounds alone is enough for volume 1, and the icons show music muted and sounds on.
        settings.OnOffSounds();
        Assert.Equal((true, false), (Saved().SoundsOn, Saved().MusicOn));
        Host.Frame();
        Assert.Equal((1f, Art("dontMute"), Art("muteMusic"), Art("dontMuteSounds")), (AudioListener.volume, Icon("buttonAudio"), Icon("buttonOnMusic"), Icon("buttonOnSounds")));
        // Volume stays at 1 while either switch is on. Once music goes off too, it drops to 0 and
        // the main icon shows mute.
        settings.OnOffMusic();
        settings.OnOffSounds();
        Assert.Equal((false, true), (Saved().SoundsOn, Saved().MusicOn));
        Host.Frame();
        Assert.Equal((1f, Art("dontMuteMusic"), Art("muteSounds")), (AudioListener.volume, Icon("buttonOnMusic"), Icon("buttonOnSounds")));
        settings.OnOffMusic();
        Host.Frame();
        Assert.Equal((0f, Art("mute")), (AudioListener.volume, Icon("buttonAudio")));
    }

    [Fact]
    public void TheMusicFollowsTheSavedSliderAndAClickSoundsOnlyWhileSoundsAreOn()
    {
        var slider = Open<SettingsInSlider>(4);
        // The source's volume follows the saved slider value of 0.3, and with music on the
        // listener is at 1.
        Save.MusicSlider = 0.3f;
        Save.MusicOn = true;
        Host.Frame();
        Assert.Equal((0.3f, 1f), (Field<AudioSource>(slider, "music").volume, AudioListener.volume));

        var click = Open<ClickButtons>(0);
        var source = Field<AudioSource>(click, "ClickClats");
        // The click plays nothing until SoundsOn is set, then plays Click once.
        click.ClickMusic();
        Assert.Empty(source.played);
        Save.SoundsOn = true;
        click.ClickMusic();
        Assert.Equal(new[] { Field<AudioClip>(click, "Click") }, source.played);
    }
}

/*
 * Checks the three music players and the game player's clip choice. Each player is heard only in
 * its own scenes while music is on, and each survives scene loads as a single copy. The game
 * player never repeats the clip that has just ended.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MusicTests : EngineTest
{
    [Fact]
    public void EachMusicIsHeardOnlyInItsScenesWhileMusicIsOnAndLivesAcrossScenesAsOneCopy()
    {
        var tags = new[] { "MusicMenu", "MusicSettings", "MusicGame" };
        AudioSource[] sources = null;
        // The first load, into scene 1, builds the save manager and one of each player, keeping
        // their sources to watch across later loads.
        Host.Load(1, () =>
        {
            new GameObject("LoadSaveManager").AddComponent<LoadSaveManager>();
            sources = new MonoBehaviour[] { Make<PlayMusicInMenu>(tags[0]), Make<PlayMusicInSettings>(tags[1]), Make<PlayMusicInGame>(tags[2]) }
                .Select(music => Field<AudioSource>(music, "music")).ToArray();
        });
        // Extra players made after music is switched on and saved do not survive as duplicates:
        // each tag still has one object after every later load.
        Save.MusicOn = true;
        LoadSaveManager.SaveMg.Save();
        Make<PlayMusicInMenu>(tags[0]);
        Make<PlayMusicInSettings>(tags[1]);
        Make<PlayMusicInGame>(tags[2]);

        // Each row is (scene, index of the audible source): settings music in scenes 1, 3 and 4,
        // game music in 2, and menu music in 0, where the game player is also gone.
        foreach (var (scene, heard) in new[] { (1, 1), (3, 1), (4, 1), (2, 2), (0, 0) })
        {
            Host.Load(scene, () => new GameObject("LoadSaveManager").AddComponent<LoadSaveManager>());
            Host.Frame();
            Assert.Equal(new[] { 0, 1, 2 }.Select(i => i != heard), sources.Select(source => source.mute));
            Assert.Equal(scene == 0 ? new[] { 1, 1, 0 } : new[] { 1, 1, 1 }, tags.Select(tag => GameObject.FindGameObjectsWithTag(tag).Length));
        }
        // Turning music off mutes even the source of the current scene.
        Save.MusicOn = false;
        Host.Frame();
        Assert.True(sources[0].mute);
    }

    [Fact]
    public void TheGameMusicNeverPlaysTheClipJustFinishedAgain()
    {
        // Over 300 frames one clip is played per frame, and no two in a row are the same object.
        var music = Open<PlayMusicInGame>(2);
        var source = Field<AudioSource>(music, "music");
        Frames(300);

        Assert.Equal(300, source.played.Count);
        for (int i = 1; i < source.played.Count; i++)
            Assert.NotSame(source.played[i - 1], source.played[i]);
    }
}

using UnityEngine;
using Xunit;

public class MusicTests : EngineTest
{
    [Fact]
    public void TheGameMusicNeverPlaysTheClipJustFinishedAgain()
    {
        var music = Open<PlayMusicInGame>(2);
        var source = Field<AudioSource>(music, "music");
        Frames(300);

        Assert.Equal(300, source.played.Count);
        for (int i = 1; i < source.played.Count; i++)
            Assert.NotSame(source.played[i - 1], source.played[i]);
    }
}

/*
 * A new LoadSaveManager starts from a default save and writes it as XML to BlockShop.save. The
 * next manager to wake becomes SaveMg and reads the stored values back.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : EngineTest
{
    [Fact]
    public void TheLiveSaveIsWrittenAsXmlAndReadBackByTheNextManagerThatWakes()
    {
        var manager = new GameObject("LoadSaveManager").AddComponent<LoadSaveManager>();
        // A fresh save has WhoIsShop at 1 and 23 block flags per side.
        Assert.Equal(1, manager.activeSave.WhoIsShop);
        Assert.Equal(23, manager.activeSave.blockMyMassive.Length);

        manager.activeSave.baseRacket = 7;
        manager.activeSave.blockEnemyMassive[3] = 1;
        manager.Save();
        Assert.Contains("<baseRacket>7</baseRacket>", File.ReadAllText(Path.Combine(folder, "BlockShop.save")));

        // Waking a second manager replaces SaveMg and loads the 7 and the flag written above.
        var next = new GameObject("LoadSaveManager").AddComponent<LoadSaveManager>();
        Assert.Same(next, LoadSaveManager.SaveMg);
        Assert.Equal(7, next.activeSave.baseRacket);
        Assert.Equal(1, next.activeSave.blockEnemyMassive[3]);
    }
}

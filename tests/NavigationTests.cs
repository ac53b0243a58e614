using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class NavigationTests : EngineTest
{
    [Fact]
    public void TheMenuButtonLoadsTheMenuWithTheMatchScoreClearedInTheSave()
    {
        var buttons = Open<Buttons>(2);
        Save.PlayMyPoints = 4;
        Save.PlayEnemyPoints = 3;
        LoadSaveManager.SaveMg.Save();

        buttons.ButtonMenu();
        Host.Frame();

        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, Saved().PlayMyPoints);
        Assert.Equal(0, Saved().PlayEnemyPoints);
    }
}

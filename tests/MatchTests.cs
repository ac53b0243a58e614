/*
 * Drives the game scene through the test host and checks the match rules: the serve, bounces and
 * speed-up, both rackets, goals and the pause before the next serve, scores and lamps, sounds, the
 * ten-point finish with its reward, restart and the developer keys. Each test builds its objects
 * with GameScene or Open<T>(scene index), then writes the shared Save fields directly. It advances
 * play with Host.Frame, Host.Contact or Frames and reads private members by name through Field<T>.
 * Asserts use Saved() where a value must have been stored, and Save for the live value.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MatchTests : EngineTest
{
    static Rigidbody2D Body(GameObject thing) => thing.GetComponent<Rigidbody2D>();

    [Fact]
    public void TheBallServesTowardNegativeXAndEachBounceTurnsOneAxisAndSpeedsItUp()
    {
        // The first frame serves the ball. Speed starts at 6 and the x component lands between -6
        // and -3, so the serve heads toward negative x.
        var scene = new GameScene();
        Host.Frame();
        Assert.Equal(6f, Field<float>(scene.ballScript, "speed"));
        Assert.InRange(Body(scene.ball).velocity.x, -6f, -3f);

        // Touches the ball against one object and checks two things: the speed rose by 0.2 to 0.5,
        // and the new velocity is the old one with one axis flipped, scaled by the same ratio as
        // the speed. For example, speed 6 rising to 6.3 gives a gain of 1.05, so (-4, 2) off a
        // racket must become (4.2, 2.1).
        void Bounce(GameObject other, float turnX, float turnY)
        {
            var before = Body(scene.ball).velocity;
            float speed = Field<float>(scene.ballScript, "speed");
            Host.Contact(scene.ball, other);
            Host.Frame();
            float gain = Field<float>(scene.ballScript, "speed") / speed;
            Assert.InRange(Field<float>(scene.ballScript, "speed") - speed, 0.2f, 0.5f);
            Assert.Equal(turnX * before.x * gain, Body(scene.ball).velocity.x, 0.001f);
            Assert.Equal(turnY * before.y * gain, Body(scene.ball).velocity.y, 0.001f);
        }
        // Rackets flip x and walls flip y. The four bounces run in sequence, so each one starts
        // from the speed the previous one left.
        Bounce(scene.player, -1f, 1f);
        Bounce(scene.computer, -1f, 1f);
        Bounce(scene.top, 1f, -1f);
        Bounce(scene.down, 1f, -1f);

        // The ball is moved off centre first so that ResetPosition visibly returns it to the
        // origin and undoes all four speed-ups back to 6.
        Body(scene.ball).position = new Vector2(3f, 2f);
        scene.ballScript.ResetPosition();
        Host.Frame();
        Assert.Equal(Vector2.zero, Body(scene.ball).position);
        Assert.Equal(6f, Field<float>(scene.ballScript, "speed"));
    }

    [Fact]
    public void ThePlayersRacketGoesUpWithWAndDownWithSAndUpWithBoth()
    {
        var scene = new GameScene();
        // Each case zeroes the velocity, so the y read afterwards comes from one frame of input.
        // Holding W and S together moves up, so W wins.
        foreach (var (keys, direction) in new[] { (new[] { KeyCode.W }, 1f), (new[] { KeyCode.S }, -1f), (new[] { KeyCode.W, KeyCode.S }, 1f) })
        {
            Body(scene.player).velocity = Vector2.zero;
            Host.Frame(keys);
            // After one frame the racket's y velocity is 8 times Host.Step in the key's direction.
            Assert.Equal(direction * 8f * Host.Step, Body(scene.player).velocity.y, 0.001f);
        }
    }

    [Fact]
    public void TheOtherRacketFollowsAnOncomingBallWithTheDifficultysForceHeadsBackOtherwiseAndTakesTheArrowsInModeTwo()
    {
        var scene = new GameScene();
        Save.Mods = 1;
        Save.Complexity = 1;
        var racket = Body(scene.computer);
        Host.Frame();
        // Puts the racket at rest at x 8 and height y and the ball at height ballY on the centre
        // line. It then runs one frame with the given keys and expects force * Step of y velocity.
        void Push(float y, float ballY, float force, params KeyCode[] keys)
        {
            racket.position = new Vector2(8f, y);
            racket.velocity = Vector2.zero;
            Body(scene.ball).position = new Vector2(0f, ballY);
            Host.Frame(keys);
            Assert.Equal(force * Host.Step, racket.velocity.y, 0.001f);
        }

        // Before any racket contact the served ball is moving away from this racket, so the racket
        // is pushed back toward the middle. From y 2 it gets -20 and from -2 it gets +20, even
        // though the ball sits above or below it in the same direction.
        Push(2f, 4f, -20f);
        Push(-2f, -4f, 20f);
        // Contact with the player's racket turns the ball toward this racket. The racket now
        // chases the ball's height, with a push that grows by 6 per difficulty: 20, 26, 32.
        Host.Contact(scene.ball, scene.player);
        foreach (var (complexity, force) in new[] { (1, 20f), (2, 26f), (3, 32f) })
        {
            Save.Complexity = complexity;
            Push(0f, 3f, force);
            Push(0f, -3f, -force);
        }

        // Mode 2 hands this racket to the arrow keys with a push of 24. With no key held it gets
        // nothing, even with the ball above it.
        Save.Mods = 2;
        Push(0f, 3f, 24f, KeyCode.UpArrow);
        Push(0f, 3f, -24f, KeyCode.DownArrow);
        Push(0f, 3f, 0f);
    }

    [Fact]
    public void AGoalHidesTheBallForASecondThenServesFromTheMiddleAndTheRestartButtonAlsoClearsTheScore()
    {
        var scene = new GameScene();
        Host.Frame();
        // The ball, both rackets and the computer's velocity are moved away from their start so
        // that the reset after the goal can be seen.
        Body(scene.ball).position = new Vector2(9f, 3f);
        Body(scene.player).position = new Vector2(-8f, 2f);
        Body(scene.computer).position = new Vector2(8f, -3f);
        Body(scene.computer).velocity = new Vector2(0f, 5f);

        // Touching the red goal hides the ball at once and gives PlayMyPoints one point.
        Host.Contact(scene.ball, scene.red);
        Assert.False(scene.ball.activeSelf);
        // The ball is still hidden after 55 frames and back after 6 more, so the pause ends
        // between the 56th and 61st frame.
        Frames(55);
        Assert.False(scene.ball.activeSelf);
        Frames(6);
        Assert.True(scene.ball.activeSelf);
        // The new serve puts the ball at the origin, both rackets at x ±8 with y 0, and stops the
        // computer's racket.
        Assert.Equal(Vector2.zero, Body(scene.ball).position);
        Assert.Equal(new Vector2(-8f, 0f), Body(scene.player).position);
        Assert.Equal(new Vector2(8f, 0f), Body(scene.computer).position);
        Assert.Equal(Vector2.zero, Body(scene.computer).velocity);
        Assert.Equal(1, Save.PlayMyPoints);

        // Restart is checked from a hidden ball and a non-zero score: the ReStart on the blue
        // object shows the ball again and zeroes both sides.
        Save.PlayEnemyPoints = 4;
        scene.ball.SetActive(false);
        scene.blue.GetComponent<ReStart>().buttonRestart();
        Assert.True(scene.ball.activeSelf);
        Assert.Equal(0, Save.PlayMyPoints);
        Assert.Equal(0, Save.PlayEnemyPoints);
    }

    [Fact]
    public void AGoalScoresForTheOtherSideLightsItsLampsAndShowsInBothTexts()
    {
        var ball = Open<GoalSettings>(2);
        var myLamps = Field<Image[]>(ball, "myLamps");
        var enemyLamps = Field<Image[]>(ball, "enemyLamps");
        // Every lamp starts off, so only lamps lit by the goals below end up on.
        foreach (var lamp in myLamps.Concat(enemyLamps)) lamp.enabled = false;
        Save.Mods = 2;

        // One red and two blue goals: red counts for my side and blue for the enemy, so one of my
        // lamps and two enemy lamps light.
        Host.Contact(ball.gameObject, new GameObject("Red") { tag = "Red" });
        Host.Contact(ball.gameObject, new GameObject("Blue") { tag = "Blue" });
        Host.Contact(ball.gameObject, new GameObject("Blue") { tag = "Blue" });
        Host.Frame();

        Assert.Equal(new[] { true, false }, myLamps.Take(2).Select(l => l.enabled));
        Assert.Equal(new[] { true, true, false }, enemyLamps.Take(3).Select(l => l.enabled));
        // The texts are crossed: bluePoint shows my count of 1 and redPoint shows the enemy's 2.
        Assert.Equal("1", Field<Text>(ball, "bluePoint").text);
        Assert.Equal("2", Field<Text>(ball, "redPoint").text);
        // In mode 2 none of the six per-difficulty statistics moves.
        Assert.Equal(0, Save.EasyMyPoints + Save.MediumMyPoints + Save.HardMyPoints + Save.EasyEnemyPoints + Save.MediumEnemyPoints + Save.HardEnemyPoints);
    }

    [Fact]
    public void InModeOneEachGoalCountsInTheDifficultysStatisticAndIsSavedAtOnce()
    {
        var ball = Open<GoalSettings>(2);
        Save.Mods = 1;
        // Each pass scores one red and two blue goals under one difficulty. Complexity 0 is
        // counted in the hard bucket, so hard gets the passes for 3 and 0 plus the last red goal:
        // 3 for me and 4 for the enemy.
        foreach (var complexity in new[] { 1, 2, 3, 0 })
        {
            Save.Complexity = complexity;
            Host.Contact(ball.gameObject, new GameObject("Red") { tag = "Red" });
            Host.Contact(ball.gameObject, new GameObject("Blue") { tag = "Blue" });
            Host.Contact(ball.gameObject, new GameObject("Blue") { tag = "Blue" });
        }
        Host.Contact(ball.gameObject, new GameObject("Red") { tag = "Red" });

        // The totals of 5 and 8 come from the stored save, so each goal in mode 1 was written
        // without an explicit save call.
        var saved = Saved();
        Assert.Equal(5, saved.PlayMyPoints);
        Assert.Equal(8, saved.PlayEnemyPoints);
        Assert.Equal(new[] { 1, 1, 3 }, new[] { saved.EasyMyPoints, saved.MediumMyPoints, saved.HardMyPoints });
        Assert.Equal(new[] { 2, 2, 4 }, new[] { saved.EasyEnemyPoints, saved.MediumEnemyPoints, saved.HardEnemyPoints });
    }

    [Fact]
    public void KicksAndGoalsSoundOnlyWhileSoundsAreOnAndTheTenthPointHasNoGoalSound()
    {
        var ball = Open<GoalSettings>(2);
        var source = Field<AudioSource>(ball, "PongMusic");
        var kick = Field<AudioClip>(ball, "Kick");
        var goal = Field<AudioClip>(ball, "Goal");
        void Hit(string tag) => Host.Contact(ball.gameObject, new GameObject(tag) { tag = tag });

        // Before SoundsOn is set, none of the six contacts plays anything.
        foreach (var tag in new[] { "playerRacket", "computerRacket", "Top", "Down", "Red", "Blue" }) Hit(tag);
        Assert.Empty(source.played);

        Save.SoundsOn = true;
        // Rackets and walls play Kick and goals play Goal, one clip per contact, in contact order.
        foreach (var tag in new[] { "playerRacket", "computerRacket", "Top", "Down", "Red", "Blue" }) Hit(tag);
        Assert.Equal(new[] { kick, kick, kick, kick, goal, goal }, source.played);

        // At 9 to 9 each of these goals reaches ten, and those goals play no sound, so the count
        // stays at 6.
        Save.PlayMyPoints = 9;
        Save.PlayEnemyPoints = 9;
        Hit("Red");
        Hit("Blue");
        Assert.Equal(6, source.played.Count);
    }

    [Fact]
    public void TenPointsInModeOneEndTheMatchPayTheWinnerAndClearTheSavedScore()
    {
        var wins = Open<WinsManager>(2);
        var ball = Field<GameObject>(wins, "gmball");
        Save.Mods = 1;
        Save.Complexity = 1;
        Save.SoundsOn = true;
        // At 11 no win menu opens and no win is counted; the finish fires on exactly 10.
        Save.PlayMyPoints = 11;
        Host.Frame();
        Assert.Equal((false, 0), (Field<GameObject>(wins, "fullWinMenu").activeSelf, Save.EasyMyWins));
        Save.PlayMyPoints = 10;
        Save.PlayEnemyPoints = 6;
        Host.Frame();

        // An easy win of 10 to 6 does all of the following: plays the gong once, shows the win
        // panel and menu, turns my first lamp off, counts the easy win, pays 1 into both the
        // current and lifetime racket counts, and stores a zeroed score.
        Assert.Equal(new[] { Field<AudioClip>(wins, "gong") }, Field<AudioSource>(wins, "gongSource").played);
        Assert.True(Field<GameObject>(wins, "winPanel").activeSelf);
        Assert.True(Field<GameObject>(wins, "fullWinMenu").activeSelf);
        Assert.False(Field<Image[]>(wins, "myLamps")[0].enabled);
        var saved = Saved();
        Assert.Equal((1, 1, 1), (saved.EasyMyWins, saved.baseRacket, saved.absoluteBaseRacket));
        Assert.Equal((0, 0), (saved.PlayMyPoints, saved.PlayEnemyPoints));
        // After the match a reactivated ball is switched off again within two frames, and the win
        // is not counted a second time.
        ball.SetActive(true);
        Frames(2);
        Assert.False(ball.activeSelf);
        Assert.Equal(1, Save.EasyMyWins);
    }

    [Fact]
    public void TheRewardNeedsTheDifficultysMarginAndStopsAtTheLifetimeTotal()
    {
        // Each row is (difficulty, enemy points, lifetime total, expected pay). A win at 10 pays
        // the difficulty's number only when the margin is at least 4, 3 or 2 for difficulty 1, 2
        // or 3; for example, 10 to 7 pays 2 on medium but nothing on easy. With a lifetime total
        // of 272 nothing is paid.
        foreach (var (complexity, other, total, pay) in new[] { (1, 6, 0, 1), (1, 7, 0, 0), (2, 7, 0, 2), (2, 8, 0, 0), (3, 8, 0, 3), (3, 9, 0, 0), (3, 0, 272, 0) })
        {
            Open<WinsManager>(2);
            Save.Mods = 1;
            Save.Complexity = complexity;
            Save.PlayMyPoints = 10;
            Save.PlayEnemyPoints = other;
            // Both racket counts are reset each row so that the pay can be read straight from the
            // save.
            Save.absoluteBaseRacket = total;
            Save.baseRacket = 0;
            Host.Frame();
            Assert.Equal((pay, total + pay), (Saved().baseRacket, Saved().absoluteBaseRacket));
        }
    }

    [Fact]
    public void TheOtherSidesTenCountsItsWinAndPaysNothing()
    {
        var wins = Open<WinsManager>(2);
        Save.Mods = 1;
        Save.Complexity = 2;
        // When the enemy reaches 10 on medium, an enemy win is counted, nothing is paid and the
        // enemy score is stored as 0. The lose menu opens and no gong plays.
        Save.PlayEnemyPoints = 10;
        Host.Frame();

        var saved = Saved();
        Assert.Equal((1, 0, 0), (saved.MediumEnemyWins, saved.MediumMyWins, saved.baseRacket));
        Assert.Equal(0, saved.PlayEnemyPoints);
        Assert.True(Field<GameObject>(wins, "fullLooseMenu").activeSelf);
        Assert.Empty(Field<AudioSource>(wins, "gongSource").played);
    }

    [Fact]
    public void InModeTwoTheLosePanelShowsTheWinningSideWithoutItsLoseText()
    {
        // One row per winning side, naming the sprites the lose panel and its two buttons must
        // carry.
        foreach (var (mine, panel, menu, restart) in new[] { (true, "leftWin", "leftMenu", "leftRestart"), (false, "rightWin", "rightMenu", "rightRestart") })
        {
            var wins = Open<WinsManager>(2);
            Save.Mods = 2;
            if (mine) Save.PlayMyPoints = 10; else Save.PlayEnemyPoints = 10;
            Host.Frame();

            Assert.Same(Field<Sprite>(wins, panel), Field<GameObject>(wins, "loosePanel").GetComponent<Image>().sprite);
            Assert.Same(Field<Sprite>(wins, menu), Field<Button>(wins, "buttonLooseMenu").GetComponent<Image>().sprite);
            Assert.Same(Field<Sprite>(wins, restart), Field<Button>(wins, "buttonLooseRestart").GetComponent<Image>().sprite);
            // In mode 2 the lose text is hidden and no win or pay is recorded in any difficulty.
            Assert.False(Field<TMP_Text>(wins, "textLoose").gameObject.activeSelf);
            Assert.True(Field<GameObject>(wins, "fullLooseMenu").activeSelf);
            Assert.Equal(0, Saved().MediumMyWins + Saved().EasyMyWins + Saved().HardMyWins + Saved().baseRacket);
        }
    }

    [Fact]
    public void RestartAsksForConfirmationAndReloadsTheGameWithTheScoreCleared()
    {
        var restart = Open<RestartGame>(3);
        var menu = Field<GameObject>(restart, "PanelMenu");
        var ready = Field<GameObject>(restart, "ReadyPanel");
        ready.SetActive(false);
        // InputRestart swaps the menu panel for the confirmation panel, and DontReady swaps them
        // back.
        restart.InputRestart();
        Assert.Equal((false, true), (menu.activeSelf, ready.activeSelf));
        restart.DontReady();
        Assert.Equal((true, false), (menu.activeSelf, ready.activeSelf));

        Save.PlayMyPoints = 5;
        Save.PlayEnemyPoints = 7;
        // Ready clears the stored score, but the scene only changes on the next frame: the index
        // is still 3 right after the call and 2 after one frame.
        restart.Ready();
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Host.Frame();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal((0, 0), (Saved().PlayMyPoints, Saved().PlayEnemyPoints));
    }

    [Fact]
    public void DeveloperKeysWriteStraightIntoTheSave()
    {
        Open<Administrator>(2);
        // All 23 block flags on both sides are set, so that M visibly clears every one.
        for (int i = 0; i < 23; i++) Save.blockMyMassive[i] = Save.blockEnemyMassive[i] = 1;
        Host.Frame(KeyCode.M);
        Assert.True(Saved().blockMyMassive.Concat(Saved().blockEnemyMassive).All(flag => flag == 0));

        // P fills the current and lifetime counts with 272 and 8, and L zeroes all four.
        Host.Frame(KeyCode.P);
        Assert.Equal((272, 8, 272, 8), (Saved().baseRacket, Saved().topRacket, Saved().absoluteBaseRacket, Saved().absoluteTopRacket));
        Host.Frame(KeyCode.L);
        Assert.Equal((0, 0, 0, 0), (Saved().baseRacket, Saved().topRacket, Saved().absoluteBaseRacket, Saved().absoluteTopRacket));
        Host.Frame(KeyCode.J);
        Host.Frame(KeyCode.I);
        Assert.Equal((9, 9), (Saved().PlayMyPoints, Saved().PlayEnemyPoints));
    }
}

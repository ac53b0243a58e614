// The start: builds the game scene (build index 2) from the scripts, joined as the scene would join
// them, and plays it on the stand-in engine. Frames run holding W; each letter on the command line
// delivers a contact of the ball: P and C the player's and the computer's racket, T and D the walls,
// R and B the goals; a second after each goal both score texts are printed. With no letters, CTPR ten times. The save is read and written in the working
// directory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

var things = new Dictionary<char, GameObject>();
GoalSettings goals = null;

Host.Load(2, () =>
{
    new GameObject("LoadSaveManager").AddComponent<LoadSaveManager>();

    var ball = new GameObject("Ball");
    ball.AddComponent<Rigidbody2D>();
    var ballScript = Make<Ball>(ball);
    goals = Make<GoalSettings>(ball);

    var player = Racket("playerRacket", -8f);
    Make<playerRacket>(player);
    var computer = Racket("computerRacket", 8f);
    Host.Set(Make<computerRacket>(computer), "ball", ball.GetComponent<Rigidbody2D>());

    things['P'] = player;
    things['C'] = computer;
    things['T'] = new GameObject("Top") { tag = "Top" };
    things['D'] = new GameObject("Down") { tag = "Down" };
    things['R'] = new GameObject("Red") { tag = "Red" };
    things['B'] = new GameObject("Blue") { tag = "Blue" };
    things['B'].transform.position = new Vector3(-10f, 0f, 0f);
    things['R'].transform.position = new Vector3(10f, 0f, 0f);

    var game = new GameObject("GameManager").AddComponent<GameManager>();
    Host.Set(game, "gmball", ball);
    Host.Set(game, "ball", ballScript);
    Host.Set(game, "blueRacket", player.GetComponent<racket>());
    Host.Set(game, "redRacket", computer.GetComponent<racket>());
    foreach (var goal in new[] { things['R'], things['B'] })
    {
        var restart = goal.AddComponent<ReStart>();
        restart.game = game;
        Host.Set(restart, "gmball", ball);
    }

    var wins = new GameObject("WinsManager").AddComponent<WinsManager>();
    Host.Set(wins, "myLamps", Host.Get<Image[]>(goals, "myLamps"));
    Host.Set(wins, "enemyLamps", Host.Get<Image[]>(goals, "enemyLamps"));
    Host.Set(wins, "gmball", ball);
    Host.Fill(wins);
});

var ballObject = goals.gameObject;
string letters = args.Length > 0 ? string.Concat(args).ToUpperInvariant() : string.Concat(System.Linq.Enumerable.Repeat("CTPR", 10));
Host.Frame(KeyCode.W);
foreach (char letter in letters)
{
    if (!things.TryGetValue(letter, out var other)) continue;
    Host.Contact(ballObject, other);
    Host.Frame(KeyCode.W);
    if (letter != 'R' && letter != 'B') continue;
    for (int i = 0; i < 61; i++) Host.Frame(KeyCode.W);
    Console.WriteLine($"goal {letter}: blue {Host.Get<Text>(goals, "bluePoint").text}, red {Host.Get<Text>(goals, "redPoint").text}");
}

var save = LoadSaveManager.SaveMg.activeSave;
Console.WriteLine($"wins (easy, medium, hard): {save.EasyMyWins}, {save.MediumMyWins}, {save.HardMyWins}; lost: {save.EasyEnemyWins}, {save.MediumEnemyWins}, {save.HardEnemyWins}");
Console.WriteLine($"balance (baseRacket): {save.baseRacket}");

static T Make<T>(GameObject holder) where T : MonoBehaviour
{
    var script = holder.AddComponent<T>();
    Host.Fill(script);
    return script;
}

static GameObject Racket(string tag, float x)
{
    var racketObject = new GameObject(tag) { tag = tag };
    racketObject.transform.position = new Vector3(x, 0f, 0f);
    racketObject.AddComponent<Rigidbody2D>();
    Make<racket>(racketObject);
    return racketObject;
}

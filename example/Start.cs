// The start: builds the game scene (build index 2) from the scripts and plays it on the stand-in
// engine. Frames run holding W; each letter on the command line delivers a contact of the ball: P
// and C the player's and the computer's racket, T and D the walls, R and B the goals; a second
// after each goal both score texts are printed. With no letters, CTPR ten times. The save is read
// and written in the working directory.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

var scene = new GameScene();
string letters = args.Length > 0 ? string.Concat(args).ToUpperInvariant() : string.Concat(Enumerable.Repeat("CTPR", 10));
Host.Frame(KeyCode.W);
foreach (char letter in letters)
{
    var other = letter switch
    {
        'P' => scene.player, 'C' => scene.computer, 'T' => scene.top, 'D' => scene.down, 'R' => scene.red, 'B' => scene.blue, _ => null,
    };
    if (other == null) continue;
    Host.Contact(scene.ball, other);
    Host.Frame(KeyCode.W);
    if (letter != 'R' && letter != 'B') continue;
    for (int i = 0; i < 61; i++) Host.Frame(KeyCode.W);
    Console.WriteLine($"goal {letter}: blue {Host.Get<Text>(scene.goals, "bluePoint").text}, red {Host.Get<Text>(scene.goals, "redPoint").text}");
}

var save = LoadSaveManager.SaveMg.activeSave;
Console.WriteLine($"wins (easy, medium, hard): {save.EasyMyWins}, {save.MediumMyWins}, {save.HardMyWins}; lost: {save.EasyEnemyWins}, {save.MediumEnemyWins}, {save.HardEnemyWins}");
Console.WriteLine($"balance (baseRacket): {save.baseRacket}");

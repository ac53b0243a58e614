using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scene (build index 2), built from the scripts and joined as the scene joins them: the
/// save; the ball; the player's racket on the left and the other on the right; the walls; the Red
/// goal behind the right racket and the Blue one behind the left, each with ReStart; GameManager;
/// WinsManager, sharing the lamps with GoalSettings.
/// </summary>
public class GameScene
{
    public GameObject ball, player, computer, top, down, red, blue;
    public Ball ballScript;
    public GoalSettings goals;
    public GameManager game;
    public WinsManager wins;

    /// <summary>Registers the scene's builder and loads the scene.</summary>
    public GameScene() => Host.Load(2, Build);

    void Build()
    {
        new GameObject("LoadSaveManager").AddComponent<LoadSaveManager>();

        ball = new GameObject("Ball");
        ball.AddComponent<Rigidbody2D>();
        ballScript = Make<Ball>(ball);
        goals = Make<GoalSettings>(ball);

        player = Racket("playerRacket", -8f);
        Make<playerRacket>(player);
        computer = Racket("computerRacket", 8f);
        Host.Set(Make<computerRacket>(computer), "ball", ball.GetComponent<Rigidbody2D>());

        top = Tagged("Top", 0f, 5f);
        down = Tagged("Down", 0f, -5f);
        red = Tagged("Red", 10f, 0f);
        blue = Tagged("Blue", -10f, 0f);

        game = new GameObject("GameManager").AddComponent<GameManager>();
        Host.Set(game, "gmball", ball);
        Host.Set(game, "ball", ballScript);
        Host.Set(game, "blueRacket", player.GetComponent<racket>());
        Host.Set(game, "redRacket", computer.GetComponent<racket>());
        foreach (var goal in new[] { red, blue })
        {
            var restart = goal.AddComponent<ReStart>();
            restart.game = game;
            Host.Set(restart, "gmball", ball);
        }

        wins = new GameObject("WinsManager").AddComponent<WinsManager>();
        Host.Set(wins, "myLamps", Host.Get<Image[]>(goals, "myLamps"));
        Host.Set(wins, "enemyLamps", Host.Get<Image[]>(goals, "enemyLamps"));
        Host.Set(wins, "gmball", ball);
        Host.Fill(wins);
    }

    static T Make<T>(GameObject holder) where T : MonoBehaviour
    {
        var script = holder.AddComponent<T>();
        Host.Fill(script);
        return script;
    }

    static GameObject Tagged(string tag, float x, float y)
    {
        var thing = new GameObject(tag) { tag = tag };
        thing.transform.position = new Vector3(x, y, 0f);
        return thing;
    }

    static GameObject Racket(string tag, float x)
    {
        var racketObject = Tagged(tag, x, 0f);
        racketObject.AddComponent<Rigidbody2D>();
        Make<racket>(racketObject);
        return racketObject;
    }
}

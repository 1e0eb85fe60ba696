// The host's part: the scenes, the intro, typed input and the screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Program
{
    /// <summary>
    /// Each label is its own object with only a Text component, which the print loop below shows as
    /// "name: text".
    /// </summary>
    static Text Label(string name) => new GameObject(name, typeof(Text)).GetComponent<Text>();

    public static void Main()
    {
        // Frame runs a builder after LoadScene names it, and it empties the object list first, so
        // each builder fills a fresh scene.
        SceneManager.scenes["MainMenu"] = () =>
        {
            var menu = new GameObject("Menu", typeof(MainMenuController), typeof(ExitButton)).GetComponent<MainMenuController>();
            menu.highScoreLabel = Label("High score");
            menu.lastScoreLabel = Label("Last score");
        };
        SceneManager.scenes["Game"] = () =>
        {
            var game = new GameObject("Game", typeof(GameController)).GetComponent<GameController>();
            game.scoreLabel = Label("Score");
            var car = new GameObject("Car", typeof(Rigidbody2D), typeof(CarComponent)) { transform = { position = new Vector3(0, -3, 0) } };
            car.GetComponent<CarComponent>().game = game;
            // A bare child with no Rigidbody2D or Text, so it is never printed and never collides.
            new GameObject("Part").transform.parent = car.transform;
            var spawner = new GameObject("Spawner", typeof(SpawnerComponent)) { transform = { position = new Vector3(-1, -2.2f, 0) } }.GetComponent<SpawnerComponent>();
            spawner.game = game;
            spawner.nextBallLabel = Label("Next ball");
            // The overlap test treats scale as full size, so the ground spans x −20 to 20 and y
            // −5.5 to −4.5.
            new GameObject("Ground", typeof(Rigidbody2D)) { layer = 10, transform = { position = new Vector3(0, -5, 0), localScale = new Vector3(40, 1, 1) } };
            // An asset that Instantiate copies, kept out of the scene.
            spawner.ball = new GameObject("Ball", typeof(Rigidbody2D), typeof(BallComponent)) { transform = { localScale = new Vector3(0.5f, 0.5f, 1) } };
            // The constructor added it to objects. Once it is removed, it gets no Start,
            // FixedUpdate or Update calls, takes part in no collisions and is not printed.
            SceneManager.objects.Remove(spawner.ball);
        };
        // One frame runs before the first line is read, so a scene the intro requests through
        // LoadScene is built and started first.
        new StartGameBehaviour().OnStateEnter(new Animator(), default, 0);
        SceneManager.Frame();
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A leading number sets how many frames the line runs, otherwise one. For example, "20
            // left up" runs 20 frames with horizontal −1 and vertical 1.
            int frames = int.TryParse(words.FirstOrDefault(), out var n) ? n : 1;
            Input.horizontal = words.Contains("right") ? 1 : words.Contains("left") ? -1 : 0;
            Input.vertical = words.Contains("up") ? 1 : words.Contains("down") ? -1 : 0;
            // Frame clears keyDown at the end of its step, so escape is seen only in the first
            // frame of the line.
            Input.keyDown = words.Contains("escape") ? KeyCode.Escape : null;
            if (words.Contains("start"))
            {
                GameObject.FindObjectOfType<MainMenuController>()?.StartGame();
            }
            if (words.Contains("exit"))
            {
                GameObject.FindObjectOfType<ExitButton>()?.Quit();
            }
            for (int i = 0; i < frames && !Application.quit; i++)
            {
                SceneManager.Frame();
            }
            // After the line's frames, objects are printed in list order: labels as text, and
            // bodies as position to one decimal plus x scale.
            foreach (var g in SceneManager.objects)
            {
                var (p, label) = (g.transform.position, g.GetComponent<Text>());
                Console.Write(label ? $"{g.name}: {label.text}\n" : "");
                Console.Write(g.GetComponent<Rigidbody2D>() ? $"{g.name} at {p.x:F1}, {p.y:F1} scale {g.transform.localScale.x}\n" : "");
            }
        }
    }
}

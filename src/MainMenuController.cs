/*
 * Shows the last and best scores, starts the game or quits. The scores are kept in static fields
 * so they survive scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour
{
    public static int lastScore = 0;
    public static int highScore;
    public Text lastScoreLabel;
    public Text highScoreLabel;

    // Start is called before the first frame update
    public void Start()
    {
        // Either label may be unassigned, so each is only set when it is present.
        if (highScoreLabel != null)
        {
            highScoreLabel.text = highScore.ToString();
        }
        if (lastScoreLabel != null)
        {
            lastScoreLabel.text = lastScore.ToString();
        }
    }

    // Update is called once per frame
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitGame();
        }
    }

    /// <summary>
    /// The last score is always replaced. The high score only rises, and a tie leaves it unchanged.
    /// </summary>
    public static void RegisterScore(int score)
    {
        lastScore = score;
        if (score > highScore)
        {
            highScore = score;
        }
    }

    public void StartGame()
    {
        SceneManager.LoadScene("Game");
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}

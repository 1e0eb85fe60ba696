using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public Text scoreLabel;
    private int score;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public int GetScore()
    {
        return score;
    }

    public void AddPoints(int points)
    {
        score += points;
    }

    // Update is called once per frame
    void Update()
    {
        // The label is rebuilt every frame, whether or not the score changed.
        scoreLabel.text = "SCORE: " + score;
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The score is stored in a static field before loading, because this object and its
            // score are gone after the scene changes.
            MainMenuController.RegisterScore(score);
            SceneManager.LoadScene("MainMenu");
        }
    }
}

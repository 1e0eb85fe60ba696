/*
 * Spawns the ball prefab at this object's position on a shrinking timer and shows the seconds
 * left, rounded up.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpawnerComponent : MonoBehaviour
{
    public GameController game;
    public GameObject ball;
    private float initialDelay = 5f;
    private float decreaseDelay = 0.5f;
    private float nextDelay;
    private float currentDelay;
    public Text nextBallLabel;

    // Start is called before the first frame update
    void Start()
    {
        nextDelay = initialDelay;
        // The first ball comes after 2 seconds, whatever initialDelay is.
        currentDelay = 2;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {
        currentDelay -= Time.fixedDeltaTime;
        if (currentDelay < 0)
        {
            Instantiate(ball, transform.position, Quaternion.identity);
            currentDelay = nextDelay;
            // Each gap is 0.5 shorter than the last but never below 1. After the first ball at 2
            // s, the gaps run 5, 4.5, 4 and so on down to 1.
            nextDelay = Mathf.Max(1, nextDelay - decreaseDelay);
        }
        // For example, 3.2 seconds left is shown as 4.
        nextBallLabel.text = "NEXT BALL IN: " + Mathf.Ceil(currentDelay).ToString();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.GetComponent<BallComponent>())
        {
            Destroy(collision.gameObject);
            game.AddPoints(100);
        }
    }
}

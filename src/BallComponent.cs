/*
 * Launches a ball with a random velocity and ends the round when it hits something on layer 10.
 * The car is removed, and after one second the score is recorded and the main menu loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BallComponent : MonoBehaviour
{
    private Rigidbody2D r;
    private float DX = 2f;
    private float DY = 2f;

    // Start is called before the first frame update
    void Start()
    {
        r = GetComponent<Rigidbody2D>();
        // Each axis gets up to 2 added or taken away, so x lies in 24 to 28 and y in -22 to -18.
        r.velocity = new Vector2(26f + Random.Range(-DX, DX), -20f + Random.Range(-DY, DY));
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.layer == 10)
        {
            StartCoroutine(GameOver());
        }
    }

    IEnumerator GameOver()
    {
        CarComponent car = FindObjectOfType<CarComponent>();
        if (car)
        {
            // The car may already be gone, so the null check keeps Destroy from being called on
            // nothing.
            Destroy(car.gameObject);
        }
        yield return new WaitForSeconds(1);
        MainMenuController.RegisterScore(FindObjectOfType<GameController>().GetScore());
        SceneManager.LoadScene("MainMenu");
    }
}

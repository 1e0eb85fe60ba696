/*
 * Steers a car from the raw input axes and scores 100 points for each ball it touches, destroying
 * the ball.
 */
using UnityEngine;

public class CarComponent : MonoBehaviour
{
    public GameController game;
    private Rigidbody2D r;
    private float CLAMP_DX = 10;
    private float CLAMP_DY = 5;
    
    // Start is called before the first frame update
    void Start()
    {
        r = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        float dx = Input.GetAxisRaw("Horizontal");
        float dy = Input.GetAxisRaw("Vertical");
        r.velocity += new Vector2(dx, dy);
        // Input is added to the velocity every frame, and the result is clamped to ±10
        // horizontally and ±5 vertically.
        r.velocity = new Vector2(
            Mathf.Clamp(r.velocity.x, -CLAMP_DX, CLAMP_DX),
            Mathf.Clamp(r.velocity.y, -CLAMP_DY, CLAMP_DY)
        );
        // The car faces right unless it moves left faster than 0.2, and the child named Part gets
        // the same scale.
        transform.localScale = new Vector3(r.velocity.x > -0.2f ? 1 : -1, 1, 1);
        transform.Find("Part").localScale = transform.localScale;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<BallComponent>())
        {
            Destroy(collision.gameObject);
            game.AddPoints(100);
        }
    }
}

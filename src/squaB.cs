using UnityEngine;

public class squaB : MonoBehaviour
{
    public SpriteRenderer colorsp;
    public SpriteRenderer sp;
    public int getscore;
    public bgB bgctr;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Call this right after spawning so the value, sprites and owning cell are set before any
    /// pickup.
    /// </summary>
    public void oncreate(Sprite sprite, int score, Sprite c_sp, bgB bg)
    {
        sp.sprite = sprite;
        getscore = score;
        colorsp.sprite = c_sp;
        bgctr = bg;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Player B's token must also be tagged "PlayerA" for this tile to react to it.
        if (collision.tag == "PlayerA")
        {
            // The colliding object must carry ScoreB. Negative values lower its score.
            collision.GetComponent<ScoreB>().score += getscore;
            Destroy(gameObject);
            bgctr.deltime();
        }
    }
}

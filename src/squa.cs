using UnityEngine;

public class squa : MonoBehaviour
{
    public SpriteRenderer colorsp;
    public SpriteRenderer sp;
    public int getscore;
    public bg bgctr;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Must be called right after Instantiate. The cell set here is needed for the respawn when the
    /// tile is collected.
    /// </summary>
    public void oncreate(Sprite sprite, int score, Sprite c_sp,bg bg)
    {
        sp.sprite = sprite;
        getscore = score;
        colorsp.sprite = c_sp;
        bgctr = bg;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "PlayerA")
        {
            // The colliding object must carry a Score component. The value may be negative.
            collision.GetComponent<Score>().score += getscore;
            Destroy(gameObject);
            // Destroy is deferred to the frame's end, so calling into bgctr afterwards still
            // works. That call schedules the respawn of this cell.
            bgctr.deltime();
        }
    }
}

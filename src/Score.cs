using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public Text myScore;
    public int score;
    public int scoreAll;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The total starts from a base of 12. The ending only triggers on exactly 30, so a jump
        // past it by a multi-point tile never loads End1.
        scoreAll = 12 + score;
        myScore.text = " "+ scoreAll.ToString();
        if (scoreAll == 30)
            {
                SceneManager.LoadScene("End1");
            }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Star")
        {
            score += 5;
            Destroy(collision.gameObject);
        }
    }
}

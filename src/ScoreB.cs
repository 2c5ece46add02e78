using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoreB : MonoBehaviour
{
    public Text scoreB;
    public int score;
    public int scoreAll;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // B starts at 60 and its score falls as it collects. End2 loads only when the total is
        // exactly 30.
        scoreAll = score + 60;
        scoreB.text = " "+ scoreAll.ToString();
        if (scoreAll == 30)
            {
                SceneManager.LoadScene("End2");
            }
    }
    
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Star")
        {
            score -= 5;
            Destroy(collision.gameObject);
        }
    }
}

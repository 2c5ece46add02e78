using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Square3 : MonoBehaviour
{
    /// <summary>
    /// Static, so all Square3 instances add to one shared count.
    /// </summary>
    public static int squareA3;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "PlayerA")
        {
            Debug.Log("13");
            squareA3 += 3;
            Debug.Log("23");
            // Each PlayerA contact during the 3-second delay counts again.
            Destroy(gameObject,3);
        }
    }
}

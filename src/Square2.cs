using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Square2 : MonoBehaviour
{
    /// <summary>
    /// The static tally is shared by every instance and survives scene reloads within the session.
    /// </summary>
    public static int squareA2;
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
            Debug.Log("12");
            squareA2 += 2;
            Debug.Log("22");
            // The delayed destroy leaves the object in place for 3 seconds, so further PlayerA
            // contacts in that time add to the tally again.
            Destroy(gameObject,3);
        }
    }
}

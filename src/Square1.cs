/*
 * On contact with PlayerA, adds 1 to a count shared by every Square1, destroys this square after 3
 * seconds, and respawns a Square1 from Resources where it started.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Square1 : MonoBehaviour
{
    public int boolNum;
    public Vector3 otherVector3;
    private Vector3 spawnPosition;
    public static int squareA1;
    // Start is called before the first frame update
    void Start()
    {
        spawnPosition = gameObject.GetComponent<Transform>().position;
    }

    // Update is called once per frame
    void Update()
    {
        if (boolNum == 1)
        {
            // The 2-second respawn fires before the 3-second Destroy, while this object still
            // exists; boolNum is cleared so the next frame does not schedule it again.
            Invoke("InstantiateNewSquare", 2);
            Debug.Log("33333");
            boolNum = 0;
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "PlayerA")
        {
            Debug.Log("11");
            squareA1 += 1;
            Debug.Log("21");
            Destroy(gameObject,3);
            boolNum = 1;
        }
    }

    private void InstantiateNewSquare()
    {
        Debug.Log("22222");
        Instantiate(Resources.Load("Square1"), spawnPosition, transform.rotation);
    }
}

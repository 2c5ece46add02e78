/*
 * Clicking this object loads the Level scene; Restart loads Start and destroys the object named
 * Music.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameStart : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnMouseDown()
    {
        SceneManager.LoadScene("Level");
    }

    public void Restart()
    {
        SceneManager.LoadScene("Start");
        Destroy(GameObject.Find("Music"));
    }
}

using UnityEngine;

public class Movement : MonoBehaviour
{
    public float stepNum = 1.5f;
    public GameObject gameObjectA;
    public GameObject gameObjectB;
    Vector3 transformA;
    Vector3 transformB;
    public AudioClip clip;
    public AudioSource source;

    // Start is called before the first frame update
    void Start()
    {
        // Positions are cached at start and moved by fixed steps, so any other change to these
        // transforms is overwritten on the next key press.
        transformA = gameObjectA.GetComponent<Transform>().position;
        transformB = gameObjectB.GetComponent<Transform>().position;
    }

    // Update is called once per frame
    void Update()
    {
        // Each key only moves the token while it is inside that axis limit. Because the check runs
        // before the step, the token can end one step past the limit. With step 1.5, starting at x
        // -4.5 allows one more move to -6.0.
        if (Input.GetKeyDown(KeyCode.A) && transformA.x > -6.0f)
        {
            transformA += new Vector3(-stepNum, 0.0f, 0.0f);
            gameObjectA.GetComponent<Transform>().position = transformA;
            source.PlayOneShot(clip);
        }

        if (Input.GetKeyDown(KeyCode.W) && transformA.y < 1.5f)
        {
            transformA += new Vector3(0.0f, stepNum, 0.0f);
            gameObjectA.GetComponent<Transform>().position = transformA;
            source.PlayOneShot(clip);
        }

        if (Input.GetKeyDown(KeyCode.S) && transformA.y > -3.0f)
        {
            transformA += new Vector3(0.0f, -stepNum, 0.0f);
            gameObjectA.GetComponent<Transform>().position = transformA;
            source.PlayOneShot(clip);
        }

        // The limit uses a floating comparison with float steps. Small rounding in x can decide
        // whether the last step is allowed.
        if (Input.GetKeyDown(KeyCode.D) && transformA.x < -1.7f && transformA.y >= -3.15)
        {
            transformA += new Vector3(stepNum, 0.0f, 0.0f);
            gameObjectA.GetComponent<Transform>().position = transformA;
            source.PlayOneShot(clip);
        }

        // Player B uses the arrow keys with its own limits, so the two tokens stay in separate
        // halves of the board.
        if (Input.GetKeyDown(KeyCode.RightArrow) && transformB.x < 5.5)
        {
            transformB += new Vector3(stepNum, 0.0f, 0.0f);
            gameObjectB.GetComponent<Transform>().position = transformB;
            source.PlayOneShot(clip);
        }

        if (Input.GetKeyDown(KeyCode.UpArrow) && transformB.y < 0.5)
        {
            transformB += new Vector3(0.0f, stepNum, 0.0f);
            gameObjectB.GetComponent<Transform>().position = transformB;
            source.PlayOneShot(clip);
        }

        if (Input.GetKeyDown(KeyCode.DownArrow) && transformB.y > -2.0f)
        {
            transformB += new Vector3(0.0f, -stepNum, 0.0f);
            gameObjectB.GetComponent<Transform>().position = transformB;
            source.PlayOneShot(clip);
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow) && transformB.x > 2.0f && transformB.y > -3.15)
        {
            transformB += new Vector3(-stepNum, 0.0f, 0.0f);
            gameObjectB.GetComponent<Transform>().position = transformB;
            source.PlayOneShot(clip);
        }
    }
}

/*
 * Moves two pieces one step per key press: W, A, S and D move A, the arrow keys move B, and each
 * move plays the clip once. Start caches both positions; every press changes the cached copy,
 * writes it back to the transform, and the bounds are tested on that copy rather than on the live
 * transform.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public float stepNum = 1.5f;
    public GameObject gameObjectA;
    public GameObject gameObjectB;
    Vector3 positionA;
    Vector3 positionB;
    public AudioClip clip;
    public AudioSource source;

    // Start is called before the first frame update
    void Start()
    {
        positionA = gameObjectA.GetComponent<Transform>().position;
        positionB = gameObjectB.GetComponent<Transform>().position;
    }

    // Update is called once per frame
    void Update()
    {
        // Bounds are strict: with stepNum 1.5, A at x -4.5 can step to -6.0, and from there the A
        // key does nothing.
        if (Input.GetKeyDown(KeyCode.A) && positionA.x > -6.0f)
        {
            positionA += new Vector3(-stepNum, 0.0f, 0.0f);
            gameObjectA.GetComponent<Transform>().position = positionA;
            source.PlayOneShot(clip);
        }

        if (Input.GetKeyDown(KeyCode.W) && positionA.y < 1.5f)
        {
            positionA += new Vector3(0.0f, stepNum, 0.0f);
            gameObjectA.GetComponent<Transform>().position = positionA;
            source.PlayOneShot(clip);
        }

        if (Input.GetKeyDown(KeyCode.S) && positionA.y > -3.0f)
        {
            positionA += new Vector3(0.0f, -stepNum, 0.0f);
            gameObjectA.GetComponent<Transform>().position = positionA;
            source.PlayOneShot(clip);
        }

        // Right moves need x below -1.7 and y at least -3.15; one step from x -2.0 still lands at
        // -0.5.
        if (Input.GetKeyDown(KeyCode.D) && positionA.x < -1.7f && positionA.y >= -3.15)
        {
            positionA += new Vector3(stepNum, 0.0f, 0.0f);
            gameObjectA.GetComponent<Transform>().position = positionA;
            source.PlayOneShot(clip);
        }

        if (Input.GetKeyDown(KeyCode.RightArrow) && positionB.x < 5.5)
        {
            positionB += new Vector3(stepNum, 0.0f, 0.0f);
            gameObjectB.GetComponent<Transform>().position = positionB;
            source.PlayOneShot(clip);
        }

        // B stops rising one step lower than A: y must be under 0.5, not 1.5.
        if (Input.GetKeyDown(KeyCode.UpArrow) && positionB.y < 0.5)
        {
            positionB += new Vector3(0.0f, stepNum, 0.0f);
            gameObjectB.GetComponent<Transform>().position = positionB;
            source.PlayOneShot(clip);
        }

        if (Input.GetKeyDown(KeyCode.DownArrow) && positionB.y > -2.0f)
        {
            positionB += new Vector3(0.0f, -stepNum, 0.0f);
            gameObjectB.GetComponent<Transform>().position = positionB;
            source.PlayOneShot(clip);
        }

        // Left moves for B need x above 2.0 and y above -3.15, mirroring the D rule for A.
        if (Input.GetKeyDown(KeyCode.LeftArrow) && positionB.x > 2.0f && positionB.y > -3.15)
        {
            positionB += new Vector3(-stepNum, 0.0f, 0.0f);
            gameObjectB.GetComponent<Transform>().position = positionB;
            source.PlayOneShot(clip);
        }
    }
}

using UnityEngine;

public class ChangeColor : MonoBehaviour
{
    public float speed = 1.75f;
    public float changeColorNum;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void FixedUpdate()
    {
        // Runs once per physics step until the counter reaches 255, then the colour stays fixed.
        if (changeColorNum < 255)
        {
            // Each channel is (255 - n) * speed / 255. With speed 1.75 it starts at 1.75, which
            // Color treats as above full white, and reaches 0 at n = 255. The sprite fades to
            // black in 255 fixed steps.
            GetComponent<SpriteRenderer>().color = new Color((255 - changeColorNum)*speed / 255, (255 - changeColorNum)*speed / 255, (255 - changeColorNum)*speed / 255);
            changeColorNum++;
        }
    }
}

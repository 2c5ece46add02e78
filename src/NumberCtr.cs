/*
 * Rolls random tile values and finds their sprites. getvalue picks a size and a sign, getsprite
 * returns the sprite whose name matches the value's text, and getcolorsprite picks a colour sprite
 * by sign.
 */
using UnityEngine;

public class NumberCtr : MonoBehaviour
{
    public Sprite[] colcorspritel;
    public Sprite[] allsprites;
    public int rate;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public int getvalue()
    {
        int value = 0;
        int zhi = Random.Range(0, 10);
        int fu = Random.Range(0, 10);
        // fu is 0 to 9, so rate counts tenths of positive results: rate 7 makes 70% of values
        // positive.
        if (fu < rate)
        {
            fu = 1;
        }
        else
        {
            fu = -1;
        }

        // zhi 0 to 1 gives size 3 (20%), 2 to 6 gives 1 (50%), and 7 to 9 gives 2 (30%).
        if (zhi < 2)
        {
            value = 3 * fu;
        }
        else if (zhi < 7)
        {
            value = 1 * fu;
        }
        else
        {
            value = 2 * fu;
        }

        return value;
    }

    public Sprite getsprite(int value)
    {
        for (int i = 0; i < allsprites.Length; i++)
        {
            if (allsprites[i].name == value.ToString())
            {
                return allsprites[i];
            }
        }

        Debug.Log("tupian meizaodao:" + value.ToString());
        return null;
    }

    public Sprite getcolorsprite(int value)
    {
        if (value < 0)
        {
            return colcorspritel[0];
        }

        return colcorspritel[1];
    }
}

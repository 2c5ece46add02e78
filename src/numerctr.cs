/*
 * Rolls tile values and finds their sprites like NumberCtr, but the sign chance is fixed rather
 * than set by a rate field.
 */
using UnityEngine;

public class numerctr : MonoBehaviour
{
    public Sprite[] colcorspritel;
    public Sprite[] allsprites;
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
        // fu is -1, 0, 1 or 2; all but -1 become 1, so values are negative 25% of the time.
        int fu = Random.Range(-1, 3);
        if (fu >= 0)
        {
            fu = 1;
        }

        // zhi 0 to 1 gives size 3, 2 to 6 gives 1, and 7 to 9 gives 2.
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

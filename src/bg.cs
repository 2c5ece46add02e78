/*
 * Refills this grid cell after its tile is taken. deltime schedules two steps: at half of waittime
 * a copy of XX appears on the cell with a 1-in-10 chance, and at the full waittime creator makes a
 * new tile at (x, y) and the copy is removed.
 */
using UnityEngine;

public class bg : MonoBehaviour
{
    public creator creator;
    public creatorB creatorB;
    public float waittime = 5f;
    public int x;
    public int y;
    public GameObject XX;
    public GameObject clonexx;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void deltime()
    {
        Invoke("cretestart", waittime / 2);
        Invoke("cretea", waittime);
    }

    private void cretea()
    {
        creator.createinpos(x, y, this);
        if (clonexx != null)
        {
            Destroy(clonexx);
            clonexx = null;
        }
    }

    private void cretestart()
    {
        var result = Random.Range(0, 10);
        if (result < 1)
        {
            clonexx = Instantiate(XX, transform.parent);
            clonexx.transform.localPosition = transform.localPosition;
        }
    }
}

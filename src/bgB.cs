/*
 * Refills a grid cell of the B board: at half of waittime a copy of XX appears here with a 1-in-10
 * chance, and at the full waittime creatorB builds a new tile at (x, y) and the copy is removed.
 */
using UnityEngine;

public class bgB : MonoBehaviour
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
        // With waittime 5, the copy check runs at 2.5 s and the refill at 5 s.
        Invoke("cretestart", waittime / 2);
        Invoke("creteaB", waittime);
    }

    private void creteaB()
    {
        creatorB.createinposB(x, y, this);
        if (clonexx != null)
        {
            Destroy(clonexx);
            clonexx = null;
        }
    }

    private void cretestart()
    {
        int result = Random.Range(0, 10);
        if (result < 1)
        {
            clonexx = Instantiate(XX, transform.parent);
            clonexx.transform.localPosition = transform.localPosition;
        }
    }
}

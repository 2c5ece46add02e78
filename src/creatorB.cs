using UnityEngine;

public class creatorB : MonoBehaviour
{
    public GameObject pres;
    public float hor_dis;
    public float ver_dis;
    public float squa_size = 1f;
    public int rowcount = 4;
    public int gridcount = 4;
    public NumberCtr nc;
    public GameObject bggrid;
    // Start is called before the first frame update
    void Start()
    {
        createsqu();
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Same as creator.createinpos, but it spawns squaB tiles linked to a bgB cell.
    /// </summary>
    public void createinposB(int x, int y, bgB bg)
    {
        GameObject tile = Instantiate(pres, transform);
        // Spacing is the gap plus the tile size on each axis, matching createsqu, so the respawn
        // lands on its original cell.
        Vector2 newpos = new Vector2(x * (hor_dis + squa_size), y * (ver_dis + squa_size));
        tile.transform.localPosition = newpos;

        int value = nc.getvalue();
        tile.GetComponent<squaB>().oncreate(nc.getsprite(value), value, nc.getcolorsprite(value), bg);
    }

    public void createsqu()
        //决定一张行数图“一共16张图”多行多列
    {
        // The integer range gives 4..9, and the rest of the rowcount * gridcount cells go to the
        // other count.
        int truezhi = Random.Range(4, 10);
        int falsezhi = rowcount * gridcount - truezhi;

        for (int y = 0; y < rowcount; y++)
            //把16张图变成表格且间距是合理的
        {
            for (int x = 0; x < gridcount; x++)
            {
                // zhi is forced once either count reaches zero. It does not affect what is placed.
                int zhi = Random.Range(0, 2);
                if (truezhi == 0)
                {
                    zhi = 1;
                }
                else if (falsezhi == 0)
                {
                    zhi = 0;
                }
                else if (zhi == 0)
                {
                    truezhi--;
                }
                else
                {
                    falsezhi--;
                }

                // The outer loop y is used as the horizontal axis. The stored bgB.x and y follow
                // that order so createinposB puts respawns back in place.
                Vector2 newpos = new Vector2(y * (hor_dis + squa_size), x * (ver_dis + squa_size));
                GameObject bgnew = Instantiate(bggrid, transform);
                bgB bgmain = bgnew.GetComponent<bgB>();
                bgmain.transform.localPosition = newpos;
                bgmain.x = y;
                bgmain.y = x;
                // bgB respawns through creatorB, so this link must be set before any tile is
                // collected.
                bgmain.creatorB = this;
                GameObject tile = Instantiate(pres, transform);
                tile.transform.localPosition = newpos;

                int value = nc.getvalue();
                    tile.GetComponent<squaB>().oncreate(nc.getsprite(value), value, nc.getcolorsprite(value), bgmain);
                    //设置值和给fang块初始化
            }
        }
    }
}

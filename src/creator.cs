using UnityEngine;

public class creator : MonoBehaviour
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
    /// Respawns one tile at grid cell (x, y) and links it to bg so it can respawn again once
    /// collected.
    /// </summary>
    public void createinpos(int x, int y, bg bg)
    {
        GameObject tile = Instantiate(pres, transform);
        // Cell spacing is the gap plus the tile size. With a gap of 0.5 and size 1, cell (2, 1)
        // lands at (3, 1.5).
        Vector2 newpos = new Vector2(x * (hor_dis + squa_size), y * (ver_dis + squa_size));
        tile.transform.localPosition = newpos;

        // Each respawn draws a new value, so a cell's score can change between spawns.
        int value = nc.getvalue();
        tile.GetComponent<squa>().oncreate(nc.getsprite(value), value, nc.getcolorsprite(value),bg);
    }
    public void createsqu()
        //决定一张行数图“一共16张图”多行多列
    {
        // The integer range gives 4..9. The remainder, 7..12 for a 4x4 grid, goes to the other
        // count.
        int truezhi = Random.Range(4, 10);
        int falsezhi = rowcount * gridcount - truezhi;
            
        for (int y = 0; y < rowcount; y++)
            //把16张图变成表格且间距是合理的
        {
            for (int x = 0; x < gridcount; x++)
            {
                // zhi is forced once either count runs out. It does not affect the tile value or
                // position below.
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

                // The outer loop y drives the horizontal axis, so bg.x is set from y and bg.y from
                // x. createinpos takes that same order, which keeps respawns on the same cell.
                Vector2 newpos = new Vector2(y * (hor_dis + squa_size), x * (ver_dis + squa_size));
                GameObject bgnew = Instantiate(bggrid, transform);
                bg bgmain = bgnew.GetComponent<bg>();
                bgmain.transform.localPosition = newpos;
                bgmain.x = y;
                bgmain.y = x;
                // Without this link, bg.cretea would have no creator to respawn through.
                bgmain.creator = this;
                GameObject tile = Instantiate(pres, transform);
                tile.transform.localPosition = newpos;

                int value = nc.getvalue();
                    tile.GetComponent<squa>().oncreate(nc.getsprite(value), value, nc.getcolorsprite(value), bgmain);
                    //设置值和给fang块初始化
            }
        }
    }
}

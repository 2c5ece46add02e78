// The host's part of the game: its four scenes, built in code in place of Unity's scene files.
// Art and sound are blank placeholders: sprites and clips that carry only a name.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Must run before a pending scene is acted on: Engine.Frame looks the pending name up in this
    /// table, and an unregistered name throws KeyNotFoundException there.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Start", BuildStart);
        Engine.AddScene("Level", BuildLevel);
        // Both end scenes share one builder; only the scene name tells them apart.
        Engine.AddScene("End1", BuildEnd);
        Engine.AddScene("End2", BuildEnd);
        // The asset is made by Engine.Prefab, so it stays out of the scene list: it gets no Start
        // or Update, and GameObject.Find cannot see it, but Resources.Load("Square1") returns it.
        Engine.AddAsset("Square1", Pickup<Square1>(Engine.Prefab("Square1"), "Untagged", 0, 0));
    }

    static void BuildStart()
    {
        GameObject music = new GameObject("Music");
        music.AddComponent<BackgroundMusic>();
        music.AddComponent<AudioSource>();
        GameObject title = new GameObject("Title");
        title.AddComponent<GameStart>();
        // Engine.Click only sends OnMouseDown to an object with a Collider2D, so the title needs
        // one to be clickable.
        title.AddComponent<Collider2D>();
    }

    static void BuildLevel()
    {
        // Six number sprites named -3 to 3, with no zero; colour sprite 0 is "negative" and 1 is
        // "positive".
        Sprite[] numbers = new[] { -3, -2, -1, 1, 2, 3 }.Select(v => new Sprite { name = v.ToString() }).ToArray();
        Sprite[] colours = { new Sprite { name = "negative" }, new Sprite { name = "positive" } };
        GameObject marker = Engine.Prefab("XX");
        marker.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "XX" };

        GameObject boardA = new GameObject("BoardA");
        boardA.transform.position = new Vector3(-6, -3, 0);
        creator creator = boardA.AddComponent<creator>();
        creator.hor_dis = creator.ver_dis = 0.5f;
        creator.nc = Numbers(boardA, 7, numbers, colours);
        creator.pres = Engine.Prefab("Tile");
        // The tile prefab holds two SpriteRenderers: colorsp gets the first and sp the second, so
        // GetComponent<SpriteRenderer>() on a tile returns the colour one. Copying the prefab
        // remaps both fields to the copy's own renderers.
        squa squa = creator.pres.AddComponent<squa>();
        squa.colorsp = creator.pres.AddComponent<SpriteRenderer>();
        squa.sp = creator.pres.AddComponent<SpriteRenderer>();
        creator.pres.AddComponent<Collider2D>();
        creator.bggrid = Engine.Prefab("Cell");
        creator.bggrid.AddComponent<bg>().XX = marker;

        GameObject boardB = new GameObject("BoardB");
        boardB.transform.position = new Vector3(1.5f, -3, 0);
        creatorB creatorB = boardB.AddComponent<creatorB>();
        creatorB.hor_dis = creatorB.ver_dis = 0.5f;
        creatorB.nc = Numbers(boardB, 3, numbers, colours);
        creatorB.pres = Engine.Prefab("TileB");
        squaB squaB = creatorB.pres.AddComponent<squaB>();
        squaB.colorsp = creatorB.pres.AddComponent<SpriteRenderer>();
        squaB.sp = creatorB.pres.AddComponent<SpriteRenderer>();
        creatorB.pres.AddComponent<Collider2D>();
        creatorB.bggrid = Engine.Prefab("CellB");
        creatorB.bggrid.AddComponent<bgB>().XX = marker;

        // Both tokens start at y = 3, one step above the top row of cells at y = 1.5 in the tests'
        // layout. TokenA's x of -4.5 is board A's column 1, and TokenB's x of 3 is board B's
        // column 1.
        GameObject tokenA = Token("TokenA", -4.5f, 3);
        tokenA.AddComponent<Score>().myScore = new GameObject("ScoreA").AddComponent<Text>();
        GameObject tokenB = Token("TokenB", 3, 3);
        tokenB.AddComponent<ScoreB>().scoreB = new GameObject("ScoreB").AddComponent<Text>();
        Movement movement = new GameObject("Movement").AddComponent<Movement>();
        movement.gameObjectA = tokenA;
        movement.gameObjectB = tokenB;
        // AudioSource here prints "sound: " and the clip name, so each step shows as "sound:
        // step", which the tests count.
        movement.clip = new AudioClip { name = "step" };
        movement.source = movement.gameObject.AddComponent<AudioSource>();

        // Both stars are named "Square3", so GameObject.Find returns whichever is earlier in the
        // scene list. They sit on the bottom-right cells of boards A and B; Square1 is on board
        // A's cell (0, 0) and Square2 on its cell (0, 2).
        Pickup<Square3>(new GameObject("Square3"), "Star", -1.5f, -3);
        Pickup<Square3>(new GameObject("Square3"), "Star", 6, -3);
        Pickup<Square1>(new GameObject("Square1"), "Untagged", -6, -3);
        Pickup<Square2>(new GameObject("Square2"), "Untagged", -6, 0);
    }

    static void BuildEnd()
    {
        GameObject picture = new GameObject("Picture");
        picture.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "End" };
        picture.AddComponent<ChangeColor>();
        new GameObject("Restart").AddComponent<GameStart>();
    }

    static NumberCtr Numbers(GameObject board, int rate, Sprite[] numbers, Sprite[] colours)
    {
        NumberCtr nc = board.AddComponent<NumberCtr>();
        nc.rate = rate;
        nc.allsprites = numbers;
        nc.colcorspritel = colours;
        return nc;
    }

    // Both tokens are tagged "PlayerA": the tiles and pick-ups react to that tag.
    static GameObject Token(string name, float x, float y)
    {
        GameObject token = new GameObject(name);
        token.tag = "PlayerA";
        token.transform.position = new Vector3(x, y, 0);
        token.AddComponent<Collider2D>();
        return token;
    }

    /// <summary>
    /// The Collider2D lets Engine's contact check see the pick-up; the object is returned so
    /// Register can keep the prefab copy as an asset.
    /// </summary>
    static GameObject Pickup<T>(GameObject pickup, string tag, float x, float y) where T : Component, new()
    {
        pickup.tag = tag;
        pickup.transform.position = new Vector3(x, y, 0);
        pickup.AddComponent<T>();
        pickup.AddComponent<Collider2D>();
        return pickup;
    }
}

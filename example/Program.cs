// Plays the game from typed commands (see README.md): each key word runs one frame with that key
// pressed; after each line one more frame runs and the screen is printed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Lookups are case-sensitive, so only these lower-case words move a token; "W" or "Up" falls
// through to the unknown-word message.
Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode>
{
    ["w"] = KeyCode.W, ["a"] = KeyCode.A, ["s"] = KeyCode.S, ["d"] = KeyCode.D,
    ["up"] = KeyCode.UpArrow, ["down"] = KeyCode.DownArrow, ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow
};
Scenes.Register();
// LoadScene only marks the scene as pending; the Frame below builds it at its end, so Show already
// sees the Start objects.
SceneManager.LoadScene("Start");
Engine.Frame();
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    for (int i = 0; i < words.Length; i++)
    {
        if (keys.TryGetValue(words[i], out KeyCode key))
        {
            Engine.Frame(key);
        }
        else if (words[i] == "click")
        {
            if (Engine.ActiveScene == "Start")
            {
                Engine.Click(GameObject.Find("Title"));
            }
            else if (Engine.ActiveScene != "Level")
            {
                // The end scenes' Restart object has no Collider2D, so Engine.Click would send it
                // nothing; its Restart method is called directly instead.
                GameObject.Find("Restart").GetComponent<GameStart>().Restart();
            }
            Engine.Frame();
        }
        else if (words[i] == "wait" && i + 1 < words.Length && float.TryParse(words[i + 1], out float seconds))
        {
            // Runs frames while the count is below seconds × 50: "wait 2" gives 100 frames, "wait
            // 0.51" gives 26, and zero or a negative number gives none.
            for (int frame = 0; frame < seconds * Engine.FramesPerSecond; frame++)
            {
                Engine.Frame();
            }
            // Skips the number just used; a "wait" without a readable number is reported as
            // unknown, and the next word is then read on its own.
            i++;
        }
        else
        {
            Console.WriteLine("unknown word: " + words[i]);
        }
    }
    Engine.Frame();
    Show();
}

static void Show()
{
    Console.WriteLine("scene: " + Engine.ActiveScene);
    if (Engine.ActiveScene == "Level")
    {
        GameObject tokenA = GameObject.Find("TokenA");
        GameObject tokenB = GameObject.Find("TokenB");
        Console.WriteLine($"A:{tokenA.GetComponent<Score>().myScore.text} at {Where(tokenA)}   B:{tokenB.GetComponent<ScoreB>().scoreB.text} at {Where(tokenB)}");
        string[,] cells = new string[8, 4];
        foreach (bg cell in UnityEngine.Object.FindObjectsOfType<bg>())
        {
            cells[cell.x, cell.y] = cell.clonexx != null ? "X" : ".";
        }
        foreach (bgB cell in UnityEngine.Object.FindObjectsOfType<bgB>())
        {
            cells[4 + cell.x, cell.y] = cell.clonexx != null ? "X" : ".";
        }
        // Tiles are written after the cells, so a tile's sprite name replaces the cell's "." or
        // "X"; board B's indices are shifted by 4 into columns 4–7.
        foreach (squa tile in UnityEngine.Object.FindObjectsOfType<squa>())
        {
            cells[tile.bgctr.x, tile.bgctr.y] = tile.sp.sprite.name;
        }
        foreach (squaB tile in UnityEngine.Object.FindObjectsOfType<squaB>())
        {
            cells[4 + tile.bgctr.x, tile.bgctr.y] = tile.sp.sprite.name;
        }
        // Prints the row with y = 3 first; each entry is padded to three characters, and a
        // five-space gap separates the two boards.
        for (int y = 3; y >= 0; y--)
        {
            Console.WriteLine(string.Concat(Enumerable.Range(0, 8).Select(x => (x == 4 ? "     " : "") + (cells[x, y] ?? ".").PadLeft(3))));
        }
    }
    else if (Engine.ActiveScene != "Start")
    {
        Color colour = GameObject.Find("Picture").GetComponent<SpriteRenderer>().color;
        Console.WriteLine($"picture colour: {colour.r:0.000} {colour.g:0.000} {colour.b:0.000}");
    }
}

static string Where(GameObject token)
{
    return $"({token.transform.position.x}, {token.transform.position.y})";
}

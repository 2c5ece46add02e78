/*
 * Plays the game through the stub Engine under xUnit. Most tests reset the engine, register and
 * load a scene, then drive frames with or without keys and check the active scene, token
 * positions, scores, score texts and dealt tiles. All engine state is static, so each such test
 * starts with Play, whose Engine.Reset clears what the previous test left. Step, Press and Frames
 * differ in how many key frames and empty frames they run, and Sounds counts the step sounds
 * printed during an action.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests
{
    static readonly int[] Values = { -3, -2, -1, 1, 2, 3 };

    /// <summary>
    /// Looked up afresh on each use, since every load builds new token objects; these work only
    /// while Level is the active scene.
    /// </summary>
    static Score A => GameObject.Find("TokenA").GetComponent<Score>();
    static ScoreB B => GameObject.Find("TokenB").GetComponent<ScoreB>();

    /// <summary>
    /// Reset leaves the registered scenes and assets in place, and Register writes them again. This
    /// frame only builds the scene at its end; its behaviours' Start runs in the next frame, which
    /// is why most tests run one more Engine.Frame first.
    /// </summary>
    static void Play(string scene)
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    // Each key press, then the frame in which the token's new contacts are told.
    static void Step(params KeyCode[] keys)
    {
        foreach (KeyCode key in keys)
        {
            Engine.Frame(key);
            Engine.Frame();
        }
    }

    /// <summary>
    /// Runs key frames only, with no empty frame. The exact position compare holds because every
    /// move asserted here is by 1.5, which floats hold exactly: -4.5 + 1.5 = -3.
    /// </summary>
    static void Press(KeyCode key, int times, string token, float x, float y)
    {
        for (int i = 0; i < times; i++)
        {
            Engine.Frame(key);
        }
        Assert.Equal(new Vector3(x, y, 0), GameObject.Find(token).transform.position);
    }

    static int Sounds(Action play)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            play();
        }
        finally
        {
            Console.SetOut(console);
        }
        // Counts by splitting: two "sound: step" lines give three parts, so 2.
        return output.ToString().Split("sound: step").Length - 1;
    }

    static void ToLevel()
    {
        Play("Start");
        Engine.Click(GameObject.Find("Title"));
        Engine.Frame();
    }

    [Fact]
    public void Clicking_the_title_loads_Level()
    {
        ToLevel();
        Assert.Equal("Level", Engine.ActiveScene);
    }

    [Fact]
    public void Restart_from_an_end_scene_loads_Start_with_a_single_Music()
    {
        ToLevel();
        // A's text is 12 plus its score (see the later test), so 18 shows 30, and this frame loads
        // End1.
        A.score = 18;
        Engine.Frame();
        GameObject.Find("Restart").GetComponent<GameStart>().Restart();
        Engine.Frame();
        Assert.Equal("Start", Engine.ActiveScene);
        // The Music object is kept across loads and BuildStart makes another, yet only one
        // BackgroundMusic may remain in Start.
        Assert.Single(Object.FindObjectsOfType<BackgroundMusic>());
    }

    [Fact]
    public void The_Start_scenes_Music_survives_the_loads_of_Level_and_End2()
    {
        Play("Start");
        GameObject music = GameObject.Find("Music");
        Engine.Click(GameObject.Find("Title"));
        Engine.Frame();
        Assert.Same(music, GameObject.Find("Music"));
        // B's text is 60 plus its score, so -30 shows 30, and the frame loads End2.
        B.score = -30;
        Engine.Frame();
        Assert.Equal("End2", Engine.ActiveScene);
        Assert.Same(music, GameObject.Find("Music"));
    }

    [Fact]
    public void Key_S_steps_token_A_onto_board_A_with_a_sound()
    {
        Play("Level");
        Assert.Equal(1, Sounds(() => Press(KeyCode.S, 1, "TokenA", -4.5f, 1.5f)));
    }

    [Fact]
    public void Key_down_steps_token_B_onto_board_B_with_a_sound()
    {
        Play("Level");
        Assert.Equal(1, Sounds(() => Press(KeyCode.DownArrow, 1, "TokenB", 3, 1.5f)));
    }

    [Fact]
    public void Each_key_stops_at_the_edge_of_its_board()
    {
        Play("Level");
        // Scores far below and above keep the shown totals away from 30 while tiles are taken, so
        // the level cannot end mid-test.
        A.score = -100;
        B.score = 100;
        int sounds = Sounds(() =>
        {
            Press(KeyCode.S, 6, "TokenA", -4.5f, -3);
            Press(KeyCode.A, 3, "TokenA", -6, -3);
            Press(KeyCode.D, 5, "TokenA", -1.5f, -3);
            Press(KeyCode.W, 5, "TokenA", -1.5f, 1.5f);
            Press(KeyCode.DownArrow, 6, "TokenB", 3, -3);
            Press(KeyCode.RightArrow, 3, "TokenB", 6, -3);
            Press(KeyCode.LeftArrow, 5, "TokenB", 1.5f, -3);
            Press(KeyCode.UpArrow, 5, "TokenB", 1.5f, 1.5f);
        });
        // Moves that happen, by the asserted positions: A goes from 3 to -3 in four steps, then
        // one left, three right and three up; B goes four down, two right, three left and three
        // up. Blocked presses make no sound.
        Assert.Equal(4 + 1 + 3 + 3 + 4 + 2 + 3 + 3, sounds);
    }

    /// <summary>
    /// Each board must have 16 cells with distinct indices, 1.5 apart from (left, -3): on board A,
    /// cell (2, 1) sits at (-3, -1.5). Each tile must lie on its own cell and show its value's
    /// sprite and a colour chosen by sign.
    /// </summary>
    static void AssertDealt(float left, (int x, int y, Component cell)[] cells, (Component cell, Component tile, int value, SpriteRenderer number, SpriteRenderer colour)[] tiles)
    {
        Assert.Equal(16, cells.Length);
        Assert.Equal(16, cells.Select(c => (c.x, c.y)).Distinct().Count());
        foreach (var c in cells)
        {
            Assert.Equal(new Vector3(left + 1.5f * c.x, -3 + 1.5f * c.y, 0), c.cell.transform.position);
        }
        Assert.Equal(16, tiles.Length);
        Assert.Equal(16, tiles.Select(t => t.cell).Distinct().Count());
        foreach (var t in tiles)
        {
            Assert.Equal(t.cell.transform.position, t.tile.transform.position);
            Assert.Equal(t.value.ToString(), t.number.sprite.name);
            Assert.Equal(t.value < 0 ? "negative" : "positive", t.colour.sprite.name);
        }
    }

    [Fact]
    public void Board_A_is_dealt_a_tile_on_each_of_its_16_cells()
    {
        Play("Level");
        Engine.Frame();
        AssertDealt(-6, Object.FindObjectsOfType<bg>().Select(c => (c.x, c.y, (Component)c)).ToArray(),
            Object.FindObjectsOfType<squa>().Select(t => ((Component)t.bgctr, (Component)t, t.getscore, t.sp, t.colorsp)).ToArray());
    }

    [Fact]
    public void Board_B_is_dealt_a_tile_on_each_of_its_16_cells()
    {
        Play("Level");
        Engine.Frame();
        AssertDealt(1.5f, Object.FindObjectsOfType<bgB>().Select(c => (c.x, c.y, (Component)c)).ToArray(),
            Object.FindObjectsOfType<squaB>().Select(t => ((Component)t.bgctr, (Component)t, t.getscore, t.sp, t.colorsp)).ToArray());
    }

    static void AssertTakenAndRegrown<TCell, TTile>(KeyCode key, Func<int> score, Func<TCell, (int, int)> place, Func<TCell, GameObject> marker, Func<TTile, TCell> cellOf, Func<TTile, int> value) where TCell : Component where TTile : Component
    {
        Play("Level");
        Engine.Frame();
        // Cell (1, 3) is the top-row cell under the token's start; on board A it is at (-6 + 1.5,
        // -3 + 4.5) = (-4.5, 1.5), so one key step lands on it.
        TCell cell = Object.FindObjectsOfType<TCell>().Single(c => place(c) == (1, 3));
        TTile[] Tiles() => Object.FindObjectsOfType<TTile>().Where(t => cellOf(t) == cell).ToArray();
        int taken = value(Tiles().Single());
        Step(key);
        Assert.Equal(taken, score());
        Assert.Empty(Tiles());
        // At 50 frames per second, 125 frames is 2.5 s, and the marker may be gone or still on the
        // cell. After 250 frames in all, it must be gone and one new tile must stand on the cell.
        Frames(125);
        Assert.True(marker(cell) == null || marker(cell).transform.position.Equals(cell.transform.position));
        Frames(125);
        Assert.Null(marker(cell));
        Assert.Equal(cell.transform.position, Tiles().Single().transform.position);
    }

    [Fact]
    public void A_takes_a_tile_and_its_cell_grows_a_new_one_5_s_later()
    {
        AssertTakenAndRegrown<bg, squa>(KeyCode.S, () => A.score, c => (c.x, c.y), c => c.clonexx, t => t.bgctr, t => t.getscore);
    }

    [Fact]
    public void B_takes_a_tile_and_its_cell_grows_a_new_one_5_s_later()
    {
        AssertTakenAndRegrown<bgB, squaB>(KeyCode.DownArrow, () => B.score, c => (c.x, c.y), c => c.clonexx, t => t.bgctr, t => t.getscore);
    }

    [Fact]
    public void A_shows_12_plus_its_score_gains_5_from_a_star_and_wins_at_30()
    {
        Play("Level");
        Engine.Frame();
        Assert.Equal(" 12", A.myScore.text);
        A.score = -100;
        // From (-4.5, 3), four S presses reach board A's bottom row at y = -3, and D moves to
        // column 2; the next D lands on column 3, where both the tile and the star at (-1.5, -3)
        // are met.
        Step(KeyCode.S, KeyCode.S, KeyCode.S, KeyCode.S, KeyCode.D);
        int expected = A.score + Object.FindObjectsOfType<squa>().Single(t => t.bgctr.x == 3 && t.bgctr.y == 0).getscore + 5;
        // Index 1 is the second star in scene order, the one at (6, -3); after A takes the other,
        // Find("Square3") must return this one.
        GameObject starB = Object.FindObjectsOfType<Square3>()[1].gameObject;
        Step(KeyCode.D);
        Assert.Equal(expected, A.score);
        Assert.Equal(" " + (12 + expected), A.myScore.text);
        Assert.Same(starB, GameObject.Find("Square3"));
        A.score = 18;
        Engine.Frame();
        Assert.Equal("End1", Engine.ActiveScene);
    }

    [Fact]
    public void B_shows_60_plus_its_score_loses_5_to_a_star_and_wins_at_30()
    {
        Play("Level");
        Engine.Frame();
        Assert.Equal(" 60", B.scoreB.text);
        B.score = 100;
        // Mirrors A's walk on board B: from (3, 3) to (4.5, -3); the next right arrow reaches the
        // tile and the star at (6, -3).
        Step(KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.RightArrow);
        int expected = B.score + Object.FindObjectsOfType<squaB>().Single(t => t.bgctr.x == 3 && t.bgctr.y == 0).getscore - 5;
        GameObject starA = Object.FindObjectsOfType<Square3>()[0].gameObject;
        Step(KeyCode.RightArrow);
        Assert.Equal(expected, B.score);
        Assert.Equal(" " + (60 + expected), B.scoreB.text);
        Assert.Same(starA, GameObject.Find("Square3"));
        B.score = -30;
        Engine.Frame();
        Assert.Equal("End2", Engine.ActiveScene);
    }

    [Fact]
    public void Only_exactly_30_ends_the_game()
    {
        Play("Level");
        // A at 17 and B at -31 both show 29, then 19 and -29 both show 31; neither ends the level.
        foreach ((int a, int b, string text) in new[] { (17, -31, " 29"), (19, -29, " 31") })
        {
            A.score = a;
            B.score = b;
            Engine.Frame();
            Assert.Equal(text, A.myScore.text);
            Assert.Equal(text, B.scoreB.text);
            Assert.Equal("Level", Engine.ActiveScene);
        }
    }

    [Fact]
    public void Pickups_add_to_their_tallies_and_Square1_grows_again()
    {
        Play("Level");
        A.score = -100;
        int one = Square1.squareA1;
        int two = Square2.squareA2;
        int three = Square3.squareA3;
        // Two S presses reach (-4.5, 0), and A moves to (-6, 0), Square2's place; two more S
        // presses reach Square1 at (-6, -3), and three D presses later reach the star at (-1.5,
        // -3). The tallies are static fields that Reset does not clear, so they are compared with
        // values read first.
        Step(KeyCode.S, KeyCode.S, KeyCode.A);
        Assert.Equal(two + 2, Square2.squareA2);
        Step(KeyCode.S, KeyCode.S);
        Assert.Equal(one + 1, Square1.squareA1);
        // At 100 frames (2 s), a copy named "Square1(Clone)" must stand at (-6, -3);
        // Find("Square1") matches only the original, which must still be there now and gone 50
        // frames later.
        Frames(100);
        Assert.Equal(new Vector3(-6, -3, 0), GameObject.Find("Square1(Clone)").transform.position);
        Assert.NotNull(GameObject.Find("Square1"));
        Frames(50);
        Assert.Null(GameObject.Find("Square1"));
        Step(KeyCode.D, KeyCode.D, KeyCode.D);
        Assert.Equal(three + 3, Square3.squareA3);
    }

    [Fact]
    public void The_end_picture_fades_from_1_75_to_black_in_255_fixed_steps()
    {
        // Loads End1 directly; after the next frame the colour must be 1.75 on each channel. After
        // 254 more frames it must be under 0.01 with equal channels, and 10 further frames must
        // change nothing.
        Play("End1");
        Engine.Frame();
        SpriteRenderer picture = GameObject.Find("Picture").GetComponent<SpriteRenderer>();
        Assert.Equal(new Color(1.75f, 1.75f, 1.75f), picture.color);
        Frames(254);
        Color black = picture.color;
        Assert.True(black.r < 0.01f && black.r == black.g && black.g == black.b);
        Frames(10);
        Assert.Equal(black, picture.color);
    }

    [Fact]
    public void The_second_roller_gives_1_to_3_of_either_sign_and_its_sprites()
    {
        // These components are made without a frame, so their Start never runs; the tests call
        // their methods directly.
        numerctr roller = new GameObject("Roller").AddComponent<numerctr>();
        roller.allsprites = Values.Select(v => new Sprite { name = v.ToString() }).ToArray();
        roller.colcorspritel = new[] { new Sprite(), new Sprite() };
        for (int i = 0; i < 400; i++)
        {
            Assert.Contains(roller.getvalue(), Values);
        }
        Assert.Equal("-2", roller.getsprite(-2).name);
        Assert.Same(roller.colcorspritel[0], roller.getcolorsprite(-1));
        Assert.Same(roller.colcorspritel[1], roller.getcolorsprite(1));
    }

    [Theory]
    [InlineData(10, 1)]
    [InlineData(0, -1)]
    public void NumberCtr_rate_10_is_always_positive_and_0_always_negative(int rate, int sign)
    {
        NumberCtr nc = new GameObject("Numbers").AddComponent<NumberCtr>();
        nc.rate = rate;
        for (int i = 0; i < 400; i++)
        {
            // Multiplying by the sign maps both cases onto 1–3: rate 0 giving -2 checks as 2.
            Assert.Contains(nc.getvalue() * sign, new[] { 1, 2, 3 });
        }
    }

    [Fact]
    public void getsprite_gives_null_when_no_sprite_has_the_values_name()
    {
        NumberCtr nc = new GameObject("Numbers").AddComponent<NumberCtr>();
        nc.allsprites = new[] { new Sprite { name = "1" } };
        Assert.Null(nc.getsprite(2));
    }
}

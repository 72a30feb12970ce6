using System;
using System.Collections.Generic;
using System.Linq;
using GameDeclare;
using UnityEngine;
using Xunit;

// Shared by the *RuleTests: a battle on a level, cells by (x, y) (x 0..4 left to right, y 0..7 bottom up),
// known layouts painted with ColorBlock.setBlockColor.
static class RuleBoard
{
    /// <summary>
    /// One-letter aliases for the block colours keep the painted layouts short; e_puiple is used as
    /// spelled.
    /// </summary>
    public const EDiscAndBlockColor R = EDiscAndBlockColor.e_red, B = EDiscAndBlockColor.e_blue, Y = EDiscAndBlockColor.e_yellow,
        G = EDiscAndBlockColor.e_green, P = EDiscAndBlockColor.e_puiple;

    // level is 0-based (PlayerData's CurrentLevel); the board is full and settled after Play
    public static void battle(int level, params (string key, int value)[] prefs)
    {
        // The level always goes in as the last pref, after the caller's own.
        Play.start(prefs.Append(("CurrentLevel", level)).ToArray());
        // The 1.5 s wait lets the board fill and settle before a test paints or taps.
        Play.run("click PlayBtn\nwait 1.5");
    }

    public static GameGrid grid(int x, int y)
    {
        return GameMap.Instance.getGridByIndexPos(x, y);
    }

    public static ColorBlock block(int x, int y)
    {
        return grid(x, y).getOnSurfaceBlock() as ColorBlock;
    }

    public static void tap(int x, int y)
    {
        Play.run("tap Grid[" + x + "," + y + "]");
    }

    /// <summary>
    /// Cells come column by column, x outer and y inner, so the list is in (x, y) tuple order. This
    /// is the same order gone sorts into, which lets Assert.Equal compare the two lists directly.
    /// </summary>
    public static List<(int x, int y)> cells(Func<int, int, bool> take)
    {
        var list = new List<(int x, int y)>();
        for (int x = 0; x < 5; x++)
            for (int y = 0; y < 8; y++)
                if (take(x, y))
                    list.Add((x, y));
        return list;
    }

    // every colour block takes colour(x, y); then one frame
    public static void paint(Func<int, int, EDiscAndBlockColor> colour)
    {
        // `?.` skips grids whose surface block is not a ColorBlock, such as an item.
        foreach (var (x, y) in cells((x, y) => true))
            block(x, y)?.setBlockColor(colour(x, y));
        // The 0.02 s step lets the game react to the new colours, for example with the flush
        // check, before the test goes on.
        ConsolePlayer.Step(0.02f);
    }

    // a checkerboard of a and b (no group anywhere), the given cells in their colours
    public static void paint(EDiscAndBlockColor a, EDiscAndBlockColor b, params (int x, int y, EDiscAndBlockColor c)[] some)
    {
        paint((x, y) =>
        {
            foreach (var s in some)
                if (s.x == x && s.y == y)
                    return s.c;
            // Orthogonal neighbours always differ in (x + y) parity, so a and b never touch
            // themselves. For example, (1,0) is 1 and (2,0) is 0. Only the listed cells can form
            // groups.
            return (x + y) % 2 == 0 ? a : b;
        });
    }

    public static Dictionary<(int x, int y), Block> snapshot()
    {
        // The snapshot keeps references to the blocks, not to the grids. A block destroyed later
        // then reads as null.
        return cells((x, y) => true).ToDictionary(c => c, c => grid(c.x, c.y).getOnSurfaceBlock());
    }

    // cells whose block of the snapshot has been destroyed
    public static List<(int x, int y)> gone(Dictionary<(int x, int y), Block> before)
    {
        // `== null` is Unity's equality, so it is also true for blocks destroyed since the
        // snapshot. Sorting by tuple gives the same x-then-y order that cells uses.
        return before.Where(p => p.Value == null).Select(p => p.Key).OrderBy(c => c).ToList();
    }

    public static List<Disc> discs()
    {
        // The names look like "Disc[n]". Substring(5) drops "Disc[", and TrimEnd drops "]".
        // Sorting on the number puts Disc[10] after Disc[9], not after Disc[1].
        return Play.discs().OrderBy(d => int.Parse(d.name.Substring(5).TrimEnd(']'))).ToList();
    }

    public static string sprite(ColorBlock cb)
    {
        return cb.transform.Find("RenderObj").GetComponent<SpriteRenderer>().sprite.name;
    }

    // the chosen item (its "...State" key) appears on its timer after Play; returns its grid
    public static GameGrid item(string stateKey, string obj)
    {
        battle(0, (stateKey + "State", 1));
        // This waits at most 80 x 0.1 = 8 s for the item to appear.
        for (int i = 0; i < 80 && !Play.shown(obj); i++)
            ConsolePlayer.Step(0.1f);
        Assert.True(Play.shown(obj), obj + " did not appear");
        // Single requires exactly one item on the board, since only one item is chosen.
        return UnityEngine.Object.FindObjectsOfType<ItemBlock>().Single().getTargetGrid();
    }
}

public class BoardRuleTests
{
    const EDiscAndBlockColor R = RuleBoard.R, B = RuleBoard.B, Y = RuleBoard.Y, G = RuleBoard.G;

    [Fact]
    public void tappedBlockTakesExactlyItsConnectedSameColourGroup()
    {
        RuleBoard.battle(0);
        // a red L of four; the reds at (2,3) and (0,3) touch it only at a corner, (3,0) lies one cell away
        RuleBoard.paint(B, Y, (0, 0, R), (1, 0, R), (1, 1, R), (1, 2, R), (2, 3, R), (0, 3, R), (3, 0, R));
        var before = RuleBoard.snapshot();
        RuleBoard.tap(1, 1);
        // The corner and one-away reds stay, so a group follows only the four orthogonal
        // neighbours.
        Assert.Equal(new List<(int, int)> { (0, 0), (1, 0), (1, 1), (1, 2) }, RuleBoard.gone(before));
    }

    [Fact]
    public void blocksAboveFallIntoTheGapsAndNewBlocksFillFromTheTop()
    {
        RuleBoard.battle(0);
        RuleBoard.paint(B, Y, (0, 0, R), (1, 0, R), (1, 1, R), (1, 2, R));
        var before = RuleBoard.snapshot();
        RuleBoard.tap(1, 0);
        // 0.6 s is enough for every fall and refill to end before the column is checked.
        ConsolePlayer.Step(0.6f);
        for (int x = 0; x < 5; x++)
        {
            // the column's surviving blocks, bottom up, now from the bottom; new blocks above them
            List<Block> kept = Enumerable.Range(0, 8).Select(y => before[(x, y)]).Where(b => b != null).ToList();
            for (int y = 0; y < 8; y++)
            {
                GameGrid g = RuleBoard.grid(x, y);
                Block b = g.getOnSurfaceBlock();
                Assert.True(b != null, "empty " + g.name);
                // Settled means static, bound to this grid, and within 3 decimals of the grid's
                // position.
                Assert.Equal(EBlockState.e_static, b.getBlockState());
                Assert.Same(g, b.getTargetGrid());
                Assert.Equal(g.transform.position.x, b.transform.position.x, 3);
                Assert.Equal(g.transform.position.y, b.transform.position.y, 3);
                if (y < kept.Count)
                    Assert.Same(kept[y], b);
                else
                    Assert.DoesNotContain(b, before.Values);
            }
        }
    }

    [Fact]
    public void loneBlockFailsTurnsGreyAndBlocksTapsForThePenaltyTime()
    {
        RuleBoard.battle(0);
        RuleBoard.paint(B, Y, (0, 0, G), (1, 0, G), (2, 4, R));
        ColorBlock lone = RuleBoard.block(2, 4);
        var before = RuleBoard.snapshot();
        RuleBoard.tap(2, 4);
        Assert.True(lone != null);
        Assert.Equal("BlockGray", RuleBoard.sprite(lone));
        RuleBoard.tap(0, 0);
        ConsolePlayer.Step(0.46f);
        RuleBoard.tap(0, 0);                 // 0.5 s after the failure: still the penalty (1 s)
        Assert.Empty(RuleBoard.gone(before));
        // Another 0.5 s passes the 1 s penalty, so this tap matches.
        ConsolePlayer.Step(0.5f);
        RuleBoard.tap(0, 0);
        Assert.Equal(new List<(int, int)> { (0, 0), (1, 0) }, RuleBoard.gone(before));
        Assert.Equal("BlockRed", RuleBoard.sprite(lone));   // the grey passes: it shows its colour again
    }

    [Fact]
    public void inFeverTheNeighboursOfOtherColoursAreTakenToo()
    {
        RuleBoard.battle(29);   // boss level: one 2300 HP disc, the battle goes on
        for (int i = 0; i < 16; i++)   // 15 combos, each match within the combo time of the last
        {
            // Recolouring each round keeps a red pair at (0,0)-(1,0), whatever fell there.
            RuleBoard.block(0, 0).setBlockColor(R);
            RuleBoard.block(1, 0).setBlockColor(R);
            RuleBoard.tap(0, 0);
            // 0.46 s between taps stays inside the combo time, so the chain never breaks.
            ConsolePlayer.Step(0.46f);
        }
        Assert.True(Play.shown("FeverEffect(Clone)"));
        ConsolePlayer.Step(1.5f);   // the earlier bullets land
        // a red L; (1,1) touches two of its blocks
        RuleBoard.paint(B, Y, (0, 0, R), (1, 0, R), (0, 1, R));
        var before = RuleBoard.snapshot();
        RuleBoard.tap(0, 0);
        // This is the L plus every cell touching it in another colour: (0,2) above (0,1), (1,1)
        // beside (1,0) and (0,1), and (2,0) right of (1,0).
        var taken = new List<(int, int)> { (0, 0), (0, 1), (0, 2), (1, 0), (1, 1), (2, 0) };
        Assert.Equal(taken, RuleBoard.gone(before));
        Assert.Equal(taken.Count, UnityEngine.Object.FindObjectsOfType<Bullet>().Length);   // a bullet a block taken
    }

    [Theory]
    [InlineData(false)]   // no two same-colour neighbours anywhere
    [InlineData(true)]    // one red pair: nothing happens
    public void fullBoardWithNoSameColourNeighboursIsFlushedAndRefilled(bool pair)
    {
        RuleBoard.battle(0);
        var before = RuleBoard.snapshot();
        // The red pair leaves a match on the board, so nothing is flushed. Without it, all 40
        // cells go.
        RuleBoard.paint(B, Y, pair ? new[] { (0, 0, R), (1, 0, R) } : new (int, int, EDiscAndBlockColor)[0]);
        ConsolePlayer.Step(0.1f);
        Assert.Equal(!pair, Play.shown("FlushText"));
        if (!pair)
            Assert.Contains("\"FLUSH\"", Play.show("FlushText"));
        // 40 is the full 5 x 8 board.
        Assert.Equal(pair ? 0 : 40, RuleBoard.gone(before).Count);
        ConsolePlayer.Step(0.6f);
        Assert.Equal(40, BlockMng.Instance.getCurrentStaticColorBlocks().Count);
    }

    [Theory]
    [InlineData("e_qingjiu", "QingjiuItem(Clone)", "row and column")]
    [InlineData("e_yinghuazhadan", "YinghuaItem(Clone)", "3x3")]
    [InlineData("e_huashan", "HuashanItem(Clone)", "diamond")]
    [InlineData("e_tiangouheitong", "TiangouItem(Clone)", "board")]
    public void itemTakesItsPattern(string item, string obj, string pattern)
    {
        GameGrid at = RuleBoard.item(item, obj);
        int ix = at.getIndexPos_x(), iy = at.getIndexPos_y();
        Func<int, int, bool> inside = pattern switch
        {
            "row and column" => (x, y) => x == ix || y == iy,
            "3x3" => (x, y) => Math.Abs(x - ix) <= 1 && Math.Abs(y - iy) <= 1,
            "diamond" => (x, y) => Math.Abs(x - ix) + Math.Abs(y - iy) <= 2,
            _ => (x, y) => true,
        };
        var before = RuleBoard.snapshot();
        Play.run("tap " + obj);
        // The item's own cell is left out of both sides here and checked separately below.
        Assert.Equal(RuleBoard.cells((x, y) => (x != ix || y != iy) && inside(x, y)), RuleBoard.gone(before).Where(c => c != (ix, iy)));
        Assert.True(before[(ix, iy)] == null, "the item is used up");
    }

    [Fact]
    public void dansehuTakesEveryBlockOfTheMostCommonColour()
    {
        GameGrid at = RuleBoard.item("e_dansehuli", "DansehuItem(Clone)");
        // red on the three bottom rows (14 or 15), blue, yellow and green in turn above (25, at most 9 each)
        RuleBoard.paint((x, y) => y < 3 ? R : new[] { B, Y, G }[(x + y) % 3]);
        var before = RuleBoard.snapshot();
        Play.run("tap DansehuItem(Clone)");
        // The item's grid is left out of both sides because it may sit on one of the red rows.
        Assert.Equal(RuleBoard.cells((x, y) => y < 3 && at != RuleBoard.grid(x, y)),
            RuleBoard.gone(before).Where(c => RuleBoard.grid(c.x, c.y) != at));
    }

    [Fact]
    public void shuangseyuRecoloursTheBoardToTwoOfTheLevelsColours()
    {
        RuleBoard.item("e_shaungseyu", "ShuangseyuItem(Clone)");
        RuleBoard.paint((x, y) => new[] { R, B, Y, G }[(x + 2 * y) % 4]);
        Play.run("tap ShuangseyuItem(Clone)");
        var colours = RuleBoard.cells((x, y) => RuleBoard.block(x, y) != null).Select(c => RuleBoard.block(c.x, c.y).getBlockColor()).Distinct().ToList();
        Assert.Equal(2, colours.Count);
        // These are the colours the current level spawns with a rate above zero.
        var levelColours = GameCfgInst.Instance.getCurrentLevelCfg().m_blockRateDict.Where(p => p.Value > 0).Select(p => p.Key);
        Assert.Subset(new HashSet<EDiscAndBlockColor>(levelColours), new HashSet<EDiscAndBlockColor>(colours));
    }
}

/*
 * Plays the whole game the way a player would, from the main menu through battles, items, skills,
 * pause, settings, shop and the log console. Each test seeds saved prefs with Play.start, drives
 * the scene with Play.run scripts ("click", "tap", "wait", "key", "swipe", "press", "set",
 * "quit"), and reads results from Play.show descriptions, PlayerData and PlayerPrefs, and the
 * GameMap grids. Helpers parse those descriptions for text and position, count blocks, flood-fill
 * same-colour groups, and loop taps or waits until a finish panel shows. Most tests record
 * ConsolePlayer.exceptionCount first and require it unchanged at the end, so any exception logged
 * during play fails them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GameDeclare;
using UnityEngine;
using Xunit;

// One test for each thing the game offers a player, each played through the scene GameScene builds.
public class GameplayTests
{
    // every block colour at level 9 (90 damage a block): levels are won in a few taps
    static readonly (string, int)[] strong = { ("e_redLevel", 9), ("e_blueLevel", 9), ("e_yellowLevel", 9), ("e_greenLevel", 9), ("e_puipleLevel", 9) };

    static (string, int)[] with(params (string, int)[] more)
    {
        // The strong block levels come first and the test's own prefs follow them.
        return strong.Concat(more).ToArray();
    }

    // the text an object shows (its first line)
    static string text(string obj)
    {
        // Only the first line is searched, so text of child objects listed further down is
        // ignored; null means the object shows no text.
        Match m = Regex.Match(Play.show(obj).Split('\n')[0], "text \"([^\"]*)\"");
        return m.Success ? m.Groups[1].Value : null;
    }

    // where an object is shown
    static Vector2 pos(string obj)
    {
        // The first "(x, y)" pair is parsed with the invariant culture so a decimal point reads
        // the same on any machine locale.
        Match m = Regex.Match(Play.show(obj), @"\((-?[\d.]+), (-?[\d.]+)\)");
        return new Vector2(float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture));
    }

    // the colour blocks on the board, and how many grids hold a block
    static List<ColorBlock> board()
    {
        // Only colour blocks count here; item blocks and empty grids are left out.
        return GameMap.Instance.getAllGrids().Select(g => g.getOnSurfaceBlock() as ColorBlock).Where(b => b != null).ToList();
    }

    static int onBoard()
    {
        // Unlike board(), any block counts, items included.
        return GameMap.Instance.getAllGrids().Count(g => g.getOnSurfaceBlock() != null);
    }

    // the grids of the same-colour group around a block
    static List<GameGrid> sameColourGroup(GameGrid start)
    {
        // Breadth-first flood fill: the list is both queue and visited set, and the loop bound
        // grows as neighbours are appended. The start grid must hold a ColorBlock, or the cast
        // throws.
        var found = new List<GameGrid> { start };
        EDiscAndBlockColor c = ((ColorBlock)start.getOnSurfaceBlock()).getBlockColor();
        for (int i = 0; i < found.Count; i++)
        {
            foreach (GameGrid n in found[i].getRoundGridList())
            {
                // The bare cb test uses Unity's bool conversion, so destroyed blocks are skipped.
                if (!found.Contains(n) && n.getOnSurfaceBlock() is ColorBlock cb && cb && cb.getBlockColor() == c)
                {
                    found.Add(n);
                }
            }
        }
        return found;
    }

    // a block with no same-colour neighbour
    static GameGrid loneGrid()
    {
        // The grids are scanned in GameMap order and the first with a group of size one is
        // returned; First throws if no lone block exists.
        return GameMap.Instance.getAllGrids().First(g => sameColourGroup(g).Count == 1);
    }

    // taps groups until the level-finish or game-finish panel shows
    static bool win()
    {
        // The loop is bounded at 300 taps. It stops when either finish panel appears, and a
        // game-over panel makes it return false, since only the level-finish panel or the AllClear
        // part counts as a win.
        for (int i = 0; i < 300 && !Play.shown("LevelFinishPanel") && !Play.shown("GameFinishPanel"); i++)
        {
            Play.tapGroup();
        }
        return Play.shown("LevelFinishPanel") || Play.shown("GameFinishPanel/AllClear");
    }

    // waits until the game-over panel shows
    static bool lose()
    {
        // The loop is bounded at 80 one-second waits; only the usual game-over part counts as a
        // loss.
        for (int i = 0; i < 80 && !Play.shown("GameFinishPanel"); i++)
        {
            Play.run("wait 1");
        }
        return Play.shown("GameFinishPanel/GameOverUsual");
    }

    [Fact]
    public void startShowsMainMenuWithSavedProgressAndSettings()
    {
        int exceptions = ConsolePlayer.exceptionCount;
        // The seeded prefs set level index 2, language 1 for the Chinese title, and muted music
        // and effects.
        Play.start(("PlayerCoin", 700), ("CurrentLevel", 2), ("CurrentLan", 1), ("GameSoundState", 1), ("GameEffectSoundState", 1));
        Assert.True(Play.shown("PlayBtn"));
        Assert.True(Play.shown("Title_ch"));
        Assert.False(Play.shown("Title_en"));
        Assert.Contains("audio mainui_bgn muted", Play.show("BgmSource"));
        Play.run("click PlayBtn");
        // The wave shows the level index plus one.
        Assert.Equal("3", text("WaveText"));
        Assert.Equal("700", text("CoinText"));
        Play.tapGroup();
        // With effects muted, a match plays no effect sound.
        Assert.DoesNotContain("played", Play.show("EffectSource"));
        Assert.Equal(exceptions, ConsolePlayer.exceptionCount);
    }

    [Fact]
    public void playStartsTheSavedLevelByItsConfig()
    {
        Play.start(("CurrentLevel", 1));
        Play.run("click PlayBtn\nwait 1.5");
        Assert.True(Play.shown("LevelTip"));
        Assert.Equal("Level 2", text("LevelTip_en"));
        Assert.False(Play.shown("MainUI"));
        List<ColorBlock> blocks = board();
        // A full board holds 40 colour blocks on 5 × 8 grids.
        Assert.Equal(40, blocks.Count);
        // The level's config gives four colours and no red.
        Assert.Equal(new[] { EDiscAndBlockColor.e_blue, EDiscAndBlockColor.e_yellow, EDiscAndBlockColor.e_green, EDiscAndBlockColor.e_puiple },
            blocks.Select(b => b.getBlockColor()).Distinct().OrderBy(c => c));
        Play.run("wait 2.5");
        List<Disc> discs = Play.discs();
        // After 2.5 s more, all three of the level's discs are out, white and at 30 HP.
        Assert.Equal(3, discs.Count);
        Assert.All(discs, d => Assert.Equal(30f, d.att_hp));
        Assert.All(discs, d => Assert.Equal(EDiscAndBlockColor.e_while, d.getDiscColor()));
        Assert.Equal(-3.5f, pos("Disc[0]").x, 1);
    }

    [Fact]
    public void tapMatchesAGroupAndALoneBlockIsPunished()
    {
        int exceptions = ConsolePlayer.exceptionCount;
        Play.start();
        Play.run("click PlayBtn\nwait 1.5");
        GameGrid g = Play.matchableGrid();
        int group = sameColourGroup(g).Count;
        Play.run("tap " + g.name);
        // Right after the tap the board is short by exactly the tapped group.
        Assert.Equal(40 - group, onBoard());
        Assert.Contains("played combo_01", Play.show("EffectSource"));
        Play.run("wait 1.2");
        // After 1.2 s the board is full and settled again. The HP label check that follows
        // subtracts 4.5 per block, counting at most five: a group of 3 gives (int)(25 − 13.5) =
        // 11.
        Assert.Equal(40, board().Count(b => b.getBlockState() == EBlockState.e_static));
        // every bullet hits the front white disc: 9 at block level 0, halved for another colour
        Assert.Contains("label \"" + (int)(25 - 4.5f * Math.Min(group, 5)) + "\"", Play.show("Disc[0]/HpText"));

        Play.run("tap " + loneGrid().name);
        // A lone tap fails and the block turns grey.
        Assert.Contains("sprite BlockGray", Play.show("BlockMng"));
        Play.run("tap " + Play.matchableGrid().name);
        Assert.Equal(40, onBoard()); // taps are blocked for the penalty time
        // After the 1 s penalty, taps take groups again.
        Play.run("wait 1");
        Play.run("tap " + Play.matchableGrid().name);
        Assert.True(onBoard() < 40);
        Assert.Equal(exceptions, ConsolePlayer.exceptionCount);
    }

    [Fact]
    public void eatingEveryDiscFinishesTheLevelAndLevel50ClearsAll()
    {
        int exceptions = ConsolePlayer.exceptionCount;
        // Level index 48 with every block colour at level 9, so the next level is the last.
        Play.start(with(("CurrentLevel", 48), ("PlayerCoin", 0)));
        Play.run("click PlayBtn");
        Assert.True(win());
        Assert.True(Play.shown("LevelFinishPanel"));
        Assert.Contains("anim Food", Play.show("Food"));
        // The coins earned for this level are 180, saved and shown in the counter.
        Assert.Equal(20 * 9, PlayerData.getPlayerCoin());
        Assert.Equal("180", text("CoinText"));
        Assert.Equal(48, PlayerData.GetUnlockLevel());
        // The next level is 50; winning it shows AllClear rather than game over and pays 500 more.
        Play.run("click NextLevelBtn");
        Assert.Equal("50", text("WaveText"));
        Assert.True(win());
        Assert.True(Play.shown("AllClear"));
        Assert.False(Play.shown("GameOverUsual"));
        Assert.Equal(180 + 2 * 250, PlayerData.getPlayerCoin());
        Assert.Equal(49, PlayerData.GetUnlockLevel());
        Assert.Equal(exceptions, ConsolePlayer.exceptionCount);
    }

    [Fact]
    public void aDiscAtTheEndLosesTheLevel()
    {
        int exceptions = ConsolePlayer.exceptionCount;
        // Level index 38 without strong blocks: left alone, a disc reaches the end of the path.
        Play.start(("CurrentLevel", 38));
        Play.run("click PlayBtn");
        Assert.True(lose());
        Assert.Contains("played anger", Play.show("EffectSource"));
        Assert.Equal("39", text("GameOverLevelText"));
        Assert.Equal("0", text("GameOverCoinText"));
        // Replay restarts the level, putting the front disc back near the start of the path.
        Play.run("click GameOverReplayBtn\nwait 0.5");
        Assert.False(Play.shown("GameFinishPanel"));
        Assert.True(pos("Disc[0]").x < -4f);
        Assert.True(lose());
        // Continue closes the panel and play goes on, so a group can still be tapped.
        Play.run("click GameOverContinueBtn\nwait 0.5");
        Assert.False(Play.shown("GameFinishPanel"));
        Assert.True(Play.tapGroup());
        Assert.True(lose());
        Play.run("click GameOverBackMainBtn");
        Assert.True(Play.shown("PlayBtn"));
        Play.run("click PlayBtn");
        Assert.True(lose());
        // Replay-all returns to the menu with the saved level at 0 and no discs left.
        Play.run("click GameOverReplayAllBtn\nwait 0.1");
        Assert.True(Play.shown("PlayBtn"));
        Assert.Equal(0, PlayerData.GetCurrentLevel());
        Assert.Equal(0, Play.discs().Count);
        Assert.Equal(exceptions, ConsolePlayer.exceptionCount);
    }

    [Fact]
    public void fifteenCombosStartFeverForTenSeconds()
    {
        int exceptions = ConsolePlayer.exceptionCount;
        Play.start(("CurrentLevel", 4));
        Play.run("click PlayBtn\nwait 1.5");
        // After fifteen matches the counter reads 14 and fever has not begun; the sixteenth match
        // starts it.
        for (int i = 0; i < 15; i++)
        {
            Assert.True(Play.tapGroup());
        }
        Assert.Equal("14", text("ComboNumber"));
        Assert.False(Play.shown("FeverEffect(Clone)"));
        GameGrid g = Play.matchableGrid();
        int group = sameColourGroup(g).Count;
        Play.run("tap " + g.name);
        // In fever a tap clears more than its own group.
        Assert.True(onBoard() < 40 - group);
        Assert.Contains("particles", Play.show("FeverEffect(Clone)"));
        Assert.Contains("fever", Play.show("EffectSource"));
        Play.run("wait 10");
        Assert.False(Play.shown("FeverEffect(Clone)"));
        Assert.Equal(exceptions, ConsolePlayer.exceptionCount);
    }

    [Fact]
    public void aBoardWithNoMatchIsFlushed()
    {
        int exceptions = ConsolePlayer.exceptionCount;
        Play.start();
        Play.run("click PlayBtn\nwait 1.5");
        // no tap can make such a board: it is painted as a checkerboard of two colours
        List<ColorBlock> before = board();
        // Colours are set directly on the live blocks before any frame passes.
        foreach (GameGrid g in GameMap.Instance.getAllGrids())
        {
            ((ColorBlock)g.getOnSurfaceBlock()).setBlockColor((g.getIndexPos_x() + g.getIndexPos_y()) % 2 == 0 ? EDiscAndBlockColor.e_red : EDiscAndBlockColor.e_blue);
        }
        Play.run("wait 0.1");
        Assert.True(Play.shown("FlushText"));
        Assert.Equal("FLUSH", text("FlushText"));
        // Every block painted before is destroyed by the flush, which Unity's null comparison
        // reports.
        Assert.All(before, b => Assert.True(b == null));
        Play.run("wait 0.6");
        Assert.Equal(40, board().Count(b => b.getBlockState() == EBlockState.e_static));
        Assert.Equal(exceptions, ConsolePlayer.exceptionCount);
    }

    [Fact]
    public void idleTimeShowsATipOnAMatchableGroup()
    {
        Play.start();
        Play.run("click PlayBtn\nwait 3.5");
        // No tip 3.5 s after Play; by 4.1 s one has appeared.
        Assert.DoesNotContain(board(), b => b.isTipsNow());
        Play.run("wait 0.6");
        List<ColorBlock> tipped = board().FindAll(b => b.isTipsNow());
        Assert.True(tipped.Count >= 2);
        Assert.Single(tipped.Select(b => b.getBlockColor()).Distinct());
        // The tip covers exactly one whole same-colour group of at least two blocks.
        Assert.Equal(tipped.Count, sameColourGroup(tipped[0].getTargetGrid()).Count);
        Assert.Contains("TipsEffect(Clone)", Play.show("BlockMng"));
        Play.tapGroup(0.02f);
        // A tap ends the tip.
        Assert.DoesNotContain(board(), b => b.isTipsNow());
    }

    [Fact]
    public void learnedSkillsFireByChanceWithTheirEffects()
    {
        int exceptions = ConsolePlayer.exceptionCount;
        // Each skill is paired with a level, and its effect is recognised from the scene
        // description; freeze and dizzy also need a disc frozen or at zero speed.
        Assert.True(skillShows("e_redFlameSkill", 20, () => Play.show("SkillMng").Contains("RedSkillEffect(Clone)")));
        Assert.True(skillShows("e_greenToxicosisSkill", 21, () => Play.show("DiscsRoot").Contains("anim Buff_ZhongDu")));
        Assert.True(skillShows("e_blueFreezeSkill", 35, () => Play.show("DiscsRoot").Contains("sprite BlueSkillRange") && Play.discs().Any(d => d.att_isFreeze)));
        Assert.True(skillShows("e_puipleDizzySkill", 21, () => Play.show("DiscsRoot").Contains("PuipleSkillEffect(Clone)") && Play.discs().Any(d => d.getCurrentSpeed() == 0f)));
        Assert.True(skillShows("e_yellowLightingSkill", 35, () => Play.show("SkillMng").Contains("YellowSkillEffect(Clone)")));
        Assert.Equal(exceptions, ConsolePlayer.exceptionCount);
    }

    // plays a level rich in the skill's colour with only that skill learned (at level 9: 30 % to 100 %),
    // tapping groups of its colour (else any group) and watching 1.5 s (bullets land) until the effect shows
    static bool skillShows(string skill, int level, Func<bool> effect)
    {
        // Only this skill is seeded, so the others stay at their unlearned default.
        Play.start((skill, 9), ("CurrentLevel", level));
        Play.run("click PlayBtn\nwait 3");
        // The skill's number is reused as its colour, so both enums must share values.
        var colour = (EDiscAndBlockColor)(int)Enum.Parse<ESkillColorType>(skill);
        for (int i = 0; i < 20; i++)
        {
            // A settled block of the skill's colour in a group of at least two is preferred;
            // otherwise any matchable grid is tapped.
            GameGrid g = GameMap.Instance.getAllGrids().FirstOrDefault(x => x.getOnSurfaceBlock() is ColorBlock cb && cb
                && cb.getBlockColor() == colour && cb.getBlockState() == EBlockState.e_static && sameColourGroup(x).Count >= 2) ?? Play.matchableGrid();
            Play.run("tap " + g.name);
            // Each tap is watched for up to 1.5 s, and at most 20 taps are made.
            for (int t = 0; t < 15; t++)
            {
                Play.run("wait 0.1");
                if (effect())
                {
                    return true;
                }
            }
        }
        return false;
    }

    [Fact]
    public void chosenItemsAppearFireAndAreSpentPerLevel()
    {
        int exceptions = ConsolePlayer.exceptionCount;
        EItemType[] types = { EItemType.e_qingjiu, EItemType.e_yinghuazhadan, EItemType.e_huashan, EItemType.e_dansehuli, EItemType.e_shaungseyu, EItemType.e_tiangouheitong };
        // Six items, each owned twice and chosen, with unlock 18.
        Play.start(types.SelectMany(t => new[] { (t.ToString(), 2), (t + "State", 1) }).Append(("UnlockLevel", 18)).ToArray());
        Play.run("click PlayBtn\nwait 6.1");
        // the grids each item clears around its own (dx, dy)
        var reach = new (Type, Func<int, int, bool>)[] { (typeof(QingjiuItem), (dx, dy) => dx == 0 || dy == 0),
            (typeof(YinghuaItem), (dx, dy) => Math.Abs(dx) <= 1 && Math.Abs(dy) <= 1), (typeof(HuashanItem), (dx, dy) => Math.Abs(dx) + Math.Abs(dy) <= 2),
            (typeof(DanseHuItem), (dx, dy) => false), (typeof(ShuangseyuItem), (dx, dy) => false), (typeof(TiangouItem), (dx, dy) => true) };
        foreach (var (type, inReach) in reach)
        {
            Play.run("wait 0.5");
            List<GameGrid> grids = GameMap.Instance.getAllGrids();
            // Single requires exactly one grid to hold this item type.
            GameGrid at = grids.Single(g => g.getOnSurfaceBlock() != null && g.getOnSurfaceBlock().GetType() == type);
            var blocks = grids.Where(g => g.getOnSurfaceBlock() is ColorBlock).ToList();
            // The size of the largest colour is counted before the tap.
            int most = blocks.GroupBy(g => ((ColorBlock)g.getOnSurfaceBlock()).getBlockColor()).Max(c => c.Count());
            // The expected cleared grids are the colour blocks within reach plus the item's own
            // grid.
            var cleared = blocks.Where(g => inReach(g.getIndexPos_x() - at.getIndexPos_x(), g.getIndexPos_y() - at.getIndexPos_y())).Append(at).ToList();
            Play.run("tap " + at.getOnSurfaceBlock().name);
            var empty = grids.Where(g => g.getOnSurfaceBlock() == null).ToList();
            if (type == typeof(DanseHuItem))
            {
                // The colour item empties its most common colour plus its own grid.
                Assert.Equal(most + 1, empty.Count);
            }
            else
            {
                Assert.Equal(cleared.OrderBy(g => g.name), empty.OrderBy(g => g.name));
            }
            if (type == typeof(ShuangseyuItem))
            {
                // The two-colour item clears only itself, leaving at most two colours on the
                // board.
                Assert.True(board().Select(b => b.getBlockColor()).Distinct().Count() <= 2);
            }
        }
        Assert.True(win());
        Play.run("click NextLevelBtn");
        // Finishing the level spends one of each chosen item: 2 becomes 1.
        Assert.All(types, t => Assert.Equal(1, PlayerData.GetItemCount(t)));
        Assert.Equal(exceptions, ConsolePlayer.exceptionCount);
    }

    [Fact]
    public void anItemOwnedButNotChosenIsNotSpent()
    {
        // Owned twice but with its state 0, so not chosen.
        Play.start(with(("e_huashan", 2), ("e_huashanState", 0), ("UnlockLevel", 18)));
        Play.run("click PlayBtn\nwait 2");
        Assert.True(win());
        Play.run("click NextLevelBtn");
        // An unchosen item is not spent by finishing a level.
        Assert.Equal(2, PlayerData.GetItemCount(EItemType.e_huashan));
    }

    [Fact]
    public void pausePanelPausesContinuesAndSetsSound()
    {
        int exceptions = ConsolePlayer.exceptionCount;
        Play.start();
        Play.run("click PlayBtn\nwait 1.5\nclick PauseBtn");
        Assert.True(Play.shown("GamePausePanel"));
        Vector2 at = pos("Disc[0]");
        Play.run("wait 3\nclick PauseSoundBtn\nclick PauseEffectBtn");
        // The disc does not move while paused.
        Assert.Equal(at, pos("Disc[0]"));
        Assert.Contains("audio game_bgm muted", Play.show("BgmSource"));
        Assert.True(Play.shown("PauseSoundOff") && Play.shown("PauseEffectOff"));
        // The effect setting is saved at once.
        Assert.Equal(1, PlayerPrefs.GetInt("GameEffectSoundState"));
        // Taps are ignored while paused.
        Play.run("tap " + Play.matchableGrid().name);
        Assert.Equal(40, onBoard());
        Play.run("click PauseContinueBtn\nwait 1.1");
        Assert.False(Play.shown("GamePausePanel"));
        // After Continue the disc moves on again.
        Assert.True(pos("Disc[0]").x > at.x);
        Play.run("click PauseBtn\nclick PauseReplayBtn\nwait 1.1");
        // Replay from pause puts the disc back behind where it was.
        Assert.True(pos("Disc[0]").x < at.x);
        Assert.True(Play.tapGroup());
        Play.run("click PauseBtn\nclick PauseBackMainBtn\nwait 1.1");
        Assert.True(Play.shown("PlayBtn"));
        // Back on the menu, the menu music stays muted because the sound setting persists.
        Assert.Contains("audio mainui_bgn muted", Play.show("BgmSource"));
        Assert.Equal(exceptions, ConsolePlayer.exceptionCount);
    }

    [Fact]
    public void settingsSwitchLanguageMusicAndEffects()
    {
        int exceptions = ConsolePlayer.exceptionCount;
        Play.start();
        Play.run("click SettingBtn");
        Assert.True(Play.shown("LanEn"));
        // The language switches to Chinese, and music and effects are turned off.
        Play.run("click LanBtn\nclick SoundBtn\nclick EffectBtn");
        Assert.True(Play.shown("LanCn") && Play.shown("Title_ch") && !Play.shown("Title_en"));
        Assert.True(Play.shown("SoundCloseImg") && Play.shown("EffectCloseImg"));
        Assert.Contains("audio mainui_bgn muted", Play.show("BgmSource"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLan"));
        Play.run("click SettingCloseBtn\nwait 1.1");
        Assert.False(Play.shown("SettingUI"));
        Play.run("click ShopBtn");
        // The shop shows the Chinese variant of its buttons.
        Assert.True(Play.shown("ShopSkillRedBtn_ch"));
        Play.run("click ShopCloseBtn\nwait 1.1\nclick PlayBtn\nwait 1.5");
        Assert.True(Play.shown("LevelTip_ch"));
        Assert.Equal("第1关", text("LevelTip_ch"));
        Play.tapGroup();
        Assert.DoesNotContain("played", Play.show("EffectSource"));
        Assert.Equal(exceptions, ConsolePlayer.exceptionCount);
    }

    [Fact]
    public void ourGameOpensTheStoreAddress()
    {
        Play.start();
        Play.run("click OurGameBtn");
        Assert.True(Play.shown("OurGameUI"));
        // Play.run returns a log of what the script did, here including the OpenURL call made by
        // the open button.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.almeza.pathpursuit2", Play.run("click OurGameOpenBtn"));
        Play.run("click OurGameCloseBtn\nwait 1.1");
        Assert.False(Play.shown("OurGameUI"));
    }

    [Fact]
    public void shopSellsUpgradesItemsSkipsAndCharacters()
    {
        int exceptions = ConsolePlayer.exceptionCount;
        Play.start(("PlayerCoin", 1400), ("UnlockLevel", 10));
        Play.run("click ShopBtn");
        Assert.Equal("1400", text("ShopCoinText"));
        // The ad button followed by Space adds 600 coins: 1400 becomes 2000.
        Play.run("click ShopAdBtn\nkey Space");
        Assert.Equal("2000", text("ShopCoinText"));
        // One red block upgrade and two green skill upgrades, -1 to 0 to 1. Both show level 2,
        // since the shop shows the stored level plus one.
        Play.run("click ShopBlockRedBtn\nclick UpgradeBlockBtn\nclick ShopSkillGreenBtn\nclick UpgradeSkillBtn\nclick UpgradeSkillBtn");
        Assert.Equal("2", text("ShopBlockRedLevel"));
        Assert.Equal("2", text("ShopSkillGreenLevel"));
        Assert.Equal("Upgrade", text("ShopSkillGreenBtn_en"));
        Play.run("click ShopItemQingjiuBuyBtn\nclick ShopItemTiangouBuyBtn\nclick ShopSkip10Btn");
        Assert.Equal("1", text("ShopItemQingjiuCount"));
        // Qingjiu is bought and chosen; Tiangou stays locked at unlock 10.
        Assert.True(Play.shown("ShopItemQingjiuUsed") && Play.shown("ShopItemTiangouLock"));
        Assert.Contains("anim coinCount", Play.show("ShopCoinNotEnough"));
        // 350 coins are left, too few for the 1000 skip, so it is refused.
        Assert.Equal("350", text("ShopCoinText"));
        // Choose un-chooses Qingjiu; after three Space presses the skip is bought.
        Play.run("click ShopItemQingjiuChooseBtn\nkey Space\nkey Space\nkey Space\nclick ShopSkip10Btn");
        Assert.False(Play.shown("ShopItemQingjiuUsed"));
        Assert.Equal(10, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal("Cancel", text("ShopSkip10Btn_en"));
        Play.run("click ShopSkip10Btn");
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel"));
        // The skip is bought again and the glasses man and second skin are toggled on. The second
        // skin is locked below level 20, so Bg1 remains.
        Play.run("click ShopSkip10Btn\ntoggle ShopCharGlassesManToggle on\ntoggle ShopSkin2Toggle on\nclick ShopCloseBtn\nwait 1.1\nclick PlayBtn");
        Assert.True(Play.shown("CharacterGlassesMan") && !Play.shown("CharacterMan"));
        Assert.Contains("image Bg1", Play.show("BgImage"));
        Assert.Equal("11", text("WaveText"));
        // Saved prefs: red block level 1, green skill 1, Qingjiu not chosen.
        Assert.Equal(new[] { 1, 1, 0 }, new[] { "e_redLevel", "e_greenToxicosisSkill", "e_qingjiuState" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Equal(exceptions, ConsolePlayer.exceptionCount);
    }

    [Fact]
    public void threeFingerSwipeTogglesTheLogConsole()
    {
        Play.start();
        // A two-finger swipe does not open the log; three fingers do.
        Play.run("swipe 2 500");
        Assert.False(Play.shown("LogScrollView"));
        Play.run("swipe 3 500\nwait 0.1");
        Assert.True(Play.shown("LogScrollView"));
        Assert.Contains("multiplate touch satisfy, open log view\\n\" green", Play.show("LogContent"));
        Play.run("click PlayBtn\nwait 1.5");
        // A lone tap and then a tap during the penalty add a punish line to the log.
        Play.run("tap " + loneGrid().name);
        Play.run("tap " + Play.matchableGrid().name + "\nwait 0.1");
        Assert.Contains("match delay ctrl !!! Punish\\n\" yellow", Play.show("LogContent"));
        Play.run("click LogClearBtn\nwait 0.1");
        Assert.DoesNotContain("LogTextTemp(Clone)", Play.show("LogContent"));
        Play.run("swipe 3 500\nwait 0.1");
        Assert.False(Play.shown("LogScrollView"));
        // Quitting writes the log to FlyBlock_log.txt in the data directory.
        Play.run("quit");
        Assert.Contains("open log view", File.ReadAllText(Path.Combine(Play.dataDir, "FlyBlock_log.txt")));
    }

    [Fact]
    public void fpsLabelIsDrawnTopRight()
    {
        Play.start();
        Play.run("wait 1");
        // The whole-scene description, from an empty name, includes OnGUI labels.
        Assert.Contains("GUI label \"FPS:50\" at (540, 0)", Play.show(""));
    }

    [Fact]
    public void textSpacingWidensTheText()
    {
        Play.start();
        // "FlyBlock": 8 letters of 8.4 wide, 7 gaps widened by 1
        Assert.Contains("text \"FlyBlock\" width 74.2", Play.show("SpacedText"));
    }

    [Fact]
    public void pressShowsTheTipAboveAndReleaseHidesIt()
    {
        Play.start();
        Play.run("press ShowTipBtn");
        Assert.True(Play.shown("TipImage"));
        // Pressing shows the tip one unit above; releasing hides it.
        Assert.Equal(new Vector2(0f, 1f), pos("TipImage"));
        Play.run("release ShowTipBtn");
        Assert.False(Play.shown("TipImage"));
    }

    [Fact]
    public void scrollbarMovesTheMarkerAlongThePath()
    {
        Play.start();
        // The bar value is a fraction of the path length, matching lerpPosByTime: 0.5 gives (1.3,
        // 6.8) and 1 gives the end.
        Play.run("click PlayBtn\nset PathLerpBar 0.5");
        Assert.Equal(new Vector2(1.3f, 6.8f), pos("PathLerpMarker"));
        Play.run("set PathLerpBar 1");
        Assert.Equal(new Vector2(3f, 5.2f), pos("PathLerpMarker"));
    }

    [Fact]
    public void helpersMoveDiscsAlongThePathRefillTheBoardAndEndEffects()
    {
        int exceptions = ConsolePlayer.exceptionCount;
        Play.start();
        Play.run("click PlayBtn\nwait 10");
        Vector2 at = pos("Disc[0]");
        // 10 units along: 9.3 along the top edge, then down the right side
        Assert.Equal(3.8f, at.x, 1);
        Assert.InRange(at.y, 7.7f, 7.9f);
        Assert.True(Play.tapGroup(0.02f));
        // Match effects are spawned under MatchEffectRoot and removed within 1.1 s, by which time
        // the board is full again.
        Assert.Contains("MatchEffect(Clone)", Play.show("MatchEffectRoot"));
        Play.run("wait 1.1");
        Assert.DoesNotContain("MatchEffect(Clone)", Play.show("MatchEffectRoot"));
        Assert.Equal(40, onBoard());
        Assert.Equal(exceptions, ConsolePlayer.exceptionCount);
    }
}

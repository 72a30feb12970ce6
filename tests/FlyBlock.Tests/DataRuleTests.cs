/*
 * Checks what a fresh save reads back, how the shop sells, locks and upgrades, and the helpers
 * other game code relies on. Each game test starts with Play.start, which can seed PlayerPrefs
 * keys as (key, value) pairs. It then drives the interface with Play.run scripts such as "click X"
 * or "toggle X on", and checks both PlayerData and what objects show through Play.show and
 * Play.shown. ConsolePlayer.Step advances simulated time so timers and lifetimes can be checked to
 * a fraction of a second. The two empty classes give the singleton test a MonoSingleton subclass
 * and a plain class to instantiate.
 */
using System.Linq;
using GameDeclare;
using UnityEngine;
using Xunit;

public class RuleMonoSingleton : MonoSingleton<RuleMonoSingleton>
{
}

public class RulePlainSingleton
{
}

public class DataRuleTests
{
    // ---- PlayerData: what a fresh save reads back ----

    [Theory]
    [InlineData("current level", 0)]
    [InlineData("unlock level", 0)]
    [InlineData("coins", 0)]
    [InlineData("skill level", -1)]   // not learned
    [InlineData("block level", 0)]
    [InlineData("block damage", 1)]
    [InlineData("character", 1)]      // the man, used; the others not owned
    [InlineData("man", 1)]
    [InlineData("woman", 3)]
    [InlineData("skin", 1)]
    [InlineData("skin 2", 3)]
    [InlineData("item count", 0)]
    [InlineData("item chosen", 0)]
    [InlineData("skip", 3)]           // not owned
    [InlineData("music", 0)]          // on
    [InlineData("effects", 0)]
    [InlineData("language", 0)]       // English
    public void playerDataDefaults(string what, int expected)
    {
        // No prefs are seeded, so every getter below falls back to its default.
        Play.start();
        // The row's label picks one getter; enum results are cast to int so every row compares as
        // an int, and any label not matched above reads the language.
        int value = what switch
        {
            "current level" => PlayerData.GetCurrentLevel(),
            "unlock level" => PlayerData.GetUnlockLevel(),
            "coins" => PlayerData.getPlayerCoin(),
            "skill level" => PlayerData.GetColorSkillLevel(ESkillColorType.e_greenToxicosisSkill),
            "block level" => PlayerData.GetColorBlockLevel(EDiscAndBlockColor.e_yellow),
            "block damage" => PlayerData.GetBlockCurrentDmg(EDiscAndBlockColor.e_yellow),
            "character" => (int)PlayerData.GetCurrentCharacterType(),
            "man" => (int)PlayerData.GetCharacterState(ECharacterType.e_man),
            "woman" => (int)PlayerData.GetCharacterState(ECharacterType.e_woman),
            "skin" => (int)PlayerData.GetCurrentSkinType(),
            "skin 2" => (int)PlayerData.GetSkinState((ESkinType)2),
            "item count" => PlayerData.GetItemCount(EItemType.e_huashan),
            "item chosen" => PlayerData.GetItemState(EItemType.e_huashan),
            "skip" => (int)PlayerData.GetSkipLevelType(ESkipLevelType.e_skip20),
            "music" => (int)PlayerData.getSoundSetting(),
            "effects" => (int)PlayerData.getEffectSoundSetting(),
            _ => (int)PlayerData.GetCurrentLan(),
        };
        Assert.Equal(expected, value);
    }

    // ---- shop ----

    static bool notEnoughCoins()
    {
        // A refused purchase is recognised by the coinCount animation listed in the
        // not-enough-coins display, not by that object merely being shown.
        return Play.show("ShopCoinNotEnough").Contains("anim coinCount");
    }

    /// <summary>
    /// Rows pair an unlock level with a coin balance: Qingjiu at unlock 3 costs 150 (1000 to 850)
    /// but is locked at 2; Huashan at 12 costs 300, so 299 is refused; Tiangou is still locked at
    /// 17.
    /// </summary>
    [Theory]
    [InlineData("Qingjiu", EItemType.e_qingjiu, 3, 1000, 850, false)]
    [InlineData("Qingjiu", EItemType.e_qingjiu, 2, 1000, 1000, true)]
    [InlineData("Huashan", EItemType.e_huashan, 12, 300, 0, false)]
    [InlineData("Huashan", EItemType.e_huashan, 12, 299, 299, false)]   // not enough coins
    [InlineData("Tiangou", EItemType.e_tiangouheitong, 17, 1000, 1000, true)]
    public void shopItemIsLockedBelowItsUnlockLevelAndCostsItsPrice(string name, EItemType type, int unlock, int coins, int coinsAfter, bool locked)
    {
        Play.start(("UnlockLevel", unlock), ("PlayerCoin", coins));
        Play.run("click ShopBtn\nclick ShopItem" + name + "BuyBtn");
        // A purchase is inferred only from the balance dropping, so rows whose balance is
        // unchanged expect no item, whether it was locked or unaffordable.
        bool bought = coinsAfter < coins;
        Assert.Equal(locked, Play.shown("ShopItem" + name + "Lock"));
        Assert.Equal(coinsAfter, PlayerData.getPlayerCoin());
        Assert.Contains("text \"" + coinsAfter + "\"", Play.show("ShopCoinText"));
        Assert.Equal(bought ? 1 : 0, PlayerData.GetItemCount(type));
        // A newly bought item is saved as chosen as well as counted.
        Assert.Equal(bought ? 1 : 0, PlayerData.GetItemState(type));   // bought is chosen
        // The not-enough message appears only when the item is unlocked and nothing was bought; a
        // locked item shows no such message.
        Assert.Equal(!locked && !bought, notEnoughCoins());
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 0)]
    public void chooseTogglesTheSavedItemChoice(int chosen, int chosenAfter)
    {
        // Two Qingjiu are owned and its choice flag starts at the row's value, so one click of
        // Choose should flip 0 to 1 or 1 to 0.
        Play.start(("UnlockLevel", 3), ("e_qingjiu", 2), ("e_qingjiuState", chosen));
        Play.run("click ShopBtn\nclick ShopItemQingjiuChooseBtn");
        Assert.Equal(chosenAfter, PlayerData.GetItemState(EItemType.e_qingjiu));
        // The Used mark follows the saved flag.
        Assert.Equal(chosenAfter == 1, Play.shown("ShopItemQingjiuUsed"));
    }

    [Fact]
    public void skipLevelIsLockedBelowLevel10ThenBoughtSelectedAndCancelled()
    {
        Play.start(("UnlockLevel", 9), ("PlayerCoin", 5000));
        Play.run("click ShopBtn");
        Assert.True(Play.shown("ShopSkip10Lock"));
        // Restarting with unlock 10 and 1999 coins makes the first skip available and leaves
        // exactly 999 after its 1000 price.
        Play.start(("UnlockLevel", 10), ("PlayerCoin", 1999));
        Play.run("click ShopBtn");
        Assert.False(Play.shown("ShopSkip10Lock"));
        Assert.False(Play.shown("ShopSkip20Btn"));   // the next skip only after this one
        Play.run("click ShopSkip10Btn");
        Assert.Equal(999, PlayerData.getPlayerCoin());
        Assert.Equal(ESkipGoodsState.e_used, PlayerData.GetSkipLevelType(ESkipLevelType.e_skip10));
        // Buying the skip marks it used and moves the saved current level to 10.
        Assert.Equal(10, PlayerData.GetCurrentLevel());
        Play.run("click ShopSkip20Btn");   // 2000
        Assert.True(notEnoughCoins());
        Assert.Equal(999, PlayerData.getPlayerCoin());
        Assert.Equal(ESkipGoodsState.e_notOwn, PlayerData.GetSkipLevelType(ESkipLevelType.e_skip20));
        // Clicking the used skip again reverts it to owned and sets the current level back to 0.
        Play.run("click ShopSkip10Btn");   // cancel
        Assert.Equal(ESkipGoodsState.e_own, PlayerData.GetSkipLevelType(ESkipLevelType.e_skip10));
        Assert.Equal(0, PlayerData.GetCurrentLevel());
    }

    [Theory]
    [InlineData("CharGlassesMan", 9, true)]
    [InlineData("CharGlassesMan", 10, false)]
    [InlineData("CharWoman", 29, true)]
    [InlineData("Skin2", 20, false)]
    [InlineData("Skin4", 39, true)]
    public void characterOrSkinIsLockedBelowItsLevelElseTheBattleTakesIt(string goods, int unlock, bool locked)
    {
        // Unlock levels straddle each goods' threshold: the glasses man is locked at 9 but not at
        // 10, and the second skin is open at 20.
        Play.start(("UnlockLevel", unlock));
        Play.run("click ShopBtn\ntoggle Shop" + goods + "Toggle on");
        Assert.Equal(locked, Play.shown("Shop" + goods + "Lock"));
        if (goods.StartsWith("Char"))
        {
            ECharacterType type = goods == "CharWoman" ? ECharacterType.e_woman : ECharacterType.e_glassesMan;
            // A locked toggle leaves the default character e_man, which is 1 among the defaults
            // above.
            Assert.Equal(locked ? ECharacterType.e_man : type, PlayerData.GetCurrentCharacterType());
            Assert.Equal(!locked, Play.shown("Character" + goods.Substring(4)));
        }
        else
        {
            // The skin number is the digit after "Skin", for example "Skin4"[4] is '4', so skin is
            // 4.
            int skin = goods[4] - '0';
            Assert.Equal(locked ? 1 : skin, (int)PlayerData.GetCurrentSkinType());
            // The background image follows the current skin, falling back to Bg1 when the toggle
            // was refused.
            Assert.Contains("image Bg" + (locked ? 1 : skin), Play.show("BgImage"));
        }
    }

    [Theory]
    [InlineData("Block", 0, 500, 1)]
    [InlineData("Block", 0, 499, 0)]    // not enough coins: the button is masked, nothing happens
    [InlineData("Block", 8, 500, 9)]    // the top level: no further upgrade
    [InlineData("Skill", -1, 500, 0)]   // learned
    [InlineData("Skill", 8, 500, 9)]
    public void upgradeCostsItsPriceAndRaisesTheLevel(string kind, int level, int coins, int levelAfter)
    {
        // The same test drives both kinds: the seeded key is the red block level or the red skill
        // level, where -1 means not learned.
        Play.start((kind == "Block" ? "e_redLevel" : "e_redFlameSkill", level), ("PlayerCoin", coins));
        Play.run("click ShopBtn\nclick Shop" + kind + "RedBtn");
        Assert.Contains("text \"500\"", Play.show("Upgrade" + kind + "Cost"));
        // The upgrade mask is shown exactly when the balance is below the 500 price.
        Assert.Equal(coins < 500, Play.show("Upgrade" + kind + "Mask").Contains("image Mask"));
        Play.run("click Upgrade" + kind + "Btn");
        // 500 coins are taken only when the level actually rose; a refused or top-level upgrade
        // leaves the balance alone.
        Assert.Equal(levelAfter > level ? coins - 500 : coins, PlayerData.getPlayerCoin());
        Assert.Equal(levelAfter, kind == "Block" ? PlayerData.GetColorBlockLevel(EDiscAndBlockColor.e_red)
            : PlayerData.GetColorSkillLevel(ESkillColorType.e_redFlameSkill));
        // The shop shows the stored level plus one, so level 9 reads "10" and an unlearned skill
        // at -1 reads "0".
        Assert.Contains("text \"" + (levelAfter + 1) + "\"", Play.show("Shop" + kind + "RedLevel"));
        Assert.Equal(levelAfter < 9, Play.shown("Upgrade" + kind + "Btn"));
        // After a block upgrade, the saved damage for red equals the configured damage at the new
        // level index.
        if (kind == "Block" && levelAfter > level)
            Assert.Equal(GameCfgInst.Instance.m_blockLevelDmgCfg.m_dmgLevelList[levelAfter], PlayerData.GetBlockCurrentDmg(EDiscAndBlockColor.e_red));
    }

    [Fact]
    public void skillUpgradeCostsTheNextLevelsPrice()
    {
        Play.start(("e_redFlameSkill", 0), ("PlayerCoin", 1000));
        // The price list is replaced by 10, 20, …, 100 so each shown price reveals its index.
        GameCfgInst.Instance.m_shopGoodsCfg.m_skillUpgradeCostList = Enumerable.Range(1, 10).Select(i => i * 10).ToList();
        Play.run("click ShopBtn\nclick ShopSkillRedBtn");
        // At skill level 0 the price shown is 20, list entry 1: the cost is the entry one past the
        // current level.
        Assert.Contains("text \"20\"", Play.show("ShopSkillRedCost"));
        Assert.Contains("text \"20\"", Play.show("UpgradeSkillCost"));
        Play.run("click UpgradeSkillBtn");
        // 1000 − 20 = 980, and the next price shown is 30, entry 2 for the new level 1.
        Assert.Equal(980, PlayerData.getPlayerCoin());
        Assert.Contains("text \"30\"", Play.show("UpgradeSkillCost"));
    }

    // ---- helpers other scripts rest on ----

    [Theory]
    [InlineData(new[] { 25, 25, 25, 25, 0 })]
    [InlineData(new[] { 0, 0, 0, 0, 0, 100 })]
    [InlineData(new[] { 8, 34, 8, 25, 25 })]
    [InlineData(new[] { 50, 49 })]    // 99: no pool
    [InlineData(new[] { 60, 50 })]    // 110: no pool
    public void samplePoolHoldsEachIndexAsOftenAsItsWeight(int[] weights)
    {
        // The pool is expected to hold 100 entries in which index i appears weights[i] times; the
        // weights must add up to exactly 100, otherwise null is returned.
        var pool = GameTools.GetSamplePoolByWeights(weights.ToList());
        if (weights.Sum() != 100)
        {
            Assert.Null(pool);
            return;
        }
        Assert.Equal(100, pool.Count);
        for (int i = 0; i < weights.Length; i++)
            Assert.Equal(weights[i], pool.Count(v => v == i));
    }

    /// <summary>
    /// The screen point is taken as a fraction of the 720 × 1280 screen, centred, and scaled to the
    /// given size: (180, 960) is (0.25, 0.75), shifted to (−0.25, 0.25), and becomes (−180, 320)
    /// for a 720 × 1280 size.
    /// </summary>
    [Theory]   // the screen is 720 x 1280
    [InlineData(360f, 640f, 720f, 1280f, 0f, 0f)]
    [InlineData(0f, 0f, 720f, 1280f, -360f, -640f)]
    [InlineData(720f, 1280f, 100f, 200f, 50f, 100f)]
    [InlineData(180f, 960f, 720f, 1280f, -180f, 320f)]
    public void screenPointMapsToUguiSpaceAroundTheCentre(float sx, float sy, float w, float h, float x, float y)
    {
        Vector2 p = GameTools.PositionScreenSpaceToUguiSpace(new Vector2(sx, sy), new Vector2(w, h));
        Assert.Equal(x, p.x, 3);
        Assert.Equal(y, p.y, 3);
    }

    // the scene's path: (-5.5,8.5) (3.8,8.5) (3.8,6.8) (-3.8,6.8) (-3.8,5.2) (3,5.2), 27 long
    [Theory]
    [InlineData(true, 0f, -5.5f, 8.5f)]
    [InlineData(true, 0.5f, 1.3f, 6.8f)]
    [InlineData(true, 1f, 3f, 5.2f)]
    [InlineData(true, -1f, -5.5f, 8.5f)]
    [InlineData(true, 2f, 3f, 5.2f)]
    [InlineData(false, 10f, 3.8f, 7.8f)]
    [InlineData(false, 20f, -3.8f, 5.4f)]
    [InlineData(false, 30f, 3f, 5.2f)]
    public void discPathLerpsAlongItsSegments(bool byTime, float t, float x, float y)
    {
        Play.start();
        // init builds the segments: 9.3 + 1.7 + 7.6 + 1.6 + 6.8 = 27.
        DiscPath.Instance.init();
        Assert.Equal(27f, GameGlobal.att_discPathLength, 3);
        // By time, t is a clamped fraction of the length: 0.5 is 13.5 along, 2.5 past the second
        // corner on the leftward segment, giving (1.3, 6.8). By length, 10 is 0.7 down the right
        // side, giving (3.8, 7.8), and lengths past 27 stay at the end.
        Vector3 p = byTime ? DiscPath.Instance.lerpPosByTime_static(t) : DiscPath.Instance.lerpPosByLen_static(t);
        Assert.Equal(x, p.x, 3);
        Assert.Equal(y, p.y, 3);
    }

    [Theory]
    [InlineData(0f, 1f, 2f)]
    [InlineData(0.25f, 1.75f, 3f)]
    [InlineData(1f, 4f, 6f)]
    [InlineData(-0.5f, 1f, 2f)]
    [InlineData(1.5f, 4f, 6f)]
    public void segmentLineLerpsBetweenItsEnds(float t, float x, float y)
    {
        // Ends (1,2) and (4,6) form a 3-4-5 triangle; t = 0.25 gives (1 + 0.75, 2 + 1), and t
        // outside 0..1 is clamped to the nearest end.
        var line = new SegmentLine(new Vector3(1f, 2f, 0f), new Vector3(4f, 6f, 0f));
        Assert.Equal(5f, line.getLength_static(), 3);
        Vector3 p = line.lerpPosByTime(t);
        Assert.Equal(x, p.x, 3);
        Assert.Equal(y, p.y, 3);
    }

    [Theory]
    [InlineData(FixedTimer.ERunUpdatePlacement.e_update)]
    [InlineData(FixedTimer.ERunUpdatePlacement.e_fixedUpdate)]
    public void fixedTimerFiresEveryCycleButNotWhileToggledOff(FixedTimer.ERunUpdatePlacement placement)
    {
        Play.start();
        int fired = 0;
        // A 1 s period fires ten times in 10.5 s under either update placement.
        FixedTimer timer = FixedTimer.CreateFixedTimer(1f, () => fired++, placement, "RuleTimer");
        ConsolePlayer.Step(10.5f);
        Assert.Equal(10, fired);
        // While toggled off no cycle fires; once toggled on again, the next second yields exactly
        // one more.
        timer.toggleTimerState(false);
        ConsolePlayer.Step(3f);
        Assert.Equal(10, fired);
        timer.toggleTimerState(true);
        ConsolePlayer.Step(1f);
        Assert.Equal(11, fired);
    }

    [Fact]
    public void autoDeadDestroysItsObjectAfterItsLifeTime()
    {
        Play.start();
        GameObject go = new GameObject("Mortal");
        go.AddComponent<AutoDead>().setLifeTime(1f);
        ConsolePlayer.Step(0.9f);
        Assert.True(go != null);
        ConsolePlayer.Step(0.2f);
        // Unity's overloaded equality reports a destroyed object as null, so this checks that
        // destruction happened between 0.9 s and 1.1 s.
        Assert.True(go == null);
    }

    [Fact]
    public void singletonsHaveOneInstance()
    {
        Play.start();
        // Repeated reads, even across a frame, must return the same component, and only one such
        // component may exist in the scene.
        RuleMonoSingleton first = RuleMonoSingleton.Instance;
        Assert.Same(first, RuleMonoSingleton.Instance);
        ConsolePlayer.Step(0.1f);
        Assert.Same(first, RuleMonoSingleton.Instance);
        Assert.Single(Object.FindObjectsOfType<RuleMonoSingleton>());
        Assert.Same(Singleton<RulePlainSingleton>.Instance, Singleton<RulePlainSingleton>.Instance);
    }
}

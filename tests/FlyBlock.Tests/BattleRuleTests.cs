using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GameDeclare;
using UnityEngine;
using Xunit;

public class BattleRuleTests
{
    const EDiscAndBlockColor R = RuleBoard.R, B = RuleBoard.B, Y = RuleBoard.Y, G = RuleBoard.G;

    // level 1 (index 0): white discs of 25 HP, one each 1.2 s at speed 1, 5 coins each
    static List<Disc> fourDiscs()
    {
        RuleBoard.battle(0);
        ConsolePlayer.Step(2.3f);
        List<Disc> discs = RuleBoard.discs();
        Assert.Equal(4, discs.Count);
        return discs;
    }

    static float[] hp(List<Disc> discs)
    {
        return discs.Select(d => d.att_hp).ToArray();
    }

    [Fact]
    public void bulletsGoToTheFrontDiscUntilItIsWillDeadThenBehind_andTheDiscIsEatenAndPaidOnce()
    {
        RuleBoard.battle(0, ("PlayerCoin", 100));
        ConsolePlayer.Step(1f);
        List<Disc> discs = RuleBoard.discs();
        Assert.Equal(3, discs.Count);
        // 8 red blocks: a bullet 3 x 3 = 9, halved on a white disc = 4.5; six of them reach the front disc's 25 HP
        RuleBoard.paint(B, Y, RuleBoard.cells((x, y) => x < 2 && y < 4).Select(c => (c.x, c.y, R)).ToArray());
        RuleBoard.tap(0, 0);
        Assert.True(discs[0].getIsWillDead());
        Assert.False(discs[1].getIsWillDead());
        ConsolePlayer.Step(2f);
        Assert.True(discs[0] == null, "the front disc is eaten");
        Assert.Equal(25f - 2 * 4.5f, discs[1].att_hp);
        Assert.Equal(25f, discs[2].att_hp);
        Assert.Equal(105, PlayerData.getPlayerCoin());
        Assert.Equal(5, BattleLogic.Instance.getfinalCoinCount());
        Assert.Contains("text \"105\"", Play.show("CoinText"));
        // two lethal hits in one frame, before the deferred destroy: eaten and paid once
        discs[1].changeHp(20f);
        discs[1].changeHp(20f);
        ConsolePlayer.Step(0.1f);
        Assert.Equal(110, PlayerData.getPlayerCoin());
        Assert.Equal(10, BattleLogic.Instance.getfinalCoinCount());
    }

    // level 30 (index 29): one blue boss disc of 2300 HP
    [Theory]
    [InlineData(0, true, 1, 2 * 9f)]                       // block level 0: 3 x A (3)
    [InlineData(0, false, 1, 2 * 9f * 0.5f)]               // another colour: x 0.5
    [InlineData(4, true, 1, 2 * 15f * 3f)]                 // block level 4: 15 x A
    [InlineData(0, true, 2, 2 * 9f + 2 * (9f + 2f))]       // the second match is combo 1: + 1 x B (2)
    [InlineData(0, false, 2, (2 * 9f + 2 * (9f + 2f)) * 0.5f)]
    public void bulletDamageIsGradeTimesAPlusComboTimesB_halvedOnAnotherColour(int blockLevel, bool sameColour, int matches, float hpLost)
    {
        RuleBoard.battle(29, ("e_blueLevel", blockLevel), ("e_redLevel", blockLevel));
        Disc boss = Play.discs().Single();
        Assert.Equal(B, boss.getDiscColor());
        EDiscAndBlockColor c = sameColour ? B : R;
        RuleBoard.paint(Y, G, (0, 0, c), (1, 0, c), (3, 0, c), (4, 0, c));
        float before = boss.att_hp;
        RuleBoard.tap(0, 0);
        if (matches == 2)
            RuleBoard.tap(3, 0);
        ConsolePlayer.Step(2f);
        Assert.Equal(before - hpLost, boss.att_hp, 3);
    }

    [Fact]
    public void aDiscReachingTheRecyclerLosesTheLevelOnce()
    {
        RuleBoard.battle(0);
        Disc front = RuleBoard.discs()[0];
        for (int i = 0; i < 300 && front != null; i++)
            ConsolePlayer.Step(0.1f);
        Assert.True(front == null, "the front disc is recycled at the end of the path");
        ConsolePlayer.Step(2.5f);   // sad animation, then the game-over panel
        Assert.True(Play.shown("GameOverUsual"));
        Assert.Contains("text \"1\"", Play.show("GameOverLevelText"));
        Vector3[] at = Play.discs().Select(d => d.transform.position).ToArray();
        ConsolePlayer.Step(3f);
        Assert.Equal(at, Play.discs().Select(d => d.transform.position).ToArray());   // the rest stop
        Assert.Single(Regex.Matches(Play.show("EffectSource"), "anger"));
        Assert.False(Play.shown("LevelFinishPanel"));
    }

    [Theory]
    [InlineData(0, "LevelFinishPanel", "NextLevelBtn")]
    [InlineData(49, "AllClear", "GameOverBackMainBtn")]   // after level 50: all clear
    public void allDiscsOfTheLevelGoneFinishesItOnce(int level, string panel, string leave)
    {
        RuleBoard.battle(level);
        int count = GameCfgInst.Instance.m_levelCfgList[level].m_discCount, eaten = 0;
        for (int i = 0; i < 150 && eaten < count; i++)
        {
            foreach (Disc d in Play.discs().Where(d => d.att_hp >= 1f))
            {
                d.changeHp(d.att_hp);
                eaten++;
            }
            ConsolePlayer.Step(0.1f);
        }
        Assert.Equal(count, eaten);
        Assert.False(Play.shown(panel));
        ConsolePlayer.Step(1.5f);
        Assert.True(Play.shown(panel));
        Assert.Equal(level == 49, Play.shown("GameFinishPanel"));
        Assert.Equal(level, PlayerData.GetUnlockLevel());
        Play.run("click " + leave + "\nwait 3");
        Assert.False(Play.shown(panel));   // not opened again
    }

    // ---- skills, started on live discs as Bullet.addSkill does ----

    [Fact]
    public void redFlameDamagesTheOtherDiscsInItsRange()
    {
        List<Disc> d = fourDiscs();   // 1.2 apart
        d[1].gameObject.AddComponent<RedFlameSkill>().startSkill(
            new SkillStruct { m_skillType = ESkillColorType.e_redFlameSkill, m_range = 1.5f, m_dmg = 10f }, d[1]);
        ConsolePlayer.Step(0.1f);
        Assert.Equal(new[] { 15f, 25f, 15f, 25f }, hp(d));
    }

    [Theory]
    [InlineData(0f, new[] { 25f, 21f, 25f, 25f })]     // the target alone
    [InlineData(1.5f, new[] { 21f, 21f, 21f, 25f })]   // and the discs in range
    public void greenPoisonTakesHpEachSecondForItsDuration(float range, float[] after)
    {
        List<Disc> d = fourDiscs();
        d[1].gameObject.AddComponent<GreenToxicosisSkill>().startSkill(
            new SkillStruct { m_skillType = ESkillColorType.e_greenToxicosisSkill, m_durationTime = 3f, m_range = range, m_resultNum = 2f }, d[1]);
        ConsolePlayer.Step(0.9f);
        Assert.Equal(25f, d[1].att_hp);
        ConsolePlayer.Step(0.3f);
        Assert.Equal(23f, d[1].att_hp);
        ConsolePlayer.Step(2.4f);   // 3.6 s: the poison ticked each second of its 3 s, then ended
        Assert.Equal(after, hp(d));
        ConsolePlayer.Step(2f);
        Assert.Equal(after, hp(d));
    }

    // level 3 (index 2): 11 discs, one each 1.8 s, speed 0.5
    [Fact]
    public void blueFreezeSlowsTheDiscAndTheDiscGenerationUntilItEnds()
    {
        RuleBoard.battle(2);
        Disc d = Play.discs().Single();
        d.gameObject.AddComponent<BlueFreezeSkill>().startSkill(
            new SkillStruct { m_skillType = ESkillColorType.e_blueFreezeSkill, m_durationTime = 7.2f, m_resultNum = 0.5f }, d);
        Assert.Equal(0.25f, d.getCurrentSpeed());
        ConsolePlayer.Step(7.1f);
        Assert.Equal(0.25f, d.getCurrentSpeed());
        Assert.Equal(1 + 2, Play.discs().Count);   // one each 3.6 s instead of 1.8 s
        ConsolePlayer.Step(0.3f);
        Assert.Equal(0.5f, d.getCurrentSpeed());
        int n = Play.discs().Count;
        ConsolePlayer.Step(3.6f);
        Assert.Equal(n + 2, Play.discs().Count);
    }

    [Fact]
    public void purpleStunStopsTheDiscsAndPausesTheGenerationUntilItEnds()
    {
        RuleBoard.battle(2);
        ConsolePlayer.Step(0.5f);
        List<Disc> d = RuleBoard.discs();   // 0.9 apart
        Assert.Equal(2, d.Count);
        d[0].gameObject.AddComponent<PuipleDizzySkill>().startSkill(
            new SkillStruct { m_skillType = ESkillColorType.e_puipleDizzySkill, m_durationTime = 3f, m_range = 1f }, d[0]);
        Vector3[] at = d.Select(x => x.transform.position).ToArray();
        ConsolePlayer.Step(2.9f);
        Assert.Equal(at, d.Select(x => x.transform.position).ToArray());
        Assert.Equal(2, Play.discs().Count);
        ConsolePlayer.Step(0.3f);
        Assert.Equal(0.5f, d[0].getCurrentSpeed());
        Assert.NotEqual(at[0], d[0].transform.position);
        ConsolePlayer.Step(2f);
        Assert.Equal(3, Play.discs().Count);
    }

    [Fact]
    public void yellowLightningHitsTheNextDiscsAlongThePath()
    {
        List<Disc> d = fourDiscs();
        d[0].gameObject.AddComponent<YellowLightingSkill>().startSkill(
            new SkillStruct { m_skillType = ESkillColorType.e_yellowLightingSkill, m_resultNum = 2f, m_dmg = 7f }, d[0]);
        ConsolePlayer.Step(0.5f);
        Assert.Equal(new[] { 25f, 18f, 18f, 25f }, hp(d));
    }
}

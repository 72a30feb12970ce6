/*
 * Runs one battle level: it spawns discs on DiscPath at timed intervals, fires bullets from
 * matched blocks at the front disc, and ends the level in failure when enough discs slip past, or
 * in success once every disc has been generated and none remain. m_discList and m_incomingDmgList
 * are parallel lists, each entry holding the damage of bullets still flying at that disc, so
 * getFrontDisc can skip discs that are already doomed and spread bullets down the queue. Bullets
 * report back through isDiscAlive, retargetBullet and releaseBulletDmg, and discs leave through
 * removeDisc and letDiscSlipFunc. Update does nothing until startRun has been called.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDeclare;

public class BattleMng : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake only; a later instance leaves it unchanged.
    /// </summary>
    public static BattleMng Instance = null;

    public Disc m_discTemp;
    public Disc m_bossDiscTemp;
    public List<Sprite> m_plateSpriteList = new List<Sprite>();     // index colour-1
    public List<Sprite> m_shuFoodSpriteList = new List<Sprite>();   // EFoodGeneralAndBoss 0-6
    public List<Sprite> m_shuBossFoodList = new List<Sprite>();     // EFoodGeneralAndBoss 7..
    public Bullet m_bulletTemp;
    public GameObject m_DiscDeadEffect;
    public Transform m_discsRoot;
    public Transform m_bulletsRoot;

    GameCfg.LevelCfg m_levelCfg = null;
    /// <summary>
    /// Built from the level's colour weights; genOneDisc picks a uniformly random entry and adds 1
    /// to it to get the disc colour.
    /// </summary>
    List<int> m_discColorSamplePool = null;

    // discs in generation order (they never overtake), with the damage of the bullets flying at each.
    List<Disc> m_discList = new List<Disc>();
    /// <summary>
    /// Same length and order as m_discList at all times: genOneDisc, removeDisc and cleanBattle
    /// change both together, so index i in one matches index i in the other.
    /// </summary>
    List<float> m_incomingDmgList = new List<float>();

    bool m_isRunning = false;
    bool m_isPause = false;
    /// <summary>
    /// Set once a finish has been reported, so neither failure nor success is reported twice; it
    /// also stops Update.
    /// </summary>
    bool m_isRunEnded = false;
    int m_genDiscCount = 0;
    int m_slipDiscCount = 0;
    float m_genTimer = 0f;

    /// <summary>
    /// m_genIntervalScale divides the generation interval, m_blueScaleCounter counts blue effects
    /// not yet reverted, and m_isPuiplePauseGen stops generation entirely.
    /// </summary>
    float m_genIntervalScale = 1f;
    int m_blueScaleCounter = 0;
    bool m_isPuiplePauseGen = false;

    public void startRun()
    {
        // Destroys discs and bullets left from a previous run before the lists are reused, so
        // stale entries cannot shift the indices.
        cleanBattle();

        m_levelCfg = GameCfgInst.Instance.getCurrentLevelCfg();
        m_discColorSamplePool = GameTools.GetSamplePoolByWeights(new List<int>(m_levelCfg.m_discRateDict.Values));

        m_isRunning = true;
        m_isPause = false;
        m_isRunEnded = false;
        m_genDiscCount = 0;
        m_slipDiscCount = 0;
        m_genTimer = 0f;
        m_genIntervalScale = 1f;
        m_blueScaleCounter = 0;
        m_isPuiplePauseGen = false;

        // The pause flags on Disc and Bullet are static, so they must be reset here or every disc
        // and bullet of the new run would stay frozen.
        Disc.att_isPause = false;
        Bullet.att_isPause = false;

        if (ItemMng.Instance != null)
        {
            ItemMng.Instance.startRun();
        }

        // The first disc appears at once; because the timer starts at 0, the second one comes one
        // interval later.
        genOneDisc();
    }

    public void pauseRun()
    {
        m_isPause = true;
        // Discs and bullets read their own static flags, so pausing has to set those flags as well
        // as m_isPause.
        Disc.att_isPause = true;
        Bullet.att_isPause = true;
        if (ItemMng.Instance != null)
        {
            ItemMng.Instance.pauseRun();
        }
    }

    public void continueRun()
    {
        m_isPause = false;
        Disc.att_isPause = false;
        Bullet.att_isPause = false;
        if (ItemMng.Instance != null)
        {
            ItemMng.Instance.continueRun();
        }
    }

    //---------bullets-----------------

    public void genClusterBullet(List<ColorBlock> matchList, List<ColorBlock> feverList)
    {
        genBullets(matchList, feverList, true);
    }

    public void genClusterBulletItem(List<ColorBlock> matchList)
    {
        genBullets(matchList, null, false);
    }

    /// <summary>
    /// Spawns one bullet for each non-null block, match blocks first and then fever blocks. Each
    /// bullet takes the current front disc, so the damage reserved by earlier bullets can move
    /// later bullets on to the next disc. The loop stops at the first block that finds no target.
    /// </summary>
    void genBullets(List<ColorBlock> matchList, List<ColorBlock> feverList, bool isAddCombo)
    {
        if (matchList == null || matchList.Count == 0 || m_levelCfg == null)
        {
            return;
        }

        GameCfg.BattleCfg battleCfg = GameCfgInst.Instance.m_battleCfg;
        // Combo bonus added to every bullet of the cluster, and only when isAddCombo is true: with
        // combo 3 and coefficient B of 2, each bullet gets +6.
        float comboDmg = isAddCombo ? MatchMng.Instance.getComboCount() * battleCfg.m_bulletDmgCoefficientB : 0f;
        // Rolled once per cluster from the colour of the first matched block, and handed to the
        // first bullet only.
        SkillStruct skill = rollClusterSkill(matchList[0].getBlockColor());

        List<ColorBlock> blockList = new List<ColorBlock>(matchList);
        if (feverList != null)
        {
            blockList.AddRange(feverList);
        }

        foreach (ColorBlock cb in blockList)
        {
            if (cb == null)
            {
                continue;
            }

            Disc target = getFrontDisc();
            if (target == null)
            {
                return;
            }

            // For example, a grade damage of 10 with coefficient A of 1.5 plus a combo bonus of 6
            // gives 21; if the disc colour differs from the block's, with m_attackNoMatch at 0.5
            // that becomes 10.5.
            float dmg = cb.getGradeAddDmg() * battleCfg.m_bulletDmgCoefficientA + comboDmg;
            if (target.getDiscColor() != cb.getBlockColor())
            {
                dmg *= battleCfg.m_attackNoMatch;
            }
            // Reserved before the next block picks its target, so a disc that this damage will
            // kill is skipped by the next getFrontDisc.
            addIncomingDmg(target, dmg);

            SkillStruct bulletSkill = null;
            if (skill != null)
            {
                // A red skill carries dmg × m_resultNum (21 × 2 = 42, for instance), while any
                // other skill carries the bullet damage itself; clearing skill afterwards keeps it
                // on one bullet.
                skill.m_dmg = (skill.m_skillType == ESkillColorType.e_redFlameSkill) ? dmg * skill.m_resultNum : dmg;
                bulletSkill = skill;
                skill = null;
            }

            GameObject go = GameObject.Instantiate(m_bulletTemp.gameObject);
            go.name = "Bullet";
            go.transform.SetParent(m_bulletsRoot);
            go.transform.position = cb.transform.position;
            go.SetActive(true);
            go.GetComponent<Bullet>().init(dmg, target, bulletSkill, battleCfg.m_bulletSpeed, battleCfg.m_bulletMaxLiveTime);
        }
    }

    SkillStruct rollClusterSkill(EDiscAndBlockColor color)
    {
        // Block colours red through puiple have the same numbers as their skills, so the cast
        // below maps them directly; e_none and e_while give no skill.
        if (color < EDiscAndBlockColor.e_red || color > EDiscAndBlockColor.e_puiple)
        {
            return null;
        }

        ESkillColorType skillType = (ESkillColorType)color;
        // A negative level gives no skill; the configuration is read at level + 1.
        int level = PlayerData.GetColorSkillLevel(skillType);
        if (level < 0)
        {
            return null;
        }

        GameCfg.SkillCfg skillCfg = GameCfgInst.Instance.m_skillCfgList;
        GameCfg.SkillProperty property = skillCfg.getProperty(skillType, level + 1);
        if (property == null)
        {
            return null;
        }

        // rate is in tens of percent.
        if (Random.Range(0, 10) >= skillCfg.getGradeRate(skillType, level + 1))
        {
            return null;
        }

        // Reached with a chance of rate in ten: Random.Range(0, 10) yields 0 to 9, so a rate of 3
        // passes on 0, 1 and 2.
        SkillStruct skill = new SkillStruct();
        skill.m_skillType = skillType;
        skill.m_durationTime = property.m_durationTime;
        skill.m_range = property.m_range;
        skill.m_resultNum = property.m_resultNum;
        return skill;
    }

    // for Bullet: is the disc still on the path and not eaten.
    public bool isDiscAlive(Disc disc)
    {
        // A destroyed disc compares equal to null through UnityEngine.Object, and a removed one is
        // no longer listed, so either case makes the bullet retarget.
        return disc != null && disc.att_hp >= 1f && indexOfDisc(disc) >= 0;
    }

    // for Bullet: its target is gone, take the front disc.
    public Disc retargetBullet(float dmg)
    {
        // The bullet's damage is reserved on the new target right away, so other bullets see it
        // when they pick a target.
        Disc target = getFrontDisc();
        if (target != null)
        {
            addIncomingDmg(target, dmg);
        }
        return target;
    }

    // for Bullet: the bullet hit (isHit) or will never hit its disc.
    public void releaseBulletDmg(Disc disc, float dmg, bool isHit)
    {
        int index = indexOfDisc(disc);
        if (index < 0)
        {
            return;
        }

        // Clamped at 0 so that releasing more than was reserved cannot leave a negative
        // reservation.
        m_incomingDmgList[index] = Mathf.Max(0f, m_incomingDmgList[index] - dmg);
        // On a miss, the will-dead flag is lifted if the damage still reserved no longer brings hp
        // below 1. On a hit the flag stays, because onDmg lowers hp only after this release: with
        // hp 5 and 5 reserved, the entry drops to 0 and 5 − 0 would wrongly look alive.
        if (isHit == false && disc != null && disc.getIsWillDead() && disc.att_hp - m_incomingDmgList[index] >= 1f)
        {
            disc.setIsWillDead(false);
        }
    }

    // front disc: furthest along the path, alive and not will-dead.
    Disc getFrontDisc()
    {
        // Index 0 is the oldest disc and so the furthest along. Discs are marked will-dead here
        // when the damage reserved for them leaves less than 1 hp: for example, hp 5 with 4.5
        // incoming leaves 0.5, so the disc is marked and skipped.
        for (int i = 0; i < m_discList.Count; ++i)
        {
            Disc disc = m_discList[i];
            if (disc == null || disc.att_hp < 1f || disc.getIsWillDead())
            {
                continue;
            }
            if (disc.att_hp - m_incomingDmgList[i] < 1f)
            {
                disc.setIsWillDead(true);
                continue;
            }
            return disc;
        }
        return null;
    }

    void addIncomingDmg(Disc disc, float dmg)
    {
        int index = indexOfDisc(disc);
        if (index < 0)
        {
            return;
        }

        m_incomingDmgList[index] += dmg;
        // Disc dies when its hp falls below 1.
        if (disc.att_hp - m_incomingDmgList[index] < 1f)
        {
            disc.setIsWillDead(true);
        }
    }

    int indexOfDisc(Disc disc)
    {
        // The object casts compare references only, so a destroyed disc that is still in the list
        // is found and can be removed together with its damage entry.
        if ((object)disc == null)
        {
            return -1;
        }
        for (int i = 0; i < m_discList.Count; ++i)
        {
            if ((object)m_discList[i] == (object)disc)
            {
                return i;
            }
        }
        return -1;
    }

    //---------discs-----------------

    void genOneDisc()
    {
        // A pool entry of 0 gives e_red, 1 gives e_blue, and so on.
        int colorIndex = m_discColorSamplePool[Random.Range(0, m_discColorSamplePool.Count)];
        EDiscAndBlockColor color = (EDiscAndBlockColor)(colorIndex + 1);

        bool isBoss = m_levelCfg.m_type == ELevelType.e_boss_level;
        Disc temp = isBoss ? m_bossDiscTemp : m_discTemp;

        GameObject go = GameObject.Instantiate(temp.gameObject);
        go.name = "Disc[" + m_genDiscCount + "]";
        go.transform.SetParent(m_discsRoot);
        go.SetActive(true);
        // New discs start at path length 0, the start of the path.
        go.transform.position = DiscPath.Instance.lerpPosByLen_static(0f);

        Disc disc = go.GetComponent<Disc>();
        disc.init(m_levelCfg.m_discHp, color, m_levelCfg.m_discMoveSpeed, m_plateSpriteList[(int)color - 1], m_levelCfg.m_type);
        if (isBoss)
        {
            // Boss foods are numbered from 7 upwards, so a boss list of 3 sprites gives 7, 8 or 9;
            // general foods are numbered from 0 to the list count minus 1.
            disc.att_foodType = (EFoodGeneralAndBoss)(7 + Random.Range(0, m_shuBossFoodList.Count));
        }
        else
        {
            disc.att_foodType = (EFoodGeneralAndBoss)Random.Range(0, m_shuFoodSpriteList.Count);
        }

        Disc forwardDisc = (m_discList.Count > 0) ? m_discList[m_discList.Count - 1] : null;
        // Each new disc follows the disc generated before it, or nothing when the list is empty.
        disc.setforwardDisc(forwardDisc);

        m_discList.Add(disc);
        m_incomingDmgList.Add(0f);
        m_genDiscCount++;
    }

    public void removeDisc(Disc disc)
    {
        int index = indexOfDisc(disc);
        if (index < 0)
        {
            return;
        }

        if (index + 1 < m_discList.Count && m_discList[index + 1] != null)
        {
            // The disc behind the removed one is relinked to the disc ahead of it, or to null when
            // the removed disc was at the front.
            m_discList[index + 1].setforwardDisc(index > 0 ? m_discList[index - 1] : null);
        }
        m_discList.RemoveAt(index);
        m_incomingDmgList.RemoveAt(index);
        // the level-finish check runs in Update, after a recycled disc is counted as slipped.
    }

    public void letDiscSlipFunc()
    {
        if (m_isRunEnded || m_levelCfg == null)
        {
            return;
        }

        m_slipDiscCount++;
        // With m_discPassCount at 3, the third slip fails the level.
        if (m_slipDiscCount >= m_levelCfg.m_discPassCount)
        {
            m_isRunEnded = true;
            BattleLogic.Instance.levelFinishFail();
        }
    }

    void checkLevelSuccess()
    {
        // Success is checked only after all m_discCount discs have been generated.
        if (m_isRunEnded || m_genDiscCount < m_levelCfg.m_discCount)
        {
            return;
        }

        // Discs that have been destroyed but not removed compare equal to null and are dropped
        // here; the level succeeds only when no disc remains.
        m_discList.RemoveAll(d => d == null);
        if (m_discList.Count > 0)
        {
            return;
        }

        m_isRunEnded = true;
        BattleLogic.Instance.levelFinishSuccess();
    }

    void cleanBattle()
    {
        foreach (Disc disc in m_discList)
        {
            if (disc != null)
            {
                // Destroy takes effect at the end of the frame in Unity, so deactivating first
                // stops the disc from updating in the meantime.
                disc.gameObject.SetActive(false);
                GameObject.Destroy(disc.gameObject);
            }
        }
        m_discList.Clear();
        m_incomingDmgList.Clear();

        if (m_bulletsRoot != null)
        {
            // Because Destroy is deferred, childCount and the child indices stay the same while
            // this loop runs.
            for (int i = 0; i < m_bulletsRoot.childCount; ++i)
            {
                GameObject child = m_bulletsRoot.GetChild(i).gameObject;
                if (child.GetComponent<Bullet>() != null)
                {
                    child.SetActive(false);
                    GameObject.Destroy(child);
                }
            }
        }
    }

    //---------skills-----------------

    // discs within range of center (x/y distance), center included.
    public List<Disc> getRangeDisc(float range, Disc center)
    {
        List<Disc> discList = new List<Disc>();
        if (center == null)
        {
            return discList;
        }

        // Distance is measured on x and y only, as a squared value: with range 2, a disc at dx 1
        // and dy 1.5 gives 3.25 ≤ 4 and is included. A listed live center keeps its place in list
        // order; otherwise it is inserted at the front.
        Vector3 centerPos = center.transform.position;
        bool hasCenter = false;
        foreach (Disc disc in m_discList)
        {
            if (disc == null || disc.att_hp < 1f)
            {
                continue;
            }
            if ((object)disc == (object)center)
            {
                discList.Add(disc);
                hasCenter = true;
                continue;
            }
            Vector3 pos = disc.transform.position;
            float dx = pos.x - centerPos.x;
            float dy = pos.y - centerPos.y;
            if (dx * dx + dy * dy <= range * range)
            {
                discList.Add(disc);
            }
        }
        if (hasCenter == false)
        {
            discList.Insert(0, center);
        }
        return discList;
    }

    // up to count discs following from along the path.
    public List<Disc> getNextDiscs(Disc from, int count)
    {
        List<Disc> discList = new List<Disc>();
        int index = indexOfDisc(from);
        if (index < 0)
        {
            return discList;
        }

        // Dead discs are skipped without counting toward count, and the scan stops once count
        // discs have been found.
        for (int i = index + 1; i < m_discList.Count && discList.Count < count; ++i)
        {
            Disc disc = m_discList[i];
            if (disc != null && disc.att_hp >= 1f)
            {
                discList.Add(disc);
            }
        }
        return discList;
    }

    // blue: slows the generation, the interval is divided by the factor until reverted.
    public void scaleForGenDiscInterval(float scale)
    {
        // A scale of 0 or less is ignored, which keeps the division in updateGenDisc valid. Each
        // accepted call is counted, and the latest scale replaces any earlier one: a scale of 0.5
        // turns a 2 s interval into 4 s.
        if (scale <= 0f)
        {
            return;
        }
        m_blueScaleCounter++;
        m_genIntervalScale = scale;
    }

    public void revertGenDiscInterval()
    {
        // Only when every counted call has been reverted does the scale return to 1; the clamp
        // keeps extra reverts from making the counter negative.
        m_blueScaleCounter--;
        if (m_blueScaleCounter <= 0)
        {
            m_blueScaleCounter = 0;
            m_genIntervalScale = 1f;
        }
    }

    // purple: no new disc while discs are stunned.
    public void onPuipleSkillCheckPauseGenDisc()
    {
        m_isPuiplePauseGen = true;
    }

    public void onFinishPuipleSkill()
    {
        // While any listed disc is still dizzy, generation stays paused; only a call made after
        // the last stun ends clears the flag.
        foreach (Disc disc in m_discList)
        {
            if (disc != null && disc.att_isDizzy)
            {
                return;
            }
        }
        m_isPuiplePauseGen = false;
    }

    //---------unity-----------------

    void updateGenDisc()
    {
        // Stops once m_discCount discs have been generated, so the timer no longer advances after
        // that.
        if (m_isPuiplePauseGen || m_genDiscCount >= m_levelCfg.m_discCount)
        {
            return;
        }

        m_genTimer += Time.deltaTime;
        float interval = m_levelCfg.m_discGenIntervalTime / m_genIntervalScale;
        if (m_genTimer >= interval)
        {
            // Subtracting keeps the leftover time: with a 2 s interval, a timer at 2.03 continues
            // from 0.03. At most one disc is generated per frame.
            m_genTimer -= interval;
            genOneDisc();
        }
    }

    void Awake()
    {
        if (Instance != null)
        {
            Debug.LogError("Instance != null");
            return;
        }
        Instance = this;
    }

    void Start()
    {
        // The templates are hidden so that only their clones take part; genOneDisc and genBullets
        // activate each clone themselves.
        if (m_discTemp != null)
        {
            m_discTemp.gameObject.SetActive(false);
        }
        if (m_bossDiscTemp != null)
        {
            m_bossDiscTemp.gameObject.SetActive(false);
        }
        if (m_bulletTemp != null)
        {
            m_bulletTemp.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (m_isRunning == false || m_isPause || m_isRunEnded)
        {
            return;
        }

        // Generation runs before the success check, so the check sees every disc generated in this
        // frame.
        updateGenDisc();
        checkLevelSuccess();
    }
}

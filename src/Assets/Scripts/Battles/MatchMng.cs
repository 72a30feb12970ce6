/*
 * Runs the match loop of a board of falling colour blocks. A click on a static block flood-fills
 * its same-colour neighbours. A group of two or more is matched, counted toward a combo and handed
 * to the battle manager to spawn bullets, while a smaller group starts a penalty delay. A timer
 * created in startRun calls updateMatchAfter every 0.04 seconds to drop blocks into gaps, refill
 * columns from the top and destroy the board when it is full with no same-colour pair. Update
 * counts down the combo window and the idle time before a hint, and fever ends through stopFever,
 * either from a 10-second coroutine or from startRun.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MatchMng : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake only; a later instance logs an error and leaves this pointing at the
    /// first.
    /// </summary>
    public static MatchMng Instance { get; private set; }

    public Transform m_matchEffectRoot;
    public ParticleSystem m_matchEffectTemp;
    public ParticleSystem m_feverEffectTemp;

    /// <summary>
    /// Created on the first startRun and toggled on or off by the run and pause calls after that;
    /// stopRun destroys its GameObject.
    /// </summary>
    FixedTimer m_fixedTimeForUpdateMatchAfter;
    /// <summary>
    /// Counts matches made while the previous match's combo window was still open, so the first
    /// match of a chain leaves it at 0 and the second makes it 1.
    /// </summary>
    uint m_comboCounter;
    /// <summary>
    /// Seconds left in the combo window; every match refills it from config, and zero means no
    /// combo is running.
    /// </summary>
    float m_comboCDTime;
    /// <summary>
    /// Idle seconds left before a hint group is shown; it stays at zero once it has fired.
    /// </summary>
    float m_ctrlMatchTipsCDTime;

    bool m_isPause;

    /// <summary>
    /// While true, onMatchClick ignores clicks; delayRevertMatchAble clears it after the configured
    /// delay.
    /// </summary>
    bool m_isMatchFailedDelayTime;

    bool m_isFeverState;
    /// <summary>
    /// Kept so stopFever can cancel a pending end-of-fever coroutine, and so fever never starts a
    /// second one.
    /// </summary>
    Coroutine m_coroutineForStopFever;

    ParticleSystem m_feverEffectInst;

    /// <summary>
    /// Grows like m_comboCounter but only outside fever, and stopFever clears it; reaching 15
    /// starts fever.
    /// </summary>
    uint m_feverComboCounter;

    /// <summary>
    /// Must run after Awake, since the last step goes through Instance rather than this.
    /// </summary>
    public void startRun()
    {
        m_isPause = false;

        // Reuses the timer on later runs, so repeated startRun calls never stack several update
        // timers.
        if (m_fixedTimeForUpdateMatchAfter == null)
        {
            // update
            m_fixedTimeForUpdateMatchAfter = FixedTimer.CreateFixedTimer(0.04f, updateMatchAfter, FixedTimer.ERunUpdatePlacement.e_fixedUpdate, "updateMatch");
        }
        else
        {
            m_fixedTimeForUpdateMatchAfter.toggleTimerState(true);
        }

        resetComboCounter();
        // Clears any fever left from a previous run, which also cancels its end coroutine and
        // destroys its effect.
        stopFever();
        Instance.startCtrlTipsCD();
    }

    /// <summary>
    /// Needs an earlier startRun, because it dereferences the timer that startRun creates.
    /// </summary>
    public void pauseRun()
    {
        m_isPause = true;
        m_fixedTimeForUpdateMatchAfter.toggleTimerState(false);
    }

    public void continueRun()
    {
        m_isPause = false;
        m_fixedTimeForUpdateMatchAfter.toggleTimerState(true);
    }

    /// <summary>
    /// Also reached from OnDestroy, and does nothing if startRun never ran.
    /// </summary>
    public void stopRun()
    {
        if (m_fixedTimeForUpdateMatchAfter != null)
        {
            GameObject.Destroy(m_fixedTimeForUpdateMatchAfter.gameObject);
        }
    }

    /// <summary>
    /// The isCombo check runs before resetComboCD, so it reports whether the previous match's
    /// window was still open. Example: the first match finds the window at zero and leaves both
    /// counters unchanged, while a second match inside the window raises them to 1.
    /// </summary>
    void increaseCombo()
    {
        if (isCombo() == true)
        {
            m_comboCounter++;

            if (m_isFeverState == false)
            {
                m_feverComboCounter++;
            }
        }

        resetComboCD();
    }

    public uint getComboCount()
    {
        return m_comboCounter;
    }

    public bool isCombo()
    {
        return m_comboCDTime > 0f;
    }

    void resetComboCD()
    {
        m_comboCDTime = GameCfgInst.Instance.m_blockCfg.m_comboMatchTime;
    }

    void resetComboCounter()
    {
        m_comboCounter = 0;
        m_feverComboCounter = 0;
    }

    /// <summary>
    /// Counts down with unscaled time, so a changed time scale does not stretch the window. On
    /// expiry it clears both counters, but a running fever keeps going until its own timer ends.
    /// </summary>
    void comboCdUpdate()
    {
        if (m_comboCDTime > 0f)
        {
            m_comboCDTime -= Time.unscaledDeltaTime;

            if (m_comboCDTime <= 0f)
            {
                m_comboCDTime = 0f;
                resetComboCounter();
            }
        }
    }

    public void startCtrlTipsCD()
    {
        m_ctrlMatchTipsCDTime = GameCfgInst.Instance.m_blockCfg.m_ctrlMatchTipsCDTime;
        clearCtrlTips();
    }

    /// <summary>
    /// Calls triggerCtrlTips once at zero and then stays idle until startCtrlTipsCD refills the
    /// countdown.
    /// </summary>
    void updateCtrlTips()
    {
        if (m_ctrlMatchTipsCDTime > 0f)
        {
            m_ctrlMatchTipsCDTime -= Time.unscaledDeltaTime;
            if (m_ctrlMatchTipsCDTime <= 0f)
            {
                m_ctrlMatchTipsCDTime = 0f;
                triggerCtrlTips();
            }
        }
    }

    /// <summary>
    /// Flood-fills from every static colour block and keeps each group of two or more. Each group
    /// is found once per member, so bigger groups are more likely to be picked. Example: a group of
    /// 3 and a group of 2 give 5 entries, so the larger group is chosen 3 times in 5. With no group
    /// at all, nothing is highlighted.
    /// </summary>
    void triggerCtrlTips()
    {
        List<ColorBlock> tipColorBlockList = null;

        var standingCbList = BlockMng.Instance.getCurrentStaticColorBlocks();
        var matchColBlockListList = new List<List<ColorBlock>>();
        foreach (var checkCb in standingCbList)
        {            
            var findCbList = new List<ColorBlock>();
            findMatchBlock(checkCb, ref findCbList);

            if (findCbList.Count >= 2)
            {
                matchColBlockListList.Add(findCbList);
            }
        }

        if (matchColBlockListList.Count > 0)
        {
            // The integer overload of Random.Range excludes its upper bound, so the index is
            // always valid.
            tipColorBlockList = matchColBlockListList[UnityEngine.Random.Range(0, matchColBlockListList.Count)];
        }

        if (tipColorBlockList != null)
        {
            foreach (var cb in tipColorBlockList)
            {
                cb.startTipsEffect();
            }
        }
    }

    public void clearCtrlTips()
    {
        var standingCbList = BlockMng.Instance.getCurrentStaticColorBlocks();
        foreach (var cb in standingCbList)
        {
            cb.stopTipsEffect();
        }
    }

    /// <summary>
    /// A null block or a click during the failure penalty is dropped without touching any combo
    /// state.
    /// </summary>
    public void onMatchClick(ColorBlock colBlock)
    {
        if (colBlock == null)
        {
            Debug.LogError("colBlock == null");
            return;
        }

        if (m_isMatchFailedDelayTime == true)
        {
            Debug.LogWarning("match delay ctrl !!! Punish");
            return;
        }

        var matchColorBlockList = new List<ColorBlock>();
        // A clicked block that is not static yields an empty group, which falls into the failure
        // branch and its penalty.
        findMatchBlock(colBlock, ref matchColorBlockList);
        if (matchColorBlockList.Count >= 2)
        {
            foreach (var cb in matchColorBlockList)
            {
                cb.onMatch();
            }            

            // Runs after the blocks are matched, so getComboCount below already includes this
            // match.
            increaseCombo();

            // combo flyTextShow
            if (isCombo() == true && getComboCount() >= 1)
            {
                // Shown from the second match of a chain on, because the first match leaves the
                // count at 0.
                UIMng.Instance.m_battleUIPanel.showComboText(getComboCount().ToString(), GameCfgInst.Instance.m_blockCfg.m_comboTextShowTime, Color.white);
            }

            // combo effect.
            switch (getComboCount())
            {
                // Count 0 is the first match of a chain and plays the first clip; every count of
                // 14 or more plays the combo_15 clip.
                case 0:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_01);
                    }
                    break;
                case 1:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_02);
                    }
                    break;
                case 2:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_03);
                    }
                    break;
                case 3:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_04);
                    }
                    break;
                case 4:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_05);
                    }
                    break;
                case 5:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_06);
                    }
                    break;
                case 6:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_07);
                    }
                    break;
                case 7:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_08);
                    }
                    break;
                case 8:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_09);
                    }
                    break;
                case 9:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_10);
                    }
                    break;
                case 10:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_11);
                    }
                    break;
                case 11:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_12);
                    }
                    break;
                case 12:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_13);
                    }
                    break;
                case 13:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_14);
                    }
                    break;
                case 14:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_15);
                    }
                    break;
                case 15:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_15);
                    }
                    break;
                default:
                    {
                        AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_combo_15);
                    }
                    break;
            }

            // fever.
            if (m_feverComboCounter >= 15 && m_isFeverState == false)
            {
                // Fever begins on the match that brings the fever counter to 15, and that same
                // match already gets the fever extra blocks below.
                m_isFeverState = true;

                AudioMng.Instance.playClipOnceEffect(GameDeclare.EAudioClip.e_fever);

                m_feverEffectInst = GameObject.Instantiate(m_feverEffectTemp.gameObject).GetComponent<ParticleSystem>();
                m_feverEffectInst.Play();

                if (m_coroutineForStopFever == null)
                {
                    // WaitForSeconds uses scaled time, unlike the unscaled combo and hint
                    // countdowns.
                    m_coroutineForStopFever = StartCoroutine(delayStopFever(10f));
                }
            }
            
            // get bullet mode or color.
            List<ColorBlock> feverModeColorblockList = null;
            // During fever, every differently coloured block touching the group is matched too and
            // passed as a second list; outside fever the list stays null.
            if (m_isFeverState == true)
            {
                feverModeColorblockList = findFeverMatchColorBlocks(matchColorBlockList);
                foreach (var cb in feverModeColorblockList)
                {
                    cb.onMatch();
                }
            }

            BattleMng.Instance.genClusterBullet(matchColorBlockList, feverModeColorblockList);
        }
        else
        {
            // A failed click ends the chain, hides the combo text and blocks further clicks for
            // the configured delay.
            resetComboCounter();
            colBlock.onMatchFailed();
            UIMng.Instance.m_battleUIPanel.hideComboText();

            m_isMatchFailedDelayTime = true;
            StartCoroutine(delayRevertMatchAble(GameCfgInst.Instance.m_blockCfg.m_matchFailedDelayTime));
        }
    }

    IEnumerator delayStopFever(float sec)
    {
        yield return new WaitForSeconds(sec);
        stopFever();
    }

    /// <summary>
    /// Can be called when no fever is running; it then only clears the flag and the counter.
    /// </summary>
    void stopFever()
    {
        if (m_feverEffectInst != null)
        {
            GameObject.Destroy(m_feverEffectInst.gameObject);
            m_feverEffectInst = null;
        }

        if (m_coroutineForStopFever != null)
        {
            StopCoroutine(m_coroutineForStopFever);
            m_coroutineForStopFever = null;
        }

        m_isFeverState = false;
        m_feverComboCounter = 0;
    }

    IEnumerator delayRevertMatchAble(float sec)
    {
        yield return new WaitForSeconds(sec);

        m_isMatchFailedDelayTime = false;
    }

    /// <summary>
    /// Places the effect at the block, moved 0.2 units along negative z, and lets AutoDead destroy
    /// it after the particle start lifetime, counted in unscaled seconds.
    /// </summary>
    public void genMatchEffect(ColorBlock cb)
    {
        var effectGo = GameObject.Instantiate(m_matchEffectTemp.gameObject);
        effectGo.transform.position = cb.transform.position + Vector3.forward * -0.2f;
        effectGo.transform.SetParent(m_matchEffectRoot);
        var autoDead = effectGo.AddComponent<AutoDead>();

        var mts = effectGo.GetComponent<ParticleSystem>();
        autoDead.setLifeTime(mts.startLifetime);
    }

    /// <summary>
    /// Recursive depth-first flood fill over the neighbour cells that getRoundGridList returns. A
    /// block joins the group only if it is static, and Contains stops revisits. Example: a clicked
    /// red block with a red right neighbour that has a red block above it yields those 3 blocks. A
    /// same-colour neighbour that is still moving is not added, and the search does not reach past
    /// it.
    /// </summary>
    void findMatchBlock(ColorBlock cb, ref List<ColorBlock> findCbList)
    {
        if (cb == null)
        {
            return;
        }

        if (cb.getBlockState() != GameDeclare.EBlockState.e_static)
        {
            return;
        }

        if (findCbList.Contains(cb) == false)
        {
            findCbList.Add(cb);
        }

        // A block with no grid is kept in the group but adds no neighbours.
        if (cb.getTargetGrid() == null)
        {
            return;
        }

        List<GameGrid> roundGridList = cb.getTargetGrid().getRoundGridList();

        foreach (var grid in roundGridList)
        {
            if (grid == null)
            {
                continue;
            }

            var block = grid.getOnSurfaceBlock();
            if (block == null)
            {
                continue;
            }

            ColorBlock roundCb = block as ColorBlock;
            if (roundCb == null)
            {
                continue;
            }
            
            if (roundCb.getBlockColor() != cb.getBlockColor())
            {
                continue;
            }
            
            if (findCbList.Contains(roundCb) == false)
            {
                findMatchBlock(roundCb, ref findCbList);
            }
        }
    }

    /// <summary>
    /// Collects each colour block next to any group member whose colour differs from the group's,
    /// without the static-state check that findMatchBlock applies. Members are excluded because
    /// they share the group colour. Returns null for an empty group.
    /// </summary>
    List<ColorBlock> findFeverMatchColorBlocks(List<ColorBlock> matchColorBlockList)
    {
        if (matchColorBlockList.Count == 0)
        {
            return null;
        }

        var matchColor = matchColorBlockList[0].getBlockColor();

        var findCbList = new List<ColorBlock>();

        // fever find fusion.
        foreach(var cb in matchColorBlockList)
        {
            var roundGridList = cb.getTargetGrid().getRoundGridList();
            foreach(var grid in roundGridList)
            {
                if (grid == null)
                {
                    continue;
                }

                ColorBlock roundCb = grid.getOnSurfaceBlock() as ColorBlock;
                if (roundCb == null)
                {
                    continue;
                }
                
                if (roundCb.getBlockColor() != matchColor && findCbList.Contains(roundCb) == false)
                {
                    findCbList.Add(roundCb);
                }
            }
        }

        return findCbList;
    }

    /// <summary>
    /// Each 0.04-second tick settles and refills every column starting from its bottom cell, then
    /// checks for a board with no possible match.
    /// </summary>
    void updateMatchAfter()
    {
        var bottomGridList = GameMap.Instance.findBottomGridList();
        foreach (var grid in bottomGridList)
        {
            oneColumnMoveProcess(grid);
        }

        flushCanNotMatchColorBlocks();
    }

    /// <summary>
    /// The first pass walks the column upward. It sends each block to the lowest cell of the
    /// unbroken run of empty cells directly beneath the block's target grid. It claims that cell at
    /// once, so blocks visited later see it as occupied. The second pass then fills whatever cells
    /// are still empty with new random blocks.
    /// </summary>
    void oneColumnMoveProcess(GameGrid checkGrid)
    {
        GameGrid tempGrid = checkGrid;

        while (tempGrid != null)
        {
            var block = tempGrid.getOnSurfaceBlock();
            if (block != null)
            {
                List<GameGrid> tempDownBlocksGridList = new List<GameGrid>();
                var downGrid = block.getTargetGrid().getRoundGrid(GameDeclare.EGridRound.e_down);
                // This relies on the implicit Unity object-to-bool check, which ends the scan at
                // the bottom of the column.
                while (downGrid)
                {
                    if (downGrid.getOnSurfaceBlock() == null)
                    {
                        tempDownBlocksGridList.Add(downGrid);
                    }
                    else
                    {
                        break;
                    }

                    downGrid = downGrid.getRoundGrid(GameDeclare.EGridRound.e_down);
                }

                if (tempDownBlocksGridList.Count > 0)
                {
                    // The list is built top-down, so its last entry is the lowest empty cell.
                    var lowestEmptyGrid = tempDownBlocksGridList[tempDownBlocksGridList.Count - 1];
                    block.setBlockState(GameDeclare.EBlockState.e_move);
                    block.setTargetGrid(lowestEmptyGrid);
                    lowestEmptyGrid.setOnSurfaceBlock(block);
                }
            }
            
            tempGrid = tempGrid.getRoundGrid(GameDeclare.EGridRound.e_up);
        }

        // Collects the cells still empty after settling, and remembers the top cell of the column
        // as the spawn reference.
        List<GameGrid> emptyUpGirdList = new List<GameGrid>();
        tempGrid = checkGrid;

        GameGrid uppestGrid = null;
        while (tempGrid != null)
        {
            var block = tempGrid.getOnSurfaceBlock();
            if (block == null)
            {
                emptyUpGirdList.Add(tempGrid);
            }

            uppestGrid = tempGrid;
            tempGrid = tempGrid.getRoundGrid(GameDeclare.EGridRound.e_up);
        }

        // New blocks start above the top cell, one unit apart per index. Example: with two empty
        // cells, the block for the lower cell spawns 1 unit above the top and the next spawns 2
        // units above, so they fall in order without overlapping.
        for (int i = 0; i < emptyUpGirdList.Count; ++i)
        {
            var grid = emptyUpGirdList[i];
            var cb = BlockMng.Instance.genOneColorBlockByRandom();

            cb.transform.position = uppestGrid.transform.position
                + Vector3.forward * -0.1f
                + Vector3.up * 1f * (i + 1);

            cb.setBlockState(GameDeclare.EBlockState.e_move);
            cb.setTargetGrid(grid);
            grid.setOnSurfaceBlock(cb);
        }
    }

    // 플러쉬.
    void flushCanNotMatchColorBlocks()
    {
        // Acts only when the number of static colour blocks equals the map's cell count, so a
        // board with moving blocks or gaps is skipped until a later tick.
        var standingCbList = BlockMng.Instance.getCurrentStaticColorBlocks();

        if (standingCbList.Count == GameCfgInst.Instance.m_mapCfg.getGridCount())
        {
            // 모든 칸 다 차있다.
            int cantMatchCounter = 0;

            // A block counts as unmatchable when none of its neighbours has the same colour.
            foreach (var cb in standingCbList)
            {
                var roundGridList = cb.getTargetGrid().getRoundGridList();
                bool isFindSameColor = false;
                foreach (var grid in roundGridList)
                {
                    if (grid == null)
                    {
                        continue;
                    }

                    if (grid.getOnSurfaceBlock() == null)
                    {
                        continue;
                    }

                    ColorBlock roundCb = grid.getOnSurfaceBlock() as ColorBlock;
                    if (roundCb == null)
                    {
                        continue;
                    }

                    if (roundCb.getBlockColor() == cb.getBlockColor())
                    {
                        isFindSameColor = true;
                        break;
                    }
                }

                if (isFindSameColor == false)
                {
                    cantMatchCounter++;
                }
            }

            // A single same-colour pair anywhere on the board prevents the flush.
            if (cantMatchCounter == standingCbList.Count)
            {
                // 매치 가능한 블록이 하나도 없다.
                UIMng.Instance.m_battleUIPanel.showFlushText("FLUSH", GameCfgInst.Instance.m_blockCfg.m_flushColorBlockTextShowTime, Color.yellow);
                
                foreach(var cb in standingCbList)
                {
                    GameObject.Destroy(cb.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// The first instance registers itself, and any later one keeps running without being reachable
    /// through Instance.
    /// </summary>
    void Awake()
    {
        if (Instance != null)
        {
            Debug.LogError("Instance != null");
            return;
        }

        Instance = this;
    }

    // Use this for initialization
    void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Pausing freezes both countdowns here, while pauseRun and continueRun switch the update
        // timer separately.
        if (m_isPause == false)
        {
            comboCdUpdate();
            updateCtrlTips();
        }
    }

    void OnDestroy()
    {
        stopRun();
    }   
}

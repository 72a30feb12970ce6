/*
 * A singleton that drives the battle screen around GameLogicalCenter. It shows the character and
 * skin chosen in PlayerData, and it starts, resumes after an ad, advances or restarts a level. It
 * also plays the character's animation sequences for eating, happiness and sadness. The disc coin
 * value comes from the level config; updateLevelCoin adds it both to the player's coins and to a
 * run total that only cleanBattleData clears. Level endings run through coroutines. Success waits,
 * raises the unlock level and opens the finish UI or the all-success UI. Failure plays the sad
 * animation and then opens the game-over UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GameDeclare;

public class BattleLogic : MonoBehaviour
{
    public static BattleLogic Instance = null;

    [SerializeField]
    private Button m_pauseBtn; //暂停按钮
    [SerializeField]
    private Text m_waveText;    //波数
    [SerializeField]
    private Text m_coinText;    //金币
    [SerializeField]
    private List<GameObject> m_characterList = new List<GameObject>();      //人物身体
    [SerializeField]
    private List<GameObject> m_characterHeadList = new List<GameObject>(); //人物头部
    [SerializeField]
    private List<ParticleSystem> m_bgEffectList = new List<ParticleSystem>();    //界面特效，有对应的样式
    [SerializeField]
    private List<Sprite> m_bgSpriteList = new List<Sprite>();    //界面背景图片，有对应的样式
    [SerializeField]
    private List<Sprite> m_deskSpriteList = new List<Sprite>();    //界面桌子图片，有对应的样式
    [SerializeField]
    private List<Sprite> m_bottomSpriteList = new List<Sprite>();    //界面鞋子图片，有对应的样式
    [SerializeField]
    private Animator m_animator;        //控制人物动画的控制器
    [SerializeField]
    private Animator m_headAnimator;        //控制人物表情动画的控制器
    [SerializeField]
    private GameObject m_levelTipObj;       //关卡提示物体
    [SerializeField]
    private MultiLanText m_levelTipText;   //关卡提示文本
    [SerializeField]
    private Animator m_food;        //显示不同种类食物

    [SerializeField]
    private SpriteRenderer m_foodRenderer;      //显示不同种类食物

    [SerializeField]
    private Image m_bgSpriteImg;    //界面背景图片渲染器
    [SerializeField]
    private SpriteRenderer m_deskSpriteRenderer;     //界面桌子图片渲染器
    [SerializeField]
    private SpriteRenderer m_bottomSpriteRenderer;    //界面鞋子图片渲染器
    [SerializeField]
    private GameObject m_addCoinText;
    [SerializeField]
    private Transform m_addCoinParent;


    /// <summary>
    /// Set by updateSkin and shown again by startOpenSkin, so updateSkin must have run before any
    /// battle starts.
    /// </summary>
    private GameObject m_currentCharacter;  //当前选择的英雄
    private GameObject m_currentCharacterHead;  //当前选择的英雄的头部
    private ParticleSystem m_currentParticle;   //当前选择的英雄特效

    /// <summary>
    /// Indexes m_levelCfgList directly. The UI shows this value plus one.
    /// </summary>
    private int m_currentLevel;     //当前的等级，从0开始
    private int m_currentDiscCoinValue;  //当前的等级的消除碟子带来的金币数
    /// <summary>
    /// Coins earned since the last cleanBattleData. nextLevel does not reset it, so the total spans
    /// consecutive levels played through nextLevel.
    /// </summary>
    private int m_levelCoinValue = 0;


    /// <summary>
    /// Character and skin types are 1-based: type N uses list entry N-1 and hides the others. For
    /// example, character type 2 activates m_characterList[1] and m_characterHeadList[1]. The body
    /// and head lists are indexed together, so they must have the same length.
    /// </summary>
    public void updateSkin() 
    {
        int characterType = (int)PlayerData.GetCurrentCharacterType();
        //人物显示或隐藏更换
        for (int i = 0; i < m_characterList.Count; i++)
        {
            if (i == characterType - 1)
            {
                m_currentCharacter = m_characterList[i];
                m_currentCharacterHead = m_characterHeadList[i];
                m_currentCharacter.SetActive(true);
                m_currentCharacterHead.SetActive(true);

            }
            else 
            {
                m_characterList[i].SetActive(false);
                m_characterHeadList[i].SetActive(false);
            }
        }
        //皮肤更换
        int skinIndex = (int)PlayerData.GetCurrentSkinType();
        m_bgSpriteImg.sprite = m_bgSpriteList[skinIndex - 1];
        m_deskSpriteRenderer.sprite = m_deskSpriteList[skinIndex - 1];
        m_bottomSpriteRenderer.sprite = m_bottomSpriteList[skinIndex - 1];
        // Only the selected background effect is chosen, not activated. The loop below deactivates
        // the others, and startOpenSkin turns the chosen one on.
        m_currentParticle = m_bgEffectList[skinIndex - 1];
        for (int i = 0; i < m_bgEffectList.Count; i++)
        {
            if (i == skinIndex - 1)
            {
                m_currentParticle = m_bgEffectList[skinIndex - 1];
            }
            else 
            { 
                m_bgEffectList[i].gameObject.SetActive(false);
            }
        }
    }

    private void startOpenSkin() 
    { 
        m_currentCharacter.SetActive(true);
        m_currentCharacterHead.SetActive(true);
        m_currentParticle.gameObject.SetActive(true);
        // Stop followed by Play(true) restarts the particle system and its children from the start
        // on every level.
        m_currentParticle.Stop();
        m_currentParticle.Play(true);
    }

    //对应开始吃的过程
    public void startBattle()
    {
        startOpenSkin();
        // Unlike replayCurrentLevel, this re-reads the level from PlayerData and shows the level
        // tip.
        m_currentLevel = PlayerData.GetCurrentLevel();
        StartCoroutine(delayLevelTip());
        m_waveText.text = (m_currentLevel + 1).ToString();
        m_coinText.text = PlayerData.getPlayerCoin().ToString();
        m_currentDiscCoinValue = GameCfgInst.Instance.m_levelCfgList[m_currentLevel].m_discCoinValue;
        GameLogicalCenter.Instance.gameStart();
        playNomalAnim();
    }

    /// <summary>
    /// After one second, shows the 1-based level as two strings, one per language, for MultiLanText
    /// to choose from. It hides the tip one second later.
    /// </summary>
    private IEnumerator delayLevelTip() 
    {
        yield return new WaitForSeconds(1f);
        List<string> list = new List<string>();
        list.Add(string.Format("Level {0}", m_currentLevel + 1));
        list.Add(string.Format("第{0}关", m_currentLevel + 1));
        m_levelTipText.setText(list);
        m_levelTipObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        m_levelTipObj.SetActive(false);
    }

    /// <summary>
    /// 播放吃的动画
    /// </summary>
    public void eatFunc(EFoodGeneralAndBoss type)
    {
        m_food.gameObject.SetActive(true);
        // Type values above 6 index the boss list starting at 0, so type 7 uses
        // m_shuBossFoodList[0]. Lower values index the normal food list directly.
        if ((int)type > 6)
        {
            m_foodRenderer.sprite = BattleMng.Instance.m_shuBossFoodList[(int)type - 7];
        }
        else 
        { 
            m_foodRenderer.sprite = BattleMng.Instance.m_shuFoodSpriteList[(int)type];
        }

        // On boss levels the eating animation holds for 5 seconds, otherwise for 3, before the
        // happy animation starts.
        if (GameCfgInst.Instance.getCurrentLevelCfg().m_type == ELevelType.e_boss_level)
        {
            m_food.Play("FoodBOSS", 0, 0);
            StartCoroutine(playEatAnim(5f));
        }
        else
        {
            m_food.Play("Food", 0, 0);
            StartCoroutine(playEatAnim(3f));
        }
    }

    /// <summary>
    /// 播放失败动画
    /// </summary>
    public void sadFunc()
    {
        StartCoroutine(playSadAnim(2f));
    }

    //对应观看广告后继续关卡的过程
    public void replayCurrentLevel() 
    {
        startOpenSkin();
        m_waveText.text = (m_currentLevel + 1).ToString();
        m_coinText.text = PlayerData.getPlayerCoin().ToString();
        m_currentDiscCoinValue = GameCfgInst.Instance.m_levelCfgList[m_currentLevel].m_discCoinValue;
        GameLogicalCenter.Instance.gameStart();
        playNomalAnim();
    }
    
    
    
    //---------ui呼出相关-----------------

    public void pauseBattle()
    {
        GameLogicalCenter.Instance.gamePause();
        UIMng.Instance.openGamePauseUI();
    }

    /// <summary>
    /// Clears the run's coin total, then startBattle reloads the level from PlayerData.
    /// </summary>
    public void replayBattle() 
    {
        cleanBattleData();
        startBattle();
    }

    public void continueBattle()
    {
        GameLogicalCenter.Instance.gameContinue();
    }

    public void backToMain()
    {
        cleanBattleData();
        UIMng.Instance.openMainUI();
        // Relies on updateSkin having set these references.
        m_currentParticle.gameObject.SetActive(false);
        m_currentCharacter.SetActive(false);
        m_currentCharacterHead.SetActive(false);
    }

    //--------UI关卡关键函数-----------------
    public void levelFinishFail()
    {
        GameLogicalCenter.Instance.gameFinish();
        sadFunc();
    }

    public void levelFinishSuccess()
    {
        StartCoroutine(openSuccessWait(1f));
    }

    /// <summary>
    /// After the delay, the unlock level only ever rises. For example, finishing index 4 while the
    /// unlock level is 3 raises it to 4. When index + 1 equals the number of configs, the last
    /// level is done. With 10 levels that happens at index 9, and the all-success UI opens instead
    /// of the level-finish UI.
    /// </summary>
    private IEnumerator openSuccessWait(float time) 
    {
        yield return new WaitForSeconds(time);
        GameLogicalCenter.Instance.gameFinish();
        if (PlayerData.GetUnlockLevel() < m_currentLevel)
        {
            PlayerData.SetUnlockLevel(m_currentLevel);
        }
        int level = m_currentLevel + 1;
        if (level == GameCfgInst.Instance.m_levelCfgList.Count) 
        {
            UIMng.Instance.openAllSuccessUI();
        }
        else 
        {
            UIMng.Instance.openLevelFinishUI();
        }
    }

    /// <summary>
    /// Visuals are restarted first, then the level index is incremented, so the labels, the coin
    /// value and the tip coroutine all see the new level. Items are used up before play animation
    /// resumes.
    /// </summary>
    public void nextLevel() 
    {
        startOpenSkin();
        m_currentLevel++;
        m_waveText.text =(m_currentLevel + 1).ToString();      
        m_currentDiscCoinValue = GameCfgInst.Instance.m_levelCfgList[m_currentLevel].m_discCoinValue;
        StartCoroutine(delayLevelTip());
        GameLogicalCenter.Instance.gameStart();
        //判断是否存在特殊道具
        checkItem();
        playNomalAnim();
    }

    public int getfinalLevel() 
    {
        return m_currentLevel;
    }

    public int getfinalCoinCount() 
    {
        return m_levelCoinValue; 
    }

    //清除本次战斗的数据
    private void cleanBattleData()
    {
        m_levelCoinValue = 0;
    }

    //**********************************************关卡切换下，人物动画控制**************************************************

    /// <summary>
    /// 常规
    /// </summary>
    private void playNomalAnim()
    {
        // Each character type maps to a pair of body and head states. A type with no case here
        // leaves the animators unchanged.
        ECharacterType type = PlayerData.GetCurrentCharacterType();
        switch (type)
        {
            case ECharacterType.e_man:
                m_animator.Play("GameUI_Character", 0, 0);
                m_headAnimator.Play("Head_Character", 0, 0);
                break;
            case ECharacterType.e_glassesMan:
                m_animator.Play("GameUI_Character_1", 0, 0);
                m_headAnimator.Play("Head2_Character", 0, 0);
                break;
            case ECharacterType.e_woman:
                m_animator.Play("GameUI_Character_2", 0, 0);
                m_headAnimator.Play("Head_nv_Character", 0, 0);
                break;
        }
    }
    /// <summary>
    /// 人物吃的动画
    /// </summary>
    IEnumerator playEatAnim(float time)
    {
        ECharacterType type = PlayerData.GetCurrentCharacterType();
        switch (type)
        {
            case ECharacterType.e_man:
                m_animator.Play("GameUI_Character_Eat", 0, 0);
                m_headAnimator.Play("Head_Eat", 0, 0);
                break;
            case ECharacterType.e_glassesMan:
                m_animator.Play("GameUI_Character_Eat_1", 0, 0);
                m_headAnimator.Play("Head2_Eat", 0, 0);
                break;
            case ECharacterType.e_woman:
                m_animator.Play("GameUI_Character_Eat_2", 0, 0);
                m_headAnimator.Play("Head_nv_Eat", 0, 0);
                break;
        }
        yield return new WaitForSeconds(time);
        m_food.gameObject.SetActive(false);
        StartCoroutine(playHappyAnim(0.9f));
    }

    /// <summary>
    /// 人物开心
    /// </summary>
    IEnumerator playHappyAnim(float time)
    {
        ECharacterType type = PlayerData.GetCurrentCharacterType();
        switch (type)
        {
            case ECharacterType.e_man:
                m_animator.Play("GameUI_Character_Happy", 0, 0);
                m_headAnimator.Play("Head_Happy", 0, 0);
                break;
            case ECharacterType.e_glassesMan:
                m_animator.Play("GameUI_Character_Happy_1", 0, 0);
                m_headAnimator.Play("Head2_Happy", 0, 0);
                break;
            case ECharacterType.e_woman:
                m_animator.Play("GameUI_Character_Happy_2", 0, 0);
                m_headAnimator.Play("Head_nv_Happy", 0, 0);
                break;
        }
        yield return new WaitForSeconds(time);
        playNomalAnim();
    }

    /// <summary>
    /// 人物难过
    /// </summary>
    IEnumerator playSadAnim(float time)
    {
        ECharacterType type = PlayerData.GetCurrentCharacterType();
        switch (type)
        {
            case ECharacterType.e_man:
                m_animator.Play("GameUI_Character_Sad", 0, 0);
                m_headAnimator.Play("Head_Sad", 0, 0);
                AudioMng.Instance.playClipOnceEffect(EAudioClip.e_anger);
                break;
            case ECharacterType.e_glassesMan:
                m_animator.Play("GameUI_Character_Sad_1", 0, 0);
                m_headAnimator.Play("Head2_Sad", 0, 0);
                AudioMng.Instance.playClipOnceEffect(EAudioClip.e_anger);
                break;
            case ECharacterType.e_woman:
                m_animator.Play("GameUI_Character_Sad_2", 0, 0);
                m_headAnimator.Play("Head_nv_Sad", 0, 0);
                AudioMng.Instance.playClipOnceEffect(EAudioClip.e_anger_famale);
                break;
        }
        yield return new WaitForSeconds(time); 
        UIMng.Instance.openGameoverUI();
        playNomalAnim();
    }

    /// <summary>
    /// 检查是否有特殊道具
    /// </summary>
    private void checkItem()
    {
        checkItem(EItemType.e_qingjiu, PlayerData.GetItemState(EItemType.e_qingjiu) == 1 ? true : false); 
        checkItem(EItemType.e_dansehuli, PlayerData.GetItemState(EItemType.e_dansehuli) == 1 ? true : false);
        checkItem(EItemType.e_huashan, PlayerData.GetItemState(EItemType.e_huashan) == 1 ? true : false);
        checkItem(EItemType.e_shaungseyu, PlayerData.GetItemState(EItemType.e_shaungseyu) == 1 ? true : false);
        checkItem(EItemType.e_tiangouheitong, PlayerData.GetItemState(EItemType.e_tiangouheitong) == 1 ? true : false);
        checkItem(EItemType.e_yinghuazhadan, PlayerData.GetItemState(EItemType.e_yinghuazhadan) == 1 ? true : false);
    }

    /// <summary>
    /// 如果存在特殊道具则去除
    /// </summary>
    private void checkItem(EItemType type, bool state)
    {
        int val = PlayerData.GetItemCount(type);
        if (val <= 0 || state == false) return;
        val--;
        if (val == 0) PlayerData.SetSelectionItem(type, 0);
        PlayerData.SetItemCount(type, val);
    }

    public int getCurrentLevel() 
    {
        return m_currentLevel;
    }

    /// <summary>
    /// Adds the per-disc coin value to the player's saved coins and to the run total, refreshes the
    /// label, and shows a floating "+N" text.
    /// </summary>
    public void updateLevelCoin()
    {
        PlayerData.changeCoinCount(m_currentDiscCoinValue);
        m_coinText.text = PlayerData.getPlayerCoin().ToString();
        m_levelCoinValue += m_currentDiscCoinValue;
        creatAddCoinEffect();
    }

    private void creatAddCoinEffect() 
    {
        GameObject go = Instantiate(m_addCoinText.gameObject);
        go.transform.SetParent(m_addCoinParent);
        // The clone starts at the parent's origin with zero scale. AutoDead with 1.5 removes it
        // later.
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.zero;
        go.GetComponent<Text>().text = "+" + m_currentDiscCoinValue.ToString();
        go.SetActive(true);
        go.AddComponent<AutoDead>().setLifeTime(1.5f);
    }



    private void initFunc()
    {
        //为各个按钮添加点击功能
        m_pauseBtn.onClick.AddListener(() => { pauseBattle(); });
        updateSkin(); //更换皮肤
    }

    /// <summary>
    /// A duplicate instance logs an error and skips initFunc, so only the first instance wires the
    /// pause button.
    /// </summary>
    private void Awake()
    {
        if (Instance != null)
        {
            Debug.LogError("Instance != null");
            return;
        }
        Instance = this;
        initFunc();
    }

}

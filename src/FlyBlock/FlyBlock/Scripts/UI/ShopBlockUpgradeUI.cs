/*
 * Runs the block upgrade dialog for one block colour, showing current attack, the attack gained at
 * the next level and the coin price, and applying an upgrade when the player can pay. initFunc
 * receives the colour, current level and a callback from the opener. upgradeBtn charges coins,
 * raises the level, reports it through the callback, saves damage and level to PlayerData, and
 * calls initFunc again to redraw. The open animation plays on enable, and closeBtn plays the close
 * one before deactivating the object a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
public class ShopBlockUpgradeUI : MonoBehaviour {
    public MultiLanText m_topInforn;
    public MultiLanText m_bottomInforn;
    public Button m_upGradeBtn;
    public Text m_upgradeText;
    public Image m_zhedangImg;

    private GameDeclare.EDiscAndBlockColor m_blockType;
    /// <summary>
    /// Zero-based level; the last valid level is m_maxBlockLevel - 1.
    /// </summary>
    private int m_currentLevel;
    /// <summary>
    /// Config damage for m_currentLevel, used as the base when computing the bottom label's
    /// increase.
    /// </summary>
    private int m_currentDmgCount;
    private int m_costValue;

    private Action<int> m_onBlockLevelChangeAct;
    public Animator m_animator;
    public void initFunc(GameDeclare.EDiscAndBlockColor type, int currentLevel, Action<int> levelChangeFunc) {
        m_onBlockLevelChangeAct = levelChangeFunc;
        m_currentLevel = currentLevel;
        m_blockType = type;

        m_currentDmgCount = GameCfgInst.Instance.m_blockLevelDmgCfg.m_dmgLevelList[m_currentLevel];

        // At the last level both labels show the max text and the upgrade button is hidden, so
        // upgradeBtn cannot be pressed from it there; m_costValue is not reloaded in this branch.
        if (m_currentLevel == GameCfgInst.Instance.m_blockLevelDmgCfg.m_maxBlockLevel - 1) {
            List<string> str =new List<string>();
            str.Add("Max");
            str.Add("已经达到最大等级");
            m_topInforn.setText(str);
            m_bottomInforn.setText(str);
            m_upGradeBtn.gameObject.SetActive(false);
        }
        else {
            int currentDMG = PlayerData.GetBlockCurrentDmg(m_blockType);
            setTopTextValue(m_blockType, currentDMG);

            // The bottom label shows the gain, not the total: with a damage list of 10, 15, 22 and
            // level 0 it shows +5.
            int nextDmg = GameCfgInst.Instance.m_blockLevelDmgCfg.m_dmgLevelList[m_currentLevel + 1];
            setBottomTextValue(m_blockType, nextDmg - m_currentDmgCount);


            // Cost is indexed by the current level, so it is the price of going from this level to
            // the next.
            m_costValue = GameCfgInst.Instance.m_shopGoodsCfg.m_blockUpgradeCostList[m_currentLevel];


            m_upgradeText.text = m_costValue.ToString();

            m_upGradeBtn.gameObject.SetActive(true);
        }

        // m_zhedangImg is enabled whenever the player's coins are below m_costValue, and this is
        // rechecked on every initFunc call.
        if (PlayerData.getPlayerCoin() < m_costValue) {
            m_zhedangImg.enabled = true;
        }
        else {
            m_zhedangImg.enabled = false;
        }
    }

    public void closeBtn() {
        // Restarts the close animation from its beginning; the coroutine below waits 1 second
        // before deactivating the object.
        m_animator.Play("close", 0, 0);
        StartCoroutine(closeShopUI(1));
    }
    private IEnumerator closeShopUI(float time) {
        yield return new WaitForSeconds(time);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Charges the m_costValue set by the last initFunc; with too few coins it returns with no
    /// change and no message. Example: with 100 coins and a cost of 40, 60 coins remain and level 1
    /// becomes 2.
    /// </summary>
    public void upgradeBtn() {

        if (PlayerData.getPlayerCoin() >= m_costValue) {
            PlayerData.changeCoinCount(-m_costValue);
            ShopUIPanel.Instance.updateCoinShow(PlayerData.getPlayerCoin());
        }
        else {
            return;
        }
        m_currentLevel++;

        int maxLevel = GameCfgInst.Instance.m_blockLevelDmgCfg.m_maxBlockLevel - 1;
        if (m_currentLevel == maxLevel) {
            m_currentLevel = maxLevel;
        }

        // The callback receives the new level before PlayerData is written, so the opener's labels
        // update first; a null callback is skipped.
        if (m_onBlockLevelChangeAct != null)
            m_onBlockLevelChangeAct(m_currentLevel);

        PlayerData.SetBlockDmg(m_blockType, GameCfgInst.Instance.m_blockLevelDmgCfg.m_dmgLevelList[m_currentLevel]);
        PlayerData.SetBlockLevel(m_blockType, m_currentLevel);

        // Re-running initFunc reloads the labels, the cost and the m_zhedangImg state for the new
        // level, and hides the button if the new level is the last.
        initFunc(m_blockType, m_currentLevel, m_onBlockLevelChangeAct);
    }

    /// <summary>
    /// Writes the current-attack line for the five colours, each list holding English text first
    /// and Chinese second; any other colour logs an error and leaves the label as it was.
    /// </summary>
    private void setTopTextValue(GameDeclare.EDiscAndBlockColor color, int num) {
        switch (color) {
            case GameDeclare.EDiscAndBlockColor.e_red: {
                    List<string> str = new List<string>();
                    str.Add("Red block current attack: " + num.ToString());
                    str.Add("红色方块当前攻击力：" + num.ToString());
                    m_topInforn.setText(str);
                }
                break;
            case GameDeclare.EDiscAndBlockColor.e_blue: {
                    List<string> str = new List<string>();
                    str.Add("Blue block current attack: " + num.ToString());
                    str.Add("蓝色方块当前攻击力：" + num.ToString());
                    m_topInforn.setText(str);
                }
                break;
            case GameDeclare.EDiscAndBlockColor.e_green: {
                    List<string> str = new List<string>();
                       str.Add("Green block current attack: " + num.ToString());
                       str.Add("绿色方块当前攻击力：" + num.ToString());
                    m_topInforn.setText(str);
                }
                break;
            case GameDeclare.EDiscAndBlockColor.e_puiple: {
                    List<string> str = new List<string>();
                    str.Add("Puiple block current attack: " + num.ToString());
                    str.Add("紫色方块当前攻击力：" + num.ToString());
                    m_topInforn.setText(str);
                }
                break;
            case GameDeclare.EDiscAndBlockColor.e_yellow: {
                    List<string> str = new List<string>();
                    str.Add("Yellow block current attack: " + num.ToString());
                    str.Add("黄色方块当前攻击力：" + num.ToString());
                    m_topInforn.setText(str);
                }
                break;
            default:
                Debug.LogError("block type is wrong");
                break;
        }
    }

    /// <summary>
    /// Same colour cases as setTopTextValue, but num is the attack increase and is shown after a
    /// plus sign.
    /// </summary>
    private void setBottomTextValue(GameDeclare.EDiscAndBlockColor color, int num) {
        switch (color) {
            case GameDeclare.EDiscAndBlockColor.e_red: {
                    List<string> str = new List<string>();
                    str.Add("Red block attack + " + num.ToString());
                    str.Add("红色方块攻击力+" + num.ToString());
                    m_bottomInforn.setText(str);
                }
                break;
            case GameDeclare.EDiscAndBlockColor.e_blue: {
                    List<string> str = new List<string>();
                    str.Add("Blue block attack + " + num.ToString());
                    str.Add("蓝色方块攻击力+" + num.ToString());
                    m_bottomInforn.setText(str);
                }
                break;
            case GameDeclare.EDiscAndBlockColor.e_green: {
                    List<string> str = new List<string>();
                       str.Add("Green block attack + " + num.ToString());
                       str.Add("绿色方块攻击力+" + num.ToString());
                    m_bottomInforn.setText(str);
                }
                break;
            case GameDeclare.EDiscAndBlockColor.e_puiple: {
                    List<string> str = new List<string>();
                    str.Add("Puiple block attack + " + num.ToString());
                    str.Add("紫色方块攻击力+" + num.ToString());
                    m_bottomInforn.setText(str);
                    
                }
                break;
            case GameDeclare.EDiscAndBlockColor.e_yellow: {
                    List<string> str = new List<string>();
                    str.Add("Yellow block attack + " + num.ToString());
                    str.Add("黄色方块攻击力+" + num.ToString());
                    m_bottomInforn.setText(str);
                }
                break;
            default:
                Debug.LogError("block type is wrong");
                break;
        }
    }
    /// <summary>
    /// Plays the open animation from its start every time the object is activated, including after
    /// closeBtn has deactivated it.
    /// </summary>
    private void OnEnable() {
        m_animator.Play("open", 0, 0f);
    }
}

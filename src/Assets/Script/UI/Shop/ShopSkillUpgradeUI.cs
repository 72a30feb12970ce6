/*
 * Shows one skill's current and next-level effect in a shop panel and lets the player buy the next
 * level with coins. initFunc reads the stored level, looks up skill properties and the upgrade
 * cost from GameCfgInst config, fills the top and bottom MultiLanText with English and Chinese
 * lines, and toggles the upgrade button and m_zhedangImg. upgradeBtn spends coins, raises and
 * saves the level, passes the new level to the stored callback, then calls initFunc again so the
 * panel redraws from the new level. OnEnable and closeBtn play the open and close animations, and
 * the close path deactivates the object after a coroutine delay.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using GameDeclare;
using GameCfg;

public class ShopSkillUpgradeUI : MonoBehaviour
{
    /// <summary>
    /// Shows the effect at the stored level, or a fixed "No effect" or "Max" text.
    /// </summary>
    public MultiLanText m_topInforn;

    /// <summary>
    /// Shows the effect after one more upgrade, or "Max" once the top level is reached.
    /// </summary>
    public MultiLanText m_bottomInforn;

    public Button m_upGradeBtn;

    public Text m_upgradeText;

    /// <summary>
    /// Enabled by initFunc when the player's coins are below m_costValue, disabled otherwise.
    /// </summary>
    public Image m_zhedangImg;

    public Animator m_animator;

    private ESkillColorType m_skillType;

    /// <summary>
    /// Stored skill level; -1 means no level bought, and the highest value is getMaxLevelByType
    /// minus 1.
    /// </summary>
    private int m_currentLevel;

    private int m_rate;

    private float m_durationTime;

    private float m_resultNum;

    /// <summary>
    /// Price of the next upgrade, read by upgradeBtn; the Max branch of initFunc does not reassign
    /// it.
    /// </summary>
    private int m_costValue;

    /// <summary>
    /// Receives the new level after each successful purchase.
    /// </summary>
    private Action<int> m_onskillLevelChange;

    // Use this for initialization
    public void initFunc(ESkillColorType type, int currentLevel, Action<int> levelChangeFunc)
    {
        // Fields are stored first because upgradeBtn reads them later and passes them back into
        // this method.
        m_currentLevel = currentLevel;
        m_skillType = type;
        m_onskillLevelChange = levelChangeFunc;

        // With nothing bought there is no current effect, so only the bottom text shows what the
        // first purchase gives.
        if (m_currentLevel == -1) // 未装备
        {
            // The local copy becomes 0, so the first purchase reads cost index 0 and property
            // level 1.
            currentLevel++;
            List<string> noEffect = new List<string>();
            noEffect.Add("No effect");
            noEffect.Add("没有任何效果");
            m_topInforn.setText(noEffect);
            // Property levels run one above stored levels: stored level 0 corresponds to property
            // level 1.
            SkillProperty property = GameCfgInst.Instance.m_skillCfgList.getProperty(m_skillType, currentLevel+1);
            m_rate = property.m_rate;
            m_resultNum = property.m_resultNum;
            m_durationTime = property.m_durationTime;
            setBottomTextValue(m_skillType, m_rate, m_resultNum, m_durationTime);

            // The cost list is indexed by the stored level the purchase will reach.
            m_costValue = GameCfgInst.Instance.m_shopGoodsCfg.m_skillUpgradeCostList[currentLevel];
            m_upgradeText.text = m_costValue.ToString();
            m_upGradeBtn.gameObject.SetActive(true);
            // This only changes the cover image; upgradeBtn checks the coins again before
            // spending.
            if (PlayerData.getPlayerCoin() < m_costValue)
            {
                m_zhedangImg.enabled = true;
            }
            else
            {
                m_zhedangImg.enabled = false;
            }
            return;
        }
        else if (m_currentLevel == GameCfgInst.Instance.m_skillCfgList.getMaxLevelByType(m_skillType)-1)
        {
            List<string> multiLanString = new List<string>();
            multiLanString.Add("Max");
            multiLanString.Add("已经达到最大等级");
            m_topInforn.setText(multiLanString);
            m_bottomInforn.setText(multiLanString);
            m_upGradeBtn.gameObject.SetActive(false);
        }
        else
        {
            // Example: stored level 2 makes this 3, so the top text shows property level 3, the
            // bottom shows level 4, and the price is cost index 3.
            currentLevel++;
            SkillProperty property = GameCfgInst.Instance.m_skillCfgList.getProperty(m_skillType, currentLevel);
            m_rate = property.m_rate;
            m_resultNum = property.m_resultNum;
            m_durationTime = property.m_durationTime;
            setTopTextValue(m_skillType, m_rate, m_resultNum, m_durationTime);

            SkillProperty nextProp = GameCfgInst.Instance.m_skillCfgList.getProperty(m_skillType, currentLevel+1);
            setBottomTextValue(m_skillType, nextProp.m_rate, nextProp.m_resultNum, nextProp.m_durationTime);

            m_costValue = GameCfgInst.Instance.m_shopGoodsCfg.m_skillUpgradeCostList[currentLevel];
            m_upgradeText.text = m_costValue.ToString();
            m_upGradeBtn.gameObject.SetActive(true);
            if (PlayerData.getPlayerCoin() < m_costValue)
            {
                m_zhedangImg.enabled = true;
            }
            else
            {
                m_zhedangImg.enabled = false;
            }
        }
    }

    /// <summary>
    /// Restarts the close clip from its first frame, then hides the panel after one second.
    /// </summary>
    public void closeBtn()
    {
        m_animator.Play("close", 0, 0);
        StartCoroutine(closeShopUI(1));
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the delay stretches if Time.timeScale is lowered.
    /// </summary>
    private IEnumerator closeShopUI(float time)
    {
        yield return new WaitForSeconds(time);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Nothing changes when coins are short; otherwise coins are spent before the level is raised.
    /// </summary>
    public void upgradeBtn()
    {
        if (PlayerData.getPlayerCoin() >= m_costValue)
        {
            PlayerData.changeCoinCount(-m_costValue);
            // Refreshes the shop's coin display with the balance after the deduction.
            ShopUIPanel.Instance.updateCoinShow(PlayerData.getPlayerCoin());
        }
        else
        {
            //币不足
            return;
        }

        // From -1 this yields 0, the first bought level.
        m_currentLevel++;
        int maxLevel = GameCfgInst.Instance.m_skillCfgList.getMaxLevelByType(m_skillType) - 1;
        // Clamps to the top stored level, so the saved level never exceeds getMaxLevelByType minus
        // 1.
        if (m_currentLevel > maxLevel)
        {
            m_currentLevel = maxLevel;
        }

        // Saved before the callback runs, so the callback sees the same level that PlayerData
        // holds.
        PlayerData.SetSkillLevel(m_skillType, m_currentLevel);

        if (m_onskillLevelChange != null)
        {
            m_onskillLevelChange(m_currentLevel);
        }

        // Re-running initFunc redraws both texts, the price and the button state for the new
        // level.
        initFunc(m_skillType, m_currentLevel, m_onskillLevelChange);
    }

    /// <summary>
    /// Top text uses red highlight tags; each list holds the English line first and the Chinese
    /// line second, matching the other setText calls.
    /// </summary>
    private void setTopTextValue(ESkillColorType color, int rate, float resultNum, float durationTime)
    {
        switch (color)
        {
            case ESkillColorType.e_redFlameSkill:
                List<string> str1 = new List<string>();
                // The literal 0 after {0} turns the rate into tens of percent: a rate of 3
                // displays as 30%.
                str1.Add(string.Format("Eliminate red blocks creates a <color=red>{0}0%</color> chance of critical at <color=red>{1}</color> attack", rate, resultNum));
                str1.Add(string.Format("消除红色方块<color=red>{0}0%</color>的几率触发<color=red>{1}</color>倍攻击", rate, resultNum));
                m_topInforn.setText(str1);
                break;
            case ESkillColorType.e_greenToxicosisSkill:
                List<string> str2 = new List<string>();
                str2.Add(string.Format("Eliminate green blocks creates a <color=red>{0}0%</color> chance of inflicting poison that deals <color=red>{1}</color> for <color=red>{2}</color> second", rate, resultNum, durationTime));
                // The Chinese line puts {2} (duration) before {1} (damage) to fit its word order.
                str2.Add(string.Format("消除绿色方块<color=red>{0}0%</color>的几率造成<color=red>{2}</color>秒持续掉落<color=red>{1}</color>血", rate, resultNum, durationTime));
                m_topInforn.setText(str2);
                break;
            case ESkillColorType.e_blueFreezeSkill:
                List<string> str3 = new List<string>();
                // resultNum is a fraction shown as a percentage: 0.5 displays as 50%.
                str3.Add(string.Format("Eliminate blue blocks creates a <color=red>{0}0%</color> chance of slow down the speed at <color=red>{1}%</color>  for <color=red>{2}</color>second ", rate, resultNum * 100, durationTime));
                str3.Add(string.Format("消除蓝色方块<color=red>{0}0%</color>的几率造成持续<color=red>{2}</color>秒减速到<color=red>{1}%</color>", rate, resultNum * 100, durationTime));

                m_topInforn.setText(str3);
                break;
            case ESkillColorType.e_puipleDizzySkill:
                List<string> str4 = new List<string>();
                str4.Add(string.Format("Eliminate purple blocks creates a <color=red>{0}0%</color> chance of stun for <color=red>{1}</color> second", rate, resultNum));
                str4.Add(string.Format("消除紫色方块<color=red>{0}0%</color>的几率眩晕<color=red>{1}</color>秒", rate, resultNum));
                m_topInforn.setText(str4);
                break;
            case ESkillColorType.e_yellowLightingSkill:
                List<string> str5 = new List<string>();
                str5.Add(string.Format("Eliminate yellow blocks creates a <color=red>{0}0%</color> chance of attack <color=red>{1}</color> targets", rate, resultNum));
                str5.Add(string.Format("消除黄色方块<color=red>{0}0%</color>的几率跳动攻击<color=red>{1}</color>个目标", rate, resultNum));
                m_topInforn.setText(str5);
                break;
            // Logs and leaves the top text unchanged for any other skill type.
            default:
                Debug.LogError("block type is wrong");
                break;
        }
    }

    /// <summary>
    /// Same wording as setTopTextValue but with green highlight tags, used for the next-level
    /// preview.
    /// </summary>
    private void setBottomTextValue(ESkillColorType color, int rate, float resultNum, float durationTime)
    {
        switch (color)
        {
            case ESkillColorType.e_redFlameSkill:
                List<string> str1 = new List<string>();
                str1.Add(string.Format("Eliminate red blocks creates a <color=green>{0}0%</color> chance of critical at <color=green>{1}</color> attack", rate, resultNum));
                str1.Add(string.Format("消除红色方块有<color=green>{0}0%</color>的几率触发<color=green>{1}</color>倍攻击", rate, resultNum));
                m_bottomInforn.setText(str1);
                break;
            case ESkillColorType.e_greenToxicosisSkill:
                List<string> str2 = new List<string>();
                str2.Add(string.Format("Eliminate green blocks creates a <color=green>{0}0%</color> chance of inflicting poison that deals <color=green>{1}</color> for <color=green>{2}</color> second", rate, resultNum, durationTime));
                str2.Add(string.Format("消除绿色方块<color=green>{0}0%</color>的几率造成<color=green>{2}</color>秒持续掉落<color=green>{1}</color>血", rate, resultNum, durationTime));
                m_bottomInforn.setText(str2);
                break;
            case ESkillColorType.e_blueFreezeSkill:
                List<string> str3 = new List<string>();
                str3.Add(string.Format("Eliminate blue blocks creates a <color=green>{0}0%</color> chance of slow down the speed at <color=green>{1}%</color>  for <color=green>{2}</color>second ", rate, resultNum*100, durationTime));
                str3.Add(string.Format("消除蓝色方块<color=green>{0}0%</color>的几率造成持续<color=green>{2}</color>秒减速到<color=green>{1}%</color>", rate, resultNum * 100, durationTime));
                m_bottomInforn.setText(str3);
                break;
            case ESkillColorType.e_puipleDizzySkill:
                List<string> str4 = new List<string>();
                str4.Add(string.Format("Eliminate purple blocks creates a <color=green>{0}0%</color> chance of stun for <color=green>{1}</color> second", rate, resultNum));
                str4.Add(string.Format("消除紫色方块<color=green>{0}0%</color>的几率眩晕<color=green>{1}</color>秒", rate, resultNum));
                m_bottomInforn.setText(str4);
                break;
            case ESkillColorType.e_yellowLightingSkill:
                List<string> str5 = new List<string>();
                str5.Add(string.Format("Eliminate yellow blocks creates a <color=green>{0}0%</color> chance of attack <color=green>{1}</color> targets", rate, resultNum));
                str5.Add(string.Format("消除黄色方块<color=green>{0}0%</color>的几率跳动攻击<color=green>{1}</color>个目标", rate, resultNum));
                m_bottomInforn.setText(str5);
                break;
            default:
                Debug.LogError("block type is wrong");
                break;
        }
    }

    /// <summary>
    /// Restarts the open clip from its first frame each time the panel is activated.
    /// </summary>
    void OnEnable()
    {
        m_animator.Play("open", 0, 0);
    }
}

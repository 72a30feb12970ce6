/*
 * Shows one colour skill's level and upgrade price in the shop and opens the skill upgrade dialog,
 * whose callback refreshes the level label and the button text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ShopSkillGoods : MonoBehaviour {

    [SerializeField]
    private GameDeclare.ESkillColorType m_skillType;
    [SerializeField]
    private Text m_coinCost;
    [SerializeField]
    private Text m_currentLevelText;
    [SerializeField]
    private MultiLanText m_btnMultiLan;

    private int m_skillLevel;
    private int m_costValue;

    public void initUpgrade() {
        if (m_skillType == GameDeclare.ESkillColorType.e_none) {
            Debug.LogError("m_blockType == EDiscAndBlockColor.e_none");
            return;
        }

        // Level -1 marks an unlearned skill: the label then shows 0 and the button reads Study.
        m_skillLevel = PlayerData.GetColorSkillLevel(m_skillType);

        m_currentLevelText.text = ( m_skillLevel + 1 ).ToString();

        // A level past the end of the cost list logs an error and leaves the cost label unchanged.
        if (m_skillLevel > GameCfgInst.Instance.m_shopGoodsCfg.m_skillUpgradeCostList.Count - 1) {
            UnityEngine.Debug.LogError("m_skillLevel is invalide, m_skillLevel = " + m_skillLevel.ToString() + " | m_skillUpgradeCostList.count = " + GameCfgInst.Instance.m_shopGoodsCfg.m_skillUpgradeCostList.Count.ToString());
            return;
        }
        // Price is the next level's entry while one exists, otherwise the last entry. With four
        // costs, level -1 uses entry 0 and level 3 uses entry 3.
        if (m_skillLevel < GameCfgInst.Instance.m_shopGoodsCfg.m_skillUpgradeCostList.Count - 1) {
            m_costValue = GameCfgInst.Instance.m_shopGoodsCfg.m_skillUpgradeCostList[m_skillLevel + 1];
        }
        else {
            m_costValue = GameCfgInst.Instance.m_shopGoodsCfg.m_skillUpgradeCostList[m_skillLevel];
        }
       
        m_coinCost.text = m_costValue.ToString();

        if (m_skillLevel == -1) {
            List<string> str = new List<string>();
            str.Add("Study");
            str.Add("学习");
            m_btnMultiLan.setText(str);
        }
    }

    public void openSkillUpUI() {
        UIMng.Instance.openSkillUpgradeUI(m_skillType, m_skillLevel,onSkillLevelChange);
    }
    /// <summary>
    /// Only the level label and the button text change here, and the button switches to Upgrade.
    /// </summary>
    private void onSkillLevelChange(int currentLevel) {
        m_skillLevel = currentLevel;
        m_currentLevelText.text = (m_skillLevel + 1).ToString();
        List<string> str = new List<string>();
        str.Add("Upgrade");
        str.Add("升级");
        m_btnMultiLan.setText(str);
    }
}

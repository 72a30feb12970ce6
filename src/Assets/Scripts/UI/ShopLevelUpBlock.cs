/*
 * Shows one block colour's upgrade level and the coin cost of its next upgrade, and opens the
 * block upgrade dialog, whose level-change callback refreshes both labels.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShopLevelUpBlock : MonoBehaviour {
    [SerializeField]
    private GameDeclare.EDiscAndBlockColor m_blockType;
    [SerializeField]
    private Text m_coinCost;
    [SerializeField]
    private Text m_currentLevelText;

    private int m_blockLevel;
    private int m_costValue;

    public void initUpgrade() {
        if (m_blockType == GameDeclare.EDiscAndBlockColor.e_none || m_blockType == GameDeclare.EDiscAndBlockColor.e_while) {
            Debug.LogError("m_blockType == EDiscAndBlockColor.e_none");
            return;
        }

        m_blockLevel = PlayerData.GetColorBlockLevel(m_blockType);

        // Levels are stored from zero and shown from one, and the upgrade cost list is indexed by
        // the current level: level 0 shows "1" and uses cost entry 0.
        m_currentLevelText.text = ( m_blockLevel + 1 ).ToString();

        m_costValue = GameCfgInst.Instance.m_shopGoodsCfg.m_blockUpgradeCostList[m_blockLevel];
        m_coinCost.text = m_costValue.ToString();
    }

    public void openBlockUpgradeUI() {
        UIMng.Instance.openBlockUpgradeUI(m_blockType, m_blockLevel, onBlockLevelChange);
    }
    private void onBlockLevelChange(int currentLevel) {
        m_blockLevel = currentLevel;
        m_currentLevelText.text = (m_blockLevel+1).ToString();
        m_costValue = GameCfgInst.Instance.m_shopGoodsCfg.m_blockUpgradeCostList[m_blockLevel];
        m_coinCost.text = m_costValue.ToString();
    }
}

/*
 * Shows one consumable shop item: whether it is unlocked at the player's unlock level, how many
 * the player holds, its coin price, and whether it is selected for use. initItemFunc must run
 * first. It wires the choose button to toggleValue, loads the count and price from PlayerData and
 * the shop config, and applies the initial selection. Selection state lives in m_selected and is
 * mirrored to PlayerData.SetSelectionItem and the m_usedShowObj marker. buyItem spends coins
 * through PlayerData, raises the stored count by one and selects the item.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItemGoods : MonoBehaviour {

    [SerializeField]
    private GameDeclare.EItemType m_itemType;
    [SerializeField]
    private GameObject m_usedShowObj;

    [SerializeField]
    private GameObject m_lockObj;

    [SerializeField]
    private Text m_currentCountText;
    [SerializeField]
    private Text m_coinCostText;

    [SerializeField]
    private Button m_chooseBtn;

    private bool m_isLocked;
    private bool m_selected;
    [SerializeField]
    private int m_remainCount;
    [SerializeField]
    private int m_coinCost;

    public void initItemFunc(bool isUsed) {
        if (m_itemType == GameDeclare.EItemType.e_none) {
            Debug.LogError("item type is none");
            return;
        }

        m_usedShowObj.SetActive(isUsed);


        // Clearing listeners first keeps repeated initItemFunc calls from stacking several toggle
        // handlers on one button.
        m_chooseBtn.onClick.RemoveAllListeners();
        m_chooseBtn.onClick.AddListener(() => {
            toggleValue();
        });

        // Both config lists are indexed by the enum's integer value, so they need an entry for
        // every item type used here.
        int unlockLevel = GameCfgInst.Instance.m_shopGoodsCfg.m_itemUnlockLevelList[(int)m_itemType];
        if (PlayerData.GetUnlockLevel() >= unlockLevel) {
            m_isLocked = false;
            m_currentCountText.enabled = true;
            m_remainCount = PlayerData.GetItemCount(m_itemType);

            // A negative stored count stops initialization here, before the selection state and
            // price are set.
            if (m_remainCount < 0) {
                Debug.LogError("m_remainCount < 0");
                return;
            }
            m_currentCountText.text = m_remainCount.ToString();

            m_lockObj.SetActive(false);
        }
        else {
            m_isLocked = true;
            m_currentCountText.enabled = false;

            m_lockObj.SetActive(true);
        }
        setSelectState(isUsed);
        m_coinCost = GameCfgInst.Instance.m_shopGoodsCfg.m_itemCostList[(int)m_itemType];
        m_coinCostText.text = m_coinCost.ToString();

    }

    public GameDeclare.EItemType getItemType() {
        return m_itemType;
    }


    /// <summary>
    /// Pre-sets m_selected to the opposite of the wanted state so toggleValue flips it. For
    /// example, select = true sets m_selected to false, and toggleValue then selects the item. For
    /// locked items or items with no count left, toggleValue returns without change.
    /// </summary>
    private void setSelectState(bool select) {
        m_selected = !select;
        toggleValue();
    }
    private void toggleValue() {
        if (m_isLocked || m_remainCount <= 0) {
            return;
        }

        bool isSelect = !m_selected;

        if (isSelect == true) {


            PlayerData.SetSelectionItem(m_itemType, 1);

            m_usedShowObj.SetActive(true);
            m_selected = true;
        }
        else {

            PlayerData.SetSelectionItem(m_itemType, 0);
            m_usedShowObj.SetActive(false);
            m_selected = false;
        }

    }


    public void buyItem() {
        if (m_isLocked == true)
            return;

        if (PlayerData.getPlayerCoin() >= m_coinCost) {
            PlayerData.changeCoinCount(-m_coinCost);
            ShopUIPanel.Instance.updateCoinShow(PlayerData.getPlayerCoin());
        }
        else {

            ShopUIPanel.Instance.coinNotEnough();
            return;
        }



        PlayerData.SetSelectionItem(m_itemType, 1);
        m_usedShowObj.SetActive(true);
        m_remainCount++;
        m_currentCountText.text = m_remainCount.ToString();
        PlayerData.SetItemCount(m_itemType, m_remainCount);
        PlayerData.SetSelectionItem(m_itemType, 1);
        setSelectState(true);
    }
}

/*
 * Shows one level-skip entry that is bought with coins and then switched on or off with its
 * toggle. initSkipLevel, called by the panel in list order, loads the cost from config and reads
 * the stored state from PlayerData. It then wires the button's single click listener to buy,
 * select or cancel. Entries form a chain: a not-owned entry hides its button while the entry
 * before it is also not owned, and a purchase asks the panel to show the next entry's button.
 * Clicks only change the toggle; toggleValue does the saving, setting the current level to the
 * skip's level on select and to 0 on deselect.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GameDeclare;

public class ShopSkipLevelGoods : MonoBehaviour
{
    [SerializeField]
    private ESkipLevelType m_skipType;
    [SerializeField]
    private Toggle m_toggle;
    [SerializeField]
    private Button m_btn;
    [SerializeField]
    private MultiLanText m_btnMultiLan;
    [SerializeField]
    private GameObject m_canNotBuyObj;
    [SerializeField]
    private GameObject m_lockObj;
    [SerializeField]
    private Text m_coinCostText;

    /// <summary>
    /// Serialized, but replaced from PlayerData on every initSkipLevel call.
    /// </summary>
    [SerializeField]
    private ESkipGoodsState m_goodsState;

    /// <summary>
    /// Coin price read from config in initSkipLevel; buyFunc compares against and deducts this
    /// value.
    /// </summary>
    private int m_costValue;

    // Use this for initialization
    public void initSkipLevel(ShopSkipLevelGoods lastGoods)
    {
        // e_none has no config entry, so the entry logs an error and is left untouched.
        if (m_skipType == ESkipLevelType.e_none)
        {
            Debug.LogError("m_skipType == ESkipLevelType.e_none");
            return;
        }

        // The cost and unlock lists are indexed directly by the enum value, with no offset.
        m_costValue = GameCfgInst.Instance.m_shopGoodsCfg.m_skipLevelCostList[(int)m_skipType];
        m_coinCostText.text = m_costValue.ToString();

        m_goodsState = PlayerData.GetSkipLevelType(m_skipType);
        // Clears earlier listeners so a repeated init does not stack handlers; each case below
        // adds exactly one.
        m_btn.onClick.RemoveAllListeners();
        switch (m_goodsState)
        {
            case ESkipGoodsState.e_own:
                m_btnMultiLan.setText(getStateString(m_goodsState));
                m_lockObj.SetActive(false);
                m_canNotBuyObj.SetActive(false);
                m_btn.onClick.AddListener(() =>
                {
                    selectFunc();
                });
                break;
            case ESkipGoodsState.e_used:
                m_btnMultiLan.setText(getStateString(m_goodsState));
                m_lockObj.SetActive(false);
                m_canNotBuyObj.SetActive(false);
                m_btn.onClick.AddListener(() =>
                {
                    cancelSelectFunc();
                });
                m_toggle.isOn = true;
                break;
            case ESkipGoodsState.e_notOwn:

                //解锁
                if (PlayerData.GetUnlockLevel() >= GameCfgInst.Instance.m_shopGoodsCfg.m_skipLevelUnlockList[(int)m_skipType])
                {
                    m_lockObj.SetActive(false);
                    m_canNotBuyObj.SetActive(false);
                }
                else//没解锁
                {
                    m_lockObj.SetActive(true);
                    m_canNotBuyObj.SetActive(true);
                }

                // The panel has already initialized the previous entry, so its state is current.
                // Example: if the previous entry is owned or in use, this button shows; if it is
                // not owned, the button stays hidden until setCanBuy. The first entry gets null
                // and always shows its button.
                if (lastGoods != null)
                {
                    m_btn.gameObject.SetActive((lastGoods.getGoodsState() == ESkipGoodsState.e_notOwn) == false);
                }
                else
                {
                    m_btn.gameObject.SetActive(true);
                }

                m_btn.onClick.AddListener(() =>
                {
                    buyFunc();
                });
                m_btnMultiLan.setText(getStateString(m_goodsState));
                
                break;
        }
    }

    /// <summary>
    /// Called by the panel after the previous entry is bought, revealing this entry's buy button.
    /// </summary>
    public void setCanBuy()
    {
        m_btn.gameObject.SetActive(true);
    }

    /// <summary>
    /// 获取当前状态
    /// </summary>
    /// <returns></returns>
    public ESkipGoodsState getGoodsState()
    {
        return m_goodsState;
    }

    public void toggleValue()
    {
        bool selected = m_toggle.isOn;

        // Deselecting an entry in use saves it as owned, resets the current level to 0 and rewires
        // the button to select again.
        if (selected == false)
        {
            switch (m_goodsState)
            {
                case ESkipGoodsState.e_notOwn:
                    return;
                case ESkipGoodsState.e_own:
                    return;
                case ESkipGoodsState.e_used:
                    m_goodsState = ESkipGoodsState.e_own;
                    m_btnMultiLan.setText(getStateString(m_goodsState));
                    PlayerData.SetSkipLevelState(m_skipType, ESkipGoodsState.e_own);
                    PlayerData.SetCurrentLevel(0);

                    m_btn.onClick.RemoveAllListeners();
                    m_btn.onClick.AddListener(() =>
                    {
                        selectFunc();
                    });
                    break;
            }
        }
        else
        {
            switch (m_goodsState)
            {
                case ESkipGoodsState.e_used:
                    return;
                case ESkipGoodsState.e_notOwn:
                // Not-owned falls through here because buyFunc switches the toggle on right after
                // paying. A purchase therefore goes straight to in use without first being saved
                // as owned. Example: e_skip20 sets the current level to 20.
                case ESkipGoodsState.e_own:
                    m_goodsState = ESkipGoodsState.e_used;
                    m_btnMultiLan.setText(getStateString(m_goodsState));
                    PlayerData.SetSkipLevelState(m_skipType, ESkipGoodsState.e_used);
                    PlayerData.SetCurrentLevel(getLevelByType(m_skipType));

                    m_btn.onClick.RemoveAllListeners();
                    m_btn.onClick.AddListener(() =>
                    {
                        cancelSelectFunc();
                    });
                    break;
            }
        }
    }

    /// <summary>
    /// Maps the four skip types to their level; any other value gives 0.
    /// </summary>
    private int getLevelByType(ESkipLevelType type)
    {
        switch(type)
        {
            case ESkipLevelType.e_skip10:
                return 10;
            case ESkipLevelType.e_skip20:
                return 20;
            case ESkipLevelType.e_skip30:
                return 30;
            case ESkipLevelType.e_skip40:
                return 40;
        }

        return 0;
    }

    private void buyFunc()
    {
        // A coin count equal to the cost is enough. On success the display updates, the next
        // entry's buy button is revealed using this entry's enum value as its list index, and the
        // toggle is switched on.
        if (PlayerData.getPlayerCoin() >= m_costValue)
        {
            PlayerData.changeCoinCount(-m_costValue);
            ShopUIPanel.Instance.updateCoinShow(PlayerData.getPlayerCoin());
            ShopUIPanel.Instance.setNextSkipLevelGoodBuy((int)m_skipType);
            selectFunc();
        }
        else
        {
            ShopUIPanel.Instance.coinNotEnough();
        }
    }

    /// <summary>
    /// Button handlers only flip the toggle; toggleValue performs the state change and saving.
    /// </summary>
    private void cancelSelectFunc()
    {
        m_toggle.isOn = false;
    }
    private void selectFunc()
    {
        m_toggle.isOn = true;
    }

    /// <summary>
    /// Two-entry button label, English first and Chinese second; an unknown state logs an error and
    /// returns null.
    /// </summary>
    private List<string> getStateString(ESkipGoodsState state)
    {
        List<string> str = new List<string>();
        switch (state)
        {
            case ESkipGoodsState.e_notOwn:
                str.Add("Buy");
                str.Add("购买");
                break;
            case ESkipGoodsState.e_own:
                str.Add("Select");
                str.Add("使用");
                break;
            case ESkipGoodsState.e_used:
                str.Add("Cancel");
                str.Add("取消");
                break;
            default:
                Debug.LogError("type is wrong");
                return null;
        }
        return str;
    }
}

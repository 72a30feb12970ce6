/*
 * Shows one shop entry that is either a character or a skin, depending on which of its two
 * serialized enums is left at e_average. initSkinFunc, called by the panel, decides the entry's
 * state. The state is "in use" when the panel says the entry is current; otherwise it is the
 * stored state from PlayerData, promoted from not owned to owned and saved once the player's
 * unlock level reaches the configured level. toggleValue then reacts to the toggle: selecting an
 * owned entry makes it the one in use, and deselecting an entry in use drops it back to owned.
 * setGoodState and getStateString turn the state into overlays and a two-language label.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GameDeclare;
using GameCfg;

public class ShopSkinGoods : MonoBehaviour
{
    [SerializeField]
    private ESkinType m_skinType;
    [SerializeField]
    private ECharacterType m_characterType;

    [SerializeField]
    private GameObject m_lockObj;
    [SerializeField]
    private GameObject m_selectObj;
    [SerializeField]
    private MultiLanText m_btnText;
    [SerializeField]
    private Toggle m_toggle;

    /// <summary>
    /// State shown by the entry; only initSkinFunc and toggleValue change it, and both write it
    /// through to PlayerData except when the panel marks the entry as current.
    /// </summary>
    private ESkipGoodsState m_goodsState;

    // Use this for initialization
    public void initSkinFunc(bool isUsedCharacter, bool isUseSkin) {

        // An entry the panel names as current is shown as in use without reading PlayerData or the
        // unlock level, so its label carries no level.
        if (isUsedCharacter == true || isUseSkin == true)
        {
            m_goodsState = ESkipGoodsState.e_used;

            setGoodState(m_goodsState);
            m_btnText.setText(getStateString(m_goodsState));
            return;
        }


        // Stays 0 if neither enum is e_average; then neither branch below runs and the state keeps
        // whatever value it held before.
        int unlockLevel = 0;
        //皮肤
        if (m_skinType == ESkinType.e_average)
        {
            unlockLevel = this.unlockLevel(m_characterType);
            m_goodsState = PlayerData.GetCharacterState(m_characterType);
            // The promotion is written back to PlayerData, so a later call finds the entry already
            // owned. Example: configured level 5 and player unlock level 6 gives owned; at 4 it
            // stays not owned and the label reads Lv5.
            if(m_goodsState == ESkipGoodsState.e_notOwn && PlayerData.GetUnlockLevel() >= unlockLevel)
            {
                m_goodsState = ESkipGoodsState.e_own;
                PlayerData.SetCharacterState(m_characterType, m_goodsState);
            }
        }
        else if (m_characterType == ECharacterType.e_average)
        {
            unlockLevel = this.unlockLevel(m_skinType);
            m_goodsState = PlayerData.GetSkinState(m_skinType);
            // Same promotion as for characters, using the skin's unlock level and stored skin
            // state.
            if (m_goodsState == ESkipGoodsState.e_notOwn && PlayerData.GetUnlockLevel() >= unlockLevel)
            {
                m_goodsState = ESkipGoodsState.e_own;
                PlayerData.SetSkinState(m_skinType, m_goodsState);
            }
        }

        setGoodState(m_goodsState);
        m_btnText.setText(getStateString(m_goodsState, unlockLevel));
    }

    public ECharacterType getCharacterType()
    {
        return m_characterType;
    }

    public ESkinType getSkinType()
    {
        return m_skinType;
    }

    public void selectSelf()
    {
        m_toggle.isOn = true;
    }

    /// <summary>
    /// 切换选中
    /// </summary>
    public void toggleValue()
    {
        bool selected = m_toggle.isOn;

        //选中
        if (selected == true)
        {
            // A not-owned entry cannot become the chosen one; selection is handed back to the
            // panel's recorded current skin and character entries through selectSelf.
            switch (m_goodsState)
            {
                case ESkipGoodsState.e_notOwn:
                    ShopUIPanel.Instance.chooseCurrentSkin();
                    return;
                case ESkipGoodsState.e_used:
                    return;
                case ESkipGoodsState.e_own:
                    m_goodsState = ESkipGoodsState.e_used;
                    // Only the slot whose enum is not e_average is written, so a skin entry never
                    // changes the current character and a character entry never changes the
                    // current skin.
                    if (m_skinType != ESkinType.e_average)
                    {
                        PlayerData.SetSkinState(m_skinType, m_goodsState);
                        PlayerData.SetCurrentSkinType(m_skinType);
                    }
                    if (m_characterType != ECharacterType.e_average) {
                        PlayerData.SetCharacterState(m_characterType, m_goodsState);
                        PlayerData.SetCurrentCharacterType(m_characterType);
                    }
                    m_btnText.setText(getStateString(m_goodsState));
                    // PlayerData is updated before the battle skin refresh and before the panel
                    // records this entry as its current skin or character.
                    BattleLogic.Instance.updateSkin();

                    ShopUIPanel.Instance.setCurrentChooseSkin(this);

                    setGoodState(m_goodsState);

                    m_toggle.isOn = true;
                    break;
            }
        }
        else
        {
            // Deselection matters only for an entry in use, which drops back to owned and saves
            // that state; not-owned and owned entries ignore it.
            switch (m_goodsState)
            {
                case ESkipGoodsState.e_notOwn:
                    return;
                case ESkipGoodsState.e_own:
                    return;
                case ESkipGoodsState.e_used:
                    m_goodsState = ESkipGoodsState.e_own;
                    if (m_skinType != ESkinType.e_average)
                    {
                        PlayerData.SetSkinState(m_skinType, m_goodsState);
                        PlayerData.SetCurrentSkinType(m_skinType);
                    }
                    if (m_characterType != ECharacterType.e_average)
                    {
                        PlayerData.SetCharacterState(m_characterType, m_goodsState);
                        PlayerData.SetCurrentCharacterType(m_characterType);
                    }
                    m_btnText.setText(getStateString(m_goodsState));

                    setGoodState(m_goodsState);

                    m_toggle.isOn = false;
                    break;
            }
        }
    }

    /// <summary>
    /// Unlock level for a skin from config. e_average and e_jingdu return -1, which passes the
    /// unlock check for any unlock level of zero or more. Other values index the list one below
    /// their enum value, so value 3 reads element 2, and the list must cover every such value.
    /// </summary>
    private int unlockLevel(ESkinType skinType)
    {
        if (skinType == ESkinType.e_average || skinType == ESkinType.e_jingdu)
        {
            return -1;
        }

        return GameCfgInst.Instance.m_shopGoodsCfg.m_skinUnlockList[(int)skinType-1];
    }

    /// <summary>
    /// Same lookup for characters: e_average and e_man return -1, and m_characterUnlockList is
    /// offset by one in the same way.
    /// </summary>
    private int unlockLevel(ECharacterType cType)
    {
        if (cType == ECharacterType.e_average || cType == ECharacterType.e_man)
        {
            return -1;
        }

        return GameCfgInst.Instance.m_shopGoodsCfg.m_characterUnlockList[(int)cType-1];
    }

    /// <summary>
    /// Sets only the overlays; the in-use case also switches the toggle on so the selection matches
    /// the state. Values outside the three states change nothing.
    /// </summary>
    private void setGoodState(ESkipGoodsState state)
    {
        switch (state)
        {
            case ESkipGoodsState.e_notOwn:
                m_lockObj.SetActive(true);
                m_selectObj.SetActive(false);
                break;
            case ESkipGoodsState.e_own:
                m_lockObj.SetActive(false);
                m_selectObj.SetActive(false);
                break;
            case ESkipGoodsState.e_used:
                m_lockObj.SetActive(false);
                m_selectObj.SetActive(true);
                m_toggle.isOn = true;
                break;
        }
    }

    /// <summary>
    /// Builds the label for MultiLanText as two entries, English first and Chinese second.
    /// unlockLevel is used only in the not-owned case; for example, 5 gives Lv5 in both entries. An
    /// unknown state logs an error and returns null.
    /// </summary>
    private List<string> getStateString(ESkipGoodsState state, int unlockLevel = 0)
    {
        List<string> str = new List<string>();
        switch (state)
        {
            case ESkipGoodsState.e_notOwn:
                
                str.Add("Lv" + unlockLevel.ToString());
                str.Add("Lv" + unlockLevel.ToString());
                break;
            case ESkipGoodsState.e_own:
                str.Add("Own");
                str.Add("拥有");
                break;
            case ESkipGoodsState.e_used:
                str.Add("Used");
                str.Add("使用中");
                break;
            default:
                Debug.LogError("type is wrong");
                return null;
        }
        return str;
    }
}

/*
 * Runs the shop screen as a single instance, stored in Instance by Awake, through which the goods
 * entries call back. initShopFunc fills the coin text, wires the ad button and initializes each
 * goods list. Skip entries are initialized in order so each can check the one before, and skin
 * entries learn which one is the current character or skin. The panel also keeps the entries for
 * the current skin and character, shows coin changes, plays the not-enough-coins animation, and
 * grants 300 coins after a finished ad or a Space key press. Closing plays the closing animation
 * and deactivates the object one second later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using GameDeclare;
using GameCfg;
using UnityEngine.Events;

public class ShopUIPanel : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake; any later instance logs an error and leaves it unchanged.
    /// </summary>
    public static ShopUIPanel Instance = null;

    [SerializeField]
    private Button m_watchADBtn;

    [SerializeField]
    private Text m_coinShowText;

    [SerializeField]
    private List<ShopLevelUpBlock> m_blockList;

    [SerializeField]
    private List<ShopItemGoods> m_itemList;

    [SerializeField]
    private List<ShopSkillGoods> m_skillList;

    [SerializeField]
    private List<ShopSkipLevelGoods> m_levelSkipList;

	[SerializeField]
	private List<ShopSkinGoods> m_skinList;

    [SerializeField]
    private Animator m_animator;

    [SerializeField]
    private Animator m_coinNotEnoughAnima;

    /// <summary>
    /// Entries for the current character and skin; set by initSkin and setCurrentChooseSkin, and
    /// used by chooseCurrentSkin.
    /// </summary>
    private ShopSkinGoods m_currentChar;

    private ShopSkinGoods m_currentSkin;

	// Use this for initialization
	public void initShopFunc () {
        m_coinShowText.text = PlayerData.getPlayerCoin().ToString();
        m_watchADBtn.onClick.RemoveAllListeners();
        m_watchADBtn.onClick.AddListener(() =>
        {
            watchAdFunc();
        });

        initBlock();
        initItem();
        initSkill();
        initLevelSkip();
		initSkin ();
    }

    public void closeShopUI()
    {
        m_animator.Play("ShopUIPanel-", 0, 0);
        // Deactivation waits one second after the closing animation starts.
        StartCoroutine(closeShopUI(1));
    }

    private IEnumerator closeShopUI(float time)
    {
        yield return new WaitForSeconds(time);
        this.gameObject.SetActive(false);
    }

    public void setNextSkipLevelGoodBuy(int index)
    {
        // The index is a skip entry's enum value; a value equal to Count means there is no next
        // entry, and a larger value would throw.
        if (index == m_levelSkipList.Count)
        {
            return;
        }

        m_levelSkipList[index].setCanBuy();
    }

    /// <summary>
    /// 更新金币显示
    /// </summary>
    /// <param name="currentCoin"></param>
    public void updateCoinShow(int currentCoin)
    {
        // A negative total is rejected with an error, and the text keeps its old value.
        if (currentCoin < 0)
        {
            Debug.LogError("currentCoin < 0");
            return;
        }

        m_coinShowText.text = currentCoin.ToString();
    }

    public void coinNotEnough()
    {
        m_coinNotEnoughAnima.Play("coinCount", 0, 0);
    }

    public void toggleRight(bool state)
    {
        if (state == true)
        {
            GameGlobal.SetSysLan(PlayerData.GetCurrentLan());
        }
    }

    private void initBlock()
    {
        for (int i=0; i<m_blockList.Count; i++)
        {
            m_blockList[i].initUpgrade();
        }
    }

    private void initItem()
    {
        for(int i=0; i<m_itemList.Count; i++)
        {
            int count = PlayerData.GetItemState(m_itemList[i].getItemType());
            // An item counts as owned when its stored count is above zero.
            m_itemList[i].initItemFunc(count > 0 ? true : false);
        }
    }

    private void initSkill()
    {
        for (int i=0; i<m_skillList.Count; i++)
        {
            m_skillList[i].initUpgrade();
        }
    }

    private void initLevelSkip()
    {
        for (int i = 0; i < m_levelSkipList.Count; i++)
        {
            // The first entry has no predecessor, so it gets null and its buy button always shows.
            if (i == 0)
            {
                m_levelSkipList[i].initSkipLevel(null);
            }
            else
            {
                m_levelSkipList[i].initSkipLevel(m_levelSkipList[i - 1]);
            }
        }
    }

	private void initSkin(){
		for (int i = 0; i < m_skinList.Count; i++)
        {
            // The character match is checked first, so an entry matching both current types is
            // treated as the current character.
            if (m_skinList[i].getCharacterType() == PlayerData.GetCurrentCharacterType())
            {
                m_skinList[i].initSkinFunc(true, false);
                m_currentChar = m_skinList[i];
            }
            else if (m_skinList[i].getSkinType() == PlayerData.GetCurrentSkinType())
            {
                m_skinList[i].initSkinFunc(false, true);
                m_currentSkin = m_skinList[i];
            }
            else
            {
                m_skinList[i].initSkinFunc(false, false);
            }
        }
	}

    public void chooseCurrentSkin()
    {
        // Expects initSkin to have found both a current skin entry and a current character entry.
        m_currentSkin.selectSelf();
        m_currentChar.selectSelf();
    }

    public void chooseCurrentChar()
    {

    }

    public void setCurrentChooseSkin(ShopSkinGoods skinGoods)
    {
        // Entries whose character type is e_average are skin entries; every other entry is stored
        // as the current character.
        if (skinGoods.getCharacterType() == ECharacterType.e_average)
        {
            m_currentSkin = skinGoods;
        }
        else
        {
            m_currentChar = skinGoods;
        }
    }

    private void watchAdFunc()
    {
        // Assigning replaces any earlier callback, so only watchAdComplete runs after this ad.
        MyAds.Instance.m_dlgViewAdFinish = watchAdComplete;
        MyAds.Instance.showAD();
    }

    private void watchAdComplete()
    {
        PlayerData.changeCoinCount(300);
        int coin = PlayerData.getPlayerCoin();
        updateCoinShow(coin);
    }

	void Awake(){
		if (Instance != null) {
			Debug.LogError ("Instance != null");
			return;
		}
		Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
        // Each Space press adds 300 coins and refreshes the coin text directly.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            PlayerData.changeCoinCount(300);
            m_coinShowText.text = PlayerData.getPlayerCoin().ToString();
        }
    }

    void OnEnable()
    {
        m_animator.Play("ShopUIPanel", 0, 0);
    }
}

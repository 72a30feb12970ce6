using System;
using UnityEngine;
using GameDeclare;

public class UIMng : MonoBehaviour
{
    /// <summary>
    /// Set by the first UIMng to wake and never cleared here.
    /// </summary>
    public static UIMng Instance = null;

    public BattleUIPanel m_battleUIPanel;   //stays active while a battle runs
    public MainUI m_mainUI;
    public GamePausePanel m_gamePausePanel;
    public LevelFinishPanel m_levelFinishPanel;
    public GameFinishPanel m_gameFinishPanel;
    public SettingUI m_settingUI;
    public OurGameUI m_ourGameUI;
    public ShopUIPanel m_shopUIPanel;
    public ShopBlockUpgradeUI m_shopBlockUpgradeUI;
    public ShopSkillUpgradeUI m_shopSkillUpgradeUI;

    public void openMainUI()
    {
        // The panel is activated before its init call, as in the other open methods, so the init
        // runs on an active GameObject.
        m_mainUI.gameObject.SetActive(true);
        m_mainUI.gameBackMainInit();
    }

    public void openGamePauseUI()
    {
        m_gamePausePanel.gameObject.SetActive(true);
    }

    public void openLevelFinishUI()
    {
        m_levelFinishPanel.gameObject.SetActive(true);
    }

    public void openAllSuccessUI()
    {
        // The plain game-over setup (activate, initFinishFunc) runs first, so successFinish is
        // applied on top of it.
        openGameoverUI();
        m_gameFinishPanel.successFinish();
    }

    public void openGameoverUI()
    {
        m_gameFinishPanel.gameObject.SetActive(true);
        m_gameFinishPanel.initFinishFunc();
    }

    public void closeGameoverUI()
    {
        m_gameFinishPanel.gameObject.SetActive(false);
    }

    public void openSettingUI()
    {
        m_settingUI.gameObject.SetActive(true);
        m_settingUI.initSetting();
    }

    public void openOurGameUI()
    {
        m_ourGameUI.gameObject.SetActive(true);
    }

    public void openShopUIPanel()
    {
        m_shopUIPanel.gameObject.SetActive(true);
        m_shopUIPanel.initShopFunc();
    }

    public void openBlockUpgradeUI(EDiscAndBlockColor color, int level, Action<int> levelChangeFunc)
    {
        m_shopBlockUpgradeUI.gameObject.SetActive(true);
        m_shopBlockUpgradeUI.initFunc(color, level, levelChangeFunc);
    }

    public void openSkillUpgradeUI(ESkillColorType skill, int level, Action<int> levelChangeFunc)
    {
        m_shopSkillUpgradeUI.gameObject.SetActive(true);
        m_shopSkillUpgradeUI.initFunc(skill, level, levelChangeFunc);
    }

    void Awake()
    {
        // A second UIMng only logs an error. It stays in the scene, Instance keeps pointing to the
        // first, and the language setup below is skipped for it.
        if (Instance != null)
        {
            Debug.LogError("Instance != null");
            return;
        }
        Instance = this;
        //the saved language, before any MultiLanText.Start reads it
        GameGlobal.SetSysLan(PlayerData.GetCurrentLan());
    }
}

/*
 * Settings panel that shows music, effect sound and language choices as pairs of objects, with
 * only one of each pair active. initSetting copies the saved PlayerData values onto those pairs,
 * and each toggle flips one saved value, applies it through AudioMng or GameGlobal and swaps the
 * pair. Opening and closing animate like the other panels, with deactivation one second after
 * "close" starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class SettingUI : MonoBehaviour {

    [SerializeField]
    private GameObject m_soundOpenImg;
    [SerializeField]
    private GameObject m_soundCloseImg;
    [SerializeField]
    private GameObject m_effectOpenImg;
    [SerializeField]
    private GameObject m_effectCloseImg;
    [SerializeField]
    private GameObject m_cnObj;
    [SerializeField]
    private GameObject m_enObj;

    [SerializeField]
    private Animator m_animator;

    void Start () {
	
	}

    /// <summary>
    /// Start does nothing, so the pairs only match the saved settings after this runs; each of the
    /// three settings turns one object on and its partner off.
    /// </summary>
    public void initSetting() {
        bool soundOpen = (PlayerData.getSoundSetting()) == GameDeclare.ESoundState.e_open ? true : false;
        bool effetSoundOpen = (PlayerData.getEffectSoundSetting()) == GameDeclare.ESoundState.e_open ? true : false;
        // Any language other than e_en counts as Chinese here, so m_cnObj is shown.
        bool enLan = PlayerData.GetCurrentLan() == GameDeclare.ELanguage.e_en ? true : false;

        m_soundOpenImg.SetActive(soundOpen);
        m_soundCloseImg.SetActive(!soundOpen);

        m_effectOpenImg.SetActive(effetSoundOpen);
        m_effectCloseImg.SetActive(!effetSoundOpen);

        m_enObj.SetActive(enLan);
        m_cnObj.SetActive(!enLan);

    }
    public void closeSetting() {
        m_animator.Play("close", 0, 0);
        StartCoroutine(closeShopUI(1));
    }
    private IEnumerator closeShopUI(float time) {
        yield return new WaitForSeconds(time);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only e_en switches to e_ch; any other saved language, e_ch included, switches to e_en, so
    /// repeated taps alternate between the two.
    /// </summary>
    public void toggleLan() {
        if (PlayerData.GetCurrentLan() == GameDeclare.ELanguage.e_en) {
            m_enObj.SetActive(false);
            m_cnObj.SetActive(true);
            PlayerData.SetCurrentLan(GameDeclare.ELanguage.e_ch);
            GameGlobal.SetSysLan(GameDeclare.ELanguage.e_ch);
        }
        else {
            m_enObj.SetActive(true);
            m_cnObj.SetActive(false);
            PlayerData.SetCurrentLan(GameDeclare.ELanguage.e_en);
            GameGlobal.SetSysLan(GameDeclare.ELanguage.e_en);
        }
    }
    /// <summary>
    /// Applies the change to AudioMng before saving it, then swaps the open and close images; for
    /// example, a saved e_open becomes e_close with m_soundCloseImg active.
    /// </summary>
    public void toggleSound() {
        if (PlayerData.getSoundSetting() == GameDeclare.ESoundState.e_open) {
            AudioMng.Instance.toggleMainAudio(GameDeclare.ESoundState.e_close);
            PlayerData.setSoundSetting(GameDeclare.ESoundState.e_close);
            m_soundOpenImg.SetActive(false);
            m_soundCloseImg.SetActive(true);

        }
        else {
            AudioMng.Instance.toggleMainAudio(GameDeclare.ESoundState.e_open);
            PlayerData.setSoundSetting(GameDeclare.ESoundState.e_open);
            m_soundOpenImg.SetActive(true);
            m_soundCloseImg.SetActive(false);
        }
        
    }

    public void toggleEffectSound() {
        if (PlayerData.getEffectSoundSetting() == GameDeclare.ESoundState.e_open) {
            AudioMng.Instance.toggleEffectAudio(GameDeclare.ESoundState.e_close);
            PlayerData.setEffectSoundSetting(GameDeclare.ESoundState.e_close);
            m_effectOpenImg.SetActive(false);
            m_effectCloseImg.SetActive(true);

        }
        else {
            AudioMng.Instance.toggleEffectAudio(GameDeclare.ESoundState.e_open);
            PlayerData.setEffectSoundSetting(GameDeclare.ESoundState.e_open);
            m_effectOpenImg.SetActive(true);
            m_effectCloseImg.SetActive(false);
        }

    }

    /// <summary>
    /// Restarts "open" from frame zero on every activation, including after closeSetting has
    /// deactivated the panel.
    /// </summary>
    void OnEnable () {
        m_animator.Play("open", 0, 0f);
    }
}

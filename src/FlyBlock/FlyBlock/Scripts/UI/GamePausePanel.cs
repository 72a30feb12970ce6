/*
 * Pause menu: its buttons resume, restart or leave the battle through BattleLogic, and toggle
 * music and effect sound, each saved via PlayerData and applied through AudioMng. Each of the
 * three battle actions then plays the "close" animation and deactivates the panel one second
 * later, while OnEnable replays "open" every time the panel is shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GamePausePanel : MonoBehaviour {

    [SerializeField]
    private Button m_continueBtn;
    [SerializeField]
    private Button m_rePlayBtn;
    [SerializeField]
    private Button m_backMainBtn;
    [SerializeField]
    private Button m_soundMainBtn;
    [SerializeField]
    private Button m_effectSoundMainBtn;

    /// <summary>
    /// Enabled while the matching setting is closed, so its state mirrors PlayerData.
    /// </summary>
    [SerializeField]
    private Image m_soundUnselectImg;
    [SerializeField]
    private Image m_effectSoundUnselectImg;
    [SerializeField]
    private Animator m_animator;

    void Start () {
        initFunc();

    }

    /// <summary>
    /// Syncs the two unselect images with the saved settings, then wires each button. Start runs
    /// this once per component; each further call adds another listener to every button.
    /// </summary>
    public void initFunc() {


        m_effectSoundUnselectImg.enabled = PlayerData.getEffectSoundSetting() == GameDeclare.ESoundState.e_close ? true : false;
        m_soundUnselectImg.enabled = (PlayerData.getSoundSetting() == GameDeclare.ESoundState.e_close) ? true : false;
        m_continueBtn.onClick.AddListener(() => {
            continueFunc();
        });


        m_rePlayBtn.onClick.AddListener(() => {
            replayFunc();
        });

        m_backMainBtn.onClick.AddListener(() => {
            backMainFunc();
        });


        m_soundMainBtn.onClick.AddListener(() => {
            toggleSoundFunc();
        });

        m_effectSoundMainBtn.onClick.AddListener(() => {
            toggleEffectSoundFunc();
        });

    }


    private void closePanel() {
        m_animator.Play("close", 0, 0);
        // The wait is a fixed one second and is not read from the clip; the coroutine runs on this
        // component, which stays active until the wait ends.
        StartCoroutine(closeShopUI(1));
    }
    private IEnumerator closeShopUI(float time) {
        yield return new WaitForSeconds(time);
        this.gameObject.SetActive(false);
    }

    private void continueFunc() {
        BattleLogic.Instance.continueBattle();
        closePanel();
    }

    private void replayFunc() {
        BattleLogic.Instance.replayBattle();

        closePanel();

    }

    private void backMainFunc() {
        BattleLogic.Instance.backToMain();
        closePanel();


        // Switches the looping music back to the main menu clip after leaving the battle.
        AudioMng.Instance.playClipLoopBgm(GameDeclare.EAudioClip.e_mainui_bgn, 0f);

    }

    /// <summary>
    /// Flips the saved music state: closed becomes open and anything else becomes closed, with the
    /// image and AudioMng updated to match.
    /// </summary>
    private void toggleSoundFunc() {
        GameDeclare.ESoundState state = PlayerData.getSoundSetting();

        if (state == GameDeclare.ESoundState.e_close) {
            PlayerData.setSoundSetting(GameDeclare.ESoundState.e_open);
            m_soundUnselectImg.enabled = false;
            AudioMng.Instance.toggleMainAudio(GameDeclare.ESoundState.e_open);
        }
        else {
            PlayerData.setSoundSetting(GameDeclare.ESoundState.e_close);
            m_soundUnselectImg.enabled = true;
            AudioMng.Instance.toggleMainAudio(GameDeclare.ESoundState.e_close);
        }
    }
    private void toggleEffectSoundFunc() {
        GameDeclare.ESoundState state = PlayerData.getEffectSoundSetting();

        if (state == GameDeclare.ESoundState.e_close) {
            PlayerData.setEffectSoundSetting(GameDeclare.ESoundState.e_open);
            m_effectSoundUnselectImg.enabled = false;
            AudioMng.Instance.toggleEffectAudio(GameDeclare.ESoundState.e_open);
        }
        else {
            PlayerData.setEffectSoundSetting(GameDeclare.ESoundState.e_close);
            m_effectSoundUnselectImg.enabled = true;
            AudioMng.Instance.toggleEffectAudio(GameDeclare.ESoundState.e_close);
        }
    }

    void OnEnable () {
        m_animator.Play("open", 0, 0f);
    }
}

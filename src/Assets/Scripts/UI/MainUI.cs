/*
 * Main menu controller: Start loops the menu music, and the play button starts a battle, plays
 * "Door+" and switches to the game music. Update deactivates the menu once "Door+" completes.
 */
using UnityEngine;
using UnityEngine.UI;



public class MainUI : MonoBehaviour {
    [SerializeField]
    private Animator m_animator;

    [SerializeField]
    private GameObject m_playBtn;

    void Start () {

        AudioMng.Instance.playClipLoopBgm(GameDeclare.EAudioClip.e_mainui_bgn, 0F);
    }

    void Update () {
        AnimatorStateInfo state = m_animator.GetCurrentAnimatorStateInfo(0);

        // normalizedTime reaches 1 at the end of one pass of the clip; deactivating the object
        // also stops this polling.
        if (state.IsName("Door+")) {
            if (state.normalizedTime >= 1)
                this.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Replays "Door-" from its first frame and shows the play button again.
    /// </summary>
    public void gameBackMainInit() {
        m_animator.Play("Door-", 0, 0f);
        m_playBtn.SetActive(true);
    }
    public void playGameBtn() {
        BattleLogic.Instance.startBattle();
        m_animator.Play("Door+", 0, 0f);
    
        AudioMng.Instance.playClipLoopBgm(GameDeclare.EAudioClip.e_game_bgm, 4f);
        m_playBtn.SetActive(false);
    }


    public void openSettingBtn() {
        UIMng.Instance.openSettingUI();
    }

    public void openOurGameBtn() {
        UIMng.Instance.openOurGameUI();
    }


    public void openShopUIBtn() {
        UIMng.Instance.openShopUIPanel();
    }

   

}

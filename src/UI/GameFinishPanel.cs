/*
 * A panel shown when a level ends. initFinishFunc fills in the 1-based level and the run's coin
 * total from BattleLogic and shows the normal view, while successFinish switches to the
 * all-levels-cleared view. Continuing registers finish and skip callbacks on MyAds before showing
 * the ad, and only a finished ad resumes the current level and closes the game-over UI.
 * replayAllGame and rePlay differ in scope: one resets the saved level to 0 and reloads the scene,
 * the other restarts the current level in place.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameFinishPanel : MonoBehaviour
{
    [SerializeField]
    private Text m_levelText;
    [SerializeField]
    private Text m_coinText;
    [SerializeField]
    private GameObject m_allRightObj;
    [SerializeField]
    private GameObject m_uaualObj;
    [SerializeField]
    private Button m_continueBtn;
    [SerializeField]
    private Button m_replayAllGameBtn;
    [SerializeField]
    private Animator m_animator;

    public void initFinishFunc()
    {
        m_coinText.text = BattleLogic.Instance.getfinalCoinCount().ToString();
        int level = BattleLogic.Instance.getfinalLevel();
        level += 1;
        m_levelText.text = level.ToString();
        m_allRightObj.SetActive(false);
        m_uaualObj.SetActive(true);
    }

    public void successFinish() 
    {
        m_allRightObj.SetActive(true);
        m_uaualObj.SetActive(false);
    }
    // Start is called before the first frame update
    void Start()
    {
        m_continueBtn.onClick.AddListener(continueAndwatchAD);
        m_replayAllGameBtn.onClick.AddListener(replayAllGame);
    }

    public void backToMainUI()
    {
        BattleLogic.Instance.backToMain();
        gameObject.SetActive(false);
    }

    public void continueAndwatchAD()
    {
        //观看完毕回调
        MyAds.Instance.m_dlgViewAdFinish = watchAdsComplete; 
        //观看失败回调
        MyAds.Instance.m_dlgViewAdSkiped = watchAdsUndone;
        MyAds.Instance.showAD();

    }

    //观看完成回调
    private void watchAdsComplete()
    {
        BattleLogic.Instance.replayCurrentLevel();
        UIMng.Instance.closeGameoverUI();
    }

    private void watchAdsUndone()
    {
    }

    private void replayAllGame() //从头开始玩,和重新玩有不同的逻辑处理
    {
        // The saved level is set before the scene loads, so the next startBattle reads level 0.
        PlayerData.SetCurrentLevel(0);
        SceneManager.LoadSceneAsync("GameScene");
    }

    public void rePlay() //重新玩当前关卡
    {
        // The panel hides itself before replayBattle clears the coin total and starts the level
        // again.
        gameObject.SetActive(false);
        BattleLogic.Instance.replayBattle();
    }

    private void OnEnable()
    {
        m_animator.Play("usualroot", 0, 0);
        m_animator.Play("GameFinishPanel", 0, 0);
    }
}

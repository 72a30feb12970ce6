/*
 * Turns left clicks into block taps. Each frame, Update calls hitBlock, which, unless the game is
 * paused, restarts the match tips countdown and casts a ray from the camera through the cursor
 * against the Block layer. A hit block is clicked only when it is static. The first instance
 * registers itself in Instance.
 */
using UnityEngine;

public class PlayerCtrl : MonoBehaviour
{
    public static PlayerCtrl Instance = null;
    public Camera m_cam;

    private bool m_isPause = false;

    public void pauseRun()
    {
        m_isPause = true;
    }

    public void continueRun()
    {
        m_isPause = false;
    }

    public void hitBlock()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (m_isPause == true)
            {
                //已经暂停游戏了，玩家什么操作以后也不可以进行了
                return;
            }
            //每次玩家点击屏幕，同步游戏的倒计时提示提示时间
            MatchMng.Instance.startCtrlTipsCD();
            Ray ray = m_cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            //获取界面层的索引值
            int layerIndex = LayerMask.NameToLayer("Block");
            //通过位运算获得真正的层级值
            layerIndex = 1 << layerIndex;

            //如果鼠标下碰到东西
            if (Physics.Raycast(ray, out hit, 1000f, layerIndex))
            {
                Block block = hit.collider.gameObject.GetComponent<Block>();
                if (block.getBlockState() == GameDeclare.EBlockState.e_static)
                {
                    //只要点击到block，刷新倒计时自动弹射
                    block.onClick();
                }

            }
        }

    }

    private void Awake()
    {
        // Later instances log an error and leave the first one registered.
        if (Instance != null)
        {
            Debug.LogError("Instance != null");
            return;
        }
        Instance = this;

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        hitBlock();

    }
}

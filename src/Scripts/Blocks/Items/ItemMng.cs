/*
 * Spawns special item blocks on the map. At the start of a round it builds one timer for each item
 * type the player has enabled, and each timer is given a callback that replaces a random usable
 * color block with a copy of that item's prefab. At most one live item of each type exists, each
 * tracked in its own field. Pause and continue switch all existing timers off or on, and
 * cleanItems removes timers and spawned items before a new round. It also exposes the trigger
 * effect prefabs and its own transform for item classes.
 */
using System.Collections;
using System.Collections.Generic;
using GameDeclare;
using UnityEngine;

public class ItemMng : MonoBehaviour
{
    //静态实例
    public static ItemMng Instance = null;

    /// <summary>
    /// Item templates; Start deactivates them, so creatItemFunc must activate each copy it
    /// instantiates.
    /// </summary>
    [SerializeField]
    private GameObject m_qingjiuPrefab;
    [SerializeField]
    private GameObject m_yinghuaPrefab;
    [SerializeField]
    private GameObject m_huashanPrefab;
    [SerializeField]
    private GameObject m_dansehuPrefab;
    [SerializeField]
    private GameObject m_sahungseyuPrefab;
    [SerializeField]
    private GameObject m_tiangouPrefab;

    /// <summary>
    /// Effect prefabs read by the item classes when an item is used, such as the shuangseyu and
    /// tiangou effects, which are parented under this manager.
    /// </summary>
    public GameObject m_triggerQingjiuPrefab;
    public GameObject m_triggerYinghuaPrefab;
    public GameObject m_triggerHuashanPrefab;
    public GameObject m_triggerDansehuPrefab;
    public GameObject m_triggerSahungseyuPrefab;
    public GameObject m_triggerTiangouPrefab;


    /// <summary>
    /// Order matters: cleanItems runs first so that timers and items from the previous round are
    /// destroyed before new timers are assigned. A timer is built only where PlayerData reports
    /// state 1 for that item, and continueRun then switches on every timer field that is set.
    /// </summary>
    public void startRun ()
    {
        cleanItems();

        initTimer( EItemType.e_qingjiu, PlayerData.GetItemState( EItemType.e_qingjiu ) == 1 ? true : false );
        initTimer( EItemType.e_dansehuli, PlayerData.GetItemState( EItemType.e_dansehuli ) == 1 ? true : false );
        initTimer( EItemType.e_huashan, PlayerData.GetItemState( EItemType.e_huashan ) == 1 ? true : false );
        initTimer( EItemType.e_shaungseyu, PlayerData.GetItemState( EItemType.e_shaungseyu ) == 1 ? true : false );
        initTimer( EItemType.e_tiangouheitong, PlayerData.GetItemState( EItemType.e_tiangouheitong ) == 1 ? true : false );
        initTimer( EItemType.e_yinghuazhadan, PlayerData.GetItemState( EItemType.e_yinghuazhadan ) == 1 ? true : false );


        continueRun();
    }

    /// <summary>
    /// Only the item timers are stopped; items already on the map stay where they are.
    /// </summary>
    public void pauseRun ()
    {
        toggleTimerState( false );
    }

    public void continueRun ()
    {
        toggleTimerState( true );
    }


    /// <summary>
    /// Unity defers Destroy until the end of the frame and the fields are not cleared, but Unity's
    /// null comparison then treats them as null, so the one-per-type checks in the creat methods
    /// allow new items afterwards.
    /// </summary>
    public void cleanItems ()
    {
        if ( m_qingjiuFixedTimer != null )
        {
            GameObject.Destroy( m_qingjiuFixedTimer.gameObject );
        }
        if ( m_yinghuazhadanFixedTimer != null )
        {
            GameObject.Destroy( m_yinghuazhadanFixedTimer.gameObject );
        }
        if ( m_huashanFixedTimer != null )
        {
            GameObject.Destroy( m_huashanFixedTimer.gameObject );
        }
        if ( m_dansehuliFixedTimer != null )
        {
            GameObject.Destroy( m_dansehuliFixedTimer.gameObject );
        }
        if ( m_shuangseyuFixedTimer != null )
        {
            GameObject.Destroy( m_shuangseyuFixedTimer.gameObject );
        }
        if ( m_tiangouFixedTimer != null )
        {
            GameObject.Destroy( m_tiangouFixedTimer.gameObject );
        }


        if ( m_qingjiuItem != null )
        {
            GameObject.Destroy( m_qingjiuItem );
        }
        if ( m_yinghuaItem != null )
        {
            GameObject.Destroy( m_yinghuaItem );
        }
        if ( m_huashanItem != null )
        {
            GameObject.Destroy( m_huashanItem );
        }
        if ( m_dansehuItem != null )
        {
            GameObject.Destroy( m_dansehuItem );
        }
        if ( m_shuangseyuItem != null )
        {
            GameObject.Destroy( m_shuangseyuItem );
        }
        if ( m_tiangouItem != null )
        {
            GameObject.Destroy( m_tiangouItem );
        }
    }

    /// <summary>
    /// Used by item classes as the parent for the effect objects they spawn.
    /// </summary>
    public Transform getItemMngTran ()
    {
        return transform;
    }

/// <summary>
/// 对角锁的特殊之处就是将混合颜色的颜色方块变成所选的颜色方块，加难度
/// </summary>
/// <param name="delayTime"></param>
/// <returns></returns>
    public IEnumerator shuangseyuItem ( float delayTime )
    {
        // The wait happens before the level colors are read, so the colors used are those of the
        // level that is current when the delay ends.
        yield return new WaitForSeconds( delayTime );
        //先获取此时关卡出现的颜色状况
        List<EDiscAndBlockColor> totalColors = GameCfgInst.Instance.m_levelCfgList[ PlayerData.GetCurrentLevel() ].getCurrentBlockColor();

        // Two colors are drawn, and each pick is removed from the list so the same entry is not
        // drawn twice. For example, with red, blue and green, a first pick of blue leaves only red
        // and green for the second.
        List<EDiscAndBlockColor> randomColors = new List<EDiscAndBlockColor>();
        while ( randomColors.Count < 2 )
        {
            EDiscAndBlockColor tempColor = totalColors[ Random.Range( 0, totalColors.Count ) ]; 
            randomColors.Add(tempColor);
            totalColors.Remove( tempColor );
        }
        if ( randomColors.Count == 0 )
        {
            Debug.LogError( "colors.Count == 0" );
            yield return null;
        }

        //然后换
        List<GameGrid> totalGrids = GameMap.Instance.getAllGrids();
        // Only blocks that are ColorBlock instances are recolored; empty grids and item or other
        // blocks are skipped.
        foreach ( GameGrid curGrid in totalGrids )
        {
            ColorBlock cb = curGrid.getOnSurfaceBlock() as ColorBlock;
            if ( cb != null )
            {
                cb.setBlockColorRandom( randomColors );
            }
        }
    }



    /// <summary>
    /// Disabled item types get no timer, and their field is left as it was.
    /// </summary>
    void initTimer ( EItemType type, bool state )
    {
        if ( !state )
        {
            return;
        }

        switch ( type )
        {
        // Each case pairs the item's interval from the item config with the matching creat
        // callback, runs it in the fixed-update placement and names it for the item.
        case EItemType.e_dansehuli:
            m_dansehuliFixedTimer = FixedTimer.CreateFixedTimer( GameCfgInst.Instance.m_itemCfg.m_dansehuliTime,
                                                                 creatDansehuItem,
                                                                 FixedTimer.ERunUpdatePlacement.e_fixedUpdate,
                                                                 "DansehuTimer" );
            break;
        case EItemType.e_huashan:
            m_huashanFixedTimer = FixedTimer.CreateFixedTimer( GameCfgInst.Instance.m_itemCfg.m_huashanTime,
                                                               creatHuashanItem,
                                                               FixedTimer.ERunUpdatePlacement.e_fixedUpdate,
                                                               "HuashanTimer" );
            break;
        case EItemType.e_qingjiu:
            m_qingjiuFixedTimer = FixedTimer.CreateFixedTimer( GameCfgInst.Instance.m_itemCfg.m_qingjiuTime,
                                                               creatQingjiuItem,
                                                               FixedTimer.ERunUpdatePlacement.e_fixedUpdate,
                                                               "QingjiuTimer" );
            break;
        case EItemType.e_shaungseyu:
            m_shuangseyuFixedTimer = FixedTimer.CreateFixedTimer( GameCfgInst.Instance.m_itemCfg.m_shaungseyuTime,
                                                                  creatShuangseyuItem,
                                                                  FixedTimer.ERunUpdatePlacement.e_fixedUpdate,
                                                                  "ShuangseYuTimer" );
            break;
        case EItemType.e_tiangouheitong:
            m_tiangouFixedTimer = FixedTimer.CreateFixedTimer( GameCfgInst.Instance.m_itemCfg.m_tiangouTime,
                                                               creatTiangouItem,
                                                               FixedTimer.ERunUpdatePlacement.e_fixedUpdate,
                                                               "TiangouTimer" );
            break;
        case EItemType.e_yinghuazhadan:
            m_yinghuazhadanFixedTimer = FixedTimer.CreateFixedTimer( GameCfgInst.Instance.m_itemCfg.m_yinghuazhadanTime,
                                                                     creatYinghuaItem,
                                                                     FixedTimer.ERunUpdatePlacement.e_fixedUpdate,
                                                                     "YinghuaZhadanTimer" );
            break;
        }
    }

    /// <summary>
    /// Null fields are skipped, so item types that were never enabled are ignored.
    /// </summary>
    void toggleTimerState ( bool state )
    {
        if ( m_qingjiuFixedTimer != null )
        {
            m_qingjiuFixedTimer.toggleTimerState( state );
        }
        if ( m_yinghuazhadanFixedTimer != null )
        {
            m_yinghuazhadanFixedTimer.toggleTimerState( state );
        }
        if ( m_huashanFixedTimer != null )
        {
            m_huashanFixedTimer.toggleTimerState( state );
        }
        if ( m_dansehuliFixedTimer != null )
        {
            m_dansehuliFixedTimer.toggleTimerState( state );
        }
        if ( m_shuangseyuFixedTimer != null )
        {
            m_shuangseyuFixedTimer.toggleTimerState( state );
        }
        if ( m_tiangouFixedTimer != null )
        {
            m_tiangouFixedTimer.toggleTimerState( state );
        }
    }

    /// <summary>
    /// Each creat method is a timer callback. If the previous item of that type still exists, the
    /// tick is skipped. If creatItemFunc finds no usable block, the field stays null and a later
    /// tick tries again.
    /// </summary>
    void creatQingjiuItem ()
    {
        //保证只有一个清Kiss的道具
        if ( m_qingjiuItem != null )
        {
            return;
        }
        m_qingjiuItem = creatItemFunc(EItemType.e_qingjiu, m_qingjiuPrefab );
    }

    void creatYinghuaItem ()
    {
        if ( m_yinghuaItem != null )
        {
            return;
        }
        m_yinghuaItem = creatItemFunc(EItemType.e_yinghuazhadan, m_yinghuaPrefab );
    }

    void creatHuashanItem ()
    {
        if ( m_huashanItem != null )
        {
            return;
        }
        m_huashanItem = creatItemFunc(EItemType.e_huashan, m_huashanPrefab );
    }

    void creatDansehuItem ()
    {
        if ( m_dansehuItem != null )
        {
            return;
        }
        m_dansehuItem = creatItemFunc(EItemType.e_dansehuli, m_dansehuPrefab );
    }

    void creatShuangseyuItem ()
    {
        if ( m_shuangseyuItem != null )
        {
            return;
        }
        m_shuangseyuItem = creatItemFunc(EItemType.e_shaungseyu, m_sahungseyuPrefab );
    }

    void creatTiangouItem ()
    {
        if ( m_tiangouItem != null )
        {
            return;
        }
        m_tiangouItem = creatItemFunc(EItemType.e_tiangouheitong, m_tiangouPrefab );
    }
    
    /// <summary>
    /// Returns null without spawning anything when no usable color block exists.
    /// </summary>
    GameObject creatItemFunc ( EItemType itemType, GameObject itemPrefab )
    {
        int wc = GameMap.Instance.att_wc;
        int hc = GameMap.Instance.att_hc;

        List<ColorBlock> allColorBlocks = BlockMng.Instance.getUsableColorBlock();
        if ( allColorBlocks.Count == 0 )
        {
            return null;
        }

        //随机选择
        Block tempColorBlock = allColorBlocks[ Random.Range( 0, allColorBlocks.Count ) ];
        // The chosen block's grid is read before that block is destroyed below. With 5 usable
        // blocks, the integer Random.Range above picks an index from 0 to 4.
        GameGrid targetGrid = tempColorBlock.getTargetGrid();

        GameObject go = GameObject.Instantiate( itemPrefab );
        go.transform.SetParent( transform );
        go.transform.position = tempColorBlock.transform.position;
        // Copies of the deactivated template start inactive, so they must be switched on here.
        go.SetActive( true );
        
        //道具的创建
        ItemBlock ib = go.GetComponent<ItemBlock>(); 
        ib.initItem( itemType );
        // The grid and the item are linked both ways, so the item replaces the color block as the
        // grid's surface block before that block's GameObject is destroyed.
        targetGrid.setOnSurfaceBlock( ib );
        ib.setTargetGrid( targetGrid );

        GameObject.Destroy( tempColorBlock.gameObject );

        return go;
    }

    void Start ()
    {
        // Hiding the templates keeps them off the map as live objects.
        m_qingjiuPrefab.SetActive( false );
        m_dansehuPrefab.SetActive( false );
        m_huashanPrefab.SetActive( false );
        m_sahungseyuPrefab.SetActive( false );
        m_tiangouPrefab.SetActive( false );
        m_yinghuaPrefab.SetActive( false );
    }

    void Awake ()
    {
        // A second ItemMng logs an error, and the first stays registered as Instance.
        if ( Instance != null )
        {
            Debug.LogError( "instance is not null" );
            return;
        }
        Instance = this;
    }

    //消除计时器
    FixedTimer m_qingjiuFixedTimer       = null;
    //荧花
    FixedTimer m_yinghuazhadanFixedTimer = null;
    //花伞
    FixedTimer m_huashanFixedTimer       = null;
    //单色合体
    FixedTimer m_dansehuliFixedTimer     = null;
    //双色羽
    FixedTimer m_shuangseyuFixedTimer    = null;
    //天狗流星
    FixedTimer m_tiangouFixedTimer       = null;

    //存储当前所生成的道具， 同种道具只能有一个
    GameObject m_qingjiuItem;
    GameObject m_yinghuaItem;
    GameObject m_huashanItem;
    GameObject m_dansehuItem;
    GameObject m_shuangseyuItem;
    GameObject m_tiangouItem;
}

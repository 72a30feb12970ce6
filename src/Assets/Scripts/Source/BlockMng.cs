/*
 * Creates, lists and clears the colored blocks on the map grid as a scene singleton. Five inactive
 * template blocks, one per color, are cloned when new blocks are needed. Colors are drawn from a
 * sample pool that initColorBlocksOnMap builds from the current level's block weights, and
 * genOneColorBlockByRandom reuses that pool, so initColorBlocksOnMap must run first. The query
 * methods walk GameMap's grids and filter the block on each surface by type, state and tip status.
 * Pause and resume go through a static flag on Block that every block shares.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlockMng : MonoBehaviour
{

    [SerializeField]
    protected ColorBlock m_colBlockTemp_red = null;
    [SerializeField]
    protected ColorBlock m_colBlockTemp_blue = null;
    [SerializeField]
    protected ColorBlock m_colBlockTemp_yellow = null;
    [SerializeField]
    protected ColorBlock m_colBlockTemp_green = null;
    [SerializeField]
    protected ColorBlock m_colBlockTemp_puile = null;

    /// <summary>
    /// Each entry is a zero-based color index, and adding one gives the EDiscAndBlockColor value.
    /// The pool stays null until initColorBlocksOnMap runs.
    /// </summary>
    protected List<int> m_genBlockRateSamplePool = null;

    /// <summary>
    /// Set by the first Awake only; a later instance logs an error and leaves this pointing at the
    /// first.
    /// </summary>
    public static BlockMng Instance = null;

    /// <summary>
    /// Indexed by color value minus one, so the list order must follow the enum order, starting at
    /// index 0 for enum value 1.
    /// </summary>
    [SerializeField]
    protected List<ParticleSystem> m_blockScaleEffectTempList = new List<ParticleSystem>();

    /// <summary>
    /// Block.att_isPause is static, so this pauses every block at once, and ColorBlock.onClick
    /// ignores clicks while it is set.
    /// </summary>
    public void pauseRun()
    {
        Block.att_isPause = true;
    }

    public void continueRun()
    {
        Block.att_isPause = false;
    }
    public ParticleSystem getBlockScaleEffectTempByColor(GameDeclare.EDiscAndBlockColor color)
    {
        return m_blockScaleEffectTempList[(int)(color)-1];
    }

    /// <summary>
    /// Returns 1 whatever the color.
    /// </summary>
    public int readBlockGradeByColor(GameDeclare.EDiscAndBlockColor color)
    {
        return 1;
    }

    /// <summary>
    /// A null grid makes the whole call return null and drops any blocks already collected. Empty
    /// grids, blocks that are not static and surface blocks that are not ColorBlocks are skipped.
    /// </summary>
    public List<ColorBlock> getCurrentStaticColorBlocks()
    {
        List<ColorBlock> blockList = new List<ColorBlock>();
        List<GameGrid> gameGridList = GameMap.Instance.getAllGrids();
        foreach(GameGrid gg in gameGridList)
        {
            if (gg == null)
            {
                Debug.LogError("gg == null");
                return null;
            }
            if (gg.getOnSurfaceBlock()==null)
            {
                continue;
            }
            if (gg.getOnSurfaceBlock().getBlockState()!=GameDeclare.EBlockState.e_static)
            {
                continue;
            }
            ColorBlock cb = gg.getOnSurfaceBlock() as ColorBlock;
            if (cb==null)
            {
                continue;
            }
            blockList.Add(cb);
        }
        return blockList;
    }

    /// <summary>
    /// Logs and returns null both for e_none and for any color with no assigned template.
    /// </summary>
    public ColorBlock getColorBlockTempByColor(GameDeclare.EDiscAndBlockColor color)
    {
        if (color == GameDeclare.EDiscAndBlockColor.e_none)
        {
            Debug.LogError("color == EDiscAndBlockColor.e_none");
            return null;
        }
        ColorBlock blockTemp = null;
        switch (color)
        {
            case GameDeclare.EDiscAndBlockColor.e_red:
                blockTemp = m_colBlockTemp_red;
                break;
            case GameDeclare.EDiscAndBlockColor.e_blue:
                blockTemp = m_colBlockTemp_blue;
                break;
            case GameDeclare.EDiscAndBlockColor.e_yellow:
                blockTemp = m_colBlockTemp_yellow;
                break;
            case GameDeclare.EDiscAndBlockColor.e_green:
                blockTemp = m_colBlockTemp_green;
                break;
            case GameDeclare.EDiscAndBlockColor.e_puiple:
                blockTemp = m_colBlockTemp_puile;
                break;
        }
      
        if (blockTemp == null)
        {
            Debug.LogError("blockTemp == null");
            return null;
        }

        return blockTemp;
    }

   
    public void initColorBlocksOnMap()
    {
        // Unpauses first, so blocks start live even if a previous level ended paused.
        Block.att_isPause = false;

        // Start deactivates the templates, so the activeSelf test in cleanBlocks leaves them alone
        // while every active block is destroyed.
        cleanBlocks();

        // Only the weights are passed, in the order the dictionary returns its Values, so each
        // pool entry is a position in that list rather than a color key.
        m_genBlockRateSamplePool = GameTools.GetSamplePoolByWeights(new List<int>(GameCfgInst.Instance.getCurrentLevelCfg().m_blockRateDict.Values));

        List<GameGrid> gameGridList = GameMap.Instance.getAllGrids();
        foreach (GameGrid gg in gameGridList)
        {
            int randomIndex = Random.Range(0,m_genBlockRateSamplePool.Count);
            // For example, a pool entry of 2 becomes 3 and is cast to the enum value 3. Anything
            // above 5 stops generation for the remaining grids, so part of the map may stay empty.
            int randomBlockTypeID = m_genBlockRateSamplePool[randomIndex];
                                                //ebasic colortype count 5
            randomBlockTypeID++;
            if (randomBlockTypeID > 5)
            {
                Debug.LogError("randomBlockTypeID > 5");
                return;
            }
            GameDeclare.EDiscAndBlockColor sampleColor = (GameDeclare.EDiscAndBlockColor)(randomBlockTypeID);



            ColorBlock cb = genOneColorBlock(sampleColor);

            // The new block is linked to its grid, then placed on the grid's position and moved
            // 0.1 toward negative local z so it sits apart from the grid's depth, and only then
            // initialised, which sets it static.
            Block.MakeRelativeGridAndBlock(gg, cb);
            cb.transform.position = gg.transform.position;
            cb.transform.localPosition += Vector3.forward * -0.1f;
            cb.init();

        }
    }

    private void cleanBlocks()
    {
        Block[] curList = FindObjectsOfType<Block>();
        for (int i=0; i<curList.Length;++i)
        {
            if (curList[i].gameObject.activeSelf)
            {
                GameObject.Destroy(curList[i].gameObject);
            }
        }
    }

    /// <summary>
    /// Clones the inactive template for the color, activates the clone and parents it under this
    /// manager. The returned block has no grid; callers link and place it. Unknown colors,
    /// including e_none, log and return null.
    /// </summary>
    public ColorBlock genOneColorBlock(GameDeclare.EDiscAndBlockColor blockColor)
    {
        ColorBlock blockTemp = null;
        ColorBlock colorBlock = null;
        switch (blockColor)
        {
            case GameDeclare.EDiscAndBlockColor.e_red:
                blockTemp = m_colBlockTemp_red;
                break;
            case GameDeclare.EDiscAndBlockColor.e_blue:
                blockTemp = m_colBlockTemp_blue;
                break;
            case GameDeclare.EDiscAndBlockColor.e_yellow:
                blockTemp = m_colBlockTemp_yellow;
                break;
            case GameDeclare.EDiscAndBlockColor.e_green:
                blockTemp = m_colBlockTemp_green;
                break;
            case GameDeclare.EDiscAndBlockColor.e_puiple:
                blockTemp = m_colBlockTemp_puile;
                break;
        }

       
        if (blockTemp == null)
        {
            Debug.LogError("blockTemp == null");
            return null;
        }
        GameObject obj = GameObject.Instantiate(blockTemp.gameObject);
        obj.name = "ColorBlock[" + blockTemp.getBlockColor().ToString() + "]";
        obj.SetActive(true);
        colorBlock = obj.GetComponent<ColorBlock>();
        colorBlock.transform.SetParent(transform);
        return colorBlock;
    }

    /// <summary>
    /// Uses the same pool and index shift as initColorBlocksOnMap, so it needs that pool to exist.
    /// A shifted value above 5 returns null.
    /// </summary>
    public ColorBlock genOneColorBlockByRandom()
    {
        int randomIndex = Random.Range(0, m_genBlockRateSamplePool.Count);
        int randomBlockTypeID = m_genBlockRateSamplePool[randomIndex];
        randomBlockTypeID++;
        if (randomBlockTypeID > 5)
        {
            Debug.LogError("randomBlockTypeID > 5");
            return null;
        }
        GameDeclare.EDiscAndBlockColor sampleColor = (GameDeclare.EDiscAndBlockColor)(randomBlockTypeID);

        ColorBlock newBlock = genOneColorBlock(sampleColor);
        return newBlock;
    }

    /// <summary>
    /// Groups every ColorBlock on a grid surface by color, whatever its state, then matches all
    /// blocks of the most common color and fires one cluster bullet for them.
    /// </summary>
    public void randomMatchColor()
    {
        Dictionary<GameDeclare.EDiscAndBlockColor, List<ColorBlock>> colorDict = new Dictionary<GameDeclare.EDiscAndBlockColor, List<ColorBlock>>();
        foreach (GameGrid gg in GameMap.Instance.getAllGrids())
        {
            Block curBlock = gg.getOnSurfaceBlock();
            if (curBlock != null)
            {
                ColorBlock cb = curBlock as ColorBlock;
                if (cb!=null)
                {
                    GameDeclare.EDiscAndBlockColor curType = cb.getBlockColor();
                    if (!colorDict.ContainsKey(curType))
                    {
                        List<ColorBlock> list = new List<ColorBlock>();
                        list.Add(cb);
                        colorDict.Add(curType, list);
                    }
                    else
                    {
                        colorDict[curType].Add(cb);
                    }
                }
                
            }
        }

        
        int maxCount = 0;
        GameDeclare.EDiscAndBlockColor maxCountKey = GameDeclare.EDiscAndBlockColor.e_none;
        foreach (GameDeclare.EDiscAndBlockColor key in colorDict.Keys)
        {
            List<ColorBlock> curList = colorDict[key];
            if (curList==null)
            {
                continue;
            }
            // The comparison is strict, so when two colors tie, the one the dictionary enumerates
            // first wins. For example, with four red, four blue and three green, whichever of red
            // or blue comes first is chosen.
            if (curList.Count > maxCount)
            {
                maxCountKey = key;
                maxCount = curList.Count;
            }
        }

        // onMatch calls Destroy, which Unity defers to the end of the frame, so the same list can
        // still be passed to genClusterBullet below in this frame.
        foreach (ColorBlock item in colorDict[maxCountKey])
        {
            item.onMatch();
        }

        BattleMng.Instance.genClusterBullet(colorDict[maxCountKey],null);


    }

    /// <summary>
    /// Usable means a static ColorBlock on a grid surface that is not showing a tip effect at the
    /// moment.
    /// </summary>
    public List<ColorBlock> getUsableColorBlock()
    {
        List<ColorBlock> colorBlockList = new List<ColorBlock>();
        foreach (GameGrid gg in GameMap.Instance.getAllGrids())
        {
            Block curBlock = gg.getOnSurfaceBlock();
            if (curBlock != null)
            {
                ColorBlock cb = curBlock as ColorBlock;
                if (cb != null)
                {
                    if (cb.getBlockState() == GameDeclare.EBlockState.e_static)
                    {
                        if (!cb.isTipsNow())
                        {
                            colorBlockList.Add(cb);
                        }
                    }
                    

                }

            }
        }
        return colorBlockList;

    }

    /// <summary>
    /// The singleton is set in Awake, so other scripts can use Instance from their Start onward.
    /// </summary>
    void Awake()
    {
        if (Instance != null)
        {
            Debug.LogError("Instance != null");
            return;
        }
        Instance = this;
    }
    // Use this for initialization
    void Start () {

        // Hides the five templates so they neither show nor get cleared as live blocks. Each
        // template must be assigned in the inspector, or these lines throw.
        m_colBlockTemp_red.gameObject.SetActive(false);
        m_colBlockTemp_blue.gameObject.SetActive(false);
        m_colBlockTemp_yellow.gameObject.SetActive(false);
        m_colBlockTemp_green.gameObject.SetActive(false);
        m_colBlockTemp_puile.gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}

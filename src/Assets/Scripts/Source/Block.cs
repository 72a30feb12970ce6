/*
 * Moves a block onto the GameGrid it is paired with. The two static helpers link or unlink a block
 * and a grid in both directions. Setting state to e_move stores the start position and starts a
 * countdown from the configured move time. Each unpaused Update then interpolates toward the
 * grid's position, offset by -0.1 on z, and returns to e_static on arrival.
 */
using UnityEngine;
public class Block : MonoBehaviour
{
    [SerializeField]
    protected SpriteRenderer m_renderer = null;
    public static bool att_isPause { get; set; }
    private GameGrid m_targetGrid = null;
    private GameDeclare.EBlockState m_blockState = GameDeclare.EBlockState.e_static;

    private Vector3 m_oldPos = Vector3.zero;
    private float m_fallTime = 0.0f;

    public static void MakeRelativeGridAndBlock(GameGrid grid,Block block)
    {
        block.setTargetGrid(grid);
        grid.setOnSurfaceBlock(block);
    }

    public static void MakeIrrelativeGridAndBlock(GameGrid grid, Block block)
    {
        block.setTargetGrid(null);
        grid.setOnSurfaceBlock(null);
    }
    
    public virtual void setBlockState(GameDeclare.EBlockState state)
    {
        m_blockState = state;
        if (state == GameDeclare.EBlockState.e_move)
        {
            m_oldPos = transform.position;
            m_fallTime = GameCfgInst.Instance.m_blockCfg.m_moveTime;
        }
    }

    public GameDeclare.EBlockState getBlockState()
    {
        return m_blockState;
    }

    /// <summary>
    /// Clears the old grid's surface block first, so that grid no longer refers to a block that has
    /// moved on.
    /// </summary>
    public virtual void setTargetGrid(GameGrid targetGrid)
    {
        if (m_targetGrid != null)
        {
            m_targetGrid.setOnSurfaceBlock(null);
        }

        m_targetGrid = targetGrid;
        if (targetGrid!=null)
        {
            
        }

    }

    public virtual GameGrid getTargetGrid()
    {
        return m_targetGrid;
    }

    public virtual void onClick()
    {

    }

    public virtual void init()
    {

    }
    private void moveUpdate()
    {
        if (m_blockState==GameDeclare.EBlockState.e_static)
        {
            return;
        }

        // Unscaled delta time keeps the move running at the same speed whatever Time.timeScale is.
        m_fallTime -= Time.unscaledDeltaTime;
        // With a move time of 0.5 and 0.2s elapsed, the countdown is 0.3 and percent is 0.4.
        float percent = 1.0f - m_fallTime / GameCfgInst.Instance.m_blockCfg.m_moveTime;
        // Clamping an overshoot to exactly 1 keeps the lerp from passing the target and lets the
        // equality check below fire.
        if (m_fallTime<=0.0f)
        {
            percent = 1.0f;
        }
        // A target grid must be set whenever the state is not e_static.
        transform.position = Vector3.Lerp(m_oldPos, m_targetGrid.transform.position + Vector3.forward * -0.1f, percent);

        if (percent == 1.0f)
        {
            setBlockState(GameDeclare.EBlockState.e_static);
            m_fallTime = GameCfgInst.Instance.m_blockCfg.m_moveTime;
        }
    }

    // Use this for initialization
    protected virtual void Awake ()
    {
	
	}
	
    // Use this for initialization
	protected virtual void Start () {
		
	}
	
	// Update is called once per frame
	protected virtual void Update () {

        if (Block.att_isPause)
        {
            return;
        }
        moveUpdate();
	}

    protected virtual void OnDestroy()
    {
        m_targetGrid = null;
    }
}

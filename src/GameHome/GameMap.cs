/*
 * Builds and holds a rectangular board of GameGrid objects cloned from one scene template, and
 * answers lookups by column and row. genMap clears any previous board and lays the clones out
 * centred on the world origin. It stores them in a row-major list (index = row * width + column),
 * then links each cell to its up, down, left and right neighbours. The first GameMap to wake
 * becomes the static Instance. The row and cell lookups read the list that genMap filled, so they
 * depend on a board having been generated.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameMap : MonoBehaviour
{
    public static GameMap Instance = null;

    /// <summary>
    /// Template grid; it needs a child named Text with a TextMesh, because genMap writes each
    /// clone's coordinates into it.
    /// </summary>
    [SerializeField]
    protected GameGrid m_gridTemp = null;
    /// <summary>
    /// Cells in row-major order from row 0 upward: the cell at column x, row y sits at index y *
    /// att_wc + x.
    /// </summary>
    protected List<GameGrid> m_gridList = new List<GameGrid>();

    public GameMap() { }

    /// <summary>
    /// Board width and height from the last genMap call that passed validation; getGridByIndexPos
    /// uses att_wc as the row stride.
    /// </summary>
    public int att_wc { get; private set; }
    public int att_hc { get; private set; }

    /// <summary>
    /// Collects row hc - 1, the row with the largest y position, from left to right. Returns null
    /// if the board size differs from the map config or a lookup returns null.
    /// </summary>
    public List<GameGrid> findTopGridList()
    {
        if (m_gridList.Count != GameCfgInst.Instance.m_mapCfg.m_wc * GameCfgInst.Instance.m_mapCfg.m_hc)
        {
            Debug.LogError("m_gridList.Count != GameCfgInst.Instance.m_mapCfg.m_wc * GameCfgInst.Instance.m_mapCfg.m_hc)");
            return null;
        }
        List<GameGrid> gridList = new List<GameGrid>();
        for (int i = 0; i < GameCfgInst.Instance.m_mapCfg.m_wc; i ++)
        {
            GameGrid gg = getGridByIndexPos(i, GameCfgInst.Instance.m_mapCfg.m_hc - 1);
            if (gg == null) {
                Debug.LogError("gg == null");
                return null;
            }
            gridList.Add(gg);
        }
        return gridList;
    }
    /// <summary>
    /// Works like findTopGridList, but for row 0, the row with the smallest y position.
    /// </summary>
    public List<GameGrid> findBottomGridList()
    {
        if (m_gridList.Count != GameCfgInst.Instance.m_mapCfg.m_wc * GameCfgInst.Instance.m_mapCfg.m_hc)
        {
            Debug.LogError("m_gridList.Count != GameCfgInst.Instance.m_mapCfg.m_wc * GameCfgInst.Instance.m_mapCfg.m_hc)");
            return null;
        }
        List<GameGrid> gridList = new List<GameGrid>();
        for (int i = 0; i < GameCfgInst.Instance.m_mapCfg.m_wc; i++)
        {
            GameGrid gg = getGridByIndexPos(i, 0);
            if (gg == null)
            {
                Debug.LogError("gg == null");
                return null;
            }
            gridList.Add(gg);
        }
        return gridList;
    }

    public void genMap(int wc, int hc)
    {
        // Clearing first means a regenerate replaces the old board, and invalid sizes leave an
        // empty board rather than a stale one.
        clearMap();

        if (hc <= 0 || wc <= 0)
        {
            Debug.LogError("hc <= 0 || wc <= 0");
            return;
        }

        att_wc = wc;
        att_hc = hc;

        float size = m_gridTemp.getSize();

        // These are half the board span, subtracted below so the board is centred on the world
        // origin. Example: with size 1, wc 3 and hc 2, leftbot_x is 1 and leftbot_y is 0.5. Cell
        // [0,0] then lands at (-1, -0.5) and cell [2,1] at (1, 0.5).
        float leftbot_x = size * (wc - 1) * 0.5f;
        float leftbot_y = size * (hc - 1) * 0.5f;

        // Rows form the outer loop and columns the inner one, which produces the row-major order
        // the neighbour pass indexes by.
        for (int i = 0; i < hc; i ++)
        {
            for (int j = 0; j < wc; j++)
            {
                GameGrid newGrid = Object.Instantiate(m_gridTemp.gameObject).GetComponent<GameGrid>();
                newGrid.gameObject.SetActive(true);
                newGrid.transform.SetParent(transform);

                newGrid.name = "Grid[" + j + "," + i + "]";
                newGrid.transform.Find("Text").gameObject.GetComponent<TextMesh>().text = "[" + j + ", " + i + "]";
                if (newGrid == null)
                {
                    Debug.LogError("newGrid == null");
                    return;
                }
                newGrid.transform.position = new Vector3(size * j - leftbot_x, size * i - leftbot_y, 0.0f);
                // The neighbour pass below reads this index position back, not the name or the
                // world position.
                newGrid.setIndexPos(j, i);
                m_gridList.Add(newGrid);
            }            
        }

        // Neighbour links are set only after every cell exists, because each lookup indexes the
        // full list. Edge cells get no link on the board side. For wc 3 and hc 2, cell [2,1] at
        // index 5 gets down = index 2 and left = index 4 only.
        foreach (GameGrid gg in m_gridList)
        {
            int up_y = gg.getIndexPos_y() + 1;
            if (up_y < hc)
            {
                GameGrid up = m_gridList[up_y * wc + gg.getIndexPos_x()];
                if (up == null)
                {
                    Debug.LogError("up == null");
                    return;
                }

                gg.setRoundGrid(GameDeclare.EGridRound.e_up, up);
            }

            int down_y = gg.getIndexPos_y() - 1;
            if (down_y >= 0)
            {
                GameGrid down = m_gridList[down_y * wc + gg.getIndexPos_x()];
                if (down == null)
                {
                    Debug.LogError("down == null");
                    return;
                }
                gg.setRoundGrid(GameDeclare.EGridRound.e_down, down);
            }

            int right_x = gg.getIndexPos_x() + 1;
            if (right_x < wc)
            {
                GameGrid right = m_gridList[gg.getIndexPos_y() * wc + right_x];
                if (right == null)
                {
                    Debug.LogError("right == null");
                    return;
                }
                gg.setRoundGrid(GameDeclare.EGridRound.e_right, right);
            }

            int left_x = gg.getIndexPos_x() - 1;
            if (left_x >= 0)
            {
                GameGrid left = m_gridList[gg.getIndexPos_y() * wc + left_x];
                if (left == null)
                {
                    Debug.LogError("left == null");
                    return;
                }
                gg.setRoundGrid(GameDeclare.EGridRound.e_left, left);
            }
        }

        Object.Destroy(m_gridTemp.gameObject);
    }
    /// <summary>
    /// Destroys every grid object and empties the list; att_wc and att_hc keep their old values.
    /// </summary>
    public void clearMap()
    {
        foreach (GameGrid gg in m_gridList)
        {
            Object.Destroy(gg.gameObject);
        }
        m_gridList.Clear();
    }
    public List<GameGrid> getAllGrids()
    {
        // Returns a copy, so callers can add or remove entries without changing the board's own
        // list.
        return new List<GameGrid>(m_gridList);
    }
    public GameGrid getGridByIndexPos(int index_w, int index_h)
    {
        if (m_gridList.Count == 0)
        {
            Debug.LogError("m_gridList.Count == 0");
            return null;
        }
        // Row-major lookup: column 2, row 1 on a 3-wide board reads index 1 * 3 + 2 = 5.
        GameGrid gg = m_gridList[att_wc * index_h + index_w];
        return gg;
    }
    void Awake()
    {
        // Only the first GameMap to wake registers itself; later ones log an error and leave
        // Instance unchanged.
        if (Instance != null)
        {
            Debug.LogError("Instance != null");
            return;
        }
        Instance = this;
    }
}

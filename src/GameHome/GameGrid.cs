/*
 * Represents one grid cell. It holds its integer index, the Block resting on it, a match flag, a
 * size, and links to neighbouring cells keyed by direction. Neighbours are wired in through
 * setRoundGrid, one per direction, and read back singly or as a list. Colour and material changes
 * go through the assigned SpriteRenderer, which must be set before setColor or instMat is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameGrid : MonoBehaviour
{
    int m_indexPos_x = 0;
    int m_indexPos_y = 0;
    protected Block m_onSurfaceBlock = null;
    public SpriteRenderer m_spriteRender = null;
    protected bool m_matchSign = false;

    float m_size = 1.0f;
    Dictionary<GameDeclare.EGridRound, GameGrid> m_roundDict = new Dictionary<GameDeclare.EGridRound, GameGrid>();
    public GameGrid() { }

    public void setOnSurfaceBlock(Block block)
    {
        m_onSurfaceBlock = block;
    }
    public Block getOnSurfaceBlock()
    {
        return m_onSurfaceBlock;
    }

    public int getIndexPos_x() { return m_indexPos_x; }
    public int getIndexPos_y() { return m_indexPos_y; }
    public void getIndexPos_xy(out int x, out int y)
    {
        x = m_indexPos_x;
        y = m_indexPos_y;
    }
    public void setIndexPos(int x, int y)
    {
        m_indexPos_x = x;
        m_indexPos_y = y;
    }
    public Vector3 getCenterPos()
    {
        return transform.position;
    }
    public GameGrid getRoundGrid(GameDeclare.EGridRound roundDir)
    {
        // Returns null when no neighbour was linked in that direction.
        if (m_roundDict.ContainsKey(roundDir))
            return m_roundDict[roundDir];
        return null;
    }
    public void setRoundGrid(GameDeclare.EGridRound roundDir, GameGrid grid)
    {
        // Each direction is linked once; a second link for the same direction is logged and
        // ignored, so the first grid stays.
        if (!m_roundDict.ContainsKey(roundDir))
            m_roundDict.Add(roundDir, grid);
        else
            Debug.LogError("roundDir is eixst in m_roundDict");
    }
    public List<GameGrid> getRoundGridList()
    {
        // Returns a new list, so adding to or removing from it leaves the neighbour links
        // unchanged.
        return new List<GameGrid>(m_roundDict.Values);
    }
    public void setSize(float size) { m_size = size; }
    public float getSize() { return m_size; }
    public void setColor(Color col)
    {
        m_spriteRender.color = col;
    }

    public bool getMatchSign()
    {
        return m_matchSign;
    }
    public void setMatchSign(bool sign)
    {
        m_matchSign = sign;
    }
    void instMat()
    {
        // Replaces the shared material with a copy, so later material edits on this cell do not
        // reach other renderers that use the original.
        m_spriteRender.material = new Material(m_spriteRender.material);
    }

    void Start()
    {
    }
    void Update()
    {

    }
}

/*
 * Item that, when used, matches the colour blocks in the 3×3 square of cells centred on its target
 * grid, then hides them and passes them on for a surface effect and cluster bullets. useItemFunc
 * walks the target row, the row above and the row below. In each row, matchByDir checks the left,
 * right and centre cells. matchColorBlock calls onMatch on each colour block found on a cell's
 * surface and collects it in m_matchColorBlock, which the later steps read.
 */
using UnityEngine;
using System.Collections; 
using System.Collections.Generic;
public class YinghuaItem : ItemBlock
{
    /// <summary>
    /// Holds the blocks matched by the latest use; it is cleared at the start of each use, so it
    /// only ever holds one use's results.
    /// </summary>
    List<ColorBlock> m_matchColorBlock = new List<ColorBlock>();
    Vector3 m_zPos = new Vector3(0.0f, 0.0f, -1.5f);
    public YinghuaItem() { }

    protected override void useItemFunc()
    {
        base.useItemFunc();

        m_matchColorBlock.Clear();
        GameGrid gg = getTargetGrid();
        if (gg == null)
        {
            Debug.LogError("target gg is null");
            return;
        }

        GameGrid g = gg;
        // Pass 0 matches the target row and steps up; pass 1 matches the row above. If there is no
        // row above, matchByDir(null) does nothing and the loop stops.
        for (int loop = 0; loop < 2; loop ++)
        {            
            matchByDir(g);
            if (g != null)
                g = g.getRoundGrid(GameDeclare.EGridRound.e_up);
            else
                break;         
        }
        g = gg.getRoundGrid(GameDeclare.EGridRound.e_down);
        matchByDir(g);

        // effect
        if (m_matchColorBlock.Count == 0)
            return;

        // Blocks are only deactivated here, so the list still refers to existing objects when it
        // is passed on below.
        for (int i = 0; i < m_matchColorBlock.Count; i ++)
        {           
            m_matchColorBlock[i].gameObject.SetActive(false);
        }
        creatYinghuaEffect();
        TriggerItemMng.Instance.creatYinghuaItemSurface(m_matchColorBlock, transform.position);
        BattleMng.Instance.genClusterBulletItem(m_matchColorBlock);
    }

    /// <summary>
    /// Generates cluster bullets from m_matchColorBlock after delayTime seconds of scaled time,
    /// reading the list as it is at that moment.
    /// </summary>
    IEnumerator yinghuaWait(float delayTime)
    {      
        yield return new WaitForSeconds(delayTime);
        BattleMng.Instance.genClusterBulletItem(m_matchColorBlock);
    }
    private void creatYinghuaEffect()
    {
        GameObject go = GameObject.Instantiate(ItemMng.Instance.m_triggerYinghuaPrefab);
        go.transform.SetParent(ItemMng.Instance.getItemMngTran());
        go.transform.position = transform.position + m_zPos;
        go.transform.localScale = Vector3.one;

        go.AddComponent<AutoDead>().setLifeTime(3.0f);
    }
    private void matchByDir(GameGrid gg)
    {
        if (gg == null)
            return;
        matchColorBlock(gg.getRoundGrid(GameDeclare.EGridRound.e_left));
        matchColorBlock(gg.getRoundGrid(GameDeclare.EGridRound.e_right));       
        matchColorBlock(gg);
    }
    /// <summary>
    /// Only surface blocks that are ColorBlocks count; other block types and empty cells are
    /// skipped.
    /// </summary>
    private void matchColorBlock(GameGrid gg)
    {
        if (gg != null)
        {
            ColorBlock block = gg.getOnSurfaceBlock() as ColorBlock;
            if (block != null)
            {
                block.onMatch();
                m_matchColorBlock.Add(block);
            }
        }
    }
    protected override void Update()
    {
        base.Update();
    }  

}

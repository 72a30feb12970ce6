/*
 * An item block that walks from its target grid in all four directions to the board edge. It calls
 * onMatch on every ColorBlock it passes and hides it. It then spawns a three-second effect at the
 * item's position and hands the collected blocks to BattleMng for cluster bullets.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDeclare;

public class QingjiuItem : ItemBlock
{
    public QingjiuItem ()
    {
        
    }

    protected override void useItemFunc ()
    {
        base.useItemFunc();
        m_matchColorBlock.Clear();
        GameGrid curGG = getTargetGrid();
        if ( curGG == null )
        {
            Debug.LogError( "target gg is null" );
            return;
        }
        //向四个方向遍历
        matchByDir( curGG, EGridRound.e_left );
        matchByDir( curGG, EGridRound.e_right );
        matchByDir( curGG, EGridRound.e_up );
        matchByDir( curGG, EGridRound.e_down );

        if ( m_matchColorBlock.Count == 0 )
        {
            return;
        }
        //消失颜色块
        for ( int i = 0; i < m_matchColorBlock.Count; i++ )
        {
            // The blocks are deactivated, not destroyed, so the list still refers to live objects
            // when it is passed to genClusterBulletItem.
            m_matchColorBlock[i].gameObject.SetActive( false );
        }

        creatQingjiuEffect();
        BattleMng.Instance.genClusterBulletItem( m_matchColorBlock );
    }

    private void creatQingjiuEffect ()
    {
        GameObject go = GameObject.Instantiate( ItemMng.Instance.m_triggerQingjiuPrefab );
        go.transform.SetParent( ItemMng.Instance.getItemMngTran() );
        go.transform.position = transform.position;
        go.transform.localScale = Vector3.one;
        go.AddComponent<AutoDead>().setLifeTime(3f);
    }

    private void matchByDir ( GameGrid gg, EGridRound dir )
    {
        GameGrid tempGG = gg.getRoundGrid( dir );
        // Empty or non-color cells do not stop the walk; only a null neighbour ends the line.
        while ( tempGG != null )
        {
            ColorBlock cb = tempGG.getOnSurfaceBlock() as ColorBlock;
            if ( cb != null )
            {
                cb.onMatch();
                m_matchColorBlock.Add( cb );
            }
            tempGG = tempGG.getRoundGrid( dir );
        }
    }

    private List<ColorBlock> m_matchColorBlock = new List<ColorBlock>();


    protected override void Update ()
    {
        base.Update();
    }
}

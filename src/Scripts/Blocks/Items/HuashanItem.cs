/*
 * An item block whose use matches every ColorBlock in a diamond of radius two around its target
 * grid. It sweeps rows upward from the target row, then rows downward, and each row extends left
 * and right by a shrinking amount. It calls onMatch on each ColorBlock it finds and collects it.
 * Collected blocks go to TriggerItemMng for flying copies aimed at this item, and then to
 * BattleMng for cluster bullets.
 */
using System.Collections.Generic;
using GameDeclare;
using UnityEngine;

public class HuashanItem : ItemBlock
{
    public HuashanItem ()
    {
        
    }

    protected override void useItemFunc ()
    {
        base.useItemFunc();

        // The list is cleared on each use, so it holds only this activation's blocks.
        m_matchColorBlock.Clear();
        GameGrid curGG = getTargetGrid();
        if ( curGG == null )
        {
            Debug.LogError( "target gg is null" );
            return;
        }

        //得到九宫格的所有Grid
        GameGrid curUpGrid = curGG;
        // Counts 3, 2, 1 give the target row and the two rows above widths 5, 3 and 1. A missing
        // row ends the upward sweep.
        for ( int i = 3; i > 0; i-- )
        {
            matchByDir( curUpGrid, i );

            //向上匹配
            if ( curUpGrid != null )
            {
                curUpGrid = curUpGrid.getRoundGrid( EGridRound.e_up );
            }
            else
            {
                break;
            }
        }

        //向下匹配
        GameGrid downGrid = curGG.getRoundGrid( EGridRound.e_down );
        // The sweep starts one row below, so the target row is not matched twice. Widths 3 and 1
        // complete the diamond, which is 13 cells when every neighbour exists.
        for ( int i = 2; i > 0; i-- )
        {
            matchByDir( downGrid, i );
            if ( downGrid != null )
            {
                downGrid = downGrid.getRoundGrid( EGridRound.e_down );
            }
            else
            {
                break;
            }
        }

        // When no ColorBlock lay inside the shape, no copies or bullets are made.
        if ( m_matchColorBlock.Count == 0 )
        {
            return;
        }

        TriggerItemMng.Instance.creatYinghuaItemSurface( m_matchColorBlock, transform.position );
        BattleMng.Instance.genClusterBulletItem( m_matchColorBlock );
    }

    private System.Collections.IEnumerator huashanWait ( float delayTime )
    {
        yield return new WaitForSeconds( delayTime );
        Debug.Log( "--------- after: " + System.DateTime.Now.ToString() );
        BattleMng.Instance.genClusterBulletItem( m_matchColorBlock );
    }

    //向左右匹配
    private void matchByDir ( GameGrid gg, int count )
    {
        // Matches count-1 cells on each side plus gg itself, so count 3 covers five cells. A null
        // neighbour stops only that side.
        if ( gg == null )
        {
            return;
        }

        GameGrid gl = gg.getRoundGrid( EGridRound.e_left );
        GameGrid gr = gg.getRoundGrid( EGridRound.e_right );
        for ( int i = 1; i < count; i++ )
        {
            if ( gl != null )
            {
                matchColorBlock( gl );
                gl = gl.getRoundGrid( EGridRound.e_left );
            }

            if ( gr != null )
            {
                matchColorBlock( gr );
                gr = gr.getRoundGrid( EGridRound.e_right );
            }
        }
        matchColorBlock( gg );
    }

    private void matchColorBlock ( GameGrid gg )
    {
        if ( gg != null )
        {
            // Only ColorBlock surfaces are collected; any other block on the grid is skipped.
            ColorBlock cb = gg.getOnSurfaceBlock() as ColorBlock;
            if ( cb != null )
            {
                cb.onMatch();
                m_matchColorBlock.Add( cb );
            }
        }
    }

    private List<ColorBlock> m_matchColorBlock = new List<ColorBlock>();


    protected override void Update ()
    {
        base.Update();
    }
}

/*
 * Item block that, when used, clears every color block on the map at once. Each block gets onMatch
 * and is hidden, and the whole set is passed to the trigger surface effect and to the battle
 * manager for cluster bullets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TiangouItem : ItemBlock
{
    public TiangouItem ()
    {

    }

    protected override void useItemFunc ()
    {
        base.useItemFunc();
        // The list is a field reused across uses, so it is emptied first to hold only this use's
        // blocks.
        m_matchColorBlock.Clear();

        List<GameGrid> allGrids = GameMap.Instance.getAllGrids();
        foreach ( GameGrid curGrid in allGrids )
        {
            ColorBlock cb = curGrid.getOnSurfaceBlock() as ColorBlock;
            if ( cb != null )
            {
                cb.onMatch();
                m_matchColorBlock.Add( cb );
            }
        }

        // With no color blocks on the map, no effect or bullets are produced.
        if ( m_matchColorBlock.Count == 0 )
        {
            return;
        }

        for ( int i = 0; i < m_matchColorBlock.Count; i++ )
        {
            // Matched blocks are deactivated rather than destroyed, so they are still valid
            // objects when passed on below.
            m_matchColorBlock[i].gameObject.SetActive( false );
        }

        creatTiangouEffect();
        TriggerItemMng.Instance.creatTiangouItemSurface( m_matchColorBlock, Vector3.zero );
        BattleMng.Instance.genClusterBulletItem( m_matchColorBlock );
    }

    private System.Collections.IEnumerator tiangouWait ( float delayTime )
    {
        yield return new WaitForSeconds( delayTime );
        BattleMng.Instance.genClusterBulletItem( m_matchColorBlock );
    }

    private void creatTiangouEffect ()
    {
        GameObject go = GameObject.Instantiate( ItemMng.Instance.m_triggerTiangouPrefab );
        go.transform.SetParent( ItemMng.Instance.getItemMngTran() );
        go.transform.position    = Vector3.zero;
        go.transform.localScale  = Vector3.one;
        go.AddComponent<AutoDead>().setLifeTime( 3f );
    }
    private List<ColorBlock> m_matchColorBlock = new List<ColorBlock>();

    protected override void Update ()
    {
        base.Update();
    }
}

/*
 * Item block whose use plays a three-second effect at the origin and then recolors every color
 * block on the map. Each block gets one of two colors drawn from the current level, the same
 * recolor that ItemMng.shuangseyuItem performs after a delay.
 */
using System.Collections.Generic;
using GameDeclare;
using UnityEngine;

//将当前格子中的颜色块取一转二， 制造混乱的气氛
public class ShuangseyuItem : ItemBlock
{
    public ShuangseyuItem ()
    {

    }

    protected override void useItemFunc ()
    {
        base.useItemFunc();
        creatShuangseyuEffect();

        //对角锁的特殊之处就是将混合颜色的颜色方块变成所选的颜色方块，加难度
        //先获取此时关卡出现的颜色状况
        List<GameDeclare.EDiscAndBlockColor> colors = GameCfgInst.Instance.m_levelCfgList[ PlayerData.GetCurrentLevel() ].getCurrentBlockColor();

        List<GameDeclare.EDiscAndBlockColor> randomColors = new List<GameDeclare.EDiscAndBlockColor>();
        // Each drawn color is removed from the list, so the same entry is not drawn twice. With
        // three level colors, the second draw chooses between the remaining two.
        while ( randomColors.Count < 2 )
        {
            GameDeclare.EDiscAndBlockColor tempColor = colors[ UnityEngine.Random.Range( 0, colors.Count ) ]; 
            randomColors.Add(tempColor);
            colors.Remove( tempColor );
        }
        if ( randomColors.Count == 0 )
        {
            Debug.LogError( "colors.Count == 0" );
            return;
        }

        //然后换
        List<GameGrid> totalGrids = GameMap.Instance.getAllGrids();
        foreach ( GameGrid curGrid in totalGrids )
        {
            // Grids whose surface block is not a ColorBlock, including item blocks, are left
            // unchanged.
            ColorBlock cb = curGrid.getOnSurfaceBlock() as ColorBlock;
            if ( cb != null )
            {
                cb.setBlockColorRandom( randomColors );
            }
        }

    }

    private void creatShuangseyuEffect ()
    {
        GameObject go = GameObject.Instantiate( ItemMng.Instance.m_triggerSahungseyuPrefab );
        go.transform.SetParent( ItemMng.Instance.getItemMngTran() );
        go.transform.position    = Vector3.zero;
        go.transform.localScale  = Vector3.one;
        go.AddComponent<AutoDead>().setLifeTime( 3f );
    }

    protected override void Update ()
    {
        base.Update();
    }
}

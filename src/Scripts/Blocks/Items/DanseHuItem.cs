/*
 * An item block whose use spawns a temporary trigger effect under the item manager's transform and
 * then has BlockMng call randomMatchColor.
 */
using UnityEngine;

public class DanseHuItem : ItemBlock
{
    public DanseHuItem ()
    {
        
    }

    protected override void useItemFunc ()
    {
        base.useItemFunc();
        creatDansehuliEffect();
        BlockMng.Instance.randomMatchColor();
    }

    private void creatDansehuliEffect ()
    {
        GameObject go = GameObject.Instantiate( ItemMng.Instance.m_triggerDansehuPrefab );
        go.transform.SetParent( ItemMng.Instance.getItemMngTran() );
        // The effect is placed at the world origin, not at the item's own position.
        go.transform.position    = Vector3.zero;
        go.transform.localScale  = Vector3.one;
        go.AddComponent<AutoDead>().setLifeTime( 3f );
    }

    protected override void Update ()
    {
        base.Update();
    }
}

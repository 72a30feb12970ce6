/*
 * Base for activated item blocks. A click is ignored while paused; otherwise it runs the
 * subclass's useItemFunc, detaches the item from its grid and destroys the object. It also stores
 * the item type and the target grid's name.
 */
using GameDeclare;
using UnityEngine;

//激活后的所有道具方块都应该继承这个类
public class ItemBlock : Block
{
    public EItemType getItemType ()
    {
        return m_itemType;
    }

    public void initItem ( EItemType itemType )
    {
        m_itemType = itemType;
    }

    public override void onClick ()
    {
        if ( Block.att_isPause )
        {
            return;
        }
        base.onClick();

        useItemFunc();
        // Detaching only after useItemFunc keeps getTargetGrid available while subclasses search
        // from it.
        MakeIrrelativeGridAndBlock( getTargetGrid(), this );
        GameObject.Destroy( gameObject );
    }

    protected virtual void useItemFunc ()
    {
        
    }

    public override  void setTargetGrid ( GameGrid targetGrid )
    {
        base.setTargetGrid( targetGrid );
        if ( targetGrid != null )
        {
            m_gridName = targetGrid.gameObject.name;
        }
    }

    protected EItemType m_itemType;
    protected float     m_delayTime;

    /// <summary>
    /// 为了方便存储，就用string记录下target grid的名称
    /// </summary>
    [SerializeField]
    protected string m_gridName = string.Empty;
}

/*
 * A scene singleton that makes display copies of matched color blocks. Each method clones each
 * block's child object under this transform and names the clone after the block. It then attaches
 * a path component initialised with the block's position and endPos. The two methods differ only
 * in which path component they attach.
 */
using System.Collections.Generic;
using UnityEngine;

public class TriggerItemMng : MonoBehaviour
{
    public static TriggerItemMng Instance = null;

    /// <summary>
    /// This offset is added to both the start and end points, shifting each copy by -1.2 on z.
    /// </summary>
    private Vector3 m_showZIndex = new Vector3( 0f, 0f, -1.2f );

    public void creatYinghuaItemSurface ( List<ColorBlock> blocks, Vector3 endPos )
    {
        // An empty list returns early and creates nothing.
        if ( blocks.Count == 0 )
        {
            return;
        }
        for ( int i = 0; i < blocks.Count; i++ )
        {
            GameObject go = GameObject.Instantiate( blocks[i].getChildObj() );
            go.name = blocks[i].name;
            go.transform.SetParent( transform );
            go.AddComponent<YinghuaPath>().initFunc( blocks[i].transform.position + m_showZIndex, endPos + m_showZIndex );
        }
    }

    public void creatTiangouItemSurface ( List<ColorBlock> blocks, Vector3 endPos )
    {
        if ( blocks.Count == 0 )
        {
            return;
        }
        for ( int i = 0; i < blocks.Count; i++ )
        {
            GameObject go = GameObject.Instantiate( blocks[i].getChildObj() );
            go.name = blocks[i].name;
            go.transform.SetParent( transform );
            go.AddComponent<TiangouPath>().initFunc( blocks[i].transform.position + m_showZIndex, endPos + m_showZIndex );
        }
    }


    private void Awake ()
    {
        // A second instance logs an error and leaves the first one registered as Instance.
        if ( Instance != null )
        {
            Debug.LogError( "Instance != null" );
            return;
        }
        Instance = this;
    }
}

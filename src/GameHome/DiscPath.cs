/*
 * Builds a polyline from the world positions of this object's children, in hierarchy order, and
 * maps a distance or a 0 to 1 fraction along it to a world position. The object registers itself
 * as the shared Instance in Awake. init turns the children into segments, hides them, and caches
 * and publishes the total length. The _static lookups read that cached length, so they give a
 * correct result only after init has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class DiscPath : MonoBehaviour
{
    public static DiscPath Instance = null;
    List<GameDeclare.SegmentLine> m_segmentLines = new List<GameDeclare.SegmentLine>();
    float m_pathLen = 0.0f;
    public DiscPath() { }
    public void init()
    {
        if (m_segmentLines.Count > 0)
            m_segmentLines.Clear();

        List<GameObject> child = new List<GameObject>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child_tran = transform.GetChild(i);
            child.Add(child_tran.gameObject);
            child_tran.gameObject.SetActive(false);
        }

        if (child.Count == 0)
        {
            Debug.LogError("childGoList.Count == 0");
            return;
        }
        // Each adjacent pair of children forms one segment, so n children give n - 1 segments; a
        // single child gives no segments and a length of 0.
        for (int i = 1; i < child.Count; i ++)
        {
            GameDeclare.SegmentLine sl = new GameDeclare.SegmentLine(child[i - 1].transform.position, child[i].transform.position);
            m_segmentLines.Add(sl);
        }

        GameGlobal.att_discPathLength = getLength();
    }
    public Vector3 lerpPosByTime_static(float time)
    {
        time = Mathf.Clamp(time, 0.0f, 1.0f);
        float len = getLength_static();
        return lerpPosByLen_static(time * len);
    }
    public Vector3 lerpPosByLen_static(float len)
    {
        float total_len = getLength_static();
        len = Mathf.Clamp(len, 0f, total_len);
        Vector3 res = Vector3.zero;
        float len_temp = 0.0f;
        foreach (GameDeclare.SegmentLine sl in m_segmentLines)
        {
            float sl_len = sl.getLength_static();
            if (sl_len <= 0) {
                Debug.LogError("sl_len <= 0");
                return res;
            }
            len_temp += sl_len;
            if (len <= len_temp)
            {
                // Converts the overshoot into a fraction of the current segment: with segment
                // lengths 2 and 3 and len 4, len_temp reaches 5 on the second segment, so t = 1 -
                // (5 - 4) / 3 ≈ 0.667.
                res = sl.lerpPosByTime(1f - (len_temp - len) / sl_len);
                break;
            }
        }
        return res;
    }

    public float getLength()
    {
        // Resets the cache before summing so repeated calls never accumulate; getLength_static
        // returns this value without recomputing it.
        m_pathLen = 0.0f;
        foreach (GameDeclare.SegmentLine sl in m_segmentLines) 
        {
            m_pathLen += sl.getLength();
        }

        return m_pathLen;
    }
    public float getLength_static()
    {
        return m_pathLen;
    }
    void Awake()
    {
        // A second instance only logs an error, and the first one stays registered.
        if (Instance != null)
        {
            Debug.LogError("Instance != null");
            return;
        }
        Instance = this;
    }

    void Start()
    {
    }

    void Update()
    {

    }
}

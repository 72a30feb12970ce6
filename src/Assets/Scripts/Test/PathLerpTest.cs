/*
 * Lets a scrollbar scrub an object along the disc path by passing its value, reset to 0 on start,
 * to lerpPosByTime_static.
 */
using UnityEngine;
using UnityEngine.UI;

public class PathLerpTest : MonoBehaviour
{
    public Scrollbar m_bar;
    public Transform m_moveTestObjTran;

    public void onChangeValue()
    {
        float newValue = m_bar.value;
        m_moveTestObjTran.transform.position = DiscPath.Instance.lerpPosByTime_static(newValue);
    }

    void Start()
    {
        m_bar.value = 0;
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}

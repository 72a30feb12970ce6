// Stand-in for the rewarded-ad service: the code names no ad network and none can be had here.
// It keeps the callers' members only and reports each ad as watched to the end.
using UnityEngine;

public class MyAds : MonoBehaviour
{
    public delegate void dlgViewAd();

    public static MyAds Instance = null;

    public dlgViewAd m_dlgViewAdFinish = null;
    public dlgViewAd m_dlgViewAdSkiped = null;

    public void showAD()
    {
        Debug.Log("rewarded ad watched to the end");
        if (m_dlgViewAdFinish != null)
        {
            m_dlgViewAdFinish();
        }
    }

    void Awake()
    {
        if (Instance != null)
        {
            Debug.LogError("Instance != null");
            return;
        }
        Instance = this;
    }
}

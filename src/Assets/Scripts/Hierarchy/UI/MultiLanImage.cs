/*
 * Keeps one Image per language, indexed by the language enum's integer value, and shows only the
 * current language's Image. Start reads the system language and applies it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MultiLanImage : MonoBehaviour
{
    public List<Image> m_imageCmpList = new List<Image>();
    [SerializeField]
    private GameDeclare.ELanguage m_lan = GameDeclare.ELanguage.e_ch;

    /// <summary>
    /// Counts must match exactly, so sprite i goes to the Image for language i; on a mismatch
    /// nothing is assigned.
    /// </summary>
    public virtual void setText(List<Sprite> mulLanSpContentList)
    {
        if (mulLanSpContentList.Count != m_imageCmpList.Count)
        {
            Debug.LogError("mulLanSpContentList.Count != m_imageCmpList.Count");
            return;
        }

        for (int i = 0; i < m_imageCmpList.Count; ++i)
        {
            var tmp = m_imageCmpList[i];
            tmp.sprite = mulLanSpContentList[i];
        }
    }

    public virtual void changeLanguage(GameDeclare.ELanguage lan)
    {
        // A language whose enum value has no Image logs an error and leaves the stored language
        // and visibility as they were.
        if (m_imageCmpList.Count <= (int)lan)
        {
            Debug.LogError("m_imageCmpList.Count <= (int)lan");
            return;
        }

        m_lan = lan;
        foreach (var txtCmp in m_imageCmpList)
        {
            txtCmp.gameObject.SetActive(false);
        }

        m_imageCmpList[(int)lan].gameObject.SetActive(true);
    }

    protected virtual void Start()
    {
        m_lan = GameGlobal.GetSysLan();
        changeLanguage(m_lan);
    }
}

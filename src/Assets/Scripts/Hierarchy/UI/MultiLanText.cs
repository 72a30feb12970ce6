/*
 * Keeps one Text per language, indexed by the language enum's integer value, and activates only
 * the current language's Text object. Start applies the system language once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class MultiLanText : MonoBehaviour
{
    public List<Text> m_textCmpList = new List<Text>();
    [SerializeField]
    private GameDeclare.ELanguage m_lan = GameDeclare.ELanguage.e_ch;

    /// <summary>
    /// Strings are matched to Texts by position, so string i belongs to language i; a count
    /// mismatch logs an error and assigns none.
    /// </summary>
    public virtual void setText(List<string> mulLanTextContentList)
    {
        if (mulLanTextContentList.Count != m_textCmpList.Count)
        {
            Debug.LogError("mulLanTextContentList.Count != m_textCmpList.Count");
            return;
        }

        for (int i = 0; i < m_textCmpList.Count; ++i)
        {
            var tmp = m_textCmpList[i];
            tmp.text = mulLanTextContentList[i];
        }
    }

    public virtual void changeLanguage(GameDeclare.ELanguage lan)
    {
        // For example, a language with enum value 2 needs at least three Texts, otherwise nothing
        // is hidden or shown.
        if (m_textCmpList.Count <= (int)lan)
        {
            Debug.LogError("m_textCmpList.Count <= (int)lan");
            return;
        }

        m_lan = lan;
        foreach(var txtCmp in m_textCmpList)
        {
            txtCmp.gameObject.SetActive(false);
        }

        m_textCmpList[(int)lan].gameObject.SetActive(true);
    }

    protected void Start()
    {
        m_lan = GameGlobal.GetSysLan();
        changeLanguage(m_lan);
    }
}

/*
 * Shows two temporary texts on the battle UI, each hidden by its own coroutine after a given time.
 * Calling a show method again stops the pending coroutine and starts a new one, so the display
 * time restarts from the latest call. For the combo text, the Idle state is replayed on every
 * call, but MoveUp is only set when no hide is pending. A combo that repeats before the hide
 * therefore keeps the move-up animation already in progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleUIPanel : MonoBehaviour
{
    public ComboText m_comboText;
    private Coroutine m_coroutineForHideComboText;

    public Text m_flushText;
    private Coroutine m_coroutineForShowFlushText;

    public void showComboText(string content, float showTime, Color color)
    {
        m_comboText.m_numberText.text = content;
        m_comboText.m_numberText.color = color;
        m_comboText.m_animator_moveUp.Play("Idle", 0, 0f);
        // The handle is null only before the first show or after hideComboText has cleared it.
        if (m_coroutineForHideComboText == null)
        {
            m_comboText.m_animator_moveUp.SetBool("MoveUp",true);
        }
        m_comboText.m_animator_roll.SetBool("Roll", true);
        if (m_coroutineForHideComboText != null)
        {
            StopCoroutine(m_coroutineForHideComboText);
        }
        m_comboText.gameObject.SetActive(true);
        m_coroutineForHideComboText= StartCoroutine(delayHideComboText(showTime));
    }

    public void hideComboText()
    {
        if (m_coroutineForHideComboText != null)
        {
            StopCoroutine(m_coroutineForHideComboText);
            // Clearing the handle lets the next showComboText set MoveUp again.
            m_coroutineForHideComboText = null;
        }
        m_comboText.m_animator_moveUp.SetBool("MoveUp", false);
        m_comboText.m_animator_roll.SetBool("Roll", false);
        m_comboText.gameObject.SetActive(false);
    }

    private IEnumerator delayHideComboText(float showTime)
    {
        yield return new WaitForSeconds(showTime);
        hideComboText(); 
    }

    /// <summary>
    /// The handle is not cleared when the coroutine ends, so StopCoroutine may receive one that has
    /// already finished.
    /// </summary>
    public void showFlushText(string content, float showTime, Color color) 
    {
        if (m_coroutineForShowFlushText != null)
        {
            StopCoroutine(m_coroutineForShowFlushText);
        }
        m_flushText.gameObject.SetActive(true);
        m_flushText.text = content;
        m_flushText.color = color;
        m_coroutineForShowFlushText = StartCoroutine(showFlushTextCoro(showTime));
    }

    private IEnumerator showFlushTextCoro(float showTime) 
    {
        yield return new WaitForSeconds(showTime);
        m_flushText.gameObject.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Both texts start hidden until a show method is called.
        m_comboText.gameObject.SetActive(false);
        m_flushText.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

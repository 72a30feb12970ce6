/*
 * Holds references to a combo number text and two animators.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboText : MonoBehaviour
{
    public Text m_numberText;
    public Animator m_animator_moveUp;
    public Animator m_animator_roll;
}

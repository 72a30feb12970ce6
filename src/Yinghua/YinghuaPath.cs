/*
 * Moves its object in two timed phases and then destroys it: first a short pull-back away from the
 * target, then a dash to the target. initFunc must be called before the first Update to set the
 * positions. Update then advances the current phase each frame using unscaled time, so the motion
 * keeps its pace when Time.timeScale changes.
 */
using UnityEngine;
public class YinghuaPath : MonoBehaviour
{
    float m_accumTime = 0.0f;
    float m_outTime = 0.2f;
    float m_inTime = 0.2f;
    bool m_outOver = false;
    bool m_inOver = false;
    Vector3 m_finishEndPos = Vector3.zero;
    Vector3 m_currentEndPos = Vector3.zero;
    Vector3 m_currentStartPos = Vector3.zero;
    float m_outLength = 0.8f;
    public YinghuaPath() { }

    public void initFunc(Vector3 startPos, Vector3 endPos)
    {
        m_outOver = false;
        m_inOver = false;

        m_finishEndPos = endPos;
        m_currentStartPos = startPos;
        // The out point lies m_outLength past startPos, on the side away from endPos. Example:
        // start (0,0,0) and end (2,0,0) give (-0.8,0,0).
        m_currentEndPos = (startPos - endPos).normalized * m_outLength + startPos;
    }
    void moveFunc()
    {
        if (m_outOver)
            inFunc();
        else
            outFunc();
    }
    void outFunc()
    {
        if (m_outTime <= 0.0f)
        {
            Debug.LogError("m_outTime <= 0.0f");
            return;
        }

        m_accumTime += Time.unscaledDeltaTime;
        float t = m_accumTime / m_outTime;

        if (m_accumTime >= m_outTime)
        {
            m_accumTime = m_outTime;
            t = 1.0f;
        }

        // Cubic easing: half way through the phase, the object has covered 0.125 of the distance,
        // so it starts slowly and speeds up.
        Vector3 pos = Vector3.Lerp(m_currentStartPos, m_currentEndPos, t*t*t);
        gameObject.transform.position = pos;

        if (t == 1.0f)
        {
            m_outOver = true;
            m_accumTime = 0.0f;
            m_currentEndPos = m_finishEndPos;
            // The in phase starts where the out phase ended and heads to the real end point, with
            // the timer reset to zero.
            m_currentStartPos = gameObject.transform.position;
        }
    }
    void inFunc()
    {
        if (m_inTime <= 0.0f)
        {
            Debug.LogError("m_inTime <= 0.0f");
            return;
        }

        m_accumTime += Time.unscaledDeltaTime;
        float t = m_accumTime / m_inTime;
        if (m_accumTime >= m_inTime)
        {
            m_accumTime = m_inTime;
            t = 1.0f;
            m_inOver = true;
        }

        Vector3 pos = Vector3.Lerp(m_currentStartPos, m_currentEndPos, t*t*t);
        gameObject.transform.position = pos;

        if (m_inOver)
            moveFinish();
    }
    void moveFinish()
    {
        Object.Destroy(gameObject);
    }
    void Update()
    {
        moveFunc();
    }

    void Awake()
    {
    }
}

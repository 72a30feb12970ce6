/*
 * Moves its object from a start point to an end point over 0.5 seconds of unscaled time with a
 * cubic ease-in, then destroys the object.
 */
using UnityEngine;

public class TiangouPath : MonoBehaviour 
{
    public void initFunc ( Vector3 startPos, Vector3 endPos )
    {
        m_currentStartPos = startPos;
        m_currentEndPos   = endPos;
    }

    private void moveFunc ()
    {
        if ( m_totalTime <= 0 )
        {
            Debug.LogError( "m_totalTime <= 0.0f" );
            return;
        }

        // Unscaled time keeps it moving while the game's time scale is 0.
        m_accumTime += Time.unscaledDeltaTime;

        float tempTime = m_accumTime / m_totalTime;
        if ( m_accumTime >= m_totalTime )
        {
            tempTime = 1f;
        }

        // Cubing gives the ease-in: at 0.25 seconds the fraction is 0.5, so the object is 0.125 of
        // the way along.
        Vector3 newPos = Vector3.Lerp( m_currentStartPos, m_currentEndPos, tempTime * tempTime * tempTime );
        transform.position = newPos;
        if ( tempTime == 1f )
        {
            GameObject.Destroy( gameObject );
        }
    }

    private void Update ()
    {
        moveFunc();
    }

    private Vector3 m_currentEndPos   = Vector3.zero;
    private Vector3 m_currentStartPos = Vector3.zero;

    private float m_accumTime;
    private float m_totalTime = 0.5f;
}

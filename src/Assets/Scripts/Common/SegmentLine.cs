/*
 * Represents a straight segment between two points, caching its length at construction and
 * returning points along it by a fraction.
 */
using GameDeclare;
using UnityEngine;

namespace GameDeclare
{
    public class SegmentLine
    {
        public SegmentLine ( Vector3 start, Vector3 end )
        {
            m_startPoint = start;
            m_endPoint = end;
            m_len = getLength();
        }

        public float getLength ()
        {
            return (m_endPoint - m_startPoint).magnitude;
        }

        /// <summary>
        /// Returns the length cached by the constructor, which is not updated if the public
        /// endpoints change later.
        /// </summary>
        public float getLength_static ()
        {
            return m_len;
        }

        public Vector3 lerpPosByTime ( float time )
        {
            // Out-of-range fractions are clamped, so 1.5 returns the end point.
            time = Mathf.Clamp( time, 0f, 1f );
            return Vector3.Lerp( m_startPoint, m_endPoint, time );
        }

        public float m_len;

        public Vector3 m_startPoint = Vector3.zero;
        public Vector3 m_endPoint   = Vector3.zero;
    }
}

using UnityEngine;

public class AutoDead : MonoBehaviour
{
    float m_accumSec = 0f;

    bool m_isStartUpdate = false;

    [SerializeField]
    float m_lifeSec = 1f;

    public void setLifeTime(float sec)
    {
        if (m_isStartUpdate == true)
        {
            // runtime change err.
            return;
        }

        m_lifeSec = sec;
    }

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        m_isStartUpdate = true;

        m_accumSec += Time.unscaledDeltaTime;

        if (m_accumSec > m_lifeSec)
        {
            m_accumSec = 0f;
            GameObject.Destroy(gameObject);
        }
    }
}

/*
 * Calls a callback repeatedly every cycle seconds of unscaled time, from whichever of Update,
 * FixedUpdate or LateUpdate the caller picks. The static factory puts each timer on its own new
 * GameObject under one shared root created on first use, and starts it running. Each frame hook
 * returns early unless it matches the chosen placement, so only one of them advances the timer.
 */
using UnityEngine;

public class FixedTimer : MonoBehaviour
{
    public enum ERunUpdatePlacement
    {
        e_update = 0,
        e_fixedUpdate,
        e_lateUpdate,
    }

    public delegate void dlgProcessFunc();

    protected static GameObject sm_rootGo = null;    // root object is FixedTimerRootGameObject.

    protected float m_accum = 0f;
    protected dlgProcessFunc m_processFuncDlg = null;
    protected ERunUpdatePlacement m_runUpdatePlacement;
    protected bool m_openTimer = false;

    protected float m_cycle = 1f;

    public static FixedTimer CreateFixedTimer(float cycle, dlgProcessFunc func, ERunUpdatePlacement runPlacement, string objName)
    {
        if (sm_rootGo == null)
        {
            sm_rootGo = new GameObject("FixedTimerRootGameObject");
        }

        var newTimer = new GameObject().AddComponent<FixedTimer>();
        newTimer.gameObject.transform.SetParent(sm_rootGo.transform);

        // For example, objName "Spawn" with cycle 0.5 gives the name "Spawn[0.5]".
        newTimer.gameObject.name = objName + "[" + cycle.ToString() + "]";
        newTimer.m_cycle = cycle;
        newTimer.m_processFuncDlg = func;

        newTimer.m_runUpdatePlacement = runPlacement;
        newTimer.m_openTimer = true;

        return newTimer;
    }

    public void toggleTimerState(bool state)
    {
        m_openTimer = state;
    }

    public void setCycle(float cycle)
    {
        m_cycle = cycle;
    }

    public float getCycle()
    {
        return m_cycle;
    }

    void runTime()
    {
        if (m_openTimer == false)
        {
            return;
        }

        // Unscaled time keeps the timer counting when Time.timeScale is zero or changed.
        m_accum += Time.unscaledDeltaTime;

        if (m_accum >= m_cycle)
        {
            // Resetting to zero drops leftover time: with a cycle of 1 and 0.3-second steps, the
            // accumulator reaches 1.2, fires, and restarts from 0 rather than 0.2.
            m_accum = 0;
            m_processFuncDlg();
        }
    }

    protected virtual void Update()
    {
        if (m_runUpdatePlacement != ERunUpdatePlacement.e_update)
        {
            return;
        }

        runTime();
    }

    protected virtual void FixedUpdate()
    {
        if (m_runUpdatePlacement != ERunUpdatePlacement.e_fixedUpdate)
        {
            return;
        }

        runTime();
    }

    protected virtual void LateUpdate()
    {
        if (m_runUpdatePlacement != ERunUpdatePlacement.e_lateUpdate)
        {
            return;
        }

        runTime();
    }
}

/*
 * Applies a timed damage effect to a disc. startSkill stores the duration and the per-tick amount,
 * starts the disc's effect animation, and creates a FixedTimer (argument 1) whose callback
 * greenFunc passes that amount to changeHp. When m_range is non-zero, each other disc that
 * getRangeDisc returns gets its own copy of this component with range 0, so the effect spreads
 * only one level deep. updateTime runs from the base Update and counts the duration down; at zero
 * it resets the animation and sprite colour, then destroys the timer object and this component.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDeclare;

public class GreenToxicosisSkill : SkillCompent
{
    private bool m_isSufferSkill;
    private float m_timer;
    private Disc m_targetDisc;
    private FixedTimer fixedTimer;
    private int m_greenDmg;

    public override void startSkill(SkillStruct skill, Disc targetDisc)
    {
        m_isSufferSkill = true;
        m_timer = skill.m_durationTime;
        m_targetDisc = targetDisc;
        m_greenDmg = (int)skill.m_resultNum;

        if (targetDisc != null)
        {
            Animator animator = targetDisc.getDiscAnimator();
            animator.enabled = true;
            animator.Play("Buff_ZhongDu", 0, 0);
            animator.SetBool("PlayZhongDu", true);
        }

        // Range 0 is the case for copies made below. They stop here with a fixed-update timer and
        // never look for neighbours.
        if (skill.m_range == 0)
        {
            fixedTimer = FixedTimer.CreateFixedTimer(1, 
            () => { greenFunc(); }, FixedTimer.ERunUpdatePlacement.e_fixedUpdate, "GreenSkillTimer");
            return;
        }
        //对范围单位造成掉血
        List<Disc> discList = BattleMng.Instance.getRangeDisc(skill.m_range, targetDisc);
        if (discList.Count != 0)
        {
            foreach (Disc disc in discList)
            {
                if (disc != null)
                {
                    // Skips the primary target by comparing hash codes, because it already has
                    // this component.
                    if (disc.GetHashCode() != targetDisc.GetHashCode())
                    {
                        SkillStruct tempStruct = new SkillStruct();
                        tempStruct.m_dmg = skill.m_dmg;
                        tempStruct.m_durationTime = skill.m_durationTime;
                        tempStruct.m_resultNum = skill.m_resultNum;
                        // Range 0 sends the copy down the early-return branch above, so a copy
                        // cannot spread the effect again.
                        tempStruct.m_range = 0;
                        disc.gameObject.AddComponent<GreenToxicosisSkill>().startSkill(tempStruct, disc);
                    }
                }
            }
        }
        fixedTimer = FixedTimer.CreateFixedTimer(1, () => { greenFunc(); }, FixedTimer.ERunUpdatePlacement.e_update, "GreenSkillTimer");
    }

    private void greenFunc()
    {
        // The target may be destroyed while the timer is still running, so a null check comes
        // before changeHp.
        if (m_targetDisc == null) return;
        m_targetDisc.changeHp(m_greenDmg);
    }

    protected override void updateTime()
    {
        if (m_isSufferSkill == false) return;
        if (m_timer > 0)
        {
            // Unscaled time keeps the countdown going even while Time.timeScale is 0.
            m_timer -= Time.unscaledDeltaTime;
        }
        else
        {
            Animator animator = m_targetDisc.getDiscAnimator();
            animator.SetBool("PlayZhongDu", false);
            animator.enabled = false;

            m_targetDisc.getDiscRenderer().color = Color.white;
            // Destroying the timer's GameObject stops further greenFunc calls before this
            // component goes away.
            Destroy(fixedTimer.gameObject);
            Destroy(this);
        }
    }
}

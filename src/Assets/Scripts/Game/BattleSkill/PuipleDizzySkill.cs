/*
 * Applies a timed dizzy effect to one disc or to every disc in range of a target disc. When
 * started, the component records the skill's duration and range. With range zero it marks only the
 * target. Otherwise it asks BattleMng for the discs in range and gives each non-target disc its
 * own single-target copy of this component, while the target is handled directly. updateTime
 * counts the duration down. When it reaches zero the component destroys itself, and OnDestroy
 * clears the dizzy flag, restores speed and notifies BattleMng.
 */
using System.Collections.Generic;
using UnityEngine;

public class PuipleDizzySkill : SkillCompent
{
    private bool m_isSufferSkill;
    private float m_timer;
    private float m_range;

    public override void startSkill(SkillStruct skill, Disc targetDisc)
    {
        m_isSufferSkill = true;
        // The countdown uses unscaled delta time, so it keeps running even when Time.timeScale is
        // zero.
        m_timer = skill.m_durationTime;
        m_range = skill.m_range;

        //影响单体
        if (skill.m_range == 0)
        {
            genPuipleSkillEffect(targetDisc.gameObject, m_timer);
            targetDisc.onPuipleSkill();
            return;
        }
        //对范围单位造成晕眩
        List<Disc> discList = BattleMng.Instance.getRangeDisc(skill.m_range, targetDisc);
        if (discList.Count != 0)
        {
            //每次施法范围内，上一次晕眩状态自动消失，除了首次施法的英雄
            BattleMng.Instance.onPuipleSkillCheckPauseGenDisc();
            foreach (Disc disc in discList)
            {
                if (disc != null) 
                {
                    // Hash-code comparison separates the target disc, handled on this component,
                    // from the others, which each get their own component.
                    if (disc.GetHashCode() != targetDisc.GetHashCode()) 
                    {
                        SkillStruct tempStruct = new SkillStruct();
                        tempStruct.m_dmg = skill.m_dmg;
                        tempStruct.m_durationTime = skill.m_durationTime;
                        tempStruct.m_resultNum = skill.m_resultNum;
                        // Range 0 sends the nested startSkill down the single-target branch, so it
                        // does not spread again.
                        tempStruct.m_range = 0;
                        disc.gameObject.AddComponent<PuipleDizzySkill>().startSkill(tempStruct, disc);
                        disc.onPuipleSkill();
                    }
                    else
                    {
                        genPuipleSkillEffect(targetDisc.gameObject, m_timer);
                        targetDisc.onPuipleSkill();
                    }
                }
            }
        }
    }

    protected override void updateTime()
    {
        // Until startSkill runs, the component stays idle and never expires.
        if (m_isSufferSkill == false) return;
        if (m_timer > 0)
        {
            m_timer -= Time.unscaledDeltaTime;
        }
        else 
        {
            // Destroying the component triggers OnDestroy, which undoes the dizzy state.
            Destroy(this);
        }
    }

    private void OnDestroy()
    {
        Disc discComponent = gameObject.GetComponent<Disc>();
        discComponent.att_isDizzy = false;
        discComponent.recoverSpeedFromSkill();
        BattleMng.Instance.onFinishPuipleSkill();
    }

    private void genPuipleSkillEffect(GameObject parentObj, float lifeTime)
    {
        GameObject effect = Instantiate(SkillMng.Instance.m_puipleSkillEffect);
        effect.transform.position = parentObj.transform.position;
        effect.transform.SetParent(parentObj.transform);
        // The effect lives as long as the skill duration, so it vanishes when the dizzy ends.
        effect.AddComponent<AutoDead>().setLifeTime(lifeTime);
        effect.SetActive(true);
    }
}

/*
 * Deals one hit of area damage. It gets the discs within m_range of the target and stops if there
 * are none. Otherwise it spawns the flame effect at the target's position and passes m_dmg to
 * changeHp for every disc in range except the target.
 */
using System.Collections.Generic;
using UnityEngine;

public class RedFlameSkill : SkillCompent
{
    public override void startSkill(SkillStruct skill, Disc targetDisc)
    {
        //找到范围内单位
        List<Disc> discList = BattleMng.Instance.getRangeDisc(skill.m_range, targetDisc);
        if (discList.Count == 0) return;

        //生成火焰范围
        SkillMng.Instance.genRedEffect(skill.m_range, targetDisc.transform.position);
        //对范围内目标扣血
        foreach (Disc disc in discList)
        {
            if (disc != null && disc.GetHashCode() != targetDisc.GetHashCode())
                disc.changeHp((int)skill.m_dmg);
        }
    }

    private void genRedEffect(float range, GameObject parentObj)
    {
        return;
    }
}

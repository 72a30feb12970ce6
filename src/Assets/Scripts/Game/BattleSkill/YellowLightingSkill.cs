/*
 * Chains a lightning strike through several discs. startSkill asks BattleMng.getNextDiscs for the
 * discs that follow the target, using m_resultNum as the count, and does nothing if the result is
 * null or empty. A coroutine then visits the discs in list order: it spawns the yellow effect on
 * each one, passes m_dmg to changeHp, and waits effectTime (0.2) before the next disc.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class YellowLightingSkill : SkillCompent
{
    private float effectTime = 0.2f;

    public override void startSkill(SkillStruct skill, Disc targetDisc)
    {
        //找到目标，看看有多少个单位是下一个目标
        List<Disc> discList = BattleMng.Instance.getNextDiscs(targetDisc, (int)skill.m_resultNum);
        if (discList == null || discList.Count == 0) return;
        StartCoroutine(creatOneYellowSkill(discList, (int)skill.m_dmg));
    }

    /// <summary>
    /// 生成闪电，目标受到一个闪电的伤害，然后创建另一个
    /// </summary>
    private IEnumerator creatOneYellowSkill(List<Disc> targets, int dmg)
    {
        for (int i = 0; i < targets.Count; i++)
        {
            //生成闪电效果
            SkillMng.Instance.genYellowSingleEffect(targets[i].gameObject);
            //造成闪电伤害
            targets[i].changeHp(dmg);
            // WaitForSeconds uses scaled time, so the chain stalls while Time.timeScale is 0.
            yield return new WaitForSeconds(effectTime);
        }
    }

    private void genYellowSingleEffect(GameObject parentObj)
    {
        return;
    }
}

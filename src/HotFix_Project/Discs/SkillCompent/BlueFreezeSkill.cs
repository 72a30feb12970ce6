/*
 * Freezes discs for a skill's duration. startSkill slows the battle's disc generation and applies
 * onBlueSkill to the target. With a nonzero range, it also attaches a fresh range-0 copy of this
 * component to every other disc found in range. Each instance counts down its own timer in
 * updateTime and then destroys itself. OnDestroy undoes the freeze on its disc and reverts the
 * generation interval, so every started instance pairs one scale call with one revert.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlueFreezeSkill : SkillCompent
{
    private bool m_isSufferSkill = false;
    private float m_timer = 0f;
    private float m_range = 0f;

    public override void startSkill(SkillStruct skill, Disc targetDisc)
    {
        // The timer only runs after this flag is set, so a component added without startSkill
        // never expires.
        m_isSufferSkill = true;
        m_timer = skill.m_durationTime;
        m_range = skill.m_range;

        BattleMng.Instance.scaleForGenDiscInterval(skill.m_resultNum);

        if (skill.m_range == 0)
        {
            genblueEffect(targetDisc.gameObject, m_timer);

            //本身
            targetDisc.onBlueSkill(skill.m_resultNum);
            return;
        }

        List<Disc> discList = BattleMng.Instance.getRangeDisc(skill.m_range, targetDisc);
        if (discList.Count != 0)
        {
            foreach (var tmp in discList)
            {
                if (tmp != null)
                {
                    //不是本身
                    if (tmp.GetHashCode() != targetDisc.GetHashCode())
                    {
                        SkillStruct skillStru = new SkillStruct();
                        skillStru.m_dmg = skill.m_dmg;
                        skillStru.m_durationTime = skill.m_durationTime;
                        skillStru.m_resultNum = skill.m_resultNum;
                        skillStru.m_range = 0;

                        tmp.gameObject.AddComponent<BlueFreezeSkill>().startSkill(skillStru, tmp);
                        tmp.onBlueSkill(skill.m_resultNum);
                    }
                    else
                    {
                        genblueEffect(targetDisc.gameObject, m_timer);

                        //本身
                        targetDisc.onBlueSkill(skill.m_resultNum);
                    }
                }
            }
        }
    }
    protected override void updateTime()
    {
        //父类也要更新辅助属性需要的中间状态环形插值度数
        base.updateTime();

        if (m_isSufferSkill == false)
        {
            return;
        }

        if (m_timer > 0)
        {
            // Unscaled time keeps the countdown going even when the game's time scale is changed.
            m_timer -= Time.unscaledDeltaTime;
        }
        else
        {
            // Removing the component triggers OnDestroy, which clears this disc's freeze and
            // restores its speed.
            Destroy(this);
        }
    }


    private void OnDestroy()
    {
        Disc disc = gameObject.GetComponent<Disc>();
        disc.att_isFreeze = false;
        disc.recoverSpeedFromSkill();

        BattleMng.Instance.revertGenDiscInterval();
    }

    private void genblueEffect(GameObject parentObj, float lifeTime)
    {
        GameObject blueEffect = new GameObject("BlueSkillEffect");
        blueEffect.transform.SetParent(parentObj.transform);
        blueEffect.transform.localPosition = new Vector3(0,0,-0.2f);
        blueEffect.transform.localScale = Vector3.one;
        blueEffect.AddComponent<SpriteRenderer>().sprite = SkillMng.Instance.m_blueSkillSprite;
        blueEffect.AddComponent<AutoDead>().setLifeTime(lifeTime);
    }
}

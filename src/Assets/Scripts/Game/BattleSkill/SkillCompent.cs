/*
 * Defines the data that every skill receives and the base component that skills derive from.
 * SkillStruct carries type, duration, range, effect amount and damage. SkillCompent keeps a
 * triggered flag that initSkill clears and setHasTriggerSkill sets. It also routes Unity's Update
 * into the overridable updateTime, so subclasses get a per-frame tick.
 */
using UnityEngine;
using GameDeclare;

public class SkillStruct
{
    public ESkillColorType m_skillType;   //技能类型
    public float m_durationTime;          //永久技能与持续性技能持续性时间,永久性时间为0
    public float m_range;                 //技能范围
    public float m_resultNum;             //产生的效果量：掉血量、加佣金量、加攻击量
    public float m_dmg;                   //产生的伤害量
}

public class SkillCompent : MonoBehaviour
{
    protected bool m_hasTriggerSkill;   //是否已触发技能

    protected SkillStruct m_baseStruct = new SkillStruct();

    public void initSkill() //在这里面刷新技能的变量
    {
        m_hasTriggerSkill = false;
    }

    public virtual void startSkill(SkillStruct skill, Disc targetDisc) 
    {
            
    }

    public bool getTriggerSkill() 
    {
        return m_hasTriggerSkill;
    }

    public void setHasTriggerSkill() 
    {
        m_hasTriggerSkill = true;
    }

    protected virtual void updateTime()
    {
    }

 
    protected void Update()
    {
        updateTime();
    }
}

/*
 * A bullet flies at a disc chosen by BattleMng, carrying a damage value and at most one skill.
 * Each Update counts down its life, retargets through BattleMng when its disc is no longer alive,
 * and moves toward the disc at a fixed speed until the disc is within one frame's step. On a hit
 * or on expiry it releases the damage BattleMng had reserved for it, keeping the reservations
 * balanced, and then destroys itself. The static att_isPause freezes all bullets at once.
 */
using UnityEngine;
using GameDeclare;

public class Bullet : MonoBehaviour
{
    public static bool att_isPause { get; set; }

    protected float m_dmg = 0f;
    protected Disc m_targetDisc = null;
    protected SkillStruct m_skill = null;
    protected float m_speed = 0f;
    protected float m_liveTime = 0f;
    /// <summary>
    /// Blocks Update after a hit or vanish, since Destroy in Unity only takes effect at the end of
    /// the frame.
    /// </summary>
    protected bool m_isDone = false;

    public void init(float dmg, Disc targetDisc, SkillStruct skill, float speed, float maxLiveTime)
    {
        m_dmg = dmg;
        m_targetDisc = targetDisc;
        m_skill = skill;
        m_speed = speed;
        m_liveTime = maxLiveTime;
        m_isDone = false;
    }

    public float getDmgValue()
    {
        return m_dmg;
    }

    void Update()
    {
        if (att_isPause || m_isDone)
        {
            return;
        }

        m_liveTime -= Time.deltaTime;
        if (m_liveTime <= 0f)
        {
            vanish();
            return;
        }

        // target eaten, recycled or destroyed: take the front disc again.
        if (BattleMng.Instance.isDiscAlive(m_targetDisc) == false)
        {
            // The reservation on the old disc is released as a miss before BattleMng reserves the
            // same damage on the new front disc.
            BattleMng.Instance.releaseBulletDmg(m_targetDisc, m_dmg, false);
            m_targetDisc = BattleMng.Instance.retargetBullet(m_dmg);
            if (m_targetDisc == null)
            {
                vanish();
                return;
            }
        }

        Vector3 targetPos = m_targetDisc.transform.position;
        float step = m_speed * Time.deltaTime;
        // A hit happens when the remaining distance fits within this frame's move: at speed 10 and
        // 0.02 s, the step is 0.2.
        if (Vector3.Distance(transform.position, targetPos) <= step)
        {
            hitTarget();
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, targetPos, step);
    }

    void hitTarget()
    {
        m_isDone = true;
        Disc disc = m_targetDisc;
        m_targetDisc = null;
        BattleMng.Instance.releaseBulletDmg(disc, m_dmg, true);

        // red burns the other discs around the target, so it works even if the target dies.
        bool isRed = m_skill != null && m_skill.m_skillType == ESkillColorType.e_redFlameSkill;
        // Red is added before onDmg so that its burn spreads even if this hit kills the target;
        // the other skills are added only when the disc survives the hit.
        if (isRed)
        {
            addSkill(disc);
        }

        disc.onDmg(gameObject);

        if (m_skill != null && isRed == false && BattleMng.Instance.isDiscAlive(disc))
        {
            addSkill(disc);
        }

        GameObject.Destroy(gameObject);
    }

    void addSkill(Disc disc)
    {
        SkillCompent skillComp = null;
        switch (m_skill.m_skillType)
        {
            case ESkillColorType.e_redFlameSkill:
                skillComp = disc.gameObject.AddComponent<RedFlameSkill>();
                break;
            case ESkillColorType.e_greenToxicosisSkill:
                skillComp = disc.gameObject.AddComponent<GreenToxicosisSkill>();
                break;
            case ESkillColorType.e_blueFreezeSkill:
                skillComp = disc.gameObject.AddComponent<BlueFreezeSkill>();
                break;
            case ESkillColorType.e_puipleDizzySkill:
                skillComp = disc.gameObject.AddComponent<PuipleDizzySkill>();
                break;
            case ESkillColorType.e_yellowLightingSkill:
                skillComp = disc.gameObject.AddComponent<YellowLightingSkill>();
                break;
        }

        if (skillComp != null)
        {
            skillComp.startSkill(m_skill, disc);
        }
    }

    void vanish()
    {
        m_isDone = true;
        // With a null target, indexOfDisc gives -1 and the release does nothing.
        BattleMng.Instance.releaseBulletDmg(m_targetDisc, m_dmg, false);
        m_targetDisc = null;
        GameObject.Destroy(gameObject);
    }
}

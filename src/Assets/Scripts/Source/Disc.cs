/*
 * A moving target that travels along DiscPath by distance, shows its hit points as text, and dies
 * when bullets bring them below 1. Each disc can follow the disc ahead: within two radii it copies
 * that disc's speed, otherwise it returns to normal speed unless a skill holds it. Speed has three
 * sources: normal, a frozen fraction set by the blue skill, and zero while dizzy from the purple
 * skill. Death spawns an effect, reports to BattleLogic and removes the disc from BattleMng.
 * Recycling removes it without reporting, and a static flag pauses every disc's movement.
 */
using UnityEngine;

public class Disc : MonoBehaviour
{
    [SerializeField]
    protected SpriteRenderer m_spriteRenderer = null;
    [SerializeField]
    protected TextMesh m_textMesh = null;
    [SerializeField]
    protected GameDeclare.EDiscAndBlockColor m_discColor = GameDeclare.EDiscAndBlockColor.e_none;
    [SerializeField]
    protected GameDeclare.ELevelType m_levelType;
    [SerializeField]
    protected GameDeclare.EFoodType m_foodType;


    /// <summary>
    /// Set in init to 0.5 for general levels and 1.0 otherwise, and used as the spacing from the
    /// disc ahead.
    /// </summary>
    protected float m_suitRadius = 0.0f;
    /// <summary>
    /// Distance travelled along the path, from 0 up to GameGlobal.att_discPathLength.
    /// </summary>
    protected float m_distanceOfPath = 0.0f;
    protected float m_generalRadius = 0.5f;
    protected float m_bossRadius = 1.0f;

    protected Disc m_forwardDisc = null;
    [SerializeField]
    protected float m_speed = 0.5f;
    protected float m_nomalSpeed = 0.0f;
    protected float m_freezeSpeed = 0.0f;

    protected GameDeclare.ESkillColorType m_sufferSkill = GameDeclare.ESkillColorType.e_none;
    protected bool m_willDead = false;

    [SerializeField]
    protected Animator m_discAnimator = null;
    public GameDeclare.EFoodGeneralAndBoss att_foodType { get; set; }
    public float att_hp { get; set; }
    public static bool att_isPause { get; set; }
    public bool att_isDizzy { get; set; }
    public bool att_isFreeze { get; set; }
    public void init(float hp, GameDeclare.EDiscAndBlockColor colorType ,float speed, Sprite sprite, GameDeclare.ELevelType type)
    {
        att_hp = hp;
        // Four-digit values get a smaller font; for example hp 1200 shows "1200" at size 27, while
        // hp 800 shows at size 34.
        if (att_hp>=1000.0f)
        {
            m_textMesh.fontSize = 27;
        }
        else
        {
            m_textMesh.fontSize = 34;
        }
        m_textMesh.text = hp.ToString();
        m_discColor = colorType;
        m_levelType = type;
        m_speed = speed;
        m_nomalSpeed = speed;
        m_spriteRenderer.sprite = sprite;
        m_suitRadius = (type == GameDeclare.ELevelType.e_general_level) ? m_generalRadius : m_bossRadius;
    }
    public Animator getDiscAnimator()
    {
        return m_discAnimator;
    }
    public SpriteRenderer getDiscRenderer()
    {
        return m_spriteRenderer;
    }
    public void setforwardDisc(Disc disc)
    {
        m_forwardDisc = disc;
    }
    /// <summary>
    /// Priority is dizzy, then freeze, then normal. The flags are not cleared here, so a caller
    /// must reset att_isDizzy or att_isFreeze first to get normal speed back.
    /// </summary>
    public void recoverSpeedFromSkill()
    {
        if (att_isDizzy)
        {
            m_speed = 0.0f;
        }
        else
        if (att_isFreeze)
        {
            m_speed = m_freezeSpeed;
        }
        else
        {
            m_speed = m_nomalSpeed;
        }
    }
    public float getCurrentSpeed()
    {
        return m_speed;
    }
    public bool getIsWillDead()
    {
        return m_willDead;
    }
    public void setIsWillDead(bool state)
    {
        m_willDead = state;
    }

    public GameDeclare.EDiscAndBlockColor getDiscColor()
    {
        return m_discColor;
    }
    /// <summary>
    /// The attacker must carry a Bullet component; otherwise the error is logged and no damage is
    /// dealt.
    /// </summary>
    public void onDmg(GameObject attacker)
    {
        Bullet bulletObj = attacker.GetComponent<Bullet>();
        if (bulletObj==null)
        {
            Debug.LogError("bullte == null");
            return;
        }
        changeHp(bulletObj.getDmgValue());
    }

    public void onDead(GameObject attacker=null)
    {
        finishEffect();
        //eat food
        BattleLogic.Instance.eatFunc(att_foodType);
        BattleLogic.Instance.updateLevelCoin();
        
        BattleMng.Instance.removeDisc(this);
        GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    /// Leaves without eating food or updating coins, unlike onDead, and asks BattleMng to slip the
    /// other discs.
    /// </summary>
    public void onReCycle()
    {
        BattleMng.Instance.removeDisc(this);

        BattleMng.Instance.letDiscSlipFunc();

        GameObject.Destroy(this.gameObject);
    }
    public void changeHp(float dmg)
    {
        // A disc already below 1 ignores further hits, so onDead runs only once.
        if (att_hp<1.0f)
        {
            return;
        }
        att_hp -= dmg;
        // The display truncates: hp 10 hit for 3.7 leaves 6.3 and shows "6".
        m_textMesh.text = ((int)att_hp).ToString();
        if (att_hp<1.0f)
        {

            m_textMesh.text = "0";
            onDead();
        }
    }


    public void onPuipleSkill()
    {
        att_isDizzy = true;
        m_speed = 0.0f;
        m_sufferSkill = GameDeclare.ESkillColorType.e_puipleDizzySkill;
    }

    public void onBlueSkill(float percent)
    {
        att_isFreeze = true;
        // For example, normal speed 0.5 and percent 0.4 give 0.2. A stopped disc, such as a dizzy
        // one, keeps speed 0, but the freeze speed is stored for recoverSpeedFromSkill.
        m_freezeSpeed = m_nomalSpeed * percent;
        if (m_speed!=0.0f)
        {
            m_speed = m_freezeSpeed;
            m_sufferSkill = GameDeclare.ESkillColorType.e_blueFreezeSkill;
        }
       
    }

    void finishEffect()
    {
        GameObject obj = GameObject.Instantiate(BattleMng.Instance.m_DiscDeadEffect);
        obj.transform.SetParent(BattleMng.Instance.m_bulletsRoot);
        obj.transform.position = this.transform.position;
        // The effect is parented under the bullets root and removed after 1.5 seconds by AutoDead.
        obj.AddComponent<AutoDead>().setLifeTime(1.5f);
    }

    private void updateMoveOnPath()
    {
        if (m_forwardDisc != null)
        {
            // With general radius 0.5, a gap of 1.0 or less copies the speed of the disc ahead. A
            // wider gap restores normal speed only when neither dizzy nor frozen, so skill speeds
            // hold.
            float newDistance = m_forwardDisc.m_distanceOfPath - m_distanceOfPath;
            if (newDistance <= m_suitRadius * 2.0f)
            {
                m_speed = m_forwardDisc.getCurrentSpeed();
            }
            else if (!att_isDizzy && !att_isFreeze)
            {
                m_speed = m_nomalSpeed;
            }
        }

        // For example, speed 0.5 over a 0.02 second frame advances 0.01. The total is clamped to
        // the path length, so the disc stops at the end instead of overshooting.
        m_distanceOfPath += m_speed * Time.deltaTime;

        if (m_distanceOfPath >= GameGlobal.att_discPathLength)
        {
            m_distanceOfPath = GameGlobal.att_discPathLength;
        }
        transform.position = DiscPath.Instance.lerpPosByLen_static(m_distanceOfPath);
    }

    void Start()
    {

    }

    void Update()
    {
        // att_isPause is static, so this single flag stops every disc at once.
        if (!att_isPause)
        {
            updateMoveOnPath();
        }
    }



}

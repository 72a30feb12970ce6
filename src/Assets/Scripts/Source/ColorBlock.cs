/*
 * A colored, clickable block on the map grid. It keeps its color and sprite, routes clicks to
 * MatchMng unless blocks are paused, and on a match marks its grid and destroys itself. Three
 * particle effects (tips, seat and scale) each follow one pattern: start sets a flag and creates
 * at most one copy, stop destroys that copy and clears the flag. A failed match shows a gray
 * sprite for a set time and then restores the color sprite. Awake finds the flash Animator, Start
 * applies the color sprite and clones the material, and OnDestroy destroys that clone.
 */
using UnityEngine;
using GameCfg;
using System.Collections;
using System.Collections.Generic;

public class ColorBlock : Block
{
    [SerializeField]
    protected GameDeclare.EDiscAndBlockColor m_blockColor = GameDeclare.EDiscAndBlockColor.e_none;
    [SerializeField]
    protected Sprite m_graySprite = null;

    [SerializeField]
    protected ParticleSystem m_tipsEffectTemp = null;
    protected ParticleSystem m_tipsEffectInst = null;

    [SerializeField]
    protected ParticleSystem m_seatEffectTemp = null;
    protected ParticleSystem m_seatEffectInst = null;

    protected ParticleSystem m_scaleEffectInst = null;

    /// <summary>
    /// The colored sprite to return to after the gray failed-match sprite. It is set by
    /// setBlockColor and again in Start.
    /// </summary>
    protected Sprite m_orgSprite = null;
    /// <summary>
    /// Kept so a new failed match can cancel the pending restore of an earlier one.
    /// </summary>
    Coroutine m_matchFailedShowCoroutine = null;
    private Animator m_flashAnimator = null;

    bool m_isFlash = false;

    bool m_isTips = false;
    bool m_isSeat = false;
    bool m_isScale = false;



    public override void init()
    {
        base.init();
        setBlockState(GameDeclare.EBlockState.e_static);
       
    }

    public override void setBlockState(GameDeclare.EBlockState state)
    {
        base.setBlockState(state);
        if (state==GameDeclare.EBlockState.e_static)
        {

        }
    }

    /// <summary>
    /// White and none add no damage. Other colors index the damage list by the player's level for
    /// this color, so that level must be a valid index into m_dmgLevelList.
    /// </summary>
    public int getGradeAddDmg()
    {
        if (m_blockColor == GameDeclare.EDiscAndBlockColor.e_while || m_blockColor == GameDeclare.EDiscAndBlockColor.e_none)
        {
            return 0;
        }

        return GameCfgInst.Instance.m_blockLevelDmgCfg.m_dmgLevelList[PlayerData.GetColorBlockLevel(m_blockColor)];
    }

    public GameObject getChildObj()
    {
        // Throws if the block has no children.
        return (this.transform.GetChild(0).gameObject);
    }
    public void startFlashEffect()
    {
        // Both calls start from normalized time 0 on layer 0; the IsFlash bool is then set so the
        // controller can keep the flash going until stopFlashEffect clears it.
        m_flashAnimator.Play("Idle", 0, 0.0f);
        m_flashAnimator.Play("ColorBlockFlash", 0, 0.0f);
        m_flashAnimator.SetBool("IsFlash", true);
        m_isFlash = true;
    }
    public void stopFlashEffect()
    {
        m_flashAnimator.SetBool("IsFlash",false);
        m_isFlash = false;
    }

    public bool isFlash()
    {
        return m_isFlash;
    }

    IEnumerator delayStopFlashEffect(float sec)
    {
        yield return new WaitForSeconds(sec);
        stopFlashEffect();

    }


    //ctrl
    public void startTipsEffect()
    {
        // The flag is set even when an instance already exists, and a second call makes no second
        // copy.
        m_isTips = true;
        if (m_tipsEffectInst != null)
        {
            return;
        }
        GameObject obj = GameObject.Instantiate(m_tipsEffectTemp.gameObject);
        obj.transform.SetParent(this.transform);
        // The -0.2 z offset is twice the block's -0.1 offset from its grid, so the effect sits
        // further along negative z than the block.
        obj.transform.position = this.transform.position + Vector3.forward * -0.2f;
        m_tipsEffectInst = obj.GetComponent<ParticleSystem>();
        // Stopping before Play restarts the copied system from its beginning.
        m_tipsEffectInst.Stop();
        m_tipsEffectInst.Play();
    }

    public void stopTipsEffect()
    {
        if (m_tipsEffectInst != null)
        {
            Destroy(m_tipsEffectInst.gameObject);
            m_tipsEffectInst = null;
        }
        // Cleared even when there was no instance, so the flag is false after every stop.
        // BlockMng.getUsableColorBlock reads it through isTipsNow.
        m_isTips = false;
    }

    public bool isTipsNow()
    {
        return m_isTips;
    }

    public void startSeatEffect()
    {
        m_isSeat = true;
        if (m_seatEffectInst!=null)
        {
           return;
        }
        GameObject obj = GameObject.Instantiate(m_seatEffectTemp.gameObject);
        obj.transform.SetParent(this.transform);
        obj.transform.position = this.transform.position + Vector3.forward * -0.2f;
        m_seatEffectInst = obj.GetComponent<ParticleSystem>();
        m_seatEffectInst.Stop();
        m_seatEffectInst.Play();
    }
    public void stopSeatEffect()
    {
        if (m_seatEffectInst != null)
        {
            Destroy(m_seatEffectInst.gameObject);
            m_seatEffectInst = null;
        }
        m_isSeat = false;
    }

    public bool isSeat()
    {
        return m_isSeat;
    }

    IEnumerator delayStopSeatEffect(float sec)
    {
        yield return new WaitForSeconds(sec);
        stopSeatEffect();

    }

    //match
    public void startScaleEffect()
    {
        m_isScale = true;
        if (m_scaleEffectInst != null)
        {
            return;
        }
        // The template comes from BlockMng by color index, so the color must have an entry in that
        // list.
        GameObject obj = GameObject.Instantiate(BlockMng.Instance.getBlockScaleEffectTempByColor(m_blockColor).gameObject);
        obj.transform.SetParent(this.transform);
        obj.transform.position = this.transform.position + Vector3.forward * -0.2f;
        m_scaleEffectInst = obj.GetComponent<ParticleSystem>();
        m_scaleEffectInst.Stop();
        m_scaleEffectInst.Play();
    }
    public void stopScaleEffect()
    {
        if (m_scaleEffectInst != null)
        {
            Destroy(m_scaleEffectInst.gameObject);
            m_scaleEffectInst = null;
        }
        m_isScale = false;
    }

    public bool isScale()
    {
        return m_isScale;
    }

    IEnumerator delayStopScaleEffect(float sec)
    {
        yield return new WaitForSeconds(sec);
        stopScaleEffect();

    }

    public GameDeclare.EDiscAndBlockColor getBlockColor()
    {
        return m_blockColor;
    }

    /// <summary>
    /// The color needs a template in BlockMng, because the template returned here is used without a
    /// null check. The sprite is copied from that template and stored as the original, so a
    /// failed-match restore shows the new color.
    /// </summary>
    public void setBlockColor(GameDeclare.EDiscAndBlockColor color)
    {
        m_blockColor = color;
        ColorBlock bt = BlockMng.Instance.getColorBlockTempByColor(color);
        m_renderer.sprite = bt.m_renderer.sprite;
        m_orgSprite = m_renderer.sprite;
    }

    /// <summary>
    /// Every color in the list has equal chance; the weights in LevelCfg are not used here. An
    /// empty list logs an error and leaves the color unchanged.
    /// </summary>
    public void setBlockColorRandom(List<GameDeclare.EDiscAndBlockColor> colorRange)
    {
        if (colorRange.Count == 0)
        {
            Debug.LogError("colorRange.Count == 0");
            return;
        }
        var r = colorRange[Random.Range(0, colorRange.Count)];
        setBlockColor(r);
    }

    public override void onClick()
    {

        

        // While paused, neither the base click handling nor MatchMng sees the click.
        if (Block.att_isPause)
        {
            return;
        }
        base.onClick();
        MatchMng.Instance.onMatchClick(this);

    }

    /// <summary>
    /// The match effect is created and the grid is marked before Destroy. Destroy takes effect at
    /// the end of the frame, so the block stays readable until then.
    /// </summary>
    public virtual void onMatch()
    {
        MatchMng.Instance.genMatchEffect(this);
        setBlockState(GameDeclare.EBlockState.e_match);
        getTargetGrid().setMatchSign(true);
        
        
        GameObject.Destroy(this.gameObject);
    }

    public virtual void delayMatch(float delayTime)
    {
        MatchMng.Instance.genMatchEffect(this);
        setBlockState(GameDeclare.EBlockState.e_match);
        getTargetGrid().setMatchSign(true);
        
        
        GameObject.Destroy(this.gameObject);
    }
    public virtual void onMatchFailed()
    {
        // Stopping the older coroutine keeps it from restoring the sprite early. For example, with
        // a show time of 0.5, failures at 0 and 0.3 seconds restore at 0.8.
        if (m_matchFailedShowCoroutine!=null)
        {
            StopCoroutine(m_matchFailedShowCoroutine);
        }

        m_renderer.sprite = m_graySprite;
        m_matchFailedShowCoroutine = StartCoroutine(showMatchFailedCoroutine());
    }

    IEnumerator showMatchFailedCoroutine()
    {
        yield return new WaitForSeconds(GameCfgInst.Instance.m_blockCfg.m_matchFailedShowTime);
        m_renderer.sprite = m_orgSprite;
    }

    protected override void Awake()
    {
        base.Awake();
        // A child named RenderObj with an Animator must exist, or this throws in Awake.
        m_flashAnimator = this.transform.Find("RenderObj").gameObject.GetComponent<Animator>();
    }

    // Use this for initialization
    protected override void Start()
    {
        base.Start();
        // Applies the inspector color, so a clone of a template shows that template's sprite.
        setBlockColor(m_blockColor);
        m_orgSprite = m_renderer.sprite;
        // The material is cloned so changes to it affect only this block; OnDestroy destroys the
        // clone.
        m_renderer.material = new Material(m_renderer.sharedMaterial);
        
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Destroy(m_renderer.material);
    }

}

/*
 * A singleton that holds template effects for skills and spawns short-lived copies of them. Awake
 * registers the first instance. Start deactivates the templates so that only clones are visible.
 * Each gen method clones a template under this transform, positions it, activates it and attaches
 * AutoDead with a lifetime of 0.5, so nothing has to remove the clones by hand.
 */
using UnityEngine;

public class SkillMng : MonoBehaviour
{
    public static SkillMng Instance = null;

    //技能范围提示资源
    public GameObject m_puipleSkillEffect;      //紫色技能持续期间的全身效果
    public GameObject m_redSkillEffect;         //红色技能生成的火
    public Sprite m_blueSkillSprite;            //蓝色技能范围skill
    public ParticleSystem m_yellowSingleTargetEffect;      //黄色技能单体的闪电攻击


    public void genRedEffect(float range, Vector3 pos)
    {
        GameObject go = Instantiate(m_redSkillEffect);
        go.transform.SetParent(transform);
        go.transform.position = pos;
        var main = go.GetComponent<ParticleSystem>().main;
        // The particle start size is set to the skill range, so the flame scales with the area
        // that was hit.
        main.startSize = range;
        go.SetActive(true);
        go.AddComponent<AutoDead>().setLifeTime(0.5f);
    }

    public void genYellowSingleEffect(GameObject targetObj)
    {
        GameObject go = Instantiate(Instance.m_yellowSingleTargetEffect.gameObject);
        go.transform.SetParent(transform);
        // The clone sits at the target's position shifted 2.1 units toward negative z.
        go.transform.position = targetObj.transform.position - new Vector3(0f, 0f, 2.1f);
        go.SetActive(true);
        go.AddComponent<AutoDead>().setLifeTime(0.5f);
    }

    void Update()
    {
    }

    private void Start()
    {
        m_puipleSkillEffect.SetActive(false);
        m_redSkillEffect.SetActive(false);
        m_yellowSingleTargetEffect.gameObject.SetActive(false);
    }

    private void Awake()
    {
        // A second instance logs an error and leaves Instance pointing at the first one.
        if (Instance != null)
        {
            Debug.LogError("Instance != null");
            return;
        }
        Instance = this;
    }
}

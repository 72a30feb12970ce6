/*
 * Plain configuration data for the game, with no loading logic of its own: grid size, per-level
 * disc and block settings, item and block timings, battle damage factors, and skill tables. Skill
 * data is nested: SkillCfg maps a skill color type to a SkillItemCfg, which maps a grade to a
 * SkillProperty, so lookups go type first, then grade. The classes only hold values and answer
 * lookups; whatever fills them must do so before they are read.
 */
using UnityEngine;
using System.Collections.Generic;
namespace GameCfg
{
    public class MapCfg
    {
        public int m_wc = 5;
        public int m_hc = 5;
        /// <summary>
        /// With the default 5 by 5 grid this returns 25.
        /// </summary>
        public int getGridCount()
        {
            return m_wc * m_hc;
        }
    }

    public class LevelCfg
    {
        public GameDeclare.ELevelType m_type;
        public GameDeclare.ELevelSubType m_subType;

        public float m_discMoveSpeed;
        public float m_discHp;
        public int m_discCount;
        public int m_discPassCount;
        public float m_discGenIntervalTime;
        public Dictionary<GameDeclare.EDiscAndBlockColor, int> m_discRateDict = new Dictionary<GameDeclare.EDiscAndBlockColor, int>();
        public int m_discCoinValue = 5;

        public Dictionary<GameDeclare.EDiscAndBlockColor, int> m_blockRateDict = new Dictionary<GameDeclare.EDiscAndBlockColor, int>();

        /// <summary>
        /// Returns every color that has an entry in m_blockRateDict, whatever its weight, so a
        /// color with weight 0 is still listed. A null dictionary is logged and gives null, while
        /// an empty one gives an empty list.
        /// </summary>
        public List<GameDeclare.EDiscAndBlockColor> getCurrentBlockColor()
        {
            if (m_blockRateDict == null)
            {
                Debug.LogError("m_blockRateDict == null");
                return null;
            }


            List<GameDeclare.EDiscAndBlockColor> retList = new List<GameDeclare.EDiscAndBlockColor>();
            foreach (GameDeclare.EDiscAndBlockColor color in m_blockRateDict.Keys)
            {
                retList.Add(color);
            }

            return retList;


        }
    }

    public class ItemCfg
    {
        public float m_qingjiuTime;
        public float m_yinghuazhadanTime;
        public float m_huashanTime;
        public float m_dansehuliTime;
        public float m_shaungseyuTime;
        public float m_tiangouTime;
        public int m_maxShowItemCount;
    }

    public class BlockCfg
    {
        public float m_moveTime;
        public float m_comboMatchTime;
        public float m_comboTextShowTime;
        public float m_matchFailedShowTime;
        public float m_flushColorBlockTextShowTime;
        public float m_ctrlMatchTipsCDTime;
        public float m_matchFailedDelayTime;
    }

    public class BattleCfg
    {
        public float m_attackNoMatch = 0.5f;
        public float m_bulletSpeed;
        public float m_bulletMaxLiveTime;
        public float m_bulletDmgCoefficientA = 1.0f;
        public float m_bulletDmgCoefficientB = 1.0f;
    }

    public class SkillProperty
    {
        public float m_durationTime;//duration time for skill
        public float m_range;//skill range
        public int m_rate;//if cluster, do skill according to rate,or do skills by rand on color
        public float m_resultNum;//total result of changed number by percentage or absolute number
    }

    public class SkillItemCfg
    {
        public GameDeclare.ESkillColorType m_skillType;
        public int m_skillMaxIndex;
        public Dictionary<int, SkillProperty> m_skillPropertyDict = new Dictionary<int, SkillProperty>();
        /// <summary>
        /// The grade must be a key of m_skillPropertyDict, since the indexer throws
        /// KeyNotFoundException for a missing key; getGradeProperty below checks first and returns
        /// null instead.
        /// </summary>
        public int getGradeRateFunc(int grade)
        {
            return m_skillPropertyDict[grade].m_rate;
        }

        public SkillProperty getGradeProperty(int grade)
        {
            if (!m_skillPropertyDict.ContainsKey(grade))
            {
                Debug.LogError("!m_skillPropertyDict.ContainsKey(grade): " + grade);
                return null;
            }
            return m_skillPropertyDict[grade];
        }
    }

    public class SkillCfg
    {
        public Dictionary<GameDeclare.ESkillColorType, SkillItemCfg> m_skillDic = new Dictionary<GameDeclare.ESkillColorType, SkillItemCfg>();

        /// <summary>
        /// An unknown skill type gives a rate of 0, but a known type with a grade that has no
        /// property still throws from getGradeRateFunc.
        /// </summary>
        public int getGradeRate(GameDeclare.ESkillColorType skillType, int grade)
        {
            if (!m_skillDic.ContainsKey(skillType))
            {
                return 0;
            }
            return m_skillDic[skillType].getGradeRateFunc(grade);
        }
        /// <summary>
        /// An unknown type returns null here, and an unknown grade is logged and also returns null
        /// in getGradeProperty, so callers only need to test for null.
        /// </summary>
        public SkillProperty getProperty(GameDeclare.ESkillColorType skillType, int grade)
        {
            if (!m_skillDic.ContainsKey(skillType))
            {
                return null;
            }

            return m_skillDic[skillType].getGradeProperty(grade);
        }
        /// <summary>
        /// There is no key check, so a skill type missing from m_skillDic throws
        /// KeyNotFoundException.
        /// </summary>
        public int getMaxLevelByType(GameDeclare.ESkillColorType skillType)
        {
            return m_skillDic[skillType].m_skillMaxIndex;
        }
    }

}

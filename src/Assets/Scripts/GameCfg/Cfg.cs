/*
 * Holds fixed shop prices and unlock thresholds as field initializers, plus a block damage table
 * and a block level cap; nothing here reads or changes them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameCfg
{
    public class ShopGoodsCfg
    {
        /// <summary>
        /// Ten entries, each 500.
        /// </summary>
        public List<int> m_blockUpgradeCostList = new List<int>()
        {
            500,500,500,500,500,500,500,500,500,500
        };

        public List<int> m_skillUpgradeCostList = new List<int>()
        {
            500,500,500,500,500,500,500,500,500,500
        };

        /// <summary>
        /// Seven entries, the same count as the unlock list below; the first entry is 0 in both.
        /// </summary>
        public List<int> m_itemCostList = new List<int>()
        {
            0,150,200,250,300,300,400,
        };

        public List<int> m_itemUnlockLevelList = new List<int>()
        {
            0,3,5,8,12,15,18,
        };

        /// <summary>
        /// Four entries, matching the four in the list below.
        /// </summary>
        public List<int> m_skipLevelCostList = new List<int>()
        {
            1000,2000,3000,4000,
        };

        public List<int> m_skipLevelUnlockList = new List<int>()
        {
            10,20,30,40,
        };

        public List<int> m_characterUnlockList = new List<int>()
        {
            10, 30,
        };

        public List<int> m_skinUnlockList = new List<int>()
        {
            20,30,40,
        };
    }

    /// <summary>
    /// The damage list starts empty and nothing here fills it.
    /// </summary>
    public class BlockLevelDmgCfg
    {
        // 随着砖块等级造成的伤害加成
        public List<int> m_dmgLevelList = new List<int>();
        // 砖块最高等级
        public int m_maxBlockLevel = 10;

    }
}

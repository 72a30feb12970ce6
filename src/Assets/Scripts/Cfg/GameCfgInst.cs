/*
 * Builds the game's tuning tables in memory from literal values and publishes them through one
 * static instance. Unity's Awake registers the instance and then runs fill methods for the map,
 * blocks, levels, items, battle, skills, shop goods and block-upgrade damage, so other scripts can
 * read fully filled objects once Awake has finished. Level entries live in a list where the
 * position is the level index. Skill data lives in a dictionary keyed by skill type, and each
 * skill's per-level properties are keyed 1 to 10. getCurrentLevelCfg joins the level list to
 * BattleLogic's current level, and Start sets the frame rate and screen sleep.
 */
using UnityEngine;
using System.Collections.Generic;

//游戏配置
public class GameCfgInst : MonoBehaviour
{
	/// <summary>
	/// Stays null until this component's Awake runs. It is set before the fill calls, and those
	/// calls finish inside that same Awake, so another script reading it sees either null or a
	/// fully filled object. A second copy in the scene does not replace it (see Awake).
	/// </summary>
	public static GameCfgInst Instance = null;

	/// <summary>
	/// Each config object is created by its field initializer, so these references are non-null
	/// even before Awake runs or when Awake returns early. The fill methods set members on these
	/// existing objects. The shop and block-upgrade methods are the exception: they assign new
	/// lists into their objects.
	/// </summary>
	public GameCfg.MapCfg m_mapCfg					= new GameCfg.MapCfg();			//地图配置
	/// <summary>
	/// The position in this list is the level index that getCurrentLevelCfg uses. levelCfg appends
	/// 50 entries, so valid indices run from 0 to 49, and the entry written under the //1 marker
	/// lands at index 0.
	/// </summary>
	public List<GameCfg.LevelCfg> m_levelCfgList	= new List<GameCfg.LevelCfg>();	//关卡配置列表
	/// <summary>
	/// Filled by blockCfg with seven timing values. The remaining BlockCfg members keep whatever
	/// BlockCfg itself starts them at.
	/// </summary>
	public GameCfg.BlockCfg m_blockCfg				= new GameCfg.BlockCfg();		//方块配置
	public GameCfg.ItemCfg m_itemCfg				= new GameCfg.ItemCfg();		//道具配置
	public GameCfg.BattleCfg m_battleCfg			= new GameCfg.BattleCfg();		//战斗配置
	/// <summary>
	/// Despite the List suffix, this is a single SkillCfg. skillCfg adds one SkillItemCfg per skill
	/// type into its m_skillDic.
	/// </summary>
	public GameCfg.SkillCfg m_skillCfgList			= new GameCfg.SkillCfg();		//技能配置
	/// <summary>
	/// shopGoodsCfg assigns seven new lists into this object on every call, instead of adding to
	/// the lists already there.
	/// </summary>
	public GameCfg.ShopGoodsCfg m_shopGoodsCfg		= new GameCfg.ShopGoodsCfg();	//商铺商品配置
	/// <summary>
	/// Filled by blockUpgradeCfg with a top block level and one damage value per level.
	/// </summary>
	public GameCfg.BlockLevelDmgCfg m_blockLevelDmgCfg = new GameCfg.BlockLevelDmgCfg();//方块升级伤害配置

	//获取当前关卡配置
	public GameCfg.LevelCfg getCurrentLevelCfg()
	{
		// Uses the current level directly as a list position, so it has to fall in 0..49. Any
		// other value makes List throw ArgumentOutOfRangeException. A null BattleLogic.Instance
		// throws NullReferenceException before any indexing happens.
		return m_levelCfgList[BattleLogic.Instance.getCurrentLevel()];
	}

	//地图配置
	void mapCfg()
	{
		// Only these two map values are set. Other MapCfg members keep the values MapCfg gives
		// them.
		m_mapCfg.m_wc = 5;
		m_mapCfg.m_hc = 8;
	}

	//方块配置
	void blockCfg()
	{
		// Five display and animation timings for block moves, combo matching and on-screen texts.
		// The two set apart below are control timings.
		m_blockCfg.m_moveTime				= 0.35f;
		m_blockCfg.m_comboMatchTime			= 0.8f;
		m_blockCfg.m_comboTextShowTime		= 2f;
		m_blockCfg.m_matchFailedShowTime	= 0.5f;
		m_blockCfg.m_flushColorBlockTextShowTime	= 2f;

		// The match-tips cooldown of 4 is four times the failed-match delay of 1. Both values are
		// only stored here, and whatever reads m_blockCfg decides how they are used.
		m_blockCfg.m_ctrlMatchTipsCDTime	= 4f;
		m_blockCfg.m_matchFailedDelayTime	= 1f;
	}

	//关卡配置
	void levelCfg()
	{
		//1
		{
			// Each level entry follows the same pattern. A new LevelCfg is built in its own brace
			// block, so the name tempCfg can be reused without levels sharing one object. The
			// entry gets a type and subtype; disc speed, HP and coin value; six disc color weights
			// including e_while; count, pass count and spawn interval; and five block color
			// weights without e_while. Then it is appended to the list. In this table, each
			// e_noCol entry puts all disc weight on e_while, and each e_haveCol entry gives
			// e_while a weight of 0.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 25;
			tempCfg.m_discCoinValue			= 5;

			// Every color is added even when its weight is 0, so each level's dictionary holds the
			// same set of keys. Dictionary.Add throws ArgumentException if one block adds the same
			// color twice.
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			// Five discs with a 1.2 interval. m_discPassCount is 1 in every entry of this table.
			tempCfg.m_discCount				= 5;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.2f;

			// The four nonzero block weights add to 100 and e_puiple is 0, so purple gets no block
			// weight in the first level. The block dictionary has no e_while key, unlike the disc
			// dictionary.
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			// Append order defines the level index. Inserting or removing a block here shifts
			// every later level by one position, and the numbered markers no longer match their
			// positions.
			m_levelCfgList.Add(tempCfg);
		}

		//2
		{
			// Index 1: speed halves to 0.5, HP rises from 25 to 30, and the count rises from 5 to
			// 8 with a slower 1.8 interval. The zero block weight moves from e_puiple to e_red,
			// and the other four colors stay at 25 each.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 0.5f;
			tempCfg.m_discHp				= 30;
			tempCfg.m_discCoinValue			= 5;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 8;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.8f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,25);
			m_levelCfgList.Add(tempCfg);
		}

		//3
		{
			// Index 2: HP 35 and 11 discs. This time e_blue is the block color held at 0, so
			// across indices 1 to 4 the zeroed block color walks red, blue, yellow, green.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 0.5f;
			tempCfg.m_discHp				= 35;
			tempCfg.m_discCoinValue			= 5;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 11;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.8f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,25);
			m_levelCfgList.Add(tempCfg);
		}

		//4
		{
			// Index 3: HP 40 and 14 discs, continuing the +5 HP and +3 count steps that run
			// through indices 1 to 4. e_yellow is the zeroed block color.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 0.5f;
			tempCfg.m_discHp				= 40;
			tempCfg.m_discCoinValue			= 5;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 14;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.8f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,25);
			m_levelCfgList.Add(tempCfg);
		}

		//5
		{
			// Index 4: the last entry of the +5 HP, +3 count run, reaching 45 HP and 17 discs at
			// speed 0.5. e_green is the zeroed block color, and all disc weight stays on e_while.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 0.5f;
			tempCfg.m_discHp				= 45;
			tempCfg.m_discCoinValue			= 5;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 17;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.8f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,25);
			m_levelCfgList.Add(tempCfg);
		}

		//6
		{
			// Index 5: the first e_haveCol entry. Disc weight moves off e_while and is split 25
			// each across red, blue, yellow and green. Block weights use the same four colors at
			// 25 each, with e_puiple at 0. HP drops back to 25 while the count rises to 20 at a
			// 1.7 interval.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 0.6f;
			tempCfg.m_discHp				= 25;
			tempCfg.m_discCoinValue			= 5;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 20;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.7f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			m_levelCfgList.Add(tempCfg);
		}

		//7
		{
			// Index 6: the same color weights as index 5. Only speed (0.6 to 0.8), HP (25 to 30)
			// and interval (1.7 to 1.5) change, and the count stays at 20.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 0.8f;
			tempCfg.m_discHp				= 30;
			tempCfg.m_discCoinValue			= 5;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 20;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.5f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			m_levelCfgList.Add(tempCfg);
		}
			
		//8
		{
			// Index 7: back to e_noCol with all disc weight on e_while. Speed 1, HP 43, 17 discs
			// at 1.2. Block weights match index 1: red 0, the rest 25.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 43;
			tempCfg.m_discCoinValue			= 5;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 17;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.2f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,25);
			m_levelCfgList.Add(tempCfg);
		}
			
		//9
		{
			// Index 8: e_haveCol, and purple enters the disc weights at 8 against 23 for each of
			// the other four colors (4×23+8 = 100). Block weights are an even 20 across all five
			// colors.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 0.6f;
			tempCfg.m_discHp				= 30;
			tempCfg.m_discCoinValue			= 5;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 17;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.7f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,20);
			m_levelCfgList.Add(tempCfg);
		}
			
		//10
		{
			// Index 9 is the first e_boss_level. It has a single disc (m_discCount 1) with HP 500
			// and a coin value of 50, ten times the normal 5. Because it is e_noCol, disc weight
			// is all on e_while, and blocks are an even 20 each. Boss entries recur at indices 9,
			// 19, 29, 39 and 49.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_boss_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 0.5f;
			tempCfg.m_discHp				= 500;
			tempCfg.m_discCoinValue			= 50;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 1;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.8f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,20);
			m_levelCfgList.Add(tempCfg);
		}
			
		//11
		{
			// Index 10: the coin value rises to 6 here and stays there through index 18; index 19
			// is a boss at 100. Disc and block weights are identical, with e_red at 8 and the
			// other four colors at 23, so red is the scarce color on both sides.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 0.8f;
			tempCfg.m_discHp				= 30;
			tempCfg.m_discCoinValue			= 6;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 15;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.5f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,23);
			m_levelCfgList.Add(tempCfg);
		}
			
		//12
		{
			// Index 11: same scheme as index 10, but the scarce color at 8 is e_blue in both
			// dictionaries. Speed 1 and a 1.2 interval make this entry quicker than index 10's 0.8
			// speed and 1.5 interval.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 35;
			tempCfg.m_discCoinValue			= 6;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 15;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.2f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,23);
			m_levelCfgList.Add(tempCfg);
		}
			
		//13
		{
			// Index 12: e_noCol with HP 50. Block weights of 23, 22, 10, 22, 23 still add to 100,
			// making e_yellow the least weighted block.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 50;
			tempCfg.m_discCoinValue			= 6;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 17;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.2f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,22);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,10);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,22);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,23);
			m_levelCfgList.Add(tempCfg);
		}
			
		//14
		{
			// Index 13: HP 55 and one disc fewer than index 12 (16). The block weights rotate so
			// e_green gets the 10, and 22+23+23+10+22 = 100.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 55;
			tempCfg.m_discCoinValue			= 6;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 16;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.2f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,22);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,10);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,22);
			m_levelCfgList.Add(tempCfg);
		}
			
		//15
		{
			// Index 14: e_haveCol with e_yellow as the scarce color at 8 in both the disc and
			// block weights. HP 40, 15 discs at 1.2.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 40;
			tempCfg.m_discCoinValue			= 6;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 15;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.2f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,23);
			m_levelCfgList.Add(tempCfg);
		}

		//16
		{
			// Index 15: the scarce color moves to e_green at 8 on both sides. Speed rises to 1.2
			// and the interval shortens to 1.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1.2f;
			tempCfg.m_discHp				= 40;
			tempCfg.m_discCoinValue			= 6;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 15;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,23);
			m_levelCfgList.Add(tempCfg);
		}

		//17
		{
			// Index 16: keeps index 15's speed and HP, spreads both dictionaries evenly at 20 per
			// color, and adds three discs for 18 in total.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1.2f;
			tempCfg.m_discHp				= 40;
			tempCfg.m_discCoinValue			= 6;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 18;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,20);
			m_levelCfgList.Add(tempCfg);
		}

		//18
		{
			// Index 17: e_noCol, speed 1.3, HP 48, and 20 discs at 0.9, the shortest interval so
			// far. Block weights of 10, 22, 22, 24, 22 make red the least weighted block.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 1.3f;
			tempCfg.m_discHp				= 48;
			tempCfg.m_discCoinValue			= 6;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 20;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 0.9f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,10);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,22);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,22);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,24);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,22);
			m_levelCfgList.Add(tempCfg);
		}

		//19
		{
			// Index 18: e_haveCol at speed 1.3 but with HP down to 30. 20 discs at 0.9, with an
			// even 20 per color in both dictionaries.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1.3f;
			tempCfg.m_discHp				= 30;
			tempCfg.m_discCoinValue			= 6;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 20;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 0.9f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,20);
			m_levelCfgList.Add(tempCfg);
		}

		//20
		{
			// Index 19, the second boss: e_haveCol with all disc weight on e_red (100, others 0),
			// HP 1300 and a coin value of 100. Block weights favor red at 50, and the remaining 50
			// is split 13, 13, 12, 12.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_boss_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 0.7f;
			tempCfg.m_discHp				= 1300;
			tempCfg.m_discCoinValue			= 100;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,100);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 1;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.6f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,50);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,13);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,13);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,12);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,12);
			m_levelCfgList.Add(tempCfg);
		}

		//21
		{
			// Index 20: the coin value steps to 7 for indices 20 to 28, and HP jumps to 85 at a
			// slow 0.6 speed. Disc weights of 30, 25, 25, 10, 10 and block weights of 40, 25, 25,
			// 10, 0 each total 100, with red highest on both sides.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 0.6f;
			tempCfg.m_discHp				= 85;
			tempCfg.m_discCoinValue			= 7;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,30);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,10);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,10);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 20;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.7f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,40);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,10);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			m_levelCfgList.Add(tempCfg);
		}

		//22
		{
			// Index 21: green discs are weighted 0 while green blocks get 30, and red blocks are 0
			// while red discs get 15. HP 115, 15 discs at 1.6.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 0.7f;
			tempCfg.m_discHp				= 115;
			tempCfg.m_discCoinValue			= 7;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,15);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,30);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,35);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 15;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.6f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,30);
			m_levelCfgList.Add(tempCfg);
		}

		//23
		{
			// Index 22: purple discs and yellow blocks are weighted 0. Disc weights of 30, 20, 15,
			// 35 total 100. HP 130 is the highest non-boss value up to this point.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 0.9f;
			tempCfg.m_discHp				= 130;
			tempCfg.m_discCoinValue			= 7;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,30);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,15);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,35);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 15;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.4f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,30);
			m_levelCfgList.Add(tempCfg);
		}

		//24
		{
			// Index 23: e_noCol, HP 110, 18 discs at 1.3. Block weights of 10, 10, 20, 30, 30 lean
			// toward green and purple.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 110;
			tempCfg.m_discCoinValue			= 7;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 18;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.3f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,10);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,10);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,30);
			m_levelCfgList.Add(tempCfg);
		}

		//25
		{
			// Index 24: the disc and block weights pick different scarce colors: e_blue at 8 for
			// discs, but e_green at 8 for blocks. HP 72, 18 discs at 1.3.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 72;
			tempCfg.m_discCoinValue			= 7;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 18;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.3f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,23);
			m_levelCfgList.Add(tempCfg);
		}

		//26
		{
			// Index 25: e_noCol, HP 125, 15 discs at 1.2. Block weights of 30, 30, 10, 20, 10
			// favor red and blue.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 125;
			tempCfg.m_discCoinValue			= 7;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 15;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.2f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,10);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,10);
			m_levelCfgList.Add(tempCfg);
		}

		//27
		{
			// Index 26: as in index 24, the scarce colors differ: e_blue at 8 among discs and
			// e_red at 8 among blocks. HP 80, 15 discs at 1.2.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 80;
			tempCfg.m_discCoinValue			= 7;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,23);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 15;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.2f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,23);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,23);
			m_levelCfgList.Add(tempCfg);
		}

		//28
		{
			// Index 27: speed 1.3 with HP 50, 17 discs at 0.9, and an even 20 per color in both
			// dictionaries.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1.3f;
			tempCfg.m_discHp				= 50;
			tempCfg.m_discCoinValue			= 7;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 17;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 0.9f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,20);
			m_levelCfgList.Add(tempCfg);
		}

		//29
		{
			// Index 28: e_noCol, HP 140, 20 discs at 1.2. Green is the least weighted block at 5,
			// against 20, 30, 30 and 15 for the others.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 140;
			tempCfg.m_discCoinValue			= 7;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 20;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.2f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,5);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,15);
			m_levelCfgList.Add(tempCfg);
		}

		//30
		{
			// Index 29, the third boss: one disc with all weight on e_blue, HP 2300 and a coin
			// value of 150. Blocks weight blue at 50 and split the other 50 as 12, 12, 13, 13.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_boss_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 0.5f;
			tempCfg.m_discHp				= 2300;
			tempCfg.m_discCoinValue			= 150;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,100);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 1;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.8f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,12);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,50);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,12);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,13);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,13);
			m_levelCfgList.Add(tempCfg);
		}

		//31
		{
			// Index 30: a coin value of 8 applies to indices 30 to 38. HP 110, 15 discs at 1.5,
			// even 20 disc weights, and block weights of 25 with e_blue at 0.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 0.8f;
			tempCfg.m_discHp				= 110;
			tempCfg.m_discCoinValue			= 8;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 15;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.5f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,25);
			m_levelCfgList.Add(tempCfg);
		}
			
		//32
		{
			// Index 31: e_noCol, HP 160, 17 discs at 1.3. Blue is the least weighted block at 5
			// (30+5+15+20+30 = 100).
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 160;
			tempCfg.m_discCoinValue			= 8;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 17;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.3f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,5);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,15);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,30);
			m_levelCfgList.Add(tempCfg);
		}
			
		//33
		{
			// Index 32: e_haveCol, HP 125, and even 20 disc weights. Yellow blocks are held at 0
			// and the rest are at 25.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 125;
			tempCfg.m_discCoinValue			= 8;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 17;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.3f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,25);
			m_levelCfgList.Add(tempCfg);
		}
			
		//34
		{
			// Index 33: e_noCol, HP 175, 20 discs at 1.3. Yellow is the least weighted block at 5,
			// against 30, 20, 30 and 15.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 175;
			tempCfg.m_discCoinValue			= 8;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 20;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.3f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,5);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,15);
			m_levelCfgList.Add(tempCfg);
		}
			
		//35
		{
			// Index 34: a three-tier split with 34 for purple, 25 for two colors and 8 for two
			// (34+25+25+8+8 = 100). Discs and blocks both put the 34 on purple but place their 8s
			// on different colors.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 135;
			tempCfg.m_discCoinValue			= 8;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,34);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 15;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.3f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,34);
			m_levelCfgList.Add(tempCfg);
		}
			
		//36
		{
			// Index 35: the same 34/25/25/8/8 split, with green at 34 on both sides. The two 8s
			// fall on blue and yellow for discs, and on red and purple for blocks. HP 155.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 155;
			tempCfg.m_discCoinValue			= 8;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,34);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 15;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.3f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,34);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,8);
			m_levelCfgList.Add(tempCfg);
		}
			
		//37
		{
			// Index 36: e_noCol at speed 1.2, HP 210, 17 discs at 1.0. Block weights of 5, 15, 20,
			// 30, 30 make red the least weighted block.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 1.2f;
			tempCfg.m_discHp				= 210;
			tempCfg.m_discCoinValue			= 8;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 17;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.0f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,5);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,15);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,30);
			m_levelCfgList.Add(tempCfg);
		}
			
		//38
		{
			// Index 37: e_noCol, HP 245, 20 discs at 1.3. Purple is the least weighted block at 5,
			// against 15, 30, 30 and 20.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 1f;
			tempCfg.m_discHp				= 245;
			tempCfg.m_discCoinValue			= 8;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 20;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1.3f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,15);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,5);
			m_levelCfgList.Add(tempCfg);
		}
			
		//39
		{
			// Index 38: the fastest non-boss entry so far at speed 1.5, with the shortest interval
			// so far at 0.7, balanced by HP 100. Weights are an even 20 in both dictionaries.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1.5f;
			tempCfg.m_discHp				= 100;
			tempCfg.m_discCoinValue			= 8;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 15;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 0.7f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,20);
			m_levelCfgList.Add(tempCfg);
		}
			
		//40
		{
			// Index 39, the fourth boss: m_discCount 2 with a 4.5 interval, m_discHp 2500 and a
			// coin value of 200. Because it is e_noCol, disc weight is only on e_while. Blocks
			// weight yellow, green and purple at 28 each and red and blue at 8.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_boss_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 0.5f;
			tempCfg.m_discHp				= 2500;
			tempCfg.m_discCoinValue			= 200;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 2;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 4.5f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,28);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,28);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,28);
			m_levelCfgList.Add(tempCfg);
		}

		//41
		{
			// Index 40: a coin value of 9 holds for indices 40 to 48. HP leaps to 300 at speed
			// 1.2, with 15 discs at 1.0. Green discs and blue blocks are weighted 0.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1.2f;
			tempCfg.m_discHp				= 300;
			tempCfg.m_discCoinValue			= 9;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,15);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,35);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,30);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 15;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,20);
			m_levelCfgList.Add(tempCfg);
		}

		//42
		{
			// Index 41: HP 350, 17 discs at 1.0. The disc and block weights are exactly those of
			// index 22, with purple discs and yellow blocks at 0.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1.2f;
			tempCfg.m_discHp				= 350;
			tempCfg.m_discCoinValue			= 9;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,30);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,15);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,35);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 17;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,30);
			m_levelCfgList.Add(tempCfg);
		}

		//43
		{
			// Index 42: 20 discs at 0.9 and speed 1.3 with HP 300. Yellow takes the 34 on both
			// sides. The 8s fall on red and purple for discs, and on blue and green for blocks.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1.3f;
			tempCfg.m_discHp				= 300;
			tempCfg.m_discCoinValue			= 9;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,34);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 20;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 0.9f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,34);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,25);
			m_levelCfgList.Add(tempCfg);
		}

		//44
		{
			// Index 43: e_noCol at speed 1.4, HP 400, 17 discs at 0.9. Red is the least weighted
			// block at 5, against 15, 30, 30 and 20.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 1.4f;
			tempCfg.m_discHp				= 400;
			tempCfg.m_discCoinValue			= 9;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 17;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 0.9f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,5);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,15);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,20);
			m_levelCfgList.Add(tempCfg);
		}

		//45
		{
			// Index 44: HP 350, 15 discs at 1.0. Green holds 34 in both dictionaries. The 8s sit
			// on red and blue among discs, and on yellow and purple among blocks.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1.2f;
			tempCfg.m_discHp				= 350;
			tempCfg.m_discCoinValue			= 9;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,34);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 15;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,34);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,8);
			m_levelCfgList.Add(tempCfg);
		}
			
		//46
		{
			// Index 45: HP 370, 18 discs at 1.0. Purple is the 34 on both sides, with 8s on blue
			// and yellow for discs and on red and green for blocks.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1.2f;
			tempCfg.m_discHp				= 370;
			tempCfg.m_discCoinValue			= 9;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,34);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 18;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 1f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,34);
			m_levelCfgList.Add(tempCfg);
		}
			
		//47
		{
			// Index 46: e_noCol with HP 430, the highest non-boss value in the table, and 20 discs
			// at 0.9. Blue is the least weighted block at 5.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_noCol;

			tempCfg.m_discMoveSpeed			= 1.3f;
			tempCfg.m_discHp				= 430;
			tempCfg.m_discCoinValue			= 9;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,100);
			tempCfg.m_discCount				= 20;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 0.9f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,20);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,5);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,15);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,30);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,30);
			m_levelCfgList.Add(tempCfg);
		}

		//48
		{
			// Index 47: speed 1.4, HP 380, 18 discs at 0.9. Red is the 34 in both dictionaries,
			// with 8s on yellow and green for discs and on blue and purple for blocks.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1.4f;
			tempCfg.m_discHp				= 380;
			tempCfg.m_discCoinValue			= 9;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,34);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 18;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 0.9f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,34);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,8);
			m_levelCfgList.Add(tempCfg);
		}
			
		//49
		{
			// Index 48: the last non-boss entry, with speed 1.5, HP 380 and 20 discs at 0.8. Blue
			// is the 34 on both sides, with 8s on green and purple for discs and on red and yellow
			// for blocks.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_general_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 1.5f;
			tempCfg.m_discHp				= 380;
			tempCfg.m_discCoinValue			= 9;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,34);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,25);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,8);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 20;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 0.8f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,34);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,8);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,25);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,25);
			m_levelCfgList.Add(tempCfg);
		}
			
		//50
		{
			// Index 49, the final boss and last list entry: two discs 4.5 apart, HP 4500 and a
			// coin value of 250. Disc weight is split 50/50 between yellow and green. Blocks also
			// favor yellow and green at 35 each, with 10 for each of the other three colors.
			GameCfg.LevelCfg tempCfg		= new GameCfg.LevelCfg();
			tempCfg.m_type					= GameDeclare.ELevelType.e_boss_level;
			tempCfg.m_subType				= GameDeclare.ELevelSubType.e_haveCol;

			tempCfg.m_discMoveSpeed			= 0.5f;
			tempCfg.m_discHp				= 4500;
			tempCfg.m_discCoinValue			= 250;

			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,50);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,50);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,0);
			tempCfg.m_discRateDict.Add(GameDeclare.EDiscAndBlockColor.e_while,0);
			tempCfg.m_discCount				= 2;
			tempCfg.m_discPassCount			= 1;
			tempCfg.m_discGenIntervalTime	= 4.5f;

			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_red,10);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_blue,10);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_yellow,35);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_green,35);
			tempCfg.m_blockRateDict.Add(GameDeclare.EDiscAndBlockColor.e_puiple,10);
			// After this append the list holds 50 entries, so getCurrentLevelCfg throws for any
			// level index of 50 or more.
			m_levelCfgList.Add(tempCfg);
		}
	}

	//道具配置
	void itemCfg()
	{
		// Six per-item durations, one for each ItemCfg timer field, spread from 1 to 6 with no two
		// equal.
		m_itemCfg.m_dansehuliTime	= 5f;
		m_itemCfg.m_huashanTime		= 1f;
		m_itemCfg.m_qingjiuTime		= 2f;
		m_itemCfg.m_shaungseyuTime	= 3f;
		m_itemCfg.m_tiangouTime		= 4f;
		m_itemCfg.m_yinghuazhadanTime = 6f;

		// Caps the number of items shown at once at six, the same as the number of timer fields
		// set above.
		m_itemCfg.m_maxShowItemCount	= 6;//最大显示道具个数
	}

	//战斗配置
	void battleCfg()
	{
		// Bullet speed 12 with a maximum lifetime of 8. If speed is measured per unit of that same
		// time, a bullet can travel at most 12×8 = 96 before its lifetime ends.
		m_battleCfg.m_bulletSpeed			= 12f;
		m_battleCfg.m_bulletMaxLiveTime		= 8f;
		// m_attackNoMatch and the two damage coefficients (3 and 2) are only stored here. The code
		// that reads m_battleCfg decides how they combine.
		m_battleCfg.m_attackNoMatch			= 0.5f;
		m_battleCfg.m_bulletDmgCoefficientA	= 3f;
		m_battleCfg.m_bulletDmgCoefficientB	= 2f;
	}

	//技能配置
	void skillCfg()
	{
		//1 火焰技能
		{
			// Flame skill: one SkillItemCfg whose m_skillPropertyDict is keyed by skill level 1 to
			// 10, unlike the zero-based level list. m_skillMaxIndex of 10 matches the highest key,
			// so a lookup with 0 or 11 finds no entry.
			GameCfg.SkillItemCfg tempCfg1	= new GameCfg.SkillItemCfg();
			tempCfg1.m_skillType			= GameDeclare.ESkillColorType.e_redFlameSkill;
			tempCfg1.m_skillMaxIndex		= 10;

			//1
			{
				// Flame level 1. m_durationTime is 0 at every flame level. m_range grows 0.5, 0.7,
				// 0.9 and so on up to 2.4, and m_rate rises by one every two levels
				// (1,1,2,2,...,5,5).
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;
				tempProperty.m_durationTime			= 0f;
				tempProperty.m_range				= 0.5f;
				tempProperty.m_rate					= 1;
				tempCfg1.m_skillPropertyDict.Add(1, tempProperty);
			}

			//2
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;
				tempProperty.m_durationTime			= 0f;
				tempProperty.m_range				= 0.7f;
				tempProperty.m_rate					= 1;
				tempCfg1.m_skillPropertyDict.Add(2, tempProperty);
			}

			//3
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;
				tempProperty.m_durationTime			= 0f;
				tempProperty.m_range				= 0.9f;
				tempProperty.m_rate					= 2;
				tempCfg1.m_skillPropertyDict.Add(3, tempProperty);
			}

			//4
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;
				tempProperty.m_durationTime			= 0f;
				tempProperty.m_range				= 1.1f;
				tempProperty.m_rate					= 2;
				tempCfg1.m_skillPropertyDict.Add(4, tempProperty);
			}

			//5
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;
				tempProperty.m_durationTime			= 0f;
				tempProperty.m_range				= 1.3f;
				tempProperty.m_rate					= 3;
				tempCfg1.m_skillPropertyDict.Add(5, tempProperty);
			}

			//6
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;
				tempProperty.m_durationTime			= 0f;
				// The range step from level 5 to level 6 is 0.3 (1.3 to 1.6), the only flame range
				// step that is not 0.2.
				tempProperty.m_range				= 1.6f;
				tempProperty.m_rate					= 3;
				tempCfg1.m_skillPropertyDict.Add(6, tempProperty);
			}

			//7
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;
				tempProperty.m_durationTime			= 0f;
				tempProperty.m_range				= 1.8f;
				tempProperty.m_rate					= 4;
				tempCfg1.m_skillPropertyDict.Add(7, tempProperty);
			}

			//8
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;
				tempProperty.m_durationTime			= 0f;
				tempProperty.m_range				= 2.0f;
				tempProperty.m_rate					= 4;
				tempCfg1.m_skillPropertyDict.Add(8, tempProperty);
			}

			//9
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				// m_resultNum steps up from 2 to 3 only here, for levels 9 and 10.
				tempProperty.m_resultNum			= 3f;
				tempProperty.m_durationTime			= 0f;
				tempProperty.m_range				= 2.2f;
				tempProperty.m_rate					= 5;
				tempCfg1.m_skillPropertyDict.Add(9, tempProperty);
			}

			//10
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 3f;
				tempProperty.m_durationTime			= 0f;
				tempProperty.m_range				= 2.4f;
				tempProperty.m_rate					= 5;
				tempCfg1.m_skillPropertyDict.Add(10, tempProperty);
			}

			// Keyed by m_skillType. Dictionary.Add throws ArgumentException on a repeated key, so
			// a second skillCfg call on the same instance fails at this line.
			m_skillCfgList.m_skillDic.Add(tempCfg1.m_skillType, tempCfg1);
		}

		//2 毒
		{
			// Poison skill. m_resultNum and m_rate both equal the level number (level 7 gives 7
			// and 7), and m_range follows the flame sequence from 0.5 to 2.4. m_durationTime is 3
			// for levels 1 to 4, 4 for levels 5 to 9 and 5 at level 10.
			GameCfg.SkillItemCfg tempCfg1	= new GameCfg.SkillItemCfg();
			tempCfg1.m_skillType			= GameDeclare.ESkillColorType.e_greenToxicosisSkill;
			tempCfg1.m_skillMaxIndex		= 10;

			//1
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 1f;		//伤害
				tempProperty.m_durationTime			= 3f;
				tempProperty.m_range				= 0.5f;
				tempProperty.m_rate					= 1;
				tempCfg1.m_skillPropertyDict.Add(1, tempProperty);
			}

			//2
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;
				tempProperty.m_durationTime			= 3f;
				tempProperty.m_range				= 0.7f;
				tempProperty.m_rate					= 2;
				tempCfg1.m_skillPropertyDict.Add(2, tempProperty);
			}

			//3
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 3f;
				tempProperty.m_durationTime			= 3f;
				tempProperty.m_range				= 0.9f;
				tempProperty.m_rate					= 3;
				tempCfg1.m_skillPropertyDict.Add(3, tempProperty);
			}

			//4
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 4f;
				tempProperty.m_durationTime			= 3f;
				tempProperty.m_range				= 1.1f;
				tempProperty.m_rate					= 4;
				tempCfg1.m_skillPropertyDict.Add(4, tempProperty);
			}

			//5
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 5f;
				tempProperty.m_durationTime			= 4f;
				tempProperty.m_range				= 1.3f;
				tempProperty.m_rate					= 5;
				tempCfg1.m_skillPropertyDict.Add(5, tempProperty);
			}

			//6
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 6f;
				tempProperty.m_durationTime			= 4f;
				tempProperty.m_range				= 1.6f;
				tempProperty.m_rate					= 6;
				tempCfg1.m_skillPropertyDict.Add(6, tempProperty);
			}

			//7
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 7f;
				tempProperty.m_durationTime			= 4f;
				tempProperty.m_range				= 1.8f;
				tempProperty.m_rate					= 7;
				tempCfg1.m_skillPropertyDict.Add(7, tempProperty);
			}

			//8
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 8f;
				tempProperty.m_durationTime			= 4f;
				tempProperty.m_range				= 2.0f;
				tempProperty.m_rate					= 8;
				tempCfg1.m_skillPropertyDict.Add(8, tempProperty);
			}

			//9
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 9f;
				tempProperty.m_durationTime			= 4f;
				tempProperty.m_range				= 2.2f;
				tempProperty.m_rate					= 9;
				tempCfg1.m_skillPropertyDict.Add(9, tempProperty);
			}

			//10
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 10f;
				tempProperty.m_durationTime			= 5f;
				tempProperty.m_range				= 2.4f;
				tempProperty.m_rate					= 10;
				tempCfg1.m_skillPropertyDict.Add(10, tempProperty);
			}

			m_skillCfgList.m_skillDic.Add(tempCfg1.m_skillType, tempCfg1);
		}

		//3 昏
		{
			// Dizzy skill. m_range stays 0.5 at all ten levels while the stun time grows from 0.5
			// to 1.4. m_resultNum and m_rate move together: 1 for levels 1 to 4, 2 for levels 5 to
			// 9 and 3 at level 10.
			GameCfg.SkillItemCfg tempCfg1	= new GameCfg.SkillItemCfg();
			tempCfg1.m_skillType			= GameDeclare.ESkillColorType.e_puipleDizzySkill;
			tempCfg1.m_skillMaxIndex		= 10;

			//1
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 1f;
				tempProperty.m_durationTime			= 0.5f;		//昏迷时间
				tempProperty.m_range				= 0.5f;
				tempProperty.m_rate					= 1;
				tempCfg1.m_skillPropertyDict.Add(1, tempProperty);
			}

			//2
			{
				// Level 2 carries the same four values as level 1, so going from level 1 to level
				// 2 changes none of this skill's numbers.
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 1f;
				tempProperty.m_durationTime			= 0.5f;		//昏迷时间
				tempProperty.m_range				= 0.5f;
				tempProperty.m_rate					= 1;
				tempCfg1.m_skillPropertyDict.Add(2, tempProperty);
			}

			//3
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 1f;
				tempProperty.m_durationTime			= 0.7f;		//昏迷时间
				tempProperty.m_range				= 0.5f;
				tempProperty.m_rate					= 1;
				tempCfg1.m_skillPropertyDict.Add(3, tempProperty);
			}

			//4
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 1f;
				tempProperty.m_durationTime			= 0.8f;		//昏迷时间
				tempProperty.m_range				= 0.5f;
				tempProperty.m_rate					= 1;
				tempCfg1.m_skillPropertyDict.Add(4, tempProperty);
			}

			//5
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;
				tempProperty.m_durationTime			= 0.9f;		//昏迷时间
				tempProperty.m_range				= 0.5f;
				tempProperty.m_rate					= 2;
				tempCfg1.m_skillPropertyDict.Add(5, tempProperty);
			}

			//6
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;
				tempProperty.m_durationTime			= 1f;		//昏迷时间
				tempProperty.m_range				= 0.5f;
				tempProperty.m_rate					= 2;
				tempCfg1.m_skillPropertyDict.Add(6, tempProperty);
			}

			//7
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;
				tempProperty.m_durationTime			= 1.1f;		//昏迷时间
				tempProperty.m_range				= 0.5f;
				tempProperty.m_rate					= 2;
				tempCfg1.m_skillPropertyDict.Add(7, tempProperty);
			}

			//8
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;
				tempProperty.m_durationTime			= 1.2f;		//昏迷时间
				tempProperty.m_range				= 0.5f;
				tempProperty.m_rate					= 2;
				tempCfg1.m_skillPropertyDict.Add(8, tempProperty);
			}

			//9
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;
				tempProperty.m_durationTime			= 1.3f;		//昏迷时间
				tempProperty.m_range				= 0.5f;
				tempProperty.m_rate					= 2;
				tempCfg1.m_skillPropertyDict.Add(9, tempProperty);
			}

			//10 
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 3f;
				tempProperty.m_durationTime			= 1.4f;		//昏迷时间
				tempProperty.m_range				= 0.5f;
				tempProperty.m_rate					= 3;
				tempCfg1.m_skillPropertyDict.Add(10, tempProperty);
			}

			m_skillCfgList.m_skillDic.Add(tempCfg1.m_skillType, tempCfg1);
		}

		//4 冰冻
		{
			// Freeze skill. m_resultNum falls by 0.05 per level from 0.95 to 0.5 (level 5 gives
			// 0.75). m_durationTime is 2 for levels 1 to 4 and 3 from level 5. m_range climbs by
			// 0.1 from 0.5 to 1.4, and m_rate rises every two levels from 1 to 5.
			GameCfg.SkillItemCfg tempCfg1	= new GameCfg.SkillItemCfg();
			tempCfg1.m_skillType			= GameDeclare.ESkillColorType.e_blueFreezeSkill;
			tempCfg1.m_skillMaxIndex		= 10;

			//1
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 0.95f;		//减速比率
				tempProperty.m_durationTime			= 2f;		//控制时间
				tempProperty.m_range				= 0.5f;
				tempProperty.m_rate					= 1;
				tempCfg1.m_skillPropertyDict.Add(1, tempProperty);
			}

			//2
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 0.9f;		
				tempProperty.m_durationTime			= 2f;		//控制时间
				tempProperty.m_range				= 0.6f;
				tempProperty.m_rate					= 1;
				tempCfg1.m_skillPropertyDict.Add(2, tempProperty);
			}

			//3
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 0.85f;		
				tempProperty.m_durationTime			= 2f;		//控制时间
				tempProperty.m_range				= 0.7f;
				tempProperty.m_rate					= 2;
				tempCfg1.m_skillPropertyDict.Add(3, tempProperty);
			}

			//4
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 0.8f;		
				tempProperty.m_durationTime			= 2f;		//控制时间
				tempProperty.m_range				= 0.8f;
				tempProperty.m_rate					= 2;
				tempCfg1.m_skillPropertyDict.Add(4, tempProperty);
			}

			//5
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 0.75f;		
				tempProperty.m_durationTime			= 3f;		//控制时间
				tempProperty.m_range				= 0.9f;
				tempProperty.m_rate					= 3;
				tempCfg1.m_skillPropertyDict.Add(5, tempProperty);
			}

			//6
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 0.7f;		
				tempProperty.m_durationTime			= 3f;		//控制时间
				tempProperty.m_range				= 1f;
				tempProperty.m_rate					= 3;
				tempCfg1.m_skillPropertyDict.Add(6, tempProperty);
			}

			//7
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 0.65f;		
				tempProperty.m_durationTime			= 3f;		//控制时间
				tempProperty.m_range				= 1.1f;
				tempProperty.m_rate					= 4;
				tempCfg1.m_skillPropertyDict.Add(7, tempProperty);
			}

			//8
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 0.6f;		
				tempProperty.m_durationTime			= 3f;		//控制时间
				tempProperty.m_range				= 1.2f;
				tempProperty.m_rate					= 4;
				tempCfg1.m_skillPropertyDict.Add(8, tempProperty);
			}

			//9
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 0.55f;		
				tempProperty.m_durationTime			= 3f;		//控制时间
				tempProperty.m_range				= 1.3f;
				tempProperty.m_rate					= 5;
				tempCfg1.m_skillPropertyDict.Add(9, tempProperty);
			}

			//10
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 0.5f;		
				tempProperty.m_durationTime			= 3f;		//控制时间
				tempProperty.m_range				= 1.4f;
				tempProperty.m_rate					= 5;
				tempCfg1.m_skillPropertyDict.Add(10, tempProperty);
			}

			m_skillCfgList.m_skillDic.Add(tempCfg1.m_skillType, tempCfg1);
		}

		//5 闪电
		{
			// Lightning skill: only m_resultNum and m_rate are set, so m_durationTime and m_range
			// keep whatever values SkillProperty starts with. m_resultNum is 2 through level 9 and
			// 3 at level 10, and m_rate runs 1,1,1,2,2,2,3,3,3,4.
			GameCfg.SkillItemCfg tempCfg1	= new GameCfg.SkillItemCfg();
			tempCfg1.m_skillType			= GameDeclare.ESkillColorType.e_yellowLightingSkill;
			tempCfg1.m_skillMaxIndex		= 10;

			//1
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;		//扣血
				tempProperty.m_rate					= 1;
				tempCfg1.m_skillPropertyDict.Add(1, tempProperty);
			}

			//2
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;		
				tempProperty.m_rate					= 1;
				tempCfg1.m_skillPropertyDict.Add(2, tempProperty);
			}

			//3
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;			
				tempProperty.m_rate					= 1;
				tempCfg1.m_skillPropertyDict.Add(3, tempProperty);
			}

			//4
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;		
				tempProperty.m_rate					= 2;
				tempCfg1.m_skillPropertyDict.Add(4, tempProperty);
			}

			//5
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;		
				tempProperty.m_rate					= 2;
				tempCfg1.m_skillPropertyDict.Add(5, tempProperty);
			}

			//6
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;		
				tempProperty.m_rate					= 2;
				tempCfg1.m_skillPropertyDict.Add(6, tempProperty);
			}

			//7
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;		
				tempProperty.m_rate					= 3;
				tempCfg1.m_skillPropertyDict.Add(7, tempProperty);
			}

			//8
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;		
				tempProperty.m_rate					= 3;
				tempCfg1.m_skillPropertyDict.Add(8, tempProperty);
			}

			//9
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 2f;			
				tempProperty.m_rate					= 3;
				tempCfg1.m_skillPropertyDict.Add(9, tempProperty);
			}

			//10
			{
				GameCfg.SkillProperty tempProperty	= new GameCfg.SkillProperty();
				tempProperty.m_resultNum			= 3f;		
				tempProperty.m_rate					= 4;
				tempCfg1.m_skillPropertyDict.Add(10, tempProperty);
			}

			// After this add, m_skillDic holds five skill types: e_redFlameSkill,
			// e_greenToxicosisSkill, e_puipleDizzySkill, e_blueFreezeSkill and
			// e_yellowLightingSkill, each with ten levels.
			m_skillCfgList.m_skillDic.Add(tempCfg1.m_skillType, tempCfg1);
		}
	}

	//商店商品配置
	public void shopGoodsCfg()
	{
		//方块升级价格
		m_shopGoodsCfg.m_blockUpgradeCostList				= new List<int>();
		// Ten upgrade prices of 500, one per step. Each list in this method gets a new instance
		// first, so calling shopGoodsCfg again rebuilds the lists instead of appending to the old
		// ones.
		m_shopGoodsCfg.m_blockUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_blockUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_blockUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_blockUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_blockUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_blockUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_blockUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_blockUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_blockUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_blockUpgradeCostList.Add(500);

		//技能升级价格
		m_shopGoodsCfg.m_skillUpgradeCostList				= new List<int>();
		// The skill upgrade prices mirror the block ones with ten entries of 500, the same count
		// as the ten levels each skill gets in skillCfg.
		m_shopGoodsCfg.m_skillUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_skillUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_skillUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_skillUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_skillUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_skillUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_skillUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_skillUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_skillUpgradeCostList.Add(500);
		m_shopGoodsCfg.m_skillUpgradeCostList.Add(500);

		//道具购买价格
		m_shopGoodsCfg.m_itemCostList						= new List<int>();
		// Seven prices read by position. Position 0 costs 0, and the values are not sorted: for
		// example, 300 at position 3 and 250 at position 4.
		m_shopGoodsCfg.m_itemCostList.Add(0);
		m_shopGoodsCfg.m_itemCostList.Add(150);
		m_shopGoodsCfg.m_itemCostList.Add(200);
		m_shopGoodsCfg.m_itemCostList.Add(300);
		m_shopGoodsCfg.m_itemCostList.Add(250);
		m_shopGoodsCfg.m_itemCostList.Add(300);
		m_shopGoodsCfg.m_itemCostList.Add(400);

		//道具解锁关卡
		m_shopGoodsCfg.m_itemUnlockLevelList				= new List<int>();
		// Holds the same seven positions as m_itemCostList, and is not sorted either: position 3
		// holds 12 while position 4 holds 8.
		m_shopGoodsCfg.m_itemUnlockLevelList.Add(0);
		m_shopGoodsCfg.m_itemUnlockLevelList.Add(3);
		m_shopGoodsCfg.m_itemUnlockLevelList.Add(5);
		m_shopGoodsCfg.m_itemUnlockLevelList.Add(12);
		m_shopGoodsCfg.m_itemUnlockLevelList.Add(8);
		m_shopGoodsCfg.m_itemUnlockLevelList.Add(15);
		m_shopGoodsCfg.m_itemUnlockLevelList.Add(18);

		//跳关
		m_shopGoodsCfg.m_skipLevelCostList					= new List<int>();
		// Skip costs rise by 1000 per position, from 0 to 4000. Paired with the unlock list below,
		// position 2 has a cost of 2000 and an unlock value of 20.
		m_shopGoodsCfg.m_skipLevelCostList.Add(0);
		m_shopGoodsCfg.m_skipLevelCostList.Add(1000);
		m_shopGoodsCfg.m_skipLevelCostList.Add(2000);
		m_shopGoodsCfg.m_skipLevelCostList.Add(3000);
		m_shopGoodsCfg.m_skipLevelCostList.Add(4000);

		//跳关解锁关卡
		m_shopGoodsCfg.m_skipLevelUnlockList				= new List<int>();
		// Five unlock values (0, 10, 20, 30, 40), the same count as the skip costs above.
		m_shopGoodsCfg.m_skipLevelUnlockList.Add(0);
		m_shopGoodsCfg.m_skipLevelUnlockList.Add(10);
		m_shopGoodsCfg.m_skipLevelUnlockList.Add(20);
		m_shopGoodsCfg.m_skipLevelUnlockList.Add(30);
		m_shopGoodsCfg.m_skipLevelUnlockList.Add(40);

		//角色解锁关卡
		m_shopGoodsCfg.m_characterUnlockList				= new List<int>();
		// Three character unlock values: 0, 10 and 30.
		m_shopGoodsCfg.m_characterUnlockList.Add(0);
		m_shopGoodsCfg.m_characterUnlockList.Add(10);
		m_shopGoodsCfg.m_characterUnlockList.Add(30);

		//皮肤解锁关卡
		m_shopGoodsCfg.m_skinUnlockList						= new List<int>();
		// Four skin unlock values: 0, 20, 30 and 40.
		m_shopGoodsCfg.m_skinUnlockList.Add(0);
		m_shopGoodsCfg.m_skinUnlockList.Add(20);
		m_shopGoodsCfg.m_skinUnlockList.Add(30);
		m_shopGoodsCfg.m_skinUnlockList.Add(40);
	}

	//方块升级伤害配置
	public void blockUpgradeCfg()
	{
		// m_maxBlockLevel is 10, and the damage list below gets exactly ten entries, so positions
		// 0 to 9 exist.
		m_blockLevelDmgCfg.m_maxBlockLevel = 10;
		m_blockLevelDmgCfg.m_dmgLevelList = new List<int>();
		// Damage is three times (position + 1): position 0 gives 3, position 4 gives 15 and
		// position 9 gives 30. The list is newly assigned just above, so re-running this method
		// does not append duplicates.
		m_blockLevelDmgCfg.m_dmgLevelList.Add(3);
		m_blockLevelDmgCfg.m_dmgLevelList.Add(6);
		m_blockLevelDmgCfg.m_dmgLevelList.Add(9);
		m_blockLevelDmgCfg.m_dmgLevelList.Add(12);
		m_blockLevelDmgCfg.m_dmgLevelList.Add(15);
		m_blockLevelDmgCfg.m_dmgLevelList.Add(18);
		m_blockLevelDmgCfg.m_dmgLevelList.Add(21);
		m_blockLevelDmgCfg.m_dmgLevelList.Add(24);
		m_blockLevelDmgCfg.m_dmgLevelList.Add(27);
		m_blockLevelDmgCfg.m_dmgLevelList.Add(30);
	}

	/// <summary>
	/// Unity calls this once when the component loads, ahead of Start. It is the only method here
	/// that sets Instance and runs the fill methods.
	/// </summary>
	void Awake()
	{
		// A second GameCfgInst logs an error and returns without filling its own configs. Instance
		// keeps pointing at the first component, whose data stays in use.
		if (Instance != null) {
			Debug.LogError("Instance != null");
			return;
		}
		// The fill methods below do not read each other's results, so their order does not change
		// any stored value.
		Instance = this;

		//地图
		mapCfg();

		//方块
		blockCfg();

		//关卡
		levelCfg();

		//道具
		itemCfg();

		//战斗
		battleCfg();

		//技能
		skillCfg();

		//商店
		shopGoodsCfg();

		//方块升级
		blockUpgradeCfg();
	}

	// Use this for initialization
	void Start ()
	{
		// Requests 50 frames per second. Unity treats targetFrameRate as a target, and vSync
		// settings can take precedence over it.
		Application.targetFrameRate = 50;

		//设置屏幕永不休眠
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}

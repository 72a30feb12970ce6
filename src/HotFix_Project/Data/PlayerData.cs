/*
 * Stores and reads the player's saved progress and settings in Unity PlayerPrefs, one integer key
 * per value, through paired static get and set methods. Most getters read with a sentinel default,
 * and when the key is missing or holds an out-of-range value they write a starting value back
 * before returning it, so the first read creates the key. Keys are either fixed strings held in
 * the static fields or an enum member's name, alone or with a suffix. The coin methods are the
 * exception: they rely on the default of 0 and never write a starting value.
 */
using UnityEngine;

public static class PlayerData
{
    //当前关卡
    static string m_currentLevelPath = "CurrentLevel";
    //解锁关卡的最高值
    static string m_unlockLevelPath = "UnlockLevel";

    //当前选择角色类型
    static string m_currentCharacterPath = "CurrentCharacter";
    //当前选择皮肤类型
    static string m_currentSkinPath = "CurrentSkin";
    //玩家的金币数量
    static string m_coinPath = "PlayerCoin";

    //声音设置标志
    static string m_soundPath = "GameSoundState";

    //音效声音设置
    static string m_effectSoundPath = "GameEffectSoundState";

    //语言设置
    static string m_lanPath = "CurrentLan";

    /// <summary>
    ///  生成道具数量
    /// </summary>
    /// <returns></returns>
    public static int GetItemCount(GameDeclare.EItemType itemType)
    {
        // Reads with -1 as the default, so any negative stored value counts as unset, including
        // one saved through SetItemCount. For example, a stored -3 is overwritten with 0 and 0 is
        // returned. The key is the bare enum member name, so renaming a member abandons its saved
        // count.
        int val = PlayerPrefs.GetInt(itemType.ToString(), -1);
        if (val < 0)
        {
            PlayerPrefs.SetInt(itemType.ToString(), 0);
            val = 0;
            return val;
        }

        return val;
    }

    public static void SetItemCount(GameDeclare.EItemType itemType, int count)
    {
        PlayerPrefs.SetInt(itemType.ToString(), count);
    }


    /// <summary>
    /// 道具的状态
    /// </summary>
    /// <returns></returns>
    public static int GetItemState(GameDeclare.EItemType type)
    {
        // The key is the member name plus "State". Characters and skins use the same suffix on
        // their own enum names.
        int val = PlayerPrefs.GetInt(type + "State", -1);
        if (val < 0)
        {
            val = 0;
            PlayerPrefs.SetInt(type + "State", val);
            return val;
        }

        return val;
    }
    public static void SetSelectionItem(GameDeclare.EItemType itemType, int state)
    {
        PlayerPrefs.SetInt(itemType + "State", state);
    }

    /// <summary>
    /// 当前关卡数
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentLevel()
    {
        // A fresh save starts at level 0, and that 0 is written back on this first read.
        int val = PlayerPrefs.GetInt(m_currentLevelPath, -1);
        if (val < 0)
        {
            PlayerPrefs.SetInt(m_currentLevelPath, 0);
            val = 0;
            return val;
        }

        return val;
    }

    public static void SetCurrentLevel(int level)
    {
        PlayerPrefs.SetInt(m_currentLevelPath, level);
    }

    /// <summary>
    /// 解锁关卡最高数
    /// </summary>
    /// <returns></returns>
    public static int GetUnlockLevel()
    {
        // Uses the same sentinel pattern as the current level, so the highest unlocked level also
        // starts at 0.
        int val = PlayerPrefs.GetInt(m_unlockLevelPath, -1);
        if (val < 0)
        {
            PlayerPrefs.SetInt(m_unlockLevelPath, 0);
            val = 0;
            return val;
        }

        return val;
    }

    public static void SetUnlockLevel(int level)
    {
        PlayerPrefs.SetInt(m_unlockLevelPath, level);
    }


    /// <summary>
    /// 技能等级
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static int GetColorSkillLevel(GameDeclare.ESkillColorType type)
    {
        // The sentinel is -10 and only values below -1 are reset, so -1 is a valid stored level.
        // On a fresh save -10 is read, -1 is stored and returned; a stored 0 or -1 is returned
        // unchanged.
        int val = PlayerPrefs.GetInt(type.ToString(), -10);
        if (val < -1)
        {
            PlayerPrefs.SetInt(type.ToString(), -1);
            val = -1;
            return val;
        }

        return val;
    }

    public static void SetSkillLevel(GameDeclare.ESkillColorType type, int level)
    {
        PlayerPrefs.SetInt(type.ToString(), level);
    }


    /// <summary>
    /// 基础方块等级
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static int GetColorBlockLevel(GameDeclare.EDiscAndBlockColor type)
    {
        // The key is the colour name plus "Level", kept apart from the "Dmg" key below for the
        // same colour. Both use the same enum.
        int val = PlayerPrefs.GetInt(type.ToString() + "Level", -1);
        if (val < 0)
        {
            PlayerPrefs.SetInt(type.ToString() + "Level", 0);
            val = 0;
            return val;
        }

        return val;
    }

    public static void SetBlockLevel(GameDeclare.EDiscAndBlockColor type, int level)
    {
        PlayerPrefs.SetInt(type.ToString() + "Level", level);
    }

    /// <summary>
    /// 基础方块当前的伤害
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static int GetBlockCurrentDmg(GameDeclare.EDiscAndBlockColor type)
    {
        // Unlike the other counters, damage starts at 1. A missing key reads -1, then 1 is stored
        // and returned.
        int val = PlayerPrefs.GetInt(type.ToString() + "Dmg", -1);
        if (val < 0)
        {
            PlayerPrefs.SetInt(type.ToString() + "Dmg", 1);
            val = 1;
            return val;
        }

        return val;
    }

    public static void SetBlockDmg(GameDeclare.EDiscAndBlockColor type, int level)
    {
        PlayerPrefs.SetInt(type.ToString() + "Dmg", level);
    }

    /// <summary>
    /// 角色类型
    /// </summary>
    /// <returns></returns>
    public static GameDeclare.ECharacterType GetCurrentCharacterType()
    {
        // There is no early return here: a missing value is replaced by e_man, saved, and then
        // goes through the same cast as a stored value.
        int val = PlayerPrefs.GetInt(m_currentCharacterPath, -1);
        if (val < 0)
        {
            val = (int)GameDeclare.ECharacterType.e_man;
            PlayerPrefs.SetInt(m_currentCharacterPath, val);
        }

        return (GameDeclare.ECharacterType)val;
    }

    public static void SetCurrentCharacterType(GameDeclare.ECharacterType type)
    {
        PlayerPrefs.SetInt(m_currentCharacterPath, (int)type);
    }


    /// <summary>
    /// 角色的状态
    /// </summary>
    /// <returns></returns>
    public static GameDeclare.ESkipGoodsState GetCharacterState(GameDeclare.ECharacterType type)
    {
        int val = PlayerPrefs.GetInt(type + "State", -1);
        if (val < 0)
        {
            // Only e_man starts out owned and in use; every other character starts as e_notOwn.
            if (type == GameDeclare.ECharacterType.e_man) { val = (int)GameDeclare.ESkipGoodsState.e_used; }
            else { val = (int)GameDeclare.ESkipGoodsState.e_notOwn; }
            PlayerPrefs.SetInt(type + "State", val);
        }

        return (GameDeclare.ESkipGoodsState)val;
    }

    public static void SetCharacterState(GameDeclare.ECharacterType type, GameDeclare.ESkipGoodsState state)
    {
        PlayerPrefs.SetInt(type + "State", (int)state);
    }

    /// <summary>
    /// 皮肤类型
    /// </summary>
    /// <returns></returns>
    public static GameDeclare.ESkinType GetCurrentSkinType()
    {
        int val = PlayerPrefs.GetInt(m_currentSkinPath, -1);
        if (val < 0)
        {
            // A missing skin defaults to e_jingdu and is saved.
            val = (int)GameDeclare.ESkinType.e_jingdu;
            PlayerPrefs.SetInt(m_currentSkinPath, val);
        }

        // A stored e_average is logged as an error and read as e_jingdu, but the stored value is
        // left unchanged. Each later call therefore logs again until SetCurrentSkinType replaces
        // it.
        if (val == (int)GameDeclare.ESkinType.e_average)
        {
            Debug.LogError("val == 0");
            return GameDeclare.ESkinType.e_jingdu;
        }

        return (GameDeclare.ESkinType)val;
    }

    public static void SetCurrentSkinType(GameDeclare.ESkinType type)
    {
        PlayerPrefs.SetInt(m_currentSkinPath, (int)type);
    }


    /// <summary>
    /// 皮肤的状态
    /// </summary>
    /// <returns></returns>
    public static GameDeclare.ESkipGoodsState GetSkinState(GameDeclare.ESkinType type)
    {
        // Every skin starts as e_notOwn, including the default e_jingdu.
        int val = PlayerPrefs.GetInt(type + "State", -1);
        if (val < 0)
        {
            val = (int)GameDeclare.ESkipGoodsState.e_notOwn;
            PlayerPrefs.SetInt(type + "State", val);
        }

        return (GameDeclare.ESkipGoodsState)val;
    }

    public static void SetSkinState(GameDeclare.ESkinType type, GameDeclare.ESkipGoodsState state)
    {
        PlayerPrefs.SetInt(type + "State", (int)state);
    }

    /// <summary>
    /// 跳关道具的状态
    /// </summary>
    /// <returns></returns>
    public static GameDeclare.ESkipGoodsState GetSkipLevelType(GameDeclare.ESkipLevelType type)
    {
        // The key is the bare member name of ESkipLevelType, with no suffix, and a missing value
        // defaults to e_notOwn.
        int val = PlayerPrefs.GetInt(type.ToString(), -1);
        if (val < 0)
        {
            val = (int)GameDeclare.ESkipGoodsState.e_notOwn;
            PlayerPrefs.SetInt(type.ToString(), val);
        }

        return (GameDeclare.ESkipGoodsState)val;
    }

    public static void SetSkipLevelState(GameDeclare.ESkipLevelType type, GameDeclare.ESkipGoodsState state)
    {
        PlayerPrefs.SetInt(type.ToString(), (int)state);
    }
    /// <summary>
    /// 修改玩家货币数量
    /// </summary>
    public static void changeCoinCount(int count)
    {
        // GetInt without a default returns 0 for a missing key, so the first change starts from
        // zero. A negative result is clamped, for example a balance of 30 changed by -50 gives -20
        // and stores 0.
        int calCount = PlayerPrefs.GetInt(m_coinPath);
        calCount += count;
        if (calCount < 0)
        {
            calCount = 0;
        }
        PlayerPrefs.SetInt(m_coinPath, calCount);
    }
    /// <summary>
    /// 获得玩家的货币数量
    /// </summary>
    /// <returns></returns>
    public static int getPlayerCoin()
    {
        // A missing key reads as 0 here, and nothing is written back.
        return PlayerPrefs.GetInt(m_coinPath);
    }

    /// <summary>
    /// 获得游戏背景声音设置
    /// </summary>
    /// <returns></returns>
    public static GameDeclare.ESoundState getSoundSetting()
    {
        int val = PlayerPrefs.GetInt(m_soundPath,-1);
        if(val < 0)
        {
            // The default is written through the setter, so the next read finds e_open stored.
            setSoundSetting(GameDeclare.ESoundState.e_open);
            return GameDeclare.ESoundState.e_open;
        }
        return (GameDeclare.ESoundState)val;
    }
    public static void setSoundSetting(GameDeclare.ESoundState state)
    {
        PlayerPrefs.SetInt(m_soundPath, (int)state);
    }
    /// <summary>
    /// 获得游戏声音设置
    /// </summary>
    /// <returns></returns>
    public static GameDeclare.ESoundState getEffectSoundSetting()
    {
        int val = PlayerPrefs.GetInt(m_effectSoundPath, -1);
        if (val < 0)
        {
            // Effect sound uses its own key but the same pattern as background sound, starting at
            // e_open.
            setEffectSoundSetting(GameDeclare.ESoundState.e_open);
            return GameDeclare.ESoundState.e_open;
        }
        return (GameDeclare.ESoundState)val;
    }
    public static void setEffectSoundSetting(GameDeclare.ESoundState state)
    {
        PlayerPrefs.SetInt(m_effectSoundPath, (int)state);
    }

    public static GameDeclare.ELanguage GetCurrentLan()
    {
        int val = PlayerPrefs.GetInt(m_lanPath, -1);
        if (val < 0)
        {
            // English is saved as the language on first read.
            SetCurrentLan(GameDeclare.ELanguage.e_en);
            return GameDeclare.ELanguage.e_en;
        }
        return (GameDeclare.ELanguage)val;
    }

    public static void SetCurrentLan(GameDeclare.ELanguage lan)
    {
        PlayerPrefs.SetInt(m_lanPath, (int)lan);
    }
}

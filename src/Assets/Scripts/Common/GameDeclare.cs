namespace GameDeclare
{
    //disc and block colours: BlockMng maps weight index i to colour i + 1
    public enum EDiscAndBlockColor
    {
        e_none = 0,
        e_red,
        e_blue,
        e_yellow,
        e_green,
        e_puiple,
        e_while,
    }

    //each skill has the number of its block colour
    public enum ESkillColorType
    {
        e_none = 0,
        e_redFlameSkill = 1,
        e_blueFreezeSkill = 2,
        e_yellowLightingSkill = 3,
        e_greenToxicosisSkill = 4,
        e_puipleDizzySkill = 5,
    }

    //1..6 index the shop's cost and unlock lists
    public enum EItemType
    {
        e_none = 0,
        e_qingjiu,
        e_yinghuazhadan,
        e_huashan,
        e_dansehuli,
        e_shaungseyu,
        e_tiangouheitong,
    }

    public enum ECharacterType
    {
        e_average = 0,
        e_man,
        e_glassesMan,
        e_woman,
    }

    //skins 2..4 have no name in the code
    public enum ESkinType
    {
        e_average = 0,
        e_jingdu,
    }

    public enum ESkipGoodsState
    {
        e_used = 1,
        e_own = 2,
        e_notOwn = 3,
    }

    public enum ESkipLevelType
    {
        e_none = 0,
        e_skip10,
        e_skip20,
        e_skip30,
        e_skip40,
    }

    //texts are given as [English, Chinese]
    public enum ELanguage
    {
        e_en = 0,
        e_ch = 1,
    }

    public enum ESoundState
    {
        e_open = 0,
        e_close,
    }

    public enum ELevelType
    {
        e_general_level = 0,
        e_boss_level,
    }

    public enum ELevelSubType
    {
        e_noCol = 0,
        e_haveCol,
    }

    public enum EBlockState
    {
        e_static = 0,
        e_move,
        e_match,
    }

    public enum EGridRound
    {
        e_up = 0,
        e_down,
        e_left,
        e_right,
    }

    public enum EAudioClip
    {
        e_mainui_bgn = 0,
        e_game_bgm,
        e_combo_01,
        e_combo_02,
        e_combo_03,
        e_combo_04,
        e_combo_05,
        e_combo_06,
        e_combo_07,
        e_combo_08,
        e_combo_09,
        e_combo_10,
        e_combo_11,
        e_combo_12,
        e_combo_13,
        e_combo_14,
        e_combo_15,
        e_fever,
        e_anger,
        e_anger_famale,
    }

    //0..6 general foods, 7 and up boss foods
    public enum EFoodGeneralAndBoss
    {
    }

    public enum EFoodType
    {
    }

    public enum EDiscRollDir
    {
    }
}

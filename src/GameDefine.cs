/*
 * Holds the game's fixed data: the outcome kinds a roulette segment can carry, the player's
 * three-part transformation state, setting key names, per-level segment counts, the win and lose
 * segment lists with their lottery tables, and the item catalogue. The segment lists and lottery
 * tables are parallel. Each lottery row holds one number per segment entry, matched by position,
 * so adding, removing or reordering a segment means editing every row of its table.
 * RoulettePartsData sorts its own Kind into groups through switch-based predicates, and
 * MorphStatus packs its three enums into a single ending number.
 */
using System.Collections.Generic;
using UnityEngine;



//================================================================================
//================================================================================
public static class GameDefine
{
    //---------------------------------------------
    public enum eHitKind
    {
        // win
        Win_AddMoney_100,
        Win_AddMoney_200,
        Win_AddMoney_1000,
        Win_MulMoney_2,
        Win_MulMoney_3,
        Win_MulMoney_5,
        Win_MulMoney_10,
        // lost
        Lose_LostMoney_100,
        Lose_LostMoney_200,
        Lose_LostMoney_ALL,
        /// <summary>
        /// The Lose_Dog..Lose_Slime order matches eLostKind, whose order the lottery tables and the
        /// outcome config follow. Keep these two lists in the same order.
        /// </summary>
        Lose_Dog,
        Lose_Cat,
        Lose_Fox,
        Lose_Bunny,
        Lose_Frog,
        Lose_Orca,
        Lose_Slime,
        Lose_Shapeshift,
        Lose_MindChange,
        Lose_PersonalityLess,
        // win
        LvUp_AddMoney_100,
        LvUp_AddMoney_200,
        LvUp_MulMoney_2,
        // gameover
        GameOver,
    }

    //---------------------------------------------
    public enum eLostKind
    {
        /// <summary>
        /// LosePartsDataArray lists its 14 entries in this same order, so each
        /// LosePartsLotTableArray row has one column per value here. ENDINGCONFIG_DEFALUTLIST also
        /// has 14 entries.
        /// </summary>
        LostMoney_100,
        LostMoney_200,
        /// <summary>
        /// In LosePartsLotTableArray the LostMoney_ALL column is zero in the first three rows. The
        /// GameOver column is zero in the first two rows, then rises from 30 to 300 in the last
        /// row.
        /// </summary>
        LostMoney_ALL,
        Dog,
        Cat,
        Fox,
        Bunny,
        Frog,
        Orca,
        Slime,
        Shapeshift,
        MindChange,
        PersonalityLess,
        GameOver,
    }

    //---------------------------------------------
    public enum eStatus_1
    {
        /// <summary>
        /// Cat comes before Dog here, while eLostKind and eHitKind list Dog first, so casting
        /// between these enums does not map species to species.
        /// </summary>
        Human,
        Cat,
        Dog,
        Fox,
        Bunny,
        Frog,
        Orca,
        Slime,
    }
    public enum eStatus_2
    {
        None,
        Shapeshift,     // 変身
    }
    public enum eStatus_3
    {
        None,
        MindChange,     // 精神変化
        PersonalityLess,    // 無個性
    }
    /// <summary>
    /// Holds three independent axes of the player's form; a fresh instance is Human with no status
    /// change, which ToEndingId turns into 0.
    /// </summary>
    public class MorphStatus
    {
        public eStatus_1 status_1;
        public eStatus_2 status_2;
        public eStatus_3 status_3;
        public MorphStatus()
        {
            status_1 = eStatus_1.Human;
            status_2 = eStatus_2.None;
            status_3 = eStatus_3.None;
        }
        /// <summary>
        /// Packs the three enums into decimal digits: Fox, Shapeshift and PersonalityLess give
        /// 3*100 + 1*10 + 2 = 312. status_2 never exceeds 1 and status_3 never exceeds 2, so the
        /// digits cannot carry into each other, and the largest result is 712.
        /// </summary>
        public int ToEndingId()
        {
            return (int)status_1 * 100 + (int)status_2 * 10 + (int)status_3;
        }
        /// <summary>
        /// Copies the three enum values from src, so this instance can change afterwards without
        /// touching src; src must not be null.
        /// </summary>
        public void Copy(MorphStatus src)
        {
            status_1 = src.status_1;
            status_2 = src.status_2;
            status_3 = src.status_3;
        }
    }


    //---------------------------------------------
    public static readonly string PREFKEY_CONFIG_SEVOL = "CONFIG_SEVOL";
    public static readonly string PREFKEY_CONFIG_BGMVOL = "CONFIG_BGMVOL";
    public static readonly string PREFKEY_CONFIG_HIT = "CONFIG_ENABLEHIT";
    public static readonly string PREFKEY_CONFIG_LOST = "CONFIG_ENABLELOST";
    /// <summary>
    /// Fourteen flags, as many as eLostKind has values. Read in eLostKind order, the false ones
    /// fall on Orca, Slime and PersonalityLess, and the rest are true.
    /// </summary>
    public static readonly List<bool> ENDINGCONFIG_DEFALUTLIST = new List<bool>() {
        true,true,true,true,true,true,true,
        true,false,false,true,true,false,true,
    };

    //---------------------------------------------
    // 表示色
    static readonly Color COLOR_WIN_N = new Color(0.858f, 0.858f, 0.337f);
    /// <summary>
    /// These private colour and icon constants appear only as arguments to the segment lists below;
    /// each entry picks its colour and its icon separately.
    /// </summary>
    static readonly Color COLOR_WIN_R = new Color(1.000f, 0.713f, 0.000f);
    static readonly Color COLOR_WIN_SR = Color.magenta;
    static readonly Color COLOR_LOSE_N = Color.cyan;
    static readonly Color COLOR_LOSE_R = new Color(0.000f, 1.000f, 0.337f);
    static readonly Color COLOR_LOSE_SR = Color.blue;
    static readonly Color COLOR_LOSE_SSR = Color.gray;
    // アイコン
    static readonly string ICONNAME_WIN_N = "Sprites/RouletteIcon/icon_win_n";
    static readonly string ICONNAME_WIN_R = "Sprites/RouletteIcon/icon_win_r";
    static readonly string ICONNAME_WIN_SR = "Sprites/RouletteIcon/icon_win_sr";
    static readonly string ICONNAME_LOSE_N = "Sprites/RouletteIcon/icon_lose_n";
    static readonly string ICONNAME_LOSE_R = "Sprites/RouletteIcon/icon_lose_r";
    static readonly string ICONNAME_LOSE_SR = "Sprites/RouletteIcon/icon_lose_sr";
    static readonly string ICONNAME_LOSE_SSR = "Sprites/RouletteIcon/icon_lose_ssr";

    //---------------------------------------------
    public static readonly RouletteLevelData[] LevelDataArray = new RouletteLevelData[]
    {
        new RouletteLevelData(1,11,1),
        new RouletteLevelData(2,10,2),
        new RouletteLevelData(3,9,3),
        new RouletteLevelData(4,8,4),
        new RouletteLevelData(5,7,5),
        new RouletteLevelData(6,6,6),
        new RouletteLevelData(7,5,7),
        new RouletteLevelData(8,4,8),
        new RouletteLevelData(9,3,9),
        new RouletteLevelData(10,2,10),
    };
    //---------------------------------------------
    public static readonly RoulettePartsData[] WinPartsDataArray = new RoulettePartsData[]
    {
          new RoulettePartsData(1,  GameDefine.eHitKind.Win_AddMoney_100,   COLOR_WIN_N, "獲得金額 +100",     ICONNAME_WIN_N)
        , new RoulettePartsData(2,  GameDefine.eHitKind.Win_AddMoney_200,   COLOR_WIN_N, "獲得金額 +200",     ICONNAME_WIN_N)
        , new RoulettePartsData(3,  GameDefine.eHitKind.Win_AddMoney_1000,  COLOR_WIN_SR, "獲得金額 +1000",    ICONNAME_WIN_R)
        , new RoulettePartsData(4,  GameDefine.eHitKind.Win_MulMoney_2,     COLOR_WIN_R, "獲得金額 x2",       ICONNAME_WIN_N)
        , new RoulettePartsData(5,  GameDefine.eHitKind.Win_MulMoney_3,     COLOR_WIN_R, "獲得金額 x3",       ICONNAME_WIN_R)
        , new RoulettePartsData(6,  GameDefine.eHitKind.Win_MulMoney_5,     COLOR_WIN_R, "獲得金額 x5",       ICONNAME_WIN_R)
        , new RoulettePartsData(7,  GameDefine.eHitKind.Win_MulMoney_10,    COLOR_WIN_SR, "獲得金額 x10",     ICONNAME_WIN_SR)

        , new RoulettePartsData(8,  GameDefine.eHitKind.LvUp_AddMoney_100,  COLOR_WIN_N, "獲得金額 +100",     ICONNAME_WIN_N)
        , new RoulettePartsData(9,  GameDefine.eHitKind.LvUp_AddMoney_200,  COLOR_WIN_N, "獲得金額 +200",     ICONNAME_WIN_N)
        , new RoulettePartsData(10, GameDefine.eHitKind.LvUp_MulMoney_2,    COLOR_WIN_R, "獲得金額 x2",       ICONNAME_WIN_N)
    };
    //---------------------------------------------
    public static readonly int[][] WinPartsLotTableArray = new int[][] 
    {
        new int[]{ 0,   0,   10,   0,  0, 0, 0,      550,450,  0,},
        new int[]{239, 140,  10, 50, 10, 5, 1,      239,140, 100,},
        new int[]{231, 141,  12, 55, 12, 6, 1,      231,141, 105,},
        new int[]{223, 142,  14, 60, 14, 7, 1,      223,142, 110,},
        new int[]{214, 143,  16, 65, 16, 8, 3,      214,143, 115,},
        new int[]{205, 145,  18, 70, 18, 9, 3,      205,145, 120,},
        new int[]{194, 147,  20, 75, 20,10, 5,      194,147, 125,},
        new int[]{184, 149,  22, 80, 22,12, 5,      184,149, 130,},
        new int[]{173, 151,  24, 85, 24,14, 7,      173,151, 135,},
        new int[]{158, 153,  26, 95, 26,16, 7,      158,153, 145,},
        new int[]{140, 155,  30,110, 30,20, 10,     140,155, 155,},
    };

    //---------------------------------------------
    public static readonly RoulettePartsData[] LosePartsDataArray = new RoulettePartsData[]
    {
          new RoulettePartsData(1,  GameDefine.eHitKind.Lose_LostMoney_100, COLOR_LOSE_N, "獲得金額 -100",    ICONNAME_LOSE_N)
        , new RoulettePartsData(2,  GameDefine.eHitKind.Lose_LostMoney_200, COLOR_LOSE_N, "獲得金額 -200",    ICONNAME_LOSE_N)
        , new RoulettePartsData(3,  GameDefine.eHitKind.Lose_LostMoney_ALL, COLOR_LOSE_SR, "獲得金額 -ALL",    ICONNAME_LOSE_SR)
        , new RoulettePartsData(4,  GameDefine.eHitKind.Lose_Dog, COLOR_LOSE_R, "種族変化",         ICONNAME_LOSE_R)
        , new RoulettePartsData(5,  GameDefine.eHitKind.Lose_Cat, COLOR_LOSE_R, "種族変化",         ICONNAME_LOSE_R)
        , new RoulettePartsData(6,  GameDefine.eHitKind.Lose_Fox, COLOR_LOSE_R, "種族変化",         ICONNAME_LOSE_R)
        , new RoulettePartsData(7,  GameDefine.eHitKind.Lose_Bunny, COLOR_LOSE_R, "種族変化",         ICONNAME_LOSE_R)
        , new RoulettePartsData(8,  GameDefine.eHitKind.Lose_Frog, COLOR_LOSE_R, "種族変化",         ICONNAME_LOSE_R)
        , new RoulettePartsData(9,  GameDefine.eHitKind.Lose_Orca, COLOR_LOSE_R, "種族変化",         ICONNAME_LOSE_R)
        , new RoulettePartsData(10, GameDefine.eHitKind.Lose_Slime, COLOR_LOSE_R, "種族変化",         ICONNAME_LOSE_R)
        , new RoulettePartsData(11, GameDefine.eHitKind.Lose_Shapeshift, COLOR_LOSE_R, "状態変化",         ICONNAME_LOSE_R)
        , new RoulettePartsData(12, GameDefine.eHitKind.Lose_MindChange, COLOR_LOSE_R, "精神変化",         ICONNAME_LOSE_R)
        , new RoulettePartsData(13, GameDefine.eHitKind.Lose_PersonalityLess, COLOR_LOSE_R, "無個性化",         ICONNAME_LOSE_R)
        , new RoulettePartsData(14, GameDefine.eHitKind.GameOver, COLOR_LOSE_SSR,"ゲームオーバー",   ICONNAME_LOSE_SSR)
    };
    //---------------------------------------------
    public static readonly int[][] LosePartsLotTableArray = new int[][]
    {
        new int[]{  0,   0,   0,200, 200,200,200,200,200,200,100, 50, 50,  0,},
        new int[]{300, 200,   0,200, 200,200,200,200,200,200,100, 50, 50,  0,},
        new int[]{300, 200,   0,200, 200,200,200,200,200,200,100, 50, 50, 30,},
        new int[]{200, 200,  50,200, 200,200,200,200,200,200,200,100,100, 50,},
        new int[]{200, 300,  50,200, 200,200,200,200,200,200,200,100,100, 50,},
        new int[]{100, 300,  50,200, 200,200,200,200,200,200,200,200,200,100,},
        new int[]{100, 300,  50,200, 200,200,200,200,200,200,200,200,200,200,},
        new int[]{100, 300,  50,200, 200,200,200,200,200,200,200,200,200,300,},
    };

    //---------------------------------------------
    public static readonly List<mItemData> mItemTable = new List<mItemData>()
    {
        new mItemData(mItemData.eItemKind.DoubleUp, "あたり倍増券", "あたりでもらえる金額を×2します。\n1回の挑戦ごとに所持数分だけ使えます。",  "itemicon001"),
        new mItemData(mItemData.eItemKind.CancelLost, "はずれ回避券", "はずれを無かったことにします。\n1回の挑戦ごとに所持数分だけ使えます。",  "itemicon002"),
        new mItemData(mItemData.eItemKind.ConfigOpen, "出目設定解放", "ルーレットの出目を制限できます。\n設定画面で切り替えることができます。",  "itemicon003"),
        new mItemData(mItemData.eItemKind.SecretOpen, "変化追加", "はずれのバリエーションが増えます。",  "itemicon004"),
        new mItemData(mItemData.eItemKind.OpenLibrary, "回想全解放", "回想部屋の項目を全て解放します。\n解放すると元に戻せません！",  "itemicon005"),
        new mItemData(mItemData.eItemKind.Cheats, "お金たっくさん", "お金をたくさんもらえます。\nめんどくさい人向け。",  "itemicon006"),
    };

}

//================================================================================
//================================================================================
[System.Serializable]
public class RouletteLevelData
{
    /// <summary>
    /// LevelDataArray sets WinNum to 12 minus Level and LoseNum equal to Level, so every level
    /// totals 12; level 3 gives 9 win and 3 lose.
    /// </summary>
    public int Level;
    public int WinNum;
    public int LoseNum;

    public RouletteLevelData(int level,int winnum,int losenum)
    {
        this.Level = level;
        this.WinNum = winnum;
        this.LoseNum = losenum;
    }
}
//----------------------------------------
[System.Serializable]
public class RoulettePartsData
{
    /// <summary>
    /// Id counts from 1 within both WinPartsDataArray and LosePartsDataArray, one above the entry's
    /// array index. The lottery-table columns follow the same order, with 10 per win row and 14 per
    /// lose row.
    /// </summary>
    public int Id;
    /// <summary>
    /// The predicates below depend on Kind alone; the other fields are display text, colour and
    /// icon path.
    /// </summary>
    public GameDefine.eHitKind Kind;
    public Color BgColor;
    public string TextStr;
    public string IconName;

    public RoulettePartsData(int id,GameDefine.eHitKind kind ,Color bgColor, string textStr,string iconName)
    {
        this.Id = id;
        this.Kind = kind;
        this.BgColor = bgColor;
        this.TextStr = textStr;
        this.IconName = iconName;
    }
    //------------------------------------
    public bool IsManeyChange()
    {
        // Returns true for the seven Win_ kinds, the three LvUp_ kinds and the three
        // Lose_LostMoney_ kinds, whether the change adds, multiplies or removes money. Morphs and
        // GameOver return false.
        switch(Kind)
        {
            case GameDefine.eHitKind.Win_AddMoney_100:
            case GameDefine.eHitKind.Win_AddMoney_200:
            case GameDefine.eHitKind.Win_AddMoney_1000:
            case GameDefine.eHitKind.Win_MulMoney_2:
            case GameDefine.eHitKind.Win_MulMoney_3:
            case GameDefine.eHitKind.Win_MulMoney_5:
            case GameDefine.eHitKind.Win_MulMoney_10:
            case GameDefine.eHitKind.Lose_LostMoney_100:
            case GameDefine.eHitKind.Lose_LostMoney_200:
            case GameDefine.eHitKind.Lose_LostMoney_ALL:
            case GameDefine.eHitKind.LvUp_AddMoney_100:
            case GameDefine.eHitKind.LvUp_AddMoney_200:
            case GameDefine.eHitKind.LvUp_MulMoney_2:
                return true;
        }
        return false;
    }
    public bool IsMorph()
    {
        // Covers the seven species kinds and the three status kinds. GameOver and the money losses
        // are not morphs, so IsLost can be true while IsMorph is false.
        switch (Kind)
        {
            case GameDefine.eHitKind.Lose_Dog:
            case GameDefine.eHitKind.Lose_Cat:
            case GameDefine.eHitKind.Lose_Fox:
            case GameDefine.eHitKind.Lose_Bunny:
            case GameDefine.eHitKind.Lose_Frog:
            case GameDefine.eHitKind.Lose_Orca:
            case GameDefine.eHitKind.Lose_Slime:
            case GameDefine.eHitKind.Lose_Shapeshift:
            case GameDefine.eHitKind.Lose_MindChange:
            case GameDefine.eHitKind.Lose_PersonalityLess:
                return true;
        }
        return false;
    }

    //------------------------------------
    public bool IsHit()
    {
        // Returns true for exactly the Win_ and LvUp_ kinds; every other value, including
        // GameOver, falls to false and so counts as lost.
        switch (Kind)
        {
            case GameDefine.eHitKind.Win_AddMoney_100:
            case GameDefine.eHitKind.Win_AddMoney_200:
            case GameDefine.eHitKind.Win_AddMoney_1000:
            case GameDefine.eHitKind.Win_MulMoney_2:
            case GameDefine.eHitKind.Win_MulMoney_3:
            case GameDefine.eHitKind.Win_MulMoney_5:
            case GameDefine.eHitKind.Win_MulMoney_10:
            case GameDefine.eHitKind.LvUp_AddMoney_100:
            case GameDefine.eHitKind.LvUp_AddMoney_200:
            case GameDefine.eHitKind.LvUp_MulMoney_2:
                return true;
        }
        return false;
    }
    public bool IsLost()
    {
        // The complement of IsHit, so each segment is either a hit or a loss and never both; any
        // eHitKind value missing from IsHit's list is treated as a loss.
        return !IsHit();
    }
    //------------------------------------
    public bool IsDoubleUppable()
    {
        // Only the five additive gains qualify; the Mul kinds return false even though IsHit is
        // true for them.
        switch(Kind)
        {
            case GameDefine.eHitKind.Win_AddMoney_100:
            case GameDefine.eHitKind.Win_AddMoney_200:
            case GameDefine.eHitKind.Win_AddMoney_1000:
            case GameDefine.eHitKind.LvUp_AddMoney_100:
            case GameDefine.eHitKind.LvUp_AddMoney_200:
                return true;
        }
        return false;
    }
}

//================================================================================
//================================================================================
[System.Serializable]
public class mItemData
{
    public enum eItemKind
    {
        /// <summary>
        /// mItemTable holds one mItemData per value, in this same order.
        /// </summary>
        DoubleUp,
        CancelLost,
        ConfigOpen,
        SecretOpen,
        OpenLibrary,
        Cheats,
    };

    public eItemKind ItemKind;
    public string Name;
    public string Desc;
    public string IconName;

    /// <summary>
    /// Stores the values unchanged; the Desc strings in mItemTable contain newline escapes that
    /// split the text into lines.
    /// </summary>
    public mItemData(eItemKind itemkind,string name ,string desc, string iconname)
    {
        ItemKind = itemkind;
        Name = name;
        Desc = desc;
        IconName = iconname;
    }
}

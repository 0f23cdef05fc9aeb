/// <summary>
/// Gathers the game's shared string and integer constants in one static class, so that scene names,
/// object tags, theme codes, saved-data keys, localization keys and ad status codes are spelled in
/// a single place. Each member is a const, so its value is copied into every caller at compile
/// time, and changing one means rebuilding the code that uses it. The class holds no state and has
/// no methods.
/// </summary>
public static class Define
{
    //  DATA
    public const string ISFIRSTTIME = "IsFirst";
    
    //  SCENE
    public const string SCENE_RALNEREX = "Ralnerex";
    public const string SCENE_LOADING = "Loading";
    public const string SCENE_MENU = "Menu";
    public const string SCENE_OPTIONS = "Options";
    /// <summary>
    /// The value is lowercase, unlike the other scene names. Default string equality is
    /// case-sensitive, so anything matched against it must use this exact spelling.
    /// </summary>
    public const string SCENE_DANGERS = "dangers";
    public const string SCENE_MAIN = "Main";
    public const string SCENE_CREDITS = "Credits";
    public const string SCENE_GUIDE = "Guide";
    public const string SCENE_RANK = "TopScore";
    
    //  TAG
    public const string TAG_FOOD = "Food";
    public const string TAG_ENEMY = "Enemy";
    public const string TAG_ENEMY_GROUP = "EnemyGroup";
    
    //  THEME
    public const string THEME_MORNING = "M";
    /// <summary>
    /// Theme codes are single letters, so they stay distinct only while no two themes share an
    /// initial. The three here all differ.
    /// </summary>
    public const string THEME_AFTERNOON = "A";
    public const string THEME_NIGHT = "N";

    /// <summary>
    /// The section identifiers are plain ints, 1 and 2. Zero is not used by either, so it cannot
    /// stand for a section here.
    /// </summary>
    public const int RESPAWN_SECTION_TOP = 1;
    public const int RESPAWN_SECTION_BOTTOM = 2;

    public const string BACKGROUND_ITEM_CLOUD = "Cloud";
    public const string BACKGROUND_ITEM_HIVE_SHIP = "HiveShip";
    /// <summary>
    /// The Moutain spelling is part of the stored values of these three keys, so lookups must use
    /// it as written.
    /// </summary>
    public const string BACKGROUND_ITEM_FRONT_MOUTAIN = "FrontMoutain";
    public const string BACKGROUND_ITEM_MIDDLE_MOUTAIN = "MiddleMoutain";
    public const string BACKGROUND_ITEM_BACK_MOUTAIN = "BackMoutain";

    //  ENEMY & PROP
    public const string ENEMY_PRICKLE = "Prickle";
    public const string ENEMY_ELECTRO = "Electro";
    public const string ENEMY_BONE_SWORD = "BoneSword";
    public const string ENEMY_JELLEE = "Jellee";
    public const string ENEMY_SHARKOO = "Sharkoo";
    public const string ENEMY_BLUE_BEAUTY = "BlueBeauty";
    public const string ENEMY_BULBEE = "Bulbee";
    public const string ENEMY_BURST = "Burst";
    public const string ENEMY_FATOPUS = "Fatopus";
    public const string ENEMY_HELIXCLOUD = "Helixcloud";
    public const string ENEMY_INVISIBLEH = "Invisibleh";
    public const string ENEMY_LOBSTO = "Lobsto";
    public const string ENEMY_PIRAH = "Pirah";
    public const string ENEMY_TWIN = "Twin";
    public const string ENEMY_KROJAW = "Krojaw";

    /// <summary>
    /// This value equals POWER_NORMAL, and ENEMY_PROP_ELECTRO equals ENEMY_ELECTRO and
    /// LOCALE_ELECTRO. Comparing values alone cannot tell the members of those groups apart.
    /// </summary>
    public const string ENEMY_PROP_NORMAL = "Normal";
    public const string ENEMY_PROP_ELECTRO = "Electro";

    //  FOOD
    public const string FOOD_FISH = "Fish";
    public const string FOOD_SQUID = "Squid";
    public const string FOOD_MILK_BOTTLE = "MilkBottle";
    public const string FOOD_GOLDEN_DONUT = "GoldenDonut";

    //  POWER
    public const string POWER_NORMAL = "Normal";
    public const string POWER_SHIELD = "Shield";
    public const string POWER_SPEAR = "Spear";
    public const string POWER_BOOST = "Boost";
    
    //  DATA
    public const string DATA_IS_NOT_BEGINNER = "isNotBeginner";
    public const string DATA_OPTION_SOUND = "optionSound";
    public const string DATA_OPTION_MUSIC = "optionMusic";
    /// <summary>
    /// All five data keys, counting ISFIRSTTIME, are different strings, so no saved entry can
    /// overwrite another.
    /// </summary>
    public const string DATA_BEST_SCORE = "bestScore";

    //  LANGUAGE
    public const string LANGUAGE_EN = "en";
    
    //  LOCALE 
    public const string LOCALE_PRICKLE = "Prickle";
    /// <summary>
    /// Each enemy has a name key equal to its ENEMY_ value and an info key formed by appending
    /// _Info, for example Prickle and Prickle_Info.
    /// </summary>
    public const string LOCALE_PRICKLE_INFO = "Prickle_Info";
    public const string LOCALE_ELECTRO = "Electro";
    public const string LOCALE_ELECTRO_INFO = "Electro_Info";
    public const string LOCALE_BONE_SWORD = "BoneSword";
    public const string LOCALE_BONE_SWORD_INFO = "BoneSword_Info";
    public const string LOCALE_JELLEE = "Jellee";
    public const string LOCALE_JELLEE_INFO = "Jellee_Info";
    public const string LOCALE_SHARKOO = "Sharkoo";
    public const string LOCALE_SHARKOO_INFO = "Sharkoo_Info";
    public const string LOCALE_BLUE_BEAUTY = "BlueBeauty";
    public const string LOCALE_BLUE_BEAUTY_INFO = "BlueBeauty_Info";
    public const string LOCALE_BULBEE = "Bulbee";
    public const string LOCALE_BULBEE_INFO = "Bulbee_Info";
    public const string LOCALE_BURST = "Burst";
    public const string LOCALE_BURST_INFO = "Burst_Info";
    public const string LOCALE_FATOPUS = "Fatopus";
    public const string LOCALE_FATOPUS_INFO = "Fatopus_Info";
    public const string LOCALE_HELIXCLOUD = "Helixcloud";
    public const string LOCALE_HELIXCLOUD_INFO = "Helixcloud_Info";
    public const string LOCALE_INVISIBLEH = "Invisibleh";
    public const string LOCALE_INVISIBLEH_INFO = "Invisibleh_Info";
    public const string LOCALE_LOBSTO = "Lobsto";
    public const string LOCALE_LOBSTO_INFO = "Lobsto_Info";
    public const string LOCALE_PIRAH = "Pirah";
    public const string LOCALE_PIRAH_INFO = "Pirah_Info";
    public const string LOCALE_TWIN = "Twin";
    public const string LOCALE_TWIN_INFO = "Twin_Info";
    public const string LOCALE_KROJAW = "Krojaw";
    public const string LOCALE_KROJAW_INFO = "Krojaw_Info";
    public const string LOCALE_SKYDANGER = "Skydanger";
    public const string LOCALE_TITLEBESTSCORE = "TitleBestScore";
    public const string LOCALE_TITLESCORE = "TitleScore";
    /// <summary>
    /// The stored value reads TitlesUnlock, with an s that the constant name lacks, so a table key
    /// must match the value rather than the name.
    /// </summary>
    public const string LOCALE_TITLEUNLOCK = "TitlesUnlock";
    public const string LOCALE_QUESTIONSCORE = "QuestionScore";
    public const string LOCALE_QUESTIONGAMEOVER = "QuestionGameOver";

    /// <summary>
    /// Opening is the only positive ad status code, while closing and error are negative and differ
    /// from each other. A sign test therefore separates an open from the other two.
    /// </summary>
    public const int ADS_OPEN = 1;
    public const int ADS_CLOSE = -1;
    public const int ADS_ERROR = -2;
}

/*
 * Central store of tuning numbers, storage key strings, chapter names and shared colours. Every
 * member is static, so any script reads it without an instance. The numeric settings are SecureInt
 * values made by casting from int literals.
 */
using UnityEngine;

public class Config : MonoBehaviour 
{
	#region Configurations
	// ticket to KnT
	public static readonly SecureInt TicketValue = (SecureInt)10000;
	
	// overall default
	public static readonly SecureInt DefaultHint = (SecureInt)5;
	public static readonly SecureInt MaxHeart = (SecureInt)5;
	public static readonly SecureInt DailyHintBonus = (SecureInt)2;	
	
	// shop pack
	public static readonly SecureInt SopHintPack = (SecureInt)5;
	
	// initialize upgrade configurations
	public static readonly SecureInt DefaultScoreMultiplier = (SecureInt)1;
	/// <summary>
	/// The upgrade values below pair with these defaults: heart regen goes from 15 to 5, fever
	/// duration from 15 to 60, and the score multiplier from 1 to 2.
	/// </summary>
	public static readonly SecureInt DefaultHeartRegenRate = (SecureInt)15;
	public static readonly SecureInt DefaultFeverDuration = (SecureInt)15;
	
	// upgrade values
	public static readonly SecureInt Upgrade_ScoreMutliplier1 = (SecureInt)2;
	public static readonly SecureInt Upgrade_HeartRegenRate1 = (SecureInt)5;
	public static readonly SecureInt Upgrade_FeverDuration1 = (SecureInt)60;

	// score values (a find is multiplied by the score multiplier; the fever bonus is scaled by the fever bar left)
	public static readonly SecureInt CorrectItemScore = (SecureInt)100;
	public static readonly SecureInt SpecialItemScore = (SecureInt)300;
	public static readonly SecureInt FeverBonusScore = (SecureInt)100;
	/// <summary>
	/// The parentheses around -50 are required, because C# reads (SecureInt)-50 as a subtraction
	/// and not as a cast; this is the only negative score.
	/// </summary>
	public static readonly SecureInt WrongItemScore = (SecureInt)(-50);
	#endregion
	
	// KnT/TT Points Key
	public const string KNT_TicketCounterKey = "KnT_Player_Point_Counter";
	public const string KNT_TTPointCounterKey = "KnT_TT_Point_Counter";

    #region shop item keys
    public const string Shop_DoublePoints = "KnT_Shop_DoublePoints";
    public const string Shop_FasterHeartRegen = "KnT_Shop_FasterHeartRegen";
    public const string Shop_LongerFeverTime = "KnT_Shop_LongerFeverTime";
    public const string Shop_SpecialLevel = "KnT_Shop_SpecialLevel";
    public const string Shop_InstantHeart = "KnT_Shop_InstantHeart";
    public const string Shop_ExtraHint = "KnT_Shop_ExtraHint";

    public const string Shop_BestDeal = "KnT_Shop_BestDeal";
    public const string Shop_PowerUpPackage = "KnT_Shop_PowerUpPackage";
    #endregion

	// audio key
	public const string SoundKey = "KnT_SoundActive";
	/// <summary>
	/// AudioManager saves its flags under its own key strings ("KnT_Music", "KnT_Sound") and does
	/// not use these two.
	/// </summary>
	public const string MusicKey = "KnT_MusicKey";
	
	//key
	public const string NumOfNewSpecialItemKey = "KnT_NewSpecialItem";
	public const string ScoreKey = "KnT_Score";
	public const string Data_ScoreMultiplierKey = "KnT_Data_ScoreMultiplier";
	public const string Data_HeartRegenRateKey = "KnT_Data_HeartRegenTime";
	public const string Data_FeverDurationKey = "KnT_Data_FeverDuration";
	public const string Data_HintKey = "KnT_Data_Hint";
	public const string Data_HeartKey = "KnT_Data_Heart";
	public const string Data_SpecialLevelPuchasedKey = "KnT_Data_SpecialLevelPurchased";
	
	//shop key
	public const int FREEPACK = 1;
	/// <summary>
	/// These are integer identifiers, 1 and 2, and not storage key strings like the rest of this
	/// class.
	/// </summary>
	public const int SPECIALPACK = 2;

	/// <summary>
	/// AudioManager compares the current stage's chapter string with KOKORO to choose the gameplay
	/// music, so this value must match the chapter data exactly.
	/// </summary>
	public const string KOKORO = "Kokoro";
	public const string TOMO = "Tomo";
	public const string tomoKeyHeading = "KnT_Tomo";
	public const string kokoroKeyHeading = "KnT_Kokoro";
	
	/// <summary>
	/// These suffixes each begin with an underscore, unlike the full "KnT_" keys above.
	/// </summary>
	public const string stageKey = "_Stage";
	public const string albumKey = "_Album";
	public const string specialItemKey = "_SpecialItem";
	public const string itemFoundKey = "_ItemFound";
	public const string itemNewKey = "_ItemNew";

	public const string NextStage = "NEXT";
	public const string PrevStage = "PREV";
	
	public const string Time_LastHeartRequestTime = "KnT_Time_LastTime";
	
	// colors
    public static readonly Color darkenButton = new Color(0.7f, 0.7f, 0.7f);
    /// <summary>
    /// Grey multipliers below 1 that darken a tint: 0.7 for buttons and 0.75 for items. The
    /// three-argument Color constructor leaves alpha at 1.
    /// </summary>
    public static readonly Color darkenItem = new Color(0.75f, 0.75f, 0.75f);
	
	/// <summary>
	/// Not readonly: it starts at (0, 0) and holds whatever value a script last assigned to it.
	/// </summary>
	public static Vector2 upperRightCoordinate;
}

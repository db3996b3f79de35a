/*
 * Holds PlayerPrefs key names and a few constant values as statics on a subclass of Keys. Other
 * scripts read stored preferences through these names, for example Selected_TypeOfGameComplexity
 * in both spawners.
 */
using UnityEngine;
using System.Security.Cryptography;

public class Constantss : Keys {

    /// <summary>
    /// readonly, so it cannot be reassigned, unlike the public static string fields in this class,
    /// which any code can overwrite.
    /// </summary>
    public static readonly Vector3 Vector3_Zero = new Vector3(0f, 0f, 0f);

    public static readonly Vector3 Vector3_One = new Vector3(1, 1, 1);

    public static string Description_Count_Key = "Description_Count_Key";
    public static string Description_Count_Value = "Description_Count_Value";


    /// <summary>
    /// Each getter returns a literal, so these keys cannot be changed at run time.
    /// </summary>
    public static string ScoreKey {
        get {
            return "ScoreKey";
        }
    }

    public static string HintLimitParking {
        get {
            return "HintLimitParking";
        }
    }

    public static string PointsKey {
        get {
            return "PointsKey";
        }
    }

    public static string CrrntLKey {
        get {
            return "CrrntLKey";
        }
    }
    public static string SoundEnableKey {
        get {
            return "SoundEnableKey";
        }
    }

    public static string SelectedCarNPriceKey {
        get {
            return "SelectedCarNPriceKey";
        }
    }

    public static string SelectedCarNameKey {
        get {
            return "SelectedCarNameKey";
        }
    }
    public static string VibrateEnableKey {
        get {
            return "VibrateEnableKey";
        }
    }

    public static string Vibrate_ON {
        get {
            return "vibon";
        }
    }
    public static string Vibrate_OFF {
        get {
            return "binoff";
        }
    }

    /// <summary>
    /// The stored key is the returned string, not the property name, so callers must use the
    /// property rather than typing the name.
    /// </summary>
    public static string Tild_ModeKey {
        get {
            return "ModeEnableKeyghghg";
        }
    }

    public static string Mode_Tild {
        get {
            return "Mode_Tild";
        }
    }

    /// <summary>
    /// Returns "Mode_Button", so saved values must be compared against this property, not against
    /// its name.
    /// </summary>
    public static string Mode_Arrow {
        get {
            return "Mode_Button";
        }
    }

    public static string IsNotify {
        get {
            return "IsNotifydfglkjfdlkgjdfilj";
        }
    }

    public static string IsNotifyValue {
        get {
            return "IsNoIsNotifyValuejdfilj";
        }
    }

    public static string Simple_CurrentLevel {
        get {
            return "Simple_CurrentLegerereredfdvel";
        }
    }

    public static string Medium_CurrentLevel {
        get {
            return "Medium_CurrentLevfgfgfgfel";
        }
    }

    public static string PurchasedCarSeparedByComma {
        get {
            return "PurchasedCarSeparedByComma";
        }
    }
    public static string Hard_CurrentLevel {
        get {
            return "Hard_CurrentLvcvdffdfevel";
        }
    }

    /// <summary>
    /// Both spawners parse the value with int.TryParse; 1, 2 and 3 select the complexity tiers.
    /// </summary>
    public static string Selected_TypeOfGameComplexity {
        get {
            return "Selected_TypeOfGamxcxcxceComplexity";
        }
    }

    /// <summary>
    /// Mutable public static field, unlike the getter-based keys.
    /// </summary>
    public static string Completed_Level = "Completed_Level";

    public static string Selected_Level {
        get {
            return "go1012365cxcfd2";
        }
    }
    public static string Selected_Scene_No {
        get {
            return "Selected_Sfdfdfdfdffdfcene_No";
        }
    }

    public static string LeaderBoardId = "YOUR_LEADERBOARD_ID";
    public static string LeaderBoardPendingScore = "LeaderBoardPendingScore";
    public static string LeaderBoardLastScoreMy = "LeaderBoardLastScoreMy";
}

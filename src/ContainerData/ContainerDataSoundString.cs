/*
 * Builds lookup tables that map sound enum members to their names and serves them through one
 * GetSoundString overload per enum. Each table maps a member's integer value to its name, so a
 * sound is named by its enum member. CreateSoundString must run first; until then every lookup
 * returns an empty string.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
public class ContainerDataSoundString
{
    /// <summary>
    /// All tables are static and shared by every caller; CreateSoundString refills them in place.
    /// </summary>
    static Dictionary<int, string> dicBGM = new Dictionary<int, string>();

    static Dictionary<int, string> dicEftItem = new Dictionary<int, string>();
    static Dictionary<int, string> dicEftObstacle = new Dictionary<int, string>();
    static Dictionary<int, string> dicEftObstacleMove = new Dictionary<int, string>();
    static Dictionary<int, string> dicEftCharacter = new Dictionary<int, string>();
    static Dictionary<int, string> dicEftMinigame = new Dictionary<int, string>();
    static Dictionary<int, string> dicEftFootstep = new Dictionary<int, string>();
    static Dictionary<int, string> dicEftBossBattle = new Dictionary<int, string>();
    static Dictionary<int, string> dicEftSkill = new Dictionary<int, string>();
    static Dictionary<int, string> dicEftUI = new Dictionary<int, string>();
    static Dictionary<int, string> dicEftCombo = new Dictionary<int, string>();

    // Tutorial
    static Dictionary<int, string> dicTutorial = new Dictionary<int, string>();
    
    /// <summary>
    /// Clears before filling, so calling it again rebuilds the tables instead of hitting
    /// duplicate-key errors from Dictionary.Add.
    /// </summary>
    public static void CreateSoundString()
    {
        ClearSoundList();

        // Enum.GetValues lists each member; the key is its integer value and the stored value is
        // its ToString name, so eSoundEffectObstacle.game_o_crash maps to "game_o_crash". Two
        // members sharing one value would make Add throw, because both produce the same key.
        var iter = System.Enum.GetValues(typeof(eSoundBGM));
        for( var i = 0; i < iter.Length; ++i )
        {
            dicBGM.Add((int)iter.GetValue(i), iter.GetValue(i).ToString() );
        }

        // The other enums follow the same pattern, each into its own table; an Add that throws
        // part way leaves the earlier tables filled and the later ones empty.
        iter = System.Enum.GetValues(typeof(eSoundEffectItem));
        for( var i = 0; i < iter.Length; ++i )
        {
            dicEftItem.Add((int)iter.GetValue(i), iter.GetValue(i).ToString() );
        }
        
        iter = System.Enum.GetValues(typeof(eSoundEffectObstacle));
        for( var i = 0; i < iter.Length; ++i )
        {
            dicEftObstacle.Add((int)iter.GetValue(i), iter.GetValue(i).ToString() );
        }
        iter = System.Enum.GetValues(typeof(eSoundEffectObstacleMove));
        for( var i = 0; i < iter.Length; ++i )
        {
            dicEftObstacleMove.Add((int)iter.GetValue(i), iter.GetValue(i).ToString() );
        }
        iter = System.Enum.GetValues(typeof(eSoundEffectCharacter));
        for( var i = 0; i < iter.Length; ++i )
        {
            dicEftCharacter.Add((int)iter.GetValue(i), iter.GetValue(i).ToString() );
        }
        iter = System.Enum.GetValues(typeof(eSoundEffectMinigame));
        for( var i = 0; i < iter.Length; ++i )
        {
            dicEftMinigame.Add((int)iter.GetValue(i), iter.GetValue(i).ToString() );
        }
        iter = System.Enum.GetValues(typeof(eSoundEffectRoadFootstep));
        for( var i = 0; i < iter.Length; ++i )
        {
            dicEftFootstep.Add((int)iter.GetValue(i), iter.GetValue(i).ToString() );
        }
        iter = System.Enum.GetValues(typeof(eSoundEffectBossBattle));
        for( var i = 0; i < iter.Length; ++i )
        {
            dicEftBossBattle.Add((int)iter.GetValue(i), iter.GetValue(i).ToString() );
        }
        iter = System.Enum.GetValues(typeof(eSoundEffectSkill));
        for( var i = 0; i < iter.Length; ++i )
        {
            dicEftSkill.Add((int)iter.GetValue(i), iter.GetValue(i).ToString() );
        }
        iter = System.Enum.GetValues(typeof(eSoundUI));
        for( var i = 0; i < iter.Length; ++i )
        {
            dicEftUI.Add((int)iter.GetValue(i), iter.GetValue(i).ToString() );
        }
		iter = System.Enum.GetValues( typeof( eSoundTutorial ) );
		for ( var i = 0; i < iter.Length; ++i )
		{
			dicTutorial.Add( ( int )iter.GetValue( i ), iter.GetValue( i ).ToString() );
		}

    }

    //-- Tutorial Object
    public static string GetSoundString(eSoundTutorial _eType)
    {
        // The lookup keys on the numeric value, so any int cast to the enum works; values with no
        // member, and any value looked up before CreateSoundString, give string.Empty.
        if (dicTutorial.ContainsKey((int)_eType))
        {
            return dicTutorial[(int)_eType];
        }
        return string.Empty;
    }
    //-- BGM
    public static string GetSoundString(eSoundBGM _eType)
    {
        if (dicBGM.ContainsKey((int)_eType))
        {
            return dicBGM[(int)_eType];
        }
        return string.Empty;
    }
    //-- Effect Item
    public static string GetSoundString(eSoundEffectItem _eType)
    {
        if (dicEftItem.ContainsKey((int)_eType))
        {
            return dicEftItem[(int)_eType];
        }
        return string.Empty;
    }
    //-- Effect Obstacle
    public static string GetSoundString(eSoundEffectObstacle _eType)
    {
        // Each enum has its own table, so equal integer values in different sound enums never
        // collide.
        if (dicEftObstacle.ContainsKey((int)_eType))
        {
            return dicEftObstacle[(int)_eType];
        }
        return string.Empty;
    }

    public static string GetSoundString( eSoundEffectObstacleMove _eType )
    {
        if( dicEftObstacleMove.ContainsKey( ( int )_eType ) )
        {
            return dicEftObstacleMove[ ( int )_eType ];
        }
        return string.Empty;
    }
    //-- Effect Character
    public static string GetSoundString(eSoundEffectCharacter _eType)
    {
        if (dicEftCharacter.ContainsKey((int)_eType))
        {
            return dicEftCharacter[(int)_eType];
        }
        return string.Empty;
    }
    //-- Effect Minigame
    public static string GetSoundString(eSoundEffectMinigame _eType)
    {
        if (dicEftMinigame.ContainsKey((int)_eType))
        {
            return dicEftMinigame[(int)_eType];
        }
        return string.Empty;
    }
    //-- Effect Footstep
    public static string GetSoundString(eSoundEffectRoadFootstep _eType)
    {
        // The overload is chosen by the argument's enum type, not its value, so a footstep value
        // passed as another enum type reads the wrong table.
        if (dicEftFootstep.ContainsKey((int)_eType))
        {
            return dicEftFootstep[(int)_eType];
        }
        return string.Empty;
    }
    
    //-- Effect Boss Battle
    public static string GetSoundString(eSoundEffectBossBattle _eType)
    {
        if (dicEftBossBattle.ContainsKey((int)_eType))
        {
            return dicEftBossBattle[(int)_eType];
        }
        return string.Empty;
    }

    //-- Effect Skill
    public static string GetSoundString(eSoundEffectSkill _eType)
    {
        if (dicEftSkill.ContainsKey((int)_eType))
        {
            return dicEftSkill[(int)_eType];
        }
        return string.Empty;
    }
    //-- UI Sound
    public static string GetSoundString(eSoundUI _eType)
    {
        if (dicEftUI.ContainsKey((int)_eType))
        {
            return dicEftUI[(int)_eType];
        }
        return string.Empty;
    }

    /// <summary>
    /// Empties every table so no stale names survive a rebuild; it runs only from
    /// CreateSoundString.
    /// </summary>
    private static void ClearSoundList()
    {
        dicBGM.Clear();

        dicEftItem.Clear();
        dicEftObstacle.Clear();
        dicEftObstacleMove.Clear();
        dicEftCharacter.Clear();
        dicEftMinigame.Clear();
        dicEftFootstep.Clear();
        dicEftBossBattle.Clear();
        dicEftSkill.Clear();
        dicEftUI.Clear();
        dicEftCombo.Clear();

		dicTutorial.Clear();
    }
}

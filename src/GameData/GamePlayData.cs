/*
 * Static play progress: a play level, a boss play level and the current sub-boss number.
 * PlayLevelUP raises both levels. PlayLoopPrevLevel lowers the play level while still raising the
 * boss level. Cleanup restores the start values of 0, 0 and -1.
 */
using UnityEngine;

//==================================================================
/// <summary>
/// 게임 플레이 자료. ///
/// </summary>
//==================================================================
public static class GamePlayData
{
	static private byte m_PlayLevel;			//play level - 게임 전체 레벨
	static private byte m_BossPlayLevel;		//boss play level - 보스 전체 레벨
	static private int m_nSubBossNo;			//현재 스테이지 서브 보스 넘버

	//-----------------------------------------------------------
	static GamePlayData()
	{
		m_PlayLevel = 0;
		m_BossPlayLevel = 0;
		m_nSubBossNo = -1;	
	}

	
	//-----------------------------------------------------------
	
	static public byte playLevel
	{
        get
        { 
            return m_PlayLevel;
        }
	}
	
	//-----------------------------------------------------------
	
	static public byte BossPlayLevel
	{
        get
        { 
            return m_BossPlayLevel;
        }
	}
	
	//-----------------------------------------------------------

	static public int SubBossNo
	{
		get
		{
			return m_nSubBossNo;
		}
		set
		{
			m_nSubBossNo = value;
		}
	}

	public static void PlayLevelUP()
	{
		// Both counters are bytes, so incrementing at 255 wraps to 0.
		++m_PlayLevel;
		++m_BossPlayLevel;
	}

	public static void PlayLoopPrevLevel()
	{
		// Byte arithmetic wraps here too: a play level of 0 steps back to 255.
		--m_PlayLevel;
		++m_BossPlayLevel;
	}

	public static void Cleanup()
	{
		m_PlayLevel = 0;
		m_BossPlayLevel = 0;
		m_nSubBossNo = -1;
	}
}

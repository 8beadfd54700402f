/*
 * Describes one chapter: its id and seq, plus its type, theme, unlock rule, reward and list of
 * stages.
 */
using UnityEngine; 
using System.Collections.Generic;

public class LRChapter {
	public int chapterId;
	public int seq;
	
	public bool done;
	public bool received;
	public bool visible;
	
	public LRChapterType chapterType;
	public LRThemeNo themeNo;
	public LRCharacterType characterType;
	public int stageNum;
	public LRChapterUnlockCategory unlockCategory;
	public int unlockPoint;
	public string chapterName;
	public LRReward reward;
	
	public List<LRStageInfo> stageInfos;
	
	public int retryStageSeq;
	public int nextStageSeq;
	
	public LRChapter() {
	}
	
	public LRChapter(int chapterId, int seq) {
		this.chapterId = chapterId;
		this.seq = seq;
	}
	
	/// <summary>
	/// A seq of 0, which the parameterless constructor leaves, marks a chapter that still has to be
	/// opened; LRAccount.SetData checks this before requesting it.
	/// </summary>
	public bool NeedOpen() {
		return (seq == 0);
	}
}

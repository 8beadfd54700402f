/*
 * Converts the tutorial trigger settings on a prefab's ObstacleItemBossTutorial component to and
 * from one line of twelve comma-separated values. GetPrefabData writes them and SetPrefabData
 * reads them back by position, so both methods must keep the same field order.
 */
using System;
using System.Text;
using System.Globalization;
using UnityEngine;

public class BossSpawnPrefabData
{
	/// <summary>
	/// Returns an empty string without the component; otherwise a line such as
	/// "True,False,False,False,2,0,5,1.5,0,1,True,False", with booleans as text and enums as
	/// integers.
	/// </summary>
	public static string GetPrefabData(GameObject prefab) {
		ObstacleItemBossTutorial trigger = prefab.GetComponent<ObstacleItemBossTutorial>();
		if (trigger == null) { return System.String.Empty; }

		StringBuilder builder = new StringBuilder();
		builder.AppendFormat("{0},", trigger.triggerData.pause.ToString());
		builder.AppendFormat("{0},", trigger.triggerData.lockSwipe.ToString());
		builder.AppendFormat("{0},", trigger.triggerData.unlockSwipe.ToString());
		builder.AppendFormat("{0},", trigger.triggerData.hpLock.ToString());
		builder.AppendFormat("{0},", (int)trigger.triggerData.swipeGuide);
		builder.AppendFormat("{0},", (int)trigger.triggerData.uiGuide);
		builder.AppendFormat("{0},", (int)trigger.triggerData.tutorialText);
		// The invariant culture forces a '.' decimal point; writing "1,5" would add a comma and
		// shift every later field.
		builder.AppendFormat(CultureInfo.InvariantCulture, "{0},", trigger.triggerData.autoHideTime);
		builder.AppendFormat("{0},", (int)trigger.triggerData.state);
		builder.AppendFormat("{0},", (int)trigger.triggerData.tooltip_pos);
		builder.AppendFormat("{0},", trigger.triggerData.touchToExit.ToString());
		builder.AppendFormat("{0}", trigger.triggerData.tutorialEnd.ToString());
		return builder.ToString();
	}

	/// <summary>
	/// Does nothing without the component. Fewer than twelve values throw IndexOutOfRangeException,
	/// and a malformed entry throws FormatException after the earlier fields were already assigned.
	/// </summary>
	public static void SetPrefabData(GameObject prefab, string data) {
		ObstacleItemBossTutorial trigger = prefab.GetComponent<ObstacleItemBossTutorial>();
		if (trigger == null) { return; }

		string[] values = data.Split(new char[]{','});
		trigger.triggerData.pause = bool.Parse(values[0]);
		trigger.triggerData.lockSwipe = bool.Parse(values[1]);
		trigger.triggerData.unlockSwipe = bool.Parse(values[2]);
		trigger.triggerData.hpLock = bool.Parse(values[3]);
		// Integers are cast to the enum without range checks.
		trigger.triggerData.swipeGuide = (TutorialEnum.SWIPEGUIDE)int.Parse(values[4]);
		trigger.triggerData.uiGuide = (TutorialEnum.UIGUIDE)int.Parse(values[5]);
		trigger.triggerData.tutorialText = (LRLanguage.IUTutorialTextType)int.Parse(values[6]);
		trigger.triggerData.autoHideTime = float.Parse(values[7], CultureInfo.InvariantCulture);
		trigger.triggerData.state = (TutorialEnum.CHARSTATE)int.Parse(values[8]);
		trigger.triggerData.tooltip_pos = (TutorialEnum.POSITION)int.Parse(values[9]);
		trigger.triggerData.touchToExit = bool.Parse(values[10]);
		trigger.triggerData.tutorialEnd = bool.Parse(values[11]);
	}
}

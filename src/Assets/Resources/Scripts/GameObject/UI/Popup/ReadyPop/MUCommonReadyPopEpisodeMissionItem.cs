/*
 * Shows one episode mission row: SetInfo stores the mission and icon and redraws, while the
 * Mission setter swaps only the mission and reuses the stored icon. Completion switches the
 * background and shows the done mark.
 */
using UnityEngine;
using UnityEngine.UI;

// 준비창 에피소드 미션 아이템.
public class MUCommonReadyPopEpisodeMissionItem : MonoBehaviour {
	// Instance Variables ------------------------------------------
	[SerializeField]
	private Image backgroundImage;
	[SerializeField]
	private Image iconImage;
	[SerializeField]
	private Text descText;
	[SerializeField]
	private GameObject doneMarkObject;
	[SerializeField]
	private GameObject trophyImage;
	[SerializeField]
	private Sprite backgroundComplete;
	[SerializeField]
	private Sprite backgroundDefault;
	private LREpisodeMission eMission;
	private Sprite iconSprite;
	
	
	// Properties --------------------------------------------------
	public LREpisodeMission Mission {
		set {
			eMission = value;
			SetData();
		}
	}
	
	
	// Methods -----------------------------------------------------
	// 정보를 설정한다.
	public void SetInfo(LREpisodeMission mission, Sprite iconSprite) {
		eMission = mission;
		this.iconSprite = iconSprite;
		SetData();
	}
	
	// 정보 갱신.
	private void SetData() {
		var trophy = IsTrophy();
		var complete = eMission.complete;
		trophyImage.SetActive(trophy);
		iconImage.sprite = iconSprite;
		iconImage.SetNativeSize();
		// The description is a format string whose {0} receives maxPoint with group separators
		// inside a color tag, so 5000 becomes 5,000.
		descText.text = string.Format(eMission.desc, "<color=#f14c13>" + eMission.maxPoint.ToString("n0") + "</color>");
		backgroundImage.sprite = complete ? backgroundComplete : backgroundDefault;
		doneMarkObject.SetActive(complete);
	}

	// 해당 미션이 트로피인지 확인.
	private bool IsTrophy() {
		// Null or empty rewards mean no trophy; otherwise a trophy shows when any reward has
		// itemId 112000.
		if (eMission.rewards != null && eMission.rewards.Count > 0) {
			return eMission.rewards.Exists(o => o.itemId == 112000);
		}

		return false;
	}
}

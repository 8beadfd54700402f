/*
 * Boss HP bar on the HUD that listens for two events once EventManager is loaded. BossHpSet
 * updates the max HP text and restarts a 0.25 second tween from the currently displayed HP to the
 * new HP; Update feeds that tween into the fill and the number. BossHpSet also moves a highlight
 * sprite to the new HP edge. BossAttachCamera hands the boss transform to AttachUIOn3D so the bar
 * follows the boss on screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IUHUDBossGauge : MonoBehaviour
{
	private const float TWEEN_DURATION = 0.25f;

	[SerializeField] private float			lightStartPos;
	[SerializeField] private GameObject		lifeLightSprite;
	[SerializeField] private Image			bossGauge;
	[SerializeField] private Text			bossCurrentHpText;
	[SerializeField] private Text			bossMaxHpText;
	[SerializeField] private AttachUIOn3D	attachUIOn3D;

	private Transform					bossPosTransform;
	private Vector3						bossAddVector;

	private TweenLerp<float>			bossHpTweenValue;
	private float						bossHp		 = 0f;
	private float						bossMaxHp	 = 0f;
	/// <summary>
	/// HP value currently on display. Tweens start from here, so repeated hits animate from where
	/// the bar is now, not from the last target.
	/// </summary>
	private float						currentBossHp = 0f;
	private Camera						mainCamera;

	private SimpleTweener bossHpTween = new SimpleTweener();

	#region OVERRIDE_METHODS

	private IEnumerator Start()
	{
		while (!GameObjectSingleton<EventManager>.Loaded) yield return null;

		EventManager.RegisterListener(EventManager.EVENTTYPE.BossHpSet, OnChangeBossHpSet);
		EventManager.RegisterListener(EventManager.EVENTTYPE.BossAttachCamera, OnChangeBossAttachCamera);

		// The serialized value is replaced by the gauge's own x position, which is the centre the
		// highlight offset is measured from.
		lightStartPos = bossGauge.rectTransform.localPosition.x;
		bossCurrentHpText.text = string.Empty;
		bossMaxHpText.text = string.Empty;

		if (mainCamera == null)
		{
			mainCamera = IUMain.UIMainCamera;
		}
	}

	private void OnDestroy()
	{
		attachUIOn3D.releaseData();
		EventManager.UnregisterListener(EventManager.EVENTTYPE.BossHpSet, OnChangeBossHpSet);
		EventManager.UnregisterListener(EventManager.EVENTTYPE.BossAttachCamera, OnChangeBossAttachCamera);
	}

	private void Update()
	{
		if (!bossHpTween.Completed)
		{
			bossHpTween.Update(Time.deltaTime);

			currentBossHp = bossHpTweenValue.Value;
			bossCurrentHpText.text = Mathf.FloorToInt(currentBossHp).ToString();
			bossGauge.fillAmount = currentBossHp / bossMaxHp;
		}
	}

	void OnChangeBossHpSet(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		bossMaxHp = (float)pars[0].fval;
		bossHp = (float)pars[1].fval;
		bool bFirstMaxHp = (bool)pars[3].bval;

		if (bFirstMaxHp)
		{
			// 보스 스테이지 제일 첫 max HP set을 할때 0에서 시작.
			currentBossHp = 0.0f;
		}

		bossMaxHpText.text = string.Format("/{0}", Mathf.FloorToInt(bossMaxHp));
		bossHpTween.Reset(TWEEN_DURATION);
		bossHpTweenValue = bossHpTween.CreateTween(currentBossHp, bossHp);

		Vector3 lifePos = lifeLightSprite.transform.localPosition;
		// Highlight x is the gauge centre minus half its width plus the width times the HP ratio.
		// For example, width 400 and HP 50 of 200 give start - 200 + 100, so the highlight sits
		// 100 left of centre. It jumps to the target at once instead of following the tween.
		lifePos.x = lightStartPos - bossGauge.rectTransform.sizeDelta.x / 2 + bossGauge.rectTransform.sizeDelta.x * bossHp / bossMaxHp;
		lifeLightSprite.transform.localPosition = lifePos;


	}

	// 보스 UI가 따라갈 오브젝트 Transform을 호출 해 준다.
	void OnChangeBossAttachCamera(EventManager.EVENTTYPE type, params EventParam[] pars)
	{
		bossPosTransform = (Transform)pars[0].oval;
		bossAddVector = pars[1].vec3;

		if(mainCamera == null)
		{
			mainCamera = IUMain.UIMainCamera;
		}

		attachUIOn3D.SetData(mainCamera, CameraSelector.MainCamera, bossPosTransform, bossAddVector + Vector3.up * 2f, true);//보스의 3d object원점이 옷상자 기준으로 아래에 위치하므로 UI를 붙일때마다 별도로 위치조정이 필요하다는 문제가 있음
	}


	#endregion

}

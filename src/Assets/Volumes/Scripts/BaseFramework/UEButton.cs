using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// A Button that plays a short scale reaction when clicked (ReactionType None: click only).
public class UEButton : Button
{
	private const float REACTION_DURATION = 0.2f;

	[SerializeField]
	private UEReactionType reactionType = UEReactionType.Jelly;

	private float reactionTime = -1f;
	private Vector3 baseScale;

	public UEReactionType ReactionType
	{
		get { return reactionType; }
		set { reactionType = value; }
	}

	public override void OnPointerClick(PointerEventData eventData)
	{
		base.OnPointerClick(eventData);

		if (enabled && interactable && reactionType != UEReactionType.None)
		{
			if (reactionTime < 0f)
			{
				baseScale = transform.localScale;
			}
			reactionTime = 0f;
		}
	}

	private void Update()
	{
		if (reactionTime < 0f)
		{
			return;
		}
		reactionTime += Time.unscaledDeltaTime;
		if (reactionTime >= REACTION_DURATION)
		{
			transform.localScale = baseScale;
			reactionTime = -1f;
			return;
		}
		// Punch pushes the button in, Jelly swells it (the old jelly more).
		float peak = reactionType == UEReactionType.Punch ? 0.85f : (reactionType == UEReactionType.Jelly_OLD ? 1.2f : 1.1f);
		transform.localScale = baseScale * (1f + (peak - 1f) * Mathf.Sin(Mathf.PI * reactionTime / REACTION_DURATION));
	}
}

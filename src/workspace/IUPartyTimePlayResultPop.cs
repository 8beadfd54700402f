/*
 * Fills one ranking row from an LRGameRanking and redraws the whole row each time GameRanking is
 * assigned. Each visible field is set from the ranking data, and the theme icon is looked up in a
 * table of sprites set in the inspector.
 */
using UnityEngine;

using UnityEngine.UI;

public class IUResultRankItem : UEListComponent
{

	[System.Serializable]
	public struct ThemeSprite
	{
		public LRThemeNo themeNo;
		public Sprite sprite;
	}

	public Text rankText;
	public MUURLImage thumb;
	public Image runnerImage;
	public Text nameText;
	public Image themeImage;
	public Text scoreText;

	[SerializeField]
	private ThemeSprite[] themeIconSprites;

	private LRGameRanking gameRanking;
	public LRGameRanking GameRanking
	{
		get
		{
			return gameRanking; 
		}
		// Assigning a ranking redraws the row at once, so a pooled row that is reused shows the
		// new entry without any other call.
		set
		{
			gameRanking = value;
			SetData();
		}
	}

	void SetData()
	{
		//영역을 받으면 보이기
		//pooling 에서 문제가 생겨서, 계산못하는 경우가 나옴
		rankText.GetComponent<CanvasRenderer>().SetAlpha(1f);

		// A rank of 0 is shown as "-" rather than as the number.
		if(gameRanking.rank == 0)
		{
			rankText.text = "-";
		}
		else 
		{
			rankText.text = gameRanking.rank.ToString();
		}

		nameText.text = StringUtil.Cutting(gameRanking.name, 10);
		thumb.SetImageURL(gameRanking.imageUrl);
		this.runnerImage.sprite = MUCharacterSpriteManager.GetSprite(gameRanking.first);
		this.runnerImage.SetNativeSize();
		themeImage.sprite = GetThemeIcon((LRThemeNo)gameRanking.themeId);
		themeImage.SetNativeSize();
		// A score of 0 is shown as "NO SCORE". Other scores use "n0", so 12345 is shown as 12,345
		// under an English culture.
		if(gameRanking.score == 0)
		{
			scoreText.text = "NO SCORE";
		}
		else 
		{
			scoreText.text = gameRanking.score.ToString("n0");
		}
	}

	/// <summary>
	/// Scans the table in order and returns the sprite of the first matching theme, or null when
	/// none matches.
	/// </summary>
	Sprite GetThemeIcon(LRThemeNo themeNo)
	{
		for(int i = 0, icount = themeIconSprites.Length; i < icount; i++)
		{
			if(themeIconSprites[i].themeNo == themeNo)
			{
				return themeIconSprites[i].sprite;
			}
		}

		return null;
	}
}

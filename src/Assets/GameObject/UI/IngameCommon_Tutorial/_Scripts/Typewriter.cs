using System.Text;
using UnityEngine;
using UnityEngine.UI;

// Reveals a message in the Text of this object a few characters at a time (unscaled time);
// rich-text tags are kept whole and closed while the message is cut.
public class Typewriter : MonoBehaviour
{
	public float charactersPerSecond = 30f;
	// lay the whole message out from the start (the hidden rest is transparent) so lines don't jump
	public bool wrapContent = true;

	string m_Message = string.Empty;
	int m_VisibleCount;
	int m_TotalCount;
	float m_Shown;
	bool m_Paused;
	Text m_Text;

	public bool IsInProgress
	{
		get { return m_VisibleCount < m_TotalCount; }
	}

	public void BeginDisplayMode(string message)
	{
		m_Message = message ?? string.Empty;
		m_TotalCount = Render(int.MaxValue, null);
		m_VisibleCount = 0;
		m_Shown = 0f;
		m_Paused = false;
		Show();
	}

	public void Pause()
	{
		m_Paused = true;
	}

	public void UnPause()
	{
		m_Paused = false;
	}

	void Update()
	{
		if (m_Paused || !IsInProgress)
		{
			return;
		}
		m_Shown += charactersPerSecond * Time.unscaledDeltaTime;
		int count = Mathf.Min(m_TotalCount, (int)m_Shown);
		if (count != m_VisibleCount)
		{
			m_VisibleCount = count;
			Show();
		}
	}

	void Show()
	{
		if (m_Text == null)
		{
			m_Text = GetComponent<Text>();
		}
		StringBuilder sb = new StringBuilder();
		Render(m_VisibleCount, sb);
		m_Text.text = sb.ToString();
	}

	// writes the first visible characters of the message into sb; returns the number of visible characters
	int Render(int visible, StringBuilder sb)
	{
		int count = 0;
		int openTags = 0;
		int i = 0;
		for (; i < m_Message.Length && count < visible; i++)
		{
			char c = m_Message[i];
			if (c == '<')
			{
				int close = m_Message.IndexOf('>', i);
				if (close > i)
				{
					string tag = m_Message.Substring(i, close - i + 1);
					openTags += tag.StartsWith("</") ? -1 : 1;
					if (sb != null)
					{
						sb.Append(tag);
					}
					i = close;
					continue;
				}
			}
			if (sb != null)
			{
				sb.Append(c);
			}
			count++;
		}
		if (sb == null)
		{
			return count;
		}
		for (; openTags > 0; openTags--)
		{
			sb.Append("</color>");
		}
		if (wrapContent && i < m_Message.Length)
		{
			// the rest without its tags, invisible
			string rest = System.Text.RegularExpressions.Regex.Replace(m_Message.Substring(i), "<[^>]*>", string.Empty);
			sb.Append("<color=#00000000>").Append(rest).Append("</color>");
		}
		return count;
	}
}

using System;
using UnityEngine;

// Turns touch/mouse drags into swipes and two quick taps into a double touch
public class SwipeSensor : GameObjectSingleton<SwipeSensor>
{
	public enum SwipeDirection
	{
		None,
		Left,
		Right,
		Up,
		Down,
	}

	const float DOUBLE_TOUCH_INTERVAL = 0.3f;

	public delegate void SwipeHandler(SwipeDirection dir);

	public event SwipeHandler OnSwipe;
	public event Action OnDoubleTouch;

	// drag distance in pixels that makes a swipe
	public int sensitiveness = 50;

	bool m_Pressed;
	bool m_Swiped;
	Vector2 m_StartPos;
	float m_LastTapTime = -1f;

	void Update()
	{
		// touches arrive as the mouse too (Unity simulates the mouse with the first touch)
		bool began = Input.GetMouseButtonDown(0);
		bool held = Input.GetMouseButton(0);
		Vector2 pos = Input.mousePosition;

		if (began)
		{
			m_Pressed = true;
			m_Swiped = false;
			m_StartPos = pos;
			if (m_LastTapTime >= 0f && Time.realtimeSinceStartup - m_LastTapTime <= DOUBLE_TOUCH_INTERVAL)
			{
				m_LastTapTime = -1f;
				if (OnDoubleTouch != null)
				{
					OnDoubleTouch();
				}
			}
			else
			{
				m_LastTapTime = Time.realtimeSinceStartup;
			}
		}

		if (!m_Pressed)
		{
			return;
		}

		// one swipe per press, as soon as the drag is long enough
		Vector2 delta = pos - m_StartPos;
		if (!m_Swiped && delta.magnitude > sensitiveness)
		{
			m_Swiped = true;
			m_LastTapTime = -1f;
			SwipeDirection dir;
			if (Mathf.Abs(delta.x) >= Mathf.Abs(delta.y))
			{
				dir = delta.x > 0f ? SwipeDirection.Right : SwipeDirection.Left;
			}
			else
			{
				dir = delta.y > 0f ? SwipeDirection.Up : SwipeDirection.Down;
			}
			if (OnSwipe != null)
			{
				OnSwipe(dir);
			}
		}

		if (!held)
		{
			m_Pressed = false;
		}
	}
}

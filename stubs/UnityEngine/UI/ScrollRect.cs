// Stand-in for Unity's ScrollRect: normalized positions computed from the content's rect against the view's rect
// (the ScrollRect's own rect, as in uGUI 4.6), drags move the content, velocity decays and StopMovement clears it.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
	{
		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2>
		{
		}

		[SerializeField] RectTransform m_Content;
		[SerializeField] bool m_Horizontal = true;
		[SerializeField] bool m_Vertical = true;
		[SerializeField] bool m_Inertia = true;
		[SerializeField] float m_DecelerationRate = 0.135f;
		[SerializeField] float m_ScrollSensitivity = 1f;
		[SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
		Vector2 m_Velocity;
		bool dragging;

		public RectTransform content { get { return m_Content; } set { m_Content = value; } }
		public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
		public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
		public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }
		public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
		public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

		RectTransform viewRect { get { return transform as RectTransform; } }

		// Content and view bounds in the view's local space.
		void GetBounds(out Bounds view, out Bounds contentBounds)
		{
			Rect vr = viewRect.rect;
			view = new Bounds(new Vector3(vr.center.x, vr.center.y, 0f), new Vector3(vr.width, vr.height, 0f));
			Rect cr = m_Content.rect;
			Vector3 a = viewRect.InverseTransformPoint(m_Content.TransformPoint(new Vector3(cr.xMin, cr.yMin, 0f)));
			Vector3 b = viewRect.InverseTransformPoint(m_Content.TransformPoint(new Vector3(cr.xMax, cr.yMax, 0f)));
			contentBounds = new Bounds(a, Vector3.zero);
			contentBounds.Encapsulate(b);
		}

		float GetNormalized(int axis)
		{
			if (m_Content == null)
				return 0f;
			Bounds view, cb;
			GetBounds(out view, out cb);
			float hidden = cb.size[axis] - view.size[axis];
			if (hidden <= 0f)
				return view.min[axis] > cb.min[axis] ? 1f : 0f;
			return (view.min[axis] - cb.min[axis]) / hidden;
		}

		void SetNormalized(float value, int axis)
		{
			if (m_Content == null)
				return;
			Bounds view, cb;
			GetBounds(out view, out cb);
			float hidden = cb.size[axis] - view.size[axis];
			float minPos = view.min[axis] - value * hidden;
			Vector3 lp = m_Content.localPosition;
			float np = lp[axis] + minPos - cb.min[axis];
			if (Math.Abs(lp[axis] - np) > 0.01f)
			{
				lp[axis] = np;
				m_Content.localPosition = lp;
				m_Velocity[axis] = 0f;
				m_OnValueChanged.Invoke(normalizedPosition);
			}
		}

		public float horizontalNormalizedPosition { get { return GetNormalized(0); } set { SetNormalized(value, 0); } }
		public float verticalNormalizedPosition { get { return GetNormalized(1); } set { SetNormalized(value, 1); } }

		public Vector2 normalizedPosition
		{
			get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
			set
			{
				SetNormalized(value.x, 0);
				SetNormalized(value.y, 1);
			}
		}

		public void StopMovement() { m_Velocity = Vector2.zero; }

		void Move(Vector2 delta)
		{
			if (m_Content == null)
				return;
			if (!m_Horizontal)
				delta.x = 0f;
			if (!m_Vertical)
				delta.y = 0f;
			if (delta == Vector2.zero)
				return;
			m_Content.localPosition += new Vector3(delta.x, delta.y, 0f);
			m_OnValueChanged.Invoke(normalizedPosition);
		}

		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left || !IsActive())
				return;
			dragging = true;
			m_Velocity = Vector2.zero;
		}

		public virtual void OnDrag(PointerEventData eventData)
		{
			if (!dragging || !IsActive())
				return;
			Move(eventData.delta);
			float dt = Time.unscaledDeltaTime;
			if (dt > 0f)
				m_Velocity = Vector2.Lerp(m_Velocity, eventData.delta / dt, dt * 10f);
		}

		public virtual void OnEndDrag(PointerEventData eventData) { dragging = false; }

		public virtual void OnScroll(PointerEventData data)
		{
			Vector2 d = data.scrollDelta;
			d.y *= -1f;
			Move(d * m_ScrollSensitivity);
		}

		// Inertia after a drag: the velocity decays by the deceleration rate per second.
		internal override void EngineUpdate()
		{
			if (dragging || m_Velocity == Vector2.zero)
				return;
			float dt = Time.unscaledDeltaTime;
			if (!m_Inertia)
			{
				m_Velocity = Vector2.zero;
				return;
			}
			Move(m_Velocity * dt);
			m_Velocity *= Mathf.Pow(m_DecelerationRate, dt);
			if (m_Velocity.sqrMagnitude < 1f)
				m_Velocity = Vector2.zero;
		}
	}
}

/*
 * Records debug paths and draws them as gizmos, one trail per integer order key, with everything
 * gated by the static On switch. A caller starts a trail with ResetPath, feeds positions each
 * frame through UpdatePath, which keeps a sample once the interval has elapsed, and renders it
 * with DrawPath from a gizmo drawing callback. StopPath freezes sampling but keeps the stored
 * points drawable. While On is false, ResetPath creates nothing, so later updates and draws for
 * that order also do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugPathDrawer 
{
    /// <summary>
    /// This is the maximum number of samples stored per trail; beyond it, the oldest sample is
    /// dropped.
    /// </summary>
    public const int DEBUG_PATH_DRAWER_COUNT = 400;
    private static bool enable;
    private static Dictionary<int, PathDrawer> pathDrawers;

    static DebugPathDrawer()
    {
        enable = false;
        pathDrawers = new Dictionary<int, PathDrawer>();
    }

	private class PathDrawer
	{
        private float interval;
        private float elapsed;
        private List<PathInfoData> pathInfo;
        public bool enabled { get; private set; }

        public PathDrawer(float interval)
        {
            pathInfo = new List<PathInfoData>();
            Reset(interval);
        }

		public void Reset(float interval)
		{
            enabled = true;
            this.interval = interval;
            this.elapsed = 0f;
            pathInfo.Clear();
		}
		
		public void Stop()
		{
            enabled = false;
		}

		public void Update(Vector3 pos, float deltaTime, Color color, bool specialFlag = false, bool lineFlag = true)
		{
            if (!enabled || !On) return;
            elapsed += deltaTime;
            // Special samples bypass the interval but still subtract a full interval, so elapsed
            // can go negative and delay the next regular sample. With an interval of 0.1 and 0.016
            // per frame, the seventh frame reaches 0.112, stores a sample and leaves 0.012.
            if (!specialFlag && elapsed < interval) return;
            elapsed -= interval;

            PathInfoData data = new PathInfoData();
            data.pos = pos;
            data.color = color;
            data.specialFlag = specialFlag;
            data.lineFlag = lineFlag;
            pathInfo.Add(data);

            if (pathInfo.Count > DEBUG_PATH_DRAWER_COUNT)
            {
                pathInfo.RemoveAt(0);
            }
		}

		public void DrawPath()
		{
            if (!On) return;

            PathInfoData prevData = null;
            // Lines join consecutive samples that have lineFlag set and skip samples without it,
            // while every sample still gets a 0.05 sphere in its own color.
            for (int i = 0; i < pathInfo.Count; ++i)
            {
                if (pathInfo[i].lineFlag)
                {
                    if (prevData != null)
                    {
                        Gizmos.color = Color.white;
                        Gizmos.DrawLine(prevData.pos, pathInfo[i].pos);
                    }
                    prevData = pathInfo[i];
                }

			    Gizmos.color = pathInfo[i].color;
			    Gizmos.DrawSphere(pathInfo[i].pos, 0.05f);
                if (pathInfo[i].specialFlag)
                {
                    DrawSpecial(pathInfo[i]);
                }
            }
		}

        /// <summary>
        /// Uses the player's current transform, not the stored sample, to draw green Scene view
        /// lines to the right (dir 1) and left (dir -1). p2 lies forward by Speed times
        /// LaneChangeSpeed and sideways by RoadWidth from a point one unit above the player. Since
        /// m1 lies 40 percent along p1 to p2 and m1 + m2 equals p2, each line covers the last 60
        /// percent.
        /// </summary>
        private void DrawSpecial(PathInfoData currentData)
        {
            Vector3 p1, p2, m1, m2;

            int dir = 1;
            Transform pivot = PlayerController.RigidbodyTransform;
            dir = 1;
            p1 = pivot.position + pivot.up;
            p2 = p1 + pivot.forward * PlayerController.RunCtrl.Speed * PlayerController.RunCtrl.LaneChangeSpeed + pivot.right * dir * PathController.RoadWidth;
            m1 = p1 * 0.6f + p2 * 0.4f;
            m2 = p2 - m1;
            Debug.DrawLine(m1, m1 + m2, Color.green);

            dir = -1;
            p1 = pivot.position + pivot.up;
            p2 = p1 + pivot.forward * PlayerController.RunCtrl.Speed * PlayerController.RunCtrl.LaneChangeSpeed + pivot.right * dir * PathController.RoadWidth;
            m1 = p1 * 0.6f + p2 * 0.4f;
            m2 = p2 - m1;
            Debug.DrawLine(m1, m1 + m2, Color.green);
        }
	}

    private class PathInfoData
    {
        public Vector3 pos;
        public Color color;
        public bool lineFlag;
        public bool specialFlag;
    }

    public static bool On
    {
        get { return enable; }
        set { enable = value; }
    }

	public static void ResetPath(int order, float interval)
    {
        if (!On) return;
        if (pathDrawers.ContainsKey(order))
        {
            pathDrawers[order].Reset(interval);
        }
        else
        {
            pathDrawers[order] = new PathDrawer(interval);
        }
    }

	public static void StopPath(int order)
    {
        if (pathDrawers.ContainsKey(order))
        {
            pathDrawers[order].Stop();
        }
    }
	
	public static void UpdatePath(int order, Vector3 position, float deltaTime, Color color, bool specialFlag = false, bool lineFlag = true)
    {
        if (!On || !pathDrawers.ContainsKey(order)) return;
        pathDrawers[order].Update(position, deltaTime, color, specialFlag, lineFlag);
    }

    public static void DrawPath(int order)
    {
        if (!On || !pathDrawers.ContainsKey(order)) return;
        pathDrawers[order].DrawPath();
    }
}

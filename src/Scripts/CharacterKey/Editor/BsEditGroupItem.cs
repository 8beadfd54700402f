/*
 * Groups timed spawn items into nested blocks of a boss attack pattern in the editor. A child's
 * time is relative to its group, because it comes from the child's local z. CreateAttackItem turns
 * a group into a BossAttackGroup. It walks the direct children in ascending z and passes a running
 * end time through them, so each child can reject an overlap and the group learns its total
 * length. Loading, lane changes, duplication and time scaling recurse through the same child
 * lookup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BsEditGroupItem : BsEditSpawnItem {
    public bool randomPick;

    protected override void OnDrawGizmos() {
        OnDrawGizmos(Color.white);
    }

    /// <summary>
    /// Unity also calls OnDrawGizmos for a selected object, so the cyan outline is drawn in
    /// addition to the white one.
    /// </summary>
    protected void OnDrawGizmosSelected() {
        OnDrawGizmos(Color.cyan);
    }

    public override BossSpawnItem CreateAttackItem(ref float atime, BsEditAttackPattern pattern)
    {
        // atime is the end time of the previous sibling in the same parent, and tt is this group's
        // start within that parent.
        float tt = pattern.GetAttackTime(transform, true);
        if (atime > tt) {
            Debug.LogError(transform.name + "'s attack time is less than before's end", gameObject);
            return null;
        }

        float attack_duration;
        BossAttackGroup group = new BossAttackGroup();
        // The delay passed is the gap after the previous sibling ends. With atime 1 and tt 3, the
        // group waits 2 seconds.
        group.SetParam(randomPick, tt - atime, repeat);
        foreach (BossSpawnItem si in GetChildAttackItems(transform, randomPick, out attack_duration, pattern)) {
            group.Add(si);
        }

        // Children are timed from the group's start, so the longest child end is added to tt. With
        // tt 3 and children ending at 2, atime 5 goes to the next sibling.
        atime = tt + attack_duration;

        return group;
    }

    public override void LoadResource() {
        foreach (BsEditSpawnItem s in GetSpawnItemsInChildren(transform)) {
            s.LoadResource();
        }
    }

    public override void UnloadResource() {
        foreach (BsEditSpawnItem s in GetSpawnItemsInChildren(transform)) {
            s.UnloadResource();
        }
    }

    public override BsEditSpawnItem Duplicate() {
        BsEditGroupItem item = new GameObject(name).AddComponent<BsEditGroupItem>();
        OnDuplicated(item);
        return item;
    }

    public override void OnLaneChanged(Vector3 left, Vector3 center, Vector3 right) {
        foreach (BsEditSpawnItem s in GetSpawnItemsInChildren(transform)) {
            s.OnLaneChanged(left, center, right);
        }
    }

    public static BsEditGroupItem Create(Transform parent, BsEditAttackPattern pattern) {
        GameObject go = new GameObject("Group Attack");
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;

        BsEditGroupItem l = go.AddComponent<BsEditGroupItem>();
        l.OnLaneChanged(pattern.LeftPosition, pattern.CenterPosition, pattern.RightPosition);

        return l;
    }

    /// <summary>
    /// Only direct children with a spawn item component are returned, sorted by ascending local z,
    /// which is timeline order. List.Sort is not stable, so items at equal z have no fixed order.
    /// </summary>
    public static IEnumerable<BsEditSpawnItem> GetSpawnItemsInChildren(Transform xform)
    {
        BsEditSpawnItem l;
        List<BsEditSpawnItem> al = new List<BsEditSpawnItem>();
        for (int i = 0; i < xform.childCount; ++i)
        {
            l = xform.GetChild(i).GetComponent<BsEditSpawnItem>();
            if (l == null) continue;
            al.Add(l);
        }

        al.Sort(delegate (BsEditSpawnItem a, BsEditSpawnItem b)
        {
            return a.transform.localPosition.z.CompareTo(b.transform.localPosition.z);
        });

        return al;
    }

    public static List<BossSpawnItem> GetChildAttackItems(Transform xform, bool randomPick, out float attack_duration, BsEditAttackPattern pattern) {
        List<BossSpawnItem> l = new List<BossSpawnItem>();

        // spawn_dur is the running end time handed by ref from child to child, starting at the
        // group origin. attack_duration keeps the largest end among children that produced an
        // item.
        attack_duration = 0f;
        float spawn_dur = 0f;
        foreach (BsEditSpawnItem si in GetSpawnItemsInChildren(xform)) {
            BossSpawnItem bsi = si.CreateAttackItem(ref spawn_dur, pattern);
            if (bsi != null) {
                if (spawn_dur > attack_duration) {
                    attack_duration = spawn_dur;
                }
                l.Add(bsi);
            }

            // In a random pick only one child runs, so each alternative is timed from the group
            // start on its own and not after its sibling.
            if (randomPick)
                spawn_dur = 0f;

        }

        return l;
    }

    /// <summary>
    /// Multiplies each child's time offset by inc_rate and recurses into nested groups. Inner
    /// offsets are relative to their group, so the whole block stretches. For example, rate 2 moves
    /// a child at 1.5 s to 3 s.
    /// </summary>
    public static void SetChildAttackDuration(Transform xform, bool randomPick, float inc_rate, BsEditAttackPattern pattern) {
        {
            float origin;
            foreach (BsEditSpawnItem si in GetSpawnItemsInChildren(xform)) {
                origin = pattern.GetAttackTime(si.transform, true);
                pattern.SetAttackTime(si.transform, origin * inc_rate, true);

                BsEditGroupItem gi = si as BsEditGroupItem;
                if (gi == null) continue;
                SetChildAttackDuration(gi.transform, gi.randomPick, inc_rate, pattern);
            }
        }
    }

    private void OnDrawGizmos(Color color)
    {
        {
            float width;
            Vector3 min, size;
            if (!GetItemBox(out min, out size))
                return;

            Vector3 min_pos = min;
            Vector3 max_pos = min;
            max_pos.z += size.z;
            width = size.x;

            // The search covers all descendants, including inactive ones and this component
            // itself, hence the reference check. Only the z of each box minimum widens the
            // outline.
            foreach (BsEditSpawnItem si in GetComponentsInChildren<BsEditSpawnItem>(true))
            {
                if (object.ReferenceEquals(this, si)) continue;
                si.repeat = false;

                if (!si.GetItemBox(out min, out size))
                    continue;

                if(min.z < min_pos.z)
                {
                    min_pos = min;
                }
                if ( min.z > max_pos.z)
                {
                    max_pos = min;
                }
            }

           min_pos.x -= width / 2;
           max_pos.x += width / 2;

            Vector3 p1 = new Vector3(min_pos.x, max_pos.y, max_pos.z);
            Vector3 p2 = new Vector3(max_pos.x, min_pos.y, min_pos.z);
            Gizmos.color = color;
            Gizmos.DrawLine(min_pos, p1);
            Gizmos.DrawLine(p1, max_pos);
            Gizmos.DrawLine(max_pos, p2);
            Gizmos.DrawLine(p2, min_pos);
            // A random-pick group is marked by an inner diamond through the edge midpoints, and a
            // sequential group by the two diagonals.
            if (randomPick) {
                Vector3 p = min_pos;
                min_pos = (min_pos + p1) / 2;
                p1 = (p1 + max_pos) / 2;
                max_pos = (max_pos + p2) / 2;
                p2 = (p2 + p) / 2;
                Gizmos.DrawLine(min_pos, p1);
                Gizmos.DrawLine(p1, max_pos);
                Gizmos.DrawLine(max_pos, p2);
                Gizmos.DrawLine(p2, min_pos);
            }
            else {
                Gizmos.DrawLine(min_pos, max_pos);
                Gizmos.DrawLine(p1, p2);
            }

            base.OnDrawGizmos();
        }
    }

    /// <summary>
    /// Each direct child is copied through its own virtual Duplicate and reparented under the copy,
    /// so nested groups are copied to any depth.
    /// </summary>
    protected override void OnDuplicated(BsEditSpawnItem dst) {
        base.OnDuplicated(dst);

        for (int i = 0; i < transform.childCount; ++i) {
            BsEditSpawnItem si = transform.GetChild(i).GetComponent<BsEditSpawnItem>();
            if (si == null) continue;

            si = si.Duplicate();
            si.transform.parent = dst.transform;
        }
    }
}

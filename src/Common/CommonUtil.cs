/*
 * Static helpers: arc math for a jump made of a rising arc, an optional level stretch and a
 * falling arc; projections between directions; hierarchy searches; particle tweaks; Unix-time
 * conversions; named timers; and Resources path trimming. GetJumpPathPosition builds each arc
 * through CalculateJumpPath and uses the same phase times as GetTotalJumpTime. CheckLoadTimeStart
 * must run for a name before CheckLoadTimeEnd can report a real elapsed time; the timer table and
 * a scratch particle color are the only shared state.
 */
#define COMMON_DEBUG_LOG
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

// ReSharper disable once CheckNamespace

public static class CommonUtil
{
	#region
    private static Color particleColor;
    #endregion

    #region
    /// <summary>
    /// The apex lies at half the distance, t = distance / 2 / vx, and vy = 2h/t with g = vy/t makes
    /// the peak vy*t - g*t*t/2 equal height. Example: height 2, distance 8, vx 4 give t 1, vy 4, g
    /// 4, and the height at t 1 is 4 - 2 = 2.
    /// </summary>
    public static void CalculateJumpPath(float height, float distance, float vx, out float g, out float vy)
    {
        var t = distance / 2f / vx;

        vy = 2 * height / t;
        g = vy / t;
    }

    /// <summary>
    /// The level phase counts only when its distance and speed are both nonzero with the same sign,
    /// so a zero stay speed does not divide by zero.
    /// </summary>
    public static float GetTotalJumpTime(float up_distance, float up_run_speed, float stay_distance, float stay_run_speed, float down_distance, float down_run_speed)
    {
        float time = up_distance / up_run_speed + down_distance / down_run_speed;
        if (stay_distance * stay_run_speed > 0.0f)
            time += stay_distance / stay_run_speed;
        return time;
    }

    /// <summary>
    /// The rise is the first half of an arc twice up_distance long, so it tops out at height
    /// exactly when the rise ends; the level phase then runs at that height.
    /// </summary>
    public static Vector3 GetJumpPathPosition(Vector3 startPos, Vector3 forward, float height, float up_distance, float up_run_speed, float stay_distance, float stay_run_speed, float down_distance, float down_run_speed, float time)
    {
        var up_time = up_distance / up_run_speed;
        var total_up_time = up_time;
        if (stay_distance * stay_run_speed > 0.0f)
            total_up_time += stay_distance / stay_run_speed;

        // Fall phase: shifting time by down_time puts it in the descending half of an arc that
        // starts down_distance behind the end of the level phase. At the phase start this gives
        // forward offset up+stay at height h; at landing it reaches up+stay+down at height 0, and
        // later times keep going below the start height.
        if (time >= total_up_time)
        {
            var down_time = down_distance / down_run_speed;
            float g = 0.0f, vy = 0.0f;

            time = time - total_up_time + down_time;
            CalculateJumpPath(height, down_distance * 2.0f, down_run_speed, out g, out vy);

            return startPos + forward * (up_distance + stay_distance - down_distance) + new Vector3(0.0f, vy * time - 0.5f * g * time * time, 0.0f) + forward * (down_run_speed * time);
        }
        else if (time >= up_time)
        {
            time = time - up_time;
            return startPos + forward * (up_distance) + new Vector3(0, height, 0) + forward * (stay_run_speed * time);
        }
        else
        {
            var g = 0.0f;
            float vy = 0.0f;
            CalculateJumpPath(height, up_distance * 2.0f, up_run_speed, out g, out vy);
            return startPos + new Vector3(0.0f, vy * time - 0.5f * g * time * time, 0) + forward * (up_run_speed * time);
        }
    }

    /// <summary>
    /// Moves from _vecPosA along A by |len(B) * cos(angle)|, the length of B projected onto A; the
    /// absolute value keeps the point on A's positive side. Example: A (1,0,0) and B (3,4,0) give 5
    /// * 0.6 = 3, so the result is _vecPosA + (3,0,0).
    /// </summary>
    public static Vector3 GetCrossPosFromTwoLine( Vector3 _vecPosA, Vector3 _vecPosB, Vector3 _vecLineA, Vector3 _vecLineB )
    {
        float fLineDisA = _vecLineA.magnitude;
        float fLineDisB = _vecLineB.magnitude;
        _vecLineA.Normalize();
        _vecLineB.Normalize();
        
        float fAngle        = Vector3.Angle( _vecLineA, _vecLineB );
        float fCos          = Mathf.Cos( fAngle*Mathf.Deg2Rad );
        fLineDisA           = Mathf.Abs( fLineDisB*fCos );
        Vector3 vecCrossPos = _vecPosA + _vecLineA*fLineDisA;

        return vecCrossPos;
    }

    public static float GetCrossDisAFromLineAB(Vector3 _vecLineNormalA, Vector3 _vecLineNormalB, float _fDisB )
    {
        float fAngle    = Vector3.Angle( _vecLineNormalA, _vecLineNormalB );
        float fCos      = Mathf.Cos( fAngle*Mathf.Deg2Rad );
        return Mathf.Abs( _fDisB*fCos );
    }
    #endregion

    #region Hierachy Related Functions

    /// <summary>
    /// 지정된 이름을 가진 root 게임오브젝트의 하위에 있는 자식 게임 오브젝트를 찾는다. 하위의 모든 자식 반복.
    /// </summary>
    public static GameObject FindChildGameObject( GameObject root, string childName, bool includeInActive )
    {
        // GetComponentsInChildren includes root itself, so root can match its own name; the first
        // case-sensitive hit wins.
        Transform[] children    = root.GetComponentsInChildren<Transform>( includeInActive );
        Transform child         = null;

        for ( int i = 0; i < children.Length; ++i )
        {
            child = children[i];
            if ( string.Compare( child.name , childName ) == 0 )
                return child.gameObject;
        }

        return null;
    }

    /// <summary>
    /// Depth-first pre-order search: the node itself, then each child's whole subtree before the
    /// next sibling; inactive children are walked too.
    /// </summary>
    public static T GetFirstComponent<T>( this Transform node ) where T : Component
    {
        T component     = node.GetComponent<T>();
        if ( component != null )
            return component;

        Transform child = null;
        for ( int i = 0; i < node.childCount; ++i )
        {
            child           = node.GetChild( i );
            component       = GetFirstComponent<T>( child );
            if ( component != null )
                return component;
        }

        return null;
    }
    public static Component GetFirstComponent(string componentName, Transform node)
    {
        var component = node.GetComponent(componentName);
        if (component != null)
            return component;

        Transform child = null;
        for (int i = 0; i < node.childCount; ++i)
        {
            child = node.GetChild(i);
            component = GetFirstComponent(componentName, child);
            if (component != null)
                return component;
        }

        return null;
    }

    /// <summary>
    /// 두 Vector3가 거의 같은지 비교 (차이의 제곱 길이가 0.001 미만이면 true)
    /// </summary>
    public static bool Vector3Equal( Vector3 a, Vector3 b )
    {
        // A squared threshold of 0.001 means points closer than about 0.0316 units count as equal.
        return Vector3.SqrMagnitude( a - b ) < 0.001f;
    }

    /// <summary>
    /// src의 위치, 회전, 크기를 dest에 복사
    /// </summary>
    public static void CopyTransform( Transform src, Transform dest )
    {
        // Scale is copied as localScale, so the world sizes match only when both parents have the
        // same scale.
        dest.position    = src.position;
        dest.rotation    = src.rotation;
        dest.localScale  = src.localScale;
    }
    #endregion

    #region Particle

    public static float GetParticleMaxDuration( Transform findObj )
    {
        if ( findObj == null )
            return 0.0f;

        float maxDuration = 0.0f;
        foreach ( ParticleSystem particle in findObj.GetComponentsInChildren<ParticleSystem>() )
        {
            if ( particle.duration > maxDuration )
                maxDuration = particle.duration;
        }

        return maxDuration;
    }

    public static void SetParticleColorAlpha( GameObject objGroup, float alphaValue )
    {
        // Only active systems are found; each keeps its RGB and gets the new alpha.
        foreach ( ParticleSystem particle in objGroup.GetComponentsInChildren<ParticleSystem>() )
        {
            particleColor = particle.startColor;
            particleColor.a = alphaValue;
            particle.startColor = particleColor;
        }
    }

    #endregion

    #region DateTime

    private static readonly DateTime Epoch = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );
    public static double ConvertToTimestamp( DateTime value )
    {
        // Subtraction ignores DateTime.Kind, so a local value is measured as if its clock reading
        // were UTC.
        TimeSpan span = (value - Epoch);
        return span.TotalSeconds;
    }

    // 자바는 타임스탬프값이 밀리초로 오기 때문에 밀리초로 변환
    public static DateTime UnixTimeStampToDateTime( double unixTimeStamp )
    {
	    // Integer arguments bind to the long overload: 1500 means 1500 seconds there, while 1500.0
	    // binds here and means 1.5 seconds.
	    return Epoch.AddMilliseconds(unixTimeStamp).ToLocalTime();
    }

    public static DateTime UnixTimeStampToDateTime( long unixTimeStamp )
    {
        return Epoch.AddSeconds( unixTimeStamp ).ToLocalTime();
    }

    static Dictionary<string, float> checkTimeDuration = new Dictionary<string, float>();
    public static void CheckLoadTimeStart( string loadName )
    {
        if ( checkTimeDuration.ContainsKey( loadName ) )
            checkTimeDuration[ loadName ] = Time.realtimeSinceStartup;
        else
            checkTimeDuration.Add( loadName, Time.realtimeSinceStartup );
    }

    /// <summary>
    /// Logs -1 when no start was recorded; the entry is kept, so repeated end calls measure from
    /// the same start.
    /// </summary>
    public static void CheckLoadTimeEnd( string loadName )
    {
        // ReSharper disable once SuspiciousTypeConversion.Global
        CommonDebugLog.Log( string.Format( "{0} : {1}", loadName, checkTimeDuration.ContainsKey( loadName ) ? Time.realtimeSinceStartup - checkTimeDuration[ loadName ] : -1.0f ) );
    }
    #endregion

    #region ResourcePath

    public static string GetResourcePath( string srcPath )
    {
        // Matching runs on a lowercase copy while cuts apply to the original, so the casing is
        // kept. Example: "Assets/Resources/UI/Btn.prefab" becomes "UI/Btn".
        const string ResToken = "resources/";
        string tester = srcPath.ToLower();

        if ( tester.Contains( ResToken ) )
        {
            int index = tester.IndexOf( ResToken ) + ResToken.Length;
            srcPath = srcPath.Substring( index );
        }

        if ( tester.EndsWith( ".prefab" ) )
        {
            srcPath = srcPath.Substring(0,srcPath.Length - ".prefab".Length );
        }
        if ( tester.EndsWith( ".controller" ) )
        {
            srcPath = srcPath.Substring( 0, srcPath.Length - ".controller".Length );
        }
        if ( tester.EndsWith( ".exr" ) )
        {
            srcPath = srcPath.Substring( 0, srcPath.Length - ".exr".Length );
        }
        return srcPath;
    }
    #endregion
}

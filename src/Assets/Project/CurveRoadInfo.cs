/*
 * A curved road piece that places the next road pattern turned left or right of itself. While the
 * player runs along it, it also fires two one-shot triggers at set fractions of its path.
 * OnStartRoad arms the triggers, Update polls the player's normalized path position each frame and
 * disarms each trigger once it fires, and OnReachEnd disarms both. The curve side is saved and
 * loaded as a single byte after the base road data.
 */
using UnityEngine;
using System.IO;

public class CurveRoadInfo : RoadInfoBase
{
//-------------------------------------------------------------
    [SerializeField]
    protected CurveSide m_CurveSide;
    /// <summary>
    /// float.MaxValue means disarmed, and Update does no work while both thresholds hold it.
    /// </summary>
    private float checkSpeed = float.MaxValue;
    private float checkSkill = float.MaxValue;
//-------------------------------------------------------------
    public override RoadInfoBase SetNextRoadPositionAndRotation(RoadPatternInfo nextRoadPatternInfo)
    {
        if (null == nextRoadPatternInfo || nextRoadPatternInfo.startRoadInfo == null)
        {
            CommonDebugLog.LogError("[CurveRoadInfo - SetNextRoadPositionAndRotation] - NextRoadPattern is null");
            return null;
        }

        var nextPatternTr = nextRoadPatternInfo.transform;
        var nextRoadInfo = nextRoadPatternInfo.startRoadInfo;

        // The offset is the mean of the two chunk heights, so the pieces meet edge to edge:
        // heights 10 and 6 place the next pattern 8 units away.
        float nextPatternChunkHeight = (GetMapChunkHeight() + nextRoadInfo.GetMapChunkHeight()) * 0.5f;
        if (m_CurveSide == CurveSide.Left)
        {
            // Left curves shift along negative local right and right curves along positive, after
            // applying the side's static rotation to this road's own rotation.
            nextPatternTr.rotation = ms_LeftRotation * cachedTransform.rotation;
            nextPatternTr.position = cachedTransform.position + cachedTransform.right * (-nextPatternChunkHeight);
        }
        else
        {
            nextPatternTr.rotation = ms_RightRotation * cachedTransform.rotation;
            nextPatternTr.position = cachedTransform.position + cachedTransform.right * nextPatternChunkHeight;
        }

        nextRoadPatternInfo.EnableRoadPattern();

        return nextRoadPatternInfo.startRoadInfo;
    }
    //--------------------------------------------------------------------
    public override void OnStartRoad()
    {
        base.OnStartRoad();

        // Arms the triggers: the speed data is applied past 50% of the path and the corner event
        // fires past 35%.
        checkSpeed = 0.5f;
        checkSkill = 0.35f;
    }
    private void Update()
    {
        if(checkSpeed < float.MaxValue || checkSkill < float.MaxValue)
        {
            // n is compared with thresholds in the 0 to 1 range; the skill threshold is lower, so
            // TurnCorner fires before the speed change.
            float n = PlayerController.RunCtrl.Path.GetNormalizedPosition();
            if(n > checkSpeed)
            {
                GameObjectSingleton<RoadPatternMgr>.Instance.SetCharacterMoveDataByRoadLevel(GamePlayData.playLevel);
                // Resetting to MaxValue makes each trigger fire only once per start of this road.
                checkSpeed = float.MaxValue;
            }
            if(n > checkSkill)
            {
                EventManager.InvokeEvent(EventManager.EVENTTYPE.TurnCorner);
                checkSkill = float.MaxValue;
            }
        }
    }
    public override bool OnReachEnd()
    {
        base.OnReachEnd();

        // Disarming here stops a trigger the player has not reached yet from firing after the
        // player leaves this road.
        checkSpeed = float.MaxValue;
        checkSkill = float.MaxValue;

        return true;
    }
    //-------------------------------------------------------------
    protected override void Deserialize(SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);

        // Reads back the byte written by Serialize; the base fields are read first, in the same
        // order they were written.
        m_CurveSide = (CurveSide)reader.GetByte("CurveSide");
    }

    protected override void Serialize(SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);

        writer.AddByte("CurveSide", (byte)m_CurveSide);
    }
}

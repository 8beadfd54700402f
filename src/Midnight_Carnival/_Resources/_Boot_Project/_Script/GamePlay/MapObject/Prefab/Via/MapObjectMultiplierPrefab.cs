/*========================================================
* LumberingRush
* $Id: $
* Created Date: 10/23/2014 3:25:11 PM
* Description: HR MP 배율 이벤트 아이템 객체 제어 클래스.
*=======================================================*/
using UnityEngine;

public class MapObjectMultiplierPrefab : MapObjectPrefab
{
    // 이동 경로
    [SerializeField]
    private eLineType m_FollowLine;

    // NPC가 어떤 패턴으로 움직일것인가
    [Comment("Tutorial에서 무조건 죽는 NPC는 Move Type을 Tutorial로 설정해야합니다.", 20, 0)]
    [SerializeField]
    private eMultipleMoveType m_MoveType;

    // NPC 종류
    [SerializeField]
    private NpcType m_NPC_Type;

    //Path를 따라 회전해속 이동할지
    [SerializeField]
    private bool m_IsRotThroughPath;

    // NPC 이동 속도 배율
    [SerializeField]
    private float m_Velocity = 10.0f;

    public MapObjectMultiplierPrefab()
    {

    }

    public override MapObjectTypeID GetTypeID()
    {
        return MapObjectTypeID.MapObjectMultiplierPrefab_ID;
    }

    protected override void Serialize( SimpleTreeFileWriter writer)
    {
        base.Serialize(writer);

        writer.AddByte( "MoveType", (byte)m_MoveType);
        writer.AddByte( "NPCType", (byte)m_NPC_Type);
        writer.AddByte( "FollowLine", (byte)this.m_FollowLine);
        writer.AddBool( "RotThroughPath", this.m_IsRotThroughPath);
        writer.AddFloat( "Velocity", this.m_Velocity);
    }
}

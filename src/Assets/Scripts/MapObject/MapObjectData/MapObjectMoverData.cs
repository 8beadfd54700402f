/// <summary>
/// Runtime mover that reads one MoverHandleInfoData per child of "DynamicHandleInfos",
/// deserializing and then initializing each. It exposes them to the dynamic base class through
/// GetHandleInfoDatas. Its distance and destroy overrides just defer to the base.
/// </summary>
public class MapObjectMoverData : MapObjectDynamicData
{
    public MoverHandleInfoData[] moverTargetsInfoData { get; set; }

	public override DynamicHandleInfoData[] GetHandleInfoDatas()
    {
        return moverTargetsInfoData;
    }
                
    //no crash
    public override float GetDistFromPlayerToTarget()
    {
        return base.GetDistFromPlayerToTarget();
    }

    public override bool isCanDestroy()
    {
        return base.isCanDestroy();
    }

    protected override void Deserialize(SimpleTreeFileReader reader)
    {
        base.Deserialize(reader);
        reader.OpenNode("DynamicHandleInfos");
        // The count is read after opening the node, so it counts handle entries, the same number
        // MoverHandleInfo entries were written.
        moverTargetsInfoData = new MoverHandleInfoData[reader.GetChildCount()];
        for (int i = 0; i < reader.GetChildCount(); i++)
        {
            moverTargetsInfoData[i] = new MoverHandleInfoData();
            DynamicHandleInfoData.Deserialize(reader, moverTargetsInfoData[i]);
            //////////////////////////////////////////////////////////////////////
            moverTargetsInfoData[i].Initialize();
        }
        reader.CloseNode();
    }
}

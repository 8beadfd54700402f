public class ReqStageGameUpdate : ReqBase
{
	public int chapterId;
	public int stageId;
	public bool success;
	public bool already;
	public LRStageGameCondition egc;
	public LRStageGameCondition regc;
}

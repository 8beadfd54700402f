// The tutorial game result answers as a normal game result (IUResultPop keeps it as ResGameDataUpdate).
public class ResTutorialGameDataUpdate : ResGameDataUpdate
{
}

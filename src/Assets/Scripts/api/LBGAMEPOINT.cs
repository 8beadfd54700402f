// Points, coins and damages of the in-game objects, from gamepoint_info.
public class LBGAMEPOINT
{
	public int normalcherry_point;
	public int bluecherry_point;
	public int cakecherry_point;
	public int goldcoin_gold;
	public int goldrainbow_gold;
	public int goldbullion_gold;
	public int goldcoin_point;
	public int goldrainbow_point;
	public int goldbullion_point;
	public int npc_point;
	public int obstacle_point;
	public int item_point;
	public int npc_exp;
	public int potion00_point;
	public int potion01_point;
	public int damage_group01;
	public int damage_group02;
	public int damage_group11;
	public int damage_group12;
	public int damage_group01_down;
	public int damage_group02_down;
	public int damage_group11_down;
	public int damage_group12_down;
	public int hpwarning;
	public int npcRecovery;
	public int hpplus;
	public float goldpermeter;
	public int sallyReduceTime;
}

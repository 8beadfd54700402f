// A boss of a theme (or of a boss stage), from boss_info.
public class LRBoss
{
	public int theme_id;
	public int boss_id;
	public int boss_hp;
	public int time_limit;
	public int max_damage;
	public int reward_coin;
	public int reward_point;
	public int reward_exp;
	public int capsule_01_rate;
	public int capsule_02_rate;
	public int capsule_03_rate;
	public int damage_point;
}

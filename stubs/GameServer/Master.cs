// Stand-in for the game's server: the master data, read from the same SQL file the game loads
// (src/Resources/MasterData/master.sql.txt) into an in-memory SQLite database.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;

namespace GameServer
{
	public static class Master
	{
		static SqliteConnection db;

		public static string Load(string path)
		{
			db = new SqliteConnection("Data Source=:memory:");
			db.Open();
			if (path == null || !File.Exists(path))
			{
				return "master data not found (" + path + "), serving without it";
			}
			using (SqliteCommand cmd = db.CreateCommand())
			{
				cmd.CommandText = File.ReadAllText(path);
				cmd.ExecuteNonQuery();
			}
			return "master data " + path;
		}

		// Rows of a query as column -> value; an absent table or column gives no rows
		public static List<Dictionary<string, object>> Rows(string sql)
		{
			List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
			try
			{
				using (SqliteCommand cmd = db.CreateCommand())
				{
					cmd.CommandText = sql;
					using (SqliteDataReader r = cmd.ExecuteReader())
					{
						while (r.Read())
						{
							Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
							for (int i = 0; i < r.FieldCount; i++)
							{
								row[r.GetName(i)] = r.IsDBNull(i) ? null : r.GetValue(i);
							}
							rows.Add(row);
						}
					}
				}
			}
			catch (SqliteException)
			{
			}
			return rows;
		}

		public static int Int(Dictionary<string, object> row, string col, int def = 0)
		{
			object v;
			if (row == null || !row.TryGetValue(col, out v) || v == null)
			{
				return def;
			}
			int n;
			return v is string ? (int.TryParse((string)v, out n) ? n : def) : Convert.ToInt32(v);
		}

		public static string Str(Dictionary<string, object> row, string col)
		{
			object v;
			return row != null && row.TryGetValue(col, out v) && v != null ? Convert.ToString(v) : null;
		}

		public static List<int> Ids(string sql)
		{
			List<int> ids = new List<int>();
			foreach (Dictionary<string, object> row in Rows(sql))
			{
				foreach (object v in row.Values)
				{
					ids.Add(Convert.ToInt32(v));
					break;
				}
			}
			return ids;
		}

		public static Dictionary<string, object> First(string sql)
		{
			List<Dictionary<string, object>> rows = Rows(sql);
			return rows.Count > 0 ? rows[0] : null;
		}

		public static List<int> Characters()
		{
			return Ids("select item_id from character_info group by item_id order by min(sort), item_id");
		}

		public static List<int> Themes()
		{
			return Ids("select distinct theme_no from theme_info order by theme_no");
		}

		public static List<int> Chapters()
		{
			return Ids("select distinct chapterId from chapter_info order by chapterId");
		}

		public static List<int> Materials()
		{
			return Ids("select distinct item_id from material_info order by item_id");
		}

		public static List<int> Boosts()
		{
			return Ids("select distinct item_id from instant_item_info order by item_id");
		}

		public static List<int> UserEffects()
		{
			return Ids("select distinct item_id from user_effect_info order by item_id");
		}

		// trophies needed to open a theme (THEME) or a chapter (STAGE), as the client reads trophy_unlock; 1 when absent
		public static int Unlock(string category, int id)
		{
			Dictionary<string, object> row = First(string.Format("select trophyMax from trophy_unlock where unlockCategory = '{0}' and contentId = {1}", category, id));
			return row == null ? 1 : Int(row, "trophyMax", 1);
		}

		// the first episode mission of each category of a theme
		public static List<int> FirstMissions(int themeNo)
		{
			List<int> ids = new List<int>();
			HashSet<string> seen = new HashSet<string>();
			foreach (Dictionary<string, object> row in Rows(string.Format("select mission_id, episode_category from episode_mission_info where theme_id = {0} order by seq, lv, mission_id", themeNo)))
			{
				if (seen.Add(Str(row, "episode_category") ?? ""))
				{
					ids.Add(Int(row, "mission_id"));
				}
			}
			return ids;
		}

		// price of an item at a level, paid as RUBY or GAME_MONEY (the product table the client prices from); 0 when absent
		public static int Product(int itemId, int level, string payType)
		{
			return Int(First(string.Format("select price from product where item_id = {0} and item_level = {1} and pay_type = '{2}'", itemId, level, payType)), "price");
		}

		public static int Config(string name, int def)
		{
			return Int(First("select value from game_config where name = '" + name + "'"), "value", def);
		}

		// a shop product (shop_product); the _SALE and _FIRST variants are rows of their own
		public static Dictionary<string, object> Shop(string type)
		{
			return type == null ? null : First("select * from shop_product where product_type = '" + type.Replace("'", "") + "'");
		}

		// one item of a gacha, drawn by rate (gacha_item), of a category or of any when null;
		// a character is one of those whose gacha_chk is the gacha's (gacha_info), at equal rates
		public static Dictionary<string, object> Draw(string gachaType, string category, Random rnd)
		{
			List<Dictionary<string, object>> items = Rows(category == "CHARACTER"
				? string.Format("select c.item_id, 1 as amount, 1 as rate from character_info c join gacha_info g on c.gacha_chk = g.gacha_chk where g.gacha_type = '{0}' order by c.sort", gachaType)
				: string.Format("select * from gacha_item where gacha_type = '{0}'{1}", gachaType, category == null ? "" : " and item_category = '" + category + "'"));
			int total = 0;
			foreach (Dictionary<string, object> it in items) total += Math.Max(0, Int(it, "rate"));
			int roll = total > 0 ? rnd.Next(total) : 0;
			foreach (Dictionary<string, object> it in items)
			{
				roll -= Math.Max(0, Int(it, "rate"));
				if (roll < 0) return it;
			}
			return items.Count > 0 ? items[0] : null;
		}

		public static int MissionPoint(int missionId)
		{
			return Int(First("select point from episode_mission_info where mission_id = " + missionId), "point");
		}

		public static int NextMission(int missionId)
		{
			return Int(First("select next_mission from episode_mission_info where mission_id = " + missionId), "next_mission");
		}
	}
}

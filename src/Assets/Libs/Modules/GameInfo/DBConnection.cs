using System.Collections.Generic;
using Microsoft.Data.Sqlite;
using UnityEngine;

// The master data: the SQL text asset MasterData/master.sql, run into an in-memory SQLite database on first use.
public class DBConnection
{
	private const string MASTER_DATA_PATH = "MasterData/master.sql";

	private static DBConnection instance;

	private SqliteConnection connection;

	public static DBConnection Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new DBConnection();
			}
			return instance;
		}
	}

	private DBConnection()
	{
		TextAsset asset = Resources.Load<TextAsset>(MASTER_DATA_PATH);
		connection = new SqliteConnection("Data Source=:memory:");
		connection.Open();
		using (SqliteCommand command = connection.CreateCommand())
		{
			command.CommandText = asset.text;
			command.ExecuteNonQuery();
		}
	}

	// sql is a format string whose {n} take args (table names, ids, quoted texts).
	public List<DataRow> GetData(string sql, params object[] args)
	{
		List<DataRow> rows = new List<DataRow>();
		using (SqliteCommand command = connection.CreateCommand())
		{
			command.CommandText = string.Format(sql, args);
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					rows.Add(new DataRow(reader));
				}
			}
		}
		return rows;
	}

	public void Close()
	{
		connection.Close();
		connection.Dispose();
		if (instance == this)
		{
			instance = null;
		}
	}

	// Drops the database (and the flags written to it); the next use loads the master data again.
	public static void Reset()
	{
		if (instance != null)
		{
			instance.Close();
		}
	}
}

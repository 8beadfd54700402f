using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Data.Sqlite;

// One result row: values by column name, boxed as the readers cast them
// (INTEGER columns as int, REAL as float, TEXT as string). A name found twice in a join keeps its first column.
public class DataRow
{
	private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

	public DataRow(SqliteDataReader reader)
	{
		for (int i = 0; i < reader.FieldCount; i++)
		{
			string name = reader.GetName(i);
			if (values.ContainsKey(name))
			{
				continue;
			}
			values[name] = reader.IsDBNull(i) ? null : Convert(reader.GetValue(i), reader.GetDataTypeName(i).ToUpperInvariant());
		}
	}

	public object this[string name]
	{
		get { return values[name]; }
	}

	private static object Convert(object value, string type)
	{
		if (type.Contains("INT"))
		{
			return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}
		if (type.Contains("REAL") || type.Contains("FLOA") || type.Contains("DOUB"))
		{
			return System.Convert.ToSingle(value, CultureInfo.InvariantCulture);
		}
		if (type.Contains("CHAR") || type.Contains("TEXT"))
		{
			return System.Convert.ToString(value, CultureInfo.InvariantCulture);
		}
		return value;
	}
}

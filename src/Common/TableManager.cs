using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Common
{
	/// <summary>
	/// Row lookups over the templates' tables (each template's Dic()), and the activity table.
	/// </summary>
	public class TableManager
	{
		private static TableManager sInstance;

		/// <summary>
		/// Activity rows by id, from Config/NationalDayEvent.csv.
		/// </summary>
		public Dictionary<int, NationalDayEvent> NationalDayEvents = new Dictionary<int, NationalDayEvent>();

		public static TableManager GetInstance()
		{
			if (sInstance == null)
			{
				sInstance = new TableManager();
			}
			return sInstance;
		}

		/// <summary>
		/// The row whose key is the keys joined by '_' (so Tem("motor1", 2) finds "motor1_2");
		/// null when there are no keys, the table is not loaded or no row has that key.
		/// </summary>
		public T SelectTemplate<T>(object[] keys)
		{
			Dictionary<string, T> dic = GetTable<T>();
			if (keys == null || keys.Length == 0 || dic == null)
			{
				return default(T);
			}
			string[] parts = new string[keys.Length];
			for (int i = 0; i < keys.Length; i++)
			{
				parts[i] = System.Convert.ToString(keys[i], CultureInfo.InvariantCulture);
			}
			T row;
			dic.TryGetValue(string.Join("_", parts), out row);
			return row;
		}

		/// <summary>
		/// The rows of the given keys (unknown keys left out), or every row in table order when no
		/// key is given.
		/// </summary>
		public List<T> SelectList<T>(object[] keys)
		{
			Dictionary<string, T> dic = GetTable<T>();
			if (dic == null)
			{
				return new List<T>();
			}
			if (keys == null || keys.Length == 0)
			{
				return new List<T>(dic.Values);
			}
			List<T> list = new List<T>();
			foreach (object key in keys)
			{
				T row = SelectTemplate<T>(new object[] { key });
				if (row != null)
				{
					list.Add(row);
				}
			}
			return list;
		}

		public void SetNationalDayEventsCsv(string csv)
		{
			NationalDayEvents.Clear();
			if (csv == null)
			{
				return;
			}
			Dictionary<string, NationalDayEvent> rows = new Dictionary<string, NationalDayEvent>();
			CSVManager.DeserializeList(rows, csv, null);
			foreach (NationalDayEvent row in rows.Values)
			{
				NationalDayEvents[int.Parse(row.key, CultureInfo.InvariantCulture)] = row;
			}
		}

		private static Dictionary<string, T> GetTable<T>()
		{
			MethodInfo dicMethod = typeof(T).GetMethod("Dic", BindingFlags.Public | BindingFlags.Static);
			return (Dictionary<string, T>)dicMethod.Invoke(null, null);
		}
	}

	/// <summary>
	/// One activity row; the times are kept as the table writes them.
	/// </summary>
	public class NationalDayEvent
	{
		public string key;

		public string startTime;

		public string endTime;
	}
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace Common
{
	/// <summary>
	/// Turns a table's CSV text into rows. The header row names the public fields; each later row
	/// becomes one T, keyed by its `key` field. A field whose type is another template holds that
	/// row's key (looked up through the template's Tem), its `...List` twin holds several keys
	/// separated by '|'.
	/// </summary>
	public static class CSVManager
	{
		public const char ListSeparator = '|';

		/// <summary>
		/// `reserved` is passed null by every template and is not read.
		/// </summary>
		public static void DeserializeList<T>(Dictionary<string, T> dic, string csv, object reserved) where T : new()
		{
			List<List<string>> rows = ReadRows(csv);
			if (rows.Count == 0)
			{
				return;
			}
			List<string> header = rows[0];
			FieldInfo[] fields = new FieldInfo[header.Count];
			for (int i = 0; i < header.Count; i++)
			{
				fields[i] = typeof(T).GetField(header[i].Trim(), BindingFlags.Public | BindingFlags.Instance);
			}
			FieldInfo keyField = typeof(T).GetField("key", BindingFlags.Public | BindingFlags.Instance);
			for (int r = 1; r < rows.Count; r++)
			{
				List<string> cells = rows[r];
				T row = new T();
				for (int i = 0; i < cells.Count && i < fields.Length; i++)
				{
					// An empty cell leaves the field at its default.
					if (fields[i] != null && cells[i] != "")
					{
						fields[i].SetValue(row, ParseCell(fields[i].FieldType, cells[i]));
					}
				}
				string key = (string)keyField.GetValue(row);
				if (!string.IsNullOrEmpty(key))
				{
					dic[key] = row;
				}
			}
		}

		private static object ParseCell(Type type, string cell)
		{
			if (type == typeof(string))
			{
				return cell;
			}
			if (type == typeof(int))
			{
				return int.Parse(cell, CultureInfo.InvariantCulture);
			}
			if (type == typeof(float))
			{
				return float.Parse(cell, CultureInfo.InvariantCulture);
			}
			if (type == typeof(bool))
			{
				return bool.Parse(cell);
			}
			if (type.IsEnum)
			{
				return Enum.Parse(type, cell);
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type itemType = type.GetGenericArguments()[0];
				System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(type);
				foreach (string item in cell.Split(ListSeparator))
				{
					object value = ParseCell(itemType, item.Trim());
					if (value != null)
					{
						list.Add(value);
					}
				}
				return list;
			}
			// Another template: the cell is that row's key.
			MethodInfo tem = type.GetMethod("Tem", BindingFlags.Public | BindingFlags.Static);
			return tem.Invoke(null, new object[] { new object[] { cell } });
		}

		/// <summary>
		/// Splits CSV text into rows of cells. A quoted cell may hold commas, line breaks and
		/// doubled quotes; blank lines are skipped.
		/// </summary>
		private static List<List<string>> ReadRows(string csv)
		{
			List<List<string>> rows = new List<List<string>>();
			List<string> row = new List<string>();
			StringBuilder cell = new StringBuilder();
			bool quoted = false;
			int start = csv.Length > 0 && csv[0] == '\uFEFF' ? 1 : 0;
			for (int i = start; i < csv.Length; i++)
			{
				char c = csv[i];
				if (quoted)
				{
					if (c == '"')
					{
						if (i + 1 < csv.Length && csv[i + 1] == '"')
						{
							cell.Append('"');
							i++;
						}
						else
						{
							quoted = false;
						}
					}
					else
					{
						cell.Append(c);
					}
				}
				else if (c == '"')
				{
					quoted = true;
				}
				else if (c == ',')
				{
					row.Add(cell.ToString());
					cell.Length = 0;
				}
				else if (c == '\n' || c == '\r')
				{
					if (c == '\r' && i + 1 < csv.Length && csv[i + 1] == '\n')
					{
						i++;
					}
					EndRow(rows, row, cell);
					row = new List<string>();
				}
				else
				{
					cell.Append(c);
				}
			}
			EndRow(rows, row, cell);
			return rows;
		}

		private static void EndRow(List<List<string>> rows, List<string> row, StringBuilder cell)
		{
			row.Add(cell.ToString());
			cell.Length = 0;
			if (row.Count > 1 || row[0] != "")
			{
				rows.Add(row);
			}
		}
	}
}

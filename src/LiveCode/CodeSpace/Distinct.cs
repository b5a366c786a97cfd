/*
 * Removes duplicate rows from a one-table DataSet. It builds a text key from each row's values and
 * keeps the first row seen for each key, then copies the kept rows into a new table with the same
 * schema.
 */
using System;
using System.Collections;
using System.Data;

// Distinct Stored Procedure -----------------------------------------------
namespace Sage.LiveCode.CodeSpace
{
	internal class Distinct
	{
		public static DataSet ApplyDistinct(DataSet dataSet)
		{
			DataSet results = dataSet;
			// A DataSet with zero tables or several tables is returned as is.
			if (dataSet.Tables.Count != 1) return dataSet;
			try
			{
				DataTable inputTable = dataSet.Tables[0];
				Hashtable duplicates = new Hashtable();
				foreach (DataRow row in inputTable.Rows)
				{
					object[] itemArray = row.ItemArray;
					string key = "";
					foreach (object item in itemArray)
					{
						// A null gets its own mark, apart from an empty string, and a timestamp keeps
						// its fractions of a second.
						key += string.Format("{0}\u0001", item == DBNull.Value ? "\u0002" : item is DateTime ? ((DateTime)item).ToString("o") : item.ToString());
					}

					if (duplicates.Contains(key) == false)
					{
						duplicates.Add(key, row);
					}
				}
				{
					DataTable outputTable = inputTable.Clone();
					// Hashtable keeps no set order, so the kept rows may come out in a different
					// order from the input.
					foreach (DataRow row in duplicates.Values)
					{
						outputTable.Rows.Add(row.ItemArray);
					}
					DataSet newDataSet = new DataSet();
					newDataSet.Tables.Add(outputTable);
					results = newDataSet;
				}
			}
			catch
			{
			}
			// If any exception occurs, the input DataSet comes back unchanged.
			return results;
		}

	}
}

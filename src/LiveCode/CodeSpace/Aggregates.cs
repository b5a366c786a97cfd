using System;
using System.Collections;
using System.Data;

namespace Sage.LiveCode.CodeSpace
{
	/// <summary>
	/// Each method replaces every table in the DataSet with a single one-row table named after the
	/// operation, such as SUM_RESULTS.
	/// </summary>
	internal class Aggregates
	{
		/// <summary>
		/// This will process the dataSet into the AVG type.
		/// </summary>
		public static void AVG(DataSet dataSet, string fieldName)
		{
			// If the dataset is empty, default the results to 0
			if (dataSet.Tables.Count == 0)
			{
				UpdateDataSetWithValue(dataSet, "AVG_RESULTS", typeof(double), 0);
				return;
			}

			DataTable dataTable = dataSet.Tables[0];
			DataColumn column = dataTable.Columns[fieldName];
			if (column == null)
			{
				// The column name does not exist, default the results to 0
				UpdateDataSetWithValue(dataSet, "AVG_RESULTS", typeof(double), 0);
				return;
			}
			// IsNumberType decides this. Columns of any type it does not list produce 0.
			if (!IsNumberType(column.DataType))
			{
				// The column is not a number type, default the results to 0
				UpdateDataSetWithValue(dataSet, "AVG_RESULTS", typeof(double), 0);
				return;
			}
			double avg = 0;
			// The guard avoids dividing by zero. An empty table averages to 0.
			if (dataTable.Rows.Count != 0)
			{
				int values = 0;
				foreach (DataRow row in dataTable.Rows)
				{
					// Nulls are left out, as in SQL. Each value is converted to double. For example,
					// 2, 4 and 9 sum to 15, which divided by 3 values gives 5.
					if (row[fieldName] == DBNull.Value) continue;
					double val = ToDouble(row[fieldName]);
					avg += val;
					values++;
				}
				// A column of nulls alone averages to 0 as well.
				avg = values == 0 ? 0 : avg/values;
			}
			UpdateDataSetWithValue(dataSet, "AVG_RESULTS", typeof(double), avg);
		}

		/// <summary>
		/// This will process the dataSet into the SUM type.
		/// </summary>
		public static void SUM(DataSet dataSet, string fieldName)
		{
			// If the dataset is empty, default the results to 0
			if (dataSet.Tables.Count == 0)
			{
				UpdateDataSetWithValue(dataSet, "SUM_RESULTS", typeof(double), 0);
				return;
			}

			DataTable dataTable = dataSet.Tables[0];
			DataColumn column = dataTable.Columns[fieldName];
			if (column == null)
			{
				// The column name does not exist, default the results to 0
				UpdateDataSetWithValue(dataSet, "SUM_RESULTS", typeof(double), 0);
				return;
			}
			if (!IsNumberType(column.DataType))
			{
				// The column is not a number type, default the results to 0
				UpdateDataSetWithValue(dataSet, "SUM_RESULTS", typeof(double), 0);
				return;
			}
			double sum = 0;
			foreach (DataRow row in dataTable.Rows)
			{
				// Nulls are left out, as in SQL.
				if (row[fieldName] == DBNull.Value) continue;
				double val = ToDouble(row[fieldName]);
				sum += val;
			}
			UpdateDataSetWithValue(dataSet, "SUM_RESULTS", typeof(double), sum);
		}

		/// <summary>
		/// This will process the dataSet into the COUNT type.
		/// </summary>
		public static void COUNT(DataSet dataSet)
		{
			// If the dataset is empty, default the results to 0
			if (dataSet.Tables.Count == 0)
			{
				UpdateDataSetWithValue(dataSet, "COUNT_RESULTS", typeof(int), 0);
				return;
			}

			DataTable dataTable = dataSet.Tables[0];
			// Counts every row, including rows that hold nulls.
			int count = dataTable.Rows.Count;

			UpdateDataSetWithValue(dataSet, "COUNT_RESULTS", typeof(int), count);
		}

		/// <summary>
		/// This will process the dataSet into the MIN type.
		/// </summary>
		public static void MIN(DataSet dataSet, string selectField)
		{
			// If the dataset is empty, default the results to 0
			if (dataSet.Tables.Count == 0)
			{
				UpdateDataSetWithValue(dataSet, "MIN_RESULTS", typeof(int), 0);
				return;
			}

			DataTable dataTable = dataSet.Tables[0];
			DataColumn column = dataTable.Columns[selectField];
			if (column == null)
			{
				// The column name does not exist, default the results to 0
				UpdateDataSetWithValue(dataSet, "MIN_RESULTS", typeof(int), 0);
				return;
			}

			ArrayList result = new ArrayList();
			foreach (DataRow row in dataTable.Rows)
			{
				// Nulls are left out, as in SQL, since they do not compare with values.
				if (row[selectField] != DBNull.Value) result.Add(row[selectField]);
			}
			// ArrayList.Sort uses each value's default comparison. After sorting, index 0 is the
			// minimum and the last index is the maximum.
			result.Sort();
			if (result.Count != 0)
			{
				// A found value keeps the column's own type. Every fallback is an int 0.
				UpdateDataSetWithValue(dataSet, "MIN_RESULTS", column.DataType, result[0]);
			}
			else
			{
				UpdateDataSetWithValue(dataSet, "MIN_RESULTS", typeof(int), 0);
			}
		}

		/// <summary>
		/// This will process the dataSet into the MAX type.
		/// </summary>
		public static void MAX(DataSet dataSet, string selectField)
		{
			// If the dataset is empty, default the results to 0
			if (dataSet.Tables.Count == 0)
			{
				UpdateDataSetWithValue(dataSet, "MAX_RESULTS", typeof(int), 0);
				return;
			}

			DataTable dataTable = dataSet.Tables[0];
			DataColumn column = dataTable.Columns[selectField];
			if (column == null)
			{
				// The column name does not exist, default the results to 0
				UpdateDataSetWithValue(dataSet, "MAX_RESULTS", typeof(int), 0);
				return;
			}

			ArrayList result = new ArrayList();
			foreach (DataRow row in dataTable.Rows)
			{
				// Nulls are left out, as in SQL, since they do not compare with values.
				if (row[selectField] != DBNull.Value) result.Add(row[selectField]);
			}
			result.Sort();
			if (result.Count != 0)
			{
				UpdateDataSetWithValue(dataSet, "MAX_RESULTS", column.DataType, result[result.Count-1]);
			}
			else
			{
				UpdateDataSetWithValue(dataSet, "MAX_RESULTS", typeof(int), 0);
			}
		}

		/// <summary>
		/// Will update the dataSet based on the aggregate operations
		/// </summary>
		private static void UpdateDataSetWithValue(DataSet dataSet, string columnName, Type type, object aggregateValue)
		{
			// The source tables are removed, so callers must read rows or counts before
			// aggregating.
			dataSet.Tables.Clear();
			DataTable outputTable = new DataTable();
			outputTable.Columns.Add(columnName, type);
			outputTable.Rows.Add(new object[] { aggregateValue });
			dataSet.Tables.Add(outputTable);
		}

		/// <summary>
		/// A value as a double; a char counts as its character code.
		/// </summary>
		private static double ToDouble(object value)
		{
			return value is char ? (char)value : Convert.ToDouble(value);
		}

		/// <summary>
		/// Will determine if the type is a number
		/// </summary>
		private static bool IsNumberType(Type t)
		{
			bool numberType = false;
			// char is counted as a number. sbyte and other types not listed here are not.
			if (t == typeof(double) ||
				t == typeof(decimal) ||
				t == typeof(uint) ||
				t == typeof(int) ||
				t == typeof(ushort) ||
				t == typeof(ulong) ||
				t == typeof(short) ||
				t == typeof(long) ||
				t == typeof(float) ||
				t == typeof(byte) ||
				t == typeof(char))
			{
			  numberType = true;
			}
			return numberType;
		}

	}
}

// Stand-in for System.Data.OleDb, which Mono does not implement (and whose Jet provider exists
// only on Windows): only the members FormMaterial calls, handed on to Mono.Data.Sqlite. The
// file named by the connection string's Data Source is an SQLite database.
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public enum OleDbType
	{
		Integer,
		Double,
		VarWChar
	}

	public class OleDbConnection
	{
		internal SqliteConnection sqlite;

		public string ConnectionString { get; set; }

		/// <summary>
		/// Opens the file named by Data Source, quotes dropped and backslashes turned to /. A
		/// connection that is open already throws InvalidOperationException.
		/// </summary>
		public void Open()
		{
			if (sqlite != null)
			{
				throw new InvalidOperationException("The connection is already open.");
			}
			foreach (string part in ConnectionString.Split(';'))
			{
				string[] pair = part.Split(new char[] { '=' }, 2);
				if (pair[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
				{
					sqlite = new SqliteConnection("Data Source=" + pair[1].Trim().Trim('"').Replace('\\', '/'));
				}
			}
			sqlite.Open();
		}

		public void Close()
		{
			if (sqlite != null)
			{
				sqlite.Close();
				sqlite = null;
			}
		}
	}

	public class OleDbParameter
	{
		public string SourceColumn;
		public DataRowVersion SourceVersion = DataRowVersion.Current;
		public bool SourceColumnNullMapping;

		public OleDbParameter(string name, OleDbType type, int size, string sourceColumn)
		{
			SourceColumn = sourceColumn;
		}

		public OleDbParameter(string name, OleDbType type, int size, ParameterDirection direction, bool isNullable, byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
		{
			SourceColumn = sourceColumn;
			SourceVersion = sourceVersion;
		}

		public OleDbParameter(string name, OleDbType type, int size, ParameterDirection direction, byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, bool sourceColumnNullMapping, object value)
		{
			SourceColumn = sourceColumn;
			SourceVersion = sourceVersion;
			SourceColumnNullMapping = sourceColumnNullMapping;
		}
	}

	public class OleDbParameterCollection : List<OleDbParameter>
	{
		public new OleDbParameter Add(OleDbParameter parameter)
		{
			base.Add(parameter);
			return parameter;
		}
	}

	public class OleDbCommand
	{
		public string CommandText;
		public OleDbConnection Connection;
		public CommandType CommandType;
		public readonly OleDbParameterCollection Parameters = new OleDbParameterCollection();

		public OleDbCommand()
		{
		}

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(new SqliteCommand(CommandText, Connection.sqlite).ExecuteReader());
		}

		/// <summary>
		/// Runs the command for one row: the `?` parameters are bound in order, each from its
		/// source column in its version, or for a null mapping 1 where that value is null and 0
		/// where it is not. Returns the number of rows changed.
		/// </summary>
		internal int ExecuteNonQuery(DataRow row)
		{
			SqliteCommand command = new SqliteCommand(CommandText, Connection.sqlite);
			foreach (OleDbParameter parameter in Parameters)
			{
				object value = row[parameter.SourceColumn, parameter.SourceVersion];
				if (parameter.SourceColumnNullMapping)
				{
					value = value == DBNull.Value ? 1 : 0;
				}
				command.Parameters.Add(new SqliteParameter { Value = value });
			}
			return command.ExecuteNonQuery();
		}
	}

	public class OleDbDataReader
	{
		private readonly SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public bool Read()
		{
			return reader.Read();
		}

		public string GetString(int i)
		{
			return reader.GetString(i);
		}

		public void Close()
		{
			reader.Close();
		}
	}

	public class OleDbDataAdapter
	{
		public OleDbCommand SelectCommand;
		public OleDbCommand InsertCommand;
		public OleDbCommand UpdateCommand;
		public OleDbCommand DeleteCommand;
		public readonly DataTableMappingCollection TableMappings = new DataTableMappingCollection();

		/// <summary>
		/// Fills the table by column name, converting each value to the column's type. The rows
		/// loaded are unchanged.
		/// </summary>
		public int Fill(DataTable table)
		{
			int count = 0;
			SelectCommand.Connection.Open();
			try
			{
				using (SqliteDataReader reader = new SqliteCommand(SelectCommand.CommandText, SelectCommand.Connection.sqlite).ExecuteReader())
				{
					while (reader.Read())
					{
						object[] values = new object[table.Columns.Count];
						for (int i = 0; i < reader.FieldCount; i++)
						{
							DataColumn column = table.Columns[reader.GetName(i)];
							values[column.Ordinal] = reader.IsDBNull(i) ? DBNull.Value : Convert.ChangeType(reader.GetValue(i), column.DataType);
						}
						table.LoadDataRow(values, true);
						count++;
					}
				}
			}
			finally
			{
				SelectCommand.Connection.Close();
			}
			return count;
		}

		/// <summary>
		/// Sends each added, changed and deleted row through InsertCommand, UpdateCommand and
		/// DeleteCommand, and accepts it. A row that changes no database row throws
		/// DBConcurrencyException.
		/// </summary>
		public int Update(DataTable table)
		{
			DataRow[] rows = table.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted);
			OleDbConnection connection = SelectCommand.Connection;
			connection.Open();
			try
			{
				foreach (DataRow row in rows)
				{
					OleDbCommand command = row.RowState == DataRowState.Added ? InsertCommand
						: row.RowState == DataRowState.Modified ? UpdateCommand : DeleteCommand;
					if (command.ExecuteNonQuery(row) == 0)
					{
						throw new DBConcurrencyException("The command changed no row.", null, new DataRow[] { row });
					}
					row.AcceptChanges();
				}
			}
			finally
			{
				connection.Close();
			}
			return rows.Length;
		}
	}
}

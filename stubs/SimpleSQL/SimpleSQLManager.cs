// Stand-in for SimpleSQL's SimpleSQLManager (the SimpleSQL asset): sqlite-net on the database file
// persistentDataPath/<databaseFile>.db, created on first open from StreamingAssets/<databaseFile>.sql.
using System;
using System.Collections.Generic;
using System.IO;
using SQLitePCL;
using UnityEngine;

namespace SimpleSQL
{
	public class SimpleSQLManager : MonoBehaviour
	{
		public string databaseFile;
		public bool overwriteIfExists;
		private SQLite.SQLiteConnection connection;

		public List<T> Query<T>(string sql, params object[] args) where T : new()
		{
			return Run(() => Open().Query<T>(sql, args));
		}

		public int Execute(string sql, params object[] args)
		{
			return Run(() => Open().Execute(sql, args));
		}

		public T QueryFirstRecord<T>(out bool recordExists, string sql, params object[] args) where T : new()
		{
			List<T> records = Query<T>(sql, args);
			recordExists = records.Count > 0;
			return recordExists ? records[0] : default(T);
		}

		private SQLite.SQLiteConnection Open()
		{
			if (connection != null) return connection;
			string path = Path.Combine(Application.persistentDataPath, databaseFile + ".db");
			if (overwriteIfExists) File.Delete(path);
			bool create = !File.Exists(path);
			connection = new SQLite.SQLiteConnection(path);
			if (!create) return connection;
			string schema = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, databaseFile + ".sql"));
			try
			{
				connection.RunInTransaction(() =>
				{
					if (raw.sqlite3_exec(connection.Handle, schema, out string error) != raw.SQLITE_OK) throw new SQLiteException(error);
				});
			}
			catch
			{
				connection.Close();
				connection = null;
				File.Delete(path);
				throw;
			}
			return connection;
		}

		private static T Run<T>(Func<T> query)
		{
			try { return query(); }
			catch (SQLite.SQLiteException e) { throw new SQLiteException(e.Message); }
		}

		private void OnDestroy()
		{
			if (connection != null) connection.Close();
		}
	}
}

// Stand-in for the SQLite wrapper library the game was written for: a database handle that
// hands on to Microsoft.Data.Sqlite.
using System;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;

public class SQLiteDB
{
    private SqliteConnection connection;
    private readonly List<SQLiteQuery> openQueries = new List<SQLiteQuery>();

    // Opens the database file at path, creating it when it is missing.
    public void Open(string path)
    {
        Close();
        SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
        builder.DataSource = path;
        builder.Mode = SqliteOpenMode.ReadWriteCreate;
        builder.Pooling = false; // so the file is really let go of on Close
        SqliteConnection opened = new SqliteConnection(builder.ToString());
        try { opened.Open(); }
        catch { opened.Dispose(); throw; }
        connection = opened;
    }

    // Releases every query not yet released, then closes the file. Safe to call at any time.
    public void Close()
    {
        foreach (SQLiteQuery query in openQueries.ToArray())
        {
            query.Release();
        }
        openQueries.Clear();
        if (connection != null)
        {
            connection.Dispose();
            connection = null;
        }
    }

    internal SqliteCommand StartCommand(SQLiteQuery query, string sql)
    {
        if (connection == null)
        {
            throw new InvalidOperationException("The database is not open.");
        }
        SqliteCommand command = connection.CreateCommand();
        command.CommandText = sql;
        openQueries.Add(query);
        return command;
    }

    internal void Forget(SQLiteQuery query)
    {
        openQueries.Remove(query);
    }
}

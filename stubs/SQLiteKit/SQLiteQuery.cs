// Stand-in for the SQLite wrapper library the game was written for: one SQL statement whose
// rows are stepped through, handing on to Microsoft.Data.Sqlite.
using System;
using System.Globalization;
using Microsoft.Data.Sqlite;

public class SQLiteQuery
{
    private readonly SQLiteDB db;
    private readonly string sql;
    private SqliteCommand command;
    private SqliteDataReader reader;

    public SQLiteQuery(SQLiteDB db, string sql)
    {
        this.db = db;
        this.sql = sql;
    }

    // Runs the statement on the first call, then moves one row on per call.
    // True while a row is there; statements that return no rows give false.
    public bool Step()
    {
        if (reader == null)
        {
            command = db.StartCommand(this, sql);
            reader = command.ExecuteReader();
        }
        return reader.Read();
    }

    // Columns are found by name without regard to case. NULL reads as 0, 0.0 and null.
    public int GetInteger(string col)
    {
        object value = GetValue(col);
        return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
    }

    public double GetDouble(string col)
    {
        object value = GetValue(col);
        return value == null ? 0.0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
    }

    public string GetString(string col)
    {
        object value = GetValue(col);
        return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    public void Release()
    {
        if (reader != null) { reader.Dispose(); reader = null; }
        if (command != null) { command.Dispose(); command = null; }
        db.Forget(this);
    }

    private object GetValue(string col)
    {
        if (reader == null)
        {
            throw new InvalidOperationException("Step has not been called.");
        }
        object value = reader.GetValue(reader.GetOrdinal(col));
        return value is DBNull ? null : value;
    }
}

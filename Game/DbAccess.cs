/*
 * Thin wrapper over one SqliteConnection: the constructor opens it at once, and it stays open
 * until CloseSqlConnection. SelectWhere and UpdateInto bind values as @v0, @v1… parameters, while
 * table and column names are concatenated into the SQL text. Batch inserts need a fixed order:
 * CreateInsertCommand, BeginTrans, any number of InsertIDInto calls, then CommitTrans.
 */
using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// SQLite连接和常用语句
/// </summary>
public class DbAccess
{
    private SqliteConnection dbConnection;
    private SqliteTransaction dbTransaction;
    private SqliteCommand insertCommand;

    public DbAccess(string connectionString)
    {
        dbConnection = new SqliteConnection(connectionString);
        // Open throws if the database cannot be opened, so a constructed object starts with an
        // open connection.
        dbConnection.Open();
    }

    public SqliteConnection SqlConnection()
    {
        return dbConnection;
    }

    public void CloseSqlConnection()
    {
        if (dbConnection != null)
        {
            dbConnection.Close();
        }
        // Nulled afterwards; any later query on this object throws NullReferenceException.
        dbConnection = null;
    }

    public SqliteDataReader ExecuteQuery(string sqlQuery)
    {
        SqliteCommand command = dbConnection.CreateCommand();
        command.CommandText = sqlQuery;
        return command.ExecuteReader();
    }

    public SqliteDataReader ReadFullTable(string tableName)
    {
        return ExecuteQuery("SELECT * FROM " + tableName);
    }

    /// <summary>
    /// SELECT items FROM table WHERE col op value [AND ...]; the values go in as parameters.
    /// </summary>
    public SqliteDataReader SelectWhere(string tableName, string[] items, string[] col, string[] operation, string[] values)
    {
        SqliteCommand command = dbConnection.CreateCommand();
        string query = "SELECT " + string.Join(", ", items) + " FROM " + tableName + " WHERE ";
        for (int i = 0; i < col.Length; i++)
        {
            // E.g. col {ID, Type} with operation {=, >} gives WHERE ID = @v0 AND Type > @v1. col,
            // operation and values must have the same length, and an empty col leaves a bare WHERE
            // that fails.
            query += (i > 0 ? " AND " : "") + col[i] + " " + operation[i] + " @v" + i;
            command.Parameters.AddWithValue("@v" + i, values[i]);
        }
        command.CommandText = query;
        return command.ExecuteReader();
    }

    /// <summary>
    /// UPDATE table SET cols = values WHERE keyCol = keyValue; the values go in as parameters.
    /// </summary>
    public void UpdateInto(string tableName, string[] cols, string[] colsvalues, string selectkey, string selectvalue)
    {
        SqliteCommand command = dbConnection.CreateCommand();
        string query = "UPDATE " + tableName + " SET ";
        for (int i = 0; i < cols.Length; i++)
        {
            // E.g. cols {Name, Type} give SET Name = @v0, Type = @v1; the key uses @key, so it
            // never clashes with an @vN.
            query += (i > 0 ? ", " : "") + cols[i] + " = @v" + i;
            command.Parameters.AddWithValue("@v" + i, colsvalues[i]);
        }
        command.CommandText = query + " WHERE " + selectkey + " = @key";
        command.Parameters.AddWithValue("@key", selectvalue);
        command.ExecuteNonQuery();
    }

    //批量插入用的命令
    public void CreateInsertCommand()
    {
        insertCommand = dbConnection.CreateCommand();
    }

    public void BeginTrans()
    {
        dbTransaction = dbConnection.BeginTransaction();
        // Must follow CreateInsertCommand; otherwise insertCommand is null and this throws.
        insertCommand.Transaction = dbTransaction;
    }

    /// <summary>
    /// INSERT INTO table VALUES (values); each value is already an SQL literal.
    /// </summary>
    public void InsertIDInto(string tableName, string[] values)
    {
        // Values are joined as written and must follow the table's column order, so strings need
        // their quotes already, e.g. {"1", "'abc'"} becomes VALUES (1, 'abc').
        insertCommand.CommandText = "INSERT INTO " + tableName + " VALUES (" + string.Join(", ", values) + ")";
        insertCommand.ExecuteNonQuery();
    }

    public void CommitTrans()
    {
        dbTransaction.Commit();
        // Cleared so the next BeginTrans starts fresh; CommitTrans without BeginTrans throws.
        dbTransaction = null;
    }
}

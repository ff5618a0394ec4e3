/*
 * Keeps one shared DbAccess in a static field. OpenDb copies the shipped database from
 * StreamingAssets into persistentDataPath on the first run, closes any earlier connection, then
 * opens the local copy; ExecuteQuery runs SQL on it.
 */
using UnityEngine;
using System.IO;
using Mono.Data.Sqlite;

/// <summary>
/// 本地游戏数据库：打开后整个游戏期间保持连接
/// </summary>
public class ClientSqllite : MonoBehaviour
{
    public static DbAccess db;
    //调试用
    public static string tempStringText;

    /// <summary>
    /// Opens persistentDataPath/dbName, copied from StreamingAssets on the first run.
    /// </summary>
    public static void OpenDb(string dbName)
    {
        string path = Path.Combine(Application.persistentDataPath, dbName);
        string shipped = Path.Combine(Application.streamingAssetsPath, dbName);
        // The copy happens only when the local file is missing, so later runs keep local changes.
        if (!File.Exists(path) && File.Exists(shipped))
        {
            File.Copy(shipped, path);
        }
        if (db != null)
        {
            db.CloseSqlConnection();
        }
        db = new DbAccess("URI=file:" + path);
    }

    public static SqliteDataReader ExecuteQuery(string sql)
    {
        // Throws NullReferenceException if OpenDb has not run yet, because db is still null.
        return db.ExecuteQuery(sql);
    }
}

/*
 * Plain data holders: SqlData carries a table name, string values and an IsID flag, and
 * cmdCodeData groups version numbers with a sub-command code.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;

using System.Xml.Serialization;
using Mono.Data.Sqlite;



public class SqlData
{
    public string tableName;
    public string[] Data;
    public Boolean IsID;
}


public class cmdCodeData
{
    public int ClientVer; //客户端版本
    public int ServerVer; //服务器版本
    public int wSubCode;  //子命令代码
}

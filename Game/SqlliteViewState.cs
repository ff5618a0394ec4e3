using UnityEngine;
using System.Security.Cryptography;

using System.Xml.Serialization;
using Mono.Data.Sqlite;
using System.Runtime.InteropServices;//结构体之间数据传输
/// <summary>
/// Empty component; Start and Update do nothing.
/// </summary>
public class SqlliteViewState : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

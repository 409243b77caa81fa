using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DS_Connect;
using DSClient_Database;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Tests
{
    public class ConnectClientTests : IDisposable
    {
        private readonly Process objServer;
        private readonly int iPort;
        private readonly BlockingCollection<string> objMessages = new BlockingCollection<string>();

        public ConnectClientTests()
        {
            var objFree = new TcpListener(IPAddress.Loopback, 0);
            objFree.Start();
            iPort = ((IPEndPoint)objFree.LocalEndpoint).Port;
            objFree.Stop();
            string strExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin", "ServerStandIn.exe");
            objServer = Process.Start(new ProcessStartInfo("mono", "\"" + strExe + "\" " + iPort)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // the first line says the stand-in is listening
            Assert.StartsWith("listening", objServer.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            objServer.Kill();
            objServer.Dispose();
        }

        private string Next()
        {
            string strMessage;
            Assert.True(objMessages.TryTake(out strMessage, 10000));
            return strMessage;
        }

        [Fact]
        public void CheckCode_Activation_PhoneChange()
        {
            var objClient = new ConnectClient();
            objClient.event_NotifyServerMessage += (strType, strContent) => objMessages.Add(strType + "|" + strContent);
            Assert.True(objClient.ConnectServer("127.0.0.1", iPort));

            objClient.Protocol_PCRequestPhoneCheckCode("13800000001", "CPU1");
            Assert.Matches(@"^CODE\|\d{6}$", Next());

            objClient.Protocol_PCActive("13800000001", "CPU1");
            Assert.StartsWith("ACTIVE|", Next());
            objClient.Protocol_PCRequestPhoneCheckCode("13800000001", "CPU1");
            Assert.Equal("CODE|手机号已注册", Next());

            objClient.Protocol_PCModifyPhoneNum("CPU1", "13900000002");
            Assert.StartsWith("MODIFYPHONE|", Next());
            objClient.Protocol_PCRequestPhoneCheckCode("13800000001", "CPU1");
            Assert.Matches(@"^CODE\|\d{6}$", Next());
            objClient.Protocol_PCRequestPhoneCheckCode("13900000002", "CPU1");
            Assert.Equal("CODE|手机号已注册", Next());
            objClient.client.Close();
        }
    }

    public class ClientDBTests : ConfigFolder
    {
        [Fact]
        public void BeforeAnyFile_GettersAnswerEmptyAndZero()
        {
            Assert.Empty(ClientDB.GetForbidList("5"));
            Assert.Equal(0, ClientDB.GetServerOrderCountByType(6));
            Assert.False(File.Exists(Path.Combine(strRoot, ClientDB.strDatabaseFileName)));
        }

        [Fact]
        public void AfterCreate_CountsByType_ListsOnlyAskedType()
        {
            ClientDB.DatabaseOperateInitData();
            ClientDB.CreateDatabaseFile();
            using (var objConn = new SqliteConnection("Data Source=" + Path.Combine(strRoot, ClientDB.strDatabaseFileName)))
            {
                objConn.Open();
                foreach (var objRow in new[] { Tuple.Create("5", "game.exe"), Tuple.Create("5", "other.exe"), Tuple.Create("3", "www.x.example") })
                {
                    SqliteCommand objCmd = objConn.CreateCommand();
                    objCmd.CommandText = "INSERT INTO ForbidRecord (Type, Name, ObjTime) VALUES ($type, $name, $time)";
                    objCmd.Parameters.AddWithValue("$type", objRow.Item1);
                    objCmd.Parameters.AddWithValue("$name", objRow.Item2);
                    objCmd.Parameters.AddWithValue("$time", "2026-12-14");
                    objCmd.ExecuteNonQuery();
                }
                foreach (int iType in new[] { 6, 6, 2 })
                {
                    SqliteCommand objCmd = objConn.CreateCommand();
                    objCmd.CommandText = "INSERT INTO ServerOrder (Type, Content, ObjTime) VALUES ($type, 'x', '2026-12-14')";
                    objCmd.Parameters.AddWithValue("$type", iType);
                    objCmd.ExecuteNonQuery();
                }
            }

            Assert.Equal(2, ClientDB.GetServerOrderCountByType(6));
            var objList = ClientDB.GetForbidList("5");
            Assert.Equal(new[] { "game.exe", "other.exe" }, objList.Select(c => c.StrName).OrderBy(c => c));
            Assert.All(objList, c => Assert.Equal(new DateTime(2026, 12, 14), c.ObjTime));
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using DSClient_Database.Comm;
using Microsoft.Data.Sqlite;

namespace DSClient_Database
{
    /// <summary>
    /// 客户端数据库（SQLite文件，位于程序启动路径下）
    /// </summary>
    public class ClientDB
    {
        /// <summary>
        /// 数据库文件名称
        /// </summary>
        public const string strDatabaseFileName = "ClientDB.db";

        /// <summary>
        /// 数据库文件全路径
        /// </summary>
        private static string StrDatabaseFile
        {
            get { return Path.Combine(ConfigSetting.ConstObject.strApplicationStartPath, strDatabaseFileName); }
        }

        #region Function
        /// <summary>
        /// 初始化数据库操作（加载SQLite）
        /// </summary>
        public static void DatabaseOperateInitData()
        {
            SQLitePCL.Batteries_V2.Init();
        }

        /// <summary>
        /// 创建数据库文件及其数据表（已存在时保留原数据）
        /// </summary>
        public static void CreateDatabaseFile()
        {
            using (SqliteConnection objConn = OpenConnection())
            {
                SqliteCommand objCmd = objConn.CreateCommand();
                objCmd.CommandText = "CREATE TABLE IF NOT EXISTS ForbidRecord (Type TEXT NOT NULL, Name TEXT, ObjTime TEXT);" +
                    "CREATE TABLE IF NOT EXISTS ServerOrder (Type INTEGER NOT NULL, Content TEXT, ObjTime TEXT);";
                objCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 获取指定类型的禁止记录
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        public static List<ForbidInfo> GetForbidList(string strType)
        {
            List<ForbidInfo> objResult = new List<ForbidInfo>();
            if (File.Exists(StrDatabaseFile))
            {
                using (SqliteConnection objConn = OpenConnection())
                {
                    SqliteCommand objCmd = objConn.CreateCommand();
                    objCmd.CommandText = "SELECT Name, ObjTime FROM ForbidRecord WHERE Type = $type";
                    objCmd.Parameters.AddWithValue("$type", strType);
                    using (SqliteDataReader objReader = objCmd.ExecuteReader())
                    {
                        while (objReader.Read())
                        {
                            objResult.Add(new ForbidInfo { StrName = objReader.GetString(0), ObjTime = DateTime.Parse(objReader.GetString(1)) });
                        }
                    }
                }
            }
            return objResult;
        }

        /// <summary>
        /// 统计指定类型的服务器指令数量
        /// </summary>
        /// <param name="iType"></param>
        /// <returns></returns>
        public static int GetServerOrderCountByType(int iType)
        {
            if (!File.Exists(StrDatabaseFile))
            {
                return 0;
            }
            using (SqliteConnection objConn = OpenConnection())
            {
                SqliteCommand objCmd = objConn.CreateCommand();
                objCmd.CommandText = "SELECT COUNT(*) FROM ServerOrder WHERE Type = $type";
                objCmd.Parameters.AddWithValue("$type", iType);
                return Convert.ToInt32(objCmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// 打开数据库连接（文件不存在时创建）
        /// </summary>
        /// <returns></returns>
        private static SqliteConnection OpenConnection()
        {
            SqliteConnection objConn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = StrDatabaseFile }.ToString());
            objConn.Open();
            return objConn;
        }
        #endregion
    }
}

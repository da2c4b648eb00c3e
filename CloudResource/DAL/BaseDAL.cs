/*
 * Wraps sqlite-net access to one local SQLite file, resupload.db3 in the startup folder, behind
 * static helpers. Two lazily created connections to that same file, resdb and db, are kept for the
 * life of the process. Each helper checks first that the file exists and returns a neutral value
 * (false, -1, 0, null or an empty list) instead of touching the database. MonitorObj serializes
 * most statement execution and all transaction begin, commit and rollback calls. Named
 * transactions open their own connections, so BegionTransaction must run before EndTransaction
 * with the same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NORNELOR.Tools;
using NORNELOR.Utils;
using SQLite;
using System.IO;

namespace CloudResource.DAL
{
    public class BaseDAL
    {
        #region 资源库
        /// <summary>
        /// Created by the first GetResDBInstance call that finds the file, then reused by every
        /// Res, Skjl and Query call; nothing here closes it.
        /// </summary>
        private static SQLiteConnection resdb = null;
        #region 单例，本地数据库连接
        /// <summary>
        /// 获取本地数据库路径
        /// </summary>
        /// <returns></returns>
        public static string GetDBPath()
        {
            // The file name is appended directly, so it lands inside the startup folder only when
            // StartupPath already ends with a path separator.
            return AppPath.StartupPath + "resupload.db3";
        }


        /// <summary>
        /// 数据库操作类必须引用
        /// </summary>
        /// <returns></returns>
        public static SQLiteConnection GetResDBInstance()
        {
            string dbPath = GetDBPath();
            // The existence check runs on every call, so a deleted file makes this return null and
            // log again even after resdb was created.
            if (!File.Exists(dbPath))
            {
                Logger.SysWriteLog("文件不存在:" + dbPath);
                return null;
            }
            if (resdb == null)
            {
                resdb = new SQLiteConnection(dbPath);
            }
            return resdb;
        }
        #endregion

        /// <summary>
        /// Returns true only when Execute reports 0 changed rows. A statement that reports changed
        /// rows, an exception or a missing file all give false.
        /// </summary>
        public static bool ResDBCreateTable(string query)
        {
            if (GetResDBInstance() == null)
            {
                return false;
            }
            try
            {
                if (GetResDBInstance().Execute(query) == 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {

                return false;
            }

        }

        /// <summary>
        /// 执行一条查询语句
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static bool ResDBExecute(string query)
        {
            if (GetResDBInstance() == null)
            {
                return false;
            }
            // No try block here: unlike ResDBCreateTable, a failing statement throws to the
            // caller. True needs at least one reported row change.
            if (GetResDBInstance().Execute(query) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 向数据库中插入对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int ResIDInsert(object obj)
        {
            // -1 is kept for a missing database file, so callers can tell it apart from any count
            // Insert returns.
            int result = -1;
            if (GetResDBInstance() == null)
            {
                return result;
            }
            result = GetResDBInstance().Insert(obj);
            return result;
        }
        /// <summary>
        /// 向数据库中插入对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool ResDBInsert(object obj)
        {
            if (GetResDBInstance() == null)
            {
                return false;
            }
            // True only when Insert reports more than zero rows; a missing file gives false
            // without logging beyond the path check.
            if (GetResDBInstance().Insert(obj) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lists the names of every table in the file, sorted by name. A missing file gives an
        /// empty list, whereas SkjlQueryList gives null.
        /// </summary>
        public static List<tableObj> SkjlDBQueryAllTable()
        {
            if (GetResDBInstance() == null)
            {
                return new List<tableObj>();
            }

            return GetResDBInstance().Query<tableObj>("SELECT name FROM sqlite_master WHERE type='table'ORDER BY name;");
        }

        /// <summary>
        /// 查询结果集，类型T为该表的类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="query"></param>
        /// <returns></returns>
        public static List<T> SkjlQueryList<T>(string query, params object[] args) where T : new()
        {
            // Returns null, not an empty list, when the file is missing; args are passed to
            // sqlite-net as the query's parameters. No MonitorObj lock is taken.
            if (GetResDBInstance() == null)
            {
                return null;
            }
            List<T> result = null;
            result = GetResDBInstance().Query<T>(query, args);
            return result;
        }
        #endregion
        #region 题库

        /// <summary>
        /// Second connection to the same file as resdb, used by Execute, ExecuteforVote,
        /// QueryTable, Insert, Update and Delete.
        /// </summary>
        public static SQLiteConnection db = null;
        #region 单例，本地数据库连接
        /// <summary>
        /// 数据库操作类必须引用
        /// </summary>
        /// <returns></returns>
        private static SQLiteConnection GetDBInstance()
        {
            string dbPath = GetDBPath();
            if (!File.Exists(dbPath))
            {
                Logger.SysWriteLog("文件不存在:" + dbPath);
                return null;
            }
            if (db != null)
            {
                return db;
            }
            db = new SQLiteConnection(dbPath);
            return db;
        }

        /// <summary>
        /// Each named transaction gets its own new connection. Any earlier entry with the same name
        /// is closed and dropped first, as is each entry when its transaction ends.
        /// </summary>
        private static Dictionary<string, SQLiteConnection> TransactionDBDic = new Dictionary<string, SQLiteConnection>();
        /// <summary>
        /// Held around statement execution on db and resdb and around begin, commit and rollback,
        /// so only one of these runs at a time across threads.
        /// </summary>
        private static readonly object MonitorObj = new Object();
        /// <summary>
        /// Closes and drops the named connection; an unknown name is ignored. The dictionary itself
        /// is the lock for add and remove.
        /// </summary>
        private static void RemoveTransaction(string TName)
        {
            lock (TransactionDBDic)
            {
                if (TransactionDBDic.ContainsKey(TName))
                {
                    TransactionDBDic[TName].Close();
                    TransactionDBDic.Remove(TName);
                }
            }
        }

        /// <summary>
        /// Returns 1 on success and 0 on failure. Beginning a name that is still open first closes
        /// that earlier connection, so the second call replaces it. Unlike the other helpers, no
        /// file-existence check is made before opening the new connection.
        /// </summary>
        public static int BegionTransaction(string TName)
        {
            try
            {
                RemoveTransaction(TName);
                lock (TransactionDBDic)
                {
                    string dbPath = GetDBPath();
                    SQLiteConnection item = new SQLiteConnection(dbPath);
                    TransactionDBDic.Add(TName, item);
                }
                Monitor.Enter(MonitorObj);
                try
                {
                    TransactionDBDic[TName].BeginTransaction();
                }
                finally
                {
                    Monitor.Exit(MonitorObj);
                }
                return 1;

            }
            catch (Exception ex)
            {
                // A failed begin closes and drops the new connection, so the name holds no entry
                // afterwards.
                RemoveTransaction(TName);
                string error = string.Format("Transaction:{0} Begin Exception-{1}", TName, ex.Message);
                Logger.SysWriteLog(error);
                return 0;
            }
        }

        /// <summary>
        /// Returns 1 when Commit succeeds. On an exception it rolls back on the same connection,
        /// logs, and returns 0.
        /// </summary>
        public static int EndTransaction(string TName)
        {
            int Result = 0;
            try
            {
                Monitor.Enter(MonitorObj);
                try
                {
                    TransactionDBDic[TName].Commit();
                }
                finally
                {
                    Monitor.Exit(MonitorObj);
                }
                Result = 1;
            }
            catch (Exception ex)
            {
                Monitor.Enter(MonitorObj);
                try
                {
                    TransactionDBDic[TName].Rollback();
                }
                finally
                {
                    Monitor.Exit(MonitorObj);
                }
                string error = string.Format("Transaction:{0} Commit Exception Rollback-{1}", TName, ex.Message);
                Logger.SysWriteLog(error);
                Result = 0;
            }
            finally
            {
                // Runs on both paths, so after commit or rollback the connection is closed and the
                // name can be begun again.
                RemoveTransaction(TName);
            }
            return Result;
        }

        /// <summary>
        /// Returns the row count reported by sqlite-net, or 0 when the file is missing, so 0 alone
        /// does not tell these cases apart.
        /// </summary>
        public static int Execute(string query)
        {
            int result = 0;
            if (GetDBInstance() == null)
            {
                return result;
            }
            Monitor.Enter(MonitorObj);
            try
            {
                result = GetDBInstance().Execute(query);
            }
            finally
            {
                Monitor.Exit(MonitorObj);
            }
            return result;
        }

        /// <summary>
        /// Same as Execute but runs without taking MonitorObj.
        /// </summary>
        public static int ExecuteforVote(string query)
        {
            int result = 0;
            if (GetDBInstance() == null)
            {
                return result;
            }
            result = GetDBInstance().Execute(query);
            return result;
        }

        /// <summary>
        /// Reads through resdb, not db, though it takes the same MonitorObj lock as the db helpers.
        /// Returns null when the file is missing.
        /// </summary>
        public static List<T> Query<T>(string query, params object[] args) where T : new()
        {
            if (GetResDBInstance() == null)
            {
                return null;
            }
            List<T> result = null;
            Monitor.Enter(MonitorObj);
            try
            {
                result = GetResDBInstance().Query<T>(query, args);
            }
            finally
            {
                Monitor.Exit(MonitorObj);
            }
            return result;
        }

        public static List<T> QueryTable<T>() where T : new()
        {
            if (GetDBInstance() == null)
            {
                return null;
            }
            List<T> result = null;
            Monitor.Enter(MonitorObj);
            try
            {
                // The table name is the class name of T: QueryTable<t_zyzx_zlb>() runs "select *
                // from t_zyzx_zlb".
                result = GetDBInstance().Query<T>(string.Format("select * from {0}", typeof(T).Name));
            }
            finally
            {
                Monitor.Exit(MonitorObj);
            }
            return result;
        }

        /// <summary>
        /// 根据泛型插入对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int Insert(object obj)
        {
            // A missing file gives 0 here, whereas ResIDInsert gives -1 for the same case.
            int result = 0;
            if (GetDBInstance() == null)
            {
                return result;
            }
            Monitor.Enter(MonitorObj);
            try
            {
                result = GetDBInstance().Insert(obj);
            }
            finally
            {
                Monitor.Exit(MonitorObj);
            }
            return result;
        }
        /// <summary>
        /// 根据泛型更新对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int Update(object obj)
        {
            int result = 0;
            if (GetDBInstance() == null)
            {
                return result;
            }
            Monitor.Enter(MonitorObj);
            try
            {
                result = GetDBInstance().Update(obj);
            }
            finally
            {
                Monitor.Exit(MonitorObj);
            }
            return result;
        }

        /// <summary>
        /// Passes obj to sqlite-net's Delete under MonitorObj and returns its count, or 0 when the
        /// file is missing.
        /// </summary>
        public static int Delete<T>(T obj)
        {
            int result = 0;
            if (GetDBInstance() == null)
            {
                return result;
            }
            Monitor.Enter(MonitorObj);
            try
            {
                result = GetDBInstance().Delete<T>(obj);
            }
            finally
            {
                Monitor.Exit(MonitorObj);
            }
            return result;
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Row shape for SkjlDBQueryAllTable: its one property receives the name column read from
    /// sqlite_master.
    /// </summary>
    public class tableObj
    {
        public string name { get; set; }
    }
}

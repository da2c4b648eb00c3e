/*
 * Gives static access to one local SQLite database file in the startup directory through a single
 * cached sqlite-net connection. Each public method first asks GetDBInstance for the connection and
 * returns 0 or null when the file is absent. Otherwise it runs its call while holding MonitorObj,
 * so threads take turns on the shared connection.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using NORNELOR.Tools;
using NORNELOR.Utils;
using SQLite;

namespace NORNELOR.DAL
{
    public class BaseDAL
    {
        /// <summary>
        /// Opened on first use by GetDBInstance and then reused for the life of the process;
        /// nothing here closes it.
        /// </summary>
        static SQLiteConnection db = null;

        /// <summary>
        /// Read on every GetDBPath call, but changing it after the connection exists does not
        /// reopen anything, because the cached db is returned.
        /// </summary>
        public static string DBFileName = "examupload.db3";

        public static string DBToServerFileName = "SKJL.db3";

        /// <summary>
        /// One lock shared by all operations; it guards the calls made on the connection, not its
        /// creation.
        /// </summary>
        private static readonly object MonitorObj = new object();

        public static string GetDBPath()
        {
            return Path.Combine(AppPath.StartupPath, DBFileName);
            
        }

        private static SQLiteConnection GetDBInstance()
        {
            string path = GetDBPath();
            // The file check comes before the cache check, so if the file goes missing every
            // operation returns its default even while a connection is open.
            if (!File.Exists(path))
            {
                Logger.SysWriteLog("文件不存在:"+path);
                return null;
            }
            if (db != null)
            {
                return db;
            }
            db = new SQLiteConnection(path);
            return db;
        }

        public static int Execute(string query)
        {
            int result = 0;
            if (GetDBInstance() == null)
            {
                return result;
            }

            // Enter with Exit in finally acts like a lock block: the lock is released even if
            // sqlite-net throws, and the exception still reaches the caller.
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

        public static List<T> Query<T>(string query, params object[] args) where T : new()
        {
            if (GetDBInstance() == null)
            {
                return null;
            }
            List<T> result = null;
            Monitor.Enter(MonitorObj);
            try
            {
                result = GetDBInstance().Query<T>(query, args);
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
                // The table name is the type name, so QueryTable<t_zyzx_stxxb>() runs "select *
                // from t_zyzx_stxxb"; the class name must match the table.
                result = GetDBInstance().Query<T>(string.Format("select * from {0}", typeof(T).Name));
            }
            finally
            {
                Monitor.Exit(MonitorObj);
            }
            return result;
        }

        public static int Insert(object obj)
        {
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
                result = GetDBInstance().Delete(obj);
            }
            finally
            {
                Monitor.Exit(MonitorObj);
            }
            return result;
        }
    }
}

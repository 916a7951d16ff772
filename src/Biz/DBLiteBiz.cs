using Galdalia.PublishWF.Common;
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Galdalia.PublishWF.Biz
{
    /// <summary>
    /// 本地站点数据库（SQLite），文件名取自配置 SqliteFile；表名即模型类名
    /// </summary>
    public class DBLiteBiz
    {
        private const string Schema = @"CREATE TABLE IF NOT EXISTS siteinfo (id INTEGER PRIMARY KEY AUTOINCREMENT, sitename TEXT, sitedir TEXT, targetdir TEXT, targetbackupdir TEXT, targetserver TEXT, targetserver2 TEXT, targetserver3 TEXT, compressname TEXT);
CREATE TABLE IF NOT EXISTS excludedirinfo (id INTEGER PRIMARY KEY AUTOINCREMENT, sitename TEXT, excludedir TEXT);";

        /// <summary>
        /// 所有站点
        /// </summary>
        public List<siteinfo> GetSiteData()
        {
            return Query<siteinfo>("SELECT * FROM siteinfo ORDER BY id", null);
        }

        /// <summary>
        /// 按名称取站点，不存在时为 null
        /// </summary>
        public siteinfo GetSiteByName(string sitename)
        {
            return Query<siteinfo>("SELECT * FROM siteinfo WHERE sitename=@sitename", new { sitename }).FirstOrDefault();
        }

        /// <summary>
        /// 保存站点：id 为 0 时新增，否则修改该行；返回写入行数
        /// </summary>
        public int SaveSite(siteinfo info, ref string msg)
        {
            return Save(info, info.id, ref msg);
        }

        public int DelteSite(string sitename)
        {
            return Execute("DELETE FROM siteinfo WHERE sitename=@sitename", new { sitename });
        }

        /// <summary>
        /// 站点的排除目录
        /// </summary>
        public List<excludedirinfo> GetExcludeData(string sitename)
        {
            return Query<excludedirinfo>("SELECT * FROM excludedirinfo WHERE sitename=@sitename ORDER BY id", new { sitename });
        }

        public excludedirinfo GetExcludeDataById(int id)
        {
            return Query<excludedirinfo>("SELECT * FROM excludedirinfo WHERE id=@id", new { id }).FirstOrDefault();
        }

        /// <summary>
        /// 保存排除目录：id 为 0 时新增，否则修改该行；返回写入行数
        /// </summary>
        public int SaveExclude(excludedirinfo info, ref string msg)
        {
            return Save(info, info.id, ref msg);
        }

        public int DelteExclude(int id)
        {
            return Execute("DELETE FROM excludedirinfo WHERE id=@id", new { id });
        }

        /// <summary>
        /// 复制站点及其排除目录为 sitename_copy；返回写入行数，站点不存在时为 0
        /// </summary>
        public int CopyExcludeSite(string sitename)
        {
            siteinfo site = GetSiteByName(sitename);
            if (site == null)
                return 0;
            string msg = "";
            site.id = 0;
            site.sitename = sitename + "_copy";
            int i = SaveSite(site, ref msg);
            foreach (excludedirinfo item in GetExcludeData(sitename))
            {
                item.id = 0;
                item.sitename = site.sitename;
                i += SaveExclude(item, ref msg);
            }
            return i;
        }

        private int Save(object info, int id, ref string msg)
        {
            List<string> cols = info.GetType().GetProperties().Select(p => p.Name).Where(n => n != "id").ToList();
            string table = info.GetType().Name;
            string sql = id == 0
                ? $"INSERT INTO {table} ({string.Join(",", cols)}) VALUES ({string.Join(",", cols.Select(c => "@" + c))})"
                : $"UPDATE {table} SET {string.Join(",", cols.Select(c => c + "=@" + c))} WHERE id=@id";
            try
            {
                int i = Execute(sql, info);
                if (i == 0)
                    msg = "记录不存在";
                return i;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return 0;
            }
        }

        private List<T> Query<T>(string sql, object param) where T : new()
        {
            List<T> list = new List<T>();
            using (SqliteConnection conn = Open())
            using (SqliteDataReader reader = Command(conn, sql, param).ExecuteReader())
            {
                while (reader.Read())
                {
                    T item = new T();
                    foreach (var p in typeof(T).GetProperties())
                    {
                        object value = reader[p.Name];
                        if (value != DBNull.Value)
                            p.SetValue(item, Convert.ChangeType(value, p.PropertyType));
                    }
                    list.Add(item);
                }
            }
            return list;
        }

        private int Execute(string sql, object param)
        {
            using (SqliteConnection conn = Open())
            {
                return Command(conn, sql, param).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 打开数据库，表不存在时创建
        /// </summary>
        private SqliteConnection Open()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigUtils.GetValue("SqliteFile", "publish.db"));
            SqliteConnection conn = new SqliteConnection("Data Source=" + file);
            conn.Open();
            Command(conn, Schema, null).ExecuteNonQuery();
            return conn;
        }

        /// <summary>
        /// 参数对象的每个属性作为 @属性名 参数
        /// </summary>
        private static SqliteCommand Command(SqliteConnection conn, string sql, object param)
        {
            SqliteCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            if (param != null)
            {
                foreach (var p in param.GetType().GetProperties())
                    cmd.Parameters.AddWithValue("@" + p.Name, p.GetValue(param) ?? DBNull.Value);
            }
            return cmd;
        }
    }
}

/*
 * Looks up a user's store, headquarters store and menu right in the database named by the
 * HQConnectionString entry. Each public method hands its SQL to GetValue. GetValue opens a new
 * connection for that one call, binds @USER_ID and @MENU_ID, and returns ExecuteScalar's result.
 */
using System;
using System.Configuration;
using System.Data.Common;

namespace mainlib
{
    /// <summary>
    /// 共用函式：使用者的門市與選單權限
    /// </summary>
    public class mainfunc
    {
        /// <summary>
        /// 使用者所屬門市，總部人員為空白
        /// </summary>
        public string GetUserNO_STORE(string UserId)
        {
            // A missing user or a NULL column both come back as an empty string, because
            // Convert.ToString gives "" for null and for DBNull.
            return Convert.ToString(GetValue("select NO_STORE from SYS_USER where USER_ID=@USER_ID", UserId, null));
        }

        /// <summary>
        /// 使用者所屬總部門市
        /// </summary>
        public string GetUserNO_STORE_HQ(string UserId)
        {
            return Convert.ToString(GetValue("select NO_STORE_HQ from SYS_USER where USER_ID=@USER_ID", UserId, null));
        }

        /// <summary>
        /// 使用者有該選單權限時大於0，否則為0
        /// </summary>
        public int CheckUserMenu(string UserId, string MenuId)
        {
            return Convert.ToInt32(GetValue("select COUNT(*) from SYS_USERMENU where USER_ID=@USER_ID and MENU_ID=@MENU_ID", UserId, MenuId));
        }

        private object GetValue(string sql, string UserId, string MenuId)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["HQConnectionString"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(setting.ProviderName);
            using (DbConnection conn = factory.CreateConnection())
            {
                conn.ConnectionString = setting.ConnectionString;
                conn.Open();
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                AddParameter(cmd, "@USER_ID", UserId);
                // Both parameters are bound for every query, including the store lookups whose SQL
                // names only @USER_ID; those pass null, which AddParameter binds as DBNull.Value.
                AddParameter(cmd, "@MENU_ID", MenuId);
                return cmd.ExecuteScalar();
            }
        }

        private void AddParameter(DbCommand cmd, string name, string value)
        {
            DbParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = (object)value ?? DBNull.Value;
            cmd.Parameters.Add(param);
        }
    }
}

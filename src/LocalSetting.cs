/*
 * Keeps key/value settings in a local SQLite table named Setting. The constructor builds one
 * connection from GetCn, and every method shares it. The write methods open the connection
 * themselves and close it in finally, while GetAll lets the data adapter open and close it.
 * Failures in the write methods are swallowed and reported only as a false return.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Newtonsoft.Json;

namespace DataLayers
{
    public class LocalSetting
    {
        SQLiteConnection cn;
        SQLiteDataAdapter da;
        DataTable dt;
        GetCn GetCn;
        
        public LocalSetting()
        {
            GetCn = new GetCn();
            cn = new SQLiteConnection(GetCn.Get());
        }

        public List<Setting> GetAll()
        {
            // DbDataAdapter.Fill opens the closed connection itself and closes it again when it
            // finishes.
            da = new SQLiteDataAdapter("select * From Setting", cn);
            dt = new DataTable();
            dt.Clear();
            da.Fill(dt);
            // The DataTable is round-tripped through JSON. Json.NET writes it as an array of row
            // objects keyed by column name, and those fill Setting properties of the same names.
            return JsonConvert.DeserializeObject<List<Setting>>(JsonConvert.SerializeObject(dt));
        }

        public bool Insert(Setting settings)
        {
            try
            {
                using SQLiteCommand query = new SQLiteCommand("Insert Into Setting (Key,Value) values (@Key,@Value)", cn);
                query.Parameters.AddWithValue("@Key", settings.Key);
                query.Parameters.AddWithValue("@Value", settings.Value);
                cn.Open();
                // The connection is closed in the finally block whether or not it succeeds.
                query.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Returns true even when no row matches Key, because the affected-row count is ignored.
        /// </summary>
        public bool Delete(string Key)
        {
            try
            {
                using SQLiteCommand query = new SQLiteCommand("Delete From Setting Where Key=@Key", cn);
                query.Parameters.AddWithValue("@Key", Key);
                cn.Open();
                query.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                cn.Close();
            }
        }
        
        /// <summary>
        /// All updates share one open connection but no transaction. If the third of five updates
        /// throws, the first two stay written and the method returns false. An empty list opens and
        /// closes the connection and returns true.
        /// </summary>
        public bool UpdateAll(List<Setting> settings)
        {
            try
            {
                cn.Open();
                foreach (var setting in settings)
                {
                    using SQLiteCommand query = new SQLiteCommand("UPDATE Setting SET Key=@Key,Value=@Value WHERE Id=@Id", cn);
                    query.Parameters.AddWithValue("@Key", setting.Key);
                    query.Parameters.AddWithValue("@Value", setting.Value);
                    query.Parameters.AddWithValue("@Id", setting.Id);
                    query.ExecuteNonQuery();
                }

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                cn.Close();
            }
        }
    }
}

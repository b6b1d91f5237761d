/*
 * Keeps a local SQLite copy of the ManUser table. GetAll reads every row and turns it into
 * ManInfoServer objects through a JSON round trip, and InsertAll replaces the table's contents
 * with a given list. The connection is built once from GetCn in the constructor, and Open is
 * called only in InsertAll.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace DataLayers
{
    public class LocalManUser
    {
        SQLiteConnection cn;
        SQLiteDataAdapter da;
        DataTable dt;

        GetCn GetCn;
        public LocalManUser()
        {
            GetCn = new GetCn();
            cn = new SQLiteConnection(GetCn.Get());
        }
        public List<ManInfoServer> GetAll()
        {
            // The adapter's Fill opens the closed connection itself and closes it afterwards,
            // which is why GetAll makes no Open call.
            da = new SQLiteDataAdapter("select * From ManUser", cn);
            dt = new DataTable();
            dt.Clear();
            da.Fill(dt);

            // Serializing the DataTable gives an array of objects keyed by column name. These are
            // then matched to ManInfoServer properties by name.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<List<ManInfoServer>>(Newtonsoft.Json.JsonConvert.SerializeObject(dt));
        }

        /// <summary>
        /// Replaces the whole table with the given list; the delete and inserts are in one
        /// transaction.
        /// </summary>
        public bool InsertAll(List<ManInfoServer> manInfoServers)
        {
            bool isInsert = false;

            try
            {
                cn.Open();
                using SQLiteTransaction transaction = cn.BeginTransaction();
                using SQLiteCommand cmdDelete = new SQLiteCommand("DELETE FROM ManUser", cn);
                // Clears first; a failed insert part way rolls the delete back, keeps the old rows
                // and returns false.
                cmdDelete.ExecuteNonQuery();
                // An empty list leaves the table empty, still commits and returns true. A null
                // list throws here, so the delete is rolled back and false is returned.
                foreach (var item in manInfoServers)
                {
                    using SQLiteCommand cmdInsert = new SQLiteCommand(@"Insert Into ManUser (UserId,UserName,GID,Name,Post,Tell,EMail,PCode,Pass,RGTitle) values
                                        (@UserId,@UserName,@GID,@Name,@Post,@Tell,@EMail,@PCode,@Pass,@RGTitle)", cn);

                    // Each row gets its own parameterized command, so values are bound as
                    // parameters rather than pasted into the SQL text.
                    cmdInsert.Parameters.AddWithValue("@UserId", item.UserId);
                    cmdInsert.Parameters.AddWithValue("@UserName", item.UserName);
                    cmdInsert.Parameters.AddWithValue("@GID", item.GID);
                    cmdInsert.Parameters.AddWithValue("@Name", item.Name);
                    cmdInsert.Parameters.AddWithValue("@Post", item.Post);
                    cmdInsert.Parameters.AddWithValue("@Tell", item.Tell);
                    cmdInsert.Parameters.AddWithValue("@EMail", item.EMail);
                    cmdInsert.Parameters.AddWithValue("@PCode", item.PCode);
                    cmdInsert.Parameters.AddWithValue("@Pass", item.Pass);
                    cmdInsert.Parameters.AddWithValue("@RGTitle", item.RGTitle);
                    cmdInsert.ExecuteNonQuery();
                }              
                transaction.Commit();
                isInsert = true;
            }
            catch
            {
                isInsert = false;
            }
            finally
            {
                cn.Close();
            }

            return isInsert;
        }


    }
}

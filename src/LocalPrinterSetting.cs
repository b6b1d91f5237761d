/*
 * Stores printer settings in a local SQLite table. GetAll lists every row sorted by PName, Insert
 * adds one row and Delete removes the row with a given ID. Each write opens the shared connection
 * only for its own command and returns a bool instead of throwing.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace DataLayers
{
    public class LocalPrinterSetting
    {
        SQLiteConnection cn;
        SQLiteDataAdapter da;
        DataTable dt;
        GetCn GetCn;

        public LocalPrinterSetting()
        {
            GetCn = new GetCn();
            cn = new SQLiteConnection(GetCn.Get());
        }

        public List<PrinterSetting> GetAll()
        {
            da = new SQLiteDataAdapter("select * From PrinterSetting order by PName", cn);
            dt = new DataTable();
            dt.Clear();
            da.Fill(dt);

            // Uses the same JSON round trip as LocalManUser.GetAll: column names are matched to
            // PrinterSetting properties by name.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<List<PrinterSetting>>(Newtonsoft.Json.JsonConvert.SerializeObject(dt));
        }

        public bool Insert(PrinterSetting printerSettings)
        {
            bool isInsert = false;
            try
            {
                using SQLiteCommand cmd = new SQLiteCommand("Insert Into PrinterSetting (Title,PName,GTitle,GID,PrintType) values (@Title,@PName,@GTitle,@GID,@PrintType)", cn);
                // The parameters are bound before the connection opens. The order does not matter,
                // because nothing runs until ExecuteNonQuery.
                cmd.Parameters.AddWithValue("@Title", printerSettings.Title);
                cmd.Parameters.AddWithValue("@PName", printerSettings.PName);
                cmd.Parameters.AddWithValue("@GTitle", printerSettings.GTitle);
                cmd.Parameters.AddWithValue("@GID", printerSettings.GID);
                cmd.Parameters.AddWithValue("@PrintType", printerSettings.PrintType);
                cn.Open();
                // Any failure returns false and the connection is always closed.
                cmd.ExecuteNonQuery();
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

        public bool Delete(int ID)
        {
            bool isDelete = false;
            try
            {
                using SQLiteCommand cmd = new SQLiteCommand("Delete From PrinterSetting Where ID=@ID", cn);
                cmd.Parameters.AddWithValue("@ID", ID);
                cn.Open();
                // The count of affected rows is ignored, so an ID that matches no row still
                // returns true.
                cmd.ExecuteNonQuery();
                isDelete = true;
            }
            catch
            {
                isDelete = false;
            }
            finally
            {
                cn.Close();
            }

            return isDelete;
        }
    }
}

/*
 * Builds a SQLite connection string for a database file in the directory of the assembly that
 * contains GetCn, and can check that the string opens a connection.
 */
using System;
using System.IO;
using System.Reflection;

namespace DataLayers
{
    public class GetCn
    {
        private string DbName = "ValviroDb.db";
        public string Get()
        {
            // CodeBase is a file URI; Uri.LocalPath turns it into a file system path, and
            // GetDirectoryName drops the file name.
            string directory = Path.GetDirectoryName(new Uri(Assembly.GetAssembly(typeof(GetCn)).CodeBase).LocalPath);

            // Gives "Data Source=C:\App\ValviroDb.db;...". The foreign keys setting makes SQLite
            // enforce foreign key constraints on this connection.
            return string.Format("Data Source={0};foreign keys=true;providerName=System.Data.SQLite;"
                , Path.Combine(directory, DbName));
        }

        public bool TestCn() {
            // Any exception while opening returns false, so the caller learns only success or
            // failure, not the cause.
            try
            {
                System.Data.Common.DbConnection cnc = new System.Data.SQLite.SQLiteConnection(Get());
                cnc.Open();
                cnc.Close();
                return true;
            }
            catch {
                return false;
            }
          
        }
    }

}

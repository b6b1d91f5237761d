/*
 * Reads and changes table usage through the remote service. Each method builds a new collection
 * with an MT operation, posts it through WebServiceConnection.GetData and parses the reply with a
 * JsonSerializer reading from a StringReader. Changes return a ServerMsg, and the read returns a
 * List<TableUsage>.
 */
using System.Collections.Specialized;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.IO;

namespace DataLayers
{
    public class TableUsageRepository : ITableUsageRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        /// <summary>
        /// The three ids are ints sent as decimal text, while both table numbers are strings passed
        /// through as given.
        /// </summary>
        public ServerMsg ChangeTableUsage(int OldID, int NewID, int FacID, string TableNum, string OldTableNum)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "ChangeTableUsage");
            collections.Add("OldID", OldID.ToString());
            collections.Add("NewID", NewID.ToString());
            collections.Add("FacID", FacID.ToString());
            collections.Add("TableNum", TableNum);
            collections.Add("OldTableNum", OldTableNum);
            var text = WebServiceConnection.GetData(collections);
            return jsonSerializer.Deserialize(new StringReader(text), typeof(ServerMsg)) as ServerMsg;
        }

        /// <summary>
        /// The IsUsed field is fixed to False, so this call can only clear the flag for TableID,
        /// never set it.
        /// </summary>
        public ServerMsg EditTableIsUsed(int TableID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "EditTableIsUsed");
            collections.Add("TableID", TableID.ToString());
            collections.Add("IsUsed", "False");
            var text = WebServiceConnection.GetData(collections);
            return jsonSerializer.Deserialize(new StringReader(text), typeof(ServerMsg)) as ServerMsg;
        }

        public List<TableUsage> GetTableUsage()
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            // The MT value is WaiterGetTableUsage, not a name matching the method.
            collections.Add("MT", "WaiterGetTableUsage");
            var text = WebServiceConnection.GetData(collections);
            return jsonSerializer.Deserialize(new StringReader(text), typeof(List<TableUsage>)) as List<TableUsage>;
        }
    }
}

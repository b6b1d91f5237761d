/*
 * Fetches CusClub report rows from the remote web service. One method looks them up by Tell and
 * Pass, and the Win method by a telephone and a UserId. Both send their fields with an "MT"
 * operation name and deserialize the JSON reply straight into a CusClub list, with no check for a
 * server message.
 */
using Configs;
using System.IO;
using System.Collections.Specialized;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Diagnostics;

namespace DataLayers
{
    public class CusClubRepository : ICusClubRepository
    {
        NameValueCollection collections;

        // Json
        private JsonSerializer jsonSerializer;

        [DebuggerStepThrough]
        public List<CusClub> GetCustomerClubReport(string Tell, string Pass)
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetCustomerClubReport");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);

            string result = WebServiceConnection.GetData(collections);
            return jsonSerializer.Deserialize
                 (new StringReader(result),
                 typeof(List<CusClub>))
                  as List<CusClub>;
        }

        public List<CusClub> WinGetCustomerClubReport(string Tell, string UserId)
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new JsonSerializer();

            // The Win variant sends its Tell argument under the key "UserTell" and sends UserId
            // where the other method sends Pass.
            collections.Add("MT", "WinGetCustomerClubReport");
            collections.Add("UserTell", Tell);
            collections.Add("UserId", UserId);

            string result = WebServiceConnection.GetData(collections);
            return jsonSerializer.Deserialize
                 (new StringReader(result),
                 typeof(List<CusClub>))
                  as List<CusClub>;
        }
    }
}

/*
 * Fetches the customer club report from the remote service either by Tell and Pass or, in the Win
 * variant, by Tell and UserId. Both methods post a fresh collection through
 * WebServiceConnection.GetData and deserialize a JSON array into List<CusClub>.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DataLayers
{
    public class CusClubRepository : ICusClubRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        public List<CusClub> GetCustomerClubReport(string Tell, string Pass)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetCustomerClubReport");
            collections.Add("Tell",Tell);
            collections.Add("Pass", Pass);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<CusClub>>(text);

            return ws;
        }

        /// <summary>
        /// Differs from GetCustomerClubReport only in sending UserId instead of Pass and in its MT
        /// value.
        /// </summary>
        public List<CusClub> WinGetCustomerClubReport(string Tell, string UserId)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "WinGetCustomerClubReport");
            collections.Add("Tell", Tell);
            collections.Add("UserId", UserId);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<List<CusClub>>(text);

            return ws;
        }
    }
}

/*
 * Looks up a user by Username and Password: posts MT=WinGetUser through
 * WebServiceConnection.GetData and returns a Tuple of the parsed List<ManInfoServer> and a
 * ServerMsg.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json;

namespace DataLayers
{
    public class WinUserRepository : IWinUserRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        public Tuple<List<ManInfoServer>, ServerMsg> WinGetUser(string Username, string Password)
        {
            List<ManInfoServer> usrinfo = new List<ManInfoServer>();
            ServerMsg Succ = new ServerMsg();

            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "WinGetUser");
            collections.Add("Username", Username);
            collections.Add("Password", Password);
            var text = WebServiceConnection.GetData(collections);
            // If the reply is not a JSON array, the list parse throws and the same text is read as
            // a ServerMsg instead, leaving the list empty. A failure in that second parse reaches
            // the caller.
            try
            {
                usrinfo = jsonSerializer.Deserialize(new StringReader(text), typeof(List<ManInfoServer>)) as List<ManInfoServer>;
            }
            catch
            {
                Succ = JsonConvert.DeserializeObject<ServerMsg>(text);
            }
            return Tuple.Create(usrinfo, Succ);

        }
    }
}

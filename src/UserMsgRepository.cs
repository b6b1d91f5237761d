/*
 * Reads, sends and updates a user's messages on the remote service, identifying the user by Tell
 * and Pass. GetUserMsg rewrites the IsRead values in the raw reply before parsing it into
 * List<UserMsg>. The other two methods return the server's ServerMsg.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json;

namespace DataLayers
{
    public class UserMsgRepository : IUserMsgRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        public List<UserMsg> GetUserMsg(string Tell, string Pass, string IsRead)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "GetUserMsg");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("IsRead", IsRead);
            var text = WebServiceConnection.GetData(collections);
            // The JSON literals are rewritten to numbers before parsing: true becomes 1, false
            // becomes 2 and null becomes 3. The match is exact text, so "IsRead": true with a
            // space after the colon is left unchanged.
            text = text.Replace("\"IsRead\":true", "\"IsRead\":1"); 
            text = text.Replace("\"IsRead\":false", "\"IsRead\":2");
            text = text.Replace("\"IsRead\":null", "\"IsRead\":3");
            return jsonSerializer.Deserialize(new StringReader(text), typeof(List<UserMsg>)) as List<UserMsg>;
        }

        public ServerMsg SendUserMsg(string Tell, string Pass, string title,string text)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "SendUserMsg");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("title", title);
            collections.Add("text", text);
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }

        /// <summary>
        /// ID picks the message to update, and the server decides what changes.
        /// </summary>
        public ServerMsg UpdateUserMsg(string Tell, string Pass, string ID)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();
            collections.Add("MT", "UpdateUserMsg");
            collections.Add("Tell", Tell);
            collections.Add("Pass", Pass);
            collections.Add("ID", ID);
            return JsonConvert.DeserializeObject<ServerMsg>(WebServiceConnection.GetData(collections));
        }
    }
}

/*
 * Sends the repositories' requests. It adds the service credentials from app settings to the given
 * collection, posts the collection as a URL-encoded form to the RemoteUrl setting, and returns the
 * reply decoded as UTF-8.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;

namespace DataLayers
{
    public static class WebServiceConnection
    {
        [Obsolete]
        public static string GetData(NameValueCollection collections)
        {
            // These keys are added to the caller's own collection, so passing the same collection
            // twice adds them twice.
            collections.Add("WsUserName", ConfigurationSettings.AppSettings["WsUserName"]);
            collections.Add("WsPassword", ConfigurationSettings.AppSettings["WsPassword"]);
            using (var client = new System.Net.WebClient())
            {
                client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");               
                var responsebytes = client.UploadValues(ConfigurationSettings.AppSettings["RemoteUrl"], "POST", collections);
                return System.Text.Encoding.UTF8.GetString(responsebytes);
            }
        }
    }
}

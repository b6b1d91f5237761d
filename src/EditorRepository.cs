/*
 * Fetches the Editor data of the given Type from the remote web service. It returns only the first
 * entry of the JSON list in the reply.
 */
using Configs;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;

namespace DataLayers
{
    public class EditorRepository : IEditorRepository
    {
        NameValueCollection collections;

        // Json
        private Newtonsoft.Json.JsonSerializer jsonSerializer;

        [DebuggerStepThrough]
        public Editor GetEditor(string Type)
        {
            collections = new NameValueCollection();
            // Json
            jsonSerializer = new Newtonsoft.Json.JsonSerializer();

            collections.Add("MT", "GetEditorData");
            collections.Add("Type", Type);

            string result = WebServiceConnection.GetData(collections);

            List<Editor> editors = (jsonSerializer.Deserialize
                 (new StringReader(result),
                 typeof(List<Editor>))
                 as List<Editor>);
            // An empty list throws ArgumentOutOfRangeException here, and a reply that casts to
            // null throws NullReferenceException.
            return editors[0];
        }
    }
}

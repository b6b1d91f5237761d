/*
 * Requests one Editor record of the given Type: posts MT=GetEditor and Type through
 * WebServiceConnection.GetData and deserializes the reply, which must be a single JSON object,
 * into Editor.
 */
using System;
using System.Collections.Specialized;
using Newtonsoft.Json;

namespace DataLayers
{
    public class EditorRepository : IEditorRepository
    {
        NameValueCollection collections;
        JsonSerializer jsonSerializer;

        public Editor GetEditor(string Type)
        {
            collections = new NameValueCollection();
            jsonSerializer = new JsonSerializer();

            collections.Add("MT", "GetEditor");
            collections.Add("Type", Type);
            var text = WebServiceConnection.GetData(collections);
            var ws = JsonConvert.DeserializeObject<Editor>(text);

            return ws;
        }

    }
}

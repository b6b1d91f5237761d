/*
 * Contract for reading the configuration entries for one application ID.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IAppConfigRepository
    {
        List<AppConfig> GetAll(string appId);

    }
}

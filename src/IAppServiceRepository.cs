/*
 * Contract for reading the service list as a List<AppService>.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IAppServiceRepository
    {
        List<AppService> GetAppService();

    }
}

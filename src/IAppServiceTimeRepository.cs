/*
 * Contract for reading service times as a List<AppServiceTime>.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IAppServiceTimeRepository
    {
        List<AppServiceTime> GetAppServiceTime();

    }
}

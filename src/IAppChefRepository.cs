/*
 * Contract for reading the chef list as a List<AppChef>.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IAppChefRepository
    {
        List<AppChef> GetAppChef();

    }
}

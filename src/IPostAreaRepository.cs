/*
 * Contract for reading the list of post areas.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IPostAreaRepository
    {
        List<PostArea> GetPostArea();

    }
}

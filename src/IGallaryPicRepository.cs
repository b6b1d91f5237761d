/*
 * Contract for reading gallery groups and all gallery pictures.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IGallaryPicRepository
    {
        List<GallaryGroup> GetGallaryGroup();
        List<Gallary> GetAllGallaryPic();
    }
}

/*
 * Contract for reading all blog entries or the entries for one ID.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IAppBlogRepository
    {
        List<AppBlog> GetAppSingleBlog(int ID);
        List<AppBlog> GetAppBlog();

    }
}

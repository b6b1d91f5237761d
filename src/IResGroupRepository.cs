/*
 * Contract for reading all ResGroup records.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IResGroupRepository
    {
        List<ResGroup> GetAll();

    }
}

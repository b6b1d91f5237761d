/*
 * Contract for reading the Delivery records for a given GID.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IDeliveryRepository
    {
        List<Delivery> GetDelivery(string GID);
    }
}

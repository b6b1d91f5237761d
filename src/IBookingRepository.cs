/*
 * Contract for reading reservation details paired with a fallback ServerMsg, and for placing a
 * reservation.
 */
using System;
using System.Collections.Generic;

namespace DataLayers
{
    public interface IBookingRepository
    {
        Tuple<List<BookingInfo>, ServerMsg> GetDateResDet(string PeDateSet, string MealType,string RGID);
        ServerMsg SetDateRes(string Tell,string Pass, string PeDateSet, string MealType, string BookCount, string RGID,string AppDes);
    }
}

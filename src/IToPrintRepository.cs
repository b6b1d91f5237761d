/*
 * Contract for reading ToPrint and ToPrintFree items and for editing their IsPrint state.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface IToPrintRepository
    {   
        List<ToPrint> GetAllToPrint();
        List<ToPrintFree> GetAllToPrintFree();
        ServerMsg EditToPrint(int ID, int FacID, bool IsPrint);
        ServerMsg EditToPrintFree(int ID, bool IsPrint);
    }
}

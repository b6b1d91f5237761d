/*
 * Contract for reading table usage, clearing a table's in-use flag, and changing usage from an old
 * table to a new one.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface ITableUsageRepository
    {
        List<TableUsage> GetTableUsage();
        ServerMsg EditTableIsUsed(int TableID);
        ServerMsg ChangeTableUsage(int OldID,int NewID,int FacID,string TableNum, string OldTableNum);
    }
}

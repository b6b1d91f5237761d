/*
 * Contract for reading a single Editor record by its Type.
 */
using System;

namespace DataLayers
{
    public interface IEditorRepository
    {
        Editor GetEditor(string Type);

    }
}

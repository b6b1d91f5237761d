/*
 * Contract for reading the slide show entries.
 */
using System.Collections.Generic;

namespace DataLayers
{
    public interface ISlideShowRepository
    {
        List<SlideShow> GetSlideShow();

    }
}

// Stand-in for DevExpress Utils: ImageCollection, a list of images shared by controls.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
    public class ImageCollection
    {
        public List<Image> Images { get; } = new List<Image>();
    }
}

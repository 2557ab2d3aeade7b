/*
 * Subclasses AxHost only to expose its protected static conversions between System.Drawing images
 * and COM pictures; a value that is already an Image is returned unchanged.
 */
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Dialog
{
    public class ImageConverter : AxHost
    {
        public ImageConverter() : base("59EE46BA-677D-4d20-BF10-8D8067CB8B33"){}

        public object ImageToIpicture(System.Drawing.Image image)
        {
            return AxHost.GetIPictureDispFromPicture(image);
        }

        public System.Drawing.Image IPictureToImage(object picture)
        {
            return picture as System.Drawing.Image ?? AxHost.GetPictureFromIPicture(picture);
        }
    }
}

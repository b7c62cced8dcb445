using Autodesk.ADT.AecDtlDbLib.Components.DBAccess;

namespace Autodesk.ADT.AecDtlDbUI.Forms
{
    internal partial class AecDtlUiFormImageUtil
    {
        /// <summary>
        /// Makes a thumbnail of the picture of row rowID in the component's own table, which is
        /// looked for in the images folder of the component's parent group, saves it in the temp
        /// folder and sets bThumbNail. No component, row, row picture or file gives null, with
        /// bThumbNail left as it is.
        /// </summary>
        public virtual string GetImagePath(ComponentDbManager db, int compID, int rowID, int thumbnailImageWidth, int thumbnailImageHeight, ref bool bThumbNail)
        {
            Autodesk.ADT.AecDtlDbLib.Components.Component oComponent = db.GetComponent(compID);
            if (oComponent == null || oComponent.TableName == null || oComponent.TableName.Length == 0)
            {
                return null;
            }

            // The row's picture is looked for where the component's own would be.
            oComponent.Picture = db.GetComponentRowPicture(oComponent, rowID);
            string szPath = GetComponentImagePath(db, oComponent);
            if (szPath == null)
            {
                return null;
            }

            string szThumbNail = System.IO.Path.Combine(System.IO.Path.GetTempPath(), string.Format("{0}_{1}_{2}x{3}.png", oComponent.TableName, rowID, thumbnailImageWidth, thumbnailImageHeight));
            using (System.Drawing.Image oImage = System.Drawing.Image.FromFile(szPath))
            using (System.Drawing.Image oThumbNail = oImage.GetThumbnailImage(thumbnailImageWidth, thumbnailImageHeight, null, System.IntPtr.Zero))
            {
                oThumbNail.Save(szThumbNail, System.Drawing.Imaging.ImageFormat.Png);
            }
            bThumbNail = true;
            return szThumbNail;
        }
    }
}

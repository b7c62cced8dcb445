/*
 * Declares how preview image paths are found for the database, a group, a component and a
 * component row. Most lookups have two overloads: one takes an object already read through
 * ComponentDbManager, the other takes its id. The tests expect null when no image is found.
 */
using Autodesk.ADT.AecDtlDbLib.Components;
using Autodesk.ADT.AecDtlDbLib.Components.DBAccess;

namespace Autodesk.ADT.AecDtlDbUI.Components
{
    /// <summary>
    /// Finds the preview images of the database, its groups, components and component rows.
    /// </summary>
    public interface IDetailObjectImagePath
    {
        string GetDbImagePath(ComponentDbManager db);
        string GetGroupImagesPath(ComponentDbManager db, int groupID);
        string GetGroupImagesPath(ComponentDbManager db, ComponentGroup group);
        string GetGroupImagePath(ComponentDbManager db, ComponentGroup group);
        string GetGroupImagePath(ComponentDbManager db, int groupId);
        string GetComponentImagePath(ComponentDbManager db, Component component);
        string GetComponentImagePath(ComponentDbManager db, int tableID);
        string GetGroupOrAncestorImagePath(ComponentDbManager db, ComponentGroup group);
        string GetGroupOrAncestorImagePath(ComponentDbManager db, int groupId);
        string FindImage(ComponentDbManager db, ComponentGroup group);
        string FindImage(ComponentDbManager db, Component component);
        /// <summary>
        /// bThumbNail reports whether the returned path is a thumbnail made at the given size
        /// rather than a stored picture.
        /// </summary>
        string FindImage(ComponentDbManager db, int compID, int rowID, int thumbnailImageWidth, int thumbnailImageHeight, ref bool bThumbNail);
    }
}

/*
 * Finds image files for a component database, its groups and its components, and returns a full
 * path only when the file exists, otherwise null. A group's images folder is built from a path key
 * that the database resolves for the group or its ancestors, placed under the database's parent
 * directory plus "Images". Group and component pictures are file names inside that folder. The
 * FindImage overloads chain the lookups as fallbacks: the component's own picture, then the
 * nearest group or ancestor picture, then the picture named in the database fingerprint. Callers
 * reach it through the single, lazily created object returned by Instance().
 */
using System;

using Autodesk.ADT.AecDtlDbUI.Components;

using Autodesk.ADT.AecDtlDbLib.Components.DBAccess;
using Autodesk.ADT.AecDtlDbLib.DBAccess;
namespace Autodesk.ADT.AecDtlDbUI.Forms
{
    internal partial class AecDtlUiFormImageUtil : IDetailObjectImagePath
    {
        /// <summary>
        /// Private so that objects are created only through Instance(); the constructor also
        /// records itself as the shared instance.
        /// </summary>
        private AecDtlUiFormImageUtil()
        {
            m_instance = this;
        }

        private static IDetailObjectImagePath m_instance = null;


        #region "IDetailObjectImagePath implementation"

        /// <summary>
        /// Creates the object on the first call and returns that same object on every later call.
        /// </summary>
        public static IDetailObjectImagePath Instance()
        {
            if (m_instance == null)
            {
                m_instance = new AecDtlUiFormImageUtil();
            }
            return m_instance;
        }

        /// <summary>
        /// Reads the Picture value from fingerprint 1. It is tried first exactly as stored, so an
        /// absolute path or a path relative to the working directory works. It is then tried
        /// relative to the folder of the database file. Example: Picture "logo.bmp" and
        /// DataBasePath "C:\db\parts.mdb" give "logo.bmp" first, then "C:\db\logo.bmp".
        /// </summary>
        public virtual string GetDbImagePath(ComponentDbManager db)
        {
            FingerprintDataManager manager = new FingerprintDataManager(db);
            Autodesk.ADT.AecDtlDbLib.Data.DtlDbFingerprint oFingerprint = manager.GetFingerprint(1);

            if (oFingerprint == null)
            {
                return null;
            }

            string szFileName = oFingerprint.Picture;
            if (szFileName != null && szFileName.Length > 0)
            {
                if (System.IO.File.Exists(szFileName))
                {
                    return szFileName;
                }

                string szPath = System.IO.Path.Combine(new System.IO.FileInfo(db.DataBasePath).DirectoryName, szFileName);
                return System.IO.File.Exists(szPath) ? szPath : null;
            }

            return null;
        }

        /// <summary>
        /// Resolves the id to a group and delegates to the overload below; an unknown id yields
        /// null.
        /// </summary>
        public virtual string GetGroupImagesPath(ComponentDbManager db, int groupID)
        {
            Autodesk.ADT.AecDtlDbLib.Components.ComponentGroup theGroup = db.GetGroup(groupID);
            if (theGroup == null)
            {
                return null;
            }

            return GetGroupImagesPath(db, theGroup);
        }

        /// <summary>
        /// Builds the folder path only; unlike the picture lookups, it never checks that the folder
        /// exists.
        /// </summary>
        public virtual string GetGroupImagesPath(ComponentDbManager db, Autodesk.ADT.AecDtlDbLib.Components.ComponentGroup group)
        {
            if (db != null && group != null)
            {
                string szImagePathKey = db.GetGroupOrAncestorPathKey(group);

                if (szImagePathKey != null && szImagePathKey.Length > 0)
                {
                    // Turns the key into a stored relative path and trims it before joining.
                    // Example: a stored value " Steel " with parent directory "D:\Details" gives
                    // "D:\Details\Steel\Images".
                    string szPath = db.GetPathKey(szImagePathKey);

                    if (szPath == null)
                    {
                        return null;
                    }

                    string szImagePath = System.IO.Path.Combine(db.DataBaseParentDirectory, szPath.Trim());
                    szImagePath = System.IO.Path.Combine(szImagePath, "Images");

                    return szImagePath;
                }

                return null;
            }
            return null;
        }

        /// <summary>
        /// Looks only at this group's own Picture and does not fall back to ancestors; an empty
        /// Picture or an unresolved images folder gives null.
        /// </summary>
        public virtual string GetGroupImagePath(ComponentDbManager db, Autodesk.ADT.AecDtlDbLib.Components.ComponentGroup group)
        {
            if (db != null && group != null)
            {
                if (group.Picture != null && group.Picture.Length > 0)
                {
                    string szGroupsImagesPath = GetGroupImagesPath(db, group);
                    if (szGroupsImagesPath != null && szGroupsImagesPath.Length > 0)
                    {
                        string szPath = System.IO.Path.Combine(szGroupsImagesPath, group.Picture);
                        return System.IO.File.Exists(szPath) ? szPath : null;
                    }
                    return null;
                }
                return null;
            }
            return null;
        }

        public virtual string GetGroupImagePath(ComponentDbManager db, int groupId)
        {
            Autodesk.ADT.AecDtlDbLib.Components.ComponentGroup theGroup = db.GetGroup(groupId);
            if (theGroup == null)
            {
                return null;
            }

            return GetGroupImagePath(db, theGroup);
        }

        /// <summary>
        /// A component's picture is looked up in the images folder of its parent group, found
        /// through ParentGroupId; a missing parent group gives null.
        /// </summary>
        public virtual string GetComponentImagePath(ComponentDbManager db, Autodesk.ADT.AecDtlDbLib.Components.Component component)
        {
            if (db != null && component != null)
            {
                if (component.Picture != null && component.Picture.Length > 0)
                {
                    Autodesk.ADT.AecDtlDbLib.Components.ComponentGroup group = db.GetGroup(component.ParentGroupId);
                    if (group == null)
                        return null;

                    string szGroupsImagesPath = GetGroupImagesPath(db, group);
                    if (szGroupsImagesPath != null && szGroupsImagesPath.Length > 0)
                    {
                        string szPath = System.IO.Path.Combine(szGroupsImagesPath, component.Picture);
                        return System.IO.File.Exists(szPath) ? szPath : null;
                    }
                    return null;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// The id is passed to GetComponent. A component whose TableName is empty counts as having
        /// no image even when its Picture is set, and a negative id returns null without any
        /// lookup.
        /// </summary>
        public virtual string GetComponentImagePath(ComponentDbManager db, int tableID)
        {
            if (db != null && tableID >= 0)
            {
                Autodesk.ADT.AecDtlDbLib.Components.Component component = db.GetComponent(tableID);
                if (component != null && component.TableName != null && component.TableName.Length > 0)
                {
                    return GetComponentImagePath(db, component);
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Walks up the hierarchy. The database returns a candidate group starting from groupId; if
        /// that candidate's picture file does not resolve, the search continues from the
        /// candidate's parent. It stops at the first existing file, when the database returns null,
        /// or when the id reaches 0 or below. Example: from group 12, candidate 7 has no file, so
        /// the search goes on from its parent 3, and candidate 3's existing file is returned. Ids
        /// of 0 or below return null at once.
        /// </summary>
        public virtual string GetGroupOrAncestorImagePath(ComponentDbManager db, Autodesk.ADT.AecDtlDbLib.Components.ComponentGroup group)
        {
            if (group == null)
                return null;

            int groupId = group.Id;
            if (groupId > 0)
            {
                do
                {
                    Autodesk.ADT.AecDtlDbLib.Components.ComponentGroup theGroup = db.FindGroupOrAncestorWithImage(groupId);

                    if (theGroup == null)
                        return null;

                    string szPath = GetGroupImagePath(db, theGroup);

                    if (szPath != null)
                        return szPath;

                    groupId = theGroup.ParentGroupId;
                }
                while (groupId > 0);
                return null;
            }
            return null;
        }

        /// <summary>
        /// Resolves the id to a group and delegates; this overload is not virtual, unlike its
        /// siblings.
        /// </summary>
        public string GetGroupOrAncestorImagePath(ComponentDbManager db, int groupId)
        {
            Autodesk.ADT.AecDtlDbLib.Components.ComponentGroup theGroup = db.GetGroup(groupId);
            if (theGroup == null)
            {
                return null;
            }

            return GetGroupOrAncestorImagePath(db, theGroup);
        }

        /// <summary>
        /// Falls back to the fingerprint picture only when no group or ancestor image exists.
        /// </summary>
        public virtual string FindImage(ComponentDbManager db, Autodesk.ADT.AecDtlDbLib.Components.ComponentGroup group)
        {
            if (db != null && group != null)
            {
                string szImagePath = GetGroupOrAncestorImagePath(db, group);
                if (szImagePath == null)
                {
                    szImagePath = GetDbImagePath(db);
                }
                return szImagePath;
            }
            return null;
        }

        /// <summary>
        /// Goes through the id-based overload, so the TableName rule applies. If the parent group
        /// is missing or its id is 0 or below, null is returned without trying the fingerprint
        /// picture.
        /// </summary>
        public virtual string FindImage(ComponentDbManager db, Autodesk.ADT.AecDtlDbLib.Components.Component component)
        {
            if (db != null && component != null)
            {
                string szImagePath = GetComponentImagePath(db, component.Id);
                if (szImagePath == null)
                {
                    Autodesk.ADT.AecDtlDbLib.Components.ComponentGroup theGroup = db.GetGroup(component.ParentGroupId);
                    if (theGroup != null && theGroup.Id > 0)
                    {
                        szImagePath = FindImage(db, theGroup);
                    }
                    else
                    {
                        return null;
                    }
                }
                return szImagePath;
            }
            return null;
        }

        /// <summary>
        /// When db is null, the method returns before resetting bThumbNail, so the caller's value
        /// is left unchanged.
        /// </summary>
        public virtual string FindImage(ComponentDbManager db, int compID, int rowID, int thumbnailImageWidth, int thumbnailImageHeight, ref bool bThumbNail)
        {
            if (db == null)
                return null;
            bThumbNail = false;

            string szPath = null;
            Autodesk.ADT.AecDtlDbLib.Components.Component oComponent = db.GetComponent(compID);
            if (oComponent == null)
                return null;
            // Tries the row-specific image first at the thumbnail size given; GetImagePath may set
            // bThumbNail. The component-level search runs only if it returns null.
            szPath = GetImagePath(db, compID, rowID, thumbnailImageWidth, thumbnailImageHeight, ref bThumbNail);
            if (szPath == null)
                szPath = FindImage(db, oComponent);

            return szPath;
        }
        #endregion
    }

}

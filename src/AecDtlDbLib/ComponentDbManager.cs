using System;
using Autodesk.ADT.AecDtlDbLib.DBAccess;

namespace Autodesk.ADT.AecDtlDbLib.Components.DBAccess
{
    /// <summary>
    /// Reads the groups, components, path keys and component rows of a detail component database.
    /// </summary>
    public class ComponentDbManager : DataBaseAccessManagerBase
    {
        public ComponentDbManager(string szDataBasePath) : base(szDataBasePath)
        {
        }

        /// <summary>
        /// The folder that holds the database file.
        /// </summary>
        public virtual string DataBaseParentDirectory
        {
            get { return new System.IO.FileInfo(DataBasePath).DirectoryName; }
        }

        public virtual ComponentGroup GetGroup(int groupId)
        {
            object[] aoRow = QueryRow("SELECT Id, ParentGroupId, Picture, PathKey FROM ComponentGroups WHERE Id = @p0", groupId);
            if (aoRow == null)
            {
                return null;
            }
            ComponentGroup oGroup = new ComponentGroup();
            oGroup.Id = Convert.ToInt32(aoRow[0]);
            oGroup.ParentGroupId = Convert.ToInt32(aoRow[1]);
            oGroup.Picture = aoRow[2] as string;
            oGroup.PathKey = aoRow[3] as string;
            return oGroup;
        }

        public virtual Component GetComponent(int componentId)
        {
            object[] aoRow = QueryRow("SELECT Id, ParentGroupId, Picture, TableName FROM Components WHERE Id = @p0", componentId);
            if (aoRow == null)
            {
                return null;
            }
            Component oComponent = new Component();
            oComponent.Id = Convert.ToInt32(aoRow[0]);
            oComponent.ParentGroupId = Convert.ToInt32(aoRow[1]);
            oComponent.Picture = aoRow[2] as string;
            oComponent.TableName = aoRow[3] as string;
            return oComponent;
        }

        /// <summary>
        /// The path key of the group or of its nearest ancestor that has one; null when none has.
        /// </summary>
        public virtual string GetGroupOrAncestorPathKey(ComponentGroup group)
        {
            ComponentGroup oGroup = FindGroupOrAncestor(group, g => !String.IsNullOrEmpty(g.PathKey));
            return oGroup == null ? null : oGroup.PathKey;
        }

        /// <summary>
        /// The folder stored for a path key, relative to the database's folder, or null.
        /// </summary>
        public virtual string GetPathKey(string szPathKey)
        {
            object[] aoRow = QueryRow("SELECT Path FROM PathKeys WHERE PathKey = @p0", szPathKey);
            return aoRow == null ? null : aoRow[0] as string;
        }

        /// <summary>
        /// The group itself, or its nearest ancestor, that records a picture; null when none does.
        /// </summary>
        public virtual ComponentGroup FindGroupOrAncestorWithImage(int groupId)
        {
            return FindGroupOrAncestor(GetGroup(groupId), g => !String.IsNullOrEmpty(g.Picture));
        }

        /// <summary>
        /// The Picture of row rowId in the component's own table, or null when there is no such row.
        /// </summary>
        public virtual string GetComponentRowPicture(Component component, int rowId)
        {
            string szTable = "\"" + component.TableName.Replace("\"", "\"\"") + "\"";
            object[] aoRow = QueryRow("SELECT Picture FROM " + szTable + " WHERE Id = @p0", rowId);
            return aoRow == null ? null : aoRow[0] as string;
        }

        private ComponentGroup FindGroupOrAncestor(ComponentGroup group, Predicate<ComponentGroup> match)
        {
            while (group != null && !match(group))
            {
                group = group.ParentGroupId > 0 ? GetGroup(group.ParentGroupId) : null;
            }
            return group;
        }
    }
}

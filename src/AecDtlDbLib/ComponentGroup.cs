namespace Autodesk.ADT.AecDtlDbLib.Components
{
    /// <summary>
    /// A group of the component tree. PathKey names the folder that holds its images.
    /// </summary>
    public class ComponentGroup
    {
        public virtual int Id { get; set; }
        public virtual int ParentGroupId { get; set; }
        public virtual string Picture { get; set; }
        public virtual string PathKey { get; set; }
    }
}

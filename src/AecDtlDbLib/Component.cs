namespace Autodesk.ADT.AecDtlDbLib.Components
{
    /// <summary>
    /// A detail component; TableName names the table that holds its rows.
    /// </summary>
    public class Component
    {
        public virtual int Id { get; set; }
        public virtual int ParentGroupId { get; set; }
        public virtual string Picture { get; set; }
        public virtual string TableName { get; set; }
    }
}

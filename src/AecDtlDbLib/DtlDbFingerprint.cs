namespace Autodesk.ADT.AecDtlDbLib.Data
{
    /// <summary>
    /// A fingerprint record of the database; its Picture is the database-wide preview image.
    /// </summary>
    public class DtlDbFingerprint
    {
        public virtual string Picture { get; set; }
    }
}

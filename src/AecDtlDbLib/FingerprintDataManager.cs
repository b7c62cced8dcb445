using Autodesk.ADT.AecDtlDbLib.Data;

namespace Autodesk.ADT.AecDtlDbLib.DBAccess
{
    /// <summary>
    /// Reads the database's fingerprint records.
    /// </summary>
    public class FingerprintDataManager
    {
        private DataBaseAccessManagerBase m_oDataBase;

        public FingerprintDataManager(DataBaseAccessManagerBase oDataBase)
        {
            m_oDataBase = oDataBase;
        }

        /// <summary>
        /// Returns the fingerprint record with the given id, or null when there is none.
        /// </summary>
        public virtual DtlDbFingerprint GetFingerprint(int id)
        {
            object[] aoRow = m_oDataBase.QueryRow("SELECT Picture FROM Fingerprint WHERE Id = @p0", id);
            if (aoRow == null)
            {
                return null;
            }
            DtlDbFingerprint oFingerprint = new DtlDbFingerprint();
            oFingerprint.Picture = aoRow[0] as string;
            return oFingerprint;
        }
    }
}

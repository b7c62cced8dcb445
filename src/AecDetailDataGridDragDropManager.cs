/*
 * Implements the data-grid drag-and-drop interface and reports whether the floating-window hook
 * needs a reset.
 */
using System.Windows.Forms;
using Autodesk.ADT.AecDtlDbLib.DBAccess;

using Autodesk.ADT.AecDtlDbUI.Components.Controls;

namespace Autodesk.ADT.AecDtlDbUI.Forms
{
    class AecDetailDataGridDragDropManager : IDetailDataGridDragDrop
    {
        private bool m_bNeedFloatingWindowHookReset = false;
        private string m_fingerGuid = null;
        public AecDetailDataGridDragDropManager()
        {
        }

        /// <summary>
        /// Returns the stored flag, which starts out false.
        /// </summary>
        public virtual bool needFloatingWindowHookReset()
        {
            return m_bNeedFloatingWindowHookReset;
        }

    }
}

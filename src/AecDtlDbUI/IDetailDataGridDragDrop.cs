namespace Autodesk.ADT.AecDtlDbUI.Components.Controls
{
    /// <summary>
    /// What the detail data grid asks its host about drag and drop.
    /// </summary>
    public interface IDetailDataGridDragDrop
    {
        bool needFloatingWindowHookReset();
    }
}

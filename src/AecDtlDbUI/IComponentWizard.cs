namespace Autodesk.ADT.AecDtlDbUI.Components.Forms
{
    /// <summary>
    /// A component wizard of the detail component manager; it declares no member.
    /// </summary>
    public interface IComponentWizard
    {
    }
}

using System;
using System.Windows.Forms;
using Autodesk.ADT.AecDtlDbLib.Components;
using Autodesk.ADT.AecDtlDbLib.Components.DBAccess;
using Autodesk.ADT.AecDtlDbUI.Components;
using Autodesk.ADT.AecDtlDbUI.Forms;

/// <summary>
/// Plays the CAD host: finds the images of a component row, its component and its parent group,
/// guards a dialog with the floating-window hook, and runs an add-in when one is given.
/// Usage: Example.exe database componentId rowId [addInDll functionName]
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        ComponentDbManager db = new ComponentDbManager(args[0]);
        IDetailObjectImagePath oImages = AecDtlUiFormImageUtil.Instance();
        bool bThumbNail = false;
        string szRow = oImages.FindImage(db, int.Parse(args[1]), int.Parse(args[2]), 64, 64, ref bThumbNail);
        Console.WriteLine("row image: " + (szRow ?? "none found") + (bThumbNail ? " (thumbnail)" : ""));
        Component oComponent = db.GetComponent(int.Parse(args[1]));
        Console.WriteLine("component image: " + (oImages.FindImage(db, oComponent) ?? "none found"));
        ComponentGroup oGroup = oComponent == null ? null : db.GetGroup(oComponent.ParentGroupId);
        Console.WriteLine("group image: " + (oImages.FindImage(db, oGroup) ?? "none found"));

        using (Form oForm = new Form())
        using (new FloatingWindowsHook(oForm))
        {
            oForm.Show();
            Console.WriteLine("hook while the dialog is open: " + Module.FloatingWindowsHookEnabled);
            oForm.Close();
            Console.WriteLine("hook after it closed: " + Module.FloatingWindowsHookEnabled);
        }
        Console.WriteLine("hook reset after drag and drop: " + new AecDetailDataGridDragDropManager().needFloatingWindowHookReset());

        if (args.Length > 4)
        {
            AecDtlDotNetPlugin.loadAndExecute(args[3], args[4]);
        }
    }

    /// <summary>
    /// An add-in entry point, so the example can run itself as the add-in.
    /// </summary>
    public static void ShowHost(object oApp)
    {
        Console.WriteLine("add-in got the host object: " + oApp.GetType().Name);
    }
}

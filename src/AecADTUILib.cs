/*
 * Loads a plug-in assembly from a file path and runs one public static method with a given name,
 * handing it the host application's COM automation object. The search goes through the assembly's
 * exported types and each type's methods in order, and stops at the first method that takes
 * exactly one parameter of type object.
 */
namespace Autodesk.ADT.AecDtlDbUI.Forms
{
    using System;
    using Autodesk.ADT.AecDtlDbUI.Components;
    using Autodesk.ADT.AecDtlDbUI.Components.Forms;

    using System.Windows.Forms;

    using Forms = System.Windows.Forms;


    using Autodesk.ADT.AecDtlDbLib.Components.DBAccess;

    internal class AecDtlComponentWizard : IComponentWizard
    {
    }

	internal class AecDtlDotNetPlugin
	{
		/// <summary>
		/// Loads the assembly with Assembly.LoadFrom; loadAndExecute calls this to get the types it
		/// searches.
		/// </summary>
		public static System.Reflection.Assembly load(string fnameDll)
		{
			return System.Reflection.Assembly.LoadFrom(fnameDll); 
		}

        /// <summary>
        /// Returns silently when no exported type has a matching method.
        /// </summary>
        public static unsafe void loadAndExecute(string fnameDll, string funcName)
        {
            System.Type[] typeList = load(fnameDll).GetExportedTypes();

            for (int itypes = 0; itypes < typeList.Length; ++itypes)
            {
                System.Reflection.MemberInfo[] anmi = typeList[itypes].FindMembers(System.Reflection.MemberTypes.Method, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static, System.Type.FilterName, funcName);    /* .NET reflection. */
                for (int imemb = 0; imemb < anmi.Length; ++imemb)
                {
                    System.Reflection.MethodInfo method = anmi[imemb] as System.Reflection.MethodInfo;
                    System.Reflection.ParameterInfo[] apmi = method.GetParameters();
                    // Overloads with any other signature are skipped, so the same name can exist
                    // with other parameters.
                    if (apmi.Length == 1 && apmi[0].ParameterType == typeof(System.Object))
                    {
                        // Wraps the raw interface pointer from the host so that the marshaller can
                        // turn it into an ordinary managed object.
                        System.IntPtr pIDisp = new System.IntPtr(Module.AcadGetIDispatch(1));
                        object acadApp = System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(pIDisp);
                        // Passes null as the target because only static methods are searched; the
                        // return that follows means later matches never run.
                        method.Invoke(null, new object[] { acadApp });
                        return;
                    }
                }
            }
        }
	}
}

// Stand-in for Module, the library's native glue to the CAD host program, which can't be had here.
// It hands out a plain host application object and records the host's floating-window hook state.
internal static class Module
{
    private static readonly HostApplication m_oApplication = new HostApplication();

    /// <summary>
    /// Whether the host's floating-window hook is on; it starts on.
    /// </summary>
    public static bool FloatingWindowsHookEnabled = true;

    /// <summary>
    /// Returns the IUnknown pointer of the stand-in host application object.
    /// </summary>
    public static unsafe void* AcadGetIDispatch(int bAddRef)
    {
        return (void*)System.Runtime.InteropServices.Marshal.GetIUnknownForObject(m_oApplication);
    }

    public static void EnableFloatingWindowsHook(int bEnable)
    {
        FloatingWindowsHookEnabled = bEnable != 0;
    }
}

/// <summary>
/// Stand-in for the host's application automation object.
/// </summary>
public class HostApplication
{
}

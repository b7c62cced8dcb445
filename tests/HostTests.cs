/*
 * Tests that loadAndExecute runs a named static method of an assembly, passing it the host
 * application object. Also tests that FloatingWindowsHook turns the host's floating-window hook
 * off while its form is shown and back on afterwards. KeepHost and TakesString act as add-in entry
 * points. They store their argument in the static m_oGiven, which each add-in test clears first.
 */
using System.Windows.Forms;
using Autodesk.ADT.AecDtlDbUI.Forms;
using Xunit;

namespace AecADTUILib.Tests
{
    public class HostTests
    {
        /// <summary>
        /// Shared by every test of this class; null after a call means no add-in method ran.
        /// </summary>
        private static object m_oGiven;

        public static void KeepHost(object oApp)
        {
            m_oGiven = oApp;
        }

        /// <summary>
        /// Same shape as KeepHost but with a string parameter, so the host object must not be
        /// passed to it.
        /// </summary>
        public static void TakesString(string szApp)
        {
            m_oGiven = szApp;
        }

        [Fact]
        public void AddInGetsTheHostApplicationObject()
        {
            m_oGiven = null;
            AecDtlDotNetPlugin.loadAndExecute(typeof(HostTests).Assembly.Location, "KeepHost");
            Assert.IsType<HostApplication>(m_oGiven);
        }

        [Fact]
        public void AddInMethodWithOtherParameterOrUnknownNameIsNotRun()
        {
            m_oGiven = null;
            AecDtlDotNetPlugin.loadAndExecute(typeof(HostTests).Assembly.Location, "TakesString");
            AecDtlDotNetPlugin.loadAndExecute(typeof(HostTests).Assembly.Location, "NoSuchMethod");
            Assert.Null(m_oGiven);
        }

        [Fact]
        public void HookIsOffWhileTheFormIsOpenAndOnAfterItCloses()
        {
            using (Form oForm = new Form())
            using (new FloatingWindowsHook(oForm))
            {
                oForm.Show();
                Assert.False(Module.FloatingWindowsHookEnabled);
                oForm.Close();
                Assert.True(Module.FloatingWindowsHookEnabled);

                // The guard already turned the hook on, so Dispose leaves it as the host has it.
                Module.EnableFloatingWindowsHook(0);
            }
            Assert.False(Module.FloatingWindowsHookEnabled);
            // Module.FloatingWindowsHookEnabled is static and starts on, so it is put back on for
            // the tests that follow.
            Module.EnableFloatingWindowsHook(1);
        }

        [Fact]
        public void DisposeWhileTheFormIsOpenTurnsTheHookOn()
        {
            using (Form oForm = new Form())
            {
                FloatingWindowsHook oHook = new FloatingWindowsHook(oForm);
                oForm.Show();
                oHook.Dispose();
                Assert.True(Module.FloatingWindowsHookEnabled);
            }
        }
    }
}

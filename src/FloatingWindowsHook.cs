/*
 * Ties a native floating-windows hook to a form's lifetime: the hook is switched off when the form
 * loads and back on when it closes. Dispose unsubscribes the handlers and switches the hook back
 * on. m_bEnabled starts true, so Enable calls native code only after a Disable.
 */
using System;
using System.Windows.Forms;
namespace Autodesk.ADT.AecDtlDbUI.Forms
{
	class FloatingWindowsHook : IDisposable
	{
		private bool m_bEnabled;
        private Form m_form;

		private void Disable() 
		{
			Module.EnableFloatingWindowsHook(0);
			m_bEnabled = false;
		}

		private void Enable() 
		{
			if (!m_bEnabled) 
			{
				Module.EnableFloatingWindowsHook(1);
				m_bEnabled = true;
			}
		}

		public FloatingWindowsHook(Form form)
		{
            m_bEnabled = true;
            m_form = form;
            m_form.Load += new System.EventHandler(OnFormLoad);
            m_form.Closed += new System.EventHandler(OnFormClosed);
		}

        public virtual void Dispose()
		{
            // Removing a new delegate works because delegates to the same method on the same
            // instance compare equal.
            m_form.Load -= new System.EventHandler(OnFormLoad);
            m_form.Closed -= new System.EventHandler(OnFormClosed);
            Enable();
		} 

		public void OnFormLoad(System.Object sender, System.EventArgs e)
		{
			Disable();
		}

		public void OnFormClosed(System.Object sender, System.EventArgs e)
		{
			Enable();
		}
	}
}

using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Generic;

namespace FenbeVo.Internal
{
    [ESRI.ArcGIS.Desktop.AddIns.StartupObject()]
    [System.Diagnostics.DebuggerNonUserCode()]
    public sealed class AddInStartupObject : ESRI.ArcGIS.Desktop.AddIns.AddInEntryPoint
    {
        private static AddInStartupObject _sAddInHostManager = null;
        private List<object> m_addinHooks = null;

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public AddInStartupObject()
        {
        }

        // Called during add-in initialization, this method is used to capture a singleton of this class and the generic host type of the add-in host.
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        protected override bool Initialize(object hook)
        {
            // Only the first instance becomes the host manager and returns true; later instances
            // just register their hook with it, skipping duplicates.
            bool firstTime = _sAddInHostManager == null;
            if (firstTime)
            {
                _sAddInHostManager = this;
                m_addinHooks = new List<object>();
                m_addinHooks.Add(hook);
            }
            else if (!_sAddInHostManager.m_addinHooks.Contains(hook))
                _sAddInHostManager.m_addinHooks.Add(hook);
            return firstTime;
        }

        // Called during add-in shutdown, this method clears the internal static reference to this class and the generic host type of the add-in host.
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        protected override void Shutdown()
        {
            // Clearing the static reference makes GetHook return null until Initialize runs again.
            _sAddInHostManager = null;
            m_addinHooks = null;
        }

        // A generic method to obtain an add-in hook of a specified type from the host collection.
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerNonUserCode()]
        internal static T GetHook<T>() where
        T : class
        {
            // Returns the first registered hook of type T, so registration order decides which one
            // wins when several match.
            if (_sAddInHostManager != null)
            {
                foreach (object hook in _sAddInHostManager.m_addinHooks)
                    if (hook is T) return (hook as T);
            }
            return null;
        }

        // Returns the current AddInStartupObject.
        public static AddInStartupObject GetThis()
        {
            return _sAddInHostManager;
        }
    }
}

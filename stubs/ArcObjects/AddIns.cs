// Stand-in for the ArcGIS Desktop add-in framework (ESRI.ArcGIS.Desktop.AddIns): the base classes
// that ArcMap's add-in loader drives. Here the stand-in host (stubs/ArcMap) and the tests drive them.
using System;

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>Marks the class that the host hands its application to when it loads the add-in.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
    }

    public abstract class AddInEntryPoint
    {
        protected abstract bool Initialize(object hook);
        protected abstract void Shutdown();

        /// <summary>The host's call on loading the add-in.</summary>
        public bool Load(object hook) => Initialize(hook);
        /// <summary>The host's call on unloading the add-in.</summary>
        public void Unload() => Shutdown();
    }

    public abstract class Button
    {
        public bool Enabled { get; set; } = true;
        public string Caption { get; set; }
        public string Message { get; set; }
        public string Tooltip { get; set; }

        protected virtual void OnClick() { }
        protected virtual void OnUpdate() { }

        /// <summary>The host's call when the user clicks the button.</summary>
        public void Click() => OnClick();
        /// <summary>The host's periodic call that lets the button set Enabled and Caption.</summary>
        public void Update() => OnUpdate();
    }

    public abstract class DockableWindow
    {
        /// <summary>Creates the window's content and returns its handle.</summary>
        protected virtual IntPtr OnCreateChild() => IntPtr.Zero;

        internal IntPtr CreateChild() => OnCreateChild();
    }
}

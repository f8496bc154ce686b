// Event of the period picker (uDateControl.uDate) raised when its period changes.
namespace Component
{
    public delegate void RefreshDateEventHandler(object sender, System.EventArgs e);
}

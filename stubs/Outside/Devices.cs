// Stand-in for the till's devices (receipt printer port, cash drawer, LED customer display): each records what it was sent in Devices/<device>.log.
namespace Devices
{
    public static class ReceiptPort
    {
        public static void Write(string port, string text) { Outside.Log.Append("Devices", "ReceiptPort.log", port + "\t" + text); }
    }

    public static class CashDrawer
    {
        public static void Open(string port) { Outside.Log.Append("Devices", "CashDrawer.log", port + "\topen"); }
    }

    public static class LedDisplay
    {
        public static void Show(string port, string kind, string value) { Outside.Log.Append("Devices", "LedDisplay.log", port + "\t" + kind + "\t" + value); }
    }
}

using System.Windows.Forms;

namespace lanroVio
{
    /// <summary>The actions that the list windows bind to keys through Parametry.accelHash.</summary>
    public enum Accelerators
    {
        Exit,
        Save,
        Insert,
        Edit,
        Cancel,
        Delete,
        Print,
        Filter,
        Refresh,
    }

    public enum TypesOfLogin
    {
        Admin,
        Serwis,
        User,
    }

    /// <summary>
    /// A key combination as a Hashtable key: equal to, and hashing like, its Keys value, so that a
    /// table filled with AcceleratorKey entries is also found by the raw Keys.
    /// </summary>
    public readonly struct AcceleratorKey
    {
        public AcceleratorKey(Keys keys) { Keys = keys; }

        public Keys Keys { get; }

        public override bool Equals(object? obj) =>
            obj is AcceleratorKey other ? other.Keys == Keys : obj is Keys keys && keys == Keys;

        public override int GetHashCode() => Keys.GetHashCode();
    }
}

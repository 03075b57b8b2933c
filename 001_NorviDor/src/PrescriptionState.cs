/*
 * Single-letter codes that mark a prescription as new, updated or ceased.
 */
namespace NorviDor
{
    class PrescriptionState
    {
        internal static readonly string New = "N";
        internal static readonly string Update = "U";
        internal static readonly string Ceased = "D";
    }
}

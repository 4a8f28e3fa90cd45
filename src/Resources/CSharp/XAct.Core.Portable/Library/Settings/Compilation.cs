/*
 * Holds an assembly key string as a compile-time constant, so its value is inlined into callers.
 */
namespace XAct.Library.Settings
{
    public class Compilation
    {
        public const string AssemblyKey = "9f1417dfe4ed073e";
    }
}

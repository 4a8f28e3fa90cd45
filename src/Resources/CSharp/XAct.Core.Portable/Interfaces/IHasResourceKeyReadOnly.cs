/*
 * Exposes a single read-only resource key string to implementing types.
 */
namespace XAct
{
    public interface IHasResourceKeyReadOnly
    {
        string ResourceKey { get; }
    }
}

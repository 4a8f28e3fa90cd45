/*
 * Exposes one read-only boolean, UseResourceFilterAndKey, to implementing types.
 */
namespace XAct
{
    public interface IHasUseResourceFilterAndKeyReadOnly
    {
        bool UseResourceFilterAndKey { get; }
    }
}

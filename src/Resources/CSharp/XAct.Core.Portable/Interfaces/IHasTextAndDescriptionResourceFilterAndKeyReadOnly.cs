/*
 * Adds a read-only description resource key to the combined resource filter-and-key contracts.
 */
namespace XAct
{
    public interface IHasTextAndDescriptionResourceFilterAndKeyReadOnly : IHasResourceFilterAndKeyReadOnly, IHasResourceKeyReadOnly, IHasResourceFilterReadOnly
    {
        string DescriptionResourceKey { get; }
    }
}

/*
 * Adds a read-only title resource key on top of a resource filter contract.
 */
namespace XAct
{
    public interface IHasTitleResourceFilterAndKeyReadOnly : IHasResourceFilterReadOnly
    {
        string TitleResourceKey { get; }
    }
}

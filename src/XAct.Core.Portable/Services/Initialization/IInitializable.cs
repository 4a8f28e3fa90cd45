/*
 * Contract for types that need a separate Initialize call after construction.
 */
namespace XAct.Initialization
{
    public interface IInitializable
    {
        void Initialize();
    }
}

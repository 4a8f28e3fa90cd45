/*
 * Declares create, push, pop and count operations over contexts of one type, alongside a read-only
 * current value.
 */
namespace XAct
{
    public interface IWebThreadSpecificManagementServiceBase<TContext> : IHasCurrentReadOnly<TContext>

    {
        TContext Create();
        void Push(TContext context);
        TContext Pop();
        int Count();

    }
}

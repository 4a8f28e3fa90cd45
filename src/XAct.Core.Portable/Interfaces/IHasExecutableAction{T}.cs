namespace XAct
{
    /// <summary>
    /// Marker for an object that carries an action that can be executed on a <typeparamref name="T"/>.
    /// </summary>
    public interface IHasExecutableAction<in T>
    {
    }
}

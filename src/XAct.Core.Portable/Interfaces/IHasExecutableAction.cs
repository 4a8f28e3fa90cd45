namespace XAct
{
    /// <summary>
    /// Marker for an object that carries an action that can be executed.
    /// </summary>
    public interface IHasExecutableAction
    {
    }
}

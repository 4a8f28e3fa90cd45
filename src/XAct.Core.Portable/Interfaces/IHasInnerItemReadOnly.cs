namespace XAct
{
    /// <summary>
    /// Contract for a wrapper that hands back the item it wraps.
    /// </summary>
    public interface IHasInnerItemReadOnly
    {
        T GetInnerItem<T>();
    }
}

using System;

namespace XAct.Environment
{
    /// <summary>
    /// Contract for a service that gives the current application tennant's identifier.
    /// </summary>
    public interface IApplicationTennantService
    {
        Guid Get();
    }
}

/*
 * Default tenant lookup whose Get returns Guid.Empty on every call.
 */
using System;
using XAct.Services;

namespace XAct.Environment
{
    [DefaultBindingImplementation(typeof(IApplicationTennantService))]
    public class ApplicationTennantService : IApplicationTennantService 
    {
        public Guid Get()
        {
            return Guid.Empty;
        }
    }
}

/*
 * Registers exception-handling configurations under a category and looks one up for a given
 * exception, both defaulting to "default".
 */
using System;

namespace XAct.Exceptions
{
    public interface IExceptionHandlingServiceConfigurations
    {

        void Add(IExceptionHandlingConfiguration exceptionHandlingDescription, string category ="default");

        IExceptionHandlingConfiguration Get(Exception exception, string category="default");
    }


}

/*
 * Declares adding and removing handled exception types, with Remove returning a bool.
 */
using System;

namespace Elmerio.EventBroker.Web
{
    public interface ICompositeHandleErrorAttribute
    {
        void Add(Type handledType);

        bool Remove(Type handledType);
    }
}

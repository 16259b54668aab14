/*
 * Abstract MVC error-handling attribute whose Match accepts an object only when its exact runtime
 * type is in a list that Add fills without duplicates and Remove shrinks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace Elmerio.EventBroker.Web
{
    public abstract class CompositeHandleErrorAttribute : HandleErrorAttribute, ICompositeHandleErrorAttribute
    {
        private readonly IList<Type> _HandledTypes;
        
        protected CompositeHandleErrorAttribute()
        {
            _HandledTypes = new List<Type>();
        }

        public override bool Match(object obj)
        {
            // Compares exact types, so a subclass of a registered type does not match.
            return _HandledTypes.Contains(obj.GetType());
        }

        public void Add(Type handledType)
        {
            if (!_HandledTypes.Contains(handledType))
            {
                _HandledTypes.Add(handledType);
            }
        }

        public bool Remove(Type handledType)
        {
            return _HandledTypes.Remove(handledType);
        }
    }
}

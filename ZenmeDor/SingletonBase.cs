/*
 * Keeps one shared instance per closed generic type, created by reflection from TType and stored
 * as TInstance, with protected accessors for subclasses that replace it.
 */
using System.Reflection;

namespace ZenmeDor
{
    public abstract class SingletonBase<TInstance, TType> where TType : TInstance
    {
        private static TInstance _Instance;

        static SingletonBase()
        {
            // Calls TType's parameterless constructor, public or not; if none exists, the failure
            // surfaces as a TypeInitializationException on first use.
            _Instance = (TInstance)typeof(TType).InvokeMember
                (typeof(TType).Name,
                 BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance, null,
                 null, null);
        }

        public static TInstance Instance
        {
            get { return GetInstance(); }
        }

        protected static void SetInstance(TInstance instance)
        {
            _Instance = instance;
        }

        protected static TInstance GetInstance()
        {
            return _Instance;
        }
    }
}

using System;
using Common.Interfaces;

namespace Common.Helpers
{
    /// <summary>
    /// Owns the wrapped object: disposing the wrapper disposes it.
    /// </summary>
    public abstract class DisposableObjectWrapBase<T> : IDisposableObjectWrap<T> where T : IDisposable
    {
        protected DisposableObjectWrapBase(T wrappedObject)
        {
            WrappedObject = wrappedObject;
        }

        public T WrappedObject { get; }

        public void Dispose()
        {
            WrappedObject?.Dispose();
        }
    }
}

using System;

namespace Common.Interfaces
{
    /// <summary>
    /// The Disposable object wrap generic interface.
    /// </summary>
    /// <typeparam name="T">Type parameter.</typeparam>
    public interface IDisposableObjectWrap<T> : IDisposable where T : IDisposable
    {
        /// <summary>
        /// Gets the value of the wrapped object.
        /// </summary>
        T WrappedObject { get; }
    }
}

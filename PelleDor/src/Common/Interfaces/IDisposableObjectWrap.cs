/*
 * Declares a disposable wrapper that exposes the object it wraps; the generic constraint requires
 * that object to be IDisposable too.
 */
using System;

namespace Common.Interfaces
{
    public interface IDisposableObjectWrap<T> : IDisposable
        where T : IDisposable
    {
        T WrappedObject { get; }
    }
}

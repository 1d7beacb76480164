/*
 * Wraps a delegate as an IProgress<T> that runs it synchronously on the reporting thread for every
 * Report, unlike Progress<T>, which posts to a captured context.
 */
using System;


namespace ZaltaVan.Connect.Service.Extensions
{
    class BasicProgress<T> : IProgress<T>
    {
        Action<T> _handler;

        public BasicProgress(Action<T> handler)
        {
            _handler = handler;
        }

        void IProgress<T>.Report(T value)
        {
            _handler.Invoke(value);
        }
    }
}

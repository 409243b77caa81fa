/*
 * Routed event arguments that carry an exception in ErrorException, which callers set after
 * construction.
 */
using System;
using System.Windows;

namespace ElviRia.Comm
{
    public class GifImageExceptionRoutedEventArgs : RoutedEventArgs
    {
        public Exception ErrorException;

        public GifImageExceptionRoutedEventArgs(RoutedEvent routedEvent, object obj) : base(routedEvent, obj)
        {
        }
    }
}

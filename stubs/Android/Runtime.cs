// Stand-in for Mono.Android's Android.Runtime: handle ownership, the hook for exceptions that escape into
// Android, and the resource id fix-up that Resource.designer.cs calls.
using System;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception e)
        {
            Exception = e;
        }

        public Exception Exception { get; private set; }

        public bool Handled { get; set; }
    }

    public static class AndroidEnvironment
    {
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        /// <summary>
        /// Runs code that Android calls into (a click, a posted action). An exception that escapes it
        /// goes to UnhandledExceptionRaiser first; unless a handler marks it handled, the app crashes.
        /// </summary>
        internal static void Dispatch(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                var args = new RaiseThrowableEventArgs(e);
                UnhandledExceptionRaiser?.Invoke(null, args);
                if (!args.Handled)
                    throw;
            }
        }
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// Xamarin renumbers the ids of library resources here; this app has none besides its own.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}

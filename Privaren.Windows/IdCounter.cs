using System.Threading;

namespace Privaren.Windows
{
    /// <summary>
    /// Hands out process-wide unique ids.
    /// </summary>
    internal static class IdCounter
    {
        private static int s_lastId;

        public static int Id
        {
            get { return Interlocked.Increment(ref s_lastId); }
        }
    }
}

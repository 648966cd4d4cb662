namespace TorvaTor.Utils.Threading
{
    /// <summary>
    /// A background worker that can be started, paused, resumed and stopped.
    /// </summary>
    public interface IDaemonable
    {
        bool IsRunning { get; }

        bool IsPaused { get; }

        bool IsStopped { get; }

        bool Start();

        /// <summary>
        /// Stops the worker; forceWithAbort aborts its thread when it does not end by itself.
        /// </summary>
        bool Stop(bool forceWithAbort);

        bool Pause();

        bool Resume();
    }
}

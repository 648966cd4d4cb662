using System;

namespace TorvaTor.Web
{
    /// <summary>
    /// States, error flags and start options of a WebDownloader.
    /// </summary>
    public static class Downloader
    {
        public enum States
        {
            Idle,
            Connecting,
            Downloading,
            Paused,
            Stopped,
            StoppedWithError
        }

        [Flags]
        public enum Errors
        {
            NoError = 0,
            WrongUrlFormat = 1,
            UnknowError = 2,
            RemoteUrlNotFound = 4
        }

        [Flags]
        public enum Options
        {
            /// <summary>
            /// Resume only: give up when no .part file is there to continue.
            /// </summary>
            PanicIfTempFileNotFound = 1,
            /// <summary>
            /// Download only when the target file differs from the remote one.
            /// </summary>
            DownloadOnlyIfTargetSizeIsDifferent = 2
        }
    }
}

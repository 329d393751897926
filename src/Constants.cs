namespace WDMSample
{
    static class Constants
    {
        /// <summary>
        /// PI
        /// </summary> 
        public const double Pi = 3.14159;

        /// <summary>
        /// Speed of Light in km/s
        /// </summary> 
        public const int SpeedOfLight = 300000;

        // Windows error constants

        public const int ERROR_SUCCESS = 0;

        /// <summary>
        /// Windows error codes; zero means success.
        /// </summary>
        public const int ERROR_INVALID_FUNCTION = 1;

        /// <summary>
        /// System cannot find the file specified
        /// </summary> 
        public const int ERROR_FILE_NOT_FOUND = 2;

        /// <summary>
        /// I/O operation has been aborted
        /// </summary> 
        public const int ERROR_OPERATION_ABORTED = 995;
    }
}

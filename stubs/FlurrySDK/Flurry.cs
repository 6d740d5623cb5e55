// Stand-in for the Flurry analytics SDK for Unity, not Flurry's code: a session started by the
// builder, and events printed on a line each when the session logs. No network and no key check.
namespace FlurrySDK
{
    public class Flurry
    {
        public enum LogLevel
        {
            VERBOSE
        }

        static bool logging;

        public class Builder
        {
            bool m_logEnabled;

            public Builder WithCrashReporting(bool crashReporting)
            {
                return this;
            }

            public Builder WithLogEnabled(bool logEnabled)
            {
                m_logEnabled = logEnabled;
                return this;
            }

            public Builder WithLogLevel(LogLevel logLevel)
            {
                return this;
            }

            public void Build(string apiKey)
            {
                logging = m_logEnabled;
            }
        }

        public static void LogEvent(string eventId)
        {
            if (logging)
                System.Console.WriteLine("Flurry: " + eventId);
        }
    }
}

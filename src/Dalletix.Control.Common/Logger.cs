namespace Buttercup.Control.Common
{
    public static class Logger
    {
        public static void Log(string format, params object[] args)
        {
            // string.Format throws FormatException on unmatched braces or too few arguments.
            System.Diagnostics.Trace.WriteLine(string.Format(format, args));
        }
    }
}

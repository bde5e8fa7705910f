/*
 * How long, in milliseconds, AppAgent waits for the server's answer before it offers Retry:
 * Long for searches and data downloads, Short for logon and logout.
 */
using System;

namespace Shared.Settings.Libraries
{
    public static class TimeOut
    {
        public const int Long = 30000;
        public const int Short = 15000;
    }
}

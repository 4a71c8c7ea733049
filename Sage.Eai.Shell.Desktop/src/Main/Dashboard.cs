/*
 * Declares two callback signatures that report a success flag and message text.
 */
using System;

namespace Eai.Shell.Desktop.Main
{
    public delegate void ThreadControlEndWithoutMessageDelegate(bool success, String message);

    /// <summary>
    /// Same parameters as above, plus a third string for a box title.
    /// </summary>
    public delegate void ThreadControlRefreshAllEndDelegate(bool success, String message, String boxTitle);
}

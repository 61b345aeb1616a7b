/*
 * A delegate type that reports a progress value for an id, with a bool completion callback.
 */
using System;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}

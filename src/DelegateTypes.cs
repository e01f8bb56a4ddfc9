/*
 * Callback signatures for poll completion, timeouts and connection message handling.
 */
namespace ZENRIVEX
{
    public delegate void PollCompleteDelegate(bool ok = false);
    public delegate void TimeoutDelegate(Connection c);
    public delegate void MessageHandlerDelegate(Connection c);
}

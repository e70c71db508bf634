/*
 * Result codes: zero for success, positive for no shortcuts or incomplete data, and negative for a
 * fatal error or empty input arguments.
 */
namespace PelleDor
{
    internal enum ErrorCode
    {
        IncompleteData = 2,
        NoShortcuts = 1,
        Success = 0,
        FatalError = -1,
        EmptyInputArgs = -2,
    }
}

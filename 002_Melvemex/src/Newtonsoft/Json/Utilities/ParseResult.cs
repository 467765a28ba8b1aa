/*
 * Parse outcome codes: None (default), Success, Overflow or Invalid.
 */
namespace Newtonsoft.Json.Utilities
{
    internal enum ParseResult
    {
        None,
        Success,
        Overflow,
        Invalid
    }
}

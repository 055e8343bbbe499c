/*
 * Time spans from Hour to Year; Option defaults to Week.
 */
namespace BacklinkRefresh.Types
{
    public enum TimePeriod
    {
        Hour,
        Day,
        Week,
        Month,
        Year
    }
}

internal enum uCityJob
{
    /// <summary>
    /// Jobs run 1–4. CITYJOB_MAX follows at 5, so a loop that stops before it visits every job.
    /// </summary>
    CITYJOB_KING = 1,
    CITYJOB_VICEKING = 2,
    CITYJOB_LEADER = 3,
    CITYJOB_MEMBER = 4,
    CITYJOB_MAX,
}

namespace AppDemonstrator.Core
{
    /// <summary>
    /// Answer counts of one game mode.
    /// </summary>
    public class Statistics
    {
        public int TotalAnswers { get; set; }
        public int TotalCorrectAnswers { get; set; }
    }
}

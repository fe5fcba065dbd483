namespace WpfWordsLearner.Model
{
    /// <summary>
    /// One card of a learning course.
    /// </summary>
    public sealed class LearnItem
    {
        public string Question { get; set; }
        public string Answer { get; set; }
    }
}

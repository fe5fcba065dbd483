namespace WpfWordsLearner.DesktopSharer
{
    internal sealed class Stopper
    {
        public Stopper()
        {
        }

        public bool IsStopReguested
        {
            get { return m_requestStop; }
        }

        public void RequestStop()
        {
            m_requestStop = true;
        }

        /// <summary>
        /// Static, so one RequestStop makes IsStopReguested true on every instance.
        /// </summary>
        private static volatile bool m_requestStop = false;
    }
}

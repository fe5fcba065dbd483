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
        /// Per instance, so a new Stopper starts with no stop requested.
        /// </summary>
        private volatile bool m_requestStop = false;
    }
}

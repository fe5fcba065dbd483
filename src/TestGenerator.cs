/*
 * Picks distinct random word indices from WordsManager, up to WordsCount but never more than the
 * words available, and passes them to WordsManager.GenerateTestWords to build a test set.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using WpfWordsLearner.Model;

namespace WpfWordsLearner 
{
    public sealed class TestGenerator
    {
        private int m_wordCount = 0;

        public TestGenerator() { m_wordCount = 10; }
        public TestGenerator(int count) { m_wordCount = count; }

        public int WordsCount { get { return m_wordCount; } set { m_wordCount = value; } }

        public List<TestWordModel> GenerateTestSet ()
        {
            List<int> ids = new List<int>();

            Random r = new Random();
            int cnt = WordsManager.Instance.WorsdCount;
            int id;
            int toPick = Math.Min(m_wordCount, cnt);

            for (int i = 0; i < toPick; i++)
            {
                // Redrawing ends because toPick never exceeds cnt, so an unused index is left on
                // each pass.
                id = r.Next(0, cnt);
                while (ids.Contains(id)) id = r.Next(0, cnt);
                ids.Add(id);
            }


            return WordsManager.GenerateTestWords(ids);
        }
    }
}

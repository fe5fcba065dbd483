/*
 * Builds a learning course by choosing distinct random word indices from the shared WordsManager
 * and passing them to WordsManager.GenerateWordsToLearn. A second path passes no indices and only
 * the requested count. Both read the count from one field set by a constructor or by WordsCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WpfWordsLearner.Model;

namespace WpfWordsLearner
{
    public sealed class LerningModelGenerator
    {
        private int m_wordCount = 0;

        public LerningModelGenerator() {  m_wordCount = 10; }
        public LerningModelGenerator(int count) { m_wordCount = count; }

        public int WordsCount { get { return m_wordCount; } set { m_wordCount = value; } }

        public List<LearnItem> GenerateLearningCourse()
        {
            List<int> ids = new List<int>();

            Random r = new Random();
            int cnt = WordsManager.Instance.WorsdCount;
            int id;
            // Capping at the word total keeps the distinct-pick loop finite: asking for 10 from 4
            // words picks all 4 indices.
            int toPick = Math.Min(m_wordCount, cnt);

            for (int i = 0; i < toPick; i++)
            {
                id = r.Next(0, cnt);
                while (ids.Contains(id)) id = r.Next(0, cnt);
                ids.Add(id);
            }


            return WordsManager.GenerateWordsToLearn(ids, false, 0);
        }

        internal List<LearnItem> GenerateLearningCourseComplicated()
        {
            return WordsManager.GenerateWordsToLearn(null, true, m_wordCount);
        }
    }
}

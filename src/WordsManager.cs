using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using WpfWordsLearner.Model;

namespace WpfWordsLearner
{
    /// <summary>
    /// The current dictionary: its file and its words. A dictionary file is
    /// &lt;Words&gt;&lt;Word&gt;&lt;English/&gt;&lt;Translate/&gt;&lt;/Word&gt;...&lt;/Words&gt;.
    /// </summary>
    public sealed class WordsManager
    {
        #region Fields

        private static readonly WordsManager m_instance = new WordsManager();
        private static readonly Random m_random = new Random();

        private readonly ObservableCollection<WordsModel> m_words = new ObservableCollection<WordsModel>();
        private string m_fileName = null;

        #endregion

        private WordsManager()
        {
        }

        #region Properties

        public static WordsManager Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// The loaded dictionary file, null while none is loaded.
        /// </summary>
        public string FileName
        {
            get { return m_fileName; }
        }

        public ObservableCollection<WordsModel> Words
        {
            get { return m_words; }
        }

        public int WorsdCount
        {
            get { return m_words.Count; }
        }

        #endregion

        #region Dictionary

        public void Load(string fileName)
        {
            XDocument doc = XDocument.Load(fileName);
            m_words.Clear();
            foreach (XElement word in doc.Root.Elements("Word"))
            {
                m_words.Add(new WordsModel
                {
                    EnglishWord = (string)word.Element("English") ?? string.Empty,
                    Translate = (string)word.Element("Translate") ?? string.Empty
                });
            }
            m_fileName = fileName;
        }

        /// <summary>
        /// Adds the word and saves the dictionary; false for an empty English word, a word already
        /// there (case-insensitive) or no dictionary loaded.
        /// </summary>
        public bool AddWord(string english, string translate)
        {
            if (m_fileName == null || string.IsNullOrWhiteSpace(english))
                return false;
            if (m_words.Any(x => string.Compare(x.EnglishWord, english, true) == 0))
                return false;

            m_words.Add(new WordsModel { EnglishWord = english, Translate = translate ?? string.Empty });
            Save();
            return true;
        }

        /// <summary>
        /// Moves a dragged row's word to the drop position and saves the dictionary.
        /// </summary>
        public void MoveWord(DataGridRowDropEventArgs args)
        {
            m_words.Move(args.OldIndex, args.NewIndex);
            Save();
        }

        private void Save()
        {
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Words", m_words.Select(x =>
                    new XElement("Word", new XElement("English", x.EnglishWord), new XElement("Translate", x.Translate)))));
            doc.Save(m_fileName);
        }

        #endregion

        #region Tests and courses

        public static List<TestWordModel> GenerateTestWords(List<int> ids)
        {
            return ids.Select(id => new TestWordModel { Word = m_instance.m_words[id] }).ToList();
        }

        /// <summary>
        /// Simple mode asks the English word of each id. Complicated mode ignores ids, picks count
        /// distinct words at random and asks the translation.
        /// </summary>
        public static List<LearnItem> GenerateWordsToLearn(List<int> ids, bool complicated, int count)
        {
            if (complicated)
            {
                return m_instance.m_words.OrderBy(x => m_random.Next()).Take(count)
                    .Select(x => new LearnItem { Question = x.Translate, Answer = x.EnglishWord }).ToList();
            }
            return ids.Select(id => new LearnItem { Question = m_instance.m_words[id].EnglishWord, Answer = m_instance.m_words[id].Translate }).ToList();
        }

        /// <summary>
        /// Marks each answer correct when it matches the translation, trimmed and case-insensitive.
        /// </summary>
        public void CheckTest(IEnumerable<TestWordModel> test)
        {
            foreach (TestWordModel item in test)
            {
                item.IsCorrect = string.Compare(item.Answer.Trim(), item.Word.Translate.Trim(), true) == 0;
            }
        }

        #endregion
    }
}

/*
 * Tests the dictionary model against real XML files. Dictionaries writes a Words root of Word
 * elements with English and Translate children, and reads them back as one flat alternating array,
 * so assertions check both content and order. xUnit builds a new WordsManagerTests for each test,
 * and its constructor loads a fresh three-word file into the shared WordsManager singleton, so
 * each of those tests starts from cat, dog and house. The remaining classes check dictionary
 * merging, stop requests and embedded images.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using WpfWordsLearner.Model;
using Xunit;

namespace WpfWordsLearner.Tests
{
    internal static class Dictionaries
    {
        /// <summary>
        /// Writes a dictionary file of English / translation pairs to a new temporary file.
        /// </summary>
        public static string Write(params string[] pairs)
        {
            // GetTempFileName creates an empty file, and Save then overwrites it.
            string file = Path.GetTempFileName();
            XElement words = new XElement("Words");
            // Pairs alternate English and translation, so the argument count must be even.
            for (int i = 0; i < pairs.Length; i += 2)
                words.Add(new XElement("Word", new XElement("English", pairs[i]), new XElement("Translate", pairs[i + 1])));
            new XDocument(words).Save(file);
            return file;
        }

        public static string[] Read(string file)
        {
            return XDocument.Load(file).Root.Elements("Word")
                .SelectMany(x => new[] { (string)x.Element("English"), (string)x.Element("Translate") }).ToArray();
        }
    }

    /// <summary>
    /// Each test loads its own dictionary into the WordsManager singleton.
    /// </summary>
    public class WordsManagerTests : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the file exists when Load
        /// reads it.
        /// </summary>
        private readonly string m_file = Dictionaries.Write("cat", "кот", "dog", "собака", "house", "дом");

        public WordsManagerTests()
        {
            WordsManager.Instance.Load(m_file);
        }

        public void Dispose()
        {
            File.Delete(m_file);
        }

        [Fact]
        public void AddWord_SavesNewWordAndRefusesEmptyOrDuplicate()
        {
            Assert.True(WordsManager.Instance.AddWord("bird", "птица"));
            // A whitespace-only English word is expected to be refused, and the file is expected
            // to stay unchanged.
            Assert.False(WordsManager.Instance.AddWord(" ", "пусто"));
            // "CAT" is expected to clash with "cat", so duplicates are matched without regard to
            // case.
            Assert.False(WordsManager.Instance.AddWord("CAT", "кошка"));

            // Reading the file back shows that AddWord saves straight to the loaded file and
            // appends at the end.
            Assert.Equal(new[] { "cat", "кот", "dog", "собака", "house", "дом", "bird", "птица" }, Dictionaries.Read(m_file));
        }

        [Fact]
        public void MoveWord_SavesNewOrder()
        {
            // Cat starts at row 0 and, per the expected file, ends at index 2, with dog and house
            // moving up.
            WordsManager.Instance.MoveWord(new DataGridRowDropEventArgs(WordsManager.Instance.Words[0], 0, 2));

            Assert.Equal(new[] { "dog", "собака", "house", "дом", "cat", "кот" }, Dictionaries.Read(m_file));
        }

        [Fact]
        public void GenerateTestSet_PicksDistinctWordsCappedByDictionary()
        {
            // Ten words are requested but only three exist, so the set is expected to be capped at
            // three distinct words.
            List<TestWordModel> test = new TestGenerator(10).GenerateTestSet();

            Assert.Equal(3, test.Select(x => x.Word.EnglishWord).Distinct().Count());
        }

        [Fact]
        public void CheckTest_AcceptsTrimmedCaseInsensitiveTranslation()
        {
            // Indices 0 and 1 select cat and dog, so "кот" counts as wrong for dog, while " КОТ "
            // counts as right for cat once trimmed and case is ignored.
            List<TestWordModel> test = WordsManager.GenerateTestWords(new List<int> { 0, 1 });
            test[0].Answer = " КОТ ";
            test[1].Answer = "кот";

            WordsManager.Instance.CheckTest(test);

            Assert.True(test[0].IsCorrect);
            Assert.False(test[1].IsCorrect);
        }

        [Fact]
        public void GenerateLearningCourse_AsksEnglishAnswersTranslation()
        {
            List<LearnItem> course = new LerningModelGenerator(2).GenerateLearningCourse();

            Assert.Equal(2, course.Select(x => x.Question).Distinct().Count());
            Assert.All(course, x => Assert.Equal(WordsManager.Instance.Words.Single(w => w.EnglishWord == x.Question).Translate, x.Answer));
        }

        [Fact]
        public void GenerateLearningCourseComplicated_AsksTranslationAnswersEnglish()
        {
            // Five are requested from three words, so three distinct questions are expected, each
            // a translation answered by its English word.
            List<LearnItem> course = new LerningModelGenerator(5).GenerateLearningCourseComplicated();

            Assert.Equal(3, course.Select(x => x.Question).Distinct().Count());
            Assert.All(course, x => Assert.Equal(WordsManager.Instance.Words.Single(w => w.Translate == x.Question).EnglishWord, x.Answer));
        }
    }

    public class MergeModuleTests
    {
        [Fact]
        public void Merge_AddsNewWordsKeepsOriginalOnClashAndWritesBackup()
        {
            string orig = Dictionaries.Write("cat", "кот", "dog", "собака");
            // "CAT" clashes with "cat" regardless of case, and the original translation "кот" is
            // expected to win; only "bird" is added.
            string compare = Dictionaries.Write("CAT", "кошка", "bird", "птица");

            new MergeModule().Merge(orig, compare);

            Assert.Equal(new[] { "cat", "кот", "dog", "собака", "bird", "птица" }, Dictionaries.Read(orig));
            // The backup sits next to the original with the extension "backp" and holds the
            // dictionary as it was before merging.
            Assert.Equal(new[] { "cat", "кот", "dog", "собака" }, Dictionaries.Read(Path.ChangeExtension(orig, "backp")));
        }

        [Fact]
        public void Merge_RefusesEmptyFileNames()
        {
            // Both a null name and an empty name are expected to throw before any file is touched.
            Assert.Throws<ArgumentException>(() => new MergeModule().Merge(null, "words.xml"));
            Assert.Throws<ArgumentException>(() => new MergeModule().Merge("words.xml", string.Empty));
        }
    }

    public class StopperTests
    {
        [Fact]
        public void RequestStop_StopsOnlyItsOwnSession()
        {
            new WpfWordsLearner.DesktopSharer.Stopper().RequestStop();

            // A fresh Stopper is expected not to see a stop requested on another instance.
            Assert.False(new WpfWordsLearner.DesktopSharer.Stopper().IsStopReguested);
        }
    }

    public class ResourceTests
    {
        [Fact]
        public void TestImages_AreEmbeddedUnderTheConvertersNames()
        {
            Assembly program = typeof(WordsManager).Assembly;

            // Manifest resource names join the root namespace, the folder and the file name with
            // dots, so a null stream means the image is missing under that name.
            Assert.NotNull(program.GetManifestResourceStream("WpfWordsLearner.Graphics.success.jpg"));
            Assert.NotNull(program.GetManifestResourceStream("WpfWordsLearner.Graphics.cross.gif"));
        }
    }
}

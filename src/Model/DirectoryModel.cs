using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WpfWordsLearner.Model
{
    /// <summary>
    /// A folder node of the dictionaries tree with the names of the dictionary files in it.
    /// </summary>
    public sealed class DirectoryModel
    {
        public DirectoryModel(string path)
        {
            Path = path;
            Name = System.IO.Path.GetFileName(path);
            Dictionaries = Directory.GetFiles(path).Select(System.IO.Path.GetFileName).OrderBy(x => x).ToList();
        }

        public string Name { get; private set; }
        public string Path { get; private set; }
        public List<string> Dictionaries { get; private set; }
    }
}

/*
 * Merges the Word elements of a second XML file into the first and drops duplicates by English
 * text, ignoring case. The first file's content is saved to a copy with the extension backp before
 * it is rewritten.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace WpfWordsLearner
{
    public sealed class MergeModule
    {
        public void Merge(string fileOrig,string fileCompare)
        {
            if (string.IsNullOrEmpty(fileOrig))
                throw new ArgumentException("fileOrig");
            if(string.IsNullOrEmpty(fileCompare))
                throw new ArgumentException("fileCompare");

            XDocument docOrig = XDocument.Load(fileOrig);

            docOrig.Save(Path.ChangeExtension(fileOrig, "backp"));
            XDocument docCompare = XDocument.Load(fileCompare);

            // Union keeps every element because XElements compare by reference; Distinct then
            // keeps the first of each English match, so the original wins: original Apple and
            // compared apple leave only Apple.
            List<XElement> wordList = docOrig.Root.Elements("Word").Union(docCompare.Root.Elements("Word")).Distinct(new EnglishWordComparer()).ToList<XElement>();

            // Compared elements still have a parent, so Add stores copies of them.
            docOrig.Root.RemoveAll();
            docOrig.Root.Add(wordList);
            docOrig.Save(fileOrig);
        }
    }

    class EnglishWordComparer : IEqualityComparer<XElement>
    {

        public bool Equals(XElement x, XElement y)
        {
            // Every Word needs an English child, or this throws NullReferenceException.
            return string.Compare(x.Element("English").Value, y.Element("English").Value, true) == 0;
        }

        public int GetHashCode(XElement obj)
        {
            // Hashed ignoring case, as Equals compares, so words differing only in case meet.
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(obj.Element("English").Value);
        }
    }
}

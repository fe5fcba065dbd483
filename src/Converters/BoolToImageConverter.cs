/*
 * Converts a bool into an image embedded in the assembly: true loads the success picture and false
 * loads the cross picture. The resource bytes are copied into a memory stream that backs a new
 * BitmapImage. The conversion runs one way only.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Reflection;
using System.IO;

namespace WpfWordsLearner.Converters
{
  public class BoolToImageConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // A null or non-bool value makes this cast throw.
      bool answer = (bool)value;
      Assembly assem = Assembly.GetExecutingAssembly();
      Stream imgStream = answer ? assem.GetManifestResourceStream("WpfWordsLearner.Graphics.success.jpg") : assem.GetManifestResourceStream("WpfWordsLearner.Graphics.cross.gif");
      if (imgStream != null)
      {
        byte[] binStream = new byte[imgStream.Length];
        imgStream.Read(binStream, 0, binStream.Length);
        BitmapImage retImgSrc = new BitmapImage();

        retImgSrc.BeginInit();
        retImgSrc.StreamSource = new MemoryStream(binStream);
        retImgSrc.EndInit();
        return retImgSrc;
      }
      // Returns null when the named resource is not found, so the bound image shows nothing.
      return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}

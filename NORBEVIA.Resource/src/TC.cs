using System.Drawing;
using System.Globalization;
using System.Resources;

namespace NORBEVIA.Resource
{
    /// <summary>
    /// The text lookup the whole UI goes through. _K(key) gives the text of the key from this
    /// assembly's string table (NORBEVIA.Resource.Strings, per language) in the current language,
    /// or the key itself where the table has none.
    /// </summary>
    public class TC
    {
        public static readonly TC INSTANCE = new TC();

        private static readonly ResourceManager _strings =
            new ResourceManager("NORBEVIA.Resource.Strings", typeof(TC).Assembly);

        private static string _language = CultureInfo.CurrentUICulture.Name;
        private static CultureInfo _culture = CultureInfo.CurrentUICulture;
        private static Font _font;

        /// <summary>Culture name of the UI language ("ko-KR", "ja-JP", "en-US", "zh-TW", ...).</summary>
        public static string CurrentLanguage
        {
            get { return _language; }
        }

        /// <summary>Family name of the UI font (TC.Font).</summary>
        public static string CurrentFont
        {
            get { return Font.FontFamily.Name; }
        }

        /// <summary>The UI font: the system's default dialog font.</summary>
        public static Font Font
        {
            get
            {
                if (_font == null)
                    _font = SystemFonts.DefaultFont;
                return _font;
            }
        }

        public static string _K(string key)
        {
            if (string.IsNullOrEmpty(key))
                return key;
            string text = null;
            try { text = _strings.GetString(key, _culture); }
            catch (MissingManifestResourceException) { }
            return text ?? key;
        }

        /// <summary>Switches the language _K and CurrentLanguage use.</summary>
        public void ChangeLanguage(string language)
        {
            _language = language;
            try { _culture = CultureInfo.GetCultureInfo(language); }
            catch (CultureNotFoundException) { _culture = CultureInfo.InvariantCulture; }
        }

        /// <summary>Releases the string table at program close.</summary>
        public void Close()
        {
            _strings.ReleaseAllResources();
        }
    }
}

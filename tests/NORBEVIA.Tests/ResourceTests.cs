/*
 * Checks the resource assembly's text lookup and its image sets: the lookup gives a table entry or
 * falls back to the key, and the icon set is read by hand the way the menus read it.
 */
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using NORBEVIA.Resource;
using Xunit;

namespace NORBEVIA.Tests
{
    // NORBEVIA.Resource: the icon sets the menus and trees load by name.
    public class ResourceTests
    {
        [Fact]
        public void LookupGivesTheTableTextOrTheKeyItself()
        {
            Assert.Equal("~", TC._K("TILDE"));
            // A key with no table entry comes back unchanged rather than empty.
            Assert.Equal("WARMSG_BEAMREPLACE_AUTOREBAR", TC._K("WARMSG_BEAMREPLACE_AUTOREBAR"));
        }

        [Fact]
        public void MenuIconsLoadByAssemblyNameAsMenuManagerReadsThem()
        {
            Assembly assem = Assembly.Load("NORBEVIA.Resource");
            // The invariant culture with tryParents false reads only the neutral resources, and
            // createIfNotExists true loads the set if it is not loaded yet.
            ResourceSet set = new ResourceManager("NORBEVIA.Resource.GenDrawIcons", assem).GetResourceSet(new CultureInfo(""), true, false);
            var icons = new Hashtable();
            IDictionaryEnumerator iter = set.GetEnumerator();
            // Entries that are not of type Icon are skipped, so the count below covers icons only,
            // each kept as a bitmap.
            while (iter.MoveNext())
                if (iter.Value.GetType() == typeof(Icon))
                    icons.Add(iter.Key, ((Icon)iter.Value).ToBitmap());
            Assert.Equal(154, icons.Count);
            Assert.True(icons.ContainsKey("NONE") && icons.ContainsKey("ZOOM WINDOW") && icons.ContainsKey("GenDraw_Select"));
            Assert.Equal(new Size(16, 16), ((Bitmap)icons["Line"]).Size);
            Assert.NotNull((Bitmap)new ResourceManager("NORBEVIA.Resource.GenDrawIcons", assem).GetObject("Splash_6"));

            // Tree images live in a second set, reached by dotted names as well as plain ones.
            ResourceSet tree = new ResourceManager("NORBEVIA.Resource.BitmapResources", assem).GetResourceSet(new CultureInfo(""), true, false);
            Assert.IsType<Bitmap>(tree.GetObject("Icons.16x16.ClosedFolderBitmap"));
            Assert.IsType<Bitmap>(tree.GetObject("FloorDrawingSelNode"));
        }
    }
}

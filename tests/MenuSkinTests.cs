/*
 * Checks that MenuSkin makes the example form's main and context menu items owner-drawn, paints
 * their side bar and sets their height, and that UnSkin undoes all three. Measure and
 * DrawSideBarPixel call MenuItem's protected OnMeasureItem and OnDrawItem by reflection, so
 * whatever handlers are attached run without a menu ever being opened on screen.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MenuSkinExample;
using Xunit;

namespace Exchange.Tests
{
    public class MenuSkinTests
    {
        // Raises the item's MeasureItem event as the menu does and returns the height it set.
        private static int Measure(MenuItem item)
        {
            using (var bmp = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(bmp))
            {
                // When no handler sets ItemHeight it keeps the value the constructor gave it,
                // which the UnSkin test expects to be 0.
                var e = new MeasureItemEventArgs(g, item.Index);
                typeof(MenuItem).GetMethod("OnMeasureItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { e });
                return e.ItemHeight;
            }
        }

        // Raises the item's DrawItem event on a black 120x22 bitmap and returns the pixel in the side bar.
        private static Color DrawSideBarPixel(MenuItem item)
        {
            using (var bmp = new Bitmap(120, 22))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                var e = new DrawItemEventArgs(g, SystemFonts.MenuFont, new Rectangle(0, 0, 120, 22), item.Index, DrawItemState.None);
                typeof(MenuItem).GetMethod("OnDrawItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { e });
                // Pixel (2, 11) lies in the left side bar, halfway down the 22 px item; it stays
                // black when nothing was drawn there.
                return bmp.GetPixel(2, 11);
            }
        }

        [Fact]
        public void FormItemsAreOwnerDrawnByMenuSkinUntilUnSkin()
        {
            using (var form = new frmMenuSkinExample())
            {
                form.Show();
                Application.DoEvents();
                var items = form.Menu.MenuItems[0].MenuItems.Cast<MenuItem>().Concat(form.ContextMenu.MenuItems.Cast<MenuItem>()).ToList();

                Assert.All(items, i => Assert.True(i.OwnerDraw));
                Assert.All(items, i => Assert.Equal(form.menuSkin.SideBarColor.ToArgb(), DrawSideBarPixel(i).ToArgb()));

                // Each menu has to be unskinned on its own; afterwards the items are no longer
                // owner-drawn, draw nothing and measure 0.
                form.menuSkin.UnSkin(form.Menu);
                form.menuSkin.UnSkin(form.ContextMenu);
                form.PerformLayout();
                Application.DoEvents();

                Assert.All(items, i => Assert.False(i.OwnerDraw));
                Assert.All(items, i => Assert.Equal(Color.Black.ToArgb(), DrawSideBarPixel(i).ToArgb()));
                Assert.All(items, i => Assert.Equal(0, Measure(i)));
            }
        }

        [Fact]
        public void MeasureItemGivesTheHeightMenuSkinComputes()
        {
            using (var form = new frmMenuSkinExample())
            {
                form.Show();
                Application.DoEvents();
                var file = form.Menu.MenuItems[0];
                var big = new Font(FontFamily.GenericSansSerif, 24f);
                // Only the third item gets the 24 pt font, so its text is taller than the 22 px
                // minimum and its rounded text height becomes the item height.
                form.menuSkin.SetItemFont(file.MenuItems[2], big);

                float textHeight;
                using (var bmp = new Bitmap(1, 1))
                using (var g = Graphics.FromImage(bmp))
                    textHeight = g.MeasureString("Checked", big, SizeF.Empty, new StringFormat { HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide }).Height;

                Assert.Equal(22, Measure(file.MenuItems[0]));   // menu font text is lower than the 22 px minimum
                Assert.Equal(3, Measure(file.MenuItems[1]));    // separator
                Assert.Equal((int)System.Math.Round(textHeight), Measure(file.MenuItems[2]));
                Assert.True(textHeight > 22);
            }
        }
    }
}

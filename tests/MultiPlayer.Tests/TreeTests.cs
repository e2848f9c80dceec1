/*
 * Tests the tree view from file to screen. Each test writes a small tree file with a picture and a
 * page, opens it in a shown form, reads the root from Form1 by reflection and paints once. The
 * tests then click and move the mouse over item centres. They check which items show, the text
 * box, the player, the cursor, pixel colours, layout sizes and positions, and how formats follow
 * depth. xUnit builds a new instance per test and calls Dispose after it, so each test starts from
 * the same freshly loaded tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MultiPlayer.Tests
{
    public class TreeTests : IDisposable
    {
        /// <summary>
        /// Music has Classic, with Bach and Mozart, and Jazz below it; the right item Favourites
        /// has Bach and Mozart as subs. Only Music, Bach and Favourites have keys. Items with no
        /// text attribute show an empty text.
        /// </summary>
        private const string TreeXml =
            "<tree>" +
            "<left title='Music' text='All music' key='pic.png'>" +
            "<left title='Classic' text='Old pieces'><left title='Bach' key='page.html'/><left title='Mozart'/></left>" +
            "<left title='Jazz'/>" +
            "</left>" +
            "<right title='Favourites' text='Chosen ones' key='page.html'><sub title='Bach'/><sub title='Mozart'/></right>" +
            "</tree>";

        private readonly string _folder = TestUtil.NewFolder();
        private readonly Form1 _form = TestUtil.ShowForm();
        private readonly PictureBox _picture;
        private readonly TreeItemLeft _root;
        private readonly TreeItemLeft _classic;
        private readonly TreeItemRight _favourites;

        public TreeTests()
        {
            File.WriteAllText(Path.Combine(_folder, "tree.xml"), TreeXml);
            File.WriteAllText(Path.Combine(_folder, "page.html"), "<html></html>");
            TestUtil.Png(_folder, "pic.png", 40, 20);
            _form.OpenFile(Path.Combine(_folder, "tree.xml"));
            _picture = TestUtil.Find<PictureBox>(_form, "picTree");
            // Reads Form1's private _tree field by reflection.
            _root = (TreeItemLeft)typeof(Form1).GetField("_tree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
            _classic = (TreeItemLeft)_root.SubItems[0];
            _favourites = _root.ItemRights[0];
            // One paint, as the window would do, before any test clicks; right items only get
            // their place while painting.
            TestUtil.Paint(_picture);
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        private TreeItemBase Sub(TreeItemBase item, int index)
        {
            return item.SubItems[index];
        }

        private Bitmap Click(TreeItemBase item)
        {
            // Clicks the centre of the item's current rectangle, then repaints so the layout
            // follows the new open state.
            TestUtil.Mouse(_picture, "OnMouseClick", TestUtil.Centre(item.RectValid));
            return TestUtil.Paint(_picture);
        }

        private static void AssertPixel(Color expected, Bitmap bitmap, int x, int y)
        {
            Assert.Equal(expected.ToArgb(), bitmap.GetPixel(x, y).ToArgb());
        }

        [Fact]
        public void TreeFileOpensAndDraws()
        {
            Bitmap shot = TestUtil.Paint(_picture);
            Assert.Equal(_root.SizeWithSub, _picture.Size);
            Rectangle root = _root.RectValid;
            TreeFormat format = _root.GetFormat();
            // After loading only the root shows; these tests read OpenMe as whether an item is
            // shown.
            Assert.True(_root.OpenMe);
            Assert.False(_classic.OpenMe);
            // Inside the closed root, the corner is the back colour and pixels along the right
            // edge are the fore colour.
            AssertPixel(format._backColor, shot, root.Left + 2, root.Top + 2);
            AssertPixel(format._foreColor, shot, root.Right - 4, root.Top + 2);
            AssertPixel(format._foreColor, shot, root.Right - 4, root.Bottom - 2);
            AssertPixel(format._foreColor, shot, root.Right - 3, root.Bottom - 3);

            shot = Click(_root);
            // After opening, the pixel near the bottom right corner turns to the back colour, so
            // the drawing there differs between closed and open.
            AssertPixel(format._backColor, shot, root.Right - 3, root.Bottom - 3);
            // The DarkBlue line between root and children is checked 3 pixels past the root's
            // width plus X_RESERVED. Its height is halfway between the middles of Classic's and
            // the root's subtree heights.
            int braceX = _root.SizeSelf.Width + TreeFormat.X_RESERVED + 3;
            AssertPixel(Color.DarkBlue, shot, braceX, (_classic.SizeWithSub.Height / 2 + _root.SizeWithSub.Height / 2) / 2);
            AssertPixel(_classic.GetFormat()._backColor, shot, _classic.RectValid.Left + 2, _classic.RectValid.Top + 2);
            // A right item stays hidden while its subs are hidden.
            Assert.False(_favourites.OpenMe);

            Click(_classic);
            // The first paint placed the right item and grew the area to it. The second draws it all.
            shot = TestUtil.Paint(_picture);
            Rectangle right = _favourites.RectValid;
            Assert.True(_favourites.OpenMe);
            AssertPixel(_favourites.GetFormat()._backColor, shot, right.Left + 6, right.Top + 6);
            // The Blue connector is checked in the gap left of the right item, X_HALF + 3 pixels
            // into X_SPACE, at the item's middle height.
            AssertPixel(Color.Blue, shot, right.Left - TreeFormat.X_SPACE + TreeFormat.X_HALF + 3, right.Top + right.Height / 2);
            // After the second paint the picture also covers the right item.
            Assert.Equal(_root.SizeFull, _picture.Size);
        }

        [Fact]
        public void ClicksExpandCollapseShowTextAndOpenKeys()
        {
            TextBox text = TestUtil.Find<TextBox>(_form, "txtText");
            // Clicking the root shows its children but not its grandchildren, shows its text and
            // opens its key relative to the tree folder.
            Click(_root);
            Assert.True(_classic.OpenMe);
            Assert.False(Sub(_classic, 0).OpenMe);
            Assert.Equal("All music", text.Text);
            Assert.Equal(Path.Combine(_folder, "pic.png"), TestUtil.Player(_form).MediaFile);

            Click(_classic);
            // Bach has a key but no text, so the text box empties and the HTML page opens.
            Click(Sub(_classic, 0));
            Assert.Equal("", text.Text);
            Assert.IsType<SimpleHtmlPlayer>(TestUtil.Player(_form));

            Click(_favourites);
            Assert.Equal("Chosen ones", text.Text);
            Assert.Equal(Path.Combine(_folder, "page.html"), TestUtil.Player(_form).MediaFile);

            // Clicking the open root again hides the whole subtree, and hidden items lose their
            // rectangle.
            Click(_root);
            Assert.True(_root.OpenMe);
            Assert.False(_classic.OpenMe);
            Assert.False(Sub(_classic, 1).OpenMe);
            Assert.Equal(Rectangle.Empty, Sub(_classic, 1).RectValid);
            // The hidden right item no longer catches clicks at its old place.
            Click(_favourites);
            // The click hit nothing, so the text is still the root's from the click before.
            Assert.Equal("All music", text.Text);
            TestUtil.Mouse(_picture, "OnMouseMove", TestUtil.Centre(_favourites.RectValid));
            Assert.Equal(Cursors.Default, _picture.Cursor);
            // Reopening the root shows Classic again, but Classic's children stay hidden.
            Click(_root);
            Assert.True(_classic.OpenMe);
            Assert.False(Sub(_classic, 1).OpenMe);
        }

        [Fact]
        public void CursorIsTheHandOverWhatOpensOrPops()
        {
            Click(_root);
            Click(_classic);
            // Bach (a key), Classic (sub items) and Favourites get the hand; Mozart and Jazz have
            // neither and get the default cursor.
            Dictionary<TreeItemBase, Cursor> expected = new Dictionary<TreeItemBase, Cursor>
            {
                { _root, Cursors.Hand },
                { _classic, Cursors.Hand },
                { Sub(_classic, 0), Cursors.Hand },
                { Sub(_classic, 1), Cursors.Default },
                { _root.SubItems[1], Cursors.Default },
                { _favourites, Cursors.Hand }
            };
            foreach (KeyValuePair<TreeItemBase, Cursor> pair in expected)
            {
                TestUtil.Mouse(_picture, "OnMouseMove", TestUtil.Centre(pair.Key.RectValid));
                Assert.Equal(pair.Value, _picture.Cursor);
            }
            // The bottom right corner of the picture is empty space.
            TestUtil.Mouse(_picture, "OnMouseMove", new Point(_picture.Width - 1, _picture.Height - 1));
            Assert.Equal(Cursors.Default, _picture.Cursor);
        }

        [Fact]
        public void LayoutKeepsItsGapsAndCentresEachNode()
        {
            Click(_root);
            Click(_classic);
            TreeItemLeft bach = (TreeItemLeft)Sub(_classic, 0);
            TreeItemLeft mozart = (TreeItemLeft)Sub(_classic, 1);
            TreeItemLeft jazz = (TreeItemLeft)_root.SubItems[1];

            // A subtree is as tall as its children's subtrees plus Y_SPACE between them. It is as
            // wide as its widest child's subtree plus X_SPACE plus its own width.
            Assert.Equal(bach.SizeWithSub.Height + TreeFormat.Y_SPACE + mozart.SizeWithSub.Height, _classic.SizeWithSub.Height);
            Assert.Equal(Math.Max(_classic.SizeWithSub.Width, jazz.SizeWithSub.Width) + TreeFormat.X_SPACE + _root.SizeSelf.Width, _root.SizeWithSub.Width);
            // Each node is centred on its subtree's height: with a subtree 100 high and a node 20
            // high, the node's top is 50 - 10 = 40.
            Assert.Equal(new Rectangle(new Point(0, _root.SizeWithSub.Height / 2 - _root.SizeSelf.Height / 2), _root.SizeSelf), _root.RectValid);
            // Jazz's subtree starts below Classic's, one Y_SPACE further down.
            int jazzTop = _classic.SizeWithSub.Height + TreeFormat.Y_SPACE;
            Assert.Equal(new Point(_root.SizeSelf.Width + TreeFormat.X_SPACE, jazzTop + jazz.SizeWithSub.Height / 2 - jazz.SizeSelf.Height / 2), jazz.RectValid.Location);
        }

        [Fact]
        public void RightItemStandsPastItsSubItemsAndWidensTheTree()
        {
            Click(_root);
            Click(_classic);
            Rectangle bach = Sub(_classic, 0).RectValid;
            Rectangle mozart = Sub(_classic, 1).RectValid;
            Rectangle right = _favourites.RectValid;
            int middle = (bach.Top + bach.Height / 2 + mozart.Top + mozart.Height / 2) / 2;

            // The right item stands X_SPACE past whichever of its subs reaches further right.
            Assert.Equal(Math.Max(bach.Right, mozart.Right) + TreeFormat.X_SPACE, right.Left);
            // It is centred on the mean of its subs' middles: middles 30 and 70 give 50, so a
            // 20-high item has its top at 40.
            Assert.Equal(middle - _favourites.SizeSelf.Height / 2, right.Top);
            Assert.True(right.Right > _root.SizeWithSub.Width);
            // SizeFull widens the tree to the right item's right edge and keeps the left tree's
            // height.
            Assert.Equal(new Size(right.Right, _root.SizeWithSub.Height), _root.SizeFull);
        }

        [Fact]
        public void FormatFollowsDepthAndDeeperItemsTakeTheLast()
        {
            TreeItemLeft root = new TreeItemLeft("root");
            TreeItemLeft child = new TreeItemLeft("child");
            TreeItemLeft grandchild = new TreeItemLeft("grandchild");
            root.SubItems.Add(child);
            child.SubItems.Add(grandchild);
            List<TreeFormat> formats = new List<TreeFormat>
            {
                new TreeFormat(SystemFonts.DefaultFont, Color.Black, Color.White),
                new TreeFormat(SystemFonts.DefaultFont, Color.Red, Color.White)
            };

            // Format gives each depth its own entry and reuses the last for deeper items, so with
            // two formats the grandchild takes the second.
            root.Format(formats);
            Assert.Same(formats[0], root.GetFormat());
            Assert.Same(formats[1], child.GetFormat());
            Assert.Same(formats[1], grandchild.GetFormat());
        }
    }
}

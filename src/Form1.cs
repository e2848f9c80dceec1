/*
 * Main window that sends an opened file to a player chosen by its extension, and draws a clickable
 * tree read from an XML file. OpenFile is the single entry point: the File menu and tree clicks
 * both call it. It either hands the file to ShowPlayer, which keeps one player at a time in
 * pnlPlayer, or to LoadTree, which builds, formats and sizes the tree and stores it in _tree. The
 * picture box handlers then paint, hit-test and toggle that stored tree. A click on a node with a
 * key opens that file through OpenFile again, which may replace the player or load another tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace MultiPlayer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// One format per depth of the tree. Deeper items and all right items use the last one.
        /// </summary>
        private List<TreeFormat> _formats = new List<TreeFormat>
        {
            new TreeFormat(new Font(FontFamily.GenericSansSerif, 11F, FontStyle.Bold), Color.Navy, Color.LightSkyBlue),
            new TreeFormat(new Font(FontFamily.GenericSansSerif, 10F), Color.Black, Color.LightSteelBlue),
            new TreeFormat(new Font(FontFamily.GenericSansSerif, 9F), Color.Black, Color.Lavender),
            new TreeFormat(new Font(FontFamily.GenericSansSerif, 9F), Color.DarkRed, Color.LightYellow)
        };

        /// <summary>
        /// Root of the loaded tree; null until a tree file loads, and the paint and mouse handlers
        /// do nothing while it is null.
        /// </summary>
        private TreeItemLeft _tree;
        /// <summary>
        /// Absolute folder of the loaded tree file, against which node keys are resolved.
        /// </summary>
        private string _treeFolder;
        /// <summary>
        /// The one player currently in pnlPlayer, or null before the first media file.
        /// </summary>
        private SimplePlayer _player;

        public Form1()
        {
            InitializeComponent();
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            // A cancelled dialog opens nothing.
            if (dlgOpen.ShowDialog(this) == DialogResult.OK)
            {
                OpenFile(dlgOpen.FileName);
            }
        }

        /// <summary>
        /// Picks the player by the file's extension. A .xml file is a tree. Other files are
        /// ignored.
        /// </summary>
        public void OpenFile(string fileName)
        {
            // The extension is lower-cased, so next.PNG goes to the picture player; a name with no
            // extension gives an empty string and falls to default.
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".bmp":
                case ".gif":
                case ".jpg":
                case ".jpeg":
                case ".png":
                    ShowPlayer(new SimplePicturePlayer(), fileName);
                    break;
                case ".htm":
                case ".html":
                    ShowPlayer(new SimpleHtmlPlayer(), fileName);
                    break;
                case ".wav":
                case ".mp3":
                case ".wma":
                    ShowPlayer(new SimpleAudioPlayer(), fileName);
                    break;
                case ".xml":
                    LoadTree(fileName);
                    break;
                // Unknown extensions leave the current player and tree as they are.
                default:
                    break;
            }
        }

        /// <summary>
        /// Disposes the player shown before. Picture and HTML players fill the area.
        /// </summary>
        private void ShowPlayer(SimplePlayer player, string fileName)
        {
            if (_player != null)
            {
                // Disposing the old control also removes it from pnlPlayer, so the panel holds
                // only the new player.
                _player.Dispose();
            }
            _player = player;
            // The audio player keeps its own size instead of filling the area.
            if (!(player is SimpleAudioPlayer))
            {
                player.Dock = DockStyle.Fill;
            }
            pnlPlayer.Controls.Add(player);
            // Set after the player is added and docked, so it already has the panel's size when it
            // takes the file.
            player.MediaFile = fileName;
        }

        /// <summary>
        /// Reads a tree file: one root left element with nested left children, then right
        /// elements whose sub elements name their sub items by title.
        /// </summary>
        private void LoadTree(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            // Maps each title to its item, for both left and right items; a repeated title keeps
            // the last item read.
            Dictionary<string, TreeItemBase> items = new Dictionary<string, TreeItemBase>();
            TreeItemLeft root = ReadLeft((XmlElement)doc.DocumentElement.SelectSingleNode("left"), items);

            XmlNodeList rightNodes = doc.DocumentElement.SelectNodes("right");
            root.ItemRights = new List<TreeItemRight>();
            // All right items are registered before any sub is resolved, so a right item's sub may
            // name a right item listed after it.
            foreach (XmlElement node in rightNodes)
            {
                TreeItemRight right = new TreeItemRight(node.GetAttribute("title"), node.GetAttribute("text"), node.GetAttribute("key"));
                items[right.Title] = right;
                root.ItemRights.Add(right);
            }
            for (int i = 0; i < rightNodes.Count; i++)
            {
                foreach (XmlElement sub in rightNodes[i].SelectNodes("sub"))
                {
                    // Subs refer to items by title; a title that was never read throws
                    // KeyNotFoundException.
                    root.ItemRights[i].SubItems.Add(items[sub.GetAttribute("title")]);
                }
            }

            // Formats, visibility and sizes are set in this order before the tree is stored. Sizes
            // are measured with a Graphics from the picture box, disposed after use. Right items
            // are only measured here, because they are placed while painting.
            root.Format(_formats);
            root.FormatRight(_formats);
            root.ShowIt();
            using (Graphics g = picTree.CreateGraphics())
            {
                root.CalcSize(g);
                foreach (TreeItemRight right in root.ItemRights)
                {
                    right.CalcSizeSelf(g);
                }
            }
            _tree = root;
            // GetFullPath makes a relative tree path give an absolute folder for key lookups.
            _treeFolder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            txtText.Text = "";
            // Sizing the picture box to the tree lets the scrolling panel reach all of it.
            picTree.Size = root.SizeFull;
            picTree.Invalidate();
        }

        private TreeItemLeft ReadLeft(XmlElement node, Dictionary<string, TreeItemBase> items)
        {
            TreeItemLeft item = new TreeItemLeft(node.GetAttribute("title"), node.GetAttribute("text"), node.GetAttribute("key"));
            items[item.Title] = item;
            foreach (XmlElement sub in node.SelectNodes("left"))
            {
                item.SubItems.Add(ReadLeft(sub, items));
            }
            return item;
        }

        private void picTree_Paint(object sender, PaintEventArgs e)
        {
            if (_tree == null)
            {
                return;
            }
            // The left tree is drawn from the origin before the right items, whose places follow
            // from their sub items' places.
            _tree.PaintIt(e.Graphics, 0, 0, true);
            _tree.PaintRight(e.Graphics, true);
            // Right items are placed while painting, so the area grows to them afterwards.
            picTree.Size = _tree.SizeFull;
        }

        private void picTree_MouseMove(object sender, MouseEventArgs e)
        {
            // The hand shows over a node that can expand or collapse, or one that can pop;
            // anywhere else, or with no tree, the default cursor returns.
            if (_tree != null && (_tree.CouldOpen(e.Location) || _tree.CouldPop(e.Location)))
            {
                picTree.Cursor = Cursors.Hand;
            }
            else
            {
                picTree.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Expands or collapses the node under the mouse, shows its text and opens its key, a
        /// relative key against the tree file's folder.
        /// </summary>
        private void picTree_MouseClick(object sender, MouseEventArgs e)
        {
            string text = "";
            string key = "";
            // ClickIt fills text and key for the node hit and returns false when the click hits
            // none, leaving the text box and player unchanged.
            if (_tree == null || !_tree.ClickIt(e.Location, ref text, ref key))
            {
                return;
            }
            txtText.Text = text;
            // Repaints for the changed open state before opening the key, which may load another
            // tree.
            picTree.Invalidate();
            // An empty key, as from a node with no key attribute, opens nothing.
            if (key != "")
            {
                // Path.Combine returns a rooted key as it stands, so only relative keys take the
                // tree's folder.
                OpenFile(Path.Combine(_treeFolder, key));
            }
        }
    }
}

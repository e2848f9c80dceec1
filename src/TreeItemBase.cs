using System;
using System.Collections.Generic;
using System.Drawing;

namespace MultiPlayer
{
    /// <summary>
    /// What left and right tree items share: title, text, key, their box and their format.
    /// </summary>
    public class TreeItemBase
    {
        /// <summary>
        /// Space around the title inside its box.
        /// </summary>
        private const int MARGIN = 12;

        protected List<TreeItemBase> _subItems = new List<TreeItemBase>();

        public List<TreeItemBase> SubItems
        {
            get { return _subItems; }
        }

        public TreeItemBase(string title)
            : this(title, "", "")
        {
        }

        public TreeItemBase(string title, string text, string selectkey)
        {
            _title = title;
            _text = text;
            _selectKey = selectkey;
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _title;

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        private string _text;

        public string SelectKey
        {
            get { return _selectKey; }
            set { _selectKey = value; }
        }
        private string _selectKey;

        /// <summary>
        /// Whether the item shows. False until ShowIt.
        /// </summary>
        public bool OpenMe
        {
            get { return _openMe; }
            set { _openMe = value; }
        }
        private bool _openMe = false;

        /// <summary>
        /// The item's box where it was last laid out, for painting and hit tests.
        /// </summary>
        public Rectangle RectValid
        {
            get { return _rectValid; }
            set { _rectValid = value; }
        }
        private Rectangle _rectValid;

        public Size SizeSelf
        {
            get { return _sizeSelf; }
            set { _sizeSelf = value; }
        }
        private Size _sizeSelf;

        private TreeFormat _format;

        /// <summary>
        /// Keeps formats[index], or the last format where the tree is deeper than the list.
        /// </summary>
        public void Format(List<TreeFormat> formats, int index)
        {
            _format = formats[Math.Min(index, formats.Count - 1)];
        }

        public TreeFormat GetFormat()
        {
            return _format;
        }

        /// <summary>
        /// The title measured in this item's font, plus a margin.
        /// </summary>
        public void CalcSizeSelf(Graphics g)
        {
            Size size = g.MeasureString(Title, _format._font).ToSize();
            SizeSelf = new Size(size.Width + MARGIN, size.Height + MARGIN);
        }

        protected void PaintTitle(Graphics g, TreeFormat format)
        {
            Rectangle rect = RectValid;
            using (SolidBrush back = new SolidBrush(format._backColor))
            using (Pen pen = new Pen(format._foreColor))
            using (SolidBrush fore = new SolidBrush(format._foreColor))
            using (StringFormat center = new StringFormat())
            {
                g.FillRectangle(back, rect);
                g.DrawRectangle(pen, rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);
                center.Alignment = StringAlignment.Center;
                center.LineAlignment = StringAlignment.Center;
                g.DrawString(Title, format._font, fore, rect, center);
            }
        }
    }
}

/*
 * A node of a tree diagram drawn left to right. Each node's children stand in a column to its
 * right, joined by a brace, and right items hang off the tree. CalcSize works bottom-up to give
 * every node a band size, which PaintIt needs. PaintIt then works top-down, centring each node in
 * its band and setting RectValid, which the hit tests ClickIt, CouldOpen and CouldPop depend on.
 * Right items are positioned afterwards by PaintRight, because they read left items' rectangles.
 * OpenMe marks a node as shown and _openSub as expanded, and clicks toggle both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace MultiPlayer
{
    public class TreeItemLeft : TreeItemBase
    {
        public List<TreeItemRight> ItemRights
        {
            get { return _itemRights; }
            set { _itemRights = value; }
        }
        /// <summary>
        /// May stay null; every method that walks it checks for null except FormatRight.
        /// </summary>
        private List<TreeItemRight> _itemRights = null;

        public TreeItemLeft(string title)
            : base(title)
        {
        }

        public TreeItemLeft(string title, string text, string selectkey)
            : base(title, text, selectkey)
        {
        }

        public void Format(List<TreeFormat> formats)
        {
            Format(formats, 0);
        }

        /// <summary>
        /// Each child is formatted with index+1, so index equals the depth below the node where
        /// Format started; every sub item must be a TreeItemLeft.
        /// </summary>
        public void Format(List<TreeFormat> formats, int index)
        {
            base.Format(formats, index);
            foreach (TreeItemBase item in _subItems)
            {
                ((TreeItemLeft)item).Format(formats, index+1);
            }
        }

        public Size SizeWithSub
        {
            get { return _sizeWithSub; }
            set { _sizeWithSub = value; }
        }
        private Size _sizeWithSub;

        /// <summary>
        /// Works bottom-up: children are sized first, then this node.
        /// </summary>
        public void CalcSize(Graphics g)
        {
            int height = 0;
            int width = 0;
            foreach (TreeItemLeft item in _subItems)
            {
                item.CalcSize(g);
                // Y_SPACE goes only between children, so heights 30 and 50 with Y_SPACE 10 give
                // 90.
                if (height > 0)
                {
                    height += TreeFormat.Y_SPACE;
                }
                height += item.SizeWithSub.Height;
                if (width < item.SizeWithSub.Width)
                {
                    width = item.SizeWithSub.Width;
                }
            }
            CalcSizeSelf(g);

            // Width is the node's own width plus X_SPACE plus the widest child band, so even a
            // leaf includes X_SPACE. Height is the larger of the child stack and the node itself.
            SizeWithSub = new Size(width + TreeFormat.X_SPACE + SizeSelf.Width, Math.Max(height, SizeSelf.Height));
        }

        /// <summary>
        /// Needs CalcSize to have run, since it reads SizeWithSub. With paint false nothing is
        /// drawn and the OpenMe and _openSub checks are skipped, so every node in the tree gets a
        /// RectValid.
        /// </summary>
        public void PaintIt(Graphics g, int left, int top, bool paint)
        {
            if (!OpenMe && paint)
            {
                return;
            }
            TreeFormat format = GetFormat();
            // The node is centred vertically in its band: a band 100 high and a node 20 high place
            // the node at top + 40.
            RectValid = new Rectangle(left, top + _sizeWithSub.Height / 2 - SizeSelf.Height / 2, SizeSelf.Width, SizeSelf.Height);
            if (paint) PaintTitle(g, format);

            // A node with Text gets a small triangle mark at its top-right corner.
            if ((Text != null && Text!= "") && paint)
            {
                Pen pen = new Pen(format._foreColor);
                g.DrawLine(pen,
                    RectValid.Right - 6, RectValid.Top,
                    RectValid.Right - 3, RectValid.Top + 3);
                g.DrawLine(pen,
                    RectValid.Right - 6, RectValid.Top,
                    RectValid.Right, RectValid.Top);
                g.DrawLine(pen,
                    RectValid.Right - 3, RectValid.Top + 3,
                    RectValid.Right, RectValid.Top);
                pen.Dispose();
            }

            if (_subItems.Count < 1)
            {
                return;
            }
            // A node with children gets a corner mark at bottom-right. A collapsed node adds a
            // diagonal into that corner and stops before drawing its children.
            if (paint)
            {
                Pen pen = new Pen(format._foreColor);
                g.DrawLine(pen,
                    RectValid.Right - 5, RectValid.Bottom - 2,
                    RectValid.Right - 2, RectValid.Bottom - 2);
                g.DrawLine(pen,
                    RectValid.Right - 2, RectValid.Bottom - 2,
                    RectValid.Right - 2, RectValid.Bottom - 5);
                pen.Dispose();
            }
            if (!_openSub && paint)
            {
                Pen pen = new Pen(format._foreColor);
                g.DrawLine(pen,
                    RectValid.Right - 2, RectValid.Bottom - 2,
                    RectValid.Right - 4, RectValid.Bottom - 4);
                pen.Dispose();
                return;
            }
            if (paint)
            {
                Pen pen = new Pen(Color.DarkBlue);
                PaintBrace(g, pen, left + SizeSelf.Width + TreeFormat.X_RESERVED, top);
                pen.Dispose();
            }

            // Children are stacked from this node's top, each one advancing by its band height
            // plus Y_SPACE, which matches the spacing CalcSize added.
            int subLeft = left + SizeSelf.Width + TreeFormat.X_SPACE;
            int subTop = top;
            foreach (TreeItemLeft item in _subItems)
            {
                item.PaintIt(g, subLeft, subTop, paint);
                subTop += item._sizeWithSub.Height + TreeFormat.Y_SPACE;
            }
            return;
        }

        private void PaintBrace(Graphics g, Pen pen, int left, int top)
        {
            // top1 and top2 are the centres of the first and last child bands, measured from that
            // child's own top; the integer halves are taken before conversion to float.
            float top1 = ((TreeItemLeft)_subItems[0])._sizeWithSub.Height / 2;
            float top2 = ((TreeItemLeft)_subItems[_subItems.Count - 1])._sizeWithSub.Height / 2;
            // A single child gets a straight 6-pixel stub at its centre.
            if (_subItems.Count == 1)
            {
                g.DrawLine(pen, left, top + top1, left + 6, top + top1);
                return;
            }
            int middle = _sizeWithSub.Height / 2;
            // Seven points trace a brace. It starts at the first child's centre, runs in to a
            // point at the left edge at this node's band middle, then goes out to the last child's
            // centre, measured up from the band bottom.
            PointF[] points = new PointF[7];
            points[0] = new PointF(left + 6, top + top1);
            points[1] = new PointF(left + 3, top + top1 + 3);
            points[2] = new PointF(left + 3, top + middle - 3);
            points[3] = new PointF(left, top + middle);
            points[4] = new PointF(left + 3, top + middle + 3);
            points[5] = new PointF(left + 3, top + _sizeWithSub.Height - top2 - 3);
            points[6] = new PointF(left + 6, top + _sizeWithSub.Height - top2);
            g.DrawLines(pen, points);
        }

        public bool ClickIt(Point point, ref string text, ref string key)
        {
            // Outside its own rectangle, the click is passed to the children depth first and then
            // to the right items; the first hit wins.
            if (!RectValid.Contains(point))
            {
                foreach (TreeItemBase item in _subItems)
                {
                    if (((TreeItemLeft)item).ClickIt(point, ref text, ref key))
                    {
                        return true;
                    }
                }
                if (_itemRights != null)
                {
                    foreach (TreeItemRight item in _itemRights)
                    {
                        if (item.ClickIt(point, ref text, ref key))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            // A hit on a shown node toggles expansion and reports its Text and SelectKey.
            // Expanding shows only the direct children, while collapsing hides the whole subtree.
            // A hit on a hidden node is consumed without any change.
            if (OpenMe)
            {
                _openSub = !_openSub;
                text = Text;
                key = SelectKey;
                if (_openSub)
                {
                    foreach (TreeItemBase item in _subItems)
                    {
                        ((TreeItemLeft)item).ShowIt();
                    }
                }
                else
                {
                    foreach (TreeItemBase item in _subItems)
                    {
                        ((TreeItemLeft)item).CloseIt();
                    }
                }
            }

            return true;
        }

        private void CheckEvent()
        {
        }

        public void ShowIt()
        {
            OpenMe = true;
        }

        /// <summary>
        /// Recurses before clearing itself. The zero rectangle contains no point, so hidden nodes
        /// stop matching hit tests until they are laid out again.
        /// </summary>
        public void CloseIt()
        {
            foreach (TreeItemBase item in _subItems)
            {
                ((TreeItemLeft)item).CloseIt();
            }
            _openSub = false;
            OpenMe = false;
            RectValid = new Rectangle(0, 0, 0, 0);
        }

        private bool _openSub = false;

        /// <summary>
        /// True when the point is on a shown node that has children, or on any shown descendant or
        /// right item that could open.
        /// </summary>
        internal bool CouldOpen(Point point)
        {
            if (!OpenMe)
            {
                return false;
            }
            if(RectValid.Contains(point))
            {
                if (_subItems.Count > 0)
                    return true;
            }
            foreach (TreeItemBase item in _subItems)
            {
                if (((TreeItemLeft)item).CouldOpen(point))
                {
                    return true;
                }
            }
            if (_itemRights != null)
            {
                foreach (TreeItemRight item in _itemRights)
                {
                    if (item.CouldOpen(point))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True when the point is on a shown node with a non-empty SelectKey or Text. Both must be
        /// non-null there, since Equals is called on them. Right items are not searched.
        /// </summary>
        internal bool CouldPop(Point point)
        {
            if (!OpenMe)
            {
                return false;
            }
            if(RectValid.Contains(point))
            {
                if(!this.SelectKey.Equals("")||!this.Text.Equals(""))
                    return true;
            }
            foreach (TreeItemBase item in _subItems)
            {
                if (((TreeItemLeft)item).CouldPop(point))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The pool is cleared for each top-level right item, so a right item reachable from two of
        /// them is laid out once under each.
        /// </summary>
        internal void PaintRight(Graphics g, bool paint)
        {
            if (_itemRights == null)
            {
                return;
            }
            foreach (TreeItemRight item in _itemRights)
            {
                pool.Clear();
                PaintRightTree(g, paint, item);
            }
        }

        /// <summary>
        /// Records the right items already laid out in the current pass, which stops repeats and
        /// cycles.
        /// </summary>
        List<TreeItemRight> pool = new List<TreeItemRight>();
        /// <summary>
        /// 对右侧子树进行布局
        /// </summary>
        /// <param name="right"></param>
        private void PaintRightTree(Graphics g, bool paint, TreeItemRight right)
        {
            if (right == null)
            {
                return;
            }
            if (pool.Contains(right))
            {
                return;
            }
            foreach (TreeItemBase item in right.SubItems)
            {
                if (item is TreeItemRight)
                {
                    if (pool.Contains((TreeItemRight)item))
                    {
                        continue;
                    }
                    // Post-order: nested right items are positioned before this one, because
                    // TreeItemRight.PaintIt reads its sub items' RectValid.
                    PaintRightTree(g, paint, (TreeItemRight)item);
                }
            }
            right.PaintIt(g, paint);
            pool.Add(right);
        }
        /// <summary>
        /// 右侧子树关系建立
        /// </summary>
        /// <param name="formats"></param>
        internal void FormatRight(List<TreeFormat> formats)
        {
            // Each right item uses the last format in the list; _itemRights must not be null here.
            foreach (TreeItemRight item in _itemRights)
            {
                item.Format(formats, formats.Count - 1);
            }
        }

        /// <summary>
        /// Grows SizeWithSub to the right and bottom edges of every right item's RectValid, so it
        /// includes them only after PaintRight has positioned them.
        /// </summary>
        public Size SizeFull
        {
            get 
            {
                Size size = new Size(SizeWithSub.Width, SizeWithSub.Height);
                if (_itemRights != null)
                    {
                        foreach (TreeItemRight item in _itemRights)
                        {
                            if (size.Width < item.RectValid.Right)
                            {
                                size.Width = item.RectValid.Right;
                            }
                            if (size.Height < item.RectValid.Bottom)
                            {
                                size.Height = item.RectValid.Bottom;
                            }
                        }
                    }
                return size; 
            }
        }
    }
}

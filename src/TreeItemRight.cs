/*
 * A join node drawn to the right of several tree items. Lines run from each of its sub items to a
 * shared vertical bar, an arrow leads on, and the node sits just past the arrow. PaintIt derives
 * the position entirely from the sub items' RectValid, so they must be laid out first, an order
 * that TreeItemLeft.PaintRightTree keeps. OpenMe is set here by PaintIt itself rather than by
 * clicks, and ClickIt and CouldOpen respond only while it is true.
 */
using System;
using System.Linq;
using System.Drawing;

namespace MultiPlayer
{
    public class TreeItemRight : TreeItemBase
    {
        public TreeItemRight(string title)
            : base(title)
        {
        }
        public TreeItemRight(string title, string text, string selectkey)
            : base(title, text, selectkey)
        {
        }

        public void PaintIt(Graphics g, bool paint)
        {
            //没有参数传入，绘制图形中的参考值
            int refX = -1, refY1 = -1, refY2 = -1;

            // find out reference line X and Y
            foreach (TreeItemBase item in _subItems)
            {
                // When painting, a single hidden sub item hides this node and leaves RectValid as
                // it was. With paint false this check is skipped and OpenMe ends true.
                if (!item.OpenMe && paint)
                {
                    OpenMe = false;
                    return;
                }
                // refX becomes the rightmost right edge, and refY1 and refY2 the highest and
                // lowest centre. Example: sub items at (10,0,50,20) and (10,40,80,20) give refX
                // 90, refY1 10 and refY2 50.
                if (refX < 0 || refX < item.RectValid.Right)
                {
                    refX = item.RectValid.Right;
                }

                int itemMiddle = item.RectValid.Top + item.RectValid.Height / 2;
                if (refY1 < 0 || refY1 > itemMiddle)
                {
                    refY1 = itemMiddle;
                }
                if (refY2 < 0 || refY2 < itemMiddle)
                {
                    refY2 = itemMiddle;
                }
            }
            // With no sub items the refs stay -1, so the node is still shown and is placed near
            // the top-left at x = X_SPACE - 1.
            OpenMe = true;

            //通过刚才机算出来的值绘制图线
            Pen pen = new Pen(Color.Blue);
            if (paint)
            {
                foreach (TreeItemBase item in _subItems)
                {
                    int itemMiddle = item.RectValid.Top + item.RectValid.Height / 2;
                    g.DrawLine(pen, item.RectValid.Right, itemMiddle, refX + TreeFormat.X_HALF, itemMiddle);
                }

                g.DrawLine(pen, refX + TreeFormat.X_HALF, refY1, refX + TreeFormat.X_HALF, refY2);
                {
                    // The arrow starts at the bar's midpoint, 30 in the example, and ends X_HALF
                    // further right with two short heads.
                    int middle = (refY1 + refY2) / 2;
                    g.DrawLine(pen, refX + TreeFormat.X_HALF, middle,
                        refX + TreeFormat.X_HALF * 2, middle);
                    g.DrawLine(pen, refX + TreeFormat.X_HALF * 2 - 1, middle,
                        refX + TreeFormat.X_HALF * 2 - 4, middle - 2);
                    g.DrawLine(pen, refX + TreeFormat.X_HALF * 2 - 1, middle,
                        refX + TreeFormat.X_HALF * 2 - 4, middle + 2);
                }
            }
            pen.Dispose();
            
            TreeFormat format = GetFormat();
            // The node is centred on that same midpoint, X_SPACE past refX: in the example at left
            // 90 + X_SPACE and top 30 minus half its height.
            RectValid = new Rectangle(refX + TreeFormat.X_SPACE, (refY1 + refY2) / 2 - SizeSelf.Height / 2, SizeSelf.Width, SizeSelf.Height);

            if (paint)
            {
                PaintTitle(g, format);
                Pen forePen = new Pen(format._foreColor);
                g.DrawLine(forePen,
                    RectValid.Left + 4, RectValid.Top + 1,
                    RectValid.Left + 1, RectValid.Top + 1);
                g.DrawLine(forePen,
                    RectValid.Left + 1, RectValid.Top + 1,
                    RectValid.Left + 1, RectValid.Top + 4);
                forePen.Dispose();
            }
        }

        private void PaintBrace(Graphics g, Pen pen, int left, int top1, int top2)
        {
            if (_subItems.Count == 1)
            {
                g.DrawLine(pen, left, top1, left + 6, top1);
                return;
            }

            int middle = (top1 + top2) / 2;
            PointF[] points = new PointF[7];
            points[0] = new PointF(left, top1);
            points[1] = new PointF(left + 3, top1 + 3);
            points[2] = new PointF(left + 3, middle - 3);
            points[3] = new PointF(left + 6, middle);
            points[4] = new PointF(left + 3, middle + 3);
            points[5] = new PointF(left + 3, top2 - 3);
            points[6] = new PointF(left, top2);
            g.DrawLines(pen, points);
        }

        internal bool ClickIt(Point point, ref string text, ref string key)
        {
            // A click counts only on a shown node, and the hit reports its Text and SelectKey.
            if (!OpenMe || !RectValid.Contains(point))
            {
                return false;
            }
            text = Text;
            key = SelectKey;
            return true;
        }

        /// <summary>
        /// Only a shown node with text or a key can open.
        /// </summary>
        internal bool CouldOpen(Point point)
        {
            // A null Text or SelectKey is treated the same as an empty one, so a node with neither
            // cannot open.
            if (OpenMe && RectValid.Contains(point))
            {
                if ((Text != null && !Text.Equals(""))
                    || (SelectKey != null && !SelectKey.Equals("")))
                    return true;
                else
                    return false;
            }
            return false;
        }
    }
}

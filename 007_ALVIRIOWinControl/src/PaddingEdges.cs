/*
 * Holds four integer edge widths for a Windows Forms control and repaints that control when an
 * edge is assigned through a property. All is a derived view: it reads the shared width when every
 * edge matches and writes all four at once. Equality and hashing both use the same comma-separated
 * text form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ALVIRIO.Win.Control {
    /// <summary>
    /// The converter lets a PropertyGrid expand the value into sub-properties, and
    /// RefreshProperties makes the grid reread All, which depends on the other four.
    /// </summary>
    [TypeConverter(typeof(PaddingEdgesConverter))]
    public class PaddingEdges : ICloneable {
        [RefreshProperties(RefreshProperties.All)]
        public int All {
            // Reads Top only when all four edges match, so 3,3,3,3 gives 3 while 1,2,3,4 gives 0.
            get {
                if (IsAll)
                    return Top;
                else
                    return 0;
            }
            set {
                // The write is skipped only when the edges already all equal the new value;
                // otherwise all four are overwritten and the owner repainted.
                if (!IsAll || Top != value) {
                    _bottom = _right = _left = _top = value;
                    OwnerInvalidate();
                }
            }
        }
        [RefreshProperties(RefreshProperties.All)]
        public int Left {
            get { return _left; }
            set {
                // When all edges match, the assignment and repaint happen even if the value is
                // unchanged.
                if (IsAll || Left != value) {
                    _left = value;
                    OwnerInvalidate();
                }
            }
        }
        [RefreshProperties(RefreshProperties.All)]
        public int Top {
            get { return _top; }
            set {
                if (IsAll || Top != value) {
                    _top = value;

                    OwnerInvalidate();
                }
            }
        }
        [RefreshProperties(RefreshProperties.All)]
        public int Right {
            get { return _right; }
            set {
                if (IsAll || Right != value) {
                    _right = value;
                    OwnerInvalidate();
                }
            }
        }
        [RefreshProperties(RefreshProperties.All)]
        public int Bottom {
            get { return _bottom; }
            set {
                if (IsAll || Bottom != value) {
                    _bottom = value;
                    OwnerInvalidate();
                }
            }
        }

        protected bool IsAll {
            get {
                // Sorting puts the smallest width first and the largest last, and these two are
                // equal only when every edge has the same width.
                ArrayList all = new ArrayList();
                all.Add(Left);
                all.Add(Top);
                all.Add(Right);
                all.Add(Bottom);
                all.Sort();

                int min = (int)all[0];
                int max = (int) all[all.Count - 1];

                return min.Equals(max);
            }
        }

        public PaddingEdges(System.Windows.Forms.Control owner)
            : this() {
            // Only this constructor sets an owner; the others leave it null, so their setters
            // repaint nothing.
            _owner = owner;
        }

        public PaddingEdges()
            : this(0) {}

        public PaddingEdges(int all)
            : this(all, all, all, all) {}

        public PaddingEdges(PaddingEdges eg)
            : this(eg.Left, eg.Top, eg.Right, eg.Bottom) {}

        private int _bottom = 0;
        private int _left = 0;
        private int _right = 0;
        private int _top = 0;
        private System.Windows.Forms.Control _owner = null;

        public PaddingEdges(int left, int top, int right, int bottom) {
            _left = left;
            _top = top;
            _right = right;
            _bottom = bottom;
        }

        protected void OwnerInvalidate() {
            if (_owner != null)
                _owner.Invalidate();
        }

        public override bool Equals(object obj) {
            PaddingEdges eg = obj as PaddingEdges;

            if (eg == null)
                return false;
            else if (ToString().Equals(eg.ToString()))
                return true;
            else
                return false;
        }
        public override string ToString() {
            return string.Format("{0},{1},{2},{3}", Left, Top, Right, Bottom);
        }
        public override int GetHashCode() {
            // Hashing the same string that Equals compares keeps equal instances hashing alike.
            return ToString().GetHashCode();
        }

        #region ICloneable Members

        object ICloneable.Clone() {
            // The copy constructor takes the edge values but not the owner, so the clone repaints
            // nothing.
            PaddingEdges clone = new PaddingEdges(this);
            // For 1,2,3,4 this All is 0, so the clone briefly becomes 0,0,0,0 before the four edge
            // assignments below restore 1,2,3,4.
            clone.All = this.All;
            clone.Left = this.Left;
            clone.Top = this.Top;
            clone.Right = this.Right;
            clone.Bottom = this.Bottom;
            return clone;
        }

        #endregion

    }
}

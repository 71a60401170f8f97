/*
 * Holds the appearance and layout settings of one cell as plain read-write properties, each backed
 * by its own private field with no checks or side effects. Nothing here draws the cell; setting a
 * property only stores the value for whatever code reads it later.
 */
using System;
using System.Drawing;

namespace ALVIRIO.Win.Control
{
    /// <summary>
    /// A new instance starts with every field at its type default: empty colors, null font and
    /// text, zero size, and false for both Visible and Span.
    /// </summary>
    public class TMSpanCell
    {
        private Color backColor;

        private Font font;

        private Color foreColor;

        private Size size;

        private string text;

        private ContentAlignment textAlign;

        private bool visible;

        /// <summary>
        /// Stored only; setting Span changes no other property, including Size or Visible.
        /// </summary>
        private bool span;

        public Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor=value;
            }
        }

        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                font=value;
            }
        }

        public Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                foreColor=value;
            }
        }

        public Size Size
        {
            get
            {
                return size;
            }
            set
            {
                size=value;
            }
        }

        public bool Span
        {
            get
            {
                return span;
            }
            set
            {
                span=value;
            }
        }

        public string Text
        {
            get
            {
                return text; 
            }
            set
            {
                text=value;
            }
        }

        public ContentAlignment TextAlign
        {
            get
            {
                return textAlign;
            }
            set
            {
                textAlign=value;
            }
        }

        /// <summary>
        /// Starts false, so a new cell reports itself hidden until this is set.
        /// </summary>
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible=value;
            }
        }
    }
}

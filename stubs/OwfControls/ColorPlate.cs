// Replacement for the third-party colour picker Owf.Controls.ColorPlate (not served by a registry):
// a plate of colour swatches. The first row holds the theme colours (Office's default theme), the
// second the standard colours; "More colours..." asks the owner through ColorPaletteSelected.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Owf.Controls
{
    public class ColorPlate : UserControl
    {
        public delegate DialogResult ColorPaletteSelectedHandler(ref Color color);

        /// <summary>Raised when a colour is chosen.</summary>
        public event EventHandler SelectedColorChanged;
        /// <summary>Raised by "More colours...": the handler fills in the colour and answers OK or Cancel.</summary>
        public event ColorPaletteSelectedHandler ColorPaletteSelected;

        public static readonly Color[] ThemeColors =
        {
            Color.FromArgb(0, 0, 0), Color.FromArgb(255, 255, 255), Color.FromArgb(31, 73, 125), Color.FromArgb(238, 236, 225),
            Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162),
            Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70)
        };
        public static readonly Color[] StandardColors =
        {
            Color.FromArgb(192, 0, 0), Color.FromArgb(255, 0, 0), Color.FromArgb(255, 192, 0), Color.FromArgb(255, 255, 0),
            Color.FromArgb(146, 208, 80), Color.FromArgb(0, 176, 80), Color.FromArgb(0, 176, 240), Color.FromArgb(0, 112, 192),
            Color.FromArgb(0, 32, 96), Color.FromArgb(112, 48, 160)
        };

        Color selectedColor = Color.Black;

        public ColorPlate()
        {
            Size = new Size(203, 129);
            AddRow("theme", ThemeColors, 4, true);
            AddRow("standard", StandardColors, 28, false);
            var more = new Button { Name = "moreColors", Text = "More colours...", Location = new Point(4, 56), Size = new Size(120, 24) };
            more.Click += (s, e) =>
            {
                Color color = selectedColor;
                if (ColorPaletteSelected != null && ColorPaletteSelected(ref color) == DialogResult.OK)
                    Pick(color, false);
            };
            more.MouseLeave += (s, e) => OnMouseLeave(e);
            Controls.Add(more);
        }

        /// <summary>
        /// Raised when the pointer leaves the plate. The swatches are controls of their own, so
        /// moving onto one, or from one to another, does not leave it.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (!ClientRectangle.Contains(PointToClient(Cursor.Position)))
                base.OnMouseLeave(e);
        }

        void AddRow(string name, Color[] colors, int top, bool theme)
        {
            for (int i = 0; i < colors.Length; i++)
            {
                Color color = colors[i];
                var swatch = new Button { Name = name + i, BackColor = color, FlatStyle = FlatStyle.Flat, Location = new Point(4 + i * 19, top), Size = new Size(17, 17) };
                swatch.Click += (s, e) => Pick(color, theme);
                swatch.MouseLeave += (s, e) => OnMouseLeave(e);
                Controls.Add(swatch);
            }
        }

        void Pick(Color color, bool theme)
        {
            bColorTheme = theme;
            SelectedColor = color;
        }

        /// <summary>Whether the chosen colour is one of the theme colours.</summary>
        public bool bColorTheme { get; private set; }

        public Color SelectedColor
        {
            get { return selectedColor; }
            set
            {
                selectedColor = value;
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

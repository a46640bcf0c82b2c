/*
 * A grid text cell that paints an Image value itself instead of text. When the cell value is an
 * Image, Paint grows the row to fit and lets the base cell draw the background and borders with an
 * empty value. It then draws the image unscaled at the cell's top-left corner, clipped to the
 * cell. Any other value paints as ordinary text.
 */
using System.Windows.Forms;
using System.Drawing;

namespace FMReaderRO
{
    public class TextAndImageCell : DataGridViewTextBoxCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            Image img = null;
            if (value is Image || value is Bitmap)
            {
                img = (Image)value;
                // Row height grows to the image height plus 6 pixels but never shrinks here. A
                // 32-pixel image makes the row at least 38 pixels tall.
                if (DataGridView.Rows[rowIndex].Height < img.Height + 6)
                    DataGridView.Rows[rowIndex].Height = img.Height + 6;
                // Blanking both values keeps the base paint from rendering the image's ToString
                // text.
                value = "";
                formattedValue = "";
            }
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue,
            errorText, cellStyle, advancedBorderStyle, paintParts);
            if (img != null)
            {
                // The container saves the Graphics state, so EndContainer undoes the SetClip below
                // and it does not affect later painting.
                System.Drawing.Drawing2D.GraphicsContainer container =
                graphics.BeginContainer();
                graphics.SetClip(cellBounds);
                Point position = new Point(cellBounds.Location.X,
                cellBounds.Location.Y + 2);
                // DrawImageUnscaled ignores the cell size, so the clip is what keeps a large image
                // inside the cell.
                graphics.DrawImageUnscaled(img, position);
                graphics.EndContainer(container);
            }
        }
        /// <summary>
        /// Null when the cell belongs to a column that is not a TextAndImageColumn.
        /// </summary>
        private TextAndImageColumn OwningTextAndImageColumn
        {
            get
            {
                return OwningColumn as TextAndImageColumn;
            }
        }
    }
}

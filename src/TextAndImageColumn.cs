/*
 * A DataGridView text column whose cell template is TextAndImageCell, so each new cell in it can
 * paint Image values.
 */
using System.Windows.Forms;
using System.Drawing;

namespace FMReaderRO
{
    public class TextAndImageColumn : DataGridViewTextBoxColumn
    {
        private Image imageValue;
        private Size imageSize;

        public TextAndImageColumn()
        {
            this.CellTemplate = new TextAndImageCell();
        }
    }
}

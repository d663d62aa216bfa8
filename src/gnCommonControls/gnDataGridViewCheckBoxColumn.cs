/*
 * Shows a grid column's boolean values as pictures instead of a check box: one image each for
 * true, false and null. The column holds the three images, and its cells read them from the owning
 * column whenever they format a value, so the images are not stored per cell. Clone copies them so
 * that a copied column shows the same pictures.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace gnCommonControls
{
    /// <summary>
    /// Column whose cells show a picture for a true, a false and a null value instead of a check box.
    /// </summary>
    public sealed class gnDataGridViewCheckBoxColumn : DataGridViewImageColumn
    {
        public gnDataGridViewCheckBoxColumn()
        {
            // New rows make their cells from this template, so every cell of the column formats
            // its value through DataGridViewCheckBoxImageCell.
            CellTemplate = new DataGridViewCheckBoxImageCell();
        }

        [Description("Ustawia/zwraca obraz dla wartości true")]
        [Category("sybeVo Extension")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image CheckedImage { get; set; }

        [Description("Ustawia/zwraca obraz dla wartości false")]
        [Category("sybeVo Extension")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image UncheckedImage { get; set; }

        [Description("Ustawia/zwraca obraz dla null")]
        [Category("sybeVo Extension")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image NullValueImage { get; set; }

        public override object Clone()
        {
            // The copy shares the same Image objects with this column; nothing is duplicated.
            var clone = (gnDataGridViewCheckBoxColumn)base.Clone();
            clone.CheckedImage = CheckedImage;
            clone.UncheckedImage = UncheckedImage;
            clone.NullValueImage = NullValueImage;
            return clone;
        }

        public sealed class DataGridViewCheckBoxImageCell : DataGridViewImageCell
        {
            public DataGridViewCheckBoxImageCell()
            {
                // The cell's value stays a boolean; only its formatted value is a picture.
                ValueType = typeof(bool);
            }

            protected override object GetFormattedValue(
                object value,
                int rowIndex,
                ref DataGridViewCellStyle cellStyle,
                TypeConverter valueTypeConverter,
                TypeConverter formattedValueTypeConverter,
                DataGridViewDataErrorContexts context)
            {
                // A cell outside a gnDataGridViewCheckBoxColumn has no images to use, so it gets
                // no picture.
                if (OwningColumn is not gnDataGridViewCheckBoxColumn owner)
                    return null;

                // Null and a database NULL both give NullValueImage, which is itself null when not
                // set; a string value must read True or False, or Convert.ToBoolean throws.
                if (value == null || value is DBNull)
                    return owner.NullValueImage;

                // Numbers count as true when not zero, as a bit column's values do.
                return Convert.ToBoolean(value) ? owner.CheckedImage : owner.UncheckedImage;
            }
        }
    }
}

/*
 * Shows an integer-valued DataGridView cell as the image mapped to that integer. The column owns a
 * list of value/image pairs plus two fallback images, one for null values and one for values with
 * no match. Each cell reads these from its owning column every time it is formatted, so editing
 * the column's lists changes what cells show without touching the cells themselves. On insert, the
 * list replaces a negative or already-used key with one above the current maximum.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.ComponentModel.Design;

namespace gnCommonControls
{
    public sealed class gnDataGridViewImageListColumn : DataGridViewImageColumn
    {
        public gnDataGridViewImageListColumn()
        {
            CellTemplate = new DataGridViewImageListCell();
        }

        public sealed class ImageListItem
        {
            [Category("Image")]
            public int Value { get; set; }

            [Category("Image")]
            public Image Image { get; set; }

            public override string ToString() => Value.ToString();
        }

        public sealed class ImageListCollection : Collection<ImageListItem>
        {
            /// <summary>
            /// Replaces the key on the caller's own item before storing it: with keys 0 and 3
            /// present, adding an item with Value 3 stores it as 4, and one with Value -1 also
            /// becomes 4.
            /// </summary>
            protected override void InsertItem(int index, ImageListItem item)
            {
                // ensure unique key
                if (item.Value < 0 || ContainsValue(item.Value))
                    item.Value = GetNextIndex();

                base.InsertItem(index, item);
            }

            bool ContainsValue(int value) =>
                this.Any(x => x.Value == value);

            /// <summary>
            /// An empty list gives 0; otherwise the highest key plus one, so gaps such as 0 and 3
            /// are never filled.
            /// </summary>
            int GetNextIndex() =>
                Count == 0 ? 0 : this.Max(x => x.Value) + 1;
        }

        // inicjalizacja od razu — unikasz NullReferenceException
        [Description("Ustawia/zwraca obrazy")]
        [Category("sybeVo Extension")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor(typeof(CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public ImageListCollection Images { get; } = new();

        [Description("Ustawia/zwraca obraz dla nieprzypisanej wartości")]
        [Category("sybeVo Extension")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image DefaultImage { get; set; }

        [Description("Ustawia/zwraca obraz dla null")]
        [Category("sybeVo Extension")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image NullValueImage { get; set; }

        public override object Clone()
        {
            // The pairs are added to the clone as new ImageListItem objects, so later edits to one
            // column's items leave the other alone. The Image objects themselves are shared, and
            // each added item passes through the key check in InsertItem.
            var clone = (gnDataGridViewImageListColumn)base.Clone();

            foreach (var item in Images)
                clone.Images.Add(new ImageListItem
                {
                    Value = item.Value,
                    Image = item.Image
                });

            clone.DefaultImage = DefaultImage;
            clone.NullValueImage = NullValueImage;

            return clone;
        }

        public sealed class DataGridViewImageListCell : DataGridViewImageCell
        {
            public DataGridViewImageListCell()
            {
                // Declares int as the cell's value type, which GetFormattedValue below relies on
                // when it converts the value.
                ValueType = typeof(int);
            }

            protected override object GetFormattedValue(
                object value,
                int rowIndex,
                ref DataGridViewCellStyle cellStyle,
                TypeConverter valueTypeConverter,
                TypeConverter formattedValueTypeConverter,
                DataGridViewDataErrorContexts context)
            {
                // A cell outside this column type has no image lists to read, so it shows nothing.
                if (OwningColumn is not gnDataGridViewImageListColumn owner)
                    return null;

                if (value == null || value is DBNull)
                    return owner.NullValueImage;

                // Convert.ToInt32 accepts other numeric or numeric-string values, so a cell
                // holding "2" is looked up as key 2.
                int intValue = Convert.ToInt32(value);

                // The first item with a matching key wins. A missing match gives DefaultImage, and
                // so does a matching item whose Image is null, because of the ?? operator.
                return owner.Images
                            .FirstOrDefault(x => x.Value == intValue)?.Image
                       ?? owner.DefaultImage;
            }
        }
    }
}

/*
 * Turns each data row of an Excel sheet into an OrderItemClass for the given sale. Cell reads a
 * field's text in two steps: OrderItemMapping takes the field to a header, and the columns
 * dictionary takes the lower-cased header to an index. FindProduct searches the root category's
 * tree for the row's product. When it finds none, a new product is stored and added to a category,
 * so later rows and later imports reuse it. The items come back as an object array, and the thread
 * culture is set back to _Culture in the finally.
 */
using System;
using System.Collections.Generic;
using ExcelDataReader;
using ImportOrderItems.Properties;

namespace ImportOrderItems
{
    public partial class ImportOrderItem
    {
        /// <summary>
        /// The host's entry: every data row of DefaultFile becomes one order item of the sale.
        /// </summary>
        public object ImportExcelData(int sale)
        {
            // ArrangeOrderItemMapping runs before any row is read; the tests show it drops fields
            // whose header is empty, so Cell then gives those fields "".
            InitializeCommerce();
            ArrangeOrderItemMapping();
            // Keys are the trimmed, lower-cased headers; in the test workbook "item code" maps to
            // 0 and "note" to 10.
            var columns = ExcelMapping();
            var excelReader = GetExcelReader(DefaultFile, null);
            var items = new List<object>();
            try
            {
                // the header row
                excelReader.Read();
                // Each further Read moves to one data row, so a sheet holding only its header
                // yields an empty array.
                while (excelReader.Read())
                {
                    Func<string, string> cell = field => Cell(excelReader, columns, field);
                    var code = cell("code");
                    var barcode = cell("Barcode");
                    // Resolved before the product lookup, so a newly created product and the order
                    // item share one VAT category, which the tests check with Assert.Same.
                    var vat = CreateOrGetVatCategory(cell("Vat"));
                    // Searched again from the root on every row, so a product created by an
                    // earlier row of the same file is found rather than created twice.
                    var product = FindProduct(Sale.GetRootCategory() as COMPOSITEINTRFLib.IComponent, code, barcode);
                    if (product == null)
                    {
                        product = new ORDERSERVERLib.SaleProductClass();
                        (product as PRESISTENTCOMLib.ISharePersistObj).Name = cell("Description");
                        product.Code = code;
                        product.Barcode = barcode;
                        product.VatCategory = vat;
                        (product as PRESISTENTCOMLib.ISharePersistObj).Update();
                        // A restaurant root category asks for the new category with type "r"; any
                        // other root asks with an empty type.
                        var type = Sale.GetRootCategory() is RESTAURANTLib.RSaleProdCategoryClass ? "r" : "";
                        (CreateOrGetCategory(Resources.NewCategoryName, type) as COMPOSITEINTRFLib.IComponent).Add(product as COMPOSITEINTRFLib.IComponent);
                    }
                    // An empty Unit cell leaves the item's Unit null instead of creating a unit
                    // without a name.
                    var unit = cell("Unit");
                    items.Add(new ORDERSERVERLib.OrderItemClass
                    {
                        Sale = sale,
                        Product = product,
                        Unit = String.IsNullOrEmpty(unit) ? null : CreateOrGetUnit(product, unit),
                        Quantity = ToDouble(cell("Quantity")),
                        Amount = ToDouble(cell("Amount")),
                        DiscountPerc1 = ToDouble(cell("DiscountPerc1")),
                        DiscountPerc2 = ToDouble(cell("DiscountPerc2")),
                        DiscountAmount = ToDouble(cell("DiscountAmount")),
                        VatCategory = vat,
                        Currency = DefaultCurrency
                    });
                }
            }
            finally
            {
                // Runs also when a row throws. It closes the reader and restores _Culture; the
                // tests check that a de-DE thread culture is still de-DE afterwards.
                excelReader.Close();
                System.Threading.Thread.CurrentThread.CurrentCulture = _Culture;
            }
            return items.ToArray();
        }

        /// <summary>
        /// The cell of the column whose header is the field's mapped header; empty where there is none.
        /// </summary>
        private string Cell(IExcelDataReader excelReader, Dictionary<string, int> columns, string field)
        {
            string header;
            int col;
            // Both lookups must succeed; a missing field or header gives "". Lower-casing matches
            // the keys of columns, so a mapped "BARCODE" finds "barcode". Convert.ToString turns
            // an empty (null) cell into "".
            if (OrderItemMapping.TryGetValue(field, out header) && columns.TryGetValue(header.ToLower(), out col))
                return Convert.ToString(excelReader[col]);
            return "";
        }

        /// <summary>
        /// The product that the categories under category hold with the code, or with the barcode
        /// when the code is empty.
        /// </summary>
        private ORDERSERVERLib.ISaleProduct FindProduct(COMPOSITEINTRFLib.IComponent category, string code, string barcode)
        {
            var sub = category.GetCollection();
            // The COM-style collection is 1-based, hence i runs from 1 through Count().
            for (int i = 1; i <= sub.Count(); ++i)
            {
                var entry = sub.Item(i);
                // A subcategory is searched depth-first before the entries after it, and a miss
                // there moves on to the next entry.
                if (entry is ORDERSERVERLib.ISaleProdCategory)
                {
                    var found = FindProduct(entry as COMPOSITEINTRFLib.IComponent, code, barcode);
                    if (found != null)
                        return found;
                    continue;
                }
                var product = entry as ORDERSERVERLib.ISaleProduct;
                // An entry that is neither a category nor a product stops the whole import with
                // Resources.InvalidProductType.
                if (product == null)
                    throw new Exception(Resources.InvalidProductType);
                // A non-empty code decides alone, even if the barcode differs. Only an empty code
                // compares barcodes, so a row with neither value matches the first product whose
                // Barcode is "".
                if (String.IsNullOrEmpty(code) ? product.Barcode == barcode : product.Code == code)
                    return product;
            }
            return null;
        }
    }
}

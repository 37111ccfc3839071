/*
 * Tests ImportOrderItem against the in-memory stubs. A static constructor stores registry keys,
 * one sales department and a EUR currency. Because stored objects are static and never cleared,
 * every test in the class works on one shared store. Tests that add to it either expect reuse or
 * remove what they add. The workbooks are read from the test output folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Threading;
using ImportOrderItems;
using Microsoft.Win32;
using ORDERSERVERLib;
using PRESISTENTCOMLib;
using Xunit;

namespace Tests
{
    public class ImportOrderItemTests
    {
        /// <summary>
        /// The workbook has 11 columns, and its rows all name one product.
        /// </summary>
        static readonly string File = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "order-items.xlsx");

        /// <summary>
        /// Runs once per class, so each test finds exactly one SalesDepartment at Item(1).
        /// </summary>
        static ImportOrderItemTests()
        {
            // What the host's setup and database hold.
            Registry.CurrentUser.CreateSubKey(@"Software\ZaldavexSoftware\Commerce\MachineDatabase").SetValue("COMMERCE", "salesappreg.mdb");
            Registry.CurrentUser.CreateSubKey(@"Software\ZaldavexSoftware\Commerce\Database").SetValue("COMMERCE", "commerce");
            new SalesDepartmentClass().Update();
            new UNITMEASURELib.UnitClass { Name = "EUR", ReferTo = 2 }.Update();
        }

        /// <summary>
        /// Some header spellings differ in case from the sheet ("BARCODE", "VAT"), which exercises
        /// the lower-cased matching.
        /// </summary>
        static ImportOrderItem Importer(string file)
        {
            var import = new ImportOrderItem();
            import.DefaultFile = file;
            import.OrderItemMapping = new Dictionary<string, string>
            {
                { "code", "Item Code" }, { "Barcode", "BARCODE" }, { "Description", "Name" }, { "Unit", "UOM" },
                { "Quantity", "Qty" }, { "Amount", "Price" }, { "DiscountPerc1", "D1" }, { "DiscountPerc2", "D2" },
                { "DiscountAmount", "Disc" }, { "Vat", "VAT" }
            };
            return import;
        }

        static ISaleProdCategory Root()
        {
            // The first stored department's root category; the collection is 1-based.
            return (new SalesDepartmentFactoryClass().GetPsetItemCol().Item(1) as SalesDepartment).GetRootCategory();
        }

        [Fact]
        public void RowsBecomeOrderItemsThatShareOneNewProductUnitAndVatCategory()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // Under de-DE a comma is the decimal separator, yet the expected 4.5 and 0.25 must
            // still come out right, and the culture must be the same after the call.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            List<OrderItemClass> items;
            try
            {
                items = ((object[])Importer(File).ImportExcelData(7)).Cast<OrderItemClass>().ToList();
                // The import leaves the host's culture as it found it.
                Assert.Equal("de-DE", Thread.CurrentThread.CurrentCulture.Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Equal(3, items.Count);
            var first = items[0];
            Assert.Equal(7, first.Sale);
            // The first row's Qty, Price, D1, D2 and Disc, read as doubles.
            Assert.Equal(new[] { 2.0, 4.5, 10, 5, 0.25 }, new[] { first.Quantity, first.Amount, first.DiscountPerc1, first.DiscountPerc2, first.DiscountAmount });
            Assert.Equal(new[] { 3.0, 1.0 }, new[] { items[1].Quantity, items[2].Quantity });
            Assert.Equal(0, items[1].DiscountPerc1);
            Assert.Equal("T-1", first.Product.Code);
            Assert.Equal("111", first.Product.Barcode);
            Assert.Equal("Test tea", ((ISharePersistObj)first.Product).Name);
            Assert.Equal("box", first.Unit.Name);
            Assert.Equal(13, first.VatCategory.VatPerc);
            Assert.Same(first.VatCategory, first.Product.VatCategory);
            Assert.Equal("EUR", first.Currency.Name);
            // All three rows name one product, so the first row creates it and the later rows find
            // it through FindProduct.
            Assert.All(items, item => Assert.Same(first.Product, item.Product));
            Assert.All(items, item => Assert.Same(first.Unit, item.Unit));
            Assert.All(items, item => Assert.Same(first.VatCategory, item.VatCategory));

            var categories = ((COMPOSITEINTRFLib.IComponent)Root()).GetCollection();
            Assert.Equal(1, categories.Count());
            // The root holds one category holding that one product. A second category or product
            // here would mean a row was not matched.
            Assert.Equal(1, ((COMPOSITEINTRFLib.IComponent)categories.Item(1)).GetCollection().Count());
            Assert.Equal(1, new VatCategoryFactoryClass().GetPsetItemCol().Count());
            // In the stub GetUnitMeasure lists every stored unit with ReferTo 1, so 1 means "box"
            // was stored once and EUR (ReferTo 2) is not counted.
            Assert.Equal(1, first.Product.GetUnitMeasure().Count());

            // A second import finds what the first created.
            var again = ((object[])Importer(File).ImportExcelData(8)).Cast<OrderItemClass>().ToList();
            // The second import, for sale 8, reuses the stored product, unit and VAT category
            // instead of adding new ones.
            Assert.Same(first.Product, again[0].Product);
            Assert.Same(first.Unit, again[0].Unit);
            Assert.Equal(1, new VatCategoryFactoryClass().GetPsetItemCol().Count());
        }

        [Fact]
        public void AnEntryThatIsNoProductStopsTheImport()
        {
            var entry = new UnknownEntry();
            var root = (COMPOSITEINTRFLib.IComponent)Root();
            // UnknownEntry is a Component but neither a category nor a product, so reaching it in
            // FindProduct throws.
            root.Add(entry);
            var import = Importer(File);
            // codes that no product has, so that the walk meets every entry
            import.OrderItemMapping["code"] = "Note";
            try
            {
                var error = Assert.Throws<Exception>(() => import.ImportExcelData(1));
                Assert.Equal("A category holds an entry that is not a sale product.", error.Message);
            }
            finally
            {
                // Removed again so the shared root category stays valid for the other tests.
                root.Remove(entry);
            }
        }

        class UnknownEntry : Component { }

        [Fact]
        public void MappingIsKeptInTheRegistryAndUnmappedFieldsAreDropped()
        {
            var import = new ImportOrderItem();
            import.OrderItemMapping = new Dictionary<string, string> { { "code", "Item Code" }, { "Quantity", "Qty" }, { "Vat", "" } };
            import.SaveFileConfiguration();

            var reloaded = new ImportOrderItem();
            // A new ImportOrderItem reads the saved mapping back, including the empty "Vat"
            // header.
            Assert.Equal(new Dictionary<string, string> { { "code", "Item Code" }, { "Quantity", "Qty" }, { "Vat", "" } }, reloaded.OrderItemMapping);
            // Returns how many fields remain; "Vat" is dropped because its header is empty.
            Assert.Equal(2, reloaded.ArrangeOrderItemMapping());
            Assert.Equal(new[] { "code", "Quantity" }, reloaded.OrderItemMapping.Keys);
        }

        [Theory]
        [InlineData("order-items.xlsx")]
        [InlineData("order-items.xls")]
        public void ExcelMappingKeysTheTrimmedLowerCasedHeaders(string workbook)
        {
            var columns = Importer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, workbook)).ExcelMapping();

            // Both the .xlsx and the .xls workbook must give the same 11 column indexes.
            Assert.Equal(11, columns.Count);
            Assert.Equal(0, columns["item code"]);
            Assert.Equal(9, columns["vat"]);
            Assert.Equal(10, columns["note"]);
        }

        [Fact]
        public void AMissingDefaultFileStopsTheImport()
        {
            var missing = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "missing.xlsx");

            // The missing workbook surfaces as FileNotFoundException from ImportExcelData.
            Assert.Throws<FileNotFoundException>(() => Importer(missing).ImportExcelData(1));
        }
    }
}

// Does the host's part for ImportOrderItem, through the stand-in in stubs/:
//   mono ImportOrderItemsExample.exe <xlsx file>
using System;
using System.Collections.Generic;
using Microsoft.Win32;

static class Program
{
    /// <summary>
    /// Expects the workbook path in args[0]. The mapping pairs each import field with its sheet
    /// header, and the header is matched regardless of case.
    /// </summary>
    static void Main(string[] args)
    {
        // What the host's setup writes.
        Registry.CurrentUser.CreateSubKey(@"Software\ZaldavexSoftware\Commerce\MachineDatabase").SetValue("COMMERCE", @"C:\Commerce\salesappreg.mdb");
        Registry.CurrentUser.CreateSubKey(@"Software\ZaldavexSoftware\Commerce\Database").SetValue("COMMERCE", @"SERVER\Commerce");

        // What the host's database holds: a sales department and its currency.
        new ORDERSERVERLib.SalesDepartmentClass().Update();
        // Stored so the import has a currency; the tests expect imported items to name "EUR" as
        // their Currency.
        new UNITMEASURELib.UnitClass { Name = "EUR", ReferTo = 2 }.Update();

        var import = new ImportOrderItems.ImportOrderItem();
        import.DefaultFile = args[0];
        import.OrderItemMapping = new Dictionary<string, string>
        {
            { "code", "Code" }, { "Barcode", "Barcode" }, { "Description", "Description" }, { "Unit", "Unit" },
            { "Quantity", "Qty" }, { "Amount", "Price" }, { "DiscountPerc1", "Disc %" }, { "DiscountPerc2", "Disc % 2" },
            { "DiscountAmount", "Discount" }, { "Vat", "VAT %" }
        };
        import.SaveFileConfiguration();

        // The result is an object[] whose elements are all OrderItemClass, which the foreach cast
        // relies on.
        foreach (ORDERSERVERLib.OrderItemClass item in (object[])import.ImportExcelData(1))
        {
            // Unit is null for rows whose Unit cell was empty, hence the check before reading its
            // Name.
            Console.WriteLine("sale {0}: {1} {2} [{3}] {4} {5} x {6} {7}, discount {8}% {9}% {10}, VAT {11}",
                item.Sale, item.Product.Code, (item.Product as PRESISTENTCOMLib.ISharePersistObj).Name, item.Product.Barcode,
                item.Quantity, item.Unit == null ? "" : item.Unit.Name, item.Amount, item.Currency.Name,
                item.DiscountPerc1, item.DiscountPerc2, item.DiscountAmount, item.VatCategory.Name);
        }
    }
}

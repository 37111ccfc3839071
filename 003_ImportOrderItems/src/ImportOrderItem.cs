/*
 * Imports order items from an Excel workbook into COM sales objects and keeps the user's import
 * settings in the current user's registry. GetExcelReader opens the workbook and switches the
 * thread culture, and ExcelMapping restores the culture after it turns the first row's headers
 * into column indexes. OrderItemMapping loads the field-to-column map from a semicolon-separated
 * registry string, or starts from an all-empty default map. ArrangeOrderItemMapping prunes that
 * map, and SaveFileConfiguration writes it back in the same format. InitializeCommerce points the
 * database layer at the configured databases and replaces Sale, which the CreateOrGet helpers then
 * search and extend.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using ExcelDataReader;
using System.IO;
using Microsoft.Win32;

namespace ImportOrderItems
{
    /// <summary>
    /// The fixed GUIDs give COM clients a stable identity for this interface and for the class that
    /// implements it.
    /// </summary>
    [Guid("4D7450FA-56AD-4A4A-BDCB-85C87008FF41")]
    [ComVisible(true)]
    public interface IImportOrderItem
    {
        object ImportExcelData(int sale);
    }

    [Guid("7685F0B8-3934-4A36-834A-443819F4E142")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IImportOrderItem))]
    [ComVisible(true)]
    public partial class ImportOrderItem : IImportOrderItem
    {
        /// <summary>
        /// Cached field-to-column map; it stays null until OrderItemMapping is first read, and that
        /// read fills it from the registry or from the defaults.
        /// </summary>
        Dictionary<string, string> _OrderItemMapping;
        UNITMEASURELib.IUnit _DefaultCurrency;
        /// <summary>
        /// Holds the thread culture that GetExcelReader saves, so ExcelMapping can put it back
        /// after reading.
        /// </summary>
        System.Globalization.CultureInfo _Culture;

        /// <summary>
        /// Any value passed in excelReader is replaced. The stream is opened read-only and tried
        /// first as an OpenXml workbook. If that throws, the stream is closed and reopened from the
        /// start so the binary reader sees the file from its first byte.
        /// </summary>
        private IExcelDataReader GetExcelReader(string fileName, IExcelDataReader excelReader)
        {
            FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.Read);
            try
            {
                excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream);
            }
            catch (Exception)
            {
                stream.Close();
                stream = File.Open(fileName, FileMode.Open, FileAccess.Read);

                excelReader = ExcelReaderFactory.CreateBinaryReader(stream);
            }
            excelReader.AsDataSet();
            // The saved culture must be captured before the next line changes it, or the restore
            // in ExcelMapping would bring back the wrong culture.
            _Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // SetCulture while the workbook is read; the caller puts _Culture back when it closes the reader
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-us");

            return excelReader;
        }

        /// <summary>
        /// Maps each non-empty header in the first row to its zero-based column. Headers are
        /// trimmed and lower-cased, so " Bar Code " and "bar code" give the same key, and a later
        /// duplicate column overwrites an earlier one. Non-string cells such as numbers are
        /// skipped.
        /// </summary>
        public Dictionary<string, int> ExcelMapping()
        {
            var fileName = DefaultFile;
            Dictionary<string, int> mapping = new Dictionary<string, int>();
            IExcelDataReader excelReader = null;
            excelReader = GetExcelReader(fileName, excelReader);
            int row = 0;
            while (excelReader.Read())
            {
                // The loop reads the header row, and on the next Read the row counter is 1, so it
                // stops without looking at any data rows.
                if (row != 0)
                    break;
                for (int col = 0; col != excelReader.FieldCount; col++)
                {
                    var header = excelReader[col] as string;
                    if (!String.IsNullOrEmpty(header))
                        mapping[header.Trim().ToLower()] = col;
                }
                row++;
            }

            if (!excelReader.IsClosed)
                excelReader.Close();
            // Restores the culture that GetExcelReader saved, so the en-us setting lasts only
            // while the workbook is read.
            System.Threading.Thread.CurrentThread.CurrentCulture = _Culture;
            return mapping;
        }

        /// <summary>
        /// Keeps only the fields that were given a column and returns how many are left. With the
        /// all-empty default map the result is 0. Fields removed here are skipped later by
        /// SaveFileConfiguration, because their lookups throw and are caught.
        /// </summary>
        public int ArrangeOrderItemMapping()
        {
            OrderItemMapping = OrderItemMapping.Where(vk => !String.IsNullOrEmpty(vk.Value)).ToDictionary(vk => vk.Key, vk => vk.Value);
            return OrderItemMapping.Count;
        }
        /// <summary>
        /// Starts as a fresh department object. InitializeCommerce replaces it with the first
        /// stored sales department.
        /// </summary>
        private ORDERSERVERLib.SalesDepartment Sale = new ORDERSERVERLib.SalesDepartmentClass();

        /// <summary>
        /// Parses text such as "code=A;Vat=3;". For the first pair, ind is 6 and eq is 4, which
        /// gives code=A. The text then shrinks to "Vat=3;", which gives Vat=3, and the loop ends
        /// once no ';' remains. Text after the last ';' is ignored.
        /// </summary>
        public Dictionary<string, string> OrderItemMapping
        {
            get
            {
                if (_OrderItemMapping == null)
                {
                    Dictionary<string, string> om = new Dictionary<string, string>();
                    var key = Registry.CurrentUser.OpenSubKey(@"Software\ZaldavexSoftware\Commerce\Settings", true);
                    if (key != null)
                    {
                        string str = key.GetValue("orderItemMapping") as string;

                        if (!String.IsNullOrEmpty(str))
                        {
                            var ind = str.IndexOf(";");
                            var eq = str.IndexOf("=");
                            while (ind != -1)
                            {
                                om[str.Substring(0, eq)] = str.Substring(eq + 1, ind - (eq + 1));
                                str = str.Substring(ind + 1);

                                ind = str.IndexOf(";");
                                eq = str.IndexOf("=");
                            }
                        }
                        else
                        {
                            // The key exists but holds no mapping, so the defaults are used
                            // instead.
                            om = LoadOrderItemMap();
                        }
                        key.Close();
                    }
                    else
                    {
                        om = LoadOrderItemMap();
                    }
                    _OrderItemMapping = om;
                }
                return _OrderItemMapping;
            }
            set { _OrderItemMapping = value; }
        }

        /// <summary>
        /// Ten fields, each starting with no column. The keys are compared case-sensitively, so
        /// they must match the spellings that SaveFileConfiguration looks up.
        /// </summary>
        private Dictionary<string, string> LoadOrderItemMap()
        {
            return new Dictionary<string, string>() {
                { "code", "" },
                { "Barcode", ""},
                { "Description", ""},
                { "Unit", ""},
                { "Quantity", ""},
                { "Amount", ""},
                { "DiscountPerc1", ""},
                { "DiscountPerc2", ""},
                { "DiscountAmount", ""},
                { "Vat", "" }
        };
        }

        /// <summary>
        /// Searches the root category's children by name, ignoring case, using the collection's
        /// 1-based indexes. If no child matches, it creates a category, persists it with Update and
        /// adds it under the root. A type of "r" in either case selects the restaurant category
        /// class.
        /// </summary>
        private ORDERSERVERLib.ISaleProdCategory CreateOrGetCategory(string category, string type)
        {
            bool found = false;
            var sub = (Sale.GetRootCategory() as COMPOSITEINTRFLib.IComponent).GetCollection();
            ORDERSERVERLib.ISaleProdCategory isaleCategory = null;
            for (int i = 1; i <= sub.Count(); ++i)
            {
                if (sub.Item(i).Name.ToLower() == category.ToLower())
                {
                    isaleCategory = (ORDERSERVERLib.ISaleProdCategory)sub.Item(i);
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                if (type.ToLower() == "r")
                {
                    isaleCategory = new RESTAURANTLib.RSaleProdCategoryClass();
                }
                else
                {
                    isaleCategory = new ORDERSERVERLib.SaleProdCategoryClass();
                }
                (isaleCategory as PRESISTENTCOMLib.ISharePersistObj).Name = category;
                (isaleCategory as PRESISTENTCOMLib.ISharePersistObj).Update();
                (Sale.GetRootCategory() as COMPOSITEINTRFLib.IComponent).Add(isaleCategory as COMPOSITEINTRFLib.IComponent);
            }
            return isaleCategory;
        }
        /// <summary>
        /// Matches by exact double equality between VatPerc and the parsed rate, and a rate that
        /// cannot be parsed becomes 0. A new category for "18" is named "18%" with VatPerc 18.
        /// </summary>
        private ORDERSERVERLib.VatCategory CreateOrGetVatCategory(string vat)
        {
            bool found = false;
            ORDERSERVERLib.VatCategoryFactoryClass fac = new ORDERSERVERLib.VatCategoryFactoryClass();
            var vatsCol = fac.GetPsetItemCol();
            ORDERSERVERLib.VatCategory vatCategory = null;
            for (int i = 1; i <= vatsCol.Count(); ++i)
            {
                var vatTmp = vatsCol.Item(i) as ORDERSERVERLib.VatCategory;
                if (vatTmp.VatPerc == ToDouble(vat))
                {
                    vatCategory = vatTmp;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                vatCategory = new ORDERSERVERLib.VatCategoryClass();
                vatCategory.Name = vat + "%";
                vatCategory.VatPerc = ToDouble(vat);
                vatCategory.Update();
            }
            return vatCategory;
        }

        /// <summary>
        /// Lazily takes the first unit whose ReferTo is 2, at index 1 of the 1-based collection. If
        /// no unit matches, the field stays null, and the seek runs again on the next read.
        /// </summary>
        private UNITMEASURELib.IUnit DefaultCurrency
        {
            get
            {
                if (_DefaultCurrency == null)
                {
                    UNITMEASURELib.UnitFactoryClass unitFac = new UNITMEASURELib.UnitFactoryClass();
                    string seek = "WHERE ReferTo = " + 2;
                    var sub = unitFac.StrSeek(seek);
                    var c = sub.Count();
                    for (int i = 0; i < c; i++)
                    {
                        _DefaultCurrency = sub.Item(i + 1) as UNITMEASURELib.IUnit;
                        break;
                    }

                }
                return _DefaultCurrency;
            }
        }

        /// <summary>
        /// Finds the product's unit by name, ignoring case. If none matches, it builds a new unit
        /// and lets the user edit it in a modal dialog. The unit is then persisted.
        /// </summary>
        private UNITMEASURELib.IUnit CreateOrGetUnit(ORDERSERVERLib.ISaleProduct product, string unit, int unitDecPoints = 0)
        {
            bool found = false;
            var sub = product.GetUnitMeasure();
            UNITMEASURELib.IUnit unitTmp = null;
            int count = 0;
            for (count = 1; count <= sub.Count(); ++count)
            {
                if (sub.Item(count).Name.ToLower() == unit.ToLower())
                {
                    unitTmp = (UNITMEASURELib.IUnit)sub.Item(count);
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                unitTmp = new UNITMEASURELib.UnitClass();
                unitTmp.Name = unit;
                unitTmp.DefaultUnitType = 1;
                unitTmp.ReferTo = 1;
                var nwUnitDialog = new UnitMeasureUILib.NewUnitdClass();
                int result = (nwUnitDialog as UIACTIVEXLib.IDialog).ViewModal(unitTmp);
                // A dialog result of 2 resets the unit's decimal places to 0.
                if (result == 2)
                {
                    unitTmp.DecPoints = 0;
                }
                if (count == 0)
                {
                    unitTmp.DefaultUnitType = 1;
                }
                (unitTmp as PRESISTENTCOMLib.ISharePersistObj).Update();
                // The collection is read again after Update, so the count includes the unit that
                // was just saved. When the product then has more than one unit, the conversion
                // dialog lets the user relate the new unit to the others.
                sub = product.GetUnitMeasure();
                if (sub.Count() > 1)
                {
                    var dg = new UnitMeasureUILib.ConvertMMdClass() as UNITMEASUREUIINTRFLib.IUnitSpec;

                    dg.Caption = (product as PRESISTENTCOMLib.ISharePersistObj).Name;
                    dg.Unit = unitTmp;
                    dg.UnitCollection = sub;

                    (dg as UIACTIVEXLib.IDialog).ViewModal(null);
                }
            }
            return unitTmp;
        }

        /// <summary>
        /// Returns 0 for null, empty or unparsable text instead of throwing.
        /// </summary>
        int ToInt(string str)
        {
            int value = 0;
            int.TryParse(str, out value);
            return value;
        }
        double ToDouble(string str)
        {
            double value = 0;
            double.TryParse(str, out value);
            return value;
        }

        /// <summary>
        /// The getter caches a non-empty path from the registry. While the stored value is missing
        /// or empty, each read checks the registry again. The setter creates the settings key when
        /// it is absent, then stores the value and updates the cache.
        /// </summary>
        public string DefaultFile
        {
            get
            {
                if (String.IsNullOrEmpty(_DefaultFile))
                {
                    var key = Registry.CurrentUser.OpenSubKey(@"Software\ZaldavexSoftware\Commerce\Settings", true);
                    if (key != null)
                    {
                        _DefaultFile = key.GetValue("DefaultFileToImportInvoice") as string;
                        key.Close();
                    }
                }
                return _DefaultFile;
            }
            set
            {
                var key = Registry.CurrentUser.OpenSubKey(@"Software\ZaldavexSoftware\Commerce\Settings", true);
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(@"Software\ZaldavexSoftware\Commerce\Settings");
                }
                if (key != null)
                {
                    key.SetValue("DefaultFileToImportInvoice", value);
                    _DefaultFile = value;
                    key.Close();
                }
            }
        }

        private string _DefaultFile;
        /// <summary>
        /// Sets the registry database paths and the order and security database paths, then logs in
        /// and loads the first sales department into Sale. It returns the text after the last
        /// backslash of the database setting, so "srv\Sales" gives "Sales".
        /// </summary>
        private string InitializeCommerce()
        {

            PRESISTENTCOMLib.DBmanipulator dbManipulator = new PRESISTENTCOMLib.DBmanipulatorClass();
            var machineKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\ZaldavexSoftware\Commerce\MachineDatabase");
            string dbCommDir = machineKey.GetValue("COMMERCE") as string;
            machineKey.Close();
            dbManipulator.SetDbPath("salesappreg", dbCommDir, "", "", "ACCESS");
            dbManipulator.ApplicationName = "Commerce";
            var databaseKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\ZaldavexSoftware\Commerce\Database");
            var dfile = databaseKey.GetValue("COMMERCE") as string;
            databaseKey.Close();
            var dbName = dfile.Substring(dfile.LastIndexOf(@"\") + 1);

            var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\ZaldavexSoftware\Commerce\Database");
            int withPass = 0;

            try
            {
                // The cast throws when the value is missing or is not stored as an integer. The
                // catch leaves withPass at 0, so no password is used.
                withPass = (int)key.GetValue("WithPassword");
            }
            catch (Exception)
            { }
            key.Close();

            string pass = "";
            if (withPass == 1)
                pass = "<database-password>";
            else
                pass = String.Empty;

            dbManipulator.SetDbPath("OrderServer", dfile, "", pass, "MSSQL");
            dbManipulator.SetDbPath("SecurityData", dfile, "", pass, "MSSQL");


            // A failed login is swallowed, and setup still goes on to load the sales department.
            try
            {
                securitySYSTEMLib.SecuritySystemController sc = new securitySYSTEMLib.SecuritySystemControllerClass();
                sc.Login("administrator", "");
            }
            catch
            {
            }

            PRESISTENTCOMLib.IPersistentSet fac = new ORDERSERVERLib.SalesDepartmentFactoryClass();
            // Sale must be set here before the category helpers are used, because they read its
            // root category.
            Sale = fac.GetPsetItemCol().Item(1) as ORDERSERVERLib.SalesDepartment;
            return dbName;
        }


        /// <summary>
        /// Writes the ten fields in a fixed order, in the same "name=column;" form that the
        /// OrderItemMapping getter parses. A field missing from the map throws
        /// KeyNotFoundException, and its catch leaves that field out.
        /// </summary>
        public void SaveFileConfiguration()
        {
            string str = "";
            try
            {
                str += "code=" + OrderItemMapping["code"] + ";";
            }
            catch (Exception)
            { }
            try
            {
                str += "Barcode=" + OrderItemMapping["Barcode"] + ";";
            }
            catch (Exception)
            { }
            try
            {
                str += "Description=" + OrderItemMapping["Description"] + ";";
            }
            catch (Exception)
            { }
            try
            {
                str += "Unit=" + OrderItemMapping["Unit"] + ";";
            }
            catch (Exception)
            { }
            try
            {
                str += "Quantity=" + OrderItemMapping["Quantity"] + ";";
            }
            catch (Exception)
            { }
            try
            {
                str += "Amount=" + OrderItemMapping["Amount"] + ";";
            }
            catch (Exception)
            { }
            try
            {
                str += "DiscountPerc1=" + OrderItemMapping["DiscountPerc1"] + ";";
            }
            catch (Exception)
            { }
            try
            {
                str += "DiscountPerc2=" + OrderItemMapping["DiscountPerc2"] + ";";
            }
            catch (Exception)
            { }
            try
            {
                str += "DiscountAmount=" + OrderItemMapping["DiscountAmount"] + ";";
            }
            catch (Exception)
            { }
            try
            {
                str += "Vat=" + OrderItemMapping["Vat"] + ";";
            }
            catch (Exception)
            { }

            var key = Registry.CurrentUser.OpenSubKey(@"Software\ZaldavexSoftware\Commerce\Settings", true);
            if (key == null)
            {
                // The settings key is created with read-write access when it does not exist yet,
                // so the SetValue call that follows can write to it.
                key = Registry.CurrentUser.CreateSubKey(@"Software\ZaldavexSoftware\Commerce\Settings", RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            key.SetValue("orderItemMapping", str);
            key.Close();
        }
    }
}

// Stand-in for the host application's COM libraries that ImportOrderItems creates objects from:
// sales departments, categories, products, VAT categories and order items (ORDERSERVERLib,
// RESTAURANTLib), measurement units and their dialogs (UNITMEASURELib, UNITMEASUREUIINTRFLib,
// UnitMeasureUILib) and the sign-in (securitySYSTEMLib). Called members only; dialogs answer as a
// user who presses OK, without a window, and the sign-in accepts.
using PRESISTENTCOMLib;

namespace ORDERSERVERLib
{
    public interface SalesDepartment
    {
        ISaleProdCategory GetRootCategory();
    }

    public class SalesDepartmentClass : PersistentObject, SalesDepartment
    {
        readonly ISaleProdCategory root = new SaleProdCategoryClass();

        public ISaleProdCategory GetRootCategory() { return root; }
    }

    public class SalesDepartmentFactoryClass : PersistentSet<SalesDepartment> { }

    public interface ISaleProdCategory { }

    public class SaleProdCategoryClass : Component, ISaleProdCategory { }

    public interface ISaleProduct
    {
        string Code { get; set; }
        string Barcode { get; set; }
        VatCategory VatCategory { get; set; }
        IPsetItemCol GetUnitMeasure();
    }

    public class SaleProductClass : Component, ISaleProduct
    {
        public string Code { get; set; }
        public string Barcode { get; set; }
        public VatCategory VatCategory { get; set; }

        /// <summary>The stored measurement units (ReferTo 1).</summary>
        public IPsetItemCol GetUnitMeasure()
        {
            return new UNITMEASURELib.UnitFactoryClass().StrSeek("WHERE ReferTo = 1");
        }
    }

    public interface VatCategory : ISharePersistObj
    {
        double VatPerc { get; set; }
    }

    public class VatCategoryClass : PersistentObject, VatCategory
    {
        public double VatPerc { get; set; }
    }

    public class VatCategoryFactoryClass : PersistentSet<VatCategory> { }

    public class OrderItemClass
    {
        public int Sale { get; set; }
        public ISaleProduct Product { get; set; }
        public UNITMEASURELib.IUnit Unit { get; set; }
        public double Quantity { get; set; }
        public double Amount { get; set; }
        public double DiscountPerc1 { get; set; }
        public double DiscountPerc2 { get; set; }
        public double DiscountAmount { get; set; }
        public VatCategory VatCategory { get; set; }
        public UNITMEASURELib.IUnit Currency { get; set; }
    }
}

namespace RESTAURANTLib
{
    public class RSaleProdCategoryClass : ORDERSERVERLib.SaleProdCategoryClass { }
}

namespace UNITMEASURELib
{
    public interface IUnit : ISharePersistObj
    {
        int DefaultUnitType { get; set; }
        int ReferTo { get; set; }
        int DecPoints { get; set; }
    }

    public class UnitClass : PersistentObject, IUnit
    {
        public int DefaultUnitType { get; set; }
        public int ReferTo { get; set; }
        public int DecPoints { get; set; }
    }

    public class UnitFactoryClass : PersistentSet<IUnit> { }
}

namespace UNITMEASUREUIINTRFLib
{
    public interface IUnitSpec
    {
        string Caption { get; set; }
        UNITMEASURELib.IUnit Unit { get; set; }
        IPsetItemCol UnitCollection { get; set; }
    }
}

namespace UnitMeasureUILib
{
    public class NewUnitdClass : UIACTIVEXLib.IDialog
    {
        public int ViewModal(object The_Object) { return 1; }
    }

    public class ConvertMMdClass : UNITMEASUREUIINTRFLib.IUnitSpec, UIACTIVEXLib.IDialog
    {
        public string Caption { get; set; }
        public UNITMEASURELib.IUnit Unit { get; set; }
        public IPsetItemCol UnitCollection { get; set; }

        public int ViewModal(object The_Object) { return 1; }
    }
}

namespace securitySYSTEMLib
{
    public interface SecuritySystemController
    {
        void Login(string UserName, string Password);
    }

    public class SecuritySystemControllerClass : SecuritySystemController
    {
        public void Login(string UserName, string Password) { }
    }
}

// Stands in for DevExpress XtraPrinting and XtraGrid.Printing. The program only imports these namespaces and calls
// nothing in them (it prints through its report engine), so each holds one type that lets the import resolve.
namespace DevExpress.XtraPrinting
{
    public class PrintingSystem : System.ComponentModel.Component { }
}

namespace DevExpress.XtraGrid.Printing
{
    public class GridViewPrintInfo { }
}

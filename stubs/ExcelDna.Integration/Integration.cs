// Stands in for the Excel-DNA runtime's add-in interface, exception hook and error values.
using System.Runtime.InteropServices;

namespace ExcelDna.Integration
{
    /// <summary>Excel calls AutoOpen when the add-in loads and AutoClose when it unloads.</summary>
    public interface IExcelAddIn
    {
        void AutoOpen();

        void AutoClose();
    }

    /// <summary>Turns an exception escaping a worksheet function into the cell's value.</summary>
    public delegate object UnhandledExceptionHandler(object exceptionObject);

    public static class ExcelIntegration
    {
        private static UnhandledExceptionHandler unhandledExceptionHandler;

        public static void RegisterUnhandledExceptionHandler(UnhandledExceptionHandler exceptionHandler)
        {
            unhandledExceptionHandler = exceptionHandler;
        }
    }

    /// <summary>Excel's error codes (only the one the add-in returns).</summary>
    public enum ExcelError
    {
        ExcelErrorNA = 42
    }

    public static class ExcelErrorUtil
    {
        /// <summary>The COM form of an Excel error, as an RTD server hands it to Excel.</summary>
        public static object ToComError(ExcelError error)
        {
            return new ErrorWrapper(unchecked((int)0x800A0000) | (2000 + (int)error));
        }
    }
}

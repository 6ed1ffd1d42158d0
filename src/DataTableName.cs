/*
 * Names the four data tables with fixed integer values zero through three.
 */
namespace ZalbeVex
{
    public enum DataTableName
    {
        Books = 0,
        BookReadings = 1,
        Customers = 2,
        Settings = 3
    }
}

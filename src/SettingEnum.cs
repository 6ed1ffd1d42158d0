/*
 * Keys for stored settings, numbered from zero; frmMain reads and writes Skin to keep the chosen
 * look between runs.
 */
namespace ZalbeVex
{
    public enum SettingEnum
    {
        CurrentVersion = 0,
        CustomerID = 1,
        CustomerLogin = 2,
        CustomerName = 3,
        CustomerEmail = 4,
        CustomerPhoneNumber = 5,
        CustomerIsValidated = 6,
        CustomerLocked = 7,
        CustomerPW = 8,
        CustomerAgentID = 9,
        CustomerAgentName = 10,
        DontCheckForUpdate = 11,
        LastLogin = 12,
        PacketCodeCounterID = 13,
        Skin = 14
    }
}

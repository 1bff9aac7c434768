/// <summary>
/// Returns the same fixed string on every call, whatever the device.
/// </summary>
public class MacAddressViaUnityHandler
{
    public static string GetMacAddressViaUnity()
    {
        return "hr49684";
    }
}

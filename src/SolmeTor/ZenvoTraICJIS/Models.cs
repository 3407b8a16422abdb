/*
 * Settings types: a configuration holds one Address, and the VPN one holds nothing.
 */
namespace SolmeTor.ZenvoTraICJIS.Models
{
    public class ZenvoTraICJISConfiguration
    {
        public string Address { get; set; }
    }

    public class ZenvoTraICJISVPNConfiguration
    {
    }
}

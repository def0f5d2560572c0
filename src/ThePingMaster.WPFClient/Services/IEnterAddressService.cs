/*
 * Supplies an address as a string; implementations decide its source.
 */
namespace ThePingMasterConfiguration.Services
{
    public interface IEnterAddressService
    {
        string GetAddress();
    }
}

/*
 * One logged-in flag per security area, read by SecurityCodes to show GRANTED or DENIED.
 */
namespace Dynacom.Security
{
    public class SecurityArea
    {
        public bool MasterLogged { get; set; }
        public bool ConfigurationLogged { get; set; }
        public bool OverrideLogged { get; set; }
        public bool CalibrationLogged { get; set; }
        public bool DownloadLogged { get; set; }
    }
}

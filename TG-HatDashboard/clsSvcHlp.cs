/*
 * Asks a ServiceController for the status of the service named at construction. The status is
 * returned as the enum and also written as text into sStat.
 */
using System;
using System.ServiceProcess;

namespace TG_Hat {
    /// <summary>
    /// The status of a Windows service, or the not-installed text when it can't be reached.
    /// </summary>
    public class clsSvcHlp {
        public readonly string cSvcStatNotInstalledEn = "Service not installed";
        public readonly string cSvcStatNotInstalledDe = "Dienst nicht installiert";
        private readonly string svcName;

        public clsSvcHlp(string _svcName) {
            svcName = _svcName;
        }

        public ServiceControllerStatus SvcStatus(string lang, ref string sStat) {
            try {
                using (var svc = new ServiceController(svcName)) {
                    ServiceControllerStatus stat = svc.Status;
                    sStat = stat.ToString();
                    return stat;
                }
            } catch (Exception) {
                // Any exception, not only a missing service, gives the not-installed text ("de" or
                // otherwise English) and status 0, a value no ServiceControllerStatus member uses.
                sStat = lang.Equals("de") ? cSvcStatNotInstalledDe : cSvcStatNotInstalledEn;
                return 0;
            }
        }
    }
}

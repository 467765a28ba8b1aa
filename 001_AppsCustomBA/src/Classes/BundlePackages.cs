/*
 * Record of one detected package: bundle id, product code, per-user flag and version, all kept as
 * strings and set only by the constructor. getOldPerMachineBundlePrdCode treats an isperuser of
 * "0" as per-machine.
 */
using System;

namespace AppsCustomBA.Classes
{
    public class BundlePackages
    {
        public string bundleId { get; private set; }
        public string productcode { get; private set; }
        public string isperuser { get; private set; }
        public string version { get; private set; }

        public BundlePackages(string BundleId,string Productcode, string Isperuser,string Version)
        {
            bundleId = BundleId;
            productcode = Productcode;
            isperuser = Isperuser;
            version = Version;
        }
    }
}

/*
 * Holds a fixed table that maps a bundle upgrade code to an application name, an MSI upgrade code
 * and a version, filled once in the constructor. Callers look up a version either by bundle
 * upgrade code, through a direct dictionary lookup, or by MSI upgrade code, through a scan of the
 * values. Both lookups take the code as a string, parse it into a Guid and return null when no
 * entry matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AppsCustomBA.Classes
{
    /// <summary>
    /// Class to store previosly released app versions as Base version for the next releases
    /// </summary>
    public class AppsBaseVersions
    {
        /// <summary>
        /// Dictionary to store Bundle UpgradeCode as key and AppName, MsiUpgradeCode and Min ProductVersion as the value
        /// bundle UpgradeCode, AppName, msi UpgradeCode, version
        /// </summary>
        private Dictionary<Guid, _appUpgradeCodeVersion> _appMinimumUpgradeVersions = new Dictionary<Guid, _appUpgradeCodeVersion>();
        /// <summary>
        /// Entries are added with Dictionary.Add, so a repeated bundle upgrade code makes this
        /// constructor throw an ArgumentException. MSI upgrade codes are not checked for repeats;
        /// FindByMsiUpgradeCode returns whichever matching entry it reaches first.
        /// </summary>
        public AppsBaseVersions()
        {
           // Arguments follow the nested type's constructor order: application name, then MSI
           // upgrade code, then version. Each version string has four parts, so Build and Revision
           // are both set.
           _appMinimumUpgradeVersions.Add(new Guid("46AA930B-9863-42C4-A65B-499C142CD55C"), new _appUpgradeCodeVersion(
                "Melvemex Openings for MEP", new Guid("26A34750-966E-4B4C-8B9E-2C2DA3949D6D"),  new Version("1.3.0.3")));
            _appMinimumUpgradeVersions.Add(new Guid("02AF98AC-2423-4FA2-B5A5-49F931D9D926"), new _appUpgradeCodeVersion(
                "Melvemex Openings Manager", new Guid("843C939D-6260-4AD3-889C-1C64167CC2B1"), new Version("1.3.0.3")));
            _appMinimumUpgradeVersions.Add(new Guid("F8457537-8D8B-465E-83F9-B273F00797AA"), new _appUpgradeCodeVersion(
                "Melvemex Electrical Schematics", new Guid("6D2346E7-091D-4812-B4A8-45B0EB727BEE"), new Version("1.1.0.8")));
            _appMinimumUpgradeVersions.Add(new Guid("D4ADB97B-C47A-4ECB-872D-7822C407A17F"), new _appUpgradeCodeVersion(
                "Melvemex Export and Import Excel", new Guid("40A5D5CB-A53F-47D0-B4CB-5AA168C16307"), new Version("1.8.0.2")));
            _appMinimumUpgradeVersions.Add(new Guid("5F3A7C79-C074-44DA-BED8-31B0D30C5EDE"), new _appUpgradeCodeVersion(
                "Melvemex Productivity Tools", new Guid("A196B568-0565-4510-BA72-265F22067F58"), new Version("1.1.0.2")));
            _appMinimumUpgradeVersions.Add(new Guid("DCA17EA1-B089-406B-B951-01A7364D0688"), new _appUpgradeCodeVersion(
                "AlviNix DRAVEVIO Switch Range Configurator", new Guid("55FDA1D3-79A5-4137-968D-B8E451A43227"), new Version("1.7.0.19")));
            // This MSI upgrade code is written in lowercase. Guid compares by value, so it still
            // matches an uppercase or braced argument in FindByMsiUpgradeCode.
            _appMinimumUpgradeVersions.Add(new Guid("4A007289-3FCE-45E4-8706-F8587E6479E9"), new _appUpgradeCodeVersion(
                "AlviNix Browser", new Guid("7143870e-c56e-433e-87cd-15f6bacfea22"), new Version("11.15.0.1237")));
            _appMinimumUpgradeVersions.Add(new Guid("3E9FF078-FD42-46D7-A892-8004A1293417"), new _appUpgradeCodeVersion(
                "AlviNix Velsanix Product Line Placer for Piping", new Guid("B9B72E28-40DE-48B1-8F4A-2F03521D9CA8"), new Version("1.2.0.13")));
            _appMinimumUpgradeVersions.Add(new Guid("24F55851-BBF0-4B7D-9CED-B2BDF84F3A6B"), new _appUpgradeCodeVersion(
                "AlviNix Melvirix Electric system designer", new Guid("0B923B8A-83E2-4D19-B190-FAFCF2670AA5"), new Version("1.2.3.3")));
            _appMinimumUpgradeVersions.Add(new Guid("E3DFFE7B-25E9-4354-A790-6070DCCC4DE3"), new _appUpgradeCodeVersion(
                "AlviNix Seltevik Product Line Placer", new Guid("20680235-34BC-4900-928D-9A826114C9B8"), new Version("1.1.0.2")));
            _appMinimumUpgradeVersions.Add(new Guid("59224F28-3238-4EC4-BF3F-D863FBFDC063"), new _appUpgradeCodeVersion(
                "AlviNix JALVOTRA Product Line Placer", new Guid("B014569E-BF83-4880-AA8A-F152FA483D12"), new Version("2.0.0.3")));
            _appMinimumUpgradeVersions.Add(new Guid("56419340-BC86-437D-BA04-B2B03520F8BA"), new _appUpgradeCodeVersion(
                "AlviNix Product Line Placer for Valves", new Guid("D1BD29C0-8C59-4144-AB78-25BDAA75E7BA"), new Version("1.3.1.1")));
            _appMinimumUpgradeVersions.Add(new Guid("A7FBFD5D-30AD-4384-A3B3-2581A6AE10FA"), new _appUpgradeCodeVersion(
                "AlviNix Product Line Placer for Piping", new Guid("57197A60-BAFC-4D9E-9D92-09798B9AE0F8"), new Version("2.2.0.13")));            
            _appMinimumUpgradeVersions.Add(new Guid("DF3E51AB-A9FE-4ACF-832C-6663BE3C3B42"), new _appUpgradeCodeVersion(
                "AlviNix Dravanor Wholesaler Connector", new Guid("7CC5A221-B8B3-4E9B-AF2B-79644EE25E1F"), new Version("1.3.0.4")));
            _appMinimumUpgradeVersions.Add(new Guid("93EFB54B-9F17-42C1-8554-EC3A2886FDC7"), new _appUpgradeCodeVersion(
                "AlviNix Brarivo Product Line Placer for Piping", new Guid("5901DF02-CE5E-45DF-B482-7C77D39BE83A"), new Version("2.2.0.13")));
            _appMinimumUpgradeVersions.Add(new Guid("D46FBA22-BCF2-48A9-8896-2BA75ADD05DF"), new _appUpgradeCodeVersion(
                "AlviNix Sky Fensarex Switch Range Configurator", new Guid("0F74094F-565B-4F4B-8D1E-DE75EF3E15C6"), new Version("1.1.0.8")));
            _appMinimumUpgradeVersions.Add(new Guid("C0CB0EE8-4E7A-4CD8-818C-B41B94DEACA7"), new _appUpgradeCodeVersion(
                "AlviNix Melvirix Electric Product Line Placer for Piping", new Guid("F444675D-A58D-4E76-A8C7-BAB020B6F6A1"), new Version("1.0.0.59")));
        }
        /// <summary>
        /// pass the bundle upgrade code to get the version bundled in that bundle upgradecode
        /// </summary>
        /// <param name="bundleUpgradeCode"></param>
        /// <returns></returns>
        public Version FindVersionByBundleUpgCode(string bundleUpgradeCode)
        {
            // new Guid accepts the common formats with or without braces and in any letter case. A
            // null argument throws ArgumentNullException and a malformed one throws
            // FormatException; neither is caught here, unlike in FindByMsiUpgradeCode.
            Guid _bundleUpgradeCode = new Guid(bundleUpgradeCode);
            _appUpgradeCodeVersion app;
            // TryGetValue keeps an unknown code from throwing: a miss leaves app null and falls
            // through to the null return.
            if (_appMinimumUpgradeVersions.TryGetValue(_bundleUpgradeCode, out app))
            {
                return app._version;
            }
            return null;
        }
        /// <summary>
        /// Compares against the MSI upgrade code held in each value, so it walks the entries until
        /// one matches. A parse failure of msiUpgCode is caught and reported as null, the same
        /// result as no match.
        /// </summary>
        public Version FindByMsiUpgradeCode(string msiUpgCode)
        {
            try
            {
                Guid _msiupgcode = new Guid(msiUpgCode);
                // ToList takes a snapshot of the values before the scan; the first match in the
                // dictionary's enumeration order decides the result.
                foreach (_appUpgradeCodeVersion app in _appMinimumUpgradeVersions.Values.ToList())
                {
                    if (app._msi64UpgradeCode.Equals(_msiupgcode))
                    {
                        return app._version;
                    }
                }
            }
            catch
            {
                return null;
            }                       
            return null;
        }
        /// <summary>
        /// Plain holder for one table row. Its fields are public and writable, and the lookups read
        /// only _msi64UpgradeCode and _version.
        /// </summary>
        internal sealed class _appUpgradeCodeVersion
        {
            public string _appName;
            public Guid _msi64UpgradeCode;
            public Version _version;
            public _appUpgradeCodeVersion(string appname, Guid msiupgcode, Version version)
            {
                this._appName = appname;
                this._msi64UpgradeCode = msiupgcode;
                this._version = version;
            }
        }
    }


}

/*
 * Loads the web service's settings once from WebConfig.json in the application base directory and
 * exposes them as static properties. The static constructor parses the file into a JObject, then
 * reads each setting in its own try/catch, so a missing or malformed key nulls only that property
 * and the rest still load. Failures never throw to callers; they set ConfigError to true instead,
 * so callers should check ConfigError before relying on any value. If the file cannot be read or
 * parsed, reading stops and every setting stays null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SolmeTor.ZenvoTraICJIS.Models;
using System;
using System.Collections.Generic;
using System.IO;

namespace SolmeTor.RMS.WebServiceFronts
{
    public static class WebConfig
    {
        /// <summary>
        /// Starts false and is only ever set to true by the constructor, once for the first failure
        /// and again for each later one; nothing shown resets it, though its public setter lets
        /// other code do so.
        /// </summary>
        public static bool ConfigError { get; set; }

        #region Web Configuration Settings

        /// <summary>
        /// Holds the deserialized JSON object, keyed by its property names; null when that section
        /// is missing or does not match the model.
        /// </summary>
        public static Dictionary<string, ZenvoTraICJISConfiguration> ZenvoTraICJISConfigurations { get; private set; }
        public static ZenvoTraICJISVPNConfiguration ZenvoTraICJISVPNConfiguration { get; private set; }
        public static string MobileFormsServerConnectionString { get; private set; }
        public static string EMPMASTConnectionString { get; private set; }
        public static string CFGConnectionString { get; private set; }
        public static string ArrestConnectionString { get; private set; }
        public static string RMSConnectionString { get; private set; }
        public static string MBIConnectionString { get; private set; }
        public static string MNIConnectionString { get; private set; }
        public static string SmartCOMConnectionString { get; private set; }
        public static string UserAccessConnectionString { get; private set; }
        public static string PawnConnectionString { get; private set; }
        public static string OffenseConnectionString { get; private set; }
        public static string QuasaToConnectionString { get; private set; }
        public static string CrystalPath { get; private set; }

        #endregion

        /// <summary>
        /// Parsed contents of WebConfig.json, assigned only in the static constructor; null when
        /// the file could not be read or parsed.
        /// </summary>
        private static readonly JObject ConfigFile;

        /// <summary>
        /// Runs once, before the first access to any member; because every exception is caught
        /// here, a bad config never surfaces as a TypeInitializationException.
        /// </summary>
        static WebConfig()
        {
            // Attempt to read in the Json and parse it into a Json Object
            try
            {
                // Resolved against the AppDomain base directory rather than the process working
                // directory; a missing file, an I/O failure and invalid JSON all throw and land in
                // the catch below.
                ConfigFile = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebConfig.json")));
            }
            catch (Exception)
            {
                ConfigFile = null;
                ConfigError = true;
                // Returning here skips every setting below, because indexing a null ConfigFile
                // would throw in each block anyway; all properties keep their default null.
                return;
            }

            #region Attempt to Read in Configuration Settings

            // ZenvoTra ICJIS Configurations
            try
            {
                // The JObject indexer returns null for a missing key, so calling ToObject on it
                // throws and the catch records the error; a shape mismatch during deserialization
                // fails the same way.
                ZenvoTraICJISConfigurations = ConfigFile["ZenvoTraICJISConfigurations"].ToObject<Dictionary<string, ZenvoTraICJISConfiguration>>();
            }
            catch (Exception)
            {
                ZenvoTraICJISConfigurations = null;
                ConfigError = true;
            }

            // ZenvoTra ICJIS VPN Configuration
            try
            {
                // Loaded independently of the ICJIS dictionary above, so either one can be null
                // while the other is set.
                ZenvoTraICJISVPNConfiguration = ConfigFile["ZenvoTraICJISVPNConfiguration"].ToObject<ZenvoTraICJISVPNConfiguration>();
            }
            catch (Exception)
            {
                ZenvoTraICJISVPNConfiguration = null;
                ConfigError = true;
            }

            // Mobile Forms Server Connection String
            try
            {
                // A missing key throws on the ToString call and is caught; when the key is
                // present, its token's ToString result is stored as is.
                MobileFormsServerConnectionString = ConfigFile["MobileFormsServerConnectionString"].ToString();
            }
            catch (Exception)
            {
                MobileFormsServerConnectionString = null;
                ConfigError = true;
            }

            // EMPMAST Connection String
            try
            {
                EMPMASTConnectionString = ConfigFile["EMPMASTConnectionString"].ToString();
            }
            catch (Exception)
            {
                EMPMASTConnectionString = null;
                ConfigError = true;
            }

            // CFG Connection String
            try
            {
                // Each connection string block follows the same pattern and none depends on
                // another, so their order does not matter and adding a setting only needs another
                // property and block like this one.
                CFGConnectionString = ConfigFile["CFGConnectionString"].ToString();
            }
            catch (Exception)
            {
                CFGConnectionString = null;
                ConfigError = true;
            }

            // Arrest Connection String
            try
            {
                ArrestConnectionString = ConfigFile["ArrestConnectionString"].ToString();
            }
            catch (Exception)
            {
                ArrestConnectionString = null;
                ConfigError = true;
            }

            // RMS Connection String
            try
            {
                RMSConnectionString = ConfigFile["RMSConnectionString"].ToString();
            }
            catch (Exception)
            {
                RMSConnectionString = null;
                ConfigError = true;
            }

            // MBI Connection String
            try
            {
                MBIConnectionString = ConfigFile["MBIConnectionString"].ToString();
            }
            catch (Exception)
            {
                MBIConnectionString = null;
                ConfigError = true;
            }

            // MNI Connection String
            try
            {
                MNIConnectionString = ConfigFile["MNIConnectionString"].ToString();
            }
            catch (Exception)
            {
                MNIConnectionString = null;
                ConfigError = true;
            }

            // SmartCOM Connection String
            try
            {
                SmartCOMConnectionString = ConfigFile["SmartCOMConnectionString"].ToString();
            }
            catch (Exception)
            {
                SmartCOMConnectionString = null;
                ConfigError = true;
            }

            // UserAccess Connection String
            try
            {
                UserAccessConnectionString = ConfigFile["UserAccessConnectionString"].ToString();
            }
            catch (Exception)
            {
                UserAccessConnectionString = null;
                ConfigError = true;
            }

            // Pawn Connection String
            try
            {
                PawnConnectionString = ConfigFile["PawnConnectionString"].ToString();
            }
            catch (Exception)
            {
                PawnConnectionString = null;
                ConfigError = true;
            }

            // Offense Connection String
            try
            {
                OffenseConnectionString = ConfigFile["OffenseConnectionString"].ToString();
            }
            catch (Exception)
            {
                OffenseConnectionString = null;
                ConfigError = true;
            }

            // QuasaTo Connection String
            try
            {
                QuasaToConnectionString = ConfigFile["QuasaToConnectionString"].ToString();
            }
            catch (Exception)
            {
                QuasaToConnectionString = null;
                ConfigError = true;
            }

            // Crystal Path
            try
            {
                // Last setting read; once it runs, ConfigError reflects the outcome of every block
                // above.
                CrystalPath = ConfigFile["CrystalPath"].ToString();
            }
            catch (Exception)
            {
                CrystalPath = null;
                ConfigError = true;
            }

            #endregion
        }
    }
}
